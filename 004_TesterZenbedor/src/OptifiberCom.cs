using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TesterZenbedor;

namespace TesterZenbedor
{
    /// <summary>
    /// Interacts with an OptiFiber tester.  Class to be called directly by agents.
    /// Implements the ito interfaces including Importer and the TesterUtility interfaces.
    /// </summary>
    public class OptifiberCom : ZenbedorCom, 
            ITester, IImporter, ITesterUtility
    {
        public virtual void SetSerial(SerialPort port, SerialSpeed speed)
        {         
            // 38400 is used for every speed except Auto, which selects 115200.
            string baud = "38400";

            if (speed == SerialSpeed.fast)
            {
                baud = "115200";
            }  

            // The port enum's integer value becomes the port number, so a value of 3 gives "COM3".
            string com = string.Format("COM{0}", (int)port);

            this.SetupSerial(baud, com);
        }


        /// <summary>
        /// Delegates to the lower-level TestSerial for communications test.       
        /// </summary>
        public virtual bool SerialPortTest()
        {
            return (this.TestSerial());
        }

        #region TesterCommunication Interface
        //implementation of ITester interface


        public virtual bool Connect(TesterConnectInfo tester)
        {
            // Connecting is refused for null info or for any platform other than OPTIFIBER, and in
            // that case ZenbedorConnect is never called.
            if ((tester == null) || tester.Platform != ResultPlatform.OptiFiber)
                return false;

            return this.ZenbedorConnect(tester);
        }


        public virtual void Disconnect()
        {
            Close();
        }

        public override TesterModel ReadModel()
        {
            return TesterModel.OptiFiber;
        }

        /// <summary>
        /// Return pointer to this object as an Importer type.
        /// </summary>
        public virtual IImporter GetImporter()
        {
            return this;
        }

        /// <summary>
        /// obtain the ITesterUtility interface to interact with the test unit.
        /// </summary>
        public virtual ITesterUtility GetTesterUtilities()
        {
            return this;
        }

        public virtual ITesterProjectSetup GetProjectSetupInterface()
        {
            return null;
        }

        /// <summary>
        /// obtain the ITesterRegInfo interface to update tester registration information
        /// </summary>
        /// <returns>Null since optifiber does not include this interface</returns>
        public virtual ITesterRegInfo GetRegistrationInfoInterface()
        {
            return null;
        }
        #endregion

        #region TesterUtility Interface
        //implementation of ITesterUtility interface

        /// <summary>
        /// Lock or unlock tester display. 
        /// Locking (programmatime) actually lowers brightness.
        /// So user can still press stop etc
        /// </summary>
        /// <param name="locked">True means locked</param>
        public virtual void LockScreen(bool locked)
        {
            this.LockZenbedorScreen(locked);
        }

        /// <summary>
        /// Line-braindead means cannot unlock capability.
        /// Optifibers never braindead.
        /// Optifiber might be locked by another controlling process, but
        /// that process is certain to be in control knowing that it can unlock.
        /// </summary>
        public virtual bool IsBraindead()
        {
            // This always returns false, so callers can treat the screen lock as reversible.
            return (false);
        }

        public virtual void SetBDProject(string proj)
        {
        }
        public virtual void SetBDOperator(string op)
        {
        }
        public virtual void SetBDCableID(string id)
        {
        }
        public virtual void SetBDDate(System.DateTime date)
        {
        }

        //---------------------------------------------------

        /// <summary>
        /// This function retreives the record count from the optifiber. 
        /// </summary>
        /// <returns>record count</returns>
        public unsafe virtual int GetRecordCount()
        {
            int i;

            // Only a positive count is cached. A count of 0, whether from a connect error or an
            // empty tester, makes the next call query the tester again. A cached count also keeps
            // the folder array that was read with it.
            if (m_recordCount > 0)
                return m_recordCount;

            Log.StartContext("Reading record count from " + TesterText());

            try
            {
                // When the tester is not connected, the error is reported and the method returns 0
                // without touching the cached folder data.
                if (!CheckConnect(false))
                {
                    ZenbedorComStat.ConnectErr();
                    return 0;
                }

                m_num_folders = OFGetFolderCount();

                // With no folders there is nothing to allocate, and m_recordCount stays 0, so the
                // count is not cached.
                if (m_num_folders == 0)
                    return 0;
                
                // allocate memory for the folder array, guarding against size overflow
                uint count = (uint)m_num_folders;
                uint folderSize = (uint)sizeof(ZENBEDOR_OF_FOLDER);
                // If count times the struct size would overflow 32 bits, the request is clamped to
                // uint.MaxValue instead of wrapping round to a small buffer.
                uint allocSize = (count <= uint.MaxValue / folderSize) ? count * folderSize : uint.MaxValue;
                 m_pFolders = (ZENBEDOR_OF_FOLDER *)Module1.sm(allocSize);

                 if (!ReadFolderInfo(m_pFolders, m_num_folders))
                 {
                     m_pFolders = null;
                     return 0;
                 }

                // The total is reset only after the folder read succeeds, so a failed read returns
                // 0 and leaves the previous total in place.
                m_recordCount = 0;

                for (i = 0; i < m_num_folders; i++)
                    m_recordCount += *((int*)(m_pFolders + i) + 64);

                return m_recordCount;
            }

            finally
            {
                Log.EndContext();
            }
        }
        //-------------------------------
        //  internal members
        //-------------------------------

        /// <summary>
        /// member variable that hold's the count of available records
        /// </summary>
        private int m_recordCount = 0;
        /// <summary>
        /// pointer to an array of available folders
        /// </summary>
        private unsafe ZENBEDOR_OF_FOLDER* m_pFolders = null;
        private int m_num_folders;

        #endregion

                //
        //=============================================================
        // INTERFACE IImporter
        //


        /// <summary>
        /// returns the source type of the import 
        /// </summary>
        /// <returns>tester internal</returns>
        public virtual RecordSourceType GetSourceType()
        {
            return RecordSourceType.Tester;
        }

        /// <summary>
        /// reads record info from the tester
        /// </summary>
        public virtual ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatalog,
                                    bool includeSelectInfo,
                                    TaskManager taskMgr)
        {
            Log.StartContext("Reading record information for importing from " + TesterText());

            try
            {
                if (importRecCatalog == null)
                {
                    Err.DisplayInternalErrorLater("Null import rec catalog argument");
                    return ImportStatus.ProcessError;

                }
                // This relies on m_connectedTester having been set by an earlier connect.
                importRecCatalog.RecordSourceName = m_connectedTester.DisplayName;

                ImportStatus stat = ImportStatus.OK;

                // With select info the summaries are read, and without it only file info is read.
                // Whichever status that step returns is passed straight back.
                if (includeSelectInfo)
                    stat = ReadSummaries(importRecCatalog, taskMgr);
                else
                    stat = ReadFileInfo(importRecCatalog, taskMgr);

                return stat;
            }
            finally
            {
                Log.EndContext();
            }
        }



