// Plain stand-in for TesterDsp.DspCom, the DSP/FiberChief serial link (defined nowhere in the tree; the
// native half it drove is gone). Only the members LinkWareData's TesterManager calls. No DSP tester can be
// reached: a search finds none attached, the port test and a connection fail.
using System;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace TesterDsp
{
    public class DspCom : ITester, IDisposable
    {
        private ResultPlatform m_platform;

        /// <summary>FiberChief or FiberChiefRT: the tester type a connection would be for.</summary>
        public void SetTesterType(ResultPlatform platform) { m_platform = platform; }

        /// <summary>No DSP tester can be reached: none is attached.</summary>
        public TesterConnectInfo FindAttachedTester() { return null; }

        public void SetSerial(SerialPort port, SerialSpeed speed) { }
        public bool SerialPortTest() { return false; }
        public bool Connect(TesterConnectInfo testerInfo) { return false; }
        public void Disconnect() { }
        public IImporter GetImporter() { return null; }
        public ITesterUtility GetTesterUtilities() { return null; }
        public ITesterProjectSetup GetProjectSetupInterface() { return null; }
        public ITesterRegInfo GetRegistrationInfoInterface() { return null; }
        public bool IsBraindead() { return false; }
        public void SetBDProject(string proj) { }
        public void SetBDOperator(string op) { }
        public void SetBDCableID(string id) { }
        public void SetBDDate(DateTime date) { }
        public void Dispose() { }
    }
}
