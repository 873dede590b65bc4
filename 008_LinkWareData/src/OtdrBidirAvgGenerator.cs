/*
 * Finds fiber records whose OTDR results hold data from both ends but no bidirectional average,
 * and which are neither base records nor already bidir. It lets a user pick among them through
 * IRecordSelector, then builds an averaged reference record for each pick and adds it to the
 * database. The constructor prepares a sorted, filtered record table and a DatabaseManager.
 * FindRecordsToProcess fills m_bidirAvgInfo from that table. The selector methods map tree nodes
 * and listing positions onto that list, and ProcessSelectedRecords does the averaging. Each step
 * checks m_state first, so FindRecordsToProcess must succeed before ProcessSelectedRecords is
 * called.
 */
using System;
using System.Collections.Generic;
using TesterInterfaceBase;
using Communication = TesterInterfaceBase.Communication;

namespace LinkWareData
{

/// <summary>
/// One averaging candidate: its row in the filtered record table, its metadata, and the status and
/// error details produced when it is averaged.
/// </summary>
public class OtdrBidirAvgInfo : ProcessedRecordData
{
	public OtdrBidirAvgInfo(int row, RecordMetaData metaData) 
	{
		m_recTblRow = row; 
		m_metaData = metaData; 
		// Until averaging succeeds, the status is the source record's own status.
		m_newStatus = metaData.Status; 
		m_errorEnd = FiberEnd.None; 
	} 

	private int m_recTblRow; 
	public int RecTblRow
	{
		get { return m_recTblRow; }
	}

	private ResultStatus m_newStatus; 
	public ResultStatus Status
	{
		get { return m_newStatus; }
		set { m_newStatus = value; }
	}

	private ProcessedRecErr m_bidirAvgGenError; 
	public ProcessedRecErr BidirAvgGenError
	{
		get { return m_bidirAvgGenError; }
		// Any assignment, even null, sets m_failed.
		set 
		{ 
			m_bidirAvgGenError = value;
            m_failed = true; 
		}
	}

	private FiberEnd m_errorEnd; 
	public FiberEnd ErrorEnd
	{
		get { return m_errorEnd; }
		set { m_errorEnd = value;}
	}

	/// <summary>
	/// The raw cable ID is what the selector shows and sorts on; it is empty when there is no
	/// metadata.
	/// </summary>
	public override string FiberID
	{
		get 
		{ 
			if(m_metaData == null)
				return ""; 
			return m_metaData.RawCableID; 
		}
	}

	public override string FiberIDAugmented
	{
		get 
		{ 
			if(m_metaData == null)
				return ""; 
			return m_metaData.GetCableID(); 			
		}
	}

	public override Node606APath Location606
	{
		get 
		{ 
			if(m_metaData == null)
				return null; 
			return m_metaData.Node606APath; 
		}
	}

	/// <summary>
	/// Yields exactly one element, which is null when no error was recorded, so callers should
	/// check HasWarnings first.
	/// </summary>
	public override System.Collections.IEnumerable WarningIterator()
	{
        yield return (m_bidirAvgGenError != null ? m_bidirAvgGenError : null);
	}

	public override bool HasWarnings()
	{
		return m_bidirAvgGenError != null;
	}
}

public class OtdrBidirAvgGenerator : RecordProcessor, IRecordSelector
{
	public OtdrBidirAvgGenerator(LinkWareFile lwFile)
    {
		using (Log.StartContext("Constructing OTDR bidirection average generator"))
		{
			// On any of these early returns m_bidirAvgInfo stays null and m_dbMgr is not created.
			if (lwFile == null || lwFile.DbMgr == null || lwFile.DbMgr.Rec == null || lwFile.DbMgr.RecDataMgr == null)
			{
				Err.DisplayInternalErrorLater(ErrSeverity.FatalNoRetry, "missing database");
				m_state = State.Error;
				return;
			}

			// When the table's Sort string is exactly this filter, no candidates are gathered and
			// the generator reports Done.
			if (lwFile.DbMgr.Rec.Sort == "[Deleted] = 'YES'")
			{
				m_state = State.Done;
				return;
			}

			RecTbl fiberRecTbl = RecordProcessor.CreateSortedFilteredFiberRecTbl(lwFile.DbMgr.Rec);
			if (fiberRecTbl == null || fiberRecTbl.RowCount == 0)
			{
				// A null table is an error, while an empty one just means there is nothing to
				// average.
				m_state = (fiberRecTbl == null ? State.Error : State.NoRecs);
				return;
			}

			m_bidirAvgInfo = new List<OtdrBidirAvgInfo>();

			// Row numbers stored in each info refer to this filtered table, not the original one.
			m_dbMgr = new DatabaseManager(fiberRecTbl, lwFile.DbMgr.RecDataMgr, lwFile.DbMgr.T606);
		}
	}

