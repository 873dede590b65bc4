using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using static TesterInterfaceBase.Communication.WebService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace LinkWareData
{
	/// <summary>
	/// Pairs one BackgroundWorker with the record slot it fills. A slot is reused for the next
	/// download once its result has been handed to the caller.
	/// </summary>
	public class ReadTestRecWorkerThreadInfo
	{
		public BackgroundWorker Worker;
		public ReadTestRecordInfo RecordInfo;

		public ReadTestRecWorkerThreadInfo()
		{
			Worker = new BackgroundWorker();
			RecordInfo = new ReadTestRecordInfo();
		}
	}

	/// <summary>
	/// Written by the worker thread in DownloadResult_DoWork and read on the caller's thread only
	/// after Worker.IsBusy turns false. Do not read it while the worker is running.
	/// </summary>
	public class ReadTestRecordInfo
	{
		public TestRecord TestRec;
		public CloudResultKey RecordKey;
		/// <summary>
		/// Starts as the default ImportStatus. The worker sets it on each failure path and sets it
		/// to success only at the very end.
		/// </summary>
		public ImportStatus Status;
		public Error ErrorToDisplay;
		public string LogMessage;
		public Stopwatch Timer;
		/// <summary>
		/// StartTime and StopTime are both offsets in milliseconds on Timer. Timer is restarted
		/// only when the slot is first created, so for a reused slot the values keep growing from
		/// the first download.
		/// </summary>
		public long StartTime;
		public long StopTime;

		public ReadTestRecordInfo()
		{
			Status = default(ImportStatus);
			Timer = new Stopwatch();
		}

		public void Start()
		{
			StartTime = Timer.ElapsedMilliseconds;
		}
		public void Stop()
		{
			StopTime = Timer.ElapsedMilliseconds;
		}
		/// <summary>
		/// Only meaningful after Stop(). A failed download returns before Stop(), so StopTime keeps
		/// the value from the slot's previous download, and Elapsed can then be stale or negative.
		/// </summary>
		public long Elapsed
		{
			get { return StopTime - StartTime; }
		}

	}

	/// <summary>
	/// Collects the debug-mode timing for each phase of ReadTestRecord. One stopwatch is shared by
	/// all phases, so every Done* call must follow a StartTimer() or it will also count the time of
	/// the phase before it.
	/// </summary>
	public class CloudTimer
	{
		private long m_initialThreadLaunches;
		private long m_findWorkerThread;
		private long m_waitForThreadToFinish;
		private long m_startNewDownload;
		private long m_addResultToDb;

		private Stopwatch m_stopWatch;

		public CloudTimer()
		{
			m_stopWatch = new Stopwatch();
		}

		public void StartTimer()
		{
			m_stopWatch.Restart();
		}
		/// <summary>
		/// Assigned rather than added, because the initial launch happens only once per import.
		/// </summary>
		public void DoneIntialThreadLaunches()
		{
			m_stopWatch.Stop();
			m_initialThreadLaunches = m_stopWatch.ElapsedMilliseconds;
		}
		public void DoneFindWorkerThread()
		{
			m_stopWatch.Stop();
			m_findWorkerThread += m_stopWatch.ElapsedMilliseconds;
		}
		public void DoneWaitForThreadToFinish()
		{
			m_stopWatch.Stop();
			m_waitForThreadToFinish += m_stopWatch.ElapsedMilliseconds;
		}
		public void DoneStartNewDownload()
		{
			m_stopWatch.Stop();
			m_startNewDownload += m_stopWatch.ElapsedMilliseconds;
		}
 
		/// <summary>
		/// Called at the top of ReadTestRecord. It measures the time since the previous call's
		/// final StartTimer(), which is the caller's own work, such as adding the last record to
		/// the database.
		/// </summary>
		public void DoneAddToDb()
		{
			m_stopWatch.Stop();
			m_addResultToDb += m_stopWatch.ElapsedMilliseconds;
		}


		public long InitialThreadLaunches { get { return m_initialThreadLaunches; } }
		public long FindWorkerThread { get { return m_findWorkerThread; } }
		public long WaitForThreadToFinish { get { return m_waitForThreadToFinish; } }
		public long StartNewDownload { get { return m_startNewDownload; } }
		public long AddToDb { get { return m_addResultToDb; } }
		
		/// <summary>
		/// Sum in milliseconds. Any time that falls between a Stop and the next StartTimer is not
		/// counted.
		/// </summary>
		public long Total 
		{
			get 
			{
				return InitialThreadLaunches + 
						FindWorkerThread + 
						WaitForThreadToFinish +
						StartNewDownload + 
						AddToDb;
			}
		}
	}


	/// <summary>
	/// This object talks to the LinkWare Cloud service to
	/// get us test results.  Does not talk to the Cloud 
	/// directly but instead makes use of the Cloud Import
	/// service to use as a facade.
	/// </summary>
	public class CloudResultImporter : IImporter
	{
		public class ProjDesc
		{
			public string ProjectName;
			public string ProjectID;
			public int RecordCount;
			public ProjDesc(string name, string id) 
			{ 
				ProjectName = name;  
				ProjectID = id; 
				RecordCount = 0;
			}
		}
		public delegate CloudResultSummary[] DownloadResultListDelegate(string projectID,
																		 ICloudService cloudImportSvc,
																		 ref ReturnCode rc,
																		 ref string logMessage);

		public delegate byte[] DownloadResultDelegate(string resultID,
														ICloudService cloudImportSvc,
														ref ReturnCode rc,
														ref string errorText,
														ref string logMessage);

		public delegate void DisplayDownloadingDelegate(bool show);

		/// <summary>
		/// Cached after the first successful summary download, so GetRecordCount and
		/// ReadImportRecInfo do not call the service again. A null value means it has not been
		/// downloaded yet or the download failed.
		/// </summary>
		private CloudResultSummary[] m_cloudSummaries;
		private List<ProjDesc> m_projects;
		private ImportRecInfoCatalog m_recInfoCatalog;
		/// <summary>
		/// Starts at -1 so that FindNextCatalogIndex begins its search at catalog entry 0. It only
		/// ever moves forward, and each selected entry is handed to exactly one download.
		/// </summary>
		private int m_nextCatalogIdxToImport;
		private ICloudService m_cloudImportSvc;
		private RecTbl m_recTbl;
		private List<CloudRecordUpdateInfo> m_cloudRecUpdateInfo;

		/// <summary>
		/// Created lazily on the first ReadTestRecord call. A slot is set to null once there is
		/// nothing left for it to download.
		/// </summary>
		private ReadTestRecWorkerThreadInfo[] m_workThreadInfo;
		private DownloadResultDelegate m_downloadResult;
		private DownloadResultListDelegate m_downloadResList;
		private DisplayDownloadingDelegate m_displayDownloading;

		CloudTimer m_cloudTimer;

		DebugFile m_debug;

		public CloudResultImporter(ICloudService cloudImportSvc,
									RecTbl recTbl,
									List<ProjDesc> projects,
									DownloadResultListDelegate dwnld_summs_dlgate,
									DownloadResultDelegate dwnld_dlgate,
									DisplayDownloadingDelegate displayDownload,
									bool debugMode)
		{
			m_projects = projects;
			m_cloudImportSvc = cloudImportSvc;
			m_recTbl = recTbl;
			m_cloudRecUpdateInfo = new List<CloudRecordUpdateInfo>();
			m_downloadResList = dwnld_summs_dlgate;
			m_downloadResult = dwnld_dlgate;
			m_displayDownloading = displayDownload;
			m_nextCatalogIdxToImport = -1;

			if (debugMode)
			{
				m_cloudTimer = new CloudTimer();
				m_debug = new DebugFile() ;
				m_debug.Open();
			}
		}

		/// <summary>
		/// In multi-select we need to report to the user what
		/// project(s) we are moving the results from
		/// </summary>
		public string ProjectName
		{
			get
			{
				string names = "";
				if (m_projects != null)
				{
					foreach (ProjDesc desc in m_projects)
					{
						if (desc != null && desc.RecordCount > 0)
						{
							if (names != "")
							{
								names += ", ";
							}
							names += desc.ProjectName;
						}
					}

					// Limits the text to 50 characters. 47 characters plus "..." gives exactly 50.
					if (names.Length > 50)
					{
						names = names.Substring(0,47) + "...";
					}
				}
				return names;
			}
		}

		/// <summary>
		/// For backward compatiblity with the way the cloud
		/// service does batches, we just import rec by rec,
		/// not really using batches
		/// </summary>
		/// <returns>0</returns>
		public int QueueMemSize()
		{
			return 0;
		}

		/// <summary>
		/// All TST file are imported whole, we don't queue parts
		/// of them.  Return 0 so the task manager won't expect it.
		/// </summary>
		/// <returns>0</returns>
		public int QueueRecSize()
		{
			return 0;
		}

		/// <summary>
		/// For backward compatiblity with the way the cloud service 
		/// does batches, we just import rec by rec, not really using 
		/// batches.  This SHOULD never get called since we don't
		/// tell taskmgr to expect anything, so it just returns the
		/// default status.
		/// </summary>
		public ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TaskManager taskMgr)
		{
			return default(ImportStatus);
		}

		/// <summary>
		/// This is a generic TST Importer interface method.  We have no
		/// resources to clean up.
		/// </summary>
		public void CloseImport()
		{
		}

		/// <summary>
		/// Writes the timing statistics to the debug file (debug mode only)
		/// and closes it.
		/// </summary>
		public void FinishImport()
		{
			if (m_debug != null)
			{
				m_debug.Write(" ");
				m_debug.Write("CloudTimer Stats:");
				m_debug.Write(string.Format("    Initial Thread Launching: {0}", m_cloudTimer.InitialThreadLaunches));
				m_debug.Write(string.Format("    Finding Worker Threads: {0}", m_cloudTimer.FindWorkerThread));
				m_debug.Write(string.Format("    Waiting For Threads To finish: {0}", m_cloudTimer.WaitForThreadToFinish));
				m_debug.Write(string.Format("    Starting New Download Threads: {0}", m_cloudTimer.StartNewDownload));
				m_debug.Write(string.Format("    Adding To Database: {0}", m_cloudTimer.AddToDb));

				// Converts milliseconds to seconds, rounded to the nearest second. For example,
				// 12,600 ms gives 12.6 + 0.5, which truncates to 13.
				int totalSeconds = (int) ((m_cloudTimer.Total / 1000.0f) + 0.5f);
				m_debug.Write(string.Format("Total seconds: {0}", totalSeconds));

				m_debug.Close();
				m_debug = null;
				// Nulling the timer turns every Debug* helper into a no-op from here on.
				m_cloudTimer = null;
			}
		}

		/// <summary>
		/// Screen locking is a hold over from the serial downloader, we have nothing
		/// to do on LinkWare Cloud
		/// </summary>
		/// <param name="locked"></param>
		public void LockScreen(bool locked)
		{
		}

		/// <summary>
		/// This method is called by the Task Manager to determine how many results
		/// there are to import from LinkWare Cloud.   Handles error conditions by
		/// making the Error singleton display the userMessage.  
		/// </summary>
		/// <returns>Number of results to import</returns>
		public int GetRecordCount()
		{
			// Reports the error only when this call did the download. On a later call with a
			// cached null, it just returns 0.
			TesterInterfaceBase.Communication.WebService.ReturnCode rc = default(ReturnCode);
			string logMessage = "";

			if (m_cloudSummaries == null)
			{
				m_cloudSummaries = DownloadSummaries(ref rc, ref logMessage);

				if (rc != ReturnCode.Success)
				{
					Err.DisplayLater(RtnCode2ErrorID(rc), ErrSeverity.NonFatal, logMessage);
				}
			}

			if (m_cloudSummaries == null)
			{
				return 0;
			}

			return m_cloudSummaries.Length;
		}

		/// <summary>
		/// Identifies this importer as the cloud importer.  Task manager uses this to display
		/// information to the user.
		/// </summary>
		/// <returns></returns>
		public RecordSourceType GetSourceType()
		{
			return RecordSourceType.Cloud;
		}

		/// <summary>
		/// Helper function used during ReadTestRecord processing to determine if
		/// there is a result in an existing worker thread (if so it has been downloaading results
		/// in the background while we process this one).
		/// </summary>
		/// <param name="recordKey">key to find</param>
		/// <returns>Index into arry where key is found, -1 if not found</returns>
		private int GetWorkerIndex(CloudResultKey recordKey)
		{
			// Slots already released at the end of the import are null and are skipped.
			for (int i = 0; i < m_workThreadInfo.Length; i++)
			{
				if (m_workThreadInfo[i] != null &&
					m_workThreadInfo[i].RecordInfo.RecordKey.IsSameAs(recordKey))
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Moves currCatalogIndex to the next selected entry after its current value. It returns
		/// false, leaving the index unchanged, when no selected entry remains.
		/// </summary>
		private bool FindNextCatalogIndex(ref int currCatalogIndex)
		{
			for (int i = currCatalogIndex + 1; i < m_recInfoCatalog.RecordCount; i++)
			{
				if (m_recInfoCatalog[i].Selected)
				{
					currCatalogIndex = i;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Reads a single test record from LinkWare Cloud ala similar methods in Cicada, MTT, etc
		/// </summary>
		/// <param name="testRec">OUT: Newly created record, null on failure</param>
		/// <param name="recordKey">Which rec to get data for</param>
		/// <param name="recordSize">(not used)</param>
		/// <param name="taskMgr">(not used)</param>
		/// <returns>success means successful import. Anything else doesn't get added to the task manager's list of imported records</returns>
		public ImportStatus ReadTestRecord(ref TestRecord testRec,
											RecordAccessKey recordKey,
											int recordSize,
											TaskManager taskMgr)
		{
			// log all activity associated with the thread context
			using (Log.StartContext("Downloading tst result from cloud"))
			{
				testRec = null;
				if (m_downloadResult == null)
				{
					Err.DisplayInternalErrorLater(ErrSeverity.NonFatal, "Null download result delegate");
					return ImportStatus.DataError;
				}

				if (recordKey == null || !(recordKey is CloudResultKey))
				{
					Err.DisplayInternalErrorLater(ErrSeverity.Warning, "Invalid record key");
					return ImportStatus.DataError;
				}

				if (m_recInfoCatalog == null)
				{
					Err.DisplayInternalErrorLater(ErrSeverity.NonFatal, "Trying to download a result before importing summaries");
					return ImportStatus.DataError;
				}

				// Closes the timing of the caller's work since the previous record. On the first
				// call nothing has been started yet, so the stopwatch holds zero.
				DebugAddToDbTime();




				CloudResultKey key = null;
				int workerThreadIndex = -1;

				// Our first time thru we launch worker threads to get us the TstRecords in bkgnd.
				// Until we hit our worker thread array size.
				if (m_workThreadInfo == null)
				{
					DebugStartTimer();

					// The very first call must ask for the first selected record. The i == 0 check
					// below enforces this. Later records are expected to be requested in catalog
					// order, because the prefetch runs at most 10 records ahead.
					int recordCount = m_recInfoCatalog.SelectedRecordCount;

					// fail if there's no records
					if (recordCount == 0)
					{
						return ImportStatus.Done;
					}

					int totalThreads = 10;
					// At most 10 downloads run at the same time. For example, 4 selected records
					// start 4 workers, and 25 selected records start 10.
					int threadsToStart = recordCount < totalThreads ? recordCount : totalThreads;

					m_workThreadInfo = new ReadTestRecWorkerThreadInfo[threadsToStart];

					for (int i = 0; i < m_workThreadInfo.Length; i++)
					{
						if (!FindNextCatalogIndex(ref m_nextCatalogIdxToImport))
						{
							return ImportStatus.Done;

						}
						key = m_recInfoCatalog[m_nextCatalogIdxToImport].RecAccessKey as CloudResultKey;
						if (key == null)
						{
							return ImportStatus.DataError;
						}

						if (i == 0 && !key.IsSameAs(recordKey as CloudResultKey))
						{
							Err.DisplayInternalErrorLater("First record not the one that was expected");
							return ImportStatus.DataError;
						}

						StartNewDownload(key, i);
					}

					DebugIntialThreadLaunchesTime();
					// The first record always goes to slot 0, the slot that was started for it.
					workerThreadIndex = 0;

				}
				else
				{
					DebugStartTimer();

					key = recordKey as CloudResultKey;

					// try to find the result in our existing queue of threads we maintain 
					// downloading TstRecords in the background ahead of us
					workerThreadIndex = GetWorkerIndex(key);

					DebugFindWorkerThreadTime();

					// shouldn't happen, but if we couldn't find a pre-downloaded record
					// we're kinda screwed.
					if (workerThreadIndex == -1)
					{
						Err.DisplayInternalErrorLater("Unable to find download info on requested result");
						return ImportStatus.DataError;
					}
				}


				DebugStartTimer();



				// get the download info for the result we are going to give back to the caller
				ReadTestRecWorkerThreadInfo info = m_workThreadInfo[workerThreadIndex];

				// block until we get it
                while (info.Worker.IsBusy)
                {
                    // Keeps the UI message loop running while this thread waits for the worker, so
                    // the window does not freeze. As a result, other UI events can run inside this
                    // call.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }

				DebugWaitForThreadDoneTime();




				// more abbreviated var name
				ReadTestRecordInfo recInfo = info.RecordInfo;

				testRec = recInfo.TestRec;
				// Taken now, as the next download below starts on this same slot and resets its status.
				ImportStatus status = recInfo.Status;
				// Any status other than OK is displayed. For a status other than DataError the slot
				// is then refilled, so the pipeline keeps moving past the bad record.
				if (recInfo.Status != ImportStatus.OK)
				{
					Err.DisplayLater(recInfo.ErrorToDisplay, recInfo.LogMessage);
					if (recInfo.Status == ImportStatus.DataError)
					{
						// A failure returns before any new download is started. This slot is left
						// idle, and later records that would have used it are not prefetched.
						return recInfo.Status;
					}
				}

				Debug(string.Format("Rec {0}", recordKey.RecordIndex));
				Debug(string.Format("    Start time (ms): {0}", recInfo.StartTime));
				Debug(string.Format("    Stop time (ms): {0},  Elapsed: {1}", recInfo.StopTime, recInfo.Elapsed));


				DebugStartTimer();


				// kick off another worker thread to keep the pipeline going
				if (FindNextCatalogIndex(ref m_nextCatalogIdxToImport))
				{
					key = m_recInfoCatalog[m_nextCatalogIdxToImport].RecAccessKey as CloudResultKey;
					if (key == null)
					{
						return ImportStatus.DataError;
					}

					// The slot just consumed is reused for the next selected record, so the number
					// of downloads in flight stays the same until the catalog runs out.
					StartNewDownload(key, workerThreadIndex);
				}

				// no more results to download, free the resources that were being held
				// by this thread
				else
				{
					// Once the catalog is exhausted each slot frees itself after its last result
					// is taken. The slot becomes null, and GetWorkerIndex then skips it.
					m_workThreadInfo[workerThreadIndex].Worker.Dispose();
					m_workThreadInfo[workerThreadIndex] = null;
				}

				DebugStartNewDownloadTime();

				DebugStartTimer();

				return status;
			}
		}

		/// <summary>
		/// A BackgroundWorker that owns this object will call this method as a separate
		/// thread to download an individual result.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DownloadResult_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a worker thread. It may touch only the recordInfo passed in and the
			// delegates and fields, which are not changed during the import.
			ReadTestRecordInfo recordInfo = e.Argument as ReadTestRecordInfo;
			if (recordInfo == null)
			{
				return;
			}

			CloudResultKey key = recordInfo.RecordKey;

			recordInfo.TestRec = null;
			recordInfo.Status = ImportStatus.DataError;
			recordInfo.ErrorToDisplay = new Error(ErrorID.InternalErr);
			recordInfo.LogMessage = "Unable to download result";

			recordInfo.Start();

			// attempt to download
			ReturnCode rc = default(ReturnCode);
			byte[] resBytes = null;
			const int maxAttempts = 2;
			// Only a connect error is retried, and only up to 2 attempts in total. If both
			// attempts hit a connect error, the loop ends with resBytes still null and the
			// download is reported as failed.
			for (int i = 1; i <= maxAttempts; i++)
			{
				string errorText = "";
				string logMessage = "";
				resBytes = m_downloadResult(key.ResultID, m_cloudImportSvc, ref rc, ref errorText, ref logMessage);

				// got it, or don't retry it
				if (resBytes != null ||
					rc == ReturnCode.Success)
				{
					break;
				}

				// problems seeing cloud service?  retry.  Anything
				// else fails.  Leave for loop after retries are done
				if (rc != ReturnCode.NoInternetConnection)
				{
					recordInfo.ErrorToDisplay = new Error(RtnCode2ErrorID(rc), ErrSeverity.NonFatal, "");
					recordInfo.LogMessage = logMessage;
					recordInfo.Status = ImportStatus.DataError;
					return;
				}
			}

			if (resBytes == null && rc == ReturnCode.NoInternetConnection)
			{
				recordInfo.ErrorToDisplay = new Error(RtnCode2ErrorID(rc), ErrSeverity.NonFatal, "");
				recordInfo.LogMessage = "";
				recordInfo.Status = ImportStatus.DataError;
				return;
			}

			// The platform is looked up by ResultIndex, which must be a position in
			// m_cloudSummaries. This call also runs GetRecordCount from the worker thread.
			recordInfo.TestRec = TestRecordFactory.CreateObject(GetPlatform(key.ResultIndex));
			if (recordInfo.TestRec == null)
			{
				recordInfo.ErrorToDisplay = new Error(ErrorID.ResultUnrecognizedFormat);
				recordInfo.LogMessage = "Unable to create test record from downloaded result";
				recordInfo.Status = ImportStatus.DataError;
				return;
			}

			recordInfo.TestRec.SerializedResult = resBytes;

			RecordMetaData meta = recordInfo.TestRec.GetMetaData();
			if (meta != null)
			{
				meta.Project = key.ProjName;
				meta.Site = key.SiteName;
				meta.CloudProjectID = key.ProjID;
				meta.CloudResultID = key.ResultID;
				meta.ModifiedDateOnCloud = key.Modified;
			}



			// if we get here, yay we got the result
			recordInfo.Status = ImportStatus.OK;
			recordInfo.Stop();
		}

		/// <summary>
		/// Generic TST Importer.  Get the summaries from LinkWare Cloud (call to web service)
		/// and convert them into entries in the ImportRecInfoCatalog.  
		/// </summary>
		/// <param name="importRecCatelog">OUT: filled with results from LinkWare Cloud</param>
		/// <param name="includeSelectInfo">if false, all records are selected</param>
		/// <param name="taskMgr">ignored</param>
		/// <returns>failure/success</returns>
		public ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatelog, bool includeSelectInfo, TaskManager taskMgr)
		{
			TesterInterfaceBase.Communication.WebService.ReturnCode rc = ReturnCode.Success;
			string logMessage = "";

			if (m_cloudSummaries == null)
			{
				m_cloudSummaries = DownloadSummaries(ref rc, ref logMessage);
			}
			// The catalog is kept even when the download fails. ReadTestRecord later checks only
			// that it is not null.
			m_recInfoCatalog = importRecCatelog;

           // A failure while m_cloudSummaries still holds an earlier array does not count as an
           // error here.
           if (rc != ReturnCode.Success && m_cloudSummaries == null)
            {
				Err.DisplayLater(RtnCode2ErrorID(rc), ErrSeverity.NonFatal, logMessage);
               	return ImportStatus.DataError;
            }

            if (importRecCatelog != null && m_cloudSummaries != null)
            {
                for (int index = 0; index < m_cloudSummaries.Length; ++index)
                {
					CloudResultKey recAccessKey = new CloudResultKey();
					// RecordIndex must match the position in m_cloudSummaries, because GetPlatform
					// and GetStatus index that array with it.
					recAccessKey.RecordIndex = index;
					recAccessKey.ResultID = m_cloudSummaries[index].ResultID;
					recAccessKey.Modified = m_cloudSummaries[index].ModifiedDate;
					recAccessKey.TstFileID = m_cloudSummaries[index].TstFileID;
					recAccessKey.ProjID = m_cloudSummaries[index].ProjectID;
					recAccessKey.ProjName = m_cloudSummaries[index].ProjectName;
					recAccessKey.SiteName = m_cloudSummaries[index].SiteName;


                    ImportRecInfo importRecInfo = new ImportRecInfo(new TesterInterfaceBase.RecordSummary
                    {
                        CableID = m_cloudSummaries[index].Name,
						Project = recAccessKey.ProjName,
                        Platform = GetPlatform(index),
                        Status = GetStatus(index),
                        LengthMeters = m_cloudSummaries[index].length_m,
                        LengthFeet = m_cloudSummaries[index].length_f,
						TestDate = m_cloudSummaries[index].Date,
                    });

                    importRecInfo.RecAccessKey = recAccessKey;

                    // When selection info is requested, Selected keeps its default value and is
                    // left for the user to set. Only selected entries are downloaded.
                    if (!includeSelectInfo)
                    {
                        importRecInfo.Selected = true;
                    }
                    importRecCatelog.AddImportRecInfo(importRecInfo);
                }
            }

			return ImportStatus.OK;
		}

		/// <summary>
		/// Spawns a new background thread to download an individual result.  This all
		/// happens on a background thread to speed up downloading.  We
		/// maintain an array of active background downloads.
		/// </summary>
		/// <param name="key">Which result to download</param>
		/// <param name="workerThreadIndex">Which slot in the download array we're gonna use.</param>
		/// <returns>success</returns>
		private bool StartNewDownload(CloudResultKey key, int workerThreadIndex)
		{
			int index = workerThreadIndex;
			if (key == null || 
				m_workThreadInfo == null ||
				index < 0 ||
				index >= m_workThreadInfo.Length)
			{
				return false;
			}

			// setup per thread data members to manage results from background threads
			ReadTestRecWorkerThreadInfo info;
			// An existing slot keeps its handler and Timer. Only a new slot subscribes DoWork, so
			// each worker has exactly one handler.
			if (m_workThreadInfo[index] != null)
			{
				info = m_workThreadInfo[index];
			}
			else
			{
				info = m_workThreadInfo[index] = new ReadTestRecWorkerThreadInfo();
				m_workThreadInfo[index].Worker.DoWork += new DoWorkEventHandler(DownloadResult_DoWork);
				m_workThreadInfo[index].RecordInfo.Timer.Restart();
			}
			info.RecordInfo.RecordKey = key;
			// RunWorkerAsync throws if the worker is still busy. Callers reuse a slot only after
			// waiting for IsBusy to turn false.
			info.Worker.RunWorkerAsync(info.RecordInfo);

			return true;
		}

		/// <summary>
		/// Private helper function for ReadImportRecInfo that determines what platform
		/// type we should record for the result in the ImportRecInfoCatalog
		/// </summary>
		/// <param name="i">index into array of downloaded summaries</param>
		/// <returns>mtt, cicada, etc</returns>
		private ResultPlatform GetPlatform(int i)
		{
			// GetRecordCount keeps this within m_cloudSummaries. If the summaries are still null,
			// it may trigger a download.
			if (i >= 0  &&
				i < GetRecordCount() && 
				m_cloudSummaries[i] != null)
			{
				return m_cloudSummaries[i].PlatformID;
			}

			return ResultPlatform.NotSet;
		}

		/// <summary>
		/// Private helper function for ReadImportRecInfo that determines what test 
		/// status we should record for the result in the ImportRecInfoCatalog
		/// </summary>
		/// <param name="i">index into array of downloaded summaries</param>
		/// <returns>Passed, failed, or aborted</returns>
		private ResultStatus GetStatus(int i)
		{
			if (i >= 0  &&
				i < GetRecordCount() &&
				m_cloudSummaries[i] != null)
			{
				return m_cloudSummaries[i].Status;
			}

			return ResultStatus.NotSet;
		}

		/// <summary>
		/// Calls cloud service to get a set of summaries.
		/// </summary>
		/// <param name="rc">OUT: success/failure with optional extra info</param>
		/// <param name="logMessage">OUT: optional string for logging</param>
		/// <returns>Array of summaries, null if failure occured talking to cloud</returns>
		private CloudResultSummary[] DownloadSummaries(
			ref ReturnCode rc,
			ref string logMessage)
		{
			// summaries can take a while to display, so let the 
			// screen know that we're busy doing work so they don't
			// yank the usb cord out
			if (m_displayDownloading != null)
			{
				m_displayDownloading(true);
			}

            List<CloudResultSummary> summaries = new List<CloudResultSummary>();

			// Stops at the first project that fails and returns null, so results already gathered
			// from earlier projects are dropped. The busy indicator is always turned off before
			// returning.
			foreach (ProjDesc desc in m_projects)
			{

				CloudResultSummary[] summs = DownloadSummaries(desc.ProjectID, 
																desc.ProjectName,
																ref rc, 
																ref logMessage);

				if (rc != ReturnCode.Success)
				{
					if (m_displayDownloading != null)
					{
						m_displayDownloading(false);
					}
					return null;
				}

				// RecordCount is set only for projects that yield results. ProjectName lists only
				// those projects.
				if (summs != null && summs.Length > 0)
				{
					summaries.AddRange(summs);
					desc.RecordCount = summs.Length;
				}
			}

			CloudResultSummary[] retVal = summaries.ToArray();

			if (m_displayDownloading != null)
			{
				m_displayDownloading(false);
			}

            return retVal;
		}

		/// <summary>
		/// Calls cloud service to get a set of summaries.
		/// </summary>
		/// <param name="projID">Identifies project to get summaries for</param>
		/// <param name="rc">OUT: success/failure with optional extra info</param>
		/// <param name="logMessage">OUT: optional string for logging</param>
		/// <returns>Array of summaries, null if no records or failure occured talking to cloud</returns>
		private CloudResultSummary[] DownloadSummaries(
			string projID, 
			string projName, 
			ref ReturnCode rc, 
			ref string logMessage)
		{
			// Reset for each project, so the update infos marked below belong only to projID.
			m_cloudRecUpdateInfo = new List<CloudRecordUpdateInfo>();

			rc = default(ReturnCode);
			logMessage = "";
			CloudResultSummary[] origSummaries = m_downloadResList != null ?
												 m_downloadResList(projID,
																	m_cloudImportSvc,
																	ref rc,
																	ref logMessage)
											:
												 null;

			// With no local table, all the summaries are returned unfiltered. A null result is not
			// a failure here; the caller judges failure from rc.
			if (origSummaries == null || origSummaries.Length == 0 || m_recTbl == null)
			{
				return origSummaries;
			}

			string siteName = "";

			// We use a special chararacter to indicate site name, test it out for existence
			if (projName.IndexOf("»") != -1)
			{
				string sep = "»";
				string[] segments = projName.Split(new string[] { sep }, StringSplitOptions.None);

				if (segments.Length > 1 && (!string.IsNullOrEmpty(segments[0]) && !string.IsNullOrEmpty(segments[1])))
				{
					projName = segments[0];
					siteName = segments[1];
				}
			}

			foreach (CloudResultSummary res in origSummaries)
			{
				if (res == null) continue;
				res.ProjectName = projName;
				res.SiteName = siteName;
				res.ProjectID = projID;
			}


			// get a dictionary that maps the cloud ids of the results to their
			// updated at times
			Dictionary<string, DateTime> localRecs = m_recTbl.FindCloudRecords(projID, "");
			Dictionary<string, CloudRecordCandidate> localCandidates = m_recTbl.FindCloudRecCandidates(projName);

			// With no local records at all, nothing can be a duplicate, so every result is
			// imported.
			if ((localRecs == null || localRecs.Count == 0) &&
				(localCandidates == null || localCandidates.Count == 0))
			{
				return origSummaries;
			}

			List<CloudResultSummary> filteredResults = new List<CloudResultSummary>();
			
			foreach (CloudResultSummary result in origSummaries)
			{
				if (result == null) continue;

				// A result is kept if it is not held locally, or if the cloud copy is newer. For
				// example, local updated_at 10:00 against cloud 10:05 is re-imported, while an
				// equal time is skipped.
				bool haveResult = false, resultIsNer = false;

				if (localRecs != null)
				{
					haveResult = localRecs.ContainsKey(result.ResultID);
					resultIsNer = haveResult ? LwDataDate.Compare(result.updated_at, localRecs[result.ResultID]) > 0 : false;
				}
				// Falls back to matching by cable name against local records not yet linked to the
				// cloud. A match is comparing test dates, not update times.
				if (!haveResult && localCandidates != null)
				{
					string candName = "NAME:" + result.Name;
					haveResult = localCandidates.ContainsKey(candName);
					DateTime candRecDate = haveResult ? localCandidates[candName].testDate : DateTime.MinValue;
					resultIsNer = haveResult ? LwDataDate.Compare(result.Date, candRecDate) > 0 : false;

					// Records the link between a local row and this cloud result whether or not it
					// will be re-imported. That way a later run matches it by result ID.
					if (haveResult && localCandidates[candName] != null)
					{
						var info = new CloudRecordUpdateInfo();
						info.rowID = localCandidates[candName].rowID;
						info.resultID = result.id;
						info.updated_at = result.updated_at;
						m_cloudRecUpdateInfo.Add(info);
					}
				}

				if (!haveResult || resultIsNer)
				{
					filteredResults.Add(result);
				}
			}
			if (m_cloudRecUpdateInfo != null && m_cloudRecUpdateInfo.Count > 0 && m_recTbl != null)
			{
				m_recTbl.MarkRecordsAsDownloadedFromCloud(projID, m_cloudRecUpdateInfo);
			}
			// Returns null when nothing is new. DownloadSummaries treats null as zero results, not
			// as an error.
			if (filteredResults.Count == 0)
			{
				return null;
			}
			else if (filteredResults.Count == origSummaries.Length)
			{
				return origSummaries;
			}

			return filteredResults.ToArray();
		}

		/// <summary>
		/// Private Helper to convert Return codes from cloud service into 
		/// error ids for the Error Singleton to track
		/// </summary>
		/// <param name="rc">Return code from cloud service call</param>
		private ErrorID RtnCode2ErrorID(ReturnCode rc)
		{
			switch (rc)
			{
				case ReturnCode.TimedOut:
				case ReturnCode.ProblemWithService:
					return ErrorID.RemoteServiceProblem;
				case ReturnCode.ServiceNotAvailable:
					return ErrorID.RemSvcNotAvail;
				case ReturnCode.NoInternetConnection:
					return ErrorID.RemSvcNoInternet;
				case ReturnCode.ServiceNotFound:
					return ErrorID.RemSvcNotFound;
				case ReturnCode.UnauthorizedAcct:
					return ErrorID.RemSvcUnauthorized;
				default:
					return ErrorID.RemoteServiceProblem;
			}
		}

		#region IMPORTER Members
		#region Debug Members
		public void Debug(string line)
		{
			if (m_debug != null)
			{
				m_debug.Write(line);
			}
		}

		public void DebugStartTimer()
		{
			if (m_cloudTimer != null)
			{
				m_cloudTimer.StartTimer();
			}
		}
		public void DebugAddToDbTime()
		{
			if (m_cloudTimer != null)
			{
				m_cloudTimer.DoneAddToDb();
			}
		}
		public void DebugStartNewDownloadTime()
		{
			if (m_cloudTimer != null)
			{
				m_cloudTimer.DoneStartNewDownload();
			}
		}
		public void DebugIntialThreadLaunchesTime()
		{
			if (m_cloudTimer != null)
			{
				m_cloudTimer.DoneIntialThreadLaunches();
			}
		}
		public void DebugFindWorkerThreadTime()
		{
			if (m_cloudTimer != null)
			{
				m_cloudTimer.DoneFindWorkerThread();
			}
		}
		public void DebugWaitForThreadDoneTime()
		{
			if (m_cloudTimer != null)
			{
				m_cloudTimer.DoneWaitForThreadToFinish();
			}
		}
		#endregion

		#endregion
		#region Debug Class
		public class DebugFile
		{
			private const string DEBUG_FOLDER = @"\Selmetra Networks LinkWare Files";
			private const string DEBUG_FILE = "RemDownloadLog.txt";

			private bool m_open = false;
			private StreamWriter m_stream;   

			public void Open()
			{
				if (m_open)
				{
					return;
				}
				// folder where LinkWare stores its results
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				// The log goes into a subfolder of the user's Documents folder. If that path
				// cannot be found, no log is written.
				if (string.IsNullOrEmpty(folder))
				{
					return;
				}

				folder += DEBUG_FOLDER;

				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}

				folder += "\\" + DEBUG_FILE;
				try
				{
					// FileMode.Create truncates any earlier log, so each import starts a fresh
					// file.
					FileStream file = new FileStream(folder, FileMode.Create, FileAccess.Write);
					m_open = file.CanWrite;

					m_stream = new StreamWriter(file);
					m_stream.WriteLine("Log File for LinkWare Remote Download Debugging");
					m_stream.WriteLine();
					m_stream.WriteLine();
				}
				catch
				{
					m_open = false;
					m_stream = null;
				}
			}
			public void Write(string line)
			{
				if (m_open)
				{
					m_stream.WriteLine(line);
				}
			}

			public void Close()
			{
				if (m_open)
				{
					m_stream.Close();
					m_stream = null;
					m_open = false;
				}
			}
		}
		#endregion Debug Class
	}	// end CLASS CloudResultImporter

}
