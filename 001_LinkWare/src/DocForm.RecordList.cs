/*
 * Drives the document's record list and the pane that summarizes the selected record. The grid
 * runs in virtual mode: StuffList re-queries Rec, resets m_cache and sets the row count, and
 * list_CellValueNeeded then pulls each cell's text, colour and picture from that cache when the
 * grid asks for it. LoadSummaryPane moves Rec to the lowest selected row, fetches the test record
 * through m_flwFile and fills lvTests, the labels and the detail dialog, skipping the reload when
 * the record hash equals m_selHash. Sorting, the low-level filter toggle, tree-item property edits
 * and cross-file drag and drop all end by changing Rec's Sort or Filter and calling StuffList
 * again. Status-bar length totals are computed inline for up to 100 selected rows and on the
 * workerStatus BackgroundWorker for larger selections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using LinkWareData;
using SQLiteSpace;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using TextLib;
using DevComponents.DotNetBar;
using System.Linq;
using System.Media;
using System.Threading;
using TesterArroyo;
using TesterInterfaceBase;

namespace LinkWare
{
    #region DocForm
    public partial class DocForm : System.Windows.Forms.Form
    {
        #region Edit Record Folders

        #region Edit Tree Item Associated with Record
        // This is an edit handler.
        // It allows the user to edit the name of a node that is linked to a record in the file.
        private void mProperties_Click(object sender, EventArgs e)
        {
            // Subtracting 3 from the node's image index maps it onto Tbl606.Level, so image index
            // 3 gives level value 0. Any level not listed below falls to default and leaves
            // without opening a dialog.
            Tbl606.Level level = (Tbl606.Level)(tree.SelectedNode.ImageIndex - 3); // symbol index converted to tbl606.level
            // Stays false unless one of the dialogs closes with OK; only then is anything renamed
            // or written.
            bool change = false;
            switch (level)
            {
                default:
                    return;
                case Tbl606.Level.Project:
                case Tbl606.Level.Floor:
                case Tbl606.Level.Rack:
                case Tbl606.Level.Folder1:
                case Tbl606.Level.Folder2:
                case Tbl606.Level.Folder3:
                case Tbl606.Level.Folder4:
                case Tbl606.Level.Folder5:
                    {   //Open the properties dialog.
                        // Each dialog branch gets the selected node and the shared T606 object.
                        // The new name is read back from T606.name after the switch, so all four
                        // branches must hand their result back through T606.
                        ProjectFloorRackDialog dlg = new ProjectFloorRackDialog();	//The Edit Dialog
                        dlg.Node = tree.SelectedNode;
                        dlg.T606 = T606;
                        change = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                        // A form shown with ShowDialog is not disposed when it closes, so each
                        // branch disposes its own dialog.
                        dlg.Dispose();
                        break;
                    }
                case Tbl606.Level.Site:
                case Tbl606.Level.Building:
                    {   //Open the properties dialog.
                        SiteBuildingDialog dlg = new SiteBuildingDialog();	//The Edit Dialog
                        dlg.Node = tree.SelectedNode;
                        dlg.T606 = T606;
                        change = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                        dlg.Dispose();
                        break;
                    }
                case Tbl606.Level.Room:
                    {   //Open the properties dialog.
                        RoomDialog dlg = new RoomDialog();	//The Edit Dialog
                        dlg.Node = tree.SelectedNode;
                        dlg.T606 = T606;
                        change = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                        dlg.Dispose();
                        break;
                    }
                case Tbl606.Level.Patch:
                    {   //Open the properties dialog.
                        PatchDialog dlg = new PatchDialog();	//The Edit Dialog
                        dlg.Node = tree.SelectedNode;
                        dlg.T606 = T606;
                        change = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                        dlg.Dispose();
                        break;
                    }
            }
            //Update the database with the new name
            if (change)
            {   //name change accepted
                // Usage is logged with the lower-cased level name before the name is validated, so
                // rejected edits are logged as well.
                UsageTracker.Log("lwpc.edit.treeItemProperties606c", Tbl606.GetNodeName(level).ToLower());

                // The node text takes the new name before the checks below. When a check fails,
                // the name stays in the tree and BeginEdit opens the node for in-place correction.
                string name = T606.name;
                tree.SelectedNode.Text = name;
                // The node Tag holds its integer id. The parent id is 0 for a node without a
                // parent or with an untagged parent, and GoodName receives it to scope the
                // duplicate check.
                int nodeId = (int)tree.SelectedNode.Tag;  //tag is the node ID
                int parentId = (tree.SelectedNode.Parent != null && tree.SelectedNode.Parent.Tag != null ? (int)tree.SelectedNode.Parent.Tag : 0);

                // Tbl606.NotSet marks an unset level elsewhere (cmListLocate skips such names), so
                // it cannot be used as a real name.
                if (name.CompareTo(Tbl606.NotSet) == 0)
                {   //illegal name
                    MyMessageBox.Show("Invalid name");
                    tree.SelectedNode.BeginEdit();
                    return;
                }

                // Duplicate or otherwise rejected names stop here, before T606 or the table is
                // changed.
                if (!T606.GoodName(level, name, nodeId, parentId))
                {   //name check failed
                    MyMessageBox.Show(string.Format(Txt.NAME_EXISTS, name));
                    tree.SelectedNode.BeginEdit();
                    return;
                }
                // T606 is renamed first, and the record table is updated to match in the steps
                // after it.
                T606.ChangeName(nodeId, name);

                // Doubling single quotes keeps the name inside the SQL string literal, e.g. Lab
                // 'A' becomes Lab ''A''.
                name = name.Replace("'", "''");
                // The column is named by the level's name, and the WHERE clause reuses Rec.Filter.
                // Only the records matched by the current list filter are rewritten.
                string sql = string.Format("UPDATE {0} SET [{1}] = '{2}' WHERE {3}", Rec.TableName, Tbl606.GetNodeName(level), name, Rec.Filter);
                Rec.ExeSQL(sql);

                // Marks the document as changed after the table update.
                this.Modified = true;
            }
        }
        #endregion

        #region Show Hide Low Level Records
        public void mIncludeLower_Click(object sender, EventArgs e)
        {
            // The setting is toggled and kept, the menu check follows it, and the filter is
            // rebuilt from it. StuffList then re-queries so the list shows or drops the
            // lower-level records.
            MySettings.IncLowLevel = !MySettings.IncLowLevel;
            mIncludeLower.Checked = MySettings.IncLowLevel;
            Rec.Filter = this.GetFilter(MySettings.IncLowLevel);
            StuffList();
        }
        #endregion

        #endregion


        //******************************************************************
        // List and Table Functions

        #region Cursor Movements in the List Box

        #region Move Cursor Functions (very simple)
        public void MoveFirst()
        {
            // m_curIndex is 0-relative while CurrentRow is 1-relative. On an empty list none of
            // the move functions change anything.
            if (list.Rows.Count > 0)
            {
                m_curIndex = 0;
                list.ClearSelection();
                list.FirstDisplayedScrollingRowIndex = 0;
            }
        }
        public void MovePrevious()
        {
            // CurrentRow > 1 means a previous row exists. For example, CurrentRow 5 sets
            // m_curIndex to 3, the fourth row, and the view scrolls only when the row at index
            // CurrentRow - 1 is off screen.
            if (list.Rows.Count > 0 && CurrentRow > 1)
            {
                m_curIndex = CurrentRow - 2;
                list.ClearSelection();
                if (!list.Rows[CurrentRow - 1].Displayed)
                {
                    list.FirstDisplayedScrollingRowIndex = CurrentRow - 1;
                }
            }
        }
        public void MoveNext()
        {
            // m_curIndex = CurrentRow is the 0-relative index of the following row: CurrentRow 5
            // gives index 5, the sixth row. When that row is hidden, the view scrolls by one if
            // the current row is visible, and otherwise jumps so the target is near the top.
            if (list.Rows.Count > 0 && CurrentRow < list.Rows.Count)
            {
                m_curIndex = CurrentRow;
                list.ClearSelection();
                if (CurrentRow < list.Rows.Count && !list.Rows[CurrentRow].Displayed)
                {
                    if (list.Rows[CurrentRow - 1].Displayed)
                    {
                        list.FirstDisplayedScrollingRowIndex++;
                    }
                    else
                    {
                        list.FirstDisplayedScrollingRowIndex = CurrentRow - 1;
                    }
                }
                if (CurrentRow == list.Rows.Count)
                {
                    // fix last row being cut off
                    list.FirstDisplayedScrollingRowIndex++;
                }
            }
        }
        public void MoveLast()
        {
            // Targets the 0-relative index of the last row and scrolls it to the top of the view.
            if (list.Rows.Count > 0 && CurrentRow < list.Rows.Count)
            {
                m_curIndex = list.Rows.Count - 1;
                list.ClearSelection();
                list.FirstDisplayedScrollingRowIndex = list.Rows.Count - 1;
            }
        }
        /// <summary>
        /// row is 1-relative and must be 1 to Rows.Count. topRowIndex -1 scrolls the target to the
        /// top: MoveTo(10) gives m_curIndex 9 and top row 9, while MoveTo(10, 4) keeps index 4 at
        /// the top.
        /// </summary>
        public void MoveTo(int row, int topRowIndex = -1)
        {
            if (list.Rows.Count > 0 && row > 0 && row <= list.Rows.Count)
            {
                m_curIndex = row - 1;
                list.ClearSelection();
                list.FirstDisplayedScrollingRowIndex = (topRowIndex != -1 ? topRowIndex : row - 1);
            }
        }
        #endregion
        #endregion

        #region Stuff the list with info from the new Table/Row
        private void StuffList()
        {
            // Does nothing until m_init is set, so calls made during setup leave the grid
            // untouched.
            if (m_init)
            {
                // Re-runs the query with Rec's current Filter and Sort. Every filter and sort
                // change in this file reaches the grid through this call.
                Rec.Query();

                // The rows being removed raise SelectionChanged under Mono; the handler must not
                // select one of them.
                m_updatingSel = true;
                list.Rows.Clear();
                m_updatingSel = false;
                // The cache is rebound to Rec and emptied so cell requests after the re-query
                // cannot return strings from the old result.
                m_cache.Rec = Rec;
                m_cache.Reset();

                // In virtual mode, setting RowCount makes the grid request cells through
                // list_CellValueNeeded. An empty result leaves the grid with no rows.
                if (Rec.RowCount > 0)
                {
                    list.RowCount = Rec.RowCount;
                }
            }
        }
        #endregion


        #region Sort the List

        #region (1) the List
        /// <summary>
        /// Virtual-mode handler that supplies every cell from m_cache. The record number, colour,
        /// picture and text are all looked up by 1-relative record row.
        /// </summary>
        private void list_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var grid = sender as DataGridViewX;

            int row = e.RowIndex;
            // A request for row 0 while row 0 is not the top displayed row is answered with the
            // top displayed row. For example, with row 40 at the top, a request for 0 is filled
            // from row 40.
            if (row != grid.FirstDisplayedScrollingRowIndex && row == 0)
            {
                row = grid.FirstDisplayedScrollingRowIndex;
            }
    
            // The count of visible rows, partial ones included, is passed to every cache lookup
            // below.
            int displayedRowCount = list.DisplayedRowCount(true);
            
            // Cells stay empty while there are no records, setup is unfinished or Rec is closed.
            if (Rec.RowCount > 0 && m_init && Rec.IsOpen)
            {
                // Converts the grid index to the cache's 1-relative row: grid index 0 is record 1,
                // and column 0 shows "1".
                row++; // 1 relative to 0 relative;
                switch (e.ColumnIndex)
                {
                    case 0:
                        e.Value = row.ToString();
                        // Column 0 also colours the whole row from the record's sort status:
                        // Unread is red, Queued, Processed and MpoImage are blue, and any other
                        // status is black. The colour is applied to every cell of the row.
                        RecTbl.SortStatus ss = m_cache.GetStatus(row, displayedRowCount);
                        Color color = Color.Black;
                        if (ss == RecTbl.SortStatus.Unread)
                        {
                            color = Color.Red;
                        }
						if (ss == RecTbl.SortStatus.Queued || ss == RecTbl.SortStatus.Processed || ss == RecTbl.SortStatus.MpoImage)
						{
							color = Color.Blue;
						}
						foreach (DataGridViewCell cell in list.Rows[e.RowIndex].Cells)
                        {
                            cell.Style.ForeColor = color;
                        }
                        break;
                    case 1:
                        e.Value = m_cache.GetString(row, RecordCache.ListItems.TesterType, displayedRowCount);
                        break;
                    case 2:
                        e.Value = m_cache.GetString(row, RecordCache.ListItems.ID, displayedRowCount);
                        break;
                    case 3:
                        e.Value = m_cache.GetString(row, RecordCache.ListItems.Date, displayedRowCount);
                        break;
                    case 4:
                        e.Value = m_cache.GetString(row, RecordCache.ListItems.Status, displayedRowCount);
                        break;
                    case 5:
                        e.Value = m_cache.GetString(row, RecordCache.ListItems.Length, displayedRowCount);
                        break;
                    case 6:
                        e.Value = m_cache.GetString(row, RecordCache.ListItems.HR, displayedRowCount);
                        break;
                    case 7:
                        // limit picture
                        int image = m_cache.GetString(row, RecordCache.ListItems.Limit, displayedRowCount) != null &&
                        m_cache.GetString(row, RecordCache.ListItems.Limit, displayedRowCount).ToString() == "Switch/PoE" ? 
                            3 : m_cache.GetImageIdx(row, displayedRowCount);

                        // A "Switch/PoE" limit uses picture 3, and every other limit uses the
                        // cache's image index. The chosen index is kept in the cell Tag for later
                        // readers.
                        list.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = image; // use cell.tag to save picture index for others to read later
                        e.Value = imageListInfo.Images[image]; // a picture in the imageListInfo ImageList
                        break;
                    case 8:
                        e.Value = m_cache.GetString(row, RecordCache.ListItems.Limit, displayedRowCount); // this is the limit name itself
                        break;
                }
                // The list context menu is attached to the row each time one of its cells is
                // filled.
                list.Rows[e.RowIndex].ContextMenuStrip = cmList;
            }
        }
        #endregion


        #region Sorting List
        // sorts the way the database is displayed
        // does not sort the way the tree is shown
        public void SortList()
        {
            // The sort string comes from m_sortRecs. The header glyphs are refreshed to match it,
            // and then Rec.Sort is set and the list re-queried.
            string sortStr = m_sortRecs.SortString();
            SetSortHeaderIcons();
            Rec.Sort = sortStr;
            StuffList();
        }
        #endregion


        #region Selections in the List
        //******************************************************************
        // 5 Selections
        //******************************************************************
        public void SelectAll()
        {
            list.SelectAll();
        }
        #endregion

        #region Sorting the List
        private void list_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on column 0's header selects every row and does not sort.
            if (e.ColumnIndex == 0)
            {
                // this is the row header
                SelectAll();
                return;
            }
            // Replaces any multi-column sort with a sort on this column's Name, saves it, then
            // re-queries through SortList.
            m_sortRecs.SortSingle(list.Columns[e.ColumnIndex].Name);
            m_sortRecs.SaveSort();
            this.SortList();
        }

        // Set icons to indicate the current sort order for list columns
        public void SetSortHeaderIcons()
        {
            // With no sort items, the glyphs are left as they are.
            SortRecs.SortItem[] sortItems = m_sortRecs.SortItems;
            if (sortItems == null)
            {
                return;
            }

            foreach (DataGridViewColumn col in list.Columns)
            {
                // Column 0 never gets a glyph. Each other column is reset to None and then matched
                // by casting the item type to int and comparing it with the column index, so the
                // sort types must line up with column positions. If several items match one
                // column, the last one sets the glyph.
                if (col.Index != 0)
                {
                    col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                    foreach (SortRecs.SortItem item in sortItems)
                    {
                        if ((int)item.type == col.Index && item.order != SortRecs.SortOrder.None)
                        {
                            col.HeaderCell.SortGlyphDirection = item.order == SortRecs.SortOrder.Ascending ?
                                System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion


        //******************************************************************
        // Load Info on View of Selected Record
        //******************************************************************

        #region Show Info on Selected Record

        #region Clear View
        private void ClearResultSummary() // never called from outside 
        {
            // Hides the test list, labels and buttons, and ClearTestSummary hides the three
            // summary group boxes.
            lvTests.Items.Clear();
            ClearTestSummary();
            lblPolarity.Visible = false;
            lblFibers.Visible = false;
            gpTests.Visible = false;
            bDetail.Visible = false;
            bProperties.Visible = false;
            lblInfo2.Visible = false;
        }
        private void ClearTestSummary()
        {
            gbMain.Visible = false;
            gbRemote.Visible = false;
            gpInfo.Visible = false;
        }
        #endregion

        #region Loading Pane
        private void LoadSummaryPane(bool forceUpdate = false)
        {
            TestRecord trecord = null;
            // Rows exist but none are selected. m_updatingSel suppresses clearing while the list
            // is being refilled, which avoids flicker. On an empty list this branch is skipped,
            // minRow stays 0, no record loads, and the pane is cleared below.
            if (list.SelectedRows.Count == 0 && list.Rows.Count > 0)
            {
                // no selection in multi selection list
                if (!m_updatingSel)
                {
                    // clear info pane except when record added to list to avoid flicker
                    m_selHash = 0;
                    ClearResultSummary();
                    ClearTestSummary();
                }
                return;
            }
            // The row count acts as a "no selection" sentinel. The loop keeps the lowest selected
            // index: with rows 7, 3 and 5 selected, minRow is 3 and Rec.Move(4) follows.
            int minRow = list.Rows.Count;

            foreach (DataGridViewRow row in list.SelectedRows)
            {
                if (row.Index < minRow)
                {
                    tempIndex = minRow = row.Index;
                }
            }

            // Avoid jumping back to the first row if a previously deleted row
            // is still highlighted. (Highlight is cleared in DocForm.Delete.)

            if (minRow < list.Rows.Count)
            {
                // Rec.Move is 1-relative. When the record hash equals the last shown hash,
                // reloading is skipped unless forceUpdate is set; the record may stand on another
                // row after the list is refilled, so the current row still follows it.
                Rec.Move(minRow + 1);
                // An unchanged hash means the pane already shows this record, so only the current
                // row is updated.
                if (Rec.hash == m_selHash && !forceUpdate)
                {
                    CurrentRow = minRow + 1;
                    m_curIndex = minRow;
                    return; // nothing else to do
                }
                // Loads the record at the 0-relative row as a test record, and remembers its hash
                // for the next comparison.
                trecord = m_flwFile.UpdateCurrentRecord(minRow);
                m_selHash = Rec.hash;
            }

            // With no record, an open detail dialog is emptied and the hash is reset so the next
            // selection always reloads.
            if (trecord == null)
            {   //no current Record
                MainForm mf = MdiParent as MainForm;
                if (mf != null && mf.IsDetailDialogActive())
                {
                    mf.ClearRecordDetail();
                }
                m_selHash = 0;
                ClearResultSummary();
                return;
            }

            // From here the record is shown, so the 0-relative cursor follows the selection.
            m_curIndex = minRow;

            ClearTestSummary();

            // Records without metadata leave the pane cleared.
            RecordMetaData meta = trecord.GetMetaData();
            if (meta == null)
            {   // None
                this.ClearResultSummary();
                return;
            }

			// When the brief could not be deserialized, the pane is cleared and lblInfo2 gets the
			// text for the deserialize status.
			if (meta.BriefDeserializeError)
			{
				this.ClearResultSummary();
				this.lblInfo2.Text = EnumString.Text(meta.BriefDeserializeStatus);
				return;
			}

			// The cable type line appears only when the metadata carries a cable type.
			if (!string.IsNullOrEmpty(meta.CableType))
            {
                this.lblInfo2.Text = Txt.CABLE_TYPE_LABEL_2_PNT + " " + meta.CableType;
                this.lblInfo2.Visible = true;
            }
            else
            {
                this.lblInfo2.Visible = false;
            }

            // Load Test Pane
            if (!LoadTestList(trecord))
            {                
                ClearResultSummary(); // no sub-records
                return;
            }

            // Show summary info
            gpTests.Visible = true;
            lvTests.Visible = true;
            bDetail.Visible = true;
            bProperties.Visible = true;
            if (lvTests.Items.Count > 0)
            {
                //select the first subrecord along with the master
                lvTests.SelectedIndices.Add(0); // each number counts from 0
            }

            // Now reload all tabs but clear selected test info
            lvTests.SelectedIndices.Clear();
            // An open detail dialog follows the selection. It is closed when the data file is
            // busy, and otherwise it shows this record.
            if (this.MdiParent != null && this.MdiParent.GetType() == typeof(MainForm))
            {
                MainForm mf = MdiParent as MainForm;
                if (mf != null && mf.IsDetailDialogActive())
                {
                    if (IsDataFileBusy(true))
                    {
                        mf.CloseRecordDetail();
                    }
                    else
                    {
                        mf.ShowTestRecordDetail(trecord);
                    }
                }
            }

			// The cable ID is read from column 2 of the current cell's row, or null without a
			// current cell. When it differs from the metadata's RawCableID, the cache re-reads
			// that row so the list agrees with the summary.
			m_selectedCableID = (this.list?.CurrentCell == null ? null : this.list[2, this.list.CurrentCell.RowIndex]?.FormattedValue?.ToString());

			//Summary Cable ID doesnt match one that is selected in list
			if (!string.IsNullOrEmpty(m_selectedCableID) && !meta.RawCableID.Equals(m_selectedCableID))
				this.m_cache.ReCache(this.list.CurrentCell.RowIndex,this.list.DisplayedRowCount(true));



			// The Detail button is disabled for a WifiConnect record whose first test brief has no
			// wifiConnectTest, and enabled for every other record.
			TesterInterfaceBase.ResultBrief brief = trecord != null ? trecord.GetBrief() : null;
            TesterInterfaceBase.TestBrief subRecord = brief != null ? brief[0] : null;
            
            if (trecord.GetMetaData().Type == TestID.WifiConnect.ToString() && subRecord.wifiConnectTest == null)
            {
                bDetail.Enabled = false;
                bDetail.Refresh();
            }
            // Enable or disable the Detail Button depending on TestResult existing.
            else
            {
                bDetail.Enabled = true;
                bDetail.Refresh();
            }
        }
        #endregion

        #region Information in Panes
        /// <summary>
        /// Rebuilds lvTests from the record's brief. It returns false only when there is no brief,
        /// and true even when no rows were added.
        /// </summary>
        private bool LoadTestList(TestRecord trec)
        {
            lvTests.Items.Clear();

            RecordMetaData meta = trec.GetMetaData();
            ResultBrief br = meta?.Brief;

            if (br == null) // could be null if test on minirt with missing mandatory data
            {
                return false;
            }

            // Results from the LinkIQ and LinkIQ Duo platforms go to LoadTestPanelSummary instead
            // of adding rows. For other platforms, each sub-record except VISUAL_INSPECT becomes
            // one row.
            foreach (TestBrief subRec in br)
            {
                // LinkIQ results fill the test panel summary instead of adding list rows. Visual
                // inspect entries are left out of the list.
                if (meta.Platform == ResultPlatform.LinkIQ || meta.Platform == ResultPlatform.LinkIQDuo)
                {   // Don't add item to list for t tester results
                    LoadTestPanelSummary(subRec);
                }
                else if (subRec.TestType != TestID.VISUAL_INSPECT) // visual inspect may be added
                {
                    // The row label depends on whether the record is an OTDR span.
                    string typeText = EnumString.OtdrText(subRec.TestType, meta.IsOtdrSpan);

                    // For a single-trace MPO image test, the label is the name of the matching
                    // single-end image test.
                    IMpoImageResult iMpo = trec.GetMpoImageInterface();
                    if (iMpo != null)
                    {
                        // Single trace mpo image test so replace IMAGE/video-scope with a meaningful name
                        // Convert from IMAGE/video-scope to actual name as it won't be found in the tip file
                        if (iMpo.isMpoImageSingle(subRec.TestType))
                        {
                            // Single-trace MPO image tests are named ImageEnd1 for ImageMpoEnd1
                            // and ImageEnd2 otherwise.
                            typeText = EnumString.Text(subRec.TestType == TestID.ImageMpoEnd1 ? TestID.ImageEnd1: TestID.ImageEnd2);
                        }
                    }

                    // Each row holds the type label, the brief summary text (which can use the MPO
                    // loss interface), and a "*" for star statuses. The row colour comes from the
                    // test status.
                    IMpoLossResult iMpoLoss = trec.GetMpoLossInterface();
                    ListViewItem item = lvTests.Items.Add(typeText);
                    if (item != null)
                    {
                        string text = DataString.BriefSummaryText(subRec, iMpoLoss);
                        item.SubItems.Add(text);
                        ResultStatus ts = subRec.GetTestStatus();
                        if (EnumMapper.IsStarStatus(ts))
                        {
                            item.SubItems.Add("*");
                        }
                        item.ForeColor = StatusColor.RedBlueBlack(ts);
                    }
                }
            }
            return true;
        }
        #endregion

        #region Track and Respond to list Layout changes

        //******************************************************************
        // Layout Change of the List

        private void StoreListLayout()
        {   // stores the layout if all init actions have been done

            // Layout is saved only after setup, and only for the first 10 columns. A column is
            // skipped when its display index is outside 0 to 9 or its width is 10 or less. For
            // example, column 2 at width 120 and position 4 stores 120 under ColWidth0 + 2 and 4
            // under ColIndex0 + 2.
            if (m_init)
            {
                int num = list.Columns.Count;
                for (int i = 0; i < num && i < 10; i++)
                {
                    int idx = list.Columns[i].DisplayIndex;
                    int wid = list.Columns[i].Width;
                    if (idx >= 0 && idx < 10 && wid > 10)
                    {
                        MySettings.SetI(MySettings.Name.ColWidth0 + i, wid);
                        MySettings.SetI(MySettings.Name.ColIndex0 + i, idx);
                    }
                }
            }
        }

        private void timerColMoved_Tick(object sender, EventArgs e)
        {   // wait some time until stuff in list stops moving before storing layout since 
            // no notification is sent when column drop is completed.
            this.timerColMoved.Enabled = false;
            this.StoreListLayout();
        }

        private void list_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Width changes are saved at once, while display-index changes wait for timerColMoved.
            StoreListLayout();
        }

        private void list_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Each move restarts the wait by enabling the timer; the layout is saved when it
            // ticks.
            this.timerColMoved.Enabled = true;
        }

        #endregion

        //******************************************************************
        // Context Menu in the List
        //******************************************************************

        private void cmList_Opening(object sender, CancelEventArgs e)
        {
            // Every item is shown first, then the trash state decides which to hide. Only Restore
            // is offered on the trash node, and Restore is the only item hidden elsewhere.
            foreach (ToolStripMenuItem item in this.cmList.Items)
            {   // makes all items visible to start with
                item.Visible = true;
            }

            if (OnTrashNode())
            {
                // On Trash Folder, so hide menu items that don't belong
                cmListCopy.Visible = false;
                cmListCut.Visible = false;
                cmListDelete.Visible = false;
                cmListDetail.Visible = false;
                cmListProp.Visible = false;
                cmListLocate.Visible = false;
            }
            else
            {
                cmListRestore.Visible = false;
            }
        }

        public void Restore(Object sender, EventArgs e)
        {
            // Runs Restore(false) inside an error-manager scope named for the action.
            using (ErrMgr.StartFunction("Restoring Selected Recycle Bin Record"))
            {
                Restore(false);
            }
        }


        private void cmListLocate_Click(object sender, EventArgs e)
        {
            // Uses the lowest selected row, and returns when nothing is selected.
            int minRow = list.Rows.Count;
            foreach (DataGridViewRow row in list.SelectedRows)
            {
                if (row.Index < minRow)
                {
                    minRow = row.Index;
                }
            }
            if (minRow >= list.Rows.Count)
            {
                return;
            }
            // The values in columns 1 and 2 identify the record. They are used to find its row
            // again after the tree selection changes.
            string id = (string)list.Rows[minRow].Cells[1].Value;
            string cable = (string)list.Rows[minRow].Cells[2].Value;


            // Holds the folder and location names of Rec's current record in the order the tree is
            // walked: five folders, then project down to patch.
            string[] names = new string[13];
            names[0] = Tbl606.NotSet; // not needed, but all node.Text filled in
            names[1] = Rec.folder1;
            names[2] = Rec.folder2;
            names[3] = Rec.folder3;
            names[4] = Rec.folder4;
            names[5] = Rec.folder5;     // 
            names[6] = Rec.project;     //
            names[7] = Rec.site;        // if name NotSet, stays in subfolder
            names[8] = Rec.building;    //  invisible
            names[9] = Rec.floor;       //  
            names[10] = Rec.room;       //
            names[11] = Rec.rack;       //
            names[12] = Rec.patch;      // 

            // Starting at the root, each name that is not NotSet moves into the child node with
            // that text. A name without a matching child leaves the walk where it is. For example,
            // folder1 NotSet, project "P" and site "S" lead root to P to S.
            Node node = (tree.Nodes[0]);
            for (int i = 0; i < 13; i++)
            {
                if (names[i] != Tbl606.NotSet)
                {
                    foreach (Node n in node.Nodes)
                    {
                        if (n.Text == names[i])
                        {
                            node = n;
                            break;
                        }
                    }
                }
            }

            // When no level matched, the walk is still at the root and nothing is selected.
            if (node != tree.Nodes[0])
            {
                // After the tree node is selected, the list is scanned for the first row with the
                // same column 1 and column 2 values. That row becomes current and is scrolled into
                // view if hidden.
                tree.SelectNode(node, eTreeAction.Code);
                foreach (DataGridViewRow row in list.Rows)
                {
                    if ((string)row.Cells[1].Value == id && (string)row.Cells[2].Value == cable)
                    {
                        m_curIndex = row.Index;
                        list.ClearSelection();
                        if (!row.Displayed)
                        {
                            list.FirstDisplayedScrollingRowIndex = row.Index;
                        }
                        break;
                    }
                }
            }
        }
        #endregion


        //******************************************************************
        // Miscellaneous Event Handlers
        //******************************************************************

        #region Tracking Splitter Movements
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            // The splitter positions are kept in the settings as the panels resize.
            MySettings.SplitterVert = panel1.Width;
        }
        private void panel2_SizeChanged(object sender, EventArgs e)
        {
            MySettings.SplitterHorz = panel2.Height;
        }
        #endregion

        #region Handling Mouse Events
        //******************************************************************
        // Mouse Events
        //******************************************************************

        private void imageVALTEVIK_Click(object sender, EventArgs e)
        {
            // Opens the address with the system's default handler, and any failure to start it is
            // ignored.
            try
            {
                Process.Start("http://www.vendor.example");
            }
            catch
            {
            }
        }
        private void imageVALTEVIK_MouseEnter(object sender, EventArgs e)
        {
            // The status bar shows the address while the pointer is over the image and is cleared
            // when it leaves.
            LinkWareApp.MF.ProgInfo.Text = "http://www.vendor.example";
        }
        private void imageVALTEVIK_MouseLeave(object sender, EventArgs e)
        {
            LinkWareApp.MF.ProgInfo.Text = "";
        }
        #endregion


        #region Status Bar
        // status bar info on sizes of records
        public void SetStatusBar()
        {
            // Only runs after setup.
            if (m_init)
            {
                if (this.workerStatus.IsBusy)
                {
                    // A running worker gets up to 100 cancel requests, 10 ms apart, which is about
                    // one second. DoEvents lets the worker's Invoke calls and its completion run
                    // on this thread so IsBusy can clear.
                    for (int i = 0; i < 100 && this.workerStatus.IsBusy; i++)
                    {
                        // cancel the other one again
                        workerStatus.CancelAsync();
                        Application.DoEvents(); // let thread change IsBusy state
                        Thread.Sleep(10);
                    }
                }
                if (this.workerStatus.IsBusy)
                {
                    // shouldn't get here
                    return; // one is busy and can't stop so don't start another one
                }

                MainForm mf = LinkWareApp.MF;
                // "..." marks the length as pending while the fields are refilled.
                mf.ProgLength.Text = (Rec.RowCount > 0 ? "..." : "");
                mf.ProgRecord.Text = "";
                mf.ProgSelect.Text = "";
                mf.ProgTotal.Text = "";
                double sum = 0.0;
                // More than 100 selected rows are summed on the worker. The selected indices are
                // copied here because the worker does not read the grid. The four-slot array
                // receives the status texts.
                if (list.SelectedRows.Count > 100)
                {
                    // let another thread worry about it
                    string[] args = new string[4];
                    int[] selRows = new int[list.SelectedRows.Count];
                    for (int k = 0; k < selRows.Length; k++)
                    {
                        selRows[k] = list.SelectedRows[k].Index;
                    }
                    this.workerStatus.RunWorkerAsync(new object[] { args, selRows, CurrentRow, list.Rows.Count });
                    return;
                }
                // Lengths are summed in feet or meters according to the setting, and NaN lengths
                // are skipped. Rec.GetLength takes the 1-relative row.
                bool useFt = MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET;
                foreach (DataGridViewRow row in list.SelectedRows)
                {
                    double val = Rec.GetLength(row.Index + 1, useFt);

                    if (!double.IsNaN(val))
                    {
                        sum += val;
                    }
                }
                // Feet are shown with 0 decimals and meters with 1.
                mf.ProgLength.Text = useFt ?
                    DataString.Text(sum, 0, MeasUnits.Feet) :
                    DataString.Text(sum, 1, MeasUnits.Meters);
                int num = Rec.RowCount;
                // The counters are padded to four digits, e.g. record 7 shows "REC: 0007". The
                // record number is 0 when the list is empty.
                mf.ProgRecord.Text = string.Format("REC: {0:0000}", (num > 0 ? CurrentRow : 0));
                mf.ProgSelect.Text = string.Format("SEL: {0:0000}", list.SelectedRows.Count);
                mf.ProgTotal.Text = string.Format("TOT: {0:0000}", num);
            }
        }

        private void workerStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            // Unpacks the state built in SetStatusBar: the result array, the selected indices, the
            // current row and the row count. Nothing is computed without indices or with an array
            // of the wrong size.
            object[] state = (object[])e.Argument;
            string[] args = (string[])state[0];
            int[] selRows = (int[])state[1];
            int loccnt = selRows.Length;
            if (loccnt > 0 && args != null && args.Length == 4)
            {
                bool useFt = MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET;
                double sum = 0.0;
                foreach (int index in selRows)
                {
                    // Cancellation is checked before each record, so SetStatusBar's cancel
                    // requests stop the loop between lengths.
                    if (workerStatus.CancellationPending)
                    {
                        break;
                    }
                    // Each length is read on the UI thread through Invoke, so Rec is only touched
                    // on that thread.
                    double val = (double)this.Invoke((Func<double>)(() => Rec.GetLength(index + 1, useFt)));

                    if (!double.IsNaN(val))
                    {
                        sum += val;
                    }
                }
                // Fills the same four status texts as the inline path, using this file's own
                // number formats.
                args[0] = useFt ? sum.ToString("0") + " " + Txt.PARENS_FT : sum.ToString("0.0") + " " + Txt.PARENS_METERS;
                args[1] = string.Format("REC: {0:0000}", (int)state[2]);
                args[2] = string.Format("SEL: {0:0000}", loccnt);
                args[3] = string.Format("TOT: {0:0000}", (int)state[3]);
                e.Result = args; // args array passed to e.Result of the workerStatus_RunWorkerCompleted event handler
            }
        }

        private void workerStatus_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The status bar changes only when the worker finished without error and returned the
            // four texts.
            if (e.Error == null && e.Result != null)
            {
                string[] args = (string[])e.Result;
                MainForm mf = LinkWareApp.MF;

                if (args.Length == 4 && mf != null)
                {
                    mf.ProgLength.Text = args[0];
                    mf.ProgRecord.Text = args[1];
                    mf.ProgSelect.Text = args[2];
                    mf.ProgTotal.Text = args[3];
                }
            }
        }
        #endregion


        // Extra Files Folder
        private void DocForm_KeyDown(object sender, KeyEventArgs e)
        {
            string str = e.KeyCode.ToString();
            // Ctrl+Alt+F opens the extra-files dialog, or shows a message when the project has
            // none.
            if (e.Control && e.Alt && str == "F")
            {
                if (Admin.LogFileCount() == 0)
                {
                    MyMessageBox.Show("No extra files stored in this project.", LinkWareApp.Name);
                    return;
                }
                ExtraFilesDialog dlg = new ExtraFilesDialog();
                dlg.Admin = this.Admin;
                dlg.ShowDialog();
                dlg.Dispose();
            }
        }
        #region Multiple Records

        #region Move Records

        public void Copy(Object sender, EventArgs e)
        {
            // Returns silently when the data file is busy or a tree node is being edited. The
            // error-manager scope wraps the copy.
            if (this.IsDataFileBusy(true) || tree.IsCellEditing)
            {
                return;
            }

            using (ErrMgr.StartFunction("Copying Records"))
            {
                CopyRecs(false);
            }
        }


        public void Cut(Object sender, EventArgs e)
        {
            // Same guards as Copy. CopyRecs(true) also removes the records from their source.
            if (this.IsDataFileBusy(true) || tree.IsCellEditing)
            {
                return;
            }

            using (ErrMgr.StartFunction("Cutting Records"))
            {
                CopyRecs(true);
            }
        }

        #endregion

        #endregion


        /// <summary>
        /// Moves records into another document under nodeToDropTo. Returns false when the target or
        /// its database manager is missing, the file is busy or a tree cell is being edited.
        /// Otherwise it returns whether any records were moved.
        /// </summary>
        public bool DragAndDropToOtherDoc(DocForm dropToDoc, TesterInterfaceBase.Node606APath nodeToDropTo)
        {
            if (dropToDoc == null || dropToDoc.DbMgr == null || nodeToDropTo == null || IsDataFileBusy(true) || tree.IsCellEditing)
            {
                return false;
            }

            // copy this to that, drag means source also has to be removed, both should update hashtable keeping track of hash (unless waste of computing power)
            // no trash is records don't have the same hash, leave alone
            using (ErrMgr.StartFunction("Drag and Drop Between Files"))
            {
                using (LwBusy busy = new LwBusy())
                {
                    DataGridViewSelectedRowCollection rows = list.SelectedRows;
                    int selectCount = rows != null ? rows.Count : 0;
                    // A list drag needs selected rows, while a tree-node drag (m_listDrag false)
                    // always proceeds.
                    if (selectCount > 0 || !m_listDrag)
                    {
                        // move records to other file with same hashcode and they
                        // either have to be written in such a way that they aren't in the trash
                        // or they have to be taken out of the trash

                        MainForm mf = LinkWareApp.MF;
                        DatabaseManager dbMgrToDropTo = dropToDoc.DbMgr;

                        // For a tree-node drag with low-level records excluded, the list is
                        // refilled with m_dragFilter so it holds every record under the dragged
                        // node. m_dragFilter is then emptied, and every row is selected and moved.
                        if (!m_listDrag)
                        {   // go through whole table without filter
                            if (!MySettings.IncLowLevel)
                            {
                                Rec.Filter = m_dragFilter;
                                StuffList();
                                m_dragFilter = string.Empty;
                            }
                            SelectAll();
                            rows = list.SelectedRows;
                            selectCount = rows.Count;
                        }
                        // The source changes are grouped in one transaction that ends after the
                        // loop.
                        Rec.TransactionBegin();
                        List<long> recsToIncrement = new List<long>();
                        // The target's hash list is read once and shared by every DropFromOtherDb
                        // call. recsToIncrement collects the target records whose reference counts
                        // are raised after the loop.
                        List<long> hashesToDropTo = dbMgrToDropTo.GetRecDataHashList();
                        mf.ProgressStart(Txt.DRAG_DROPPING, "", selectCount, (selectCount > 100));
                        int i = 0;

                        // Each row is made current by its 1-relative index, copied into the
                        // target, then deleted from this file. Progress is updated every 10
                        // records and the loop stops when the user cancels.
                        while (i < selectCount && !mf.ProgressCanceled())
                        {
                            Rec.Move(rows[i].Index + 1);
                            dbMgrToDropTo.DropFromOtherDb(DbMgr, m_listDrag, nodeToDropTo, hashesToDropTo, recsToIncrement);

                            Rec.FastDelete(rows[i].Index + 1);
                            i++;
                            if ((i % 10) == 0)
                            {
                                mf.ProgressValue(i, Txt.RECORD + ":" + i.ToString());
                            }
                        }

                        // The cancel state is read before ProgressEnd closes the progress display.
                        bool cancel = mf.ProgressCanceled();
                        mf.ProgressValue(selectCount, Txt.RECORD + ":" + i.ToString());
                        mf.Update();
                        Application.DoEvents();
                        mf.ProgressEnd();
                        Rec.TransactionEnd();
                        // Reference counts in the target are raised in one call after the
                        // transaction, and only when something was collected.
                        if (recsToIncrement.Count > 0)
                        {
                            dbMgrToDropTo.RecDataMgr.IncrementRefList(recsToIncrement);
                        }

                        this.Modified = true;
                        // After a tree-node drag, the parent's path is taken first because the
                        // node is then removed. The tree is reloaded, the parent is reselected and
                        // expanded, and the normal filter is restored.
                        if (mf.DragNode != null && selectCount > 0)
                        {
                            Node606APath path = GetNodePath(mf.DragNodeParent);
                            if (!cancel || i == selectCount - 1)
                            {
                                this.RecursiveNodeDel(mf.DragNode);
                            }
                            LoadTree();
                            if (path != null)
                            {
                                SelectTreeNode(path);
                                if (tree.SelectedNode != null)
                                {
                                    tree.SelectedNode.Expand();
                                }
                            }
                            Rec.Filter = this.GetFilter(MySettings.IncLowLevel);
                        }

                        // The list is re-queried and the trash icon refreshed after every move,
                        // whether it came from the list or the tree.
                        StuffList();
                        SetTrashIcon();
                    }

                    return selectCount > 0;
                }
            }
        }
    }
    #endregion
}