    public override void FindRecordsToProcess(TaskManager taskMgr = null)
    {
		using (Log.StartContext("Searching for OTDR bidirectional records to average"))
		{
			string errorText = "";
			if (m_state != State.OK)
				errorText = "Otdr Bidir Avg Generator is in the wrong state";
			else if (m_dbMgr == null || m_dbMgr.Rec == null)
				errorText = "missing database";
			if (errorText != "")
			{
				Err.DisplayInternalErrorLater(errorText);
				m_state = State.Error;
				return;
			}

			m_state = State.OK;

			if (taskMgr == null)
				taskMgr = new TaskManager();

			// Progress counts every table row, including rows that are skipped.
			taskMgr.StartingTask(m_dbMgr.Rec.RowCount, step: 1);

			// Candidates are grouped by cable ID only across consecutive rows, so the sorted table
			// must keep rows of one cable together.
			var tempBidirAvgInfo = new List<OtdrBidirAvgInfo>(); // list that only contains non-base bidirs 
			BaseRecordFinder baseRecFinder = new BaseRecordFinder();
			RecordMetaData firstMetaData = null;

			// Table rows are addressed from 1 to RowCount.
			int row = 1;
			while (row <= m_dbMgr.Rec.RowCount)
			{
				// If Move fails the scan stops, but the group collected so far is still flushed
				// after the loop.
				if (!m_dbMgr.Rec.Move(row))
					break;

				RecordMetaData metaData = new RecordMetaData();
				m_dbMgr.Rec.LoadMetaData(metaData);

				ResultBrief resultBrief = metaData.Brief;

				if (resultBrief != null && resultBrief[TestID.OtdrEnd1] != null && resultBrief[TestID.OtdrEnd2] != null) // test result contains the fields required to do averaging
				{
					// Results carrying a first reference ID are skipped,
					// since their references point to the reverse-direction record, which has the
					// cable ID reversed and so never lands in the same cable group.
					if (resultBrief[TestID.OtdrBidirAvg] != null)
					{
						// don't add this fiber to the list of those that can be averaged because if it is not a base
						// record it is the A -> B avg recored with references to the original B->A record, which if found
						// will not be in the same fiber bundle due to the fact that the ID's will be reversed
					}
					else
					{
						// When the cable ID changes, the finished group is flushed. Only entries
						// that are neither base records of the group nor already bidir are kept.
						// The current record then starts the next group.
						if (firstMetaData == null) // first time through loop
						{
							firstMetaData = metaData;
						}
						else if (!metaData.IsSameCableID606A(firstMetaData)) // cable ID # changed signifying next cable
						{
							baseRecFinder.FindBidirAvgBaseRecords();

							foreach (OtdrBidirAvgInfo info in tempBidirAvgInfo)
							{
								if (!baseRecFinder.IsBaseRecord(info.RecTblRow) && !info.MetaData.Bidir)
									m_bidirAvgInfo.Add(info);   // remaining 
							}
							baseRecFinder = new BaseRecordFinder();
							tempBidirAvgInfo = new List<OtdrBidirAvgInfo>(); // start new ID #

							firstMetaData = metaData; // update ID
						}

						// Registering each row's test references lets the finder work out which
						// rows in the group serve as base records for others.
						baseRecFinder.Add(row, metaData.ResultTestReferences);
						tempBidirAvgInfo.Add(new OtdrBidirAvgInfo(row, metaData));
					}
				}
				row++;
				taskMgr.IncrementProgress();

				// The row is checked after it is incremented, so the UI is serviced and cancel is
				// polled as row reaches 10, 20, 30 and so on.
				if (row % 10 == 0)
				{
					taskMgr.ProcessEvents();

					if (taskMgr.Canceled)
					{
						m_state = State.Canceled;
						return;
					}
				}
			}

			taskMgr.ProcessEvents();

			if (taskMgr.Canceled)
			{
				m_state = State.Canceled;
				return;
			}

			// The loop only flushes a group when the cable ID changes, so the last group is
			// flushed here.
			if (tempBidirAvgInfo.Count > 0)
			{
				baseRecFinder.FindBidirAvgBaseRecords();

				foreach (OtdrBidirAvgInfo info in tempBidirAvgInfo)
				{
					if (!baseRecFinder.IsBaseRecord(info.RecTblRow) && !info.MetaData.Bidir)
					{
						m_bidirAvgInfo.Add(info);   // remaining 
					}
				}
			}

			// An empty result leaves the state NoRecs, so a later ProcessSelectedRecords call
			// reports the wrong state.
			if (m_bidirAvgInfo.Count == 0)
				m_state = State.NoRecs;
		}
    }

