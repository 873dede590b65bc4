/*
 * Test doubles for registration runs, each configured through public fields. RegTestVirtualService
 * stands in for the registration web service. When Response is 1, it checks the stored credentials
 * against ValidUserName and ValidPassWord, applies UpdateList to the tester's records slot by
 * slot, and returns them as JSON. Any other Response value is returned directly as a ReturnCode.
 * RegTestVirtualUnit stands in for a tester: it hands out and accepts RegInfo arrays with optional
 * delays and forced failures, and its connection and tester-level members do nothing. IsCompleted
 * and IsComplete report which required setting is still missing.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using LinkwareCloud;
using Linkware;
using TesterInterfaceBase.Communication;

namespace LinkwareData
{
    public class RegTestVirtualService : IRegService
    {
        /// <summary>
        /// API will return success with string below to indicate valid login
        /// </summary>
        public int Response;
        /// <summary>
        /// Compared with the stored user name and with the decrypted stored password in
        /// UpdateRegInfo.
        /// </summary>
        public string ValidUserName;
        public string ValidPassWord;
        /// <summary>
        /// Milliseconds slept at the start of every UpdateRegInfo call, whatever Response is set
        /// to.
        /// </summary>
        public int Delay;

        /// <summary>
        /// One entry per device slot, matched by array index to the incoming RegInfo records.
        /// </summary>
        public class ServiceUpdate
        {
            // true for a registration record, false for a parameter record, false for an empty slot
            public bool Register;
            // Gold level, for both parameters and registrations
            public int Gold;
        }

        public ServiceUpdate[] UpdateList;

        public RegTestVirtualService()
        {
            // A Response of 1 selects the simulated update path in UpdateRegInfo.
            Response = 1;
            ValidUserName = "";
            ValidPassWord = "";
        }

        /// <summary>
        /// Always reports a connection without touching the network.
        /// </summary>
        public bool HasInternetConnection(ref string logMessage)
        {
            return true;
        }

        /// <summary>
        /// Permit changes to the default timeout for communications with the web service
        /// </summary>
        /// <param name="timeOutInMs"></param>
        public void OverrideDefaultTimeOut(int timeOutInMs)
        {
        }

        /// <summary>
        /// Empty input gives InternalError, and a credential mismatch gives NotLicensed. Otherwise
        /// the incoming records are updated in place and serialized back into jsonRegInfoFromSvc.
        /// </summary>
        public WebService.ReturnCode UpdateRegInfo(string jsonRegInfoFromTester, ref string jsonRegInfoFromSvc, ref string logMessage)
        {
            System.Threading.Thread.Sleep(Delay);

            if (Response == 1)
            {
                // On receipt of bad password, a blank json reg info may be passed.  Give good err in such case.
                if (string.IsNullOrEmpty(jsonRegInfoFromTester))
                    return WebService.ReturnCode.InternalError;

                if (MySettings.UserName != ValidUserName)
                {
                    return WebService.ReturnCode.NotLicensed;
                }

                // UserPW holds base64 of UTF-16 bytes protected with CurrentUser scope, so only
                // the same Windows account can unprotect it. This code runs outside the try below.
                byte[] pwBytes = Convert.FromBase64String(MySettings.UserPW);
                byte[] pwEntropyClear = System.Security.Cryptography.ProtectedData.Unprotect(pwBytes, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
                string actualPW = Encoding.Unicode.GetString(pwEntropyClear);
                if (actualPW != ValidPassWord)
                {
                    return WebService.ReturnCode.NotLicensed;
                }

                try
                {
                    RegInfo[] updatedList = JsonConvert.DeserializeObject<RegInfo[]>(jsonRegInfoFromTester);
                    int numDeviceInfos = (updatedList != null) ? updatedList.Length : 0;

                    // Copy info conditionally from incoming registration info, so that device info is only
                    // updated conditionally if it's "virgin".  But update all optical loss reference sets
                    if (UpdateList == null || UpdateList.Length < numDeviceInfos)
                        numDeviceInfos = (UpdateList != null) ? UpdateList.Length : 0;

                    // numDeviceInfos is clamped to the shorter of the two arrays. Example: 3
                    // incoming records and 2 UpdateList entries update only the first two, and the
                    // third is serialized back unchanged.
                    for (int i = 0; i < numDeviceInfos; i++)
                    {
                        // Empty slots on either side are skipped and left as received.
                        if (updatedList[i] == null || UpdateList[i] == null)
                            continue;

                        updatedList[i].PA_DateStamp = DateTime.Now;
                        // A Gold value that GoldLevel does not define falls back to
                        // GoldLevel.Default.
                        RegInfoHelper.GoldLevel type = (Enum.IsDefined(typeof(RegInfoHelper.GoldLevel), UpdateList[i].Gold)) ? 
                            (RegInfoHelper.GoldLevel)UpdateList[i].Gold : RegInfoHelper.GoldLevel.Default;
                        RegInfoHelper.ApplyUpdate(updatedList[i], UpdateList[i].Register, type);
                    }

                    // Serializes the whole updatedList, including records that were skipped or
                    // beyond the clamp.
                    jsonRegInfoFromSvc = JsonUtil.Serialize(updatedList);
                    return WebService.ReturnCode.Success;     
                }
                catch (Exception e)
                {
                    logMessage = "This is an test console error: " + e.Message;
                    return WebService.ReturnCode.InternalError;
                }
            }
            else if (!Enum.IsDefined(typeof(WebService.ReturnCode), Response))
            {
                // Response values other than 1 are returned as that ReturnCode when defined, and
                // as InternalError otherwise.
                return WebService.ReturnCode.InternalError;
            }
            else
            {
                return (WebService.ReturnCode)Response;
            }
        }

        /// <summary>
        /// Checks the settings in order and stops at the first one missing, putting its message in
        /// errMsg. It returns true only when all four are set.
        /// </summary>
        public bool IsCompleted(ref string errMsg)
        {
            if (Response == 0)
                errMsg = "Please select virtual service response";
            else if (string.IsNullOrEmpty(ValidUserName))
                errMsg = "Enter a valid user name";
            else if (string.IsNullOrEmpty(ValidPassWord))
                errMsg = "Enter a valid password";
            else if (UpdateList == null || UpdateList.Length == 0)
                errMsg = "You must define how virtual service is to update device info";
            else
                return true;

            return false;
        }
    }

    public class RegTestVirtualUnit : ITester, ITesterRegInfo
    {
        /// <summary>
        /// Returned by reference from ReadRegInfo, so changes a caller makes to the elements show
        /// up here.
        /// </summary>
        public RegInfo[] DeviceRegInfoList; // permit for replacement: mutable
        public bool ReadFailure;
        public bool WriteFailure;
        public int Delay;
        public bool Connected;

        /// <summary>
        /// Sleeps Delay milliseconds, always reports registration support, and marks the unit
        /// connected. It returns null when ReadFailure is set.
        /// </summary>
        public RegInfo[] ReadRegInfo(ref bool supportsRegistration)
        {
            if (Delay > 0)
                System.Threading.Thread.Sleep(Delay);

            supportsRegistration = true;
            // ReadRegInfo is the only place in this class that sets Connected; Connect does not
            // change it.
            Connected = true;
            return ReadFailure ? null : DeviceRegInfoList;
        }

        public bool IsConnected()
        {
            return Connected;
        }

        /// <summary>
        /// Ignores regInfos, so DeviceRegInfoList is not replaced. Only WriteFailure decides the
        /// result.
        /// </summary>
        public bool WriteRegInfo(RegInfo[] regInfos)
        {
            if (Delay > 0)
                System.Threading.Thread.Sleep(Delay);

            return !WriteFailure;
        }


        /// <summary>
        /// Accepts either a generic name or a name that is already a display name and returns the
        /// display name. Matching is case-sensitive, so an unknown, differently cased or empty name
        /// gives "".
        /// </summary>
        public string DeviceDisplayName(string devGenericName)
        {
            if (string.IsNullOrEmpty(devGenericName))
                return "";

            switch (devGenericName)
            {
                case "Versiv main": return "Versiv Main Unit";
                case "Versiv remote": return "Versiv Remote Unit";
                case "Versiv module 100": return "OptiFiber Pro - Quad OTDR Module";
                case "Versiv module 101": return "OptiFiber Pro - Multimode OTDR Module";
                case "Versiv module 102": return "OptiFiber Pro - Singlemode OTDR Module";
                case "Versiv module 200": return "CertiFiber Pro - Quad OLTS Module";
                case "Versiv module 201": return "CertiFiber Pro - Multimode OLTS Module";
                case "Versiv module 202": return "CertiFiber Pro - Singlemode OLTS Module";
                case "Versiv module 300": return "DSX-5000 CableAnalyzer Module";

                case "Versiv Main Unit":
                case "Versiv Remote Unit":
                case "OptiFiber Pro - Quad OTDR Module":
                case "OptiFiber Pro - Multimode OTDR Module":
                case "OptiFiber Pro - Singlemode OTDR Module":
                case "CertiFiber Pro - Quad OLTS Module":
                case "CertiFiber Pro - Multimode OLTS Module":
                case "CertiFiber Pro - Singlemode OLTS Module":
                case "DSX-5000 CableAnalyzer Module":
                    return devGenericName;

                default:
                    return "";
            }
        }

        /// <summary>
        /// Requires at least one RegInfo record. Otherwise errMsg tells the user how to create
        /// them.
        /// </summary>
        public bool IsComplete(ref string errMsg)
        {
            if (DeviceRegInfoList == null || DeviceRegInfoList.Length == 0)
            {
                errMsg = "You must define device info for the virtual unit by clicking Create Device Info";
                return false;
            }
            return true;
        }

        #region No-op

        // None of the below are implemented because we don't test this level (serial communication)

        public void SetSerial(TesterInterfaceBase.Communication.SerialPort port, TesterInterfaceBase.Communication.SerialSpeed speed)
        {
        }

        public bool SerialPortTest()
        {
            return false;
        }

        /// <summary>
        /// Reports success without setting Connected.
        /// </summary>
        public bool Connect(TesterConnectInfo testerInfo)
        {
            return true;
        }

        public void Disconnect()
        {
        }

        public IImporter GetImporter()
        {
            return null;
        }

        public ITesterUtility GetTesterUtilities()
        {
            return null;
        }

        public ITesterProjectSetup GetProjectSetupInterface()
        {
            return null;
        }

        /// <summary>
        /// Returns this object, so registration calls reach ReadRegInfo and WriteRegInfo on the
        /// same instance and its settings.
        /// </summary>
        public ITesterRegInfo GetRegistrationInfoInterface()
        {
            return this;
        }
        #endregion No-op


        // Tester level stuff, all no-op

        public bool IsBraindead()
        {
            return false;
        }

        public void SetBDProject(string proj)
        {
        }

        public void SetBDOperator(string op)
        {
        }

        public void SetBDCableID(string id)
        {
        }

        public void SetBDDate(DateTime date)
        {
        }
    }
}
