/*
 * Connects to a SimpliFiberPro tester through the ZenbedorCom base and imports its records.
 * GetRecordCount fetches the count of valid records plus a native array of record numbers to skip.
 * ReadImportRecInfo turns the remaining record numbers into catalog entries. ReadTestRecord reads
 * one record's bytes and packs them with tester details into a TestRecordSFPro. Project, operator,
 * cable ID and date come from the SetBD setters, and serial number and software version are
 * captured during ReadImportRecInfo, so those calls must come before the reads that copy them. Of
 * the utility members, only DeleteAllRecords reaches the tester; the rest return fixed values.
 */
namespace TesterZenbedor
{
    using System;
    using System.Collections.Generic;
    using TesterInterfaceBase;
    using TesterInterfaceBase.Communication;

    public partial class SFProCom : ZenbedorCom, ITester, IImporter, ITesterUtility
    {
        /// <summary>
        /// Count of valid records from the last GetRecordCount. While it is zero, ReadImportRecInfo
        /// takes its lost-connection error path.
        /// </summary>
        private int m_recordCount;

        /// <summary>
        /// Native array of invalid record numbers written by SF2GetRecordCount, with m_invalidCount
        /// entries. This object owns it and passes it to Module1.sn before it is replaced or when
        /// the object is disposed.
        /// </summary>
        private unsafe short* m_pInvalidArray;

        /// <summary>
        /// Number of entries in m_pInvalidArray. Record numbers run from 1 to m_recordCount +
        /// m_invalidCount.
        /// </summary>
        private int m_invalidCount;

        private string m_project;

        private string m_operator;

        /// <summary>
        /// Prefix for the generated cable IDs; the record number is appended to it in
        /// ReadImportRecInfo.
        /// </summary>
        private string m_cableID;

        private DateTime m_date;

        /// <summary>
        /// Captured from the connected tester in ReadImportRecInfo and copied into each record by
        /// ReadTestRecord, so it stays null until an import listing has succeeded.
        /// </summary>
        private string m_sn;

        private string m_swVer;