	public override int RecordCount
	{
        get { return m_bidirAvgInfo.Count; }
    }

	public override int SelectedCount
	{
		get 
		{ 
			int numSelected = 0;
			foreach(OtdrBidirAvgInfo info in m_bidirAvgInfo)
			{
				if(info.Selected)
					numSelected++; 
			}
			return numSelected; 
		}
	}


	/// <summary>
	/// Maps positions in the current listing to indices in m_bidirAvgInfo; it is null until
	/// UpdateRecordListing receives a node.
	/// </summary>
	private int[] m_sortedIndexArray = null;
    public override void SelectAll()
    {
		foreach(OtdrBidirAvgInfo info in m_bidirAvgInfo)
		{
			info.Selected = true;
		}
    }

	/// <summary>
	/// Remembered so that each new listing is sorted the same way as the last one.
	/// </summary>
	private int m_sortColumn = 0;
	private bool m_ascending = true; 

    public override void ProcessSelectedRecords(TaskManager taskMgr)
    {
		using(Log.StartContext("Averaging selected OTDR bidir records"))
		{
			string errorText = "";
			if (m_state != RecordProcessor.State.OK)
				errorText = "Otdr Bidir Avg Generator is in the wrong state";
			else if (m_dbMgr == null || m_dbMgr.Rec == null)
				errorText = "missing database";
			if (errorText != "")
			{
				Err.DisplayInternalErrorLater(errorText);
				m_state = RecordProcessor.State.Error;
				return;
			}

			int numSelected = SelectedCount;
			// With nothing selected the run ends as Done without touching the database.
			if (numSelected == 0)
			{
				m_state = RecordProcessor.State.Done;
				return;
			}

			if (taskMgr == null)
				taskMgr = new TaskManager();

			taskMgr.StartingTask(numSelected, step: 1);

			// Every record averaged in this run gets the same test date.
			var currentTime = DateTime.Now;
			foreach (OtdrBidirAvgInfo info in m_bidirAvgInfo)
			{
				if (info != null && info.Selected)
				{
					string cableID = info.MetaData != null ? info.MetaData.GetCableID() : "";

					TestRecord testRec = m_dbMgr.UpdateCurrentRecord(info.RecTblRow);
					if (testRec == null)
					{
						Log.ErrMsg(String.Format("Null TestRecord (unrecongized platform) for CableID {0}, RecTbl index {1}", cableID, info.RecTblRow));
						info.Error = new ProcessedRecErr(ErrorID.NotSet);
					}
					else
					{
						// The reference record is derived from the source, and the averaged test
						// is added to it. Its metadata status then becomes the info's status, even
						// if averaging fails.
						TestRecordMultiRefFiber avgRec = (TestRecordMultiRefFiber)testRec.CreateReferenceRecord();
						OtdrBidirAvgGenStatus projStatus = avgRec.AddOtdrBidirAvgTest();
						RecordMetaData avgMetaData = avgRec.GetMetaData();
						if (avgMetaData != null)
						{
							avgMetaData.TestDate = currentTime;
							info.Status = avgMetaData.Status;
						}

						// A failed average is never added to the database. A specific error is
						// stored together with OtdrBidirAvgFailed, and the fiber end is kept when
						// it is known.
						if (projStatus.ErrorIsSet)
						{
							Log.ErrMsg(String.Format("CableID {0}, RecTbl index {1}: Failed to average", cableID, info.RecTblRow));
							if (projStatus.SpecificErrorIsSet)
								info.BidirAvgGenError = new ProcessedRecErr(projStatus.Error, ErrorID.OtdrBidirAvgFailed);
							else
								info.BidirAvgGenError = new ProcessedRecErr(projStatus.Error);
							if (projStatus.End != FiberEnd.None)
								info.ErrorEnd = projStatus.End;
						}
						else
						{
							// ProcessError aborts the whole run in the Error state. Any other
							// failed import records the last error on the info, and processing
							// moves on to the next record.
							var importStatus = m_dbMgr.AddRecord(avgRec, null);
							if (importStatus == Communication.ImportStatus.OK)
							{
								m_modified = true;
							}
							else
							{
								Error lastError = Err.GetLastError();
								info.Error = new ProcessedRecErr(lastError.ID);
								if (importStatus == Communication.ImportStatus.ProcessError)
								{
									Log.ErrMsg("Database failed");
									m_state = State.Error;
									return;
								}
								Log.ErrMsg(String.Format("Failed to add bidi avg rec to database for cable id {0}, recTbl index {1}", cableID, info.RecTblRow));
							}
						}
					}

					// The error callback runs for every processed entry, whether it failed or not.
					// A true return cancels the run, and this entry is then not marked Processed.
					if (m_handleErrors != null)
					{
						var response = m_handleErrors(info);
						if (response)
						{
							// cancel
							m_state = State.Canceled;
							return;
						}
					}

					// GetProcessedData only returns entries that got this far.
					info.Processed = true;
					taskMgr.ProcessEvents();

					if (taskMgr.Canceled)
					{
						m_state = State.Canceled;
						return;
					}

					taskMgr.IncrementProgress();
					if (m_handleProgressUpdate != null)
						m_handleProgressUpdate(info);
				}
			}
		}
    }

