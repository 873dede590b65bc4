/*
 * Tracks device registration in three stages, each recording its own status: reading device info
 * from the tester (UpdateDeviceInfoFromTester), asking the registration service to register them
 * (either UpdateRegInfoFromService overload, one of which parses the service's JSON), and writing
 * the answer back to the tester (WroteRegInfoToTester). The outcome of the first stage decides
 * whether the second is needed: with no unregistered devices the request status becomes
 * NoDevicesToRegister. The query properties read these statuses, often by comparing enum values,
 * so the numeric order of the status enums carries meaning. Service answers (RegInfo) and tester
 * entries (DeviceInfo) are matched by Machine_ID.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TesterInterfaceBase.Communication
{
    /// <summary>
    /// One device entry in the registration service's answer; a device counts as registered once
    /// its registration date is anything other than DateTime.MinValue.
    /// </summary>
    public class RegInfo
    {
        public DateTime Product_RegistrationDate;
        public string Machine_ID;
        public int ErrorCode;

        /// <summary>
        /// Defaults describe an unregistered device with no error, so IsRegistered is false until a
        /// real date is assigned.
        /// </summary>
        public RegInfo()
        {
            this.Machine_ID = "";
            this.Product_RegistrationDate = DateTime.MinValue;
            this.ErrorCode = (int)RegErrorCode.Success;
        }

        public bool IsRegistered
        {
            get { return this.Product_RegistrationDate != DateTime.MinValue; }
        } 
        
        /// <summary>
        /// Raw codes above OtherError collapse to OtherError, so an unknown code such as 5 reads as
        /// OtherError while ErrorCode still holds 5. The setter stores the enum's number as is.
        /// </summary>
        public RegErrorCode ErrorEnum
        {
            get
            {
                if (this.ErrorCode > (int)RegErrorCode.OtherError)
                    return RegErrorCode.OtherError;
                else
                    return (RegErrorCode)this.ErrorCode;
            }
            set
            {
                this.ErrorCode = (int)value;
            }
        } 
        /// <summary>
        /// Devices match by exact Machine_ID string equality; a null argument never matches.
        /// </summary>
        public bool IsSameDevice(RegInfo other)
        {
            if (other == null)
                return false;
            return this.Machine_ID == other.Machine_ID;
        }
        public enum RegErrorCode
        {
            Success = 0,
            DeviceNotFound = 1,
            OtherError = 2
        }
    } // End of class RegInfo

    /// <summary>
    /// Same fields as RegInfo, but the registration date is kept as a string rather than a
    /// DateTime.
    /// </summary>
    public class RegInfoParams
    {
        public string Product_RegistrationDate;
        public string Machine_ID;
        public int ErrorCode;
    } // End of class RegInfoParams

    /// <summary>
    /// Device details reported by the tester. Strings start empty and dates start at
    /// DateTime.MinValue, so a fresh instance describes no device.
    /// </summary>
    public class DeviceInfo 
    {
        public string Machine_ID;
        public string Product_Name;
        public string Display_Name;
        public string Product_ExternalSerialNumber;
        public DateTime Product_First_UseDate;
        public DateTime Product_Last_CalDate;
        public string Product_SW_Version;
        public string Product_ManufacturingNumber;
        public DateTime Product_RegistrationDate;

        public DeviceInfo()
        {
            this.Machine_ID = "";
            this.Product_Name = "";
            this.Display_Name = "";
            this.Product_ExternalSerialNumber = "";
            this.Product_First_UseDate = DateTime.MinValue;
            this.Product_Last_CalDate = DateTime.MinValue;
            this.Product_SW_Version = "";
            this.Product_ManufacturingNumber = "";
            this.Product_RegistrationDate = DateTime.MinValue;
        }

        /// <summary>
        /// Registration is judged by LwDataDate.IsValid on the date, not by the MinValue test that
        /// RegInfo uses.
        /// </summary>
        public bool IsRegistered
        {
            get { return LwDataDate.IsValid(this.Product_RegistrationDate); }
        }

        public bool IsSameDevice(DeviceInfo other)
        {
            if (other == null)
                return false;
            return this.Machine_ID == other.Machine_ID;
        }

        // Implementation needs to match implementation and name of same enum in the registration web service.
        public enum State
        {
            NotSet = 0,
            Unregistered = 1,
            Registered = 2,
            GoldActivateInProcess = 3,
            GoldActive = 4,
            ExpiringGold = 5,
            ObsoleteGold = 6
        }

    }  // End of class DeviceInfo


    public class RegistrationState
    {
        /// <summary>
        /// Null until a successful read. After a read it holds every device reported, with
        /// unregistered ones ahead of registered ones.
        /// </summary>
        private DeviceInfo[] m_deviceInfo;
        private RegInfo[] m_regInfo;
        private string m_regInfoJson; // Sometimes there are things in the JSON response that do not get into RegInfo objects
        /// <summary>
        /// Caps how many entries DeviceInfoUnregistered returns; zero or a negative value makes it
        /// return null.
        /// </summary>
        private int m_maxDevicesToRegister;
        private DeviceInfoReadStatus m_readDeviceInfoStatus;
        private RegisterRequestStatus m_registerRequestStatus;
        private RegInfoWriteStatus m_writeRegInfoStatus;
        public bool SilentRegistration;

        /// <summary>
        /// All three status fields start at their enum's 0 value, NotAttempted, until a stage
        /// reports.
        /// </summary>
        public RegistrationState(int maxDevicesToRegister)
        {
            m_maxDevicesToRegister = maxDevicesToRegister;
        }

        /// <summary>
        /// Partitions the devices while keeping their relative order: for input [R0, U1, R2, U3] (R
        /// registered, U unregistered) the stored array is [U1, U3, R0, R2]. A read status other
        /// than Success leaves no device info. Whenever no unregistered device is found, including
        /// after a failed read, the request status becomes NoDevicesToRegister; otherwise the
        /// request status is left unchanged.
        /// </summary>
        public void UpdateDeviceInfoFromTester(DeviceInfo[] deviceInfo, DeviceInfoReadStatus readStatus = DeviceInfoReadStatus.Success)
        {
            // Cleared first so a failed read never leaves the previous read's devices behind.
            this.m_deviceInfo = null;
            bool haveUnregistered = false;
            if (readStatus == DeviceInfoReadStatus.Success)
            {
                // Put unregistered devices first in the result
                DeviceInfo[] devInfos = new DeviceInfo[deviceInfo.Length];
                int insertIdx = 0;
                for (int idx = 0; idx < deviceInfo.Length; idx++)
                {
                    if (!deviceInfo[idx].IsRegistered)
                    {
                        devInfos[insertIdx++] = deviceInfo[idx];
                        haveUnregistered = true;
                    }
                }
                // The second pass appends the registered devices after the unregistered ones, so
                // insertIdx ends at Length and every slot is filled.
                for (int idx = 0; idx < deviceInfo.Length; idx++)
                {
                    if (deviceInfo[idx].IsRegistered)
                    {
                        devInfos[insertIdx++] = deviceInfo[idx];
                    }
                }
                this.m_deviceInfo = devInfos;
            }
            this.m_readDeviceInfoStatus = readStatus;
            // We do not need to call the webservice if there are no unregistered devices.
            if (!haveUnregistered)
                this.m_registerRequestStatus = RegisterRequestStatus.NoDevicesToRegister;
        }

        /// <summary>
        /// Keeps the service's entries only when the status is Success; any other status discards
        /// them.
        /// </summary>
        public void UpdateRegInfoFromService(RegInfo[] regInfo, RegisterRequestStatus registerStatus = RegisterRequestStatus.Success)
        {
            this.m_regInfo = registerStatus == RegisterRequestStatus.Success ? regInfo : null;
            this.m_registerRequestStatus = registerStatus;
        }

        public void UpdateRegInfoFromService(string jsonFromService, RegisterRequestStatus registerStatus = RegisterRequestStatus.Success)
        {
            // Unwraps a JSON array that arrives as an escaped string. For
            // "[{\"Machine_ID\":\"A\"}]" the first replace gives "[{"Machine_ID":"A"}]", and the
            // next two drop the quotes around the brackets, leaving [{"Machine_ID":"A"}].
            jsonFromService = jsonFromService.Replace("\\\"", "\"");
            jsonFromService = jsonFromService.Replace("\"[", "[");
            jsonFromService = jsonFromService.Replace("]\"", "]");
            // Stored before parsing, so RegistrationInfoJson returns the cleaned text even when
            // deserialization fails.
            this.m_regInfoJson = jsonFromService;
            try
            {
                m_regInfo = registerStatus == RegisterRequestStatus.Success ? JsonConvert.DeserializeObject<RegInfo[]>(jsonFromService) : null;
                m_registerRequestStatus = registerStatus;
            }
            catch (Exception e)
            {
                // Any parse exception overrides the caller's status with BadResponseData and drops
                // the entries, then logs the exception.
                this.m_regInfo = null;
                this.m_registerRequestStatus = RegisterRequestStatus.BadResponseData;
                Log.ExceptionMsg(e, "Deserialized Json from registration service in RegInfo.UpdateRegInfoFromService");
            }
        }

        public void WroteRegInfoToTester(RegInfoWriteStatus writeStatus = RegInfoWriteStatus.Success)
        {
            this.m_writeRegInfoStatus = writeStatus;
        }

        #region Query Methods

        public DeviceInfoReadStatus ReadDeviceInfoStatus { get { return this.m_readDeviceInfoStatus; } }
        /// <summary>
        /// Counts only ReadError and DeserializationError as errors, because they are the only
        /// values above NotSupportedByTester; TesterNotConnected and NotSupportedByTester are not.
        /// </summary>
        public bool ReadDeviceInfoError { get { return this.m_readDeviceInfoStatus > DeviceInfoReadStatus.NotSupportedByTester; } }
        public bool ReadDeviceInfoSuccess { get { return this.m_readDeviceInfoStatus == DeviceInfoReadStatus.Success; } }
        public bool ReadDeviceInfoNotAttempted { get { return this.m_readDeviceInfoStatus == DeviceInfoReadStatus.NotAttempted; } }

        public RegisterRequestStatus RegistrationRequestStatus { get { return this.m_registerRequestStatus; } }
        /// <summary>
        /// Write-only. NotAttempted and Success are ignored. Any higher value, NoDevicesToRegister
        /// included, clears the stored service entries and becomes the request status.
        /// </summary>
        public RegisterRequestStatus RegistrationRequestError 
        { 
            set 
            {
                if (value > RegisterRequestStatus.Success)
                {
                    this.m_regInfo = null;
                    this.m_registerRequestStatus = value;    
                }
            } 
        }
        public bool RegisterRequestSuccess { get { return this.m_registerRequestStatus == RegisterRequestStatus.Success; } }
        /// <summary>
        /// Failed means DeviceInfoError through UserNotFound. AuthError has its own query, and
        /// NoDevicesToRegister counts as neither.
        /// </summary>
        public bool RegisterRequestFailed { get { return this.m_registerRequestStatus > RegisterRequestStatus.AuthError; } }
        public bool RegisterRequestAuthError { get { return this.m_registerRequestStatus == RegisterRequestStatus.AuthError; } }
        public bool NoDevicesToRegister { get { return this.m_registerRequestStatus == RegisterRequestStatus.NoDevicesToRegister; } }
        /// <summary>
        /// Derived from the tester's device list, not from the request status.
        /// </summary>
        public bool DevicesToRegister { get { return this.HaveUnregisteredDevices; } }
        public bool RegisterNotAttempted { get { return this.m_registerRequestStatus == RegisterRequestStatus.NotAttempted; } }

        /// <summary>
        /// Resets only the request status; stored service entries and JSON are kept.
        /// </summary>
        public void ResetRegisterRequestState() { this.m_registerRequestStatus = RegisterRequestStatus.NotAttempted; }

        public RegInfoWriteStatus WriteRegInfoStatus { get { return this.m_writeRegInfoStatus; } set { this.m_writeRegInfoStatus = value; } }
        /// <summary>
        /// A write that needed a retry still counts as a success.
        /// </summary>
        public bool WriteRegInfoSuccess { get { return this.m_writeRegInfoStatus == RegInfoWriteStatus.Success || this.m_writeRegInfoStatus == RegInfoWriteStatus.RetrySuccess; } }
        /// <summary>
        /// Only TesterNotConnected and WriteError rank above RetrySuccess.
        /// </summary>
        public bool WriteRegInfoFailed { get { return this.m_writeRegInfoStatus > RegInfoWriteStatus.RetrySuccess; } }

        /// <summary>
        /// True while either the read or the request stage has not run; the write stage is not
        /// considered.
        /// </summary>
        public bool NotAttempted { get { return this.ReadDeviceInfoNotAttempted || this.RegisterNotAttempted; } }
        
        /// <summary>
        /// Returns false when there are no unregistered devices or no service answer was stored.
        /// </summary>
        public bool AllUnregistredDevicesRegistered
        {
            // Each service entry must have a registration date. An empty entry array passes,
            // because the loop has nothing to reject.
            get
            {
                if (!this.DevicesToRegister || this.m_regInfo == null)
                    return false;
                foreach (RegInfo regInfo in this.m_regInfo)
                {
                    if (!regInfo.IsRegistered)
                        return false;
                }
                return true;
            } 
        } 

        /// <summary>
        /// True only for a mixed answer; an answer where every device is registered, or none is,
        /// gives false.
        /// </summary>
        public bool SomeUnregisteredDevicesRegistered
        {
            get
            {
                if (!this.DevicesToRegister || this.m_regInfo == null)
                    return false;
                bool haveRegistered = false;
                bool haveUnregistered = false;
                foreach (RegInfo regInfo in this.m_regInfo)
                {
                    if (regInfo.IsRegistered)
                        haveRegistered = true;
                    else
                        haveUnregistered = true;
                }
                return haveRegistered && haveUnregistered;
            }
        }

        /// <summary>
        /// Uses the same guards as the two properties above, and needs just one registered entry.
        /// </summary>
        public bool AnyDevicesRegistered
        {
            get
            {
                if (this.DevicesToRegister && this.m_regInfo != null)
                {
                    foreach (RegInfo regInfo in this.m_regInfo)
                    {
                        if (regInfo.IsRegistered)
                            return true;
                    }
                }
                return false;
            }
        }

        public DeviceInfo[] DeviceInformation { get { return this.m_deviceInfo; } }
        public string DeviceInfoJson { get { return this.Serialize(this.m_deviceInfo); } }

        /// <summary>
        /// Returns null with no device info or a cap of 0 or less, and an empty array when every
        /// device is registered. With a cap of 2 and three unregistered devices, the first two in
        /// stored order are returned.
        /// </summary>
        public DeviceInfo[] DeviceInfoUnregistered
        {
            get
            {
                if (this.m_deviceInfo == null || this.m_maxDevicesToRegister <= 0)
                    return null;
                List<DeviceInfo> devInfos = new List<DeviceInfo>();
                foreach (DeviceInfo devInfo in this.m_deviceInfo)
                {
                    if (!devInfo.IsRegistered)
                    {
                        if (devInfos.Count >= m_maxDevicesToRegister)
                            break;
                        devInfos.Add(devInfo);
                    }

                }
                return devInfos.ToArray();
            }
        }

        /// <summary>
        /// Linear search for the first device with the same Machine_ID. Returns -1 for a null
        /// entry, a null ID or no match. It reads m_deviceInfo directly, so it needs device info
        /// from a successful read.
        /// </summary>
        public int GetDeviceInfoIndex(RegInfo regInfo)
        {
            string machineID = regInfo != null ? regInfo.Machine_ID : null;
            if (machineID != null)
            {
                for (int idx = 0; idx < this.m_deviceInfo.Length; idx++)
                {
                    if (this.m_deviceInfo[idx].Machine_ID == machineID)
                        return idx;
                }
            }
            return -1;
        }

        public RegInfo[] RegistrationInfo { get { return this.m_regInfo; } }
        public string RegistrationInfoJson { get { return this.m_regInfoJson; } }

        /// <summary>
        /// False when there is no device info.
        /// </summary>
        private bool HaveUnregisteredDevices
        { 
            get
            {
                if (this.m_deviceInfo != null)
                {
                    foreach (DeviceInfo devInfo in this.m_deviceInfo)
                    {
                        if (!devInfo.IsRegistered)
                            return true;
                    }
                }
                return false;
            }
        }

        #endregion Query Methods

        /// <summary>
        /// Produces indented JSON with ISO 8601 dates via IsoDateTimeConverter. Gives an empty
        /// string for null or empty input, or when serialization throws.
        /// </summary>
        private string Serialize(DeviceInfo[] devInfos)
        {
            string res = "";
            if (devInfos != null && devInfos.Length > 0)
            {
                try
                {
                    IsoDateTimeConverter isoDateTimeCvt = new IsoDateTimeConverter();
                    res = JsonConvert.SerializeObject(devInfos, Newtonsoft.Json.Formatting.Indented, isoDateTimeCvt);
                }
                catch (Exception e)
                {
                    Log.ExceptionMsg(e, "Serializing device info");
                    // Nothing else we can do on exception. Just return string empty.
                }
            }
            return res;
        }

        /// <summary>
        /// The query properties compare these values by size, so renumbering changes which statuses
        /// count as errors.
        /// </summary>
        public enum DeviceInfoReadStatus
        {
            NotAttempted = 0,
            Success = 1,
            TesterNotConnected = 2,
            NotSupportedByTester = 3,
            ReadError = 4,
            DeserializationError = 5
        } // End of enum DeviceInfoReadStatus

        /// <summary>
        /// WriteRegInfoSuccess and WriteRegInfoFailed depend on this order around RetrySuccess.
        /// </summary>
        public enum RegInfoWriteStatus
        {
            NotAttempted = 0,
            Success = 1,
            RetrySuccess = 2,
            TesterNotConnected = 3,
            WriteError = 4
        } // End of enum RegInfoWriteStatus

        /// <summary>
        /// RegisterRequestFailed and RegistrationRequestError compare against AuthError and
        /// Success, so the order of the members matters.
        /// </summary>
        public enum RegisterRequestStatus
        {
            NotAttempted = 0,               // This must always be 0 so that it is default (no need to check for null)
            Success = 1,                    // This must always be non-zero
            NoDevicesToRegister = 2,
            AuthError = 3,
            DeviceInfoError = 4,
            BadRequestData = 5,
            ServiceError = 6,
            BadResponseData = 7,
            TimedOut = 8,
            UserNotFound = 9
        } // End of enum RegisterRequestStatus
    }  // End of class RegistrationState
}  // End of namespace TesterInterfaceBase.Communication
