/*
 * Simulates the tester and the registration cloud service so the device-registration flow can run
 * through chosen success and failure cases. TestRegistrationMgr keeps one static current scenario,
 * steps through all of them in a fixed cycle, and builds a TestRegistration whose read, register
 * and write configs encode that scenario. TestRegistration then plays both tester and service,
 * counting down failure counters on each call so that a case can fail a set number of times and
 * then succeed. A second constructor serves a device list parsed from JSON instead of generated
 * devices.
 */
using System;
using System.Linq;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using System.Reflection;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace LinkWare
{
    /// <summary>
    /// For test purposes, creates a swticher for the test scenario
    /// </summary>
    public static class TestRegistrationMgr
    {
        /// <summary>
        /// Values run from 0 through 16 in declaration order; LastScenario aliases the last real
        /// one (16) and Invalid is 17, so loops from 0 to LastScenario cover every real scenario.
        /// </summary>
        public enum Scenario
        {
            Success,
            NoDevicesToRegister,
            SuccessOneDeviceNotRegistered,
            NoDevicesRegistered,
            SuccessManyDevices,
            TesterNotConnected,
            TesterReadError,
            TesterDeserializationError,
            NotSignedIn,
            NotSignedInNotTimeToRemind,
            AuthError,
            ServiceTimeOut,
            ServiceError,
            UnrecognizedRequestData,
            UnrecognizedResponseData,
            TesterWriteError,
            TesterWriteNotConnected,
            LastScenario = Scenario.TesterWriteNotConnected,
            Invalid = 17
        }

        public static bool InTestMode = false;

        /// <summary>
        /// Starts as Invalid, so the first AdvanceToNextScenario moves to Success, and
        /// GetCurrentScenario treats Invalid like Success through its default case.
        /// </summary>
        static Scenario s_currentScenario = Scenario.Invalid;

        public static void SetCurrentScenario(int i)
        {
            // Only values 1 through 16 are accepted; any other value, 0 included, leaves the
            // current scenario unchanged.
            if (i > 0 && i <= (int)Scenario.LastScenario)
            {
                s_currentScenario = Enum.IsDefined(typeof(Scenario), i) ? (Scenario)i : Scenario.Success;
            }
        }

        /// <summary>
        /// Returns 17 while the scenario is still Invalid.
        /// </summary>
        public static int CurrentScenarioIndex { get { return (int)s_currentScenario; } }

        public static string[] ScenarioTextList
        {
            get
            {
                // One entry per real scenario, indexed by enum value, so index i of this list
                // matches SetCurrentScenario(i) and CurrentScenarioIndex.
                var scenarioList = new string[(int)Scenario.LastScenario + 1];
                for (int i = 0; i <= (int)Scenario.LastScenario; ++i)
                {
                    scenarioList[i] = GetScenarioText((Scenario)i);
                }
                return scenarioList;
            }
        }

        /// <summary>
        /// The foundation of the Scenario logic is the definition of a test device and all of the possibly
        /// errors that will be returned from accessing the tester and the cloud service.
        /// The basic idea is to set all of these values up so they always succeed and then add
        /// scenarios that test failures when registering devices or the expected success cases.
        /// </summary>
        public static TestRegistration GetCurrentScenario()
        {
            // All three configs start from their constructor defaults: 5 devices with 3 already
            // registered, every status Success, no register or per-device failures, and read and
            // write failure budgets of 1000 that only matter once a status is set to a failure.
            var readTesterConfig = new TestRegistration.ReadTesterConfig();
            var writeTesterConfig = new TestRegistration.WriteTesterConfig();
            var registerConfig = new TestRegistration.RegisterConfig();

            switch (s_currentScenario)
            {
                case Scenario.NoDevicesToRegister:
                    // Marking all 5 devices as registered leaves nothing for the service to
                    // register.
                    readTesterConfig.RegisteredCount = readTesterConfig.DeviceCount;
                    break;

                case Scenario.SuccessOneDeviceNotRegistered:
                    registerConfig.DeviceFailCount = 1;
                    break;

                case Scenario.NoDevicesRegistered:
                    // With the defaults this is 5 - 3 = 2, one failure for each unregistered
                    // device.
                    registerConfig.DeviceFailCount = readTesterConfig.DeviceCount - readTesterConfig.RegisteredCount;
                    break;

                case Scenario.SuccessManyDevices:
                    // Leaves 30 devices unregistered.
                    readTesterConfig.DeviceCount = 50;
                    readTesterConfig.RegisteredCount = 20;
                    break;

                case Scenario.TesterNotConnected:
                    readTesterConfig.ReadStatus = RegistrationState.DeviceInfoReadStatus.TesterNotConnected;
                    // Two reads fail with TesterNotConnected and the third succeeds, because
                    // ReadRegInfo counts this down to 0 and then resets the status.
                    readTesterConfig.ReadFailCount = 2;
                    break;

                case Scenario.TesterReadError:
                    // ReadFailCount stays at 1000, so reads keep failing for 1000 calls.
                    readTesterConfig.ReadStatus = RegistrationState.DeviceInfoReadStatus.ReadError;
                    break;

                case Scenario.TesterDeserializationError:
                    readTesterConfig.ReadStatus = RegistrationState.DeviceInfoReadStatus.DeserializationError;
                    break;

                case Scenario.NotSignedIn:
                    // Clears the cached sign-in and makes the reminder due now; the next case
                    // differs only in deferring the reminder to the next cycle.
                    MyAccountCredentials.ClearCache();
                    RegistrationMgr.SetRegisterRemindTimeNow();
                    break;

                case Scenario.NotSignedInNotTimeToRemind:
                    MyAccountCredentials.ClearCache();
                    RegistrationMgr.SetRegisterRemindTimeNextCycle();
                    break;

                case Scenario.AuthError:
                    // Fixed test credentials are cached if none are present, so this case runs as
                    // signed in; the single register failure makes the first RegisterDevices call
                    // report AuthError and later calls succeed.
                    if (!MyAccountCredentials.AreCached)
                    {
                        MyAccountCredentials.Cache("user@company.example", "password1");
                    }
                    registerConfig.RegisterStatus = RegistrationState.RegisterRequestStatus.AuthError;
                    registerConfig.RegisterFailCount = 1;
                    break;

                case Scenario.ServiceTimeOut:
                    // One TimedOut result, then success on the next attempt.
                    registerConfig.RegisterStatus = RegistrationState.RegisterRequestStatus.TimedOut;
                    registerConfig.RegisterFailCount = 1;
                    break;

                case Scenario.ServiceError:
                    // RegisterFailCount stays 0, so RegisterDevices skips its failure branch,
                    // builds the device results, and reports them with this status; the next two
                    // cases behave the same way.
                    registerConfig.RegisterStatus = RegistrationState.RegisterRequestStatus.ServiceError;
                    break;

                case Scenario.UnrecognizedRequestData:
                    registerConfig.RegisterStatus = RegistrationState.RegisterRequestStatus.BadRequestData;
                    break;

                case Scenario.UnrecognizedResponseData:
                    registerConfig.RegisterStatus = RegistrationState.RegisterRequestStatus.BadResponseData;
                    break;

                case Scenario.TesterWriteError:
                    // WriteFailCount stays at 1000, so writes keep failing.
                    writeTesterConfig.WriteStatus = RegistrationState.RegInfoWriteStatus.WriteError;
                    break;

                case Scenario.TesterWriteNotConnected:
                    writeTesterConfig.WriteStatus = RegistrationState.RegInfoWriteStatus.TesterNotConnected;
                    // The first write fails and the retry succeeds.
                    writeTesterConfig.WriteFailCount = 1;
                    break;

                case Scenario.Success:
                default:
                    break;
            }

            return new TestRegistration(readTesterConfig, registerConfig, writeTesterConfig);
        }

        public static string ScenarioText { get { return GetScenarioText(s_currentScenario); } }

        /// <summary>
        /// Gives the display label for a scenario, used by ScenarioTextList and ScenarioText; a
        /// value without a case, such as Invalid, reads "Undefined Scenario".
        /// </summary>
        private static string GetScenarioText(Scenario scenario)
        {
            switch (scenario)
            {
                case Scenario.Success:
                    return "Successfully registers devices";
                case Scenario.NoDevicesToRegister:
                    return "No devices to register";
                case Scenario.SuccessOneDeviceNotRegistered:
                    return "Successfully registers devices except one";
                case Scenario.NoDevicesRegistered:
                    return "No devices successfully register";
                case Scenario.SuccessManyDevices:
                    return "Successfully registers many devices";
                case Scenario.TesterNotConnected:
                    return "Tester not connected when reading device info";
                case Scenario.TesterReadError:
                    return "Gets General tester read error";
                case Scenario.TesterDeserializationError:
                    return "Gest Tester deserialization error";
                case Scenario.NotSignedIn:
                    return "User not signed in";
                case Scenario.NotSignedInNotTimeToRemind:
                    return "User not signed but not time to remind";
                case Scenario.AuthError:
                    return "User signed in but gets Auth Error when registering";
                case Scenario.ServiceTimeOut:
                    return "Gets Timeout Error";
                case Scenario.ServiceError:
                    return "Gets Nonspecific Registration Service Error";
                case Scenario.UnrecognizedRequestData:
                    return "Request data sent cannot be processed by service";
                case Scenario.UnrecognizedResponseData:
                    return "Service sends back data not able to process";
                case Scenario.TesterWriteError:
                    return "Gets error writing to tester";
                case Scenario.TesterWriteNotConnected:
                    return "Tester not connected when writing registration data (retry succeeds)";
                default:
                    return "Undefined Scenario";
            }
        }

        /// <summary>
        /// Builds a tester that returns devices parsed from deviceJson instead of generated ones.
        /// </summary>
        public static ITesterRegInfo CreateVirtualTester(string deviceJson)
        {
            return new TestRegistration(deviceJson);
        }

        public static void AdvanceToNextScenario()
        {
            // Each scenario moves to the next in enum order, TesterWriteNotConnected wraps back to
            // Success, and Invalid starts the cycle at Success.
            Scenario newScenario = Scenario.Invalid;
            switch (s_currentScenario)
            {
                case Scenario.Invalid:
                    newScenario = Scenario.Success;
                    break;
                case Scenario.Success:
                    newScenario = Scenario.NoDevicesToRegister;
                    break;
                case Scenario.NoDevicesToRegister:
                    newScenario = Scenario.SuccessOneDeviceNotRegistered;
                    break;
                case Scenario.SuccessOneDeviceNotRegistered:
                    newScenario = Scenario.NoDevicesRegistered;
                    break;
                case Scenario.NoDevicesRegistered:
                    newScenario = Scenario.SuccessManyDevices;
                    break;
                case Scenario.SuccessManyDevices:
                    newScenario = Scenario.TesterNotConnected;
                    break;
                case Scenario.TesterNotConnected:
                    newScenario = Scenario.TesterReadError;
                    break;
                case Scenario.TesterReadError:
                    newScenario = Scenario.TesterDeserializationError;
                    break;
                case Scenario.TesterDeserializationError:
                    newScenario = Scenario.NotSignedIn;
                    break;
                case Scenario.NotSignedIn:
                    newScenario = Scenario.NotSignedInNotTimeToRemind;
                    break;
                case Scenario.NotSignedInNotTimeToRemind:
                    newScenario = Scenario.AuthError;
                    break;
                case Scenario.AuthError:
                    newScenario = Scenario.ServiceTimeOut;
                    break;
                case Scenario.ServiceTimeOut:
                    newScenario = Scenario.ServiceError;
                    break;
                case Scenario.ServiceError:
                    newScenario = Scenario.UnrecognizedRequestData;
                    break;
                case Scenario.UnrecognizedRequestData:
                    newScenario = Scenario.UnrecognizedResponseData;
                    break;
                case Scenario.UnrecognizedResponseData:
                    newScenario = Scenario.TesterWriteError;
                    break;
                case Scenario.TesterWriteError:
                    newScenario = Scenario.TesterWriteNotConnected;
                    break;
                case Scenario.TesterWriteNotConnected:
                    newScenario = Scenario.Success;
                    break;
            }

            s_currentScenario = newScenario;
        }

    }

    /// <summary>
    /// Mock implementation of the device registration interfaces.
    /// Provides support for mock testing tester/service scenarios
    /// </summary>
    public class TestRegistration : IRegService, ITesterRegInfo
    {

        #region Test Scenario Configuration Settings and Constructors
        /// <summary>
        /// Manages setup of the simulated reading of tester registration info
        /// </summary>
        public class ReadTesterConfig
        {
            public int DeviceCount;
            public int RegisteredCount;
            public RegistrationState.DeviceInfoReadStatus ReadStatus;
            /// <summary>
            /// Number of reads that return null before the status resets to Success.
            /// </summary>
            public int ReadFailCount;

            /// <summary>
            /// The default of 1000 failures only takes effect when readStatus is not Success.
            /// </summary>
            public ReadTesterConfig(int deviceCount = 5, int registeredCount = 3, RegistrationState.DeviceInfoReadStatus readStatus = RegistrationState.DeviceInfoReadStatus.Success, int readFailCount = 1000)
            {
                DeviceCount = deviceCount;
                RegisteredCount = registeredCount;
                ReadStatus = readStatus;
                ReadFailCount = readFailCount;
            }
        }

        /// <summary>
        /// Manages setup of the simulated writing of tester registration info
        /// </summary>
        public class WriteTesterConfig
        {
            public RegistrationState.RegInfoWriteStatus WriteStatus;
            /// <summary>
            /// Number of writes that return false before writes succeed, when WriteStatus is a
            /// failure other than NotAttempted.
            /// </summary>
            public int WriteFailCount;

            public WriteTesterConfig(RegistrationState.RegInfoWriteStatus writeStatus = RegistrationState.RegInfoWriteStatus.Success, int writeFailCount = 1000)
            {
                WriteStatus = writeStatus;
                WriteFailCount = writeFailCount;
            }
        }

        /// <summary>
        /// Manages simulating the results of registering tester info with the service
        /// </summary>
        public class RegisterConfig
        {
            public RegistrationState.RegisterRequestStatus RegisterStatus;
            /// <summary>
            /// Number of RegisterDevices calls that report RegisterStatus before it becomes
            /// Success; at 0 the failure branch is never taken.
            /// </summary>
            public int RegisterFailCount;
            /// <summary>
            /// How many unregistered devices, counted from the first, are marked OtherError in a
            /// registration.
            /// </summary>
            public int DeviceFailCount;

            public RegisterConfig(RegistrationState.RegisterRequestStatus registerStatus = RegistrationState.RegisterRequestStatus.Success, int registerFailCount = 0, int deviceFailCount = 0)
            {
                RegisterStatus = registerStatus;
                RegisterFailCount = registerFailCount;
                DeviceFailCount = deviceFailCount;
            }
        }

        #endregion Test Scenario Configuration Settings and Constructors


        /// <summary>
        /// Copies the configs into instance counters; the configs are not read again, so later
        /// calls change only this instance's state.
        /// </summary>
        public TestRegistration(ReadTesterConfig readTesterConfig, RegisterConfig registerConfig, WriteTesterConfig writeTesterConfig)
        {

            m_deviceCount = readTesterConfig.DeviceCount;
            m_registeredCount = readTesterConfig.RegisteredCount;
            m_readStatus = readTesterConfig.ReadStatus;
            m_readFailureCount = readTesterConfig.ReadFailCount;

            m_writeStatus = writeTesterConfig.WriteStatus;
            m_writeFailureCount = writeTesterConfig.WriteFailCount;

            m_regStatus = registerConfig.RegisterStatus;
            m_regFailCount = registerConfig.RegisterFailCount;
            m_deviceRegisterFailures = registerConfig.DeviceFailCount;
        }

        /// <summary>
        /// Without a parsed list, ReadRegInfo generates m_deviceCount devices, which is 0 for this
        /// constructor; a parse failure is caught and recorded as ReadError instead of being
        /// thrown.
        /// </summary>
        public TestRegistration(string deviceJson)
        {
            try
            {
                if (!string.IsNullOrEmpty(deviceJson))
                {
                    m_devInfoList = JsonConvert.DeserializeObject<DeviceInfo[]>(deviceJson);
                    m_writeStatus = RegistrationState.RegInfoWriteStatus.Success;
                }
            }
            catch (Exception)
            {
                m_readStatus = RegistrationState.DeviceInfoReadStatus.ReadError;
            }
        }

        #region IRegService and ITesterRegInfo Interfaces
        public DeviceInfo[] ReadRegInfo(ref RegistrationState.DeviceInfoReadStatus readStatus)
        {
            // A non-empty list from the JSON constructor takes precedence and always reports
            // Success.
            if (m_devInfoList != null && m_devInfoList.Length > 0)
            {
                readStatus = RegistrationState.DeviceInfoReadStatus.Success;
                return m_devInfoList;
            }

            // The status is reported before the countdown, so the call that uses up the last
            // failure still returns null with the failure status; for example, with a count of 2,
            // calls one and two fail and call three succeeds.
            readStatus = m_readStatus;
            if (m_readStatus != RegistrationState.DeviceInfoReadStatus.Success && m_readFailureCount > 0)
            {
                --m_readFailureCount;

                if (m_readFailureCount == 0)
                {
                    m_readStatus = RegistrationState.DeviceInfoReadStatus.Success;
                }

                return null;
            }

            // With the defaults this makes 5 devices named Test Device 1 to 5, with external
            // serial numbers 1234501 to 1234505 and a Machine_ID of the fixed prefix plus the
            // zero-based index.
            var devInfoList = new DeviceInfo[m_deviceCount];
            int deviceId = 1234501;
            string deviceSerialNumber = "A15X70003YZ55";
            for (int i = 0; i < m_deviceCount; ++i)
            {
                int displayIndex = i + 1;

                devInfoList[i] = new DeviceInfo();
                devInfoList[i].Product_Name = devInfoList[i].Display_Name = "Test Device " + displayIndex.ToString();
                devInfoList[i].Product_ExternalSerialNumber = deviceId.ToString();
                ++deviceId;
                devInfoList[i].Machine_ID = deviceSerialNumber + i.ToString();

                // The first m_registeredCount devices get registration dates 7, 8, 9 and so on
                // days back; the counter is used up, so a later call on the same instance returns
                // every device unregistered.
                if (m_registeredCount > 0)
                {
                    devInfoList[i].Product_RegistrationDate = DateTime.Now;
                    devInfoList[i].Product_RegistrationDate = devInfoList[i].Product_RegistrationDate.AddDays(-7 - i);
                    --m_registeredCount;
                }

            }
            return devInfoList;
        }

        public bool WriteRegInfo(RegInfo[] regInfos)
        {
            // A Success status always writes and NotAttempted always fails; any other status fails
            // until m_writeFailureCount reaches 0 and then succeeds, and regInfos is not
            // inspected.
            if (m_writeStatus != RegistrationState.RegInfoWriteStatus.Success)
            {
                if (m_writeStatus == RegistrationState.RegInfoWriteStatus.NotAttempted)
                {
                    return false;
                }

                if (m_writeFailureCount > 0)
                {
                    --m_writeFailureCount;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Timeouts have no effect on the simulation.
        /// </summary>
        public void OverrideDefaultTimeOut(int timeOutInMs) { }

        public void RegisterDevices(RegistrationState regState)
        {
            try
            {
                RegInfo[] regInfoList = null;

                // The failure branch reports the configured status with a null list, then counts
                // down and switches to Success after the last failure.
                if (m_regStatus != RegistrationState.RegisterRequestStatus.Success && m_regFailCount > 0)
                {
                    regState.UpdateRegInfoFromService(regInfoList, m_regStatus);
                    --m_regFailCount;
                    if (m_regFailCount == 0)
                    {
                        m_regStatus = RegistrationState.RegisterRequestStatus.Success;
                    }

                    // simulate time to make database request to cloud service
                    if(m_regStatus == RegistrationState.RegisterRequestStatus.TimedOut)
                    {
                        // Waits 4 seconds.
                        System.Threading.Thread.Sleep(4000);
                    }
                    return;
                }


                // Only devices that the state reports as unregistered are processed; none at all
                // gives NoDevicesToRegister with a null list.
                DeviceInfo[] unregisteredDevices = regState.DeviceInfoUnregistered;
                if (unregisteredDevices == null || unregisteredDevices.Length == 0)
                {
                    regState.UpdateRegInfoFromService(regInfoList, RegistrationState.RegisterRequestStatus.NoDevicesToRegister);
                }
                else
                {
                    regInfoList = new RegInfo[unregisteredDevices.Length];
                    // The first m_deviceRegisterFailures devices fail; for example,
                    // SuccessOneDeviceNotRegistered with 2 unregistered devices marks the first
                    // OtherError with no date and the second Success.
                    var regErrorCount = m_deviceRegisterFailures;
                    for (int i = 0; i < unregisteredDevices.Length; ++i)
                    {
                        regInfoList[i] = new RegInfo();
                        regInfoList[i].Machine_ID = unregisteredDevices[i].Machine_ID;
                        if (regErrorCount <= 0)
                        {
                            regInfoList[i].Product_RegistrationDate = DateTime.Now;
                            regInfoList[i].ErrorEnum = RegInfo.RegErrorCode.Success;
                        }
                        else
                        {
                            regInfoList[i].ErrorEnum = RegInfo.RegErrorCode.OtherError;
                            --regErrorCount;
                        }
                    }

                    var dateTimeConverter = new IsoDateTimeConverter();
                    // The results are handed over twice, first as indented JSON with ISO 8601
                    // dates and then as the array itself, both times with the configured status.
                    string jsonResult = JsonConvert.SerializeObject(regInfoList, Formatting.Indented, dateTimeConverter);
                    regState.UpdateRegInfoFromService(jsonResult, m_regStatus);
                    regState.UpdateRegInfoFromService(regInfoList, m_regStatus);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown.
                Log.ErrMsg(e.Message);

            }
        }
        #endregion IRegService and ITesterRegInfo Interfaces

        #region Member Data
        private int m_deviceCount;
        /// <summary>
        /// Devices still to be given a registration date by ReadRegInfo; it is decremented as each
        /// one is dated.
        /// </summary>
        private int m_registeredCount;
        private RegistrationState.DeviceInfoReadStatus m_readStatus;
        private int m_readFailureCount;

        private RegistrationState.RegInfoWriteStatus m_writeStatus;
        private int m_writeFailureCount;

        /// <summary>
        /// Set only by the JSON constructor; when non-empty it replaces the generated devices.
        /// </summary>
        DeviceInfo[] m_devInfoList = null;

        private RegistrationState.RegisterRequestStatus m_regStatus;
        private int m_regFailCount;
        private int m_deviceRegisterFailures;

        #endregion Member Data
    }
}
