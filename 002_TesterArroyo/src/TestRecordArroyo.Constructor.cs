/*
 * Adds a parameterless constructor and a GetTelcoPassivePoe override that returns this record as
 * its ITelcoPassivePoe interface.
 */
using TesterInterfaceBase;
namespace TesterArroyo
{
    using TesterInterfaceBase;
    using System.Net.Sockets;
    using System.Runtime.Remoting.Messaging;
    using System.Timers;

    public partial class TestRecordArroyo : TestRecord, ICableTestResult, ISwitchPoETestResult, ITelcoPassivePoe, IWifiConnectTestResult
    {
		public override ITelcoPassivePoe GetTelcoPassivePoe()
		{
			// The record implements ITelcoPassivePoe itself, so callers get this same instance and
			// share its state.
			return this;
		}

		public TestRecordArroyo()
		{
		}
	}
}
