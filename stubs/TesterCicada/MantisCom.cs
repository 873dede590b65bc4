// Plain stand-in for TesterCicada.MantisCom (the tester library is not in the tree; its protocol is shown nowhere).
// Only the members LinkWareData calls. It knows no tester, so a search finds none attached and a connection fails.
using System;
using System.Collections.Generic;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace TesterCicada
{
    public class MantisCom : ITester, IDisposable
    {
        private List<string> m_ipAddressesFound;
        private string m_ip;

        public void setIpAddressesFound(List<string> ipAddresses) { m_ipAddressesFound = ipAddresses; }

        /// <summary>The addresses handed in; no scan is made, so none are added.</summary>
        public List<string> getIpAddressesFound() { return m_ipAddressesFound; }

        public void SetIp(string ip) { m_ip = ip; }

        public void SetUserCred(string user, string password, string user2, string password2) { }

        /// <summary>No tester of this kind can be reached: the list is empty.</summary>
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