	/// <summary>
	/// Closes the filtered record table if it is still open.
	/// </summary>
	public void Dispose()
	{
		if(m_dbMgr != null && m_dbMgr.Rec != null && m_dbMgr.Rec.IsOpen)
			m_dbMgr.Rec.Close(); 
	}

	/// <summary>
	/// Returns selected, processed entries in candidate order, including ones that failed.
	/// </summary>
	public List<OtdrBidirAvgInfo> GetProcessedData()
	{
		var processedData = new List<OtdrBidirAvgInfo>(m_bidirAvgInfo.Count);
		foreach (OtdrBidirAvgInfo info in m_bidirAvgInfo)
		{
			if (info != null && info.Selected && info.Processed)
				processedData.Add(info);
		}
		return processedData;
	}

	// --- IRecordSelector methods ---

	public override IRecordSelector GetRecordSelector()
	{
		return this; // this class also manages data for the selector
	}

	string IRecordSelector.TitleBarText()
	{
		if (String.IsNullOrEmpty(RecordSelectTitleText))
			return ""; // default to empty string if empty or null value
		return RecordSelectTitleText; // "Select OTDR Bidirectional Records To Average"; 
	}

	string IRecordSelector.OkButtonText()
	{
		if (String.IsNullOrEmpty(RecordSelectMergeBtnText))
			return ""; // default to empty string if empty or null value
		return RecordSelectMergeBtnText; // "Average Selected Records"; 
	}

	List<string> IRecordSelector.GetColumnNames()
	{
		var columnNames = new List<string>(1);
		var columnName = (!String.IsNullOrEmpty(RecordSelectCableIDText) ? RecordSelectCableIDText : "Cable ID"); // fallback to a default if none provided
		columnNames.Add(columnName);
		return columnNames;
	}