        public TesterConnectInfo[] FindAttachedTesters()
        {
            return FindAttachedTesters(ResultPlatform.OptiFiber);
        }

        public virtual ImportStatus ReadTestRecord(ref TestRecord testRec, RecordAccessKey recordKey, int recordSize, TaskManager taskMgr)
        {
            byte[] data = ReadRecordFile(recordKey);
            if (data == null)
            {
                AddLastZenbedorError();
                return ImportStatus.DataError;
            }
            testRec = new TestRecordOptiFiber();
            testRec.SerializedResult = data;
            return ImportStatus.OK;
        }

        /// <summary>
        /// The records of every folder, each with the summary read from the record.
        /// </summary>
        private unsafe ImportStatus ReadSummaries(ImportRecInfoCatalog importRecCatalog, TaskManager taskMgr)
        {
            if (GetRecordCount() == 0)
                return ImportStatus.QueueEmpty;
            return ReadFolderRecords(importRecCatalog, m_pFolders, m_num_folders, ResultPlatform.OptiFiber, true, TestRecordOptiFiber.LoadSummary);
        }

        /// <summary>
        /// The records of every folder, named by their files.
        /// </summary>
        private unsafe ImportStatus ReadFileInfo(ImportRecInfoCatalog importRecCatalog, TaskManager taskMgr)
        {
            if (GetRecordCount() == 0)
                return ImportStatus.QueueEmpty;
            return ReadFolderRecords(importRecCatalog, m_pFolders, m_num_folders, ResultPlatform.OptiFiber, false, null);
        }