        public unsafe SFProCom()
        {
            // flag turns true only after every field is assigned. If an assignment throws, the
            // finally block runs base.Dispose(true) before the exception leaves the constructor.
            bool flag = false;
            try
            {
                m_recordCount = 0;
                m_pInvalidArray = null;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // On the disposing path, the invalid-record array is handed off before the base, and
            // the finally block still runs base.Dispose(true) if that step throws. The finalizer
            // path (false) only calls the base.
            if (disposing)
            {
                try
                {
                    FreeInvalidArray();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private unsafe void FreeInvalidArray()
        {
            short* ptr = m_pInvalidArray;
            if (ptr != null)
            {
                System.IntPtr pointer = (IntPtr)ptr;
                Module1.sn(pointer.ToPointer());
                // Clearing the field keeps later calls, from GetRecordCount or Dispose, from
                // passing the same array a second time.
                m_pInvalidArray = null;
            }
            // Keeps this object reachable until the native pointer has been handled, so a
            // finalizer cannot run in the middle of this method.
            System.GC.KeepAlive(this);
        }

        public virtual void SetSerial(SerialPort port, SerialSpeed speed)
        {
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool SerialPortTest()
        {
            return false;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool Connect(TesterConnectInfo tester)
        {
            // Only SimpliFiberPro connection info is accepted. A null argument or any other
            // platform returns false without trying to connect.
            if (tester != null && tester.Platform == ResultPlatform.SimplifiberPro)
                return ZenbedorConnect(tester);
            return false;
        }

        public virtual void Disconnect()
        {
            Close();
        }

        /// <summary>
        /// The same object serves as tester, importer and utility interface, so all three share one
        /// connection and one set of import state.
        /// </summary>
        public virtual IImporter GetImporter()
        {
            return this;
        }

        public virtual ITesterUtility GetTesterUtilities()
        {
            return this;
        }

        public virtual ITesterRegInfo GetRegistrationInfoInterface()
        {
            return null;
        }

        public virtual void LockScreen([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool locked)
        {
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool IsBraindead()
        {
            return true;
        }

        /// <summary>
        /// The SetBD setters only store their values; the values take effect later, when
        /// ReadImportRecInfo and ReadTestRecord copy them.
        /// </summary>
        public virtual void SetBDProject(string proj)
        {
            m_project = proj;
        }

        public virtual void SetBDOperator(string op)
        {
            m_operator = op;
        }

        public virtual void SetBDCableID(string id)
        {
            m_cableID = id;
        }

        public virtual void SetBDDate(DateTime date)
        {
            m_date = date;
        }

        public virtual RecordSourceType GetSourceType()
        {
            return (RecordSourceType)1;
        }

        public virtual unsafe ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatalog, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool includeSelectInfo, TaskManager taskMgr)
        {
            Log.StartContext(string.Format("Reading record information for importing from {0}", TesterText()));
            try
            {
                // A null catalog is reported as an internal error. The method returns the same
                // status it uses for every other failure path here.
                if (importRecCatalog == null)
                {
                    Err.DisplayInternalErrorLater("Null import rec catalog argument");
                    return (ImportStatus)8;
                }
                // The source name is set before the connection check, so the catalog carries it
                // even when the import then fails.
                importRecCatalog.RecordSourceName = m_connectedTester.DisplayName;
                // GetRecordCount must have run first. A lost connection and a zero record count
                // both fall through to the lost-connection error below.
                if (CheckConnect(false) && m_recordCount != 0)
                {
                    m_sn = m_connectedTester.SerialNumber;
                    m_swVer = m_connectedTester.SoftwareVersion;
                    // Walks every record number from 1 to valid + invalid and keeps only those not
                    // listed as invalid. For example, m_recordCount 3, m_invalidCount 1 and array
                    // {2} give i = 1..4 and produce entries for 1, 3 and 4.
                    int num = m_invalidCount + m_recordCount;
                    for (int i = 1; i <= num; i = i + 1)
                    {
                        int num2 = 0;
                        int j = 0;
                        // Linear search through the invalid array, stopping at the first match.
                        // num2 becomes 1 when i is listed, which skips that record number.
                        while (j < m_invalidCount)
                        {
                            if (num2 != 0)
                                break;
                            int num3;
                            if (m_pInvalidArray[j] == i)
                                num3 = 1;
                            else
                                num3 = num2;
                            num2 = num3;
                            j = j + 1;
                        }
                        if (num2 == 0)
                        {
                            ImportRecInfo importRecInfo = new ImportRecInfo();
                            importRecInfo.Platform = ResultPlatform.SimplifiberPro;
                            importRecInfo.RecordSize = 68;
                            int num4 = i;
                            // With m_cableID "Run" and i = 3 this gives "Run3". A null prefix
                            // gives just "3", because string concatenation treats null as empty.
                            importRecInfo.CableID = m_cableID + num4.ToString();
                            importRecInfo.Node606APath.Root = m_connectedTester.DisplayName;
                            importRecInfo.Node606APath.Project = m_project;
                            // The access key carries the project, the cable ID and the record
                            // number i for the later record read.
                            importRecInfo.RecAccessKey = new RecordAccessByProjFile(importRecInfo.Node606APath.Project, importRecInfo.CableID, i);
                            importRecInfo.TestDate = m_date;
                            importRecInfo.TestStatus = ResultStatus.NotSet;
                            importRecCatalog.AddImportRecInfo(importRecInfo);
                        }
                    }
                    return (ImportStatus)1;
                }
                Err.DisplayLater((ErrorID)18, (ErrSeverity)3, m_connectedTester.DisplayName, "Lost connection to SimpliFiberPro");
                return (ImportStatus)8;
            }
            finally
            {
                Log.EndContext();
            }
        }

        public TesterConnectInfo[] FindAttachedTesters()
        {
            return FindAttachedTesters(ResultPlatform.SimplifiberPro);
        }

        /// <summary>
        /// The count of valid records; the record numbers the tester marks invalid are kept for
        /// ReadImportRecInfo to skip.
        /// </summary>
        public virtual unsafe int GetRecordCount()
        {
            // Without a connection the method returns 0 and leaves the stored count and invalid
            // array unchanged.
            if (!CheckConnect(false))
            {
                ZenbedorComStat.ConnectErr();
                return 0;
            }
            // The previous array is handed off first, because the call below writes a fresh
            // pointer that overwrites the field.
            FreeInvalidArray();
            short* invalid = null;
            int invalidCount = 0;
            // The count, the pointer and the invalid count are stored together, so
            // ReadImportRecInfo always sees a matching set.
            m_recordCount = SF2GetRecordCount(&invalid, &invalidCount);
            m_pInvalidArray = invalid;
            m_invalidCount = invalidCount;
            return m_recordCount;
        }

        /// <summary>
        /// Reads record number RecordIndex into a result canister with the tester's generic data.
        /// </summary>
        public virtual unsafe ImportStatus ReadTestRecord(ref TestRecord testRec, RecordAccessKey recordKey, int recordSize, TaskManager taskMgr)
        {
            // The buffer is pinned only for the native read. A read that returns anything other
            // than recordSize records the tester error and returns failure, leaving testRec
            // unchanged.
            byte[] record = new byte[recordSize];
            fixed (byte* buf = record)
            {
                if (SF2ReadRecord(recordKey.RecordIndex, buf, recordSize) != recordSize)
                {
                    AddLastZenbedorError();
                    return (ImportStatus)8;
                }
            }
            // Site and Operator come from the SetBD setters, and SerNum and SwVer from
            // ReadImportRecInfo; Cable is not set here.
            TesterGeneric tGen = new TesterGeneric();
            tGen.Site = m_project;
            tGen.Operator = m_operator;
            tGen.SerNum = m_sn;
            tGen.SwVer = m_swVer;
            // The caller's testRec is replaced by a new TestRecordSFPro that holds the packed
            // record bytes and tester details.
            testRec = new TestRecordSFPro();
            testRec.SerializedResult = ResultCanister.Pack(record, tGen);
            return (ImportStatus)1;
        }

        public virtual ITesterProjectSetup GetProjectSetupInterface()
        {
            return null;
        }

        public virtual void FinishImport()
        {
        }

        public virtual int QueueMemSize()
        {
            return 0;
        }

        public virtual int QueueRecSize()
        {
            return 0;
        }

        public virtual ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TaskManager taskMgr)
        {
            return (ImportStatus)1;
        }

        public virtual void CloseImport()
        {
        }

        public virtual string SendCommand(string cmd)
        {
            return null;
        }

        public virtual string SendCommand2(string cmd, int delayMiliSec)
        {
            return null;
        }

        public virtual string SendCommandQuick(string cmd)
        {
            return null;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool IsConnected()
        {
            return false;
        }

        public virtual byte[] RetrieveDisplayImage()
        {
            return null;
        }

        public virtual int RotateImage()
        {
            return 0;
        }

        public virtual ImageFormat DisplayFormat()
        {
            return (ImageFormat)0;
        }

        public virtual UpdateStat UpdateFirmware(byte[] firmwareData, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool force, UpdateUIProgress progressUI, UpdateUIProgressInfo progInfo)
        {
            return (UpdateStat)0;
        }

        public virtual List<SwUpdatePackage> ReadSwUpdateList(byte[] firmwareData)
        {
            return null;
        }

        public virtual UpdateStat SendSwUpdateList(byte[] firmwareData, List<SwUpdatePackage> list, UpdateUIProgress progressUI)
        {
            return (UpdateStat)0;
        }

        public virtual UpdateStat UpdateLimit(LimitType type, byte[] limitUpdate)
        {
            return (UpdateStat)0;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool RevertLimit(LimitType type)
        {
            return false;
        }

        public virtual byte[] RetrieveLimit(LimitType type)
        {
            return null;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool UpdateSettings(byte[] settings)
        {
            return false;
        }

        public virtual byte[] RetrieveSettings()
        {
            return null;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool UpdateSettingsZip(byte[] settings)
        {
            return false;
        }

        public virtual byte[] RetrieveSettingsZip()
        {
            return null;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool UpdateCableIDList(CableIDList cblIdList)
        {
            return false;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool DoesIDListExist(CableIDList cblIdList)
        {
            return false;
        }

        public virtual string[] GetCableIDListFolders()
        {
            return null;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool DeleteCableIdList(string idList)
        {
            return false;
        }

        public virtual UpdateStat UpdateCustomLogo(byte[] customLogo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool png, string version)
        {
            return (UpdateStat)0;
        }

        public virtual void RestoreDefaultLogo()
        {
        }

        public virtual byte[] RetrieveLogDataZip([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool lockScreen)
        {
            return null;
        }

        public virtual string RetrieveLogDataText()
        {
            return null;
        }

        public virtual string RetrieveSwVers()
        {
            return null;
        }

        public virtual Tester RetrieveTesterInfo()
        {
            return null;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool DeleteAllRecords()
        {
            // The only utility operation here that reaches the tester; its result is returned
            // unchanged.
            return SF2DeleteAllRecords();
        }

        public virtual int RecsCantDelete()
        {
            return 0;
        }

        public virtual int RecsCanDelete()
        {
            return 1;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool PLIsSalsaNose()
        {
            return false;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool PLMainOnly()
        {
            return true;
        }

        public virtual void PLSetDate(int month, int day, int year)
        {
        }

        public virtual PLCalStatus PLRunStep(PLCalStep step)
        {
            return (PLCalStatus)1;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool SendPingList(byte[] list)
        {
            return false;
        }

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

        public virtual dirEntry[] Dir(string testerPath)
        {
            return null;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool WriteFileToTester(string pcPath, string testerPath)
        {
            return false;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool ReadFileFromTester(string testerPath, string pcPath)
        {
            return false;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool DeleteFile(string testerPath)
        {
            return false;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool Mkdir(string testerPath)
        {
            return false;
        }

        public virtual void SetPinCode(string pin)
        {
        }
    }
}
