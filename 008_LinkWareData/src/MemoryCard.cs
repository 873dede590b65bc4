/*
 * Imports test result files from a folder or memory card. SetPath checks the folder, then searches
 * it and its subfolders for *.tst files and then *._AT files, and keeps them in one array whose
 * 1-based positions serve as record keys. ReadImportRecInfo reads the start of each file, works
 * out its platform from the leading bytes or a .json extension, adds a summary to the catalog, and
 * stores the platform (and Omni media) in each key. ReadTestRecord later uses that key to load the
 * whole file into a test record of that platform. The file array is shared state, so keys stay
 * valid only until SetPath or the FileInfoArray setter replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TesterInterfaceBase;
using System.IO;
using TesterInterfaceBase.Communication;
using System.Security;
using TesterZenbedor;
using TesterCicada;
using TesterDsp;
using TesterBelrito;
using TesterArroyo;

namespace LinkWareData
{
    public class MemoryCard : IImporter
    {
        /// <summary>
        /// Upper bound on the bytes read per file while building summaries: 3 * 1024 = 3072. A
        /// 10,000-byte file gives a 3072-byte buffer and a 500-byte file gives a 500-byte one.
        /// </summary>
        private static readonly int MAXSIZE_SUMMARY = 3 * 1024;

        private string m_path;
        private DirectoryInfo m_dir;
        /// <summary>
        /// Record list shared by ReadImportRecInfo and ReadTestRecord. Record key N refers to
        /// m_files[N - 1], so the order must not change between those calls. Null means the folder
        /// has not been scanned yet.
        /// </summary>
        private FileInfo[] m_files;
        private bool m_usb;

        /// <summary>
        /// Replaces the file list directly and skips the folder scan. SetPath clears it again, so
        /// set it after SetPath. GetFileInfo only scans while the list is null, so a list set here
        /// is kept by GetRecordCount.
        /// </summary>
        public FileInfo[] FileInfoArray
        {
            set { m_files = value; }
        }

        /// <summary>
        /// The flag only decides which source type GetSourceType reports.
        /// </summary>
        public MemoryCard(bool usb)
        {
            m_usb = usb;
        }

        /// <summary>
        /// True only after a SetPath call that found the folder and listed its files, because every
        /// failure path in SetPath nulls m_dir.
        /// </summary>
        public bool IsValidPath()
        {
            return m_dir != null;
        }

        public bool SetPath(string path)
        {
            // Clearing the old list first makes GetFileInfo rescan the new folder, since it only
            // scans while m_files is null.
            m_files = null;
            m_dir = null;
            m_path = path;

            using (Log.StartContext("Setting Path for importing from MMC or folder"))
            {
                if (String.IsNullOrEmpty(path))
                {
                    Err.DisplayLater(ErrorID.PathInvalid, ErrSeverity.NonFatal, "Specified path is null");
                    return false;
                }

                try
                {
                    m_dir = new DirectoryInfo(path);
                    if (!m_dir.Exists)
                    {
                        m_dir = null;
                        Err.DisplayLater(ErrorID.DirNotFound, ErrSeverity.NonFatal, path, "Folder does not exist");
                        return false;
                    }

                    // A folder that exists but cannot be listed still counts as invalid;
                    // GetFileInfo has already queued the reason.
                    if (!GetFileInfo())
                    {
                        m_dir = null;
                        return false;
                    }
                }
                catch (Exception e)
                {
                    m_dir = null;
                    Err.DisplayLater(ErrorID.PathInvalid, ErrSeverity.NonFatal, e.Message, "Exception: " + e.Message);
                    return false;
                }

                return true;
            }
        }

        public string Path { get { return m_path; } }
        /// <summary>
        /// Only the last folder segment of the path, and an empty string until a valid path is set.
        /// </summary>
        public string FolderName
        {
            get
            {
                if (!IsValidPath())
                    return "";

                return m_dir.Name;
            }
        }

        public void LockScreen(bool locked)
        {
        }

        /// <summary>
        /// Scans the folder lazily when no list is held. If the scan fails or finds no files, the
        /// list stays null and the count is 0.
        /// </summary>
        public int GetRecordCount()
        {
            if (m_files == null)
                GetFileInfo();

            return m_files == null ? 0 : m_files.Length;
        }

        public RecordSourceType GetSourceType()
        {
            if (!m_usb)
                return RecordSourceType.Folder;

            return RecordSourceType.Usb;
        }

        /// <summary>
        /// Builds one catalog entry per listed file, in list order, with 1-based keys. Only
        /// recognized files whose summary loaded are added. With includeSelectInfo false, no
        /// summary is parsed for most platforms, so any recognized file counts as valid. Returns OK
        /// if every file passed (including when there are none), DataError if some failed, Abort if
        /// all failed or the path is unset, and Canceled if the task manager cancels.
        /// </summary>
        public ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatelog, bool includeSelectInfo, 
                                              TaskManager taskMgr)
        {
            using (Log.StartContext("Reading result summaries from result files on memory card or folder"))
            {
                if (!IsValidPath())
                {
                    Err.DisplayInternalErrorLater("Path not set");
                    return ImportStatus.Abort;
                }

                int recordCount = GetRecordCount();

                if (taskMgr != null)
                    taskMgr.StartingTask(recordCount, 1);

                bool foundOne = false;
                bool deselectedOne = false; // Deselected due to unrecognizable platform or load error

                // Indices are 1-based because the key stores recIndex, and both this loop and
                // ReadTestRecord subtract one when indexing m_files.
                for (int recIndex = 1; recIndex <= recordCount; recIndex++)
                {
                    ImportRecInfo importRecInfo = new ImportRecInfo();
                    RecordAccessMemoryCard recAccessKey = new RecordAccessMemoryCard(recIndex);
                    importRecInfo.RecAccessKey = recAccessKey;

                    if (taskMgr != null)
                    {
                        taskMgr.ProcessEvents();
                        // Cancelling returns at once; entries already added to the catalog stay
                        // there.
                        if (taskMgr.Canceled)
                            return ImportStatus.Canceled;
                    }

                    FileInfo fi = m_files[recIndex - 1];
                    // recExtract starts true so that skipping the summary load still marks the
                    // file valid. recValid only becomes true inside a recognized platform case.
                    bool recExtract = true;
                    bool recValid = false;
                    ResultPlatform platform = ResultPlatform.NotSet;

                    // A missing or null entry leaves recValid false, so the file counts as
                    // deselected. It gets no summary-read message because recExtract is still
                    // true.
                    if (fi == null || !fi.Exists)
                    {
                        if (fi != null)
                            Err.DisplayLater(ErrorID.FileNotFound, ErrSeverity.Warning, fi.FullName, "File does not exist");
                    }
                    else
                    {
                        try
                        {
                            using (FileStream fs = fi.OpenRead())
                            {
                                int maxSize = (int)fi.Length;
                                // Only the header is needed to identify the platform and, for most
                                // formats, to build the summary.
                                int numBytesToRead = maxSize < MAXSIZE_SUMMARY ? maxSize : MAXSIZE_SUMMARY;
                                byte[] data = new byte[numBytesToRead];
                                fs.Read(data, 0, numBytesToRead);

                                // The extension test is case-sensitive and takes priority over the
                                // header bytes. The folder scan searches only *.tst and *._AT, so
                                // .json files arrive through the FileInfoArray setter.
                                if (fi.Extension == ".json")
                                {
                                    platform = ResultPlatform.LinkIQ;
                                }
                                else
                                {
                                    platform = IndentifyPlatform(data);
                                }
                                fs.Close();

                                RecordSummary summary = importRecInfo.GetSummaryInfo();
                                switch (platform)
                                {
                                    case ResultPlatform.Mantis:
                                        if (includeSelectInfo)
                                            recExtract = TestRecordMantis.LoadSummary(summary, data);
                                        recValid = recExtract;
                                        // The project comes from the folder above the file's own
                                        // folder, with %XX escapes undone; a file in
                                        // ...\A%2FB\sub\ gives "A/B".
                                        string encodedProj = ExtractDirName(fi, 2);
                                        summary.Project = DecodeMantisProj(encodedProj);
                                        recAccessKey.Platform = ResultPlatform.Mantis;

                                        break;
                                    case ResultPlatform.Dtx: 
                                        if (includeSelectInfo)
                                            recExtract = TestRecordDtx.LoadSummary(summary, data);
                                        recValid = recExtract;
                                        // Same folder level as Mantis, but the name is used
                                        // without decoding.
                                        summary.Project = ExtractDirName(fi, 2);
                                        recAccessKey.Platform = ResultPlatform.Dtx; 
                                        break;
                                    case ResultPlatform.OptiFiber:
                                        if (includeSelectInfo)
                                            recExtract = TestRecordOptiFiber.LoadSummary(summary, data);
                                        recValid = recExtract;
                                        // OptiFiber takes its project from the file's own folder.
                                        summary.Project = ExtractDirName(fi, 1);
                                        recAccessKey.Platform = ResultPlatform.OptiFiber;
                                        break;
                                    case ResultPlatform.DspDyna:
                                        if (includeSelectInfo)
                                            recExtract = TestRecordDsp.LoadSummary(summary, data);
                                        recValid = recExtract;
                                        // DspDyna gets no project from the folder structure.
                                        recAccessKey.Platform = ResultPlatform.DspDyna; 
                                        break;
                                    case ResultPlatform.OmniScanner:
                                        // The Omni summary is loaded even when includeSelectInfo
                                        // is false, because the media it yields is stored in the
                                        // key below and ReadTestRecord uses it to set the record
                                        // type.
                                        recExtract = TestRecordOmni.LoadSummary(summary, data, fi);
                                        recValid = recExtract;
                                        summary.Project = ExtractDirName(fi, 1);
                                        // Only these two spellings are removed; other mixes such
                                        // as "._Mt" are left in place.
                                        summary.Project = summary.Project.Replace("._mt", "");
                                        summary.Project = summary.Project.Replace("._MT", "");
                                        recAccessKey.Platform = ResultPlatform.OmniScanner;
                                        recAccessKey.Media = summary.Media;
                                        break;
                                    case ResultPlatform.LinkIQ:
                                        // The summary comes from the whole file, read by the JSON
                                        // record type that ReadTestRecord uses.
                                        if (includeSelectInfo)
                                        {
                                            RecordMetaData jsonMeta = new TestRecordArroyo { SerializedResult = LoadResultFromFile(fi) }.GetMetaData();
                                            recExtract = jsonMeta != null;
                                            if (recExtract)
                                                summary.CopyFrom(jsonMeta);
                                        }
                                        recValid = recExtract;
                                        recAccessKey.Platform = ResultPlatform.LinkIQ;
                                        break;
                                    // With an unrecognized header, recValid stays false, so the
                                    // file is deselected. recExtract stays true, so only this
                                    // message is queued.
                                    default:
                                        Err.DisplayLater(ErrorID.ResultUnrecognizedFormat, ErrSeverity.Warning, 
                                                         fi.FullName, "Unrecognzied platform for file");
                                        break;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A read or parse failure deselects just this file, and the loop
                            // continues with the next one.
                            Err.DisplayLater(ErrorID.FileReadErr, ErrSeverity.Warning, fi.FullName, "Unable to acces file");
                            Log.ExceptionMsg(e, "");
                        }
                    }



                    if (taskMgr != null)
                        taskMgr.IncrementProgress();

                    if (recValid)
                    {
                        foundOne = true;
                        importRecCatelog.AddImportRecInfo(importRecInfo);
                    }
                    else
                    {
                        deselectedOne = true;
                        // Summary-read details are queued only when a parse was attempted and
                        // failed. Missing or unrecognized files already have their own messages.
                        if (includeSelectInfo && !recExtract)
                        {
                            string platformSpecificDetails = string.Format("Platform={0}  File={1}", platform.ToString(), fi.FullName);
                            Err.DisplayLater(ErrorID.ResultSummaryReadErr, ErrSeverity.Warning,
                                             fi.FullName, platformSpecificDetails);
                        }
                    }

                }

                ImportStatus status = ImportStatus.OK;
                // For example, 5 files with 2 failures gives DataError with 3 entries added, and 5
                // of 5 failing gives Abort. No files at all leaves deselectedOne false and gives
                // OK.
                if (deselectedOne)
                {
                    if (foundOne)
                    {
                        Err.DisplayLater(ErrorID.ResultSummaryReadErr, ErrSeverity.Warning, "");
                        status = ImportStatus.DataError;  // Records Deselected
                    }
                    else
                    {
                        Err.DisplayLater(ErrorID.ResultSummaryReadAllErr, ErrSeverity.NonFatal, "");
                        status = ImportStatus.Abort;  // Records Deselected
                    }
                }
                

                return status;
            }
        }

        /// <summary>
        /// Project name had slashes swtiched to '%'. Switch them back.
        /// </summary>
        /// <param name="encodedProj"></param>
        /// <returns></returns>
        private string DecodeMantisProj(string encodedProj)
        {
            // Decodes %XX hex escapes in the folder name, so "A%2FB" becomes "A/B". A name without
            // '%' is returned unchanged.
            string decodedProj = encodedProj; // default

            if (decodedProj.Contains('%'))
            {
                string searchString = decodedProj;
                decodedProj = "";

                int searchLen = searchString.Length;
                for (int i = 0; i < searchLen; i++)
                {
                    char c = searchString[i];
                    // A '%' with fewer than two characters after it is copied as is, so "A%2"
                    // stays "A%2".
                    if (c == '%' && (i + 2) < searchLen)
                    {
                        int asciiVal = 0;
                        try
                        {
                            asciiVal = Int32.Parse(searchString.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        catch
                        { }
                        // If the two characters are not hex or encode zero, the '%' is dropped and
                        // the following characters are copied normally, so "A%zzB" becomes "AzzB".
                        if (asciiVal > 0)
                        {
                            char decodedChar = (char)asciiVal;
                            decodedProj += decodedChar.ToString();
                            // Skips the two hex digits; the loop's own increment moves past the
                            // last of them.
                            i += 2;
                        }
                    }
                    else
                    {
                        decodedProj += c.ToString();
                    }

                }

            }

            return decodedProj;
        }

        /// <summary>
        /// Loads the whole file behind a key made by ReadImportRecInfo into a new record of the
        /// platform stored in that key, then sets the project on its metadata. The key's index must
        /// still match the current file list. testRec is set to null first, so it comes back null
        /// when the platform is unknown. It comes back non-null, with DataError, when the file
        /// cannot be read or its metadata cannot be extracted.
        /// </summary>
        public ImportStatus ReadTestRecord(ref TestRecord testRec, RecordAccessKey recordKey, int recordSize, TaskManager taskMgr)
        {
            using (Log.StartContext("Reading test record from memory card or folder"))
            {
                if (!IsValidPath())
                {
                    Err.DisplayLater(ErrorID.PathInvalid, ErrSeverity.NonFatal, "Folder path is not set");
                    return ImportStatus.Abort;
                }

                RecordAccessMemoryCard mcFileKey = recordKey as RecordAccessMemoryCard;

                if (mcFileKey == null)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.Warning, "Invalid Record key: Not memory card record access type");
                    return ImportStatus.DataError;
                }

                int recordIndex = mcFileKey.RecordIndex;
                // Valid indices run from 1 to the list length, matching the 1-based keys.
                if (recordIndex <= 0 || recordIndex > m_files.Length)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.Warning, string.Format("Invalid record index specified in record key: {0}.  Must be between 0 and {1}", recordIndex, m_files.Length - 1));
                    return ImportStatus.DataError;
                }

                FileInfo fi = m_files[recordIndex - 1];

                string projName = "";
                byte[] serializedResult = null;
                testRec = null;
                

                // Need to create empty test record to call load
                switch (mcFileKey.Platform)
                {
                        // Project naming follows the same folder levels as ReadImportRecInfo, so
                        // summaries and full records carry the same project.
                        case ResultPlatform.Mantis:
                            testRec = new TestRecordMantis();
                            serializedResult = LoadResultFromFile(fi);
                            string encodedProj = ExtractDirName(fi, 2);
                            projName = DecodeMantisProj(encodedProj);
                            break;
                        case ResultPlatform.LinkIQ:
                            testRec = new TestRecordArroyo();
                            serializedResult = LoadResultFromFile(fi);
                            // FCP results have a default project, no need to extract.
                            projName = string.Empty;
                            break;
                        case ResultPlatform.Dtx:
                            testRec = new TestRecordDtx();
                            serializedResult = LoadResultFromFile(fi);
                            projName = ExtractDirName(fi, 2);
                            break;
                        case ResultPlatform.OptiFiber:
                            testRec = new TestRecordOptiFiber();
                            serializedResult = LoadResultFromFile(fi);
                            projName = ExtractDirName(fi, 1);
                            break;
                        case ResultPlatform.DspDyna:
                            bool fromMemCard = true;
                            testRec = new TestRecordDsp(fromMemCard);
                            serializedResult = LoadResultFromFile(fi);
                            break;
                        case ResultPlatform.OmniScanner:
                            testRec = new TestRecordOmni();
                            // Omni files are read by the record type's own loader rather than
                            // LoadResultFromFile.
                            serializedResult = TestRecordOmni.LoadResultFromFile(fi.FullName);
                            projName = ExtractDirName(fi, 1);
                            // Belrito projects usually add a ._MT extension on end that we want to remove
                            projName = projName.Replace("._mt", "");
                            projName = projName.Replace("._MT", "");
                            ((TestRecordOmni)testRec).SetOmniRecTypeFromMediaType(mcFileKey.Media);
                            break;
                }

                // Reached for NotSet and for any platform without a case above.
                if (testRec == null)
                {
                    string errMsg = "";
                    if (mcFileKey.Platform == ResultPlatform.NotSet)
                    {
                        errMsg = "Platform for this result not set (unknown)";
                    }
                    else
                    {
                        errMsg = "Specified record format does not support result files: " + mcFileKey.Platform.ToString();
                    }

                    Err.DisplayLater(ErrorID.ResultUnrecognizedFormat, ErrSeverity.Warning,
                            fi == null ? errMsg : fi.FullName);
                    return ImportStatus.DataError;
                }
                else if (serializedResult == null)
                {
                    Err.DisplayLater(ErrorID.FileNotFound, ErrSeverity.Warning,
                                     fi == null ? "Unknown file" : fi.FullName,
                                     "No serialized result read in from file");

                    return ImportStatus.DataError;
                }
                else
                {
                    // load serialized result into test record
                    testRec.SerializedResult = serializedResult;

                    // Generate meta data - extracts info from results that
                    // could be useful before full record is generated
                    RecordMetaData metaData = testRec.GetMetaData();
                    if (metaData == null)
                    {
                        // Separates a record the record type reports as too new from one whose
                        // metadata simply could not be read, so each gets its own message.
                        if (testRec.LastRecTooNew)
                        {
                            Err.DisplayLater(ErrorID.ResultTooNew, ErrSeverity.Warning,
                                fi.FullName, "No Meta.  Record too new for current LW.");
                        }
                        else
                        {
                            Err.DisplayLater(ErrorID.ResultMetaDataBad, ErrSeverity.Warning,
                                fi.FullName, "Unable to extract meta data from result file");
                        }
                        return ImportStatus.DataError;
                    }
                    // projName is assigned on every path that gets here, so the metadata project
                    // is always replaced. For DspDyna and LinkIQ it becomes an empty string.
                    if (projName != null)
                    {
                        metaData.Project = projName;
                    }


                    

                    return ImportStatus.OK;
                }
            }
        }

        public void FinishImport()
        {
        }

        /// <summary>
        /// Reads the entire file into one array sized from its length. Returns null, with only a
        /// log entry, when the file is null, missing or cannot be read, so callers must display the
        /// error themselves.
        /// </summary>
        public byte[] LoadResultFromFile(FileInfo fi)
        { 
            using (Log.StartContext("Reading in result from file on memory card or disk"))
            {
                if (fi != null && fi.Exists)
                {
                    try
                    {
                        byte[] serializedResult = null;

                        using (FileStream fs = fi.OpenRead())
                        {
                            serializedResult = new byte[fi.Length];
                            if (fs != null)
                            {
                                fs.Read(serializedResult, 0, (int)fi.Length);
                            }
                        }

                        return serializedResult;
                    }
                    catch (Exception e)
                    {
                        Log.ErrMsg("Exceptiont: " + e.Message);
                    }
                }
                else
                {
                    Log.ErrMsg(fi == null ? "No file specified" : "File does not exist: " + fi.FullName);
                }
                return null;
            }
        }

        /// <summary>
        /// Identifies the format from the first four bytes; anything shorter gives NotSet. Checks
        /// run in order and the first match wins. After "fn" and a zero byte, a fourth byte of 1 or
        /// 2 selects DspDyna or OptiFiber. Any other fourth byte after that prefix gives NotSet
        /// without trying the later tests.
        /// </summary>
        public static ResultPlatform IndentifyPlatform(byte[] serializedResult)
        {
            if (serializedResult == null || serializedResult.Length < 4)
                return ResultPlatform.NotSet;

            if (serializedResult[0] == (byte)'f' && serializedResult[1] == (byte)'n' && serializedResult[2] == 0)
            {
                if (serializedResult[3] == 1)
                    return ResultPlatform.DspDyna;
                else if (serializedResult[3] == 2)
                    return ResultPlatform.OptiFiber;
            }
            else if (serializedResult[0] == (byte)'O' && serializedResult[1] == (byte)'M' &&
                     serializedResult[2] == (byte)'N' && serializedResult[3] == (byte)'I')
            {
                return ResultPlatform.OmniScanner;
            }
            else if (serializedResult[0] == 0xfe && serializedResult[1] == 0xba)
            {
                return ResultPlatform.Dtx;
            }
            else if (serializedResult[0] == (byte)'F' && serializedResult[1] == (byte)'P')
            {
                return ResultPlatform.Mantis;
            }

            return ResultPlatform.NotSet;
        }


        public int QueueMemSize()
        {
            return 0;
        }

        public int QueueRecSize()
        {
            return 0;
        }

        public ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TaskManager taskMgr)
        {
            return ImportStatus.OK;
        }


        public void CloseImport()
        {
        }

        /// <summary>
        /// Scans only when no list is held, so a list from an earlier scan or from the
        /// FileInfoArray setter is reused. *.tst files come first, then *._AT files are appended,
        /// each group in RecurseFolder order. Errors from the top folder clear the list and return
        /// false with a queued message.
        /// </summary>
        private bool GetFileInfo()
        {
            using (Log.StartContext("Getting list of files from folder to import from"))
            {
                if (!IsValidPath())
                {
                    Err.DisplayLater(ErrorID.PathInvalid, ErrSeverity.NonFatal, "path set to null");
                    return false;
                }

                try
                {
                    if (m_files == null)
                    {

                        m_files = GetFileList(m_path, "*.tst");

                        FileInfo[] atFiles = GetFileList(m_path, "*._AT");
                        if (atFiles != null && atFiles.Length > 0)
                        {
                            if (m_files == null || m_files.Length == 0)
                            {
                                m_files = atFiles;
                            }
                            else
                            {
                                // add at files to regular files
                                int oldMfSize = m_files.Length;
                                // Grows the array, then copies, so old entries keep their indices
                                // and the _AT files take the slots after them. For example, 3 tst
                                // and 2 _AT files give 5 entries, with the _AT files at array
                                // positions 3 and 4.
                                Array.Resize(ref m_files, m_files.Length + atFiles.Length);
                                atFiles.CopyTo(m_files, oldMfSize);
                            }
                        }
                    }

                }
                catch (SecurityException e)
                {
                    m_files = null;
                    Err.DisplayLater(ErrorID.DirAccessErr, ErrSeverity.NonFatal, m_dir.FullName, "Security Exception: " + e.Message);
                    return false;
                }

                catch (DirectoryNotFoundException)
                {
                    m_files = null;
                    Err.DisplayLater(ErrorID.DirNotFound, ErrSeverity.NonFatal, m_dir.FullName, "");
                    return false;
                }
                catch (Exception e)
                {
                    m_files = null;
                    Err.DisplayLater(ErrorID.PathInvalid, ErrSeverity.NonFatal, m_dir.FullName, "Exception: " + e.Message);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Walks up from the file's own folder: dirLevel 1 or less gives that folder's name, 2 its
        /// parent, and so on. At the root the walk stops early and returns the highest name
        /// reached. The result is an empty string only if the file has no folder.
        /// </summary>
        public static string ExtractDirName(FileInfo fileInfo, int dirLevel)
        {
            DirectoryInfo dirInfo = fileInfo.Directory;

            while (dirLevel > 1 && dirInfo != null && dirInfo.Parent != null)
            {
                dirInfo = dirInfo.Parent;
                dirLevel--;
            }

            if (dirInfo != null)
                return dirInfo.Name;

            return "";
        }

     
        /// <summary>
        /// Returns null rather than an empty array when nothing matches. An empty folder therefore
        /// leaves m_files null and is rescanned on each GetRecordCount call.
        /// </summary>
        public FileInfo[] GetFileList(string path, string search)
        {
            FileInfo[] fileArray = null;

            List<FileInfo> fileList = new List<FileInfo>();
            RecurseFolder(path, search, ref fileList);
            if (fileList.Count > 0)
                fileArray = fileList.ToArray();

            return fileArray;
        }

        /// <summary>
        /// Searches depth-first: a folder's own matches are added before any subfolder's.
        /// Exceptions from subfolders are swallowed, so an unreadable subfolder is skipped, while
        /// exceptions from the starting folder reach the caller.
        /// </summary>
        private void RecurseFolder(string path, string search, ref List<FileInfo> fileList)
        {
            // get files
            string[] fileNames = Directory.GetFiles(path, search);
            foreach (string fileName in fileNames)
            {
                FileInfo fileInfo = new FileInfo(fileName);
                fileList.Add(fileInfo);
            }

            // process sub directories
            string[] dirNames = Directory.GetDirectories(path);
            foreach (string dirName in dirNames)
            {
                try
                {
                    RecurseFolder(dirName, search, ref fileList);
                }
                catch
                { }
            }

        }
    }
}
