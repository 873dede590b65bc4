/*
 * Imports test records from an importer into a record store, either every record or only the ones
 * the user picked from a catalog of record summaries. SetupToSelect or ImportAll first fills the
 * catalog from the importer. ImportLoop then calls ImportNext over and over: ImportNext reads each
 * record, pulling in a new queue batch when needed, and hands it to AddRecordToStore, which checks
 * for duplicates and stores the record. The importing mode, a held-back duplicate record and the
 * running counters are instance state shared by these calls, and a duplicate pauses the loop until
 * the UI chooses to skip or reimport. After the loop ends, the importer's finishing step runs on a
 * worker thread while UI events keep being processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TesterZenbedor;

namespace LinkWareData
{
	public class ImportManager
	{
		public IImporter                  m_importer;
		private IRecordStore                   m_recordStore;

		private Node606APath                   m_customLoc; // Custom record store import location.  NULL if none.

		private ImportRecInfoCatalog          m_recInfoCatalog; // Catalog of records to be imported, & selection info for each.

		private string                        m_cableIDBase = null; // Last imported cable ID.  Used to create batch cableID's.

		/// <summary>
		/// Reset by ImportAll and ImportSelected. ImportLoop switches it to AllRecsSkip or
		/// AllRecsReimport after a duplicate prompt, and AddRecordToStore only checks for
		/// duplicates in AllRecs, AllRecsSkip and SelectedRecs.
		/// </summary>
		private ImportingMode                 m_mode = 0;                       // Whether we are importing all, or only selected ones..

		/// <summary>
		/// The three counters are reset only in the constructor, so they keep adding up across
		/// several import runs on the same instance.
		/// </summary>
		private int                           m_recordsImported = 0;
		private int                           m_duplicatesSkipped = 0;
		private int                           m_recordImportErrors = 0;
		/// <summary>
		/// Holds the record AddRecordToStore reported as DuplicateFound. The next ImportNext uses
		/// it instead of reading a new record, so the user's skip or reimport choice applies to
		/// that same record.
		/// </summary>
		private TestRecord                    m_duplicateTestRec = null;
		/// <summary>
		/// Cleared only in the constructor and SetupToSelect. ImportLoop reads it only after a
		/// record succeeds or is skipped as a duplicate.
		/// </summary>
		private bool                          m_canceled = false;

		/// <summary>
		/// Non-null only while SetupToSelect's summary read runs. Outside that window, Cancel only
		/// sets m_canceled.
		/// </summary>
		private TaskManager                   m_currentTaskMgr = null;  // TaskMgr for the current task, used for cancelations.

		private IImportUI                     m_uiInterface = null;

		public ImportManager( IImporter importer, IRecordStore recStore )
		{
			m_importer = importer;
			m_recordStore = recStore;
			m_customLoc = null;
			m_recInfoCatalog = new ImportRecInfoCatalog( );
			m_mode = ImportingMode.SelectedRecs;
			m_recordsImported = 0;
			m_recordImportErrors = 0;
			m_duplicatesSkipped = 0;
			m_currentTaskMgr = null;
			m_canceled = false;
		}

		public ImportRecInfoCatalog RecordCatalog
		{
			get
			{
				return m_recInfoCatalog;
			}
		}
		public int RecordCount
		{
			get
			{
				return m_importer.GetRecordCount();
			}
		}

		public void SetUiInterface( IImportUI uiInterface )
		{
			m_uiInterface = uiInterface;
		}
		public RecordSourceType SourceType
		{
			get
			{
				if ( m_importer == null )
					return RecordSourceType.NotSet;
				return m_importer.GetSourceType();
			}
		}
		public IRootNode606A RecordStore606AHierarchy
		{
			get
			{
				return m_recordStore.Get606ATree();
			}
		}
		public Node606APath DefaultLocation
		{
			get
			{
				return m_recordStore.GetDefaultImportLocation();
			}
		}
		public Node606APath CustomLocation
		{
			get
			{
				return m_customLoc;
			}
			set
			{
				m_customLoc = value; // User-selected custom import location.
			}
		}
		public int RecordsImportedCount
		{
			get
			{
				return m_recordsImported;
			}
		}
		public int DuplicatesSkippedCount
		{
			get
			{
				return m_duplicatesSkipped;
			}
		}
		public int RecordImportErrorsCount
		{
			get
			{
				return m_recordImportErrors;
			}
		}

		public string CableIDBase
		{
			get
			{
				return m_cableIDBase;
			}
			set
			{
				m_cableIDBase = value;
			}
		}
		public void Cancel( )
		{
			m_canceled = true;
			if ( m_currentTaskMgr != null )
				m_currentTaskMgr.Canceled = true;
		}

		/// <summary>
		/// Does nothing when no summary read is in progress.
		/// </summary>
		public void CheckTaskMgr( )
		{
			if ( m_currentTaskMgr != null )
				m_currentTaskMgr.CheckTempProgress( );
		}

		/// <summary>
		/// Reads summaries for every record into a cleared catalog, passing false where
		/// SetupToSelect passes true. A failed read is shown with fatal errors raised to
		/// FatalNoRetry, and the import still goes ahead unless the user answers Abort.
		/// </summary>
		public ImportStatus ImportAll( List<string> newCableIDs = null )
		{
			using ( Log.StartContext( "Import Mgr importing all records" ) )
			{
				if ( m_importer == null )
				{
					Err.Display( Error.InternalError( ), "Importer is not set" );
					return ImportStatus.Abort;
				}
				m_mode = ImportingMode.AllRecs;
				m_recInfoCatalog.Clear();
				ImportStatus retVal = m_importer.ReadImportRecInfo( m_recInfoCatalog, false, GetTaskManager( ) );
				if ( retVal == ImportStatus.Abort || retVal == ImportStatus.DataError )
				{
					Error error = Err.GetLastError( );
					if ( error != null && error.IsFatal( ) )
					{
						error.Severity = ErrSeverity.FatalNoRetry;
					}
					var response = Err.Display( error, "" );
					if ( response == ErrResponse.Abort )
						return retVal;
				}
				// New IDs are written into the catalog's access keys before ImportLoop reads any
				// record.
				if ( newCableIDs != null && AllowUpdateCableIDs( ) )
					UpdateCableIds( newCableIDs, m_recInfoCatalog );
				// The progress total is the importer's record count, not the number of catalog
				// entries.
				retVal = ImportLoop( m_importer.GetRecordCount( ) );
				// Experiment to give windows time to let unsaved memory get into queue before proceeding to close connection.
				for ( int i = 0; i < 5; i++ )
				{
					System.Windows.Forms.Application.DoEvents( );
					TaskManager.Delay( 200 );
				}
				return retVal;
			}
		}

		/// <summary>
		/// Does not reread summaries, so SetupToSelect must already have filled the catalog and the
		/// user must have marked the selections.
		/// </summary>
		public ImportStatus ImportSelected()
		{
			m_mode = ImportingMode.SelectedRecs;
			return ImportLoop( m_recInfoCatalog.SelectedRecordCount );
		}

		public ImportStatus SetupToSelect( )
		{
			using ( Log.StartContext( "ImportManager: Reading record summaries" ) )
			{
				if ( m_importer == null )
				{
					Log.ErrMsg( "Null importer" );
					return ImportStatus.Abort;
				}
				m_canceled = false;
				m_currentTaskMgr = GetTaskManager( );
				m_recInfoCatalog.Clear( );

				// On Abort or DataError with no recorded error, an InternalError is queued so that
				// DisplayLastError has something to show.
				ImportStatus retVal = m_importer.ReadImportRecInfo( m_recInfoCatalog, true, m_currentTaskMgr );
				// Cleared as soon as the read ends, so a later Cancel no longer reaches this
				// finished task.
				m_currentTaskMgr = null;
				if ( retVal == ImportStatus.Canceled )
					return retVal;
				if ( retVal == ImportStatus.Abort || retVal == ImportStatus.DataError )
				{
					Error error = Err.GetLastError( );
					if ( error == null )
					{
						error = Error.InternalError( );
						Err.DisplayLater( error, "" );
					}
					if ( error.IsFatal( ) )
					{
						error.Severity = ErrSeverity.FatalNoRetry;
					}
					var response = Err.DisplayLastError( );
					if ( response == ErrResponse.Abort )
						return ImportStatus.Abort;
				}
				// These duplicate flags are trusted later by AddRecordToStore, which then skips
				// its own IsDuplicate check. A cancelled read returns before reaching this point.
				foreach ( ImportRecInfo record in m_recInfoCatalog )
				{
					if ( m_recordStore.IsDuplicate( record ) )
						record.Duplicate = true;
				}
				return ImportStatus.OK;
			}
		}

		/// <summary>
		/// The inner loop keeps going while results are OK, DuplicateSkipped or DataError; any
		/// other status drops through to the switch. Example: records 1 and 2 import OK and record
		/// 3 is a duplicate, so DuplicateFound leaves the inner loop. The switch sets the mode from
		/// the user's choice and calls ImportNext, which replays record 3, and an OK or
		/// DuplicateSkipped result re-enters the inner loop.
		/// </summary>
		private ImportStatus ImportLoop( int recCount )
		{
			ImportStatus retVal = ImportStatus.OK;
			int recNum = 0;
			bool importing = true;
			while ( importing )
			{
				while ( retVal == ImportStatus.OK || retVal == ImportStatus.DuplicateSkipped || retVal == ImportStatus.DataError )
				{
					if ( m_uiInterface != null )
					{
						m_uiInterface.DisplayCounts( m_recordsImported, m_duplicatesSkipped, m_recordImportErrors, recCount );
						m_uiInterface.UpdateMajorProgress( recNum, recCount, "" );
					}
					retVal = ImportNext( );
					recNum++;
					if ( retVal == ImportStatus.DataError ) // Error
					{
						// An Abort response becomes Done and ends the run; any other response
						// moves on to the next record.
						var response = Err.DisplayLastError( );
						if ( response == ErrResponse.Abort )
							retVal = ImportStatus.Done;
					}
					else // Success or duplicate
					{
						if ( m_uiInterface != null )
							m_uiInterface.ProcessUIEvents( );
						if ( m_canceled )
							retVal = ImportStatus.Canceled;
					}
				}
				switch ( retVal )
				{
					case ImportStatus.Done:
					case ImportStatus.Canceled:
						importing = false;
						break;
					// AddRecordToStore returns DuplicateFound only in AllRecs or SelectedRecs
					// mode, so after this switch the user is asked at most once per run.
					case ImportStatus.DuplicateFound:
						if ( m_uiInterface != null && m_uiInterface.SkipDuplicates( ) )
							m_mode = ImportingMode.AllRecsSkip;
						else
							m_mode = ImportingMode.AllRecsReimport;
						retVal = ImportNext( );
						break;
					case ImportStatus.QueueEmpty:
					case ImportStatus.Abort:
						Err.DisplayLastError( );
						importing = false;
						break;
				}
			}
			// The importer goes through a static field because the worker is static. This thread
			// polls every 200 ms and processes UI events until FinishImport returns.
			s_importer = m_importer;
			Thread thread = new Thread( FinishImportWorker );
			thread.Start( );
			while ( thread.IsAlive )
			{
				Thread.Sleep( 200 );
				if ( m_uiInterface != null )
				{
					m_uiInterface.ProcessUIEvents( );
				}
			}
			return retVal;
		}
		private static IImporter s_importer = null;
		private static void FinishImportWorker( )
		{
			if ( s_importer != null )
			{
				// Wait for beta-D (Arroyo) reboot if needed.
				s_importer.FinishImport( );
			}
		}

		/// <summary>
		/// Either replays the held-back duplicate, or takes the next catalog entry for the current
		/// mode and reads it from the importer's queue. Done is returned when no entry or batch is
		/// left. On failure, only DataError is counted, the UI is shown the current entry's cable
		/// ID, and the store is not touched.
		/// </summary>
		private ImportStatus ImportNext( )
		{
			TestRecord testRec = null;
			if ( m_duplicateTestRec != null )
			{
				testRec = m_duplicateTestRec;
				m_duplicateTestRec = null;
			}
			else
			{
				ImportRecInfo recInfo = m_recInfoCatalog.GetNextRecImpInfo( m_mode );
				if ( recInfo == null )
					return ImportStatus.Done;
				TaskManager subtaskMgr = GetSubtaskManager( );

				ImportStatus retVal = m_importer.ReadTestRecord( ref testRec, recInfo.RecAccessKey, recInfo.RecordSize, subtaskMgr );
				// Now check if this record is in the nex queue batch...
				if ( retVal == ImportStatus.QueueEmpty ) // No record found in queue batch.  Read another batch.
				{
					// The batch is sized by the importer's queue memory and record limits, and the
					// record is read once more after the batch loads.
					ImportRecordBatchDefn batchDefn = m_recInfoCatalog.GetNextBatch( m_importer.QueueMemSize( ), m_importer.QueueRecSize( ), m_mode );
					if ( batchDefn == null )
						return ImportStatus.Done;

					retVal = m_importer.ReadRecordBatch( batchDefn, subtaskMgr );
					if ( retVal == ImportStatus.OK )
						retVal = m_importer.ReadTestRecord( ref testRec, recInfo.RecAccessKey, recInfo.RecordSize, subtaskMgr );
				}
				if ( retVal != ImportStatus.OK )
				{
					if ( retVal == ImportStatus.DataError )
					{
						m_recordImportErrors++;
					}
					if ( m_uiInterface != null )
						m_uiInterface.ShowmessageBox(m_recInfoCatalog.GetCurrentImportRecInfo().CableID);
					return retVal;
				}
				// This is overwritten by AddRecordToStore once the store outcome is known.
				recInfo.Status = retVal;
			}
			var status = AddRecordToStore( testRec );
			return status;
		}
		/// <summary>
		/// Outcomes from the store: Abort keeps the store's error without counting it. DataError is
		/// counted and records VersionTooNew or the store's error. Canceled changes nothing. Any
		/// other status counts as imported and marks the entry OK.
		/// </summary>
		private ImportStatus AddRecordToStore( TestRecord testRec )
		{
			ImportStatus retVal = ImportStatus.NotSet;
			ImportRecInfo importInfo = m_recInfoCatalog.GetCurrentImportRecInfo( );
			if ( testRec == null || importInfo == null )
			{
				Log.ErrMsg( "Null recImportInfo" );
				m_recordImportErrors++;
				return ImportStatus.DataError;
			}
			// Fills in the platform from the record's metadata when the catalog entry lacks it.
			if ( importInfo.Platform == ResultPlatform.NotSet )
				importInfo.Platform = ( (RecordSummary)testRec.GetMetaData() ).Platform;

			if ( m_mode == ImportingMode.AllRecs || m_mode == ImportingMode.AllRecsSkip || m_mode == ImportingMode.SelectedRecs )
			{
				if ( importInfo.Duplicate == false ) // Not already known to be a dup, may have been computed earlier...
				{
					// Summary info is filled from metadata first, so IsDuplicate has data to
					// compare.
					if ( importInfo.IsSummaryInfoSet( ) == false )
						importInfo.SetSummaryInfo( (RecordSummary)testRec.GetMetaData( ) );
					importInfo.Duplicate = m_recordStore.IsDuplicate( importInfo );
				}
				if ( importInfo.Duplicate )
				{
					if ( m_mode == ImportingMode.AllRecs || m_mode == ImportingMode.SelectedRecs ) // Pause to let user decide what to do.
					{
						// Counters are left unchanged here; ImportLoop asks the user and then
						// replays this record.
						m_duplicateTestRec = testRec;
						return ImportStatus.DuplicateFound;
					}
					else // eSkipDup
					{
						m_duplicatesSkipped++;
						retVal = ImportStatus.DuplicateSkipped;
						importInfo.Status = retVal;
						return retVal;
					}
				}
			}
			// In AllRecsReimport mode the duplicate block above is skipped, so duplicates are
			// added again.
			retVal = m_recordStore.AddRecord( testRec, m_customLoc );

			switch ( retVal )
			{
				case ImportStatus.Abort:
					importInfo.Error = m_recordStore.GetImportError( );
					break;
				case ImportStatus.DataError:
					m_recordImportErrors++;
					if (testRec.LastRecTooNew)
					{
						importInfo.Error = ImportError.VersionTooNew;
					}
					else
					{
						importInfo.Error = m_recordStore.GetImportError();
					}
					importInfo.Status = retVal;
					break;
				case ImportStatus.Canceled:
					break;
				default:
					m_recordsImported++;
					importInfo.Status = ImportStatus.OK;
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Builds a tree of the catalog and returns the path of the first child found while walking
		/// the root and its siblings. Returns null if no node has a child or the catalog is null.
		/// </summary>
		public Node606APath GetTopImport606APath( )
		{
			if ( m_recInfoCatalog != null )
			{
				Node606A node = m_recInfoCatalog.ConvertTo606ATree( "", true, m_customLoc );
				while ( node != null )
				{
					Node606A firstChild = node.FirstChild;
					if ( firstChild != null )
						return firstChild.GetPath( );
					node = node.NextSibling;
				}
			}
			return null;
		}

		public void InitConnection( )
		{
			if ( m_importer != null )
			{
				m_importer.LockScreen( true );
			}
		}

		/// <summary>
		/// Undoes the screen lock set by InitConnection before closing the import.
		/// </summary>
		public void CloseConnection( )
		{
			if ( m_importer != null )
			{
				m_importer.LockScreen( false );
				m_importer.CloseImport( );
			}
		}

		public bool AllowUpdateCableIDs( )
		{
			// Currently only Muler's Fiber Pro supports editing of cable IDs.
			return ( m_importer is MFProCom );
		}
		/// <summary>
		/// IDs are used in order, one for each catalog entry whose access key supports
		/// IUpdateAbleCableID; other entries do not use up an ID. Example: entries A (updatable), B
		/// (not) and C (updatable) with IDs [x, y] give A=x and C=y. The method stops once the IDs
		/// run out, and any extra IDs are ignored.
		/// </summary>
		private void UpdateCableIds( List<string> newCableIDs, ImportRecInfoCatalog recInfoCatalog )
		{
			int index = 0;
			foreach ( ImportRecInfo recInfo in recInfoCatalog )
			{
				if ( index >= newCableIDs.Count )
					return;
				IUpdateAbleCableID updateAble = recInfo.RecAccessKey as IUpdateAbleCableID;
				if ( updateAble != null )
				{
					updateAble.SetCableID( newCableIDs[index] );
					index++;
				}
			}
		}

		/// <summary>
		/// Reports to the UI's major progress and is used for whole-catalog tasks. Without a UI,
		/// the task manager reports nothing.
		/// </summary>
		TaskManager GetTaskManager()
		{
			TaskManager taskMgr = new TaskManager( );
			if ( m_uiInterface != null )
			{
				taskMgr.SetUpdateProgressDelegate( new TaskManager.UpdateProgressDelegate( m_uiInterface.UpdateMajorProgress ) );
				taskMgr.SetProcessEventsDelegate( new TaskManager.ProcessUIEventsDelegate( m_uiInterface.ProcessUIEvents ) );
			}
			return taskMgr;
		}
		/// <summary>
		/// Same as GetTaskManager but reports to minor progress, and is used for each record and
		/// batch read.
		/// </summary>
		TaskManager GetSubtaskManager( )
		{
			TaskManager taskMgr = new TaskManager( );
			if ( m_uiInterface != null )
			{
				taskMgr.SetUpdateProgressDelegate( new TaskManager.UpdateProgressDelegate( m_uiInterface.UpdateMinorProgress ) );
				taskMgr.SetProcessEventsDelegate( new TaskManager.ProcessUIEventsDelegate( m_uiInterface.ProcessUIEvents ) );
			}
			return taskMgr;
		}
	}
}
