using System;
using System.Collections.Generic;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using LinkWareData;

namespace LinkWare
{
    /// <summary>
    /// Implementation of the the IRecordSelector interface for selecting
    /// import records for export
    /// </summary>
    public class ImportRecordSelector : IRecordSelector
    {
        /// <summary>
        /// The four column constants are the zero-based positions of the names returned by
        /// GetColumnNames, and GetCellValue and SortRecordListing switch on the same values, so
        /// reordering one list means reordering all three.
        /// </summary>
        const int NUM_COLUMNS = 4;
        const int CABLE_ID_COL = 0;
        const int DATE_TIME_COL = 1;
        const int TEST_STATUS_COL = 2;
        const int LENGTH_COL = 3;

        ImportRecInfoCatalog m_recordCatalog;
        /// <summary>
        /// Holds catalog indices in display order; a row index is a position in this array, not a
        /// catalog index. Null means the listing has never been built, while an empty array means
        /// it was built and has no rows.
        /// </summary>
        int[] m_sortedListIndices;
        /// <summary>
        /// Remembered so that a newly loaded listing is sorted the same way as the previous one. It
        /// starts at zero (cable ID column) until a sort is requested.
        /// </summary>
        int m_sortColumn;
        bool m_ascending;
        bool m_allowCableIdUpdate;

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="recCatalog">The collection of import record information used to drive the selection.</param>
        /// <param name="allowCableIdUpdate">Archive lists allow the cable ID of multiple digital records
        /// in a group to be updated.</param>
        public ImportRecordSelector(ImportRecInfoCatalog recCatalog, bool allowCableIdUpdate)
        {
            m_recordCatalog = recCatalog;
            // Use a null pointer to the sorted indices as an indication that the sorted listing has not been
            // initialized
            m_sortedListIndices = null;
            m_allowCableIdUpdate = allowCableIdUpdate;
            m_ascending = true;
        }

        /// <summary>The window title text (refer to IRecordSelector).</summary>
        /// <returns>The title text</returns>
        public string TitleBarText()
        {
            return TextLib.Txt.IMPORT_SEL;
        }
        /// <summary>The text assigned to the "OK" button (refer to IRecordSelector).</summary>
        /// <returns>The button text</returns>
        public string OkButtonText()
        {
            return TextLib.Txt.IMPORT_SELECTED;
        }