        public virtual void FinishImport()
        {
        }

        public virtual int QueueMemSize()
        {
            //There is no queue operation for the optifiber.
            return 0;
        }



        public virtual int QueueRecSize()
        {
            //There is no queue operation for the optifiber.
            return 0;
        }


        /// <summary>
        /// Always return ImportStatus.OK since Optifiber does queueing.  The Download logic treats OK in a special way.  
        /// In no way does queuing for the Optifiber mean that it was downloaded, i.e. there is no flash / database involved.
        /// </summary>
        public virtual ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TaskManager taskMgr)
        {                        
            // The download logic gives OK a special meaning here. The record is not actually read,
            // because the OptiFiber does not queue records.
            return ImportStatus.OK;
        }


        /// <summary>
        /// agents should call when done with import
        /// </summary>
        public virtual void CloseImport()
        {
            Close();
        }

        #region TesterUtility Interface

        /// <summary>
        /// Sends a command manually to the tester.
        /// </summary>
        /// <returns>null, since optifiber does not support this functionality.</returns>
        public virtual string SendCommand(string cmd)
        {
            return null;
        }

        /// <summary>
        /// Sends a command manually to the tester.
        /// </summary>
        /// <returns>null, since optifiber does not support this functionality.</returns>
        public virtual string SendCommand2(string cmd, int delayMiliSec)
        {
            return null;
        }



        /// <summary>
        /// Sends a command manually to the tester.
        /// </summary>
        /// <returns>null, since optifiber does not support this functionality.</returns>
        public virtual string SendCommandQuick(string cmd)
        {
            return null;
        }

        public virtual void SetPinCode(string pin)
        {
        }

        /// <summary>
        /// Checks whether the tester is connected.
        /// </summary>
        public virtual bool IsConnected()
        {
            return CheckConnect(true);
        }

        public virtual int RotateImage()
        {
            return 0;
        }

        public virtual ImageFormat DisplayFormat()
        {
            return ImageFormat.BMP;
        }

        // Not supported by the optifiber link: display image, logs, logos, zipped settings,
        // software packages and cable ID list downloads.
        public virtual byte[] RetrieveDisplayImage() { return null; }
        public virtual byte[] RetrieveLogDataZip(bool lockScreen) { return null; }
        public virtual UpdateStat UpdateCustomLogo(byte[] customLogo, bool png, string version) { return UpdateStat.NoFile; }
        public virtual void RestoreDefaultLogo() { }
        public virtual bool UpdateSettingsZip(byte[] settings) { return false; }
        public virtual byte[] RetrieveSettingsZip() { return null; }
        public virtual List<SwUpdatePackage> ReadSwUpdateList(byte[] firmwareData) { return null; }
        public virtual UpdateStat SendSwUpdateList(byte[] firmwareData, List<SwUpdatePackage> list, UpdateUIProgress progressUI) { return UpdateStat.NoFile; }
        public virtual bool UpdateCableIDList(CableIDList cblIdList) { return false; }

        /// <summary>
        /// Updates the firmware in the tester. Not supported by the optifiber.
        /// </summary>
        public virtual UpdateStat UpdateFirmware(
            byte[] firmwareData,
            bool force,
            UpdateUIProgress progressUI,
            UpdateUIProgressInfo progInfo)
        {
            return UpdateStat.Good;
        }

               
        /// <summary>
        /// Sends an update limit file to the unit. Not supported by the optifiber.
        /// </summary>
        /// <param name="type">contact limit or median limit</param>
        /// <param name="limitUpdate">binary data for new limits</param>
        /// <returns></returns>
        public virtual UpdateStat UpdateLimit(LimitType type, byte[] limitUpdate)
        {
            return UpdateStat.Good;
        }

        /// <summary>
        /// Reverts the limit of the specified type to the built-in factory limit.
        /// Not supported by the optifiber.
        /// </summary>
        /// <param name="type">contact limit or median limit</param>
        /// <returns>false, always</returns>
        public virtual bool RevertLimit(LimitType type)
        {
            // Returning false tells the application that limits cannot be reverted on this tester.
            return false; //tell labworks that you can't revert limits
        }

        /// <summary>
        /// Retrieves the limit data of the specified type from the unit.
        /// Not supported by the optifiber.
        /// </summary>
        /// <param name="type">contact limit or median limit</param>
        /// <returns>null, always</returns>
        public virtual byte[] RetrieveLimit(LimitType type)
        {
            return null;
        }

        /// <summary>
        /// Sets the settings configuration of the unit. Not supported by the optifiber.
        /// </summary>
        /// <param name="settings">settings data</param>
        public virtual bool UpdateSettings(byte[] settings)
        {
            return false;  //tell labworks that you can't set settings
        }

        /// <summary>
        /// Retrieves the settings configuration of the unit. Not supported by the optifiber.
        /// </summary>
        public virtual byte[] RetrieveSettings()
        {
            return null;
        }

        /// <summary>
        /// Checks whether the given Cable ID List exists on the tester.
        /// </summary>
        /// <returns>false, always</returns>
        public virtual bool DoesIDListExist(CableIDList cblIdList)
        {
            return false;
        }

        /// <summary>
        /// The GetCableIDListFolders returns an array of strings in String [], where each string is a folder name
        /// </summary>
        /// <returns></returns>
        public unsafe virtual string[] GetCableIDListFolders()
        {
            int i;
            int offset;
            string[] folders = null;

            // This is called only so that m_pFolders and m_num_folders are filled in. The count
            // itself is not used here.
            GetRecordCount();

            if (m_pFolders != null)
            {
                int cnt = m_num_folders;
                /* start from 1 to skip over "Fiber" folder */
                if (cnt > 1)
                {
                    // Folder 0 is skipped, so null is returned when there is one folder or none.
                    // For example, 3 folders give 2 names.
                    folders = new string[cnt - 1];

                    // Folder names are read as null-terminated ANSI strings every 260 bytes from
                    // the start of the folder array. Folder 1 is at offset 260 and folder 2 at
                    // offset 520.
                    for (i = 1, offset = 260; i < cnt; i++, offset += 260)
                    {
                        string name;
                        name = new string(((sbyte*)m_pFolders) + offset);
                        folders[i - 1] = name;
                    }
                }
            }

            return folders;
        }

       
        public virtual bool DeleteCableIdList(string idList)
        {
            return false;
        }

        /// <summary>
        /// Retrieves the test logs saved on the remote unit as text.
        /// </summary>
        /// <returns>null, since optifiber does not support this functionality.</returns>
        public virtual string RetrieveLogDataText()
        {
            return null;
        }

        /// <summary>
        /// Returns the software revision of the unit.
        /// </summary>
        /// <returns>null, since optifiber does not support this functionality.</returns>
        public virtual string RetrieveSwVers()
        {
            return null;
        }

        public virtual Tester RetrieveTesterInfo()
        {
            return null;
        }


        /// <summary>
        /// Deletes all the test results from the unit. Not supported by the optifiber.
        /// </summary>
        public virtual bool DeleteAllRecords()
        {
            return false;
        }

        /// <summary>
        /// Get the total number of records in the unit that cannot be deleted.
        /// </summary>
        /// <returns>Number of records in the unit that cannot be deleted</returns>
        public virtual int RecsCantDelete()
        {
            return 0;
        }

        /// <summary>
        /// Get the total number of records in the unit that can be deleted.
        /// </summary>
        /// <returns>Number of records in the unit that can be deleted</returns>
        public virtual int RecsCanDelete()
        {
            return 0;
        }

        /// <summary>
        /// This function determines if the unit is capable of carrying
        /// out a power level calibration. 
        /// </summary>
        /// <returns></returns>
        public virtual bool PLIsSalsaNose()
        {
            return false;
        }

        public virtual bool PLMainOnly()
        {
            return false;
        }

        public virtual void PLSetDate(int month, int day, int year)
        {
        }

        /// <summary>
        /// Runs a power level calibration step.
        /// </summary>
        /// <param name="step">calibration step to run</param>
        /// <returns></returns>
        public virtual PLCalStatus PLRunStep(PLCalStep step)
        {
            return PLCalStatus.GoodTest;
        }

        /// <summary>
        /// Make the OptiFiber respond on certain output channels 
        ///   from the OtdrView when every OtdrView rec comes in.
        /// </summary>
        /// <param name="list">list of channel numbers to respond to</param>
        public virtual bool SendPingList(byte[] list)
        {
            return false;
        }
        
        /// <summary>
        /// retreieves the current ping list from the tester.
        /// </summary>
        /// <returns>null, since optifiber does not support this functionality.</returns>
        public virtual byte[] RetrievePingList()
        {
            return null;
        }

        public virtual DateTime TesterCalDate()
        {
            return DateTime.MinValue;
        }

        public virtual DateTime ModuleCalDate(ref string moduleName, ref string moduleSN)
        {
            return DateTime.MinValue;
        }
        #endregion ITesterUtility Interface

        
        #region Across Services Functions

        /// <summary>
        /// This function obtains a list of directories and subdirectories of the tester.
        /// </summary>
        /// <param name="testerPath">tester path</param>
        /// <returns></returns>
        public virtual dirEntry[] Dir(string testerPath)
        {
            return this.DirList(testerPath);
        }

        /// <summary>
        /// This function transfers a file from the PC to the OptiFiber.
        /// </summary>
        /// <param name="pcPath">pc path</param>
        /// <param name="testerPath">tester path</param>
        /// <returns>true on success</returns>
        public virtual bool WriteFileToTester(string pcPath, string testerPath)
        {
            if (string.IsNullOrEmpty(pcPath) == true && string.IsNullOrEmpty(testerPath) == true)
            {
                return false;
            }

            return this.WriteFile(pcPath, testerPath);
        }

        /// <summary>
        /// This function transfers a file from the OptiFiber to the PC.
        /// </summary>
        /// <param name="testerPath">tester path</param>
        /// <param name="pcPath">pc path</param>
        /// <returns>true on success</returns>
        public virtual bool ReadFileFromTester(string testerPath, string pcPath)
        {
            if (string.IsNullOrEmpty(pcPath) == true && string.IsNullOrEmpty(testerPath) == true)
            {
                return false;
            }

            return this.ReadFile(testerPath, pcPath);
        }

        /// <summary>
        /// This function deletes a file from the OptiFiber.
        /// </summary>
        /// <param name="testerPath">tester path</param>
        /// <returns></returns>
        public virtual bool DeleteFile(string testerPath)
        {
            unsafe
            {
                sbyte* testerfile = null; // file on the OptiFiber
                bool result = false;

                if (string.IsNullOrEmpty(testerPath) == false)
                {
                    // The path is copied to unmanaged ANSI memory because DelFile takes a C
                    // string. The copy is freed after the call returns.
                    IntPtr testerFilePathStr = Marshal.StringToHGlobalAnsi(testerPath);

                    testerfile = (sbyte*)testerFilePathStr.ToPointer();

                    result = this.DelFile(testerfile);

                    System.IntPtr ptr = new System.IntPtr(testerfile);

                    Marshal.FreeHGlobal(ptr);
                }

                return result;
            }
        }

        /// <summary>
        /// This function makes a directory on the OptiFiber.
        /// </summary>
        /// <param name="testerPath">tester path</param>
        /// <returns></returns>
        public virtual bool Mkdir(string testerPath)
        {
            unsafe
            {
                sbyte* testerDirName = null; // directory name on the OptiFiber
                bool result = false;

                if (string.IsNullOrEmpty(testerPath) == false)
                {
                    // The path is copied to unmanaged ANSI memory for MkDir in the same way, and
                    // the copy is freed after the call returns.
                    IntPtr testerFilePathStr = Marshal.StringToHGlobalAnsi(testerPath);

                    testerDirName = (sbyte*)testerFilePathStr.ToPointer();

                    result = this.MkDir(testerDirName);

                    System.IntPtr ptr = new System.IntPtr(testerDirName);

                    Marshal.FreeHGlobal(ptr);
                }

                return result;
            }
        }

        /// <summary>
        /// decodes a tester path name in which characters may be escaped as %XX hex codes.
        /// </summary>
        /// <param name="in_name">tester folder name path</param>
        /// <param name="out_name">cleaned folder name path</param>
        /// <param name="max_len">maximum length of path name</param>
        /// <returns>true if the decoded path is not empty</returns>
        public static unsafe bool DecodePath(sbyte* in_name, sbyte* out_name, int max_len)
        {
            sbyte ch;
            sbyte low;
            sbyte HI;
            sbyte* intptr = in_name;
            sbyte* outptr = out_name;

            if (in_name == (sbyte*)0)
                return false;

            if (out_name == (sbyte*)0)
                return false;

            *outptr = 0;

            sbyte* endptr = in_name;

            // The length is measured up to the input's null terminator, so in_name must be
            // null-terminated.
            while (*endptr != 0)
                ++endptr;

            int length = (int)((byte*)endptr - (byte*)in_name);

            for (int i = 0; i < length; i++)
            {
                // At most max_len - 1 characters are written, which leaves room for the closing
                // null. With max_len 8 the output holds at most 7 characters.
                if (i >= max_len - 1)
                    break;

                ch = *intptr;

                if (ch == 0)
                    break;

                if (ch == '%')
                {
                    // An escape cut short by the end of the string stops decoding. The characters
                    // decoded up to that point are kept.
                    if (intptr[1] == 0 || intptr[2] == 0)
                        break;

                    intptr++;

                    low = *intptr;

                    // The first hex digit gives the high nibble. 'A'-'F' become 10-15, 'a'-'f'
                    // become 10-15, and anything else is read as a decimal digit.
                    if (low >= 65 && low <= 70)
                        *outptr = (sbyte)(low - 55);
                    else if (low >= 97 && low <= 102)
                        *outptr = (sbyte)(low - 87);
                    else
                        *outptr = (sbyte)(low - 48);

                    HI = (sbyte)((*outptr) << 4);
                    *outptr = HI;

                    intptr++;
                    low = *intptr;

                    // The second hex digit is added to the high nibble, so "a%2Fb" decodes to
                    // "a/b". Each escape uses three input characters but counts as one loop step.
                    if (low >= 65 && low <= 70)
                        *outptr = (sbyte)(low + HI - 55);
                    else if (low >= 97 && low <= 102)
                        *outptr = (sbyte)(low + HI - 87);
                    else
                        *outptr = (sbyte)(low + HI - 48);
                }
                else
                {
                    *outptr = ch;
                }

                intptr++;
                outptr++;
            }

            *outptr = 0;

            byte* cmp = (byte*)out_name;

            while (*cmp != 0)
                ++cmp;

            // An empty result, whether from empty input or from an escape that decodes to 0,
            // returns false.
            if (((byte*)cmp - (byte*)out_name) == 0)
                return (false);

            return (true);
        }

        #endregion


    }
}
