/*
 * Imports test results stored in a single .flwdata file through the IImporter interface, with the
 * RecDataTbl that CheckFile opens serving as shared state for every later call. CheckFile must run
 * first: it opens the table, turns away files that have no rows, and remembers the file name
 * without its extension for use as Folder1. ReadImportRecInfo then walks the rows by 1-based set
 * number to build catalog entries. ReadTestRecord moves to the one row named by a record key and
 * decodes its binary result into a platform-specific TestRecord. CloseImport releases the table,
 * while the queue and batch members do no work and report zero or OK.
 */
using System;
using System.IO;
using TesterInterfaceBase;
using Communication = TesterInterfaceBase.Communication;
using TesterInterfaceBase.Communication;
using TesterDsp;
using TesterCicada;
using TesterZenbedor;
using TesterBelrito;
using TesterArroyo;

namespace LinkWareData
{
    /// <summary>
    /// Each instance serves one file: Path is set, CheckFile opens it, and the table stays open
    /// until CloseImport.
    /// </summary>
    public class FlwdataImporter : IImporter
    {
        /// <summary>
        /// Full path of the .flwdata file; CheckFile is the only reader.
        /// </summary>
        string m_path;
        /// <summary>
        /// File name with the ".flwdata" text removed, set by CheckFile only when the table has
        /// rows, for example C:\data\job7.flwdata gives job7; Replace is case-sensitive, so
        /// JOB7.FLWDATA keeps its extension.
        /// </summary>
        string m_fileName;
        /// <summary>
        /// Table opened by CheckFile and closed by CloseImport; null before a successful open and
        /// after close.
        /// </summary>
        RecDataTbl m_recData;

        /// <summary>
        /// Setting Path opens nothing; CheckFile reads it later.
        /// </summary>
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        public FlwdataImporter()
        {
        }

        /// <summary>
        /// A file source has nothing to lock, so the call is ignored.
        /// </summary>
        public void LockScreen(bool locked)
        {
        }

