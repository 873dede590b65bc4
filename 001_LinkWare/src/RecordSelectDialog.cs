/*
 * Shows a modal dialog for picking records. On the left is a tree of Node606A nodes with tri-state
 * checkbox images; on the right is a virtual-mode grid listing the records of the tree node that
 * is currently selected. The IRecordSelector passed to ShowDialog holds all record data and
 * selection state. The tree check images and the grid row selection are both rebuilt from it, and
 * user actions on either control are written back to it. m_updatingSelectedListItemsFromData stops
 * grid selection changes made by the code from being written back to the selector as if the user
 * had made them. The dialog is only usable through ShowDialog(IRecordSelector, Bitmap); Load then
 * builds the tree and the grid columns, or aborts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using LinkWareData;
using DevComponents.DotNetBar;
using TesterInterfaceBase;

namespace LinkWare
{
    public partial class RecordSelectDialog : Form
    {
        // TreeView State Values
        private const int STATE_UNCHECKED = 0;
        /// <summary>
        /// These values are used directly as StateImageIndex, so they must match the image order in
        /// imageListCheckBoxes: 0 blank, 1 black check, 2 grey check.
        /// </summary>
        private const int STATE_CHECKED = 1;
        private const int STATE_MIXED = 2;

        /// <summary>
        /// m_sortColumn starts at -1 so that the first header click always counts as a new column
        /// and sorts ascending.
        /// </summary>
        public RecordSelectDialog()
        {
            // Required for Windows Form Designer support
            m_recSelector = null;
            m_sortColumn = -1;
            m_ascending = true;
            InitializeComponent();
            m_selListRows = null;
            m_updatingSelectedListItemsFromData = false;
        }

        /// <summary>
        /// Returns Abort without showing anything, because the dialog cannot work without a record
        /// selector.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            return DialogResult.Abort;
        }

        /// <summary>
        /// Same as the parameterless overload: without a record selector the dialog returns Abort
        /// without being shown.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            return DialogResult.Abort;
        }

        /// <summary>
        /// The selector must be stored before base.ShowDialog, because the Load handler reads it at
        /// once. m_cableIdUpdater is null when the selector does not also implement
        /// ICableIdUpdater.
        /// </summary>
        public DialogResult ShowDialog(IRecordSelector recSelector, Bitmap rootNodeImg)
        {
            if (recSelector == null)
            {
                return DialogResult.Abort;
            }
            m_recSelector = recSelector;
            m_cableIdUpdater = recSelector as ICableIdUpdater;
            m_rootNodeImg = rootNodeImg;
            return base.ShowDialog();
        }

        /// <summary>
        /// LoadTree runs first, and because of short-circuiting SetupList is skipped if it fails.
        /// Setting DialogResult during Load closes the modal dialog with Abort. Selecting Nodes[0]
        /// raises AfterSelect, which fills the grid. UpdateTreeFromList then works from that
        /// selected node.
        /// </summary>
        private void RecordSelectDialog_Load(object sender, EventArgs e)
        {
            if (!LoadTree() || !SetupList())
            {
                DialogResult = DialogResult.Abort;
                return;
            }
            Text = m_recSelector.TitleBarText();
            btnOK.Text = m_recSelector.OkButtonText();
            btnSelAllListItems.Text = TextLib.Txt.SELECT_ALL_LIST_ITEMS;
            btnAssignIDs.Text = TextLib.Txt.ASSIGN_CABLE_IDS;
            if (treeView1.Nodes[0] != null)
            {
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
            dataGridView1.ClearSelection();
            UpdateTreeFromList();
            UpdateImportBtnEnable();
            UpdateSelDeselAllBtnText();
            if (m_cableIdUpdater != null && m_cableIdUpdater.SupportsCableIDUpdate())
            {
                btnAssignIDs.Visible = true;
                UpdateAssignCableIdsEnable();
            }
            // The one-pixel change raises SizeChanged, so RecordSelectDialog_SizeChanged lays out
            // the controls once before the dialog appears.
            Height += 1;
        }

        /// <summary>
        /// Adds one column per name the selector returns, in order, so column indices match
        /// GetCellValue's column argument. A null or empty list returns false and aborts the
        /// dialog.
        /// </summary>
        private bool SetupList()
        {
            List<string> colNames = m_recSelector.GetColumnNames();
            if (colNames == null || colNames.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < colNames.Count; i++)
            {
                dataGridView1.Columns.Add(colNames[i], colNames[i]);
                if (i == 0 || i == 1)
                {
                    // Only the first two columns are widened, each by 50 pixels over the default.
                    dataGridView1.Columns[i].Width += 50;
                }
            }
            return true;
        }

        /// <summary>
        /// The selector's roots form a sibling chain linked by NextSibling. Loading fails when
        /// there is no root, or when neither the first root nor its next sibling has any children.
        /// Each root in the chain becomes a top-level tree node, and its subtree is added
        /// recursively.
        /// </summary>
        private bool LoadTree()
        {
            Node606A root606Node = m_recSelector.GetRootNode();
            if (root606Node == null)
            {
                return false;
            }
            if (root606Node.FirstChild == null)
            {
                if (root606Node.NextSibling == null || root606Node.NextSibling.FirstChild == null)
                {
                    return false;
                }
            }
            treeView1.ImageList = ImageList1;
            if (m_rootNodeImg != null)
            {
                // Replaces image 0 of ImageList1. RecursiveLoadTreeNode never assigns index 0 (its
                // icons start at Folder = 1), and root nodes set no index of their own.
                treeView1.ImageList.Images[0] = m_rootNodeImg;
            }
            treeView1.StateImageList = imageListCheckBoxes;
            for (Node606A data606RootNode = root606Node; data606RootNode != null; data606RootNode = data606RootNode.NextSibling)
            {
                TreeNode tvRootNode = new TreeNode
                {
                    Text = data606RootNode.NodeID.Name,
                    Tag = data606RootNode,
                    StateImageIndex = STATE_UNCHECKED
                };
                treeView1.Nodes.Add(tvRootNode);
                RecursiveLoadTreeNode(data606RootNode.FirstChild, tvRootNode);
                tvRootNode.Expand();
            }
            return true;
        }

        /// <summary>
        /// The values are indices into ImageList1 and must stay in step with its image order, for
        /// example 2 for project.bmp and 8 for patch.bmp.
        /// </summary>
        private enum TreeViewImageID
        {
            Folder = 1,
            Project = 2,
            Site = 3,
            Building = 4,
            Floor = 5,
            Room = 6,
            Rack = 7,
            Patch = 8
        }

        /// <summary>
        /// Walks the first-child / next-sibling chain. The first child is added under this node,
        /// and each next sibling recurses with the same tree parent. Recursion depth therefore
        /// grows with both nesting depth and sibling count. Levels not matched by the switch get no
        /// image index.
        /// </summary>
        private void RecursiveLoadTreeNode(Node606A data606Node, TreeNode tvParentNode)
        {
            if (data606Node == null)
            {
                return;
            }
            TreeNode tvNode = new TreeNode(data606Node.NodeID.Name);
            tvNode.Tag = data606Node;

            tvNode.StateImageIndex = STATE_UNCHECKED;
            tvParentNode.Nodes.Add(tvNode);

            switch (data606Node.NodeID.Level)
            {
                case Node606ALevel.Folder1:
                case Node606ALevel.Folder2:
                case Node606ALevel.Folder3:
                case Node606ALevel.Folder4:
                case Node606ALevel.Folder5:
                    tvNode.ImageIndex = (int)TreeViewImageID.Folder;
                    tvNode.SelectedImageIndex = (int)TreeViewImageID.Folder;
                    break;
                case Node606ALevel.Project:
                    tvNode.ImageIndex = (int)TreeViewImageID.Project;
                    tvNode.SelectedImageIndex = (int)TreeViewImageID.Project;
                    break;
                case Node606ALevel.Site:
                    tvNode.ImageIndex = (int)TreeViewImageID.Site;
                    tvNode.SelectedImageIndex = (int)TreeViewImageID.Site;
                    break;
                case Node606ALevel.Building:
                    tvNode.ImageIndex = (int)TreeViewImageID.Building;
                    tvNode.SelectedImageIndex = (int)TreeViewImageID.Building;
                    break;
                case Node606ALevel.Floor:
                    tvNode.ImageIndex = (int)TreeViewImageID.Floor;
                    tvNode.SelectedImageIndex = (int)TreeViewImageID.Floor;
                    break;
                case Node606ALevel.Room:
                    tvNode.ImageIndex = (int)TreeViewImageID.Room;
                    tvNode.SelectedImageIndex = (int)TreeViewImageID.Room;
                    break;
                case Node606ALevel.Rack:
                    tvNode.ImageIndex = (int)TreeViewImageID.Rack;
                    tvNode.SelectedImageIndex = (int)TreeViewImageID.Rack;
                    break;
                case Node606ALevel.Patch:
                    tvNode.ImageIndex = (int)TreeViewImageID.Patch;
                    tvNode.SelectedImageIndex = (int)TreeViewImageID.Patch;
                    break;
                default:
                    break;
            }
            Node606A data606ChildNode = data606Node.FirstChild;
            if (data606ChildNode != null)
            {
                RecursiveLoadTreeNode(data606ChildNode, tvNode);
            }
            Node606A data606NextSiblingNode = data606Node.NextSibling;
            if (data606NextSiblingNode != null)
            {
                RecursiveLoadTreeNode(data606NextSiblingNode, tvParentNode);
            }
        }

        /// <summary>
        /// Only tags whose exact type is Node606A are handled. The selector rebuilds its listing
        /// for the node. RowCount goes to 0 and then to the new count, so the virtual grid drops
        /// old rows and requests fresh cell values. The guard flag keeps the selection changes
        /// caused by this from being written back to the selector.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null && e.Node.Tag.GetType() == typeof(Node606A))
            {
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                // update the list with the current record list
                Node606A data606Node = (Node606A)e.Node.Tag;
                m_recSelector.UpdateRecordListing(data606Node);
                m_updatingSelectedListItemsFromData = true;
                dataGridView1.RowCount = 0;
                dataGridView1.RowCount = m_recSelector.GetRecordListingCount();
                m_updatingSelectedListItemsFromData = false;
                dataGridView1.Refresh();

                Cursor = Cursors.Default;
                // Grid selection is then rebuilt from the selector, because the new rows stand for
                // different records.
                UpdateSelectedListItemsFromData();
                UpdateStatusStrip();
                UpdateSelDeselAllBtnText();
            }
        }

        /// <summary>
        /// Only a left click on the state image (the checkbox) toggles a node. A click on the label
        /// only selects the node.
        /// </summary>
        private void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeViewHitTestInfo hitTest = treeView1.HitTest(e.Location);
                if (hitTest.Node != null && hitTest.Location == TreeViewHitTestLocations.StateImage)
                {
                    ToggleTreeViewNodeSelection(hitTest.Node);
                }
            }
        }

        /// <summary>
        /// Unchecked or mixed becomes checked and selects all of the node's records; checked
        /// becomes unchecked and deselects them. The new state is copied to every descendant and
        /// then recomputed for each ancestor, and the grid and buttons are refreshed from the
        /// selector.
        /// </summary>
        private void ToggleTreeViewNodeSelection(TreeNode tvNode)
        {
            if (tvNode == null)
            {
                return;
            }
            bool select = false;
            switch (tvNode.StateImageIndex)
            {
                case STATE_UNCHECKED:
                case STATE_MIXED:
                    tvNode.StateImageIndex = STATE_CHECKED;
                    select = true;
                    break;
                case STATE_CHECKED:
                    tvNode.StateImageIndex = STATE_UNCHECKED;
                    select = false;
                    break;
            }
            if (tvNode.Tag != null && tvNode.Tag.GetType() == typeof(Node606A))
            {
                m_recSelector.SelectAllRecordsOfNode((Node606A)tvNode.Tag, select);
            }
            CheckChildrenTreeViewNodes(tvNode);
            CheckParentTreeViewNodes(tvNode);
            UpdateSelectedListItemsFromData();
            UpdateStatusStrip();
            UpdateImportBtnEnable();
            UpdateSelDeselAllBtnText();
            UpdateAssignCableIdsEnable();
        }

        /// <summary>
        /// Virtual-mode cell source: every visible cell is fetched from the selector by row and
        /// column index.
        /// </summary>
        private void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            e.Value = m_recSelector.GetCellValue(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Clicking the same header again flips the direction; clicking another column sorts it
        /// ascending. For example, two clicks on column 2 give ascending, then descending. Only the
        /// clicked column keeps a sort glyph.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == m_sortColumn)
            {
                m_ascending = !m_ascending;
            }
            else
            {
                m_sortColumn = e.ColumnIndex;
                m_ascending = true;
            }
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            dataGridView1.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = m_ascending ? SortOrder.Ascending : SortOrder.Descending;
            m_recSelector.SortRecordListing(m_sortColumn, m_ascending);
            dataGridView1.Refresh();
            // Sorting changes which record each row index refers to, so row selection is reapplied
            // from the selector.
            UpdateSelectedListItemsFromData();
        }

        /// <summary>
        /// Acts exactly like clicking the checkbox of the selected tree node. With no node
        /// selected, nothing happens.
        /// </summary>
        private void btnSelAllListItems_Click(object sender, EventArgs e)
        {
            ToggleTreeViewNodeSelection(treeView1.SelectedNode);
        }

        /// <summary>
        /// Takes the column 0 value of each selected grid row and passes the smallest and largest
        /// to the sequence prompt. The comparison is between strings, so "A10" sorts before "A9".
        /// Nothing changes if no rows are selected or the prompt returns null or an empty list.
        /// </summary>
        private void btnAssignIDs_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = dataGridView1.SelectedRows;
            if (selectedRows.Count > 0)
            {
                List<string> selectedRowNames = new List<string>(selectedRows.Count);
                for (int i = 0; i < selectedRows.Count; i++)
                {
                    int rowIndex = selectedRows[i].Index;
                    selectedRowNames.Add(m_recSelector.GetCellValue(rowIndex, 0).ToString());
                }
                string maxCableId = selectedRowNames.Max();
                string minCableId = selectedRowNames.Min();
                List<string> newExportList = CableIdSequenceDialog.PromptSequence(50, 2000, minCableId, maxCableId);
                if (newExportList != null && newExportList.Count > 0)
                {
                    m_cableIdUpdater.UpdateCableIDs(newExportList);
                    dataGridView1.Refresh();
                }
            }
        }

        /// <summary>
        /// Copies the parent's state image to every descendant, depth first.
        /// </summary>
        private void CheckChildrenTreeViewNodes(TreeNode parentTreeViewNode)
        {
            if (parentTreeViewNode == null)
            {
                return;
            }
            foreach (TreeNode tvChildNode in parentTreeViewNode.Nodes)
            {
                tvChildNode.StateImageIndex = parentTreeViewNode.StateImageIndex;
                CheckChildrenTreeViewNodes(tvChildNode);
            }
        }

        /// <summary>
        /// Walks up to the root. A parent takes its child's state when that state is not mixed and
        /// every sibling has the same state; otherwise it becomes mixed. For example, children
        /// checked, checked, unchecked give a mixed parent, and a mixed parent then makes every
        /// ancestor above it mixed.
        /// </summary>
        private void CheckParentTreeViewNodes(TreeNode tvChildNode)
        {
            TreeNode tvParentNode = tvChildNode?.Parent;
            if (tvParentNode == null)
            {
                return;
            }
            int nodeState = tvChildNode.StateImageIndex;
            bool allSame = nodeState != STATE_MIXED && AreAllChildrenSameState(tvParentNode, nodeState);
            if (allSame)
            {
                tvParentNode.StateImageIndex = nodeState;
            }
            else
            {
                tvParentNode.StateImageIndex = STATE_MIXED;
            }
            CheckParentTreeViewNodes(tvParentNode);
        }

        /// <summary>
        /// Returns true for a null parent or a parent with no children.
        /// </summary>
        private bool AreAllChildrenSameState(TreeNode tvParentNode, int checkState)
        {
            if (tvParentNode != null)
            {
                foreach (TreeNode tvChildNode in tvParentNode.Nodes)
                {
                    if (tvChildNode.StateImageIndex == STATE_MIXED || tvChildNode.StateImageIndex != checkState)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes check images only for the subtree under the selected tree node, and through it
        /// that node's ancestors.
        /// </summary>
        private void UpdateTreeFromList()
        {
            Console.WriteLine("Updating Tree from List");
            TreeNode tvRootNode = treeView1.SelectedNode;
            if (tvRootNode == null)
            {
                return;
            }
            UpdateCheckBoxes(tvRootNode);
        }

        /// <summary>
        /// Only leaves read their state from the selector: all selected gives checked, some
        /// selected gives mixed, anything else gives unchecked. Inner nodes get their state through
        /// CheckParentTreeViewNodes, which runs once for each leaf all the way up to the root.
        /// </summary>
        private void UpdateCheckBoxes(TreeNode tvNode)
        {
            if (tvNode == null)
            {
                return;
            }
            if (tvNode.Nodes == null || tvNode.Nodes.Count == 0)
            {
                if (tvNode.Tag != null && tvNode.Tag.GetType() == typeof(Node606A))
                {
                    Node606A.SelectState tmpSelState = m_recSelector.GetNodeSelectState((Node606A)tvNode.Tag);
                    switch (tmpSelState)
                    {
                        case Node606A.SelectState.AllSelected:
                            tvNode.StateImageIndex = STATE_CHECKED;
                            break;
                        case Node606A.SelectState.SomeSelected:
                            tvNode.StateImageIndex = STATE_MIXED;
                            break;
                        default:
                            tvNode.StateImageIndex = STATE_UNCHECKED;
                            break;
                    }
                    CheckParentTreeViewNodes(tvNode);
                }
                return;
            }
            foreach (TreeNode tvChildNode in tvNode.Nodes)
            {
                UpdateCheckBoxes(tvChildNode);
            }
        }

        /// <summary>
        /// The status labels are addressed by position: total selected, selected in the current
        /// listing, and the grid's row count.
        /// </summary>
        private void UpdateStatusStrip()
        {
            int totSelCnt = m_recSelector.TotalSelectedCount;
            int selListCnt = m_recSelector.ListingSelectedCount;
            int listCnt = dataGridView1.RowCount;
            statusStrip1.Items[0].Text = string.Format("{0}: {1}", TextLib.Txt.TOT_SEL_RECS, totSelCnt);
            statusStrip1.Items[1].Text = string.Format("{0}: {1}", TextLib.Txt.SEL_LIST_ITEMS, selListCnt);
            statusStrip1.Items[2].Text = string.Format("{0}: {1}", TextLib.Txt.LIST_ITEMS, listCnt);
        }

        /// <summary>
        /// The OK button is enabled only while at least one record is selected anywhere.
        /// </summary>
        private void UpdateImportBtnEnable()
        {
            btnOK.Enabled = m_recSelector.TotalSelectedCount > 0;
        }

        /// <summary>
        /// Uses the same rule as the OK button, any selected record, not the grid's row selection.
        /// </summary>
        private void UpdateAssignCableIdsEnable()
        {
            btnAssignIDs.Enabled = m_recSelector.TotalSelectedCount > 0;
        }

        /// <summary>
        /// Ignored while the code itself is setting row selection. Otherwise the user's new
        /// selection is compared with the previous snapshot and written to the selector, and then
        /// the tree, status bar and buttons are refreshed. The snapshot is stored last so that the
        /// next change is compared against this one.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (m_updatingSelectedListItemsFromData)
            {
                return;
            }
            DataGridViewSelectedRowCollection newSelListRows = dataGridView1.SelectedRows;
            UpdateSelectedDataFromList(newSelListRows);
            UpdateTreeFromList();
            UpdateStatusStrip();
            UpdateImportBtnEnable();
            UpdateSelDeselAllBtnText();
            UpdateAssignCableIdsEnable();
            m_selListRows = newSelListRows;
        }

        /// <summary>
        /// Rows missing from the previous snapshot are selected in the selector. If the selector
        /// refuses a row, that row is deselected again in the grid. Rows in the snapshot but not in
        /// the new selection are deselected in the selector. DoEvents after each row lets other
        /// queued messages run in the middle of the loop.
        /// </summary>
        private void UpdateSelectedDataFromList(DataGridViewSelectedRowCollection selRows)
        {
            if (selRows != null)
            {
                foreach (DataGridViewRow row in selRows)
                {
                    if (m_selListRows == null || !m_selListRows.Contains(row))
                    {
                        if (!m_recSelector.SelectRecord(row.Index, true))
                        {
                            row.Selected = false;
                        }
                    }
                    Application.DoEvents();
                }
            }
            if (m_selListRows != null)
            {
                foreach (DataGridViewRow row in m_selListRows)
                {
                    if (selRows == null || !selRows.Contains(row))
                    {
                        m_recSelector.SelectRecord(row.Index, false);
                    }
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Sets every grid row's selection from the selector while the guard flag is raised. With
        /// more than 10000 rows, for example 12000, the buttons, tree and grid are disabled during
        /// the loop, because DoEvents would otherwise let user input reach them mid-update. The
        /// snapshot taken at the end becomes the baseline for the next user change.
        /// </summary>
        private void UpdateSelectedListItemsFromData()
        {
            m_updatingSelectedListItemsFromData = true;
            bool slowMode = dataGridView1.Rows.Count > 10000;

            if (slowMode)
            {
                btnOK.Enabled = btnSelAllListItems.Enabled = btnAssignIDs.Enabled = false;
                treeView1.Enabled = false;
                dataGridView1.Enabled = false;
            }

            Cursor = Cursors.WaitCursor;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.Selected = m_recSelector.IsSelected(row.Index);
                Application.DoEvents();
            }

            Cursor = Cursors.Default;

            if (slowMode)
            {
                treeView1.Enabled = true;
                dataGridView1.Enabled = true;
                btnOK.Enabled = btnSelAllListItems.Enabled = true;
                UpdateAssignCableIdsEnable();
            }

            m_updatingSelectedListItemsFromData = false;
            m_selListRows = dataGridView1.SelectedRows;
        }

        /// <summary>
        /// The button offers "unselect all" only when the selected tree node is fully checked.
        /// Mixed, unchecked or no selection offers "select all".
        /// </summary>
        private void UpdateSelDeselAllBtnText()
        {
            if ((treeView1.SelectedNode != null ? treeView1.SelectedNode.StateImageIndex : -1) == STATE_CHECKED)
            {
                btnSelAllListItems.Text = TextLib.Txt.UNSELECT_ALL_LIST_ITEMS;
                return;
            }
            btnSelAllListItems.Text = TextLib.Txt.SELECT_ALL_LIST_ITEMS;
        }

        /// <summary>
        /// Opens the help topic for this dialog when help is requested, for example with F1.
        /// </summary>
        private void RecordSelectDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.RecSelect);
        }

        /// <summary>
        /// The buttons sit 6 pixels above the status strip, and the panel ends 6 pixels above the
        /// buttons. For example, with the strip at 403 and buttons 24 high, the buttons go to 373,
        /// the panel height becomes 373 - 6 - 6 = 361, and the tree and grid become 341. The grid
        /// takes the panel width left after the tree, minus 24.
        /// </summary>
        private void RecordSelectDialog_SizeChanged(object sender, EventArgs e)
        {
            btnOK.Top = btnSelAllListItems.Top = btnAssignIDs.Top = statusStrip1.Top - (btnOK.Height + 6);
            groupPanel1.Height = btnOK.Top - 6 - groupPanel1.Top;
            treeView1.Height = dataGridView1.Height = groupPanel1.Height - 20;
            groupPanel1.Width = Width - 26;
            dataGridView1.Width = groupPanel1.Width - treeView1.Width - 24;
        }
    }

    #region Components and Instance Variable Declarations

    partial class RecordSelectDialog
    {
        /// <summary>
        /// Holds all record data and selection state; the tree, the grid and the counters are
        /// always read back from it.
        /// </summary>
        private IRecordSelector m_recSelector;
        /// <summary>
        /// Non-null only when the selector also implements ICableIdUpdater. The Assign button is
        /// shown only if SupportsCableIDUpdate also returns true.
        /// </summary>
        private ICableIdUpdater m_cableIdUpdater;
        /// @brief 606A root node icon image
        private Bitmap m_rootNodeImg;
        /// @brief Sort Column.
        protected int m_sortColumn;
        /// @brief Sort Direction.
        protected bool m_ascending;
        /// @brief Selected Rows Collection
        private DataGridViewSelectedRowCollection m_selListRows;
        /// @brief bool used to prevent endless loop of updating selected items from selected returned Rows Collection in DataGrid
        private bool m_updatingSelectedListItemsFromData;
        /// <summary>
        /// Owns both image lists, which are released in Dispose.
        /// </summary>
        private IContainer components;
        private global::System.Windows.Forms.TreeView treeView1;
        private global::System.Windows.Forms.ImageList ImageList1;
        private global::DevComponents.DotNetBar.ButtonX btnOK;
        /// <summary>
        /// Runs in virtual mode with full-row, read-only selection; row i is the selector's listing
        /// record i.
        /// </summary>
        private DataGridView dataGridView1;
        private global::DevComponents.DotNetBar.ButtonX btnSelAllListItems;
        private global::System.Windows.Forms.StatusStrip statusStrip1;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private global::System.Windows.Forms.ImageList imageListCheckBoxes;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonX btnAssignIDs;
    }

    #endregion Components and Instance Variable Declarations

    #region Windows Form Designer generated code
    partial class RecordSelectDialog
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordSelectDialog));
            treeView1 = new TreeView();
            imageListCheckBoxes = new ImageList(components);
            ImageList1 = new ImageList(components);
            btnOK = new ButtonX();
            dataGridView1 = new DataGridView();
            btnSelAllListItems = new ButtonX();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            toolStripStatusLabel3 = new ToolStripStatusLabel();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            btnAssignIDs = new ButtonX();
            ((ISupportInitialize)(dataGridView1)).BeginInit();
            statusStrip1.SuspendLayout();
            groupPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // treeView1
            // 
            treeView1.HideSelection = false;
            treeView1.Location = new System.Drawing.Point(4, 5);
            treeView1.Name = "treeView1";
            treeView1.Size = new System.Drawing.Size(225, 346);
            treeView1.StateImageList = imageListCheckBoxes;
            treeView1.TabIndex = 0;
            treeView1.AfterSelect += treeView1_AfterSelect;
            treeView1.MouseClick += treeView1_MouseClick;
            // 
            // imageListCheckBoxes
            // 
            imageListCheckBoxes.ImageStream = (ImageListStreamer)resources.GetObject("imageListCheckBoxes.ImageStream");
            imageListCheckBoxes.TransparentColor = System.Drawing.Color.Transparent;
            imageListCheckBoxes.Images.SetKeyName(0, "blankcheck.bmp");
            imageListCheckBoxes.Images.SetKeyName(1, "blackcheck.bmp");
            imageListCheckBoxes.Images.SetKeyName(2, "greycheck2.bmp");
            // 
            // ImageList1
            // 
            ImageList1.ImageStream = (ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
            ImageList1.TransparentColor = System.Drawing.Color.Magenta;
            ImageList1.Images.SetKeyName(0, "file.bmp");
            ImageList1.Images.SetKeyName(1, "close.bmp");
            ImageList1.Images.SetKeyName(2, "project.bmp");
            ImageList1.Images.SetKeyName(3, "site.bmp");
            ImageList1.Images.SetKeyName(4, "building.bmp");
            ImageList1.Images.SetKeyName(5, "floor.bmp");
            ImageList1.Images.SetKeyName(6, "closet.bmp");
            ImageList1.Images.SetKeyName(7, "rack.bmp");
            ImageList1.Images.SetKeyName(8, "patch.bmp");
            // 
            // btnOK
            // 
            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(18, 372);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(217, 24);
            btnOK.TabIndex = 2;
            btnOK.Text = "_Import Selected Records";
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new System.Drawing.Point(238, 5);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new System.Drawing.Size(520, 346);
            dataGridView1.TabIndex = 3;
            dataGridView1.VirtualMode = true;
            dataGridView1.CellValueNeeded += dataGridView1_CellValueNeeded;
            dataGridView1.ColumnHeaderMouseClick += dataGridView1_ColumnHeaderMouseClick;
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            // 
            // btnSelAllListItems
            // 
            btnSelAllListItems.AccessibleRole = AccessibleRole.PushButton;
            btnSelAllListItems.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnSelAllListItems.Location = new System.Drawing.Point(312, 372);
            btnSelAllListItems.Name = "btnSelAllListItems";
            btnSelAllListItems.Size = new System.Drawing.Size(217, 24);
            btnSelAllListItems.TabIndex = 4;
            btnSelAllListItems.Text = "_Select All Items In List";
            btnSelAllListItems.Click += btnSelAllListItems_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] {
            toolStripStatusLabel1,
            toolStripStatusLabel2,
            toolStripStatusLabel3});
            statusStrip1.Location = new System.Drawing.Point(0, 403);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(781, 22);
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 6;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.AutoSize = false;
            toolStripStatusLabel1.BorderSides = ToolStripStatusLabelBorderSides.All;
            toolStripStatusLabel1.BorderStyle = Border3DStyle.Sunken;
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(250, 17);
            toolStripStatusLabel1.Text = "Total Records Selected: 0";
            toolStripStatusLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.AutoSize = false;
            toolStripStatusLabel2.BorderSides = ToolStripStatusLabelBorderSides.All;
            toolStripStatusLabel2.BorderStyle = Border3DStyle.Sunken;
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new System.Drawing.Size(225, 17);
            toolStripStatusLabel2.Text = "List Items Selected: 0";
            // 
            // toolStripStatusLabel3
            // 
            toolStripStatusLabel3.AutoSize = false;
            toolStripStatusLabel3.BorderSides = ToolStripStatusLabelBorderSides.All;
            toolStripStatusLabel3.BorderStyle = Border3DStyle.Sunken;
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            toolStripStatusLabel3.Size = new System.Drawing.Size(225, 17);
            toolStripStatusLabel3.Text = "List Item Count: 0";
            // 
            // groupPanel1
            // 
            groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(treeView1);
            groupPanel1.Controls.Add(dataGridView1);
            groupPanel1.Location = new System.Drawing.Point(5, 6);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Size = new System.Drawing.Size(770, 360);
            // 
            // 
            // 
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.Class = "";
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            groupPanel1.StyleMouseDown.Class = "";
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            groupPanel1.StyleMouseOver.Class = "";
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.TabIndex = 7;
            // 
            // btnAssignIDs
            // 
            btnAssignIDs.AccessibleRole = AccessibleRole.PushButton;
            btnAssignIDs.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnAssignIDs.Location = new System.Drawing.Point(549, 372);
            btnAssignIDs.Name = "btnAssignIDs";
            btnAssignIDs.Size = new System.Drawing.Size(217, 24);
            btnAssignIDs.TabIndex = 8;
            btnAssignIDs.Text = "_Assign Cable IDs";
            btnAssignIDs.Visible = false;
            btnAssignIDs.Click += btnAssignIDs_Click;
            // 
            // RecordSelectDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(781, 425);
            Controls.Add(btnAssignIDs);
            Controls.Add(groupPanel1);
            Controls.Add(statusStrip1);
            Controls.Add(btnSelAllListItems);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(795, 440);
            Name = "RecordSelectDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "RecordSelectDialog";
            Load += RecordSelectDialog_Load;
            SizeChanged += RecordSelectDialog_SizeChanged;
            HelpRequested += RecordSelectDialog_HelpRequested;
            ((ISupportInitialize)(dataGridView1)).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            groupPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
    #endregion
}