        /// <summary>
        /// This function returns the columns that will be displayed in the record listing panel
        /// (refer to interface IRecordSelector).
        /// </summary>
        /// <returns>The list of column names</returns>
        public List<string> GetColumnNames()
        {
            List<string> colNames = new List<string>(NUM_COLUMNS);
            colNames.Add(TextLib.Txt.REPORT_CABLE_ID_LABEL);
            colNames.Add(TextLib.Txt.DATE_TIME_LABEL);
            colNames.Add(TextLib.Txt.STATUS);
            colNames.Add((UnitMgr.LengthOptionIsMeters()) ? TextLib.Txt.LENGTH_PARENS_M : TextLib.Txt.LENGTH_PARENS_FT);
            return colNames;
        }
        /// <summary>
        /// This function returns the root node of the catalog of import records for display within
        /// the tree control of the selection user interface (refer to interface IRecordSelector).
        /// </summary>
        /// <returns>The root of the catalog</returns>
        public Node606A GetRootNode()
        {
            // The node index path is null because the import record catalog does not support
            // system being able to return an index path that can be used to navigate directly
            // to a record within the catalog.
            return (m_recordCatalog == null) ? null : m_recordCatalog.ConvertTo606ATree(TextLib.Txt.PREV_IMPORTED, false, null);
        }
        /// <summary>
        /// This function update the listing of records of information displayed in the listing control
        /// (refer to interface IRecordSelector).
        /// </summary>
        /// <param name="selectedNode">The catalog node selected</param>
        public void UpdateRecordListing(Node606A selectedNode)
        {
            // An empty array rather than null is stored here so GetCellValue does not keep
            // rebuilding from the root node for a node that has no records.
            if ((selectedNode == null) || (selectedNode.RecordList.Count == 0))
            {
                m_sortedListIndices = new int[0];
                return;
            }
            // A copy is taken so sorting reorders only this listing and leaves the node's own
            // record list untouched.
            m_sortedListIndices = selectedNode.RecordList.ToArray();

            // Sort the records behind the list based upon the previously selected sorted
            // If there is no loaded catalog, then nothing more is needed
            if (m_sortedListIndices != null)
                SortRecordListing(m_sortColumn, m_ascending);
        }
        /// <summary>
        /// This function returns the count of records within the active listing
        /// (refer to interface IRecordSelector).
        /// </summary>
        /// <returns>The count of records in the current  listing</returns>
        public int GetRecordListingCount()
        {
            // Zero for a listing that was never built, so callers can ask for the count before any
            // node is selected.
            return (m_sortedListIndices == null) ? 0 : m_sortedListIndices.Length;
        }
        /// <summary>
        /// This function returns a specific item from the current listing along with its
        /// associated selection state. The listing, selection state and value are return
        /// by reference. For cables, the value is usually a formatted string. However, it may
        /// be the time and date for a record entry (refer to interface IRecordSelector).
        /// </summary>
        /// <param name="rowIndex">The row position of the item in the listing</param>
        /// <param name="colIndex">The column position of the item in the listing</param>
        /// <returns>The cell value</returns>
        public object GetCellValue(int rowIndex, int colIndex)
        {
            // If there is no loaded catalog, then nothing else can be done
            if (m_sortedListIndices == null)
                UpdateRecordListing(GetRootNode());
            // Out-of-range rows fall through to a blank object rather than throwing, so the grid
            // can ask for cells past the end during a refresh.
            if ((m_sortedListIndices != null) && (rowIndex >= 0) && (rowIndex < m_sortedListIndices.Length))
            {
                int recIdx = m_sortedListIndices[rowIndex];
                // The stored index is checked against the catalog again because the catalog can
                // hold fewer entries, or null entries, than the listing refers to.
                if ((recIdx >= 0) && (recIdx < m_recordCatalog.RecordCount) && (m_recordCatalog[recIdx] != null))
                {
                    ImportRecInfo rec = m_recordCatalog[recIdx];
                    switch (colIndex)
                    {
                        case CABLE_ID_COL:
                            return rec.CableID;

                        case DATE_TIME_COL:
                            return LWDate.DateTimeString(rec.TestDate);

                        case TEST_STATUS_COL:
                            return EnumString.Text(rec.TestStatus);

                        case LENGTH_COL:
                            // A length is shown only when the measurement is qualified as OK; a
                            // missing or unqualified value shows the not-applicable text instead
                            // of a number.
                            return ((rec.CableLength != null) && (rec.CableLength.Qualify == MeasParam.ValueQualify.Good)) ? 
                                UnitMgr.LengthString(rec.CableLength.Value) : TextLib.Txt.NOT_APPLICABLE_PNT;
                    }
                }
            }
            // An empty object is returned for unknown columns and invalid rows so the caller
            // always gets a non-null cell value.
            return (new Object());
        }
        /// <summary>
        /// This function specifies that all the records of a node should be selected or cleared
        /// (refer to interface IRecordSelector.
        /// </summary>
        /// <param name="dataNode">The catalog node selected</param>
        /// <param name="selected">The indicate to clear or set the selection</param>
        public void SelectAllRecordsOfNode(Node606A dataNode, bool selected)
        {
            // Clearing or setting a whole node touches every valid record in the node, not just
            // those in the current listing, so TotalSelectedCount can change for records not on
            // screen.
            if ((m_recordCatalog != null) && (dataNode != null) &&
                (dataNode.RecordList != null) && (dataNode.RecordList.Count > 0))
            {
                foreach (int recIdx in dataNode.RecordList)
                {
                    if ((recIdx >= 0) && (recIdx < m_recordCatalog.RecordCount) && (m_recordCatalog[recIdx] != null))
                        m_recordCatalog[recIdx].Selected = selected;
                }
            }
        }
        /// <summary>
        /// This function toggles the selection of an item found within the actively loaded
        /// record listing. The listing index for the item selected is provided which is an index
        /// to the loaded listing of records (not the full set within the complete catalog);
        /// </summary>
        /// <param name="sortedListIdx">The sorted listing index of the record summary to select</param>
        /// <returns>True if the toggle was permitted</returns>
        public bool ToggleRecordSelect(int sortedListIdx)
        {
            ImportRecInfo recSummary = GetRecordSummary(sortedListIdx);
            if (recSummary != null)
            {
                // Prevent toggling selection of folders that did not qualify for selection
                if (recSummary.NoSelectionFolder)
                {
                    // The warning is shown and the state is left unchanged; records that are not
                    // found still return true, so false means only a refused folder.
                    System.Windows.Forms.MessageBox.Show(TextLib.Txt.MMC_SEL_REC_WARN);
                    return false;
                }
                recSummary.Selected = !recSummary.Selected;
            }
            return true;
        }
        /// <summary>
        /// This function selects an item found within the actively loaded record listing.
        /// The listing index for the item selected is provided which is an index to the loaded
        /// listing of records (not the full set within the complete catalog);
        /// </summary>
        /// <param name="sortedListIdx">The sorted listing index of the record summary to select</param>
        /// <param name="selected">The new selection state of the record summary</param>
        /// <returns>True if the toggle was permitted</returns>
        public bool SelectRecord(int sortedListIdx, bool selected)
        {
            ImportRecInfo recSummary = GetRecordSummary(sortedListIdx);
            if (recSummary != null)
            {
                // The state is set first and then undone for a refused folder, so deselecting such
                // a folder is always allowed and only selecting it is refused.
                recSummary.Selected = selected;

                // Prevent toggling selection of folders that did not qualify for selection
                if (selected && recSummary.NoSelectionFolder)
                {
                    System.Windows.Forms.MessageBox.Show(TextLib.Txt.MMC_SEL_REC_WARN);
                    recSummary.Selected = false;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// This function indicates if an item found within the actively loaded
        /// record listing is selected for import or not. The listing index for the item
        /// queried is provided which is an index to the loaded listing of records (not
        /// the full set within the complete catalog);
        /// </summary>
        /// <param name="sortedListIdx">The sorted listing index of the record summary being queried</param>
        /// <returns>True if the record summary is selected</returns>
        public bool IsSelected(int sortedListIdx)
        {
            ImportRecInfo recSummary = GetRecordSummary(sortedListIdx);
            return (recSummary != null) ? recSummary.Selected : false;
        }
        /// <summary>
        /// This function returns the count of record summaries that have been selected for import
        /// among all loaded records.
        /// </summary>
        /// <returns>The number of selected records in the catalog</returns>
        public int TotalSelectedCount
        {
            get
            {
                // Counts selections across the whole catalog, unlike ListingSelectedCount, which
                // counts only the rows of the current listing.
                return (m_recordCatalog == null) ? 0 : m_recordCatalog.SelectedRecordCount;
            }
        }
        /// <summary>
        /// This function returns the count of record summaries that have been selected for import
        /// among only the records loaded in the current listing.
        /// </summary>
        /// <returns>The number of selected records within the listing</returns>
        public int ListingSelectedCount
        {
            get
            {
                int selectedCount = 0;
                if (m_sortedListIndices != null)
                {
                    for (int recIdx = 0; recIdx < m_sortedListIndices.Length; recIdx++)
                    {
                        // The loop index is a listing position, which is what GetRecordSummary
                        // expects.
                        ImportRecInfo recSummary = GetRecordSummary(recIdx);
                        if ((recSummary != null) && recSummary.Selected)
                            selectedCount++;
                    }
                }
                return selectedCount;
            }
        }
        /// <summary>
        /// This function sorts the records in the row listing based upon the selected sorted
        /// (refer to interface IRecordSelector) where the column argument is a zero based index
        /// into the column names returned by the GetColumnNames function.
        /// </summary>
        /// <param name="column">The column index to sort</param>
        /// <param name="ascending">Ascending order if true</param>
        public void SortRecordListing(int column, bool ascending)
        {
            // Determine what value actually needs to be sorted
            if ((m_recordCatalog != null) && (m_sortedListIndices != null) && (m_sortedListIndices.Length > 1))
            {
                // The column and direction are stored only when there are two or more rows; a sort
                // requested on a shorter listing is forgotten and the earlier choice is reapplied
                // on the next UpdateRecordListing.
                m_sortColumn = column;
                m_ascending = ascending;
                switch (m_sortColumn)
                {
                    case CABLE_ID_COL:
                        // The sort field is static on ImportRecInfo, so it affects every
                        // comparison of these records until it is set again, and it must be set
                        // before Array.Sort runs CompareRecords.
                        ImportRecInfo.SortField = ImportRecInfo.SortByField.CableID;
                        break;

                    case DATE_TIME_COL:
                        ImportRecInfo.SortField = ImportRecInfo.SortByField.TestDate;
                        break;

                    case TEST_STATUS_COL:
                        ImportRecInfo.SortField = ImportRecInfo.SortByField.TestStatus;
                        break;

                    case LENGTH_COL:
                        ImportRecInfo.SortField = ImportRecInfo.SortByField.Length;
                        break;

                    default:
                        // An unknown column leaves the listing order as it is, but the column and
                        // direction have already been stored, so the next UpdateRecordListing
                        // calls back here and again leaves the listing unsorted.
                        return;
                }

                // Sort the Listing indices
                Array.Sort<int>(m_sortedListIndices, CompareRecords);
            }
        }
        /// <summary>
        /// This function returns the selection state of a particular catalog node
        /// (refer to interface IRecordSelector).
        /// </summary>
        /// <param name="node">The node to query the selection state of</param>
        /// <returns>The selection state</returns>
        public Node606A.SelectState GetNodeSelectState(Node606A node)
        {
            // A node with no usable records reports NoneSelected rather than SomeSelected.
            if ((node == null) || (node.RecordList == null) || 
                (node.RecordList.Count == 0) || (m_recordCatalog == null))
                return Node606A.SelectState.NoneSelected;

            bool initValSet = false;
            bool lastChildSelState = false;
            foreach (int recIdx in node.RecordList)
            {
                if ((recIdx >= 0) && (recIdx < m_recordCatalog.RecordCount) && (m_recordCatalog[recIdx] != null))
                {
                    // The first valid record sets the reference state; any later valid record that
                    // differs makes the node SomeSelected at once. Invalid indices are skipped and do
                    // not count either way.
                    if (initValSet == false)
                    {
                        lastChildSelState = m_recordCatalog[recIdx].Selected;
                        initValSet = true;
                    }
                    else if (m_recordCatalog[recIdx].Selected != lastChildSelState)
                        return Node606A.SelectState.SomeSelected;
                }
            }
            // If no record was valid, lastChildSelState stays false and the node reports
            // Unselected.
            return (lastChildSelState) ? Node606A.SelectState.AllSelected : Node606A.SelectState.NoneSelected;
        }
        /// <summary>
        /// Refer to interface IRecordSelector.
        /// </summary>
        /// <returns>True if it is a type where a cable ID can be updated</returns>
        public bool SupportsCableIDUpdate()
        {
            return m_allowCableIdUpdate;
        }

        /// <summary>
        /// Refer to interface IRecordSelector. The selected records in the listing will be
        /// assigned new cable ID within the order of the provided array and the order of
        /// the displayed listing.
        /// </summary>
        /// <param name="newCableIds">The new cable IDs</param>
        public void UpdateCableIDs(List<string> newCableIds)
        {
            // A null list is treated the same as an empty one and changes nothing.
            int numIds = (newCableIds != null) ? newCableIds.Count : 0;
            int cableIdIdx = 0;

            // (1) The ability to allow the selected cable ID's to be updated to new cable IDs is only
            //     supported by certain types (like Fiber Archives)
            // (2) An array of new cable IDs should be provided
            if (m_allowCableIdUpdate && (m_sortedListIndices != null) && (numIds > 0))
            {
                // Go through the entire listing and update the selected records with the
                // provided new cable IDs in the order provided.
                for (int recIdx = 0; recIdx < m_sortedListIndices.Length; recIdx++)
                {
                    ImportRecInfo recSummary = GetRecordSummary(recIdx);
                    if ((recSummary != null) && recSummary.Selected)
                    {
                        // New IDs are handed out in display order, so the current sort decides
                        // which selected record gets which ID. For example, 3 IDs and 5 selected
                        // rows rename only the first 3 selected rows; 5 IDs and 2 selected rows
                        // use only the first 2 IDs.
                        recSummary.CableID = newCableIds[cableIdIdx];
                        cableIdIdx++;

                        // Terminate the loop if there are no more cable Id's to assign
                        if (cableIdIdx >= numIds)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// This compare function sorts the indices to records according to information key
        /// data for the records.
        /// </summary>
        /// <param name="recIdx1">Index of first record to compare</param>
        /// <param name="recIdx2">Index of second record to compare</param>
        /// <returns>Zero if the records are identical</returns>
        int CompareRecords(int recIdx1, int recIdx2)
        {
            // An out-of-range index always compares as smaller than a valid index.
            bool valid1 = (recIdx1 >= 0) && (recIdx1 < m_recordCatalog.RecordCount);
            bool valid2 = (recIdx2 >= 0) && (recIdx2 < m_recordCatalog.RecordCount);
            if (!valid1 || !valid2)
                return (valid1 == valid2) ? 0 : (valid1 ? 1 : -1);
            ImportRecInfo recInfo1 = m_recordCatalog[recIdx1];
            ImportRecInfo recInfo2 = m_recordCatalog[recIdx2];
            if (m_ascending)
            {
                // Descending order swaps the operands instead of negating the result. A null
                // record compares as smaller, and the record's own CompareTo uses the static
                // SortField set by SortRecordListing.
                return (recInfo1 != null) ? ((recInfo2 != null) ? recInfo1.CompareTo(recInfo2) : 1) : ((recInfo2 != null) ? -1 : 0);
            }
            else
            {
                return (recInfo2 != null) ? ((recInfo1 != null) ? recInfo2.CompareTo(recInfo1) : 1) : ((recInfo1 != null) ? -1 : 0);
            }
        }
        /// <summary>
        /// This function returns the import record summary associated with a given indice
        /// within the sorted listing
        /// </summary>
        /// <param name="sortedListingIndex">The index of the item to return within the sorted listing</param>
        /// <returns>The import record summary</returns>
        public ImportRecInfo GetRecordSummary(int sortedListingIndex)
        {
            // Returns null for a position outside the listing, an index outside the catalog, or a
            // missing catalog; callers treat null as "no record".
            if ((m_sortedListIndices != null) && (sortedListingIndex >= 0) && (sortedListingIndex < m_sortedListIndices.Length))
            {
                int recIdx = m_sortedListIndices[sortedListingIndex];
                if ((m_recordCatalog != null) && (recIdx >= 0) && (recIdx < m_recordCatalog.RecordCount))
                    return m_recordCatalog[recIdx];
            }
            return null;
        }
    }
}
