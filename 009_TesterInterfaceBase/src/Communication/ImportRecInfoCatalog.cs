/*
 * ImportRecInfo wraps one record's RecordSummary with import bookkeeping: size, selection, access
 * key, import status, error and a duplicate flag. ImportRecInfoCatalog keeps these in a list with
 * a cursor. Callers add entries and mark selections, then pull entries one at a time with
 * GetNextRecImpInfo or as index ranges with GetNextBatch, according to an ImportingMode.
 * ConvertTo606ATree turns the list into a Node606A tree whose record IDs are list indices. The
 * static SortField, set by the SortBy methods, decides how CompareTo orders every ImportRecInfo,
 * so it must be set before a sort.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase.Communication
{
    public class ImportRecInfo : ITestRecID, IComparable<ImportRecInfo>
    {
        /// <summary>
        /// Assigned only in Defaults and never replaced here, so GetSummaryInfo and the properties
        /// that delegate to it never see null.
        /// </summary>
        private RecordSummary m_summary;

        private int m_recordSize;
        private bool m_selected;
        /// <summary>
        /// When this key implements IUpdateAbleCableID, the CableID setter and
        /// CableIDForDuplicateSearch behave differently.
        /// </summary>
        private RecordAccessKey m_recAccessKey;

        private ImportStatus m_status;
        private ImportError m_error;
        private bool m_noSelectionFolder;

        private bool m_duplicate;

        public enum SortByField
        {
            NotSet,
            CableID,
            TestDate,
            TestStatus,
            Length
        }

        /// <summary>
        /// Shared by all instances; while it is NotSet, CompareTo reports every pair as equal.
        /// </summary>
        public static SortByField SortField;

        public ImportRecInfo()
        {
            Defaults();
        }
        public ImportRecInfo(RecordSummary metaData)
        {
            Defaults();
            SetSummaryInfo(metaData);
        }

        private void Defaults()
        {
            m_duplicate = false;
            m_summary = new RecordSummary();
            m_status = ImportStatus.NotSet;
            m_error = ImportError.NotSet;
        }

        /// <summary>
        /// Copies into the existing summary through CopyFrom instead of keeping the caller's
        /// object; a null summary leaves the current values.
        /// </summary>
        public void SetSummaryInfo(RecordSummary summary)
        {
            if (summary != null)
                m_summary.CopyFrom(summary);        // This should perform a deep copy
        }

        public RecordSummary GetSummaryInfo()
        {
            return m_summary;
        }

        /// <summary>
        /// Requires both a non-empty cable ID and a set Node606APath.
        /// </summary>
        public bool IsSummaryInfoSet()
        {
            if (!string.IsNullOrEmpty(m_summary.GetCableID()) &&
                m_summary.Node606APath.IsSet())
            {
                return true;
            }
            return false;
        }

        public string CableID
        {
            get { return m_summary.GetCableID(); }		
            // Keeps the access key's cable ID in step with the summary when the key supports
            // updating it.
            set 
            {
                m_summary.CableID = value;

                if (m_recAccessKey is IUpdateAbleCableID)
                {
                    IUpdateAbleCableID tempKey = m_recAccessKey as IUpdateAbleCableID;
                    if (tempKey != null)
                    {
                        tempKey.SetCableID(value);
                    }
                }
            }
        }
        public string RawCableID
        {
            get
            {                     
                return m_summary.RawCableID;
            }
        }
        public string CableIdLong
        {
            get
            {
                return m_summary.GetCableIdLong();
            }   
        }

        public string CableIDForDuplicateSearch
        {
            // Empty for records whose access key implements IUpdateAbleCableID, otherwise the raw
            // cable ID.
            get { return (m_recAccessKey is IUpdateAbleCableID) ? "" : m_summary.RawCableID; }
        }

        public Node606APath Node606APath
        {
            get { return m_summary.Node606APath; }
        }

        public DateTime TestDate
        {
            get { return m_summary.TestDate; }
            set { m_summary.TestDate = value; }
        }

        public ResultStatus TestStatus
        {
            get { return m_summary.Status; }
            set { m_summary.Status = value; }
        }

        public MeasParam CableLength
        {
            get { return m_summary.LengthParamMeters; }
            // The getter reads LengthParamMeters, while the setter converts the MeasParam to
            // double and stores it in LengthMeters.
            set { m_summary.LengthMeters = (double)value; }
        }

        public int RecordSize
        {
            get { return m_recordSize; }
            set { m_recordSize = value; }
        }

        public ResultPlatform Platform
        {
            get { return m_summary.Platform; }
            set { m_summary.Platform = value; }
        }

        public string Type
        {
            get { return m_summary.Type; }
            set { m_summary.Type = value; }
        }

        public string UUID
        {
            get { return m_summary.UUID; }
            set { m_summary.UUID = value; }
        }

        public string TesterType
        {
            get { return m_summary.TesterType; }
            set { m_summary.TesterType = value; }
        }

        public string StatusSort
        {
            get { return m_summary.StatusSort; }
            set { m_summary.StatusSort = value; }
        }
        public bool Selected
        {
            get { return m_selected; }
            set { m_selected = value; }
        }

        public RecordAccessKey RecAccessKey
        {
            get { return m_recAccessKey; }
            set { m_recAccessKey = value; }
        }

        public ImportStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public ImportError Error
        {
            get { return m_error; }
            set { m_error = value; }
        }

        // Duplicate of entry already in database
        public bool Duplicate
        {
            get { return m_duplicate; }
            set { m_duplicate = value; }
        }

        public bool NoSelectionFolder
        {
            get { return m_noSelectionFolder; }
            set { m_noSelectionFolder = value; }
        }

        #region IComparable<ImportRecInfo> Members

        static public void SortByCableID()
        {
            SortField = SortByField.CableID;
        }

        static public void SortByTestDate()
        {
            SortField = SortByField.TestDate;
        }

        static public void SortByTestStatus()
        {
            SortField = SortByField.TestStatus;
        }

        static public void SortByLength()
        {
            SortField = SortByField.Length;
        }

        /// <summary>
        /// A null other sorts before this record, and in the CableID and Length cases a null value
        /// on this side sorts first. The cable ID case tests CableID for null but orders by
        /// CableIdLong. Sorting by TestDate puts earlier dates first.
        /// </summary>
        public int CompareTo(ImportRecInfo other)
        {
            if (other == null)
                return 1;

            if (other == this)
                return 0;

            switch (SortField)
            {
                case SortByField.CableID:
                    if (CableID == null)
                    {
                        if (other.CableID == null)
                            return 0;
                        else
                            return -1;
                    }
                    return CableIdLong.CompareTo(other.CableIdLong);

                case SortByField.TestDate:
                    return TestDate.CompareTo(other.TestDate);

                case SortByField.TestStatus:
                    return TestStatus.CompareTo(other.TestStatus);

                case SortByField.Length:
                    if (CableLength == null)
                    {
                        if (other.CableLength == null)
                            return 0;
                        else
                            return -1;
                    }
                    return CableLength.CompareTo(other.CableLength);

                default:
                    return 0;
            }
        }

        #endregion

    }

    public class ImportRecInfoCatalog : System.Collections.IEnumerable
    {
        private List<ImportRecInfo> m_importRecInfoList;
        private string m_recSrcName;
        private int m_currentRecIdx;
        private Boolean skiprecords;


        /// <summary>
        /// The cursor starts at -1, before the first record, and Clear returns it there.
        /// </summary>
        public ImportRecInfoCatalog()
        {
            m_recSrcName = "";
            m_importRecInfoList = new List<ImportRecInfo>(256);
            m_currentRecIdx = -1;
        }

        public void Clear()
        {
            m_importRecInfoList.Clear();
            m_currentRecIdx = -1;
        }

        public string RecordSourceName
        {
            get { return m_recSrcName; }
            set { m_recSrcName = value; }
        }

        public int RecordCount
        {
            get { return m_importRecInfoList.Count; }
        }

        /// <summary>
        /// Counts through the enumerator, so null entries are never counted.
        /// </summary>
        public int SelectedRecordCount
        {
            get
            {
                int recCount = 0;

                foreach (object obj in this)
                {
                    if (((ImportRecInfo)obj).Selected)
                    {
                        recCount++;
                    }
                }

                return recCount;
            }
        }

        /// <summary>
        /// A the Import record information to the list
        /// </summary>
        public void AddImportRecInfo(ImportRecInfo importRecInfo)
        {
            // Null entries are dropped, so the list filled here holds no nulls.
            if (importRecInfo != null)
                m_importRecInfoList.Add(importRecInfo);
        }

        /// <summary>
        /// Provide the enumerator to enumerate the list.
        /// This is implemented as an enumerator is part of the convention.
        /// Object's using foreach require this.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (ImportRecInfo rec in m_importRecInfoList)
            {
                if(rec != null)
                    yield return rec;
            }
        }

        /// <summary>
        /// Returns the ImportRecInfo as the record at the index location.
        /// Returns null if index invalid
        /// </summary>
        public ImportRecInfo this[int index]
        {
            get
            {
                if((index >= 0) && (index < m_importRecInfoList.Count))
                    return m_importRecInfoList[index];
                return null;
            }
        }

        public ImportRecInfo GetCurrentImportRecInfo()
        {
            // Indexes the list directly, so call this only after GetNextRecImpInfo has moved the
            // cursor onto a record; at the initial -1 or after Clear, the list indexer throws.
            return m_importRecInfoList[m_currentRecIdx];
        }
        /// <summary>
        /// Retrieves the next Import record definition, depending on the import mode.
        /// This method is ok to be called when all of the records are done, the API
        /// maintains the record index at the end of the list and returns null when all 
        /// records have been processed.
        /// </summary>
        public ImportRecInfo GetNextRecImpInfo(ImportingMode mode)
        {
            ImportRecInfo record = null;

            // skiprecords starts false and is set only here; nothing shown clears it, not even
            // Clear. After any AllRecs call, AllRecsSkip and AllRecsReimport return every record;
            // before one, they return only selected records.
            if (mode == ImportingMode.AllRecs)
            {
                skiprecords = true;
            }
            // The cursor moves before each read, so it rests on the last record returned; once it
            // reaches the last index the loop stops, and every later call returns null.
            while (m_currentRecIdx < (m_importRecInfoList.Count - 1))
            {
                m_currentRecIdx++;
                record = m_importRecInfoList[m_currentRecIdx];

                if (record != null)
                {
                    if (mode == ImportingMode.AllRecs || mode == ImportingMode.AllRecsReimport)
                    {
                        if (skiprecords)
                        {
                            return record;
                        }
                    }
                    // SelectedRecs returns only selected records, whatever skiprecords holds.
                    if (mode == ImportingMode.SelectedRecs && record.Selected)
                    {
                        return record;
                    }
                    else if (mode == ImportingMode.AllRecsSkip && skiprecords)
                    {
                        return record;
                    }
                    else if (mode == ImportingMode.AllRecsSkip && skiprecords == false && record.Selected == true)
                    {
                        return record;
                    }
                    else if ((mode == ImportingMode.AllRecsReimport) && (skiprecords == false && record.Selected == true))
                    {
                        return record;
                    }

                }
            }

            return null;
        }

        /// <summary>
        /// Returns the next batch.  Queue bytes indicates the number
        /// of bytes that can be added to the queue for the next batch.
        /// The batch structure indicates the starting and ending 
        /// index values of the next batch.
        /// </summary>
        public ImportRecordBatchDefn GetNextBatch(int queueBytes, int queueRecords, ImportingMode mode)
        {
            ImportRecordBatchDefn nextBatch = null;
            // Reads the cursor but never moves it; the caller must advance past a batch.
            int iStart = m_currentRecIdx;

            // Find the first selected record if we are only importing selected records
            if (mode == ImportingMode.SelectedRecs)
            {
                // Starts at 0 while the cursor is still -1 and stops at the first selected record;
                // if none is selected, iStart reaches the end and null is returned.
                for (iStart = Math.Max(iStart, 0); iStart < m_importRecInfoList.Count; iStart++)
                {
                    if (m_importRecInfoList[iStart].Selected)
                        break;
                }
            }

            // return null if no more records
            if (iStart >= m_importRecInfoList.Count)
            {
                return null;
            }

            nextBatch = new ImportRecordBatchDefn();
            nextBatch.StartIndex = iStart;
            nextBatch.EndIndex = iStart;

            // A byte budget takes precedence over a record count; the start record is always in
            // the batch and its size is not charged.
            if (queueBytes > 0)
            {
                iStart++;

                // Records are added while their size is strictly less than the remaining budget.
                // Example: with a budget of 1000 and next sizes 400, 500, 200, 400 leaves 600, 500
                // leaves 100, and 200 does not fit, so the batch ends two past its start.
                for (; iStart < m_importRecInfoList.Count; iStart++)
                {
                    // if import mode is for selected records and we encounter a
                    // record not selected, then we are done.
                    if (mode == ImportingMode.SelectedRecs)
                    {
                        if (!m_importRecInfoList[iStart].Selected)
                            return nextBatch;
                    }

                    int nextRecSize = m_importRecInfoList[iStart].RecordSize;
                    // A record of size zero or less costs nothing and does not move EndIndex
                    // itself, but it falls inside the batch if a later record fits.
                    if (nextRecSize > 0)
                    {
                        if (nextRecSize < queueBytes)
                        {
                            nextBatch.EndIndex = iStart;
                            queueBytes -= nextRecSize;
                        }
                        else
                        {
                            return nextBatch;
                        }
                    }
                }
            }
            else if(queueRecords > 0)
            {
                // set end of batch by number of records
                nextBatch.EndIndex = Math.Min(nextBatch.EndIndex + queueRecords - 1, m_importRecInfoList.Count - 1);
            }

            return nextBatch;
        }

        public Node606A ConvertTo606ATree(string prevImportName, bool includeOnlyImporteddRecs, Node606APath customLocation)
        {
            
            // Records are filed under a root named after the record source.
            Node606A tree = new Node606A(new Node606AID(Node606ALevel.Root, m_recSrcName));
            IRootNode606A root = tree;

            int recIdx = 0;

            foreach (ImportRecInfo recInfo in m_importRecInfoList)
            {
                // With includeOnlyImporteddRecs set, only records whose Status is OK go into the
                // tree.
                if (!includeOnlyImporteddRecs || (recInfo.Status == ImportStatus.OK))
                {
                    // Changes each included record's own path root: a duplicate is filed under
                    // prevImportName when one is given, and every other record under the source
                    // name.
                    if (recInfo.Duplicate && !string.IsNullOrEmpty(prevImportName))
                    {
                        recInfo.Node606APath.Root = prevImportName;
                    }
                    else
                    {
                        recInfo.Node606APath.Root = m_recSrcName;
                    }
                    Node606APath recPath = null;

                    // With a custom location, the record's path is copied before merging, so only
                    // the root change above reaches the record itself.
                    if (customLocation != null)
                    {
                        recPath = new Node606APath();
                        recPath.CopyFrom(recInfo.Node606APath);
                        recPath.Merge(customLocation);
                    }
                    else
                    {
                        recPath = recInfo.Node606APath;
                    }

                    Node606A importLoc = root.AddNode(recPath);

                    // AddNode can return null, and then the record gets no ID in the tree.
                    if (importLoc != null)
                    {
                        importLoc.AddRecordID(recIdx, true);
                    }
                }

                // Counts skipped records too, so each ID added to the tree equals the record's
                // index in the list and in this catalog's indexer.
                recIdx++;
            }
            return tree;
        }
    }

    public class ImportRecordBatchDefn
    {
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }

        public int RecordCount
        {
            // Both ends are inclusive, so StartIndex 3 and EndIndex 5 give 3 records.
            get { return EndIndex - StartIndex + 1; }
        }
    }
}
