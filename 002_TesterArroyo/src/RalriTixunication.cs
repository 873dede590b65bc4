/*
 * Connects the host application to a networked tester through ArroyoCom and serves it through the
 * host's tester, importer, utility and registration interfaces. Searching and connecting need the
 * static caret-separated credential string to be set first. Import runs in order: GetRecordCount
 * fetches the tester's JSON result list once and builds parallel lists of summaries and metadata.
 * ReadImportRecInfo then turns each summary into a catalog row keyed by its list index, and
 * ReadTestRecord uses that index to fetch one record's JSON, wrap it in a test record and fill its
 * metadata from the summary. The last fetched JSON stays in resultGet, which GetPlatform reads.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using RalriTix;
using System.Collections.Generic;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using System.Text;
using TextLib;
namespace TesterArroyo
{
    /// <summary>
    /// The registration, utility and importer getters each return this same object, so all import
    /// state lives in one instance.
    /// </summary>
    public class RalriTixunication: ITester, IImporter, ITesterUtility, ITesterProjectSetup, ITesterRegInfo
    {
        /// <summary>
        /// Created in the constructor and used for all talk with the tester; most members here pass
        /// straight through to it.
        /// </summary>
        public ArroyoCom arroyoCom;
        /// <summary>
        /// One summary per record in the tester's result list, built by GetRecordCount and null
        /// until it runs. A summary's position in this list is the index that RecordAccessKey
        /// carries.
        /// </summary>
        public List<ArroyoSum> m_cSummaries;
        /// <summary>
        /// Upload keys grouped by project folder, added by AddUploadKey as records are read and
        /// replaced with an empty list by each fresh GetRecordCount fetch.
        /// </summary>
        public List<ImportKeyList> m_importKeys;
        /// <summary>
        /// Index of the record being read, set by ReadTestRecord before its metadata is parsed;
        /// GetRecordCount resets it to 0.
        /// </summary>
        public int index;
        /// <summary>
        /// Length of the last parsed result-list array.
        /// </summary>
        public int recCount;
        /// <summary>
        /// Raw metadata entries kept alongside m_cSummaries; ReadTestRecord reads the uuid at the
        /// same index to fetch the record.
        /// </summary>
        public List<metadata> g_metaDataList;
        /// <summary>
        /// Replaced with a new group by each ReadTestRecord call and set to null by GetRecordCount.
        /// </summary>
        public FileCopyGroup m_importGroup;
        public static RalriTixunication instance;

        // Temp use to store caret-separated credentials passed from one place to another
        public static string crds;

        /// <summary>
        /// JSON text of the last record fetched by ReadTestRecord, empty until then; GetPlatform
        /// parses it, so its answer follows the most recent read.
        /// </summary>
        public string resultGet = string.Empty;

        /// <summary>
        /// The summary and key lists stay null here; GetRecordCount creates them, and AddUploadKey
        /// records nothing until it has.
        /// </summary>
        public RalriTixunication()
        {
            arroyoCom = new ArroyoCom();
            g_metaDataList = new List<metadata>();
        }
        /// <summary>
        /// Returns the object that is inside ReadTestRecord's metadata step, and null at any other
        /// time, since ReadTestRecord sets and clears the static field around that step.
        /// </summary>
        public static RalriTixunication GetCommObj()
        {
            return instance;
        }
        public void SetPinCode(String pin)
        {
        }

        /// <summary>
        /// Splits crds on '^' and passes its first four fields, in order, to SetUserCred before the
        /// search, so crds must be set before this is called.
        /// </summary>
        public TesterConnectInfo[] FindAttachedTesters()
        {
            TesterConnectInfo[] list = null;
            var cr = crds.Split('^');
            if (cr.Length > 0)
            {
                arroyoCom.SetUserCred(cr[0], cr[1], cr[2], cr[3]);
                list = arroyoCom.FindAttachedTesters();
            }
            return list;
        }

        /// <summary>
        /// Returns a reference to arroyoCom's own address-list field, so the caller sees the live
        /// list and can also replace the list that arroyoCom holds.
        /// </summary>
        public ref List<string> IpAddressesFound()
        {
            return ref arroyoCom.m_ipAddresses;
        }

        public void SetDebugMode(Boolean debugMode)
        {
            arroyoCom.SetDebugMode(debugMode);
        }
        public void SetIp(string ip)
        {
            arroyoCom.SetIp(ip);
        }
        /// <summary>
        /// Sets the same four credential fields from crds as FindAttachedTesters, then returns
        /// whatever ArroyoCom.Connect reports.
        /// </summary>
        public bool Connect(TesterConnectInfo testerInfo)
        {
            var cr = crds.Split('^');
            if (cr.Length > 0)
            {
                arroyoCom.SetUserCred(cr[0], cr[1], cr[2], cr[3]);
                return arroyoCom.Connect(testerInfo);
            }

            return false;
        }

        public ITesterRegInfo GetRegistrationInfoInterface()
        {
            return this;
        }

        public ITesterUtility GetTesterUtilities()
        {
            return this;
        }

        public bool IsBraindead()
        {
            return false;
        }
        /// <summary>
        /// No calibration data is read: MinValue comes back whatever the arguments, and the ref
        /// arguments are left unchanged.
        /// </summary>
        public DateTime ModuleCalDate(ref string moduleName, ref string moduleSN)
        {
            return DateTime.MinValue;
        }
        public DateTime TesterCalDate()
        {
            return DateTime.MinValue;
        }
        /// <summary>
        /// Asks for the log archive only when arroyoCom reports a connection; otherwise returns
        /// null, so callers must handle a null array.
        /// </summary>
        public byte[] RetrieveLogDataZip(bool lockScreen)
        {
            if (arroyoCom.IsConnected())
            {
                return arroyoCom.RetrieveLogDataZip(lockScreen);
            }
            return null;
        }

        private ResultStatus status(int status)
        {
            // -1 and any code outside 1 to 3 both give NotSet. The codes are those GetRecordCount
            // gives: 1 fail, 2 pass, 3 info.
            if (status == -1) return ResultStatus.NotSet;
            switch (status)
            {
                case 1: return ResultStatus.Fail;
                case 2: return ResultStatus.Pass;
                case 3: return ResultStatus.Info;
                default:
                     return ResultStatus.NotSet;
            }
        }

        /// <summary>
        /// Finds the key list whose folder equals the given folder by string equality, or creates
        /// and appends one, then adds the key. Nothing is recorded while m_importKeys is null, that
        /// is, before GetRecordCount has run. Example: keys 5 and 6 both for folder "Lab" land in
        /// one list for "Lab".
        /// </summary>
        public void AddUploadKey(String folder, long key)
        {
            ImportKeyList keyList = null;
            if (m_importKeys != null)
            {
                foreach (ImportKeyList il in m_importKeys)
                {
                    if (il.Folder() == folder)
                    {
                        keyList = il;
                        break;
                    }
                }

                if (keyList == null)
                {
                    keyList = new ImportKeyList(folder);
                    m_importKeys.Add(keyList);
                }
            }
            if (keyList != null)
            {
                keyList.Add(key);
            }
        }

        /// <summary>
        /// Needs GetRecordCount to have filled m_cSummaries first; builds one catalog row per
        /// summary, in list order.
        /// </summary>
        public ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatalog, bool includeSelectInfo,
                                                            TaskManager taskMgr)
        {
            Log.StartContext("Reading record summaries for importing");
            try
            {
                if (importRecCatalog == null)
                {
                    Err.DisplayInternalErrorLater("Null import rec catalog argument");
                    return ImportStatus.ProcessError;
                }

                // Needs a connected tester, since its display name becomes both the catalog's
                // source name and each row's root.
                importRecCatalog.RecordSourceName = arroyoCom.m_connectedTester.DisplayName;
                // No summaries, whether GetRecordCount has not run or found nothing, gives a
                // process error rather than an empty catalog.
                int count = (m_cSummaries != null) ? m_cSummaries.Count : 0;
                if (count == 0)
                {
                    Err.DisplayInternalErrorLater("Summary Count zero");
                    return ImportStatus.ProcessError;
                }

                for (int i = 0; i < count; i++)
                {
                    ImportRecInfo irInfo = new ImportRecInfo();
                    // GetPlatform reads resultGet, so every row here gets the platform of the last
                    // record read, or NotSet if none has been read yet.
                    irInfo.Platform = GetPlatform();
                    // Summaries built by GetRecordCount carry a fixed size of 1024, so every row
                    // from them reports that size.
                    irInfo.RecordSize = (int)m_cSummaries[i].fileSize;
                    irInfo.CableID = m_cSummaries[i].id;
                    irInfo.Node606APath.Root = arroyoCom.m_connectedTester.DisplayName;
                    // An empty project becomes Txt.NEW_PROJ, while an empty site leaves the row's
                    // site as it was.
                    irInfo.Node606APath.Project = string.IsNullOrEmpty(m_cSummaries[i].project) ? Txt.NEW_PROJ : m_cSummaries[i].project;
                    if (!String.IsNullOrEmpty(m_cSummaries[i].site))
                    {
                        irInfo.Node606APath.Site = m_cSummaries[i].site;
                    }
                    irInfo.TestDate = m_cSummaries[i].timet;
                    irInfo.Type = m_cSummaries[i].Testtype;
                    irInfo.UUID = m_cSummaries[i].uuid;
                    irInfo.TesterType = m_cSummaries[i].testerType;
                    // The sort text is the numeric status code, e.g. "1" for a failed record.
                    irInfo.StatusSort = m_cSummaries[i].status.ToString();
                    MeasParam mParam = new MeasParam();
                    mParam.Value = m_cSummaries[i].lengthM;
                    mParam.Precision = 1;
                    irInfo.CableLength = mParam;
                    // GetRecordCount stores NaN as the length, so each of its rows is marked as
                    // not measurable.
                    if (Double.IsNaN(m_cSummaries[i].lengthM) || m_cSummaries[i].lengthM < 0)
                    {
                        irInfo.CableLength.Qualify = MeasParam.ValueQualify.CantMeasure;
                    }

                    irInfo.TestStatus = status(m_cSummaries[i].status);
                    // The row's key is its position i, which ReadTestRecord later uses to find
                    // both the summary and the metadata entry.
                    irInfo.RecAccessKey = new RecordAccessKey(i);
                    importRecCatalog.AddImportRecInfo(irInfo);
                    // The task manager is optional and advances once per row.
                    if (taskMgr != null)
                    {
                        taskMgr.IncrementProgress();
                    }
                }
                return ImportStatus.OK;
            }
            finally
            {
                Log.EndContext();
            }
        }

        /// <summary>
        /// True only when a response came back and its first comma-separated field lacks "Unable to
        /// lock currently". Example: "Unable to lock currently,busy" gives false, and an empty
        /// response gives false too.
        /// </summary>
        public bool IsHomeScreen(bool lockScreen)
        {
            string response = arroyoCom.IsArroyoHomeScreen(lockScreen);
            return (!string.IsNullOrEmpty(response) && !response.Split(',')[0].Contains("Unable to lock currently"));
        }

        public ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TaskManager taskMgr)
        {
            return ImportStatus.OK;
        }
        /// <summary>
        /// Fetches one record by the index from ReadImportRecInfo, stores its JSON as the record's
        /// serialized result, parses metadata, then overwrites project, site and cloud IDs from the
        /// summary. On success the record's upload key is filed under its project.
        /// </summary>
        public ImportStatus ReadTestRecord(ref TesterInterfaceBase.TestRecord testRec,
                                RecordAccessKey recordKey, int recordSize, TaskManager taskMgr)
        {
            Log.StartContext("Reading test record");
            try
            {
                // recordSize is only checked for being positive; the fetched JSON decides which
                // bytes are stored.
                if (recordKey == null || recordSize <= 0)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.NonFatal, "Null record key argument");
                    return ImportStatus.DataError;
                }

                m_importGroup = new FileCopyGroup();
                int ix = recordKey.RecordIndex;
                // An index past the end of the summaries, or no summaries at all, is a data error.
                if (m_cSummaries == null || ix >= m_cSummaries.Count)
                {
                    return ImportStatus.DataError;
                }

                if (m_importGroup == null)
                {
                    return ImportStatus.DataError;
                }
                    
                // The metadata entry is taken at the summary's index, which holds while the two
                // lists are built in step by GetRecordCount.
                metadata[] meatLIst = g_metaDataList.ToArray();
                metadata md = meatLIst[ix];
                // An empty answer also overwrites resultGet, so GetPlatform returns NotSet after a
                // failed fetch.
                resultGet = arroyoCom.TakeCachedRecord(md.uuid);
                byte[] bytes = null;
                if (!string.IsNullOrEmpty(resultGet))
                {
                    // The JSON text is kept as UTF-8 bytes in the record.
                    bytes = Encoding.UTF8.GetBytes(resultGet);
                }
                else
                {
                    Log.InfoMsg("RalriTixunication.ReadTestRecord : Fail to Execute resultGet command for UUID " + md.uuid);
                    return ImportStatus.DataError;
                }

                testRec = new TestRecordArroyo();
                testRec.SerializedResult = bytes;
                index = ix;
                // The static instance is this object only while it reads a record from the tester,
                // so GetCommObj returns null for records read from files.
                instance = this;
                TesterInterfaceBase.RecordMetaData mmo;
                try
                {
                    mmo = testRec.GetMetaData();
                }
                finally
                {
                    instance = null;
                }

                // The failure count is a static on TestRecord, and this method never resets it, so
                // a positive count makes this read a data error even after metadata parsed.
                if (TestRecord.failedRecCnt > 0)
                {
                    return ImportStatus.DataError;
                }

                if (mmo != null)
                {
                    // Example: an empty project gives Txt.NEW_PROJ and a project of "Lab" gives a
                    // cloud project ID of "NAME:Lab". The site is copied even when empty, unlike
                    // in ReadImportRecInfo.
                    mmo.Project = string.IsNullOrEmpty(m_cSummaries[ix].project) ? Txt.NEW_PROJ : m_cSummaries[ix].project;
                    mmo.Site = m_cSummaries[ix].site;
                    mmo.CloudProjectID = "NAME:" + mmo.Project;
                    mmo.CloudResultID = "NAME:" + mmo.RawCableID;
                    mmo.ModifiedDateOnCloud = mmo.TestDate;
                    mmo.Operator = mmo.Operator;
                }

                // The key is filed under the raw project name, not the Txt.NEW_PROJ substitute, so
                // records with an empty project share the folder of that empty value.
                AddUploadKey(m_cSummaries[ix].project, m_cSummaries[ix].key);
                return ImportStatus.OK;
            }
            finally
            {
                Log.EndContext();
            }
        }

        public ResultPlatform GetPlatform()
        {
            if (!string.IsNullOrEmpty(resultGet))
            {
                // The platform comes from the record last fetched by ReadTestRecord. Before any
                // record is read, resultGet is empty and the result is NotSet. Any model other
                // than "LinkIQ" is reported as LinkIQDuo.
                dynamic metaDat = JsonConvert.DeserializeObject(resultGet);

                if (metaDat != null)
                {
                    if (metaDat.sysinfo.model == "LinkIQ")
                    {
                        return ResultPlatform.LinkIQ;
                    }
                    return ResultPlatform.LinkIQDuo;
                }
            }
            return ResultPlatform.NotSet;
        }

 

        /// <summary>
        /// Builds a three-line text of model, serial number and software version from the tester's
        /// "sysinfo" reply; returns empty text when there is no connection or no reply.
        /// </summary>
        public String RetrieveSwVers()
        {
            String ret = string.Empty;
            try
            {
                if (arroyoCom.CheckConnect())
                {
                    String sysInfo = arroyoCom.ExecuteCommand("sysinfo");
                    if (!string.IsNullOrEmpty(sysInfo))
                    {
                        dynamic dicObj = JsonConvert.DeserializeObject(sysInfo);
                        if (dicObj != null)
                        {
                            String model = dicObj.model;
                            // An empty model falls back to the name of GetPlatform's result, which
                            // depends on the last record read.
                            model = string.IsNullOrEmpty(model) ? GetPlatform().ToString() : model;
                            // Each label is left-aligned in 25 columns and each line ends in CRLF,
                            // e.g. "Model:" followed by spaces up to column 25, then the value.
                            ret = String.Format("{0,-25}{1}\r\n", Txt.MODEL + ":", model);
                            ret += String.Format("{0,-25}{1}\r\n", Txt.SERIAL_NUMBER + ":",
                                            (string)dicObj.serialNumber);
                            // The version joins two fields, e.g. swVersion "1.2" and swBuild "34"
                            // give "1.2 Build 34".
                            ret += String.Format("{0,-25}{1}\r\n", Txt.VERSION_T + ":",
                                                (string)dicObj.swVersion + " Build " + dicObj.swBuild);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, and the text built so far, possibly empty, is still
                // returned.
                Log.ErrMsg(e.Message);
            }
            return ret;
        }

        public UpdateStat UpdateFirmware(byte[] firmwareData, bool force, UpdateUIProgress uiProg, UpdateUIProgressInfo uiProgInfo)
        {
            return arroyoCom.UpdateFirmware(firmwareData, force, uiProg, uiProgInfo);
        }

        public DeviceInfo[] ReadRegInfo(
            ref RegistrationState.DeviceInfoReadStatus readStatus)
        {
            return arroyoCom.ReadRegInfo(ref readStatus);
        }

        public bool WriteRegInfo(RegInfo[] regInfos)
        {
          bool success = true;
          return success;
        }

        public void LockScreen(Boolean locked)
        {
            arroyoCom.LockScreen(locked);
        }

        public void Disconnect()
        {
            arroyoCom.Disconnect();
        }

        /// <summary>
        /// Ends the session the same way as Disconnect; the cached summaries stay, so a later
        /// GetRecordCount returns them without asking the tester.
        /// </summary>
        public void CloseImport()
        {
            arroyoCom.Disconnect();
        }

        public IImporter GetImporter()
        {
            return this;
        }

        /// <summary>
        /// Returns the cached count when summaries exist. Otherwise it resets all import state,
        /// runs the tester's "resultList" command and turns each JSON entry into a summary. A
        /// failed command, bad JSON or a null array returns 0 and leaves an empty list, so the next
        /// call tries again.
        /// </summary>
        public int GetRecordCount()
        {
            if (m_cSummaries == null || m_cSummaries.Count <= 0)
            {
                m_cSummaries = new List<ArroyoSum>();
                m_importKeys = new List<ImportKeyList>();
                m_importGroup = null;
                recCount = 0;
                // Clearing the metadata list here keeps it in step with the new summary list.
                g_metaDataList.Clear();

                String summary;
                if (arroyoCom.CheckConnect())
                {
                    summary = arroyoCom.ExecuteCommand("resultList");
                    if (string.IsNullOrEmpty(summary))
                    {
                        Log.InfoMsg("RalriTixunication.GetRecordCount : resultList command fail to return json");
                        return recCount;
                    }
                    
                    metadata[] mds = null;
                    try
                    {
                        // The reply is read straight into a typed metadata array; any parse error
                        // is logged and gives 0.
                        mds = JsonConvert.DeserializeObject<metadata[]>(summary);
                    }
                    catch (Exception ex)
                    {
                        Log.ExceptionMsg(ex, "RalriTixunication.GetRecordCount");
                        return recCount;
                    }
                    if (mds == null)
                    {
                        return recCount;
                    }
                    recCount = mds.Length;                                          // Number of records
                    index = 0;
                    for (int i = 0; i < recCount; i++)
                    {
                        metadata md = mds[i];
                        if (md != null)
                        {
                            // Only non-null entries go to the metadata list, which ReadTestRecord
                            // indexes in parallel with the summaries.
                            g_metaDataList.Add(md);
                        }
                        String project = md.project;
                        String site = String.Empty;
                        String testId = md.testId;
                        String path = md.path;

                        Int64 fileSize = 1024;
                        int type = 1;
                        int statusCode = 0;
                        // The status text is compared case-insensitively: "fail" gives 1, "info"
                        // gives 3 and any other text gives 2, so "FAIL" ends as ResultStatus.Fail
                        // through status().
                        if(md.status.ToLower().CompareTo("fail") == 0)
                        {
                            statusCode = 1;               // Fail
                        }
                        else if (md.status.ToLower().CompareTo("info") == 0)
                        {
                            statusCode = 3;               // Info
                        }
                        else
                        { 
                            statusCode = 2;                // Pass
                        }
                        // The timestamp string is parsed with the current culture's date rules.
                        DateTime dt = Convert.ToDateTime(md.timestamp);
                        // Each upload key comes from the record's position i plus a fixed offset,
                        // so keys follow list order.
                        Int64 uploadKey = 123 + i;
                        // No length is known from the result list, so NaN is stored and later
                        // reported as not measurable.
                        double length = double.NaN;
                        
                        ArroyoSum ar = new ArroyoSum(project, site, testId, type, 
                                                       statusCode, dt, length, path, fileSize, uploadKey, md.type, md.uuid);
                        m_cSummaries.Add(ar);
                    }
                }
            }

            if (m_cSummaries == null)
            {
                return 0;
            }
            return m_cSummaries.Count;
        }

        public RecordSourceType GetSourceType()
        {
            return RecordSourceType.Tester;
        }

        public ITesterProjectSetup GetProjectSetupInterface()
        {
            throw new NotImplementedException();
        }

        public int QueueMemSize()
        {
            throw new NotImplementedException();
        }

        public int QueueRecSize()
        {
            throw new NotImplementedException();
        }

        public int RotateImage()
        {
            throw new NotImplementedException();
        }

        public ProjSetupXferRes DownloadNewProjectSetup(string projectName, bool nameIsModified, ResultPlatform platform, byte[] projectFile, bool overwriteExisting, string fileName)
        {
            throw new NotImplementedException();
        }

        public byte[] UploadProjectSetup(string projectName, out ProjSetupXferRes res, out string fileName)
        {
            throw new NotImplementedException();
        }

        public void FinishImport()
        {
        }

        public string[] GetCableIDListFolders()
        {
            throw new NotImplementedException();
        }

        public List<string> GetProjectNames()
        {
            throw new NotImplementedException();
        }

        public bool IsConnected()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Checks the connection through arroyoCom and throws InvalidOperationException when there
        /// is none, rather than returning empty text.
        /// </summary>
        public string SendCommand(string cmd)
        {
            if (arroyoCom == null || !arroyoCom.IsConnected())
                throw new InvalidOperationException("Device not connected.");

            return arroyoCom.ExecuteCommand(cmd);
        }

        /// <summary>
        /// Same connection guard as SendCommand; only the ArroyoCom call it makes differs.
        /// </summary>
        public string SendCommandQuick(string cmd)
        {
            if (arroyoCom == null || !arroyoCom.IsConnected())
                throw new InvalidOperationException("Device not connected.");

            return arroyoCom.ExecuteCommandQuick(cmd);
        }


        public string SendCommand2(string cmd, int delayMiliSec)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reports failure without sending anything to the tester.
        /// </summary>
        public bool DeleteAllRecords()
        {
            return false;
        }

        public bool DoesIDListExist(CableIDList cblIdList)
        {
            throw new NotImplementedException();
        }

        public bool UpdateCableIDList(CableIDList cblIdList)
        {
            throw new NotImplementedException();
        }

        public bool DeleteCableIdList(string idList)
        {
            throw new NotImplementedException();
        }

        public dirEntry[] Dir(string testerPath)
        {
            throw new NotImplementedException();
        }

        public bool DeleteFile(string testerPath)
        {
            throw new NotImplementedException();
        }

        public bool Mkdir(string testerPath)
        {
            throw new NotImplementedException();
        }

        public bool WriteFileToTester(string pcPath, string testerPath)
        {
            throw new NotImplementedException();
        }

        public bool ReadFileFromTester(string testerPath, string pcPath)
        {
            throw new NotImplementedException();
        }

        public UpdateStat UpdateCustomLogo(byte[] customLogo, bool png, string version)
        {
            throw new NotImplementedException();
        }

        public void RestoreDefaultLogo()
        {
            throw new NotImplementedException();
        }

        public byte[] RetrieveDisplayImage()
        {
            throw new NotImplementedException();
        }

        public ImageFormat DisplayFormat()
        {
            throw new NotImplementedException();
        }

        public List<SwUpdatePackage> ReadSwUpdateList(byte[] firmwareData)
        {
            throw new NotImplementedException();
        }

        public UpdateStat SendSwUpdateList(byte[] firmwareData, List<SwUpdatePackage> list, UpdateUIProgress uiProg)
        {
            throw new NotImplementedException();
        }

        public byte[] RetrieveSettings()
        {
            throw new NotImplementedException();
        }

        public byte[] RetrieveSettingsZip()
        {
            throw new NotImplementedException();
        }

        public bool UpdateSettings(byte[] setups)
        {
            throw new NotImplementedException();
        }

        public bool UpdateSettingsZip(byte[] setupsZip)
        {
            throw new NotImplementedException();
        }

        public byte[] RetrieveLimit(LimitType type)
        {
            throw new NotImplementedException();
        }

        public UpdateStat UpdateLimit(LimitType type, byte[] limitUpdate)
        {
            throw new NotImplementedException();
        }

        public bool RevertLimit(LimitType type)
        {
            throw new NotImplementedException();
        }

        public void SetSerial(SerialPort port, SerialSpeed speed)
        {
            throw new NotImplementedException();
        }

        public bool SerialPortTest()
        {
            throw new NotImplementedException();
        }

        public void SetBDCableID(string id)
        {
            throw new NotImplementedException();
        }

        public void SetBDDate(DateTime date)
        {
            throw new NotImplementedException();
        }

        public void SetBDOperator(string op)
        {
            throw new NotImplementedException();
        }

        public void SetBDProject(string proj)
        {
            throw new NotImplementedException();
        }

        public bool PLIsSalsaNose()
        {
            throw new NotImplementedException();
        }

        public bool PLMainOnly()
        {
            throw new NotImplementedException();
        }

        public void PLSetDate(int month, int day, int year)
        {
            throw new NotImplementedException();
        }

        public PLCalStatus PLRunStep(PLCalStep step)
        {
            throw new NotImplementedException();
        }

        public Tester RetrieveTesterInfo()
        {
            throw new NotImplementedException();
        }

        public string RetrieveLogDataText()
        {
            throw new NotImplementedException();
        }

        public int RecsCanDelete()
        {
            throw new NotImplementedException();
        }

        public int RecsCantDelete()
        {
            throw new NotImplementedException();
        }

        public bool SendPingList(byte[] list)
        {
            throw new NotImplementedException();
        }

        public byte[] RetrievePingList()
        {
            throw new NotImplementedException();
        }
    }
}