        /// <summary>
        /// Returns true only when the file exists, opens with DbGood and holds at least one row.
        /// </summary>
        public bool CheckFile()
        {
            if (File.Exists(m_path))
            {
                m_recData = new RecDataTbl();
                // On a failed open the table is closed and dropped, so GetRecordCount reports 0
                // and CloseImport has nothing to release.
                if(m_recData.Open(m_path) != RecDataTbl.DbStat.DbGood)
                {
                    m_recData.Close();
                    m_recData = null;
                    return false;
                }
                // An opened but empty table stays in m_recData while the method returns false, and
                // m_fileName is not updated in that case.
                if (m_recData.RowCount > 0)
                {
                    m_fileName = System.IO.Path.GetFileName(m_path);
                    m_fileName = m_fileName.Replace(".flwdata", "");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives 0 when no table is held or it is no longer open, so loops over the count do
        /// nothing.
        /// </summary>
        public int GetRecordCount()
        {
            if (m_recData != null && m_recData.IsOpen)
                return m_recData.RowCount;
            return 0;
        }

        public RecordSourceType GetSourceType()
        {
            return RecordSourceType.File;
        }

        /// <summary>
        /// Builds one catalog entry per row. With includeSelectInfo false an entry needs only a
        /// successful Move; with it true the row's binary result must also yield metadata, which
        /// fills in date, media, lengths and status. Failing rows are reported one by one and left
        /// out, and DataError is returned only when rows existed and every one of them failed.
        /// </summary>
        public ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatelog, bool includeSelectInfo, TaskManager taskMgr)
        {
            using (Log.StartContext("Reading result summaries from RecDataTbl for the flwdata file"))
            {
                if (importRecCatelog == null)
                {
                    Err.DisplayInternalErrorLater("Null import rec catalog argument");
                    return ImportStatus.DataError;
                }

                // With no open table the count is 0, the loop is skipped, and OK is returned with
                // nothing added.
                int productCount = GetRecordCount();
                if (taskMgr != null)
                {
                    // Progress is sized at one step per row; IncrementProgress below runs for
                    // every row, good or bad.
                    taskMgr.StartingTask(productCount, 1);
                }

                bool goodInfo = false;
                bool badInfo = false;

                // Set numbers are 1-based and run from 1 to productCount, so a table with 3 rows
                // is read as sets 1, 2 and 3.
                for (int setNum = 1; setNum <= productCount; ++setNum)
                {
                    ImportRecInfo recInfo = new ImportRecInfo();

                    // The key is built from the set number and attached before the row is read; if
                    // Move fails its Platform keeps its initial value, which is what the error
                    // text then shows.
                    RecordAccessMemoryCard recAccessKey = new RecordAccessMemoryCard(setNum);
                    recInfo.RecAccessKey = recAccessKey;

                    if (null != taskMgr)
                    {
                        // Events are pumped before each row so a cancel can take effect; on cancel
                        // the method returns at once and entries already added stay in the
                        // catalog.
                        taskMgr.ProcessEvents();

                        if (taskMgr.Canceled == true)
                            return ImportStatus.Canceled;
                    }

                    bool recInfoOk = false;
                    // Stays empty when Move fails, so the error for that row names no cable.
                    string cableId = "";
                                                
                    //have the summary information in the recInfo record we just need to read it out
                    if (m_recData.Move(setNum))
                    {
                        // The stored platform number is cast straight to ResultPlatform; it
                        // selects the record type below and stays on the key for the error text.
                        recAccessKey.Platform = (ResultPlatform)m_recData.platformType;
                        RecordSummary summaryInfo = recInfo.GetSummaryInfo();
                        cableId = summaryInfo.CableID = m_recData.cableId;
                        // Every entry from one file is grouped under the file name.
                        summaryInfo.Folder1 = m_fileName;
                        
                        TestRecord testRecord = null;
                        // Record objects are created only when includeSelectInfo is true;
                        // otherwise testRecord stays null and the row counts as good without
                        // decoding. A platform value with no case also leaves it null, which
                        // counts as good when includeSelectInfo is false and as bad when it is
                        // true.
                        switch (recAccessKey.Platform)
                        {
                            case ResultPlatform.Mantis:
                            case ResultPlatform.Mantis2:
                                if (includeSelectInfo) //mantis
                                    testRecord = new TestRecordMantis();
                                break;
                            case ResultPlatform.Dtx:
                                if (includeSelectInfo) //DTX
                                    testRecord = new TestRecordDtx();
                                break;
                            case ResultPlatform.DspDyna:
                            case ResultPlatform.DspGranite:
                                if (includeSelectInfo)
                                {
                                    TestRecordDsp dspRec = new TestRecordDsp(); 
                                    // Both DSP values share TestRecordDsp, and the Granite variant
                                    // is flagged before the result is assigned.
                                    if (recAccessKey.Platform == ResultPlatform.DspGranite)
                                        dspRec.SetGraniteRec();
                                    testRecord = dspRec;
                                }
                                break;
                            case ResultPlatform.OptiFiber:
                                if (includeSelectInfo) //OptiFiber
                                    testRecord = new TestRecordOptiFiber();
                                break;
                            case ResultPlatform.Certifiber:
                                if (includeSelectInfo)//certifib
                                    testRecord = new TestRecordCertiFiber();
                                break;
                            case ResultPlatform.OmniScanner:
                                if (includeSelectInfo)
                                {
                                    TestRecordOmni omniRec = new TestRecordOmni(); //Omni

                                    // The Omni record type depends on the media read from the
                                    // row's binary result, so it is set before SerializedResult is
                                    // assigned.
                                    MediaType mediaType = TestRecordOmni.MediaTypeFromFile(m_recData.binRec1);
                                    omniRec.SetOmniRecTypeFromMediaType(mediaType);
                                    testRecord = omniRec;
                                }
                                break;
                            case ResultPlatform.PentaScanner:
                                if (includeSelectInfo)//Penta
                                    testRecord = new TestRecordPenta();
                                break;
                            case ResultPlatform.Simplifiber:
                                if (includeSelectInfo)//simpli
                                    testRecord = new TestRecordSimpliFiber();
                                break;
                            case ResultPlatform.SimplifiberPro:
                                if (includeSelectInfo)//SFPro
                                    testRecord = new TestRecordSFPro();
                                break;
                            case ResultPlatform.Fm150:
                                if (includeSelectInfo)//FM150
                                    testRecord = new TestRecordFM150();
                                break;
                            case ResultPlatform.MultiFiberPro:
                                if (includeSelectInfo)//MFPro
                                    testRecord = new TestRecordMFPro();
                                break;
                            case ResultPlatform.LinkIQ:
                            case ResultPlatform.LinkIQDuo:
                                if (includeSelectInfo)
                                    testRecord = new TestRecordArroyo();
                                break;
                        }
                        if (null != testRecord)
                        {
                            // Decoding runs by assigning the row's binary result and then asking
                            // for metadata; a null answer marks the row bad.
                            testRecord.SerializedResult = m_recData.binRec1;
                            RecordMetaData rmd = testRecord.GetMetaData();
                            if(null != rmd)
                            {
                                recInfoOk = true;
                                summaryInfo.TestDate = rmd.TestDate;
                                // Media is copied into the key as well as the summary.
                                recAccessKey.Media = summaryInfo.Media = rmd.Media;
                                summaryInfo.LengthMeters = rmd.LengthMeters;
                                summaryInfo.LengthFeet = rmd.LengthFeet;
                                summaryInfo.Status = rmd.Status;
                            }

                        }
                        else if(!includeSelectInfo)
                        {
                            recInfoOk = true;
                        }
                    }

                    if (null != taskMgr)
                    {
                        taskMgr.IncrementProgress();
                    }

                    // Only good rows reach the catalog.
                    if (recInfoOk)
                    {
                        goodInfo = true;
                        importRecCatelog.AddImportRecInfo(recInfo);
                    }
                    else
                    {
                        badInfo = true;
                        string errorStr = string.Format("Unable to load summary for platform {0} for record {1}", recAccessKey.Platform.ToString(), cableId);
                        Err.DisplayLater(ErrorID.ResultSummaryReadErr, ErrSeverity.NonFatal, cableId, errorStr);
                    }
                }

                // No bad rows gives OK; a mix of good and bad rows gives OK plus a non-fatal
                // ResultSummaryBad notice; all rows bad gives a warning and DataError.
                ImportStatus retVal = ImportStatus.OK;
                if (badInfo)
                {
                    if(goodInfo)
                    {
                        Err.DisplayLater(ErrorID.ResultSummaryBad, ErrSeverity.NonFatal, "");
                        retVal = ImportStatus.OK;
                    }
                    else
                    {
                        Err.DisplayLater(ErrorID.ResultSummaryReadAllErr, ErrSeverity.Warning, "");
                        retVal = ImportStatus.DataError;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Decodes the single row named by recordKey.RecordIndex into testRec and, unlike the
        /// catalog pass, always picks a record type for known platforms; recordSize and taskMgr are
        /// not used. Every path returns OK, so success shows through testRec and the queued errors
        /// rather than through the status.
        /// </summary>
        public ImportStatus ReadTestRecord(ref TestRecord testRec, RecordAccessKey recordKey, int recordSize, TaskManager taskMgr)
        {
            using (Log.StartContext("Reading test record from flwdata file"))
            {
                if (null == recordKey)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.NonFatal, "Null record key argument");
                    return TesterInterfaceBase.Communication.ImportStatus.OK;
                }

                // Cleared after the key check, so a failed Move or an unknown platform leaves it
                // null and triggers the error below.
                testRec = null;
                
                int setNum = recordKey.RecordIndex;
                // A failed Move queues no platform error; testRec stays null and the generic
                // failure below is reported instead.
                if (m_recData.Move(setNum))
                {
                    ResultPlatform platform = (ResultPlatform)m_recData.platformType;
                    switch (platform)
                    {
                        case ResultPlatform.Mantis:
                        case ResultPlatform.Mantis2:
                            testRec = new TestRecordMantis();
                            break;
                        case ResultPlatform.Dtx:
                            testRec = new TestRecordDtx();
                            break;
                        case ResultPlatform.DspDyna:
                        case ResultPlatform.DspGranite:
                            TestRecordDsp dspRec = new TestRecordDsp();
                            if (platform == ResultPlatform.DspGranite)
                                dspRec.SetGraniteRec();
                            testRec = dspRec;
                            break;
                        case ResultPlatform.OptiFiber:
                            testRec = new TestRecordOptiFiber();
                            break;
                        case ResultPlatform.Certifiber:
                            testRec = new TestRecordCertiFiber();
                            break;
                        case ResultPlatform.OmniScanner:
                            TestRecordOmni omniRec = new TestRecordOmni(); //Omni

                            MediaType mediaType = TestRecordOmni.MediaTypeFromFile(m_recData.binRec1);
                            omniRec.SetOmniRecTypeFromMediaType(mediaType);
                            testRec = omniRec;
                            break;
                        case ResultPlatform.PentaScanner:
                            testRec = new TestRecordPenta();
                            break;
                        case ResultPlatform.Simplifiber:
                            testRec = new TestRecordSimpliFiber();
                            break;
                        case ResultPlatform.SimplifiberPro:
                            testRec = new TestRecordSFPro();
                            break;
                        case ResultPlatform.Fm150:
                            testRec = new TestRecordFM150();
                            break;
                        case ResultPlatform.MultiFiberPro:
                            testRec = new TestRecordMFPro();
                            break;
                        case ResultPlatform.LinkIQ:
                        case ResultPlatform.LinkIQDuo:
                            testRec = new TestRecordArroyo();
                            break;
                        default:
                            // An unknown platform queues its own error, and the null check below
                            // then queues a second one.
                            Err.DisplayLater(ErrorID.ResultUnrecognizedFormat, ErrSeverity.NonFatal, m_recData.cableId, "Unrecognzied platform for file");
                            break;
                    }
                }
                if (null == testRec)
                {
                    Err.DisplayLater(ErrorID.ResultUnrecognizedFormat, ErrSeverity.NonFatal, "Failed to get result");
                    return TesterInterfaceBase.Communication.ImportStatus.OK;
                }

                // Same decode step as the catalog pass: assign the binary result, then ask for
                // metadata.
                testRec.SerializedResult = m_recData.binRec1;
                RecordMetaData rmd = testRec.GetMetaData();
                // On failure testRec still holds the constructed record with its serialized data.
                if (null == rmd)
                {
                    Err.DisplayLater(ErrorID.ResultMetaDataBad, ErrSeverity.NonFatal, "Unable to extract meta data from result file");
                    return TesterInterfaceBase.Communication.ImportStatus.OK;
                }

                //set the default site and project
                rmd.Site = rmd.Project = "";

                //set Folder1 to the file name
                if (!string.IsNullOrEmpty(m_fileName))
                {
                    // Site and Project were just cleared; Folder1 follows the file name as in the
                    // catalog summaries, and if CheckFile never set a name the metadata keeps its
                    // own Folder1.
                    rmd.Folder1 = m_fileName;
                }

                return TesterInterfaceBase.Communication.ImportStatus.OK;
            }
        }

        /// <summary>
        /// Reports no queued memory; QueueRecSize likewise reports 0.
        /// </summary>
        public int QueueMemSize()
        {
            return 0;
        }

        public int QueueRecSize()
        {
            return 0;
        }

        /// <summary>
        /// Nothing is batched; the call reports OK without reading.
        /// </summary>
        public ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TaskManager taskMgr)
        {
            return ImportStatus.OK;
        }

        /// <summary>
        /// Leaves the table open; only CloseImport releases it.
        /// </summary>
        public void FinishImport()
        {
            
        }

        /// <summary>
        /// If we have a file open close it up
        /// </summary>
        public void CloseImport()
        {
            // A second call finds null and does nothing, and once the table is closed
            // GetRecordCount returns 0.
            if (m_recData != null)
            {
                m_recData.Close();
                m_recData = null;
            }
        }
    }
}
