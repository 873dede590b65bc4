using System;
using System.Collections.Generic;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace LinkWare
{
    /// <summary>
    /// Implements ITesterUtility with no real instrument: registration returns fixed sample data,
    /// and every other member returns a constant not-supported, empty or false result.
    /// </summary>
    public class TestersUtility : ITesterUtility
    {
        /// <summary>
        /// This function queries the registration information for all the testers connected
        /// </summary>
        /// <returns>The registration data or null if no testers are connected</returns>
        public RegInfo[] GetTesterRegistrationInfo()
        {
            //Indicate the number of testers connected
            int NumTesters = 1;

            //Indicate registration numbers to start with. RegInfo.Machine_ID will be used to aggregate these individual return records
            int nStartingMachineID = 1270012;

            //Reg info for product (number)
            int nStartingNumber = 4329720; 

            //Indicate serial numbers to start with.
            int nStartingSerialNumber = 2000000;

            //Create return array for testers connected
            RegInfo[] regInfo = new RegInfo[NumTesters];

            //Return the data for each tester
            for (int i = 0; i <= (NumTesters - 1); i++)
            {
                //Registration entry for one machine
                regInfo[i] = new RegInfo();
                
                // Each sample record gets fixed field values; only Machine_ID, Product_Number and
                // the serial numbers change per tester.
                regInfo[i].OpCo = "VALTEVIK";
                
                //Needed to identify product group
                regInfo[i].Product_Group = "0004";
                                               
                //Start with a few test Machine IDs 
                regInfo[i].Machine_ID = (nStartingMachineID++).ToString();
                
                // These identifiers are fixed placeholder values shared by every generated record.
                regInfo[i].Product_ActivationCode = "100000000";
               
                //Unit Product name
                regInfo[i].Product_Name = "Mantis";
  
                // Post-increment means the first record gets the starting value and each later
                // record gets the next number, for example 4329720, then 4329721.
                regInfo[i].Product_Number = (nStartingNumber++).ToString();
                
                // DateTime.MinValue stands for "not set" in the date fields.
                regInfo[i].PA_DateStamp = DateTime.MinValue;
                
                regInfo[i].Product_DateStamp = new DateTime(2013, 6, 3, 11, 3, 4);
                
                //Start with a few test Machine internal serial number. Each machine should have a separate serial number
                regInfo[i].Product_InternalSerialNumber = nStartingSerialNumber.ToString();
                // Internal and external serial numbers are the same, and the next tester's serial
                // is 32 higher, for example 2000000, then 2000032.
                regInfo[i].Product_ExternalSerialNumber = nStartingSerialNumber.ToString();
                nStartingSerialNumber += 32;

                regInfo[i].Gold_ExpirationDate = DateTime.MinValue;
                regInfo[i].Gold_Contract = "10000000";
                regInfo[i].Gold_Type = "None";

                regInfo[i].Product_ManufacturingNumber = "1001";
                regInfo[i].Product_SW_Version = "1.4";
                regInfo[i].Product_Last_CalDate = new DateTime(2013, 5, 28, 9, 22, 3);
                regInfo[i].Product_First_UseDate = new DateTime(2013, 6, 3, 11, 3, 4);
                regInfo[i].Product_RegistrationDate = DateTime.MinValue;

                regInfo[i].Machine_Status = "Active";
                // Left null so no Gold activation code is sent.
                regInfo[i].Gold_ActivationCode = null;
            }
            return regInfo;
        }
        /// <summary>
        /// This function performs a download of the main LinkWare remote interface DLL used for automation
        /// from the instrument firmware.
        /// </summary>
        /// <returns>True if successful</returns>
        public bool UpdateTesterAutomationInterface()
        {
            return true; //Everything is successful
        }

        /// <summary>
        /// This function attempts to update a list of registration host data stored on the instrument.
        /// We are basically returning true since there is nothing that needs to be done
        /// </summary>
        /// <param name="regInfo">The updated host list</param>
        /// <returns>True if the hosts were updated</returns>
        public bool SetTesterHostRegistration(RegInfo[] regInfo)
        {
            return true;
        }

        /// <summary>
        /// This function queries a named value from the tester. Not supported.
        /// </summary>
        /// <param name="propertyName">The name of the value</param>
        /// <returns>An empty string</returns>
        public string GetTesterProperty(string propertyName)
        {
            return "";
        }

        /// <summary>
        /// This function queries an indexed named value from the tester. Not supported.
        /// </summary>
        /// <param name="propertyName">The name of the value</param>
        /// <param name="index">The index of the value</param>
        /// <returns>An empty string</returns>
        public string GetTesterProperty(string propertyName, int index)
        {
            return "";
        }

        /// <summary>
        /// This function returns a value indicating if an appropriate response to a download file query
        /// is the command "ACKGET".
        /// </summary>
        /// <returns>True if it is the command ACKGET</returns>
        public bool GetTesterDownloadEmbeddedResponseIsAckGet()
        {
            return false;
        }

        /// <summary>
        /// Specifies how appropriate response to a download file query should be configured
        /// as the command "ACKGET".
        /// </summary>
        /// <param name="isAckGet">True if it should be in the command ACKGET format</param>
        public void SetTesterDownloadEmbeddedResponseIsAckGet(bool isAckGet)
        {
        }

        /// <summary>
        /// This function retrieves the cable ID duplicate detection settings from the tester.
        /// </summary>
        /// <returns>Null, since the option is not supported.</returns>
        public byte[] GetTesterCableIDUnitSettings()
        {
            return null;
        }

        ///<summary>
        /// This function retrieves the current tester to unit wave form download image type.
        ///</summary>
        ///<returns>The type of image</returns>
        public int RemoteWaveformFormat()
        {
            return 0;
        }

        ///<summary>
        /// This function returns the expected format that the images are transfer between
        /// the GUI (PC) and the tester firmware.
        ///</summary>
        ///<returns>The image format</returns>
        public ImageFormat RemoteWaveformRequestedFormat()
        {
            return ImageFormat.BMP;
        }


        /// <summary>
        /// This routine loads software to the Test Set
        /// </summary>
        /// <param name="swFile">The software update file</param>
        /// <param name="preAuthorized">True if the update is pre-authorized</param>
        /// <param name="progress">Progress status callback</param>
        /// <param name="progInfo">Progress information callback</param>
        /// <returns>The update status</returns>
        public UpdateStat LoadSw(byte[] swFile, bool preAuthorized, UpdateUIProgress progress, UpdateUIProgressInfo progInfo)
        {
            // NotReady is the status given for every update request here, since nothing is loaded
            // onto an instrument.
            return UpdateStat.NotReady; //Not supported.
        }

        /// <summary>
        /// This function opens and examines software updates.
        /// </summary>
        /// <param name="swFile">The updates file in byte array</param>
        /// <returns>The software update packages</returns>
        public List<SwUpdatePackage> ReadSwPackages(byte[] swFile)
        {
            return null;
        }


        /// <summary>
        /// This routine loads software package to the Test Set
        /// </summary>
        /// <param name="swFile">The software update file</param>
        /// <param name="packages">The software update packages</param>
        /// <param name="progress">Progress status callback</param>
        /// <returns>The update status</returns>
        public UpdateStat LoadSw(byte[] swFile, List<SwUpdatePackage> packages, UpdateUIProgress progress)
        {
            return UpdateStat.NotReady; //Not supported.
        }

        /// <summary>
        /// This function uploads the instrument error limit values to the tester. 
        /// </summary>
        public UpdateStat LoadLimits(LimitType limitsType, byte[] limitsFile)
        {
            return UpdateStat.NotReady; //Not supported.
        }
        /// <summary>
        /// If it applies, this function queries the tester to indicate of it expects an encoded
        /// password key to be provide when updating a error limit files. In some cases, it may
        /// be enough to simply download a limit file to the instrument indicating how the limits
        /// are intended to be used in the field.
        /// </summary>
        /// <returns>True if a password is required</returns>
        public bool LimitsFilesRequirePassword(LimitType limitType)
        {
            return  false;
        }


        /// <summary>
        /// If it applies, this function queries the password key from a tester. It expects as a result
        /// of this an encoded password key to be provided when updating a error limit files. In
        /// some cases, it may be enough to simply download a limit file to the instrument
        /// be permitted indicating how the limits are intended to be used in the field. This function
        /// may return a 0 length byte array if no password is available on the tester in the interest
        /// of being able to allow a password to be entered by an external source (like a user).
        /// </summary>
        /// <returns>The password in byte form plus a zero terminator end-of-string code</returns>
        public byte[] LimitsPasswordKey(LimitType limitType)
        {
            return null;
        }

        /// <summary>
        /// This function updates the error limits file based upon the contents of the file. Usually,
        /// the file is a XML format file. The tester should respond by analyzing and determining if the
        /// error limits file is valid (including being password encrypted and authorized if necessary).
        /// If it is, then it should be used and set as the primary parameter control error limit values
        /// from this point forward. The limits file argument is a byte buffer containing the limits
        /// file contents in binary form.
        /// </summary>
        /// <param name="limitsFile">The limits file contents</param>
        /// <returns>True if the limits file is updated successfully</returns>
        public bool SetLimitsFile(byte[] limitsFile)
        {
            return false;
        }

        /// <summary>
        /// This function queries the latest error limits file from the instrument. The
        /// results will be usually will be an XML format file. If the instrument does
        /// not support this feature, then a null will be returned.
        /// </summary>
        /// <returns>The latest limits file or null if unavailable</returns>
        public byte[] GetLimitsFile()
        {
            return null;
        }

        /// <summary>
        /// This function updates the tester with the current default reference files file.
        /// </summary>
        /// <param name="refFile">The reference file</param>
        /// <returns>True if success</returns>
        public bool SetArchiveDefRefFiles(byte[] refFile)
        {
            return false;
        }

        /// <summary>
        /// This function queries the current reference archive files from the tester.
        /// </summary>
        /// <returns>The reference archive files or null if unavailable</returns>
        public byte[] GetArchiveRefFile()
        {
            return null;
        }

        /// <summary>
        /// This function seeds the remote instrument with unit labels. This allows
        /// a remote instrument to be populated with a list of cable labels that can
        /// be selected during tests.
        /// </summary>
        /// <param name="labels">The list of labels</param>
        /// <returns>True if it succeeds</returns>
        public bool SetMfgCableIdMemory(CableIDList labels)
        {
            return false;
        }

        /// <summary>
        /// This function appends unit labels. This allows a remote instrument to be populated
        /// with a list of cable labels that can be selected during tests.
        /// </summary>
        /// <param name="labels">The list of labels</param>
        /// <returns>True if it succeeds</returns>
        public bool AppendMfgCableIdMemory(CableIDList labels)
        {
            return false;
        }

        /// <summary>
        /// This function returns the list of "manufacturing" cable IDs that were stored
        /// within the instrument using function SetMfgCableIdMemory
        /// </summary>
        /// <returns>The list of IDs</returns>
        public string[] GetMfgCableIdMemory()
        {
            return null;
        }

        /// <summary>
        /// This function returns a value indicating if it is permissible to for the GUI
        /// to clear the manufacturing Cable IDs from the when instructed by a general
        /// configuration command or automatically during operation of some actions.
        /// </summary>
        /// <param name="settingKey">The indication of the setting to modify</param>
        /// <returns>True if the ID's cannot be flushed from the memory</returns>
        public bool GetMfgCableIdMemoryFlushDisable(string settingKey)
        {
            return false;
        }

        /// <summary>
        /// This function updates the tester with archive history entries.
        /// </summary>
        /// <param name="refFile">The history file</param>
        /// <param name="preAuthorized">True if the update is pre-authorized</param>
        /// <param name="user">The user</param>
        /// <returns>The update status</returns>
        public UpdateStat SetArchiveHistory(byte[] refFile, bool preAuthorized, string user)
        {
            //Not supported
            return UpdateStat.NotReady;
        }

        /// <summary>
        /// This function flushes the remote cache status. Not supported.
        /// </summary>
        public void FlushRemoteCacheStatus()
        {
        }

        /// <summary>
        /// This function queries the archive history from the tester. Not supported.
        /// </summary>
        /// <param name="fullHistory">True to query the full history</param>
        /// <returns>Null</returns>
        public byte[] GetArchiveHistory(bool fullHistory)
        {
            return null;
        }

        /// <summary>
        /// This function queries the reference archive XML file from the tester.
        /// </summary>
        /// <returns>Null if unavailable</returns>
        public string GetArchiveRefXmlFile()
        {
            return null;
        }
        /// <summary>
        /// This function queries the current tester selection of language used for datalogging fields.
        /// </summary>
        /// <returns>The language or null if unavailable</returns>
        public string GetDataLogLanguage()
        {
            return null;
        }
        /// <summary>
        /// This function returns the connected tester. None is available.
        /// </summary>
        /// <returns>Null</returns>
        public Tester GetTester()
        {
            // Null means no tester is connected, so callers must check for it before using the
            // result.
            return null;
        }
        /// <summary>
        /// This function indicates if the given tester supports saving limits as a JSON string.
        /// </summary>
        /// <returns>True if supported</returns>
        public bool UseJSONLimitSaveFormat()
        {
            return false;
        }
        /// <summary>
        /// This function queries the tester instrument for the latest may altitude in hours that is 
        /// stored within the unit.
        /// </summary>
        /// <returns>The latest altitude of the unit in hours</returns>
        public int GetMaxAltitudeHours()
        {
            return 0;
        }
        /// <summary>
        /// This function queries the tester instrument for the latest max distance that the unit
        /// as transported in miles that is stored within the unit.
        /// </summary>
        /// <returns>The latest max distance transported in miles</returns>
        public int GetMaxTransportMiles()
        {
            return 0;
        }
        /// <summary>
        /// This function queries the tester instrument for a value indicating if
        /// the tilt tripped and not been read from the instrument
        /// </summary>
        /// <returns>True if tilt tripped</returns>
        public bool GetTiltTrippedNotRead()
        {
            return false;
        }
        /// <summary>
        /// This function updates the shell thickness, optimum position and core diameter
        /// stored within the unit. Not supported.
        /// </summary>
        /// <param name="thickness">The shell thickness</param>
        /// <param name="optimum">The optimum position</param>
        /// <param name="coreDiameter">The core diameter</param>
        public void SetShellSettings(int thickness, int optimum, int coreDiameter)
        {
        }
        /// <summary>
        /// This function queries the tester instrument for a value indicating if the tester will
        /// use a persistent cable ID or create another one on a period interval.
        /// </summary>
        /// <returns>True if the cable ID is persistent</returns>
        public bool GetCableIdPersistent()
        {
            return false;
        }
        /// <summary>
        /// This function begins process of updating the PL calibration offset from the instrument.
        /// </summary>
        /// <returns>The status</returns>
        public PLCalStatus BeginPlCalOffsetStore(PLCalStep step)
        {
            return PLCalStatus.NotSupported;
        }
        /// <summary>
        /// This function writes the PL calibration file content back to the instrument.
        /// </summary>
        /// <param name="plCal">The calibration file</param>
        /// <returns>True if it succeeded</returns>
        public bool WritePlCalFile(byte[] plCal)
        {
            return false;
        }
        /// <summary>
        /// This function returns a pointer to the block of data frm the instrument that
        /// represents the calibration information. It usually comes after a request of
        /// the cal data from this instrument.
        /// </summary>
        /// <returns>An array of bytes representing the calibration data</returns>
        public byte[] GetPlCalFile()
        {
            return null;
        }
        /// <summary>
        /// This function queries the tester for the latest cal date of the instrument
        /// </summary>
        /// <returns>The calibration date</returns>
        public DateTime GetTesterLastCalDate()
        {
            return DateTime.MinValue;
        }
        /// <summary>
        /// This function queries the tester for calibration details. Not supported.
        /// </summary>
        /// <param name="calLocation">The calibration location</param>
        /// <param name="calTechnician">The calibration technician</param>
        /// <returns>The calibration date</returns>
        public DateTime GetTesterCalibrationDate(ref string calLocation, ref string calTechnician)
        {
            return DateTime.MinValue;
        }
        /// <summary>
        /// This function retrieves the list of files and directories for a given path. It allows
        /// other applications to perform file management functions on the instrument as part
        /// of automation or other plug-in execution control schemes.
        /// </summary>
        /// <param name="path">The path to retrieve (including the path component)</param>
        /// <returns>The directory listings or null if an error occurs</returns>
        public dirEntry[] GetSDCARDDirListing(String path)
        {
            return null;
        }
        /// <summary>
        /// This function moves file and directories from one location to another. It allows
        /// other applications to perform file management functions on the instrument as part
        /// of automation or other plug-in execution control schemes.
        /// </summary>
        /// <param name="fromPath">The from path</param>
        /// <param name="toPath">The to path</param>
        public bool MoveSDCARDFileAndDirectory(String fromPath, String toPath)
        {
            return false; //Unknown
        }
        /// <summary>
        /// This function copies file and directories from one location to another. It allows
        /// other applications to perform file management functions on the instrument as part
        /// of automation or other plug-in execution control schemes.
        /// </summary>
        /// <param name="fromPath">The from path</param>
        /// <param name="toPath">The to path</param>
        public bool CopySDCARDFileAndDirectory(String fromPath, String toPath)
        {
            return false; //Unknown
        }
        /// <summary>
        /// This function creates a new directory on the instrument. It allows
        /// other applications to perform file management functions on the instrument as part
        /// of automation or other plug-in execution control schemes.
        /// </summary>
        /// <param name="directory">The new directory</param>
        public bool CreateSDCARDDirectory(String directory)
        {
            return false; //Unknown
        }
        /// <summary>
        /// This function attempts to delete files and directories from the instrument. It allows
        /// other applications to perform file management functions on the instrument as part
        /// of automation or other plug-in execution control schemes.
        /// </summary>
        /// <param name="path">The path to delete</param>
        public bool DeleteSDCARDPath(String path)
        {
            return false; //Unknown
        }

    }
}