	/// <summary>
	/// The tree's record IDs are indices into m_bidirAvgInfo. Each path's Root is set to
	/// RecordSelectAllFiberIDText before it is added, so that every path meets under the single
	/// root node.
	/// </summary>
	Node606A IRecordSelector.GetRootNode()
	{
		var rootNode = new Node606A(new Node606AID(Node606ALevel.Root, RecordSelectAllFiberIDText));

		IRootNode606A rootNode606A = rootNode; // just using it as a pattern for creating the nodes
		if (m_bidirAvgInfo != null)
		{
			for (int i = 0; i < m_bidirAvgInfo.Count; ++i)
			{
				if (m_bidirAvgInfo[i] != null)
				{
					Node606APath nodePath = m_bidirAvgInfo[i].Location606;
					if (nodePath != null)
					{
						nodePath.Root = RecordSelectAllFiberIDText;
						Node606A foundNode = rootNode606A.AddNode(nodePath);
						foundNode?.AddRecordID(i, true); // add record having this path
					}
				}
			}
		}
		return rootNode;
	}

	/// <summary>
	/// Only column 0 exists. Any other column, an unknown row, or a missing listing yields a new
	/// blank object instead of null.
	/// </summary>
	object IRecordSelector.GetCellValue(int rowIndex, int colIndex)
	{
		if (m_sortedIndexArray != null && rowIndex >= 0 && rowIndex < m_sortedIndexArray.Length)
		{
			OtdrBidirAvgInfo info = m_bidirAvgInfo[m_sortedIndexArray[rowIndex]];
			if (info != null && colIndex == 0) // only one column required
			{
				return info.FiberID;
			}
		}
		return new Object();
	}

	void IRecordSelector.UpdateRecordListing(Node606A selectedNode)
	{
		// A null node clears the listing; otherwise the node's record IDs are copied and re-sorted
		// using the remembered settings.
		m_sortedIndexArray = selectedNode?.RecordList.ToArray();
		if (m_sortedIndexArray == null)
			return;

		if (m_sortedIndexArray != null)
			((IRecordSelector)this).SortRecordListing(m_sortColumn, m_ascending); // sort the node's list of record ID's
	}

	int IRecordSelector.GetRecordListingCount()
	{
		return (m_sortedIndexArray != null ? m_sortedIndexArray.Length : 0);
	}

	/// <summary>
	/// The node's RecordList already holds indices into m_bidirAvgInfo, so no listing mapping is
	/// needed; out-of-range or null entries are skipped.
	/// </summary>
	void IRecordSelector.SelectAllRecordsOfNode(Node606A dataNode, bool selected)
	{
		if (dataNode == null || dataNode.RecordList == null || dataNode.RecordList.Count == 0)
			return;

		// these are the infoRecIdx of the records
		foreach (var infoRecIdx in dataNode.RecordList) // sorted indices of the records to select
		{
			if(infoRecIdx >= 0 && infoRecIdx < m_bidirAvgInfo.Count && m_bidirAvgInfo[infoRecIdx] != null)
				m_bidirAvgInfo[infoRecIdx].Selected = selected;
		}
	}

	/// <summary>
	/// Always returns true, even when the index is out of range and nothing changes.
	/// </summary>
	bool IRecordSelector.SelectRecord(int sortedListIndex, bool selected)
	{
		if (m_sortedIndexArray != null && sortedListIndex >= 0 && sortedListIndex < m_sortedIndexArray.Length)
		{
			int recIdx = m_sortedIndexArray[sortedListIndex];
			if (recIdx >= 0 && recIdx < m_bidirAvgInfo.Count)
				m_bidirAvgInfo[recIdx].Selected = selected;
		}
		return true;
	}

	bool IRecordSelector.IsSelected(int sortedListIndex)
	{
		if (m_sortedIndexArray != null && sortedListIndex >= 0 && sortedListIndex < m_sortedIndexArray.Length)
		{
			int recIdx = m_sortedIndexArray[sortedListIndex];
			if (recIdx >= 0 && recIdx < m_bidirAvgInfo.Count)
				return m_bidirAvgInfo[recIdx].Selected;
		}
		return false;
	}

	int IRecordSelector.TotalSelectedCount
	{
		get
		{
			if(m_bidirAvgInfo == null)
				return 0;

			int count = 0;
			for(int i=0; i<m_bidirAvgInfo.Count; i++)
			{
				if(m_bidirAvgInfo[i] != null && m_bidirAvgInfo[i].Selected)
					count++; 
			}
			return count; 
		}
	}

