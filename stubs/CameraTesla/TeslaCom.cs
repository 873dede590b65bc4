// Plain stand-in for CameraTesla.TeslaCom (the library is not in the tree; its protocol is shown nowhere).
// Only the members LinkWareData calls. It knows no camera, so a search finds none attached and a connection fails.
using System;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace CameraTesla
{
    public class TeslaCom : ITester, IDisposable
    {
        /// <summary>No camera of this kind can be reached: the list is empty.</summary>
        public TesterConnectInfo[] FindAttachedTesters() { return new TesterConnectInfo[0]; }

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