	/// <summary>
	/// Counts only records in the current listing, unlike TotalSelectedCount, which counts all
	/// candidates.
	/// </summary>
	int IRecordSelector.ListingSelectedCount
	{
		get 
		{
			int count = 0;
			if (m_sortedIndexArray != null)
			{
				foreach(var recIdx in m_sortedIndexArray)
				{
					if (recIdx >= 0 && recIdx < m_bidirAvgInfo.Count && m_bidirAvgInfo[recIdx] != null && m_bidirAvgInfo[recIdx].Selected)
						++count;
				}
			}
			return count;
		}
	}

	/// <summary>
	/// The settings are stored for any column, but only column 0 triggers a sort.
	/// </summary>
	void IRecordSelector.SortRecordListing(int sortColumn, bool ascending)
	{
		m_ascending = ascending;
		m_sortColumn = sortColumn;

		if (m_sortedIndexArray != null && m_sortColumn == 0) // only one column
		{
			Array.Sort(m_sortedIndexArray, new Comparison<int>(CompareRecords));
		}
	}

	/// <summary>
	/// The first valid record sets the reference state, and any later mismatch returns
	/// SomeSelected. For example, selections true, true, false give SomeSelected at the third
	/// record. If every index is invalid the state stays NoneSelected.
	/// </summary>
	Node606A.SelectState IRecordSelector.GetNodeSelectState(Node606A node)
	{
		if (node == null || node.RecordList == null || node.RecordList.Count == 0 || m_bidirAvgInfo == null)
			return Node606A.SelectState.NoneSelected;

		// the first valid record determines the state, subsequent records are compared against it
		bool isSelected = false;
		bool assignOnNextValidRecord = true; 
		for (int i = 0; i < node.RecordList.Count; i++)
		{
			// these are the infoRecIdx of the records
			var infoIdx = node.RecordList[i]; // sorted list index to select
			if (infoIdx >= 0 && infoIdx < m_bidirAvgInfo.Count && m_bidirAvgInfo[infoIdx] != null)
			{
				if (assignOnNextValidRecord)
				{
					isSelected = m_bidirAvgInfo[infoIdx].Selected; 
					assignOnNextValidRecord = false; 
				}
				else
				{
					if (m_bidirAvgInfo[infoIdx].Selected != isSelected) // a record has a different state from the first one
						return Node606A.SelectState.SomeSelected;
				}
			}
		}

		if (!isSelected)
			return Node606A.SelectState.NoneSelected;
		return Node606A.SelectState.AllSelected;
	}

	/// <summary>
	/// Orders by FiberID with String.Compare, swapping the operands for descending order;
	/// out-of-range indices compare as smaller than valid ones.
	/// </summary>
	int CompareRecords(int recIdx1, int recIdx2)
	{
		if (recIdx1 < 0 || recIdx1 >= m_bidirAvgInfo.Count)
			return -1; // no idea...just say less than;
		if (recIdx2 < 0 || recIdx2 >= m_bidirAvgInfo.Count)
			return 1;

		var rec1 = m_bidirAvgInfo[recIdx1];
		var rec2 = m_bidirAvgInfo[recIdx2];

		if (rec1 != null && rec2 == null) // item 2 is null - put them at the end of the listing
			return 1;
		if (rec1 == null && rec2 != null) // item 1 is null - put them at the end of the listing
			return -1;
		if (rec1 == null && rec2 == null)
			return 0; // equal then

		if (m_ascending)
		{
			if (m_sortColumn == 0) // only one column
				return String.Compare(rec1.FiberID, rec2.FiberID);
		}
		else // descending
		{
			if (m_sortColumn == 0) // only one column
				return String.Compare(rec2.FiberID, rec1.FiberID);
		}
		return -1; // shouldn't ever get here
	}

	// ---

	private List<OtdrBidirAvgInfo> m_bidirAvgInfo; 
  
	private DatabaseManager m_dbMgr; 

	/// <summary>
	/// Caller-supplied UI texts. RecordSelectAllFiberIDText names the root node and is also written
	/// into every candidate's path root.
	/// </summary>
	public String RecordSelectTitleText;
	public String RecordSelectMergeBtnText;
	public String RecordSelectCableIDText;
	public String RecordSelectAllFiberIDText;
}
}
