/*
 * Copies, cuts, deletes and pastes the selected list records through the main form's copy
 * database, and handles drag-and-drop of list rows and tree nodes within this document and between
 * documents. Record operations walk the selected grid rows, move Rec to each one and act on it,
 * flushing batched inserts every 100 rows and updating progress every 10 or 100. Pasting replays
 * the copy database under a path built from the selected tree node and its ancestors. The list
 * mouse handlers share m_selArray, m_clickOnSelected, m_curIndex and the drag rectangle with
 * list_SelectionChanged. list_MouseMove sets m_listDrag, which the tree drag handlers read to tell
 * list-row drags from tree-node drags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using LinkWareData;
using TesterInterfaceBase;
using DevComponents.AdvTree;

#pragma warning disable CA1416 // This call is unsupported on: 'windows'

namespace LinkWare
{
    public partial class DocForm : Form
    {
        /// <summary>
        /// Copies the selected list rows into the main form's copy database after ResetCopyDb. With
        /// cut set, it also deletes each copied row from this document inside one transaction. The
        /// busy object is disposed in finally, so an exception while copying still releases it.
        /// </summary>
        void CopyRecs(bool cut)
        {
            LwBusy slobj = null;

            try {

                slobj = new LwBusy();

                DataGridViewSelectedRowCollection sr = list.SelectedRows;
                // A null SelectedRows collection counts as zero rows, so all work is skipped.
                int totalRecs = (sr == null ? 0 : sr.Count);
                if (totalRecs > 0) {
                    MainForm mf = LinkWareApp.MF;
                    // The last argument is true only when more than 100 rows are processed: false
                    // for 40 rows, true for 250.
                    mf.ProgressStart(cut ? TextLib.Txt.CLIP_CUTTING : TextLib.Txt.CLIP_COPYING, "", totalRecs, totalRecs > 100);

                    // Cutting deletes rows, so those deletions are grouped in one transaction that
                    // is closed only after the loop.
                    if (cut)
                        Rec.TransactionBegin();
                    
                    mf.ResetCopyDb();
                    // One list is passed to every Copy call, so whatever earlier rows add to it is
                    // seen when later rows are copied.
                    List<long> recDataHashList = new List<long>();
                    // Fast insert mode is started on both copy tables before the loop and must be
                    // ended after it; pending rows are written every 100 records.
                    mf.CopyDb.Rec.FastInsertModeStart();
                    mf.CopyDb.RecData.FastInsertModeStart();
                    int i = 0;
                    // A cancel stops the loop early; rows already copied stay in the copy database
                    // and, when cutting, rows already deleted stay deleted.
                    while (i < totalRecs && !mf.ProgressCanceled()) {
                        // Grid row indexes are shifted by one to get the Rec position that is
                        // moved to before copying.
                        Rec.Move(sr[i].Index + 1);
                        mf.CopyDb.Copy(LwFile.DbMgr, recDataHashList);
                        if (cut)
                            Rec.FastDelete(sr[i].Index + 1);

                        i++;
                        // Every 100 rows the batched inserts are flushed and the form repaints and
                        // pumps messages, so after rows 100, 200 and so on the UI responds and a
                        // cancel can be seen.
                        if (i % 100 == 0) {
                            mf.CopyDb.Rec.FastInsertModeWrite();
                            mf.CopyDb.RecData.FastInsertModeWrite();
                            this.Update();
                            Application.DoEvents();
                        }

                        // Progress text is refreshed every 10 rows, for example at rows 10, 20 and
                        // 30.
                        if (i % 10 == 0)
                            mf.ProgressValue(i, TextLib.Txt.RECORD + ":" + i.ToString());
                    }
                    // The bar is set to the full count even after a cancel, while the text shows
                    // how many rows were actually processed.
                    mf.ProgressValue(totalRecs, TextLib.Txt.RECORD + ":" + i.ToString());
                    mf.Update();
                    Application.DoEvents();

                    mf.CopyDb.Rec.FastInsertModeEnd();
                    mf.CopyDb.RecData.FastInsertModeEnd();
                    mf.ProgressEnd();
                    Rec.Move(Rec.RowPos); // restore
                    // Only a cut changes this document, so only then is it marked modified and the
                    // list and trash icon refreshed.
                    if (cut) {
                        Rec.TransactionEnd();
                        Modified = true;
                        StuffList();
                        SetTrashIcon();

                        UsageTracker.Log("lwpc.edit.moveRecords", "");
                    }
                    else {
                        UsageTracker.Log("lwpc.edit.copyRecords", "");
                    }
                }
            }
            finally
            {
                if (slobj != null)
                    slobj.Dispose();
            }
        }
        /// <summary>
        /// Asks for confirmation and deletes the selected list rows in one transaction. Nothing
        /// happens while a tree label is being edited or when OnTrashNode returns true.
        /// </summary>
        public void Delete(object sender, EventArgs e)
        {
            if (tree.IsCellEditing)
                return;

            LwBusy slobj = null;

            try {

                if (!OnTrashNode())
                {
                    if (MyMessageBox.Show(TextLib.Txt.DELETE_ASK, LinkWareApp.Name, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        slobj = new LwBusy();

                        DataGridViewSelectedRowCollection sr = list.SelectedRows;
                        int totalRecs = (sr == null ? 0 : sr.Count);
                        if (totalRecs > 0)
                        {
                            MainForm mf = LinkWareApp.MF;
                            // Unlike CopyRecs, the last progress argument is true here whatever
                            // the row count.
                            mf.ProgressStart(TextLib.Txt.DELETING, "", totalRecs, true);
                            Rec.TransactionBegin();
                            int i = 0;
                            // A cancel leaves the rows deleted so far deleted, and the transaction
                            // is still ended after the loop.
                            while (i < totalRecs && !mf.ProgressCanceled())
                            {
                                Rec.FastDelete(sr[i].Index + 1);
                                i++;
                                // Progress is updated only every 100 rows, and no messages are
                                // pumped inside this loop.
                                if (i % 100 == 0)
                                    mf.ProgressValue(i, TextLib.Txt.RECORD + ":" + i.ToString());
                            }
                            Rec.TransactionEnd();
                            mf.ProgressEnd();
                            Modified = true;
                            StuffList();
                            SetTrashIcon();
                        }
                    }
                }
            }
            finally
            {
                if (slobj != null)
                    slobj.Dispose();
            }
        }
        /// <summary>
        /// Inserts each record of the copy database into this document under the selected tree
        /// node's path. It returns at once while a tree label is edited or IsDataFileBusy(true) is
        /// true. It shows PASTE_INFO instead when the copy database is empty, no node is selected
        /// or the selected node's ImageIndex is 3 or less.
        /// </summary>
        public void Paste(object sender, EventArgs e)
        {
            if (tree.IsCellEditing || IsDataFileBusy(true))
                return;

            using (ErrMgr.StartFunction("Pasting Records", null)) {
                MainForm mf = LinkWareApp.MF;
                int totalRecs = mf.CopyDb.Rec.RowCount;
                int totalRecData = mf.CopyDb.RecData.RowCount;
                int prog = totalRecs;
                Tbl606.Nodes nodes = new Tbl606.Nodes();

                using (new LwBusy()) {

                    Node node = tree.SelectedNode;
                    if (prog == 0 || node == null || node.ImageIndex <= 3) {
                        MyMessageBox.Show(TextLib.Txt.PASTE_INFO, LinkWareApp.Name);
                        return;
                    }
                    // Walks from the selected node up to, but not including, the root; a node's
                    // ImageIndex minus 3 gives its Tbl606.Level, so ImageIndex 5 sets level value
                    // 2 to that node's text.
                    while (node.Parent != null)     // build nodes for all parent node levels
                    {
                        Tbl606.Level level = (Tbl606.Level)(node.ImageIndex - 3);
                        nodes.SetNode(level, node.Text);
                        node = node.Parent;
                    }
                    // DbMgr.Paste fills this list; if it holds any entries after the loop, they
                    // are passed once to LwFile.IncrementRefList.
                    List<long> recIncList = new List<long>();

                    List<long> recDataHashList = DbMgr.GetRecDataHashList();

                    // Fast insert mode is started on this document's Rec and record data tables
                    // and ended after the loop, with pending rows written every 100 records.
                    Rec.FastInsertModeStart();
                    LwFile.RecDataFastInsertModeStart();

                    mf.ProgressStart(TextLib.Txt.CLIP_PASTING, "", prog, prog > 100);
                    mf.CopyDb.Rec.MoveFirst();
                    int i = 0;

                    // Each copied record's cloudModified value is kept as text for the delete step
                    // that runs after the loop.
                    List<string> TimeSpanList = new List<string>();
                    // Reads the copy database from its first record until EOF or until the user
                    // cancels.
                    while (!mf.CopyDb.Rec.IsEOF() && !mf.ProgressCanceled()) {
                        TimeSpanList.Add(mf.CopyDb.Rec.cloudModified.ToString());
                        DbMgr.Paste(mf.CopyDb, nodes, recDataHashList, recIncList);
                        i++;
                        if (i % 100 == 0) {
                            Rec.FastInsertModeWrite();
                            LwFile.RecDataFastInsertModeWrite();
                            this.Update();
                            Application.DoEvents();
                        }
                        if (i % 10 == 0)
                            mf.ProgressValue(i, TextLib.Txt.RECORD + ":" + i.ToString());
                        mf.CopyDb.Rec.MoveNext();
                    }
                    Rec.FastInsertModeEnd();
                    LwFile.RecDataFastInsertModeEnd();
                    // Progress is set to the full count even when the loop stopped on a cancel.
                    mf.ProgressValue(prog, TextLib.Txt.RECORD + ":" + totalRecs.ToString());
                    mf.Update();
                    Application.DoEvents();
                    if (recIncList.Count > 0)
                        LwFile.IncrementRefList(recIncList);

                    // For each saved cloudModified value, a direct SQL statement removes the rows
                    // of this document's Rec table whose TimeSpan equals that value and whose
                    // Deleted column is "YES".
                    foreach (var item in TimeSpanList)
                    {
                        string sep = "YES";
                        var value = Int64.Parse(item);

                        string q = "DELETE FROM " + Rec.TableName + " WHERE TimeSpan = " + value.ToString() + " AND  Deleted =\"" + sep + "\"";

                        Rec.ExeSQL(q);
                        Application.DoEvents();
                    }

                    mf.ProgressEnd();

                    // The document is marked modified and the list and summary pane are reloaded
                    // even if the paste was canceled part way.
                    Modified = true;
                    StuffList();
                    LoadSummaryPane(false);
                }
            }
        }
        /// <summary>
        /// Returns the path of the selected tree node, or null when no node is selected.
        /// </summary>
        public TesterInterfaceBase.Node606APath GetCurrentNodePath()
        {
            Node node = tree.SelectedNode;
            return GetNodePath(node);
        }
        /// <summary>
        /// Builds a path from the node and every ancestor, root included, unlike the loop in Paste,
        /// which stops before the root; each node's level is its ImageIndex minus 3.
        /// </summary>
        public TesterInterfaceBase.Node606APath GetNodePath(DevComponents.AdvTree.Node node)
        {
            if (node == null)
                return null;

            Tbl606.Nodes nodes = new Tbl606.Nodes();
            while (node != null)   // build nodes for all parent node levels
            {
                Tbl606.Level level = (Tbl606.Level)(node.ImageIndex - 3);
                nodes.SetNode(level, node.Text);
                node = node.Parent;
            }
            return nodes.GetNodePath();
        }
        /// <summary>
        /// Decides, while a tree node is dragged, whether it may be dropped on the candidate
        /// parent. The drop is refused when the dragged node's ImageIndex is 3 or less, or the
        /// target's ImageIndex is 1. It is also refused when the target's ImageIndex is 2 or 3
        /// during a drag from another document, when the dragged ImageIndex is not larger than the
        /// target's, or when the target is already its parent. Otherwise the target is expanded and
        /// the drop allowed: dragging ImageIndex 6 onto 4 is allowed, onto 6 refused.
        /// </summary>
        private void tree_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            int fromLevel = e.DragNode.ImageIndex;
            int toLevel = e.ParentNode.ImageIndex;
            // A drag counts as coming from another document only when the main form flags such a
            // drag and the source document is not this one.
            bool otherDoc = LinkWareApp.MF.DraggingFromOtherDoc && (LinkWareApp.MF.DragDoc != this);
            if (fromLevel <= 3 || toLevel == 1 || (((toLevel == 2) | (toLevel == 3)) & otherDoc)
                || (fromLevel <= toLevel) || e.DragNode.Parent == e.ParentNode) {
                e.AllowDrop = false;
            }
            else {
                if (!e.ParentNode.Expanded)
                    e.ParentNode.Expand(eTreeAction.Expand);
                e.AllowDrop = true;
            }
        }

        private void tree_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
        {
            // The filter built with GetFilter(true) is saved in m_dragFilter when a tree drag
            // starts.
            m_dragFilter = GetFilter(true);
        }
        /// <summary>
        /// Checks a tree node drop before the node is moved, and sets e.Cancel to stop it.
        /// </summary>
        private void tree_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            Tbl606.Nodes nodes = new Tbl606.Nodes();
            // Tag holds a node's id as an int; a new parent without a Tag is treated as id 0.
            int id = (int)e.Node.Tag;   // id associated with node
            string name = e.Node.Text;
            int parent_id = (e.NewParentNode.Tag == null ? 0 : (int)e.NewParentNode.Tag);
            Tbl606.Level level = (Tbl606.Level)(e.Node.ImageIndex - 3);

            // Dropping on the trash node deletes the node instead of moving it. After a yes, the
            // node is selected and Rec is filtered with GetFilter(true) so that all its current
            // records are deleted. The filter is then reset by IncLowLevel, and the node and its
            // children are removed before the tree and list reload. The drop is canceled whether
            // or not the user agreed.
            if (e.NewParentNode.ImageIndex == 2 || e.NewParentNode.ImageIndex == 3) {      // trash node?
                if (MyMessageBox.Show(string.Format(TextLib.Txt.DEL_QUESTION, e.Node.Text),
                    LinkWareApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    tree.SelectedNode = e.Node;
                    Rec.Filter = GetFilter(true);
                    Rec.DeleteAllCurrent();
                    Rec.Filter = GetFilter(MySettings.IncLowLevel);
                    RecursiveNodeDel(e.Node);
                    Modified = true;
                    LoadTree();
                    StuffList();
                }
                e.Cancel = true;
                return;
            }
            // The Tag objects are compared, so this matches when both parents carry the same Tag
            // object or both Tags are null.
            if (e.NewParentNode.Tag == e.OldParentNode.Tag) { // same parent
                if (e.NewParentNode.ImageIndex == 0 && LinkWareApp.MF.DraggingFromOtherDoc) {      // all files root node?
                    // ok to drop into different doc
                } else {
                    e.Cancel = true;  // else, no change
                    return;
                }
            }
            // T606.GoodName checks the name at its level under the new parent for this id; a
            // failure shows NAME_EXISTS and cancels the drop.
            if (!T606.GoodName(level, name, id, parent_id)) {     // check if name already exists
                MyMessageBox.Show(string.Format(TextLib.Txt.NAME_EXISTS, name));
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Applies a completed tree node drop. A drop from another document has that document
        /// transfer its records into this one under the target path. A drop within this document
        /// moves the records under the dragged node to its new path, then moves the node itself in
        /// T606.
        /// </summary>
        private void tree_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            if (e.Node == null)
                return;
            MainForm mf = LinkWareApp.MF;
            if (mf.DraggingFromOtherDoc) {

                // A drag flagged as coming from another document but started in this one is only
                // cleared and canceled.
                if (mf.DragDoc == this) {   // same doc?
                    mf.ClearDragDoc();
                    e.Cancel = true;
                    return;
                }

                Node606APath nodePath = GetNodePath(e.NewParentNode);

                // The dragged node's level and name are added to the target path; here the level
                // is ImageIndex minus 2, where the Tbl606 levels elsewhere use minus 3.
                if (mf.DragNode != null) {
                    Node606AID nodeID = new Node606AID();
                    nodeID.Level = (Node606ALevel)(mf.DragNode.ImageIndex - 2);
                    nodeID.Name = mf.DragNode.Text;
                    nodePath.SetLevelName(nodeID);
                }

                // Modified is set only when the other document reports success; the tree is
                // reloaded either way, and the target is reselected and expanded.
                if (mf.DragDoc.DragAndDropToOtherDoc(this, nodePath)) {  // drag and drop the records from one doc to "this" doc
                    Modified = true;
                }
                LoadTree();

                SelectTreeNode(nodePath); // "this" doc
                tree.SelectedNode.Expand();
                Rec.Filter = GetFilter(MySettings.IncLowLevel);
                mf.ClearDragDoc();
                StuffList();
                return;
            }

            // for leaf drop to different parent node, select all recs within the existing node

            string recFilter = Rec.Filter;
            // When lower-level records are left out of the current filter, Rec's filter is
            // replaced so that MoveRecs sees every non-deleted record under the dragged node's old
            // location; the saved filter is put back after the move.
            if (!MySettings.IncLowLevel) {   // low level records not included?
                // build filter for existing node
                Tbl606.Nodes nodes = new Tbl606.Nodes();

                Tbl606.Level level = (Tbl606.Level)(e.Node.ImageIndex - 3);
                nodes.SetNode(level, e.Node.Text);
                Node node;
                // Walks from the old parent upward, skipping the root, so the filter path is the
                // dragged node under its old ancestors.
                for (node = e.OldParentNode; node.Parent != null; node = node.Parent) {   // skip root
                    level = (Tbl606.Level)(node.ImageIndex - 3);
                    nodes.SetNode(level, node.Text);
                }
                string filter = "[Deleted] = 'NO'";
                int leaf_level = e.Node.ImageIndex;
                // The filter is the non-deleted condition followed by GetSortFilter for the
                // dragged node's level; with ImageIndex 7 the level passed is 4.
                filter += T606.GetSortFilter((Tbl606.Level)(leaf_level-3), nodes, true);
                Rec.Filter = filter;
            }
            Tbl606.Nodes nodesNew = new Tbl606.Nodes();
            Tbl606.Level lastLevel = (Tbl606.Level)(e.Node.ImageIndex - 3);
            Tbl606.Level dstLevel = lastLevel;

            // A drop on the same parent is canceled with no record or node changes.
            if (e.NewParentNode.Tag == e.OldParentNode.Tag) {
                e.Cancel = true;  // same parent node
                return;
            }

            // The new path is read from the dropped node upward through its current parents and
            // stops before the root.
            for (Node node = e.Node; node.Parent != null; node = node.Parent) { // leaf node and all levels above it, except the root
                Tbl606.Level level = (Tbl606.Level)(node.ImageIndex - 3);
                nodesNew.SetNode(level, node.Text);
            }
            // The records matched by Rec's filter are moved to nodesNew, with the dragged node's
            // own level as the destination level.
            Rec.MoveRecs(nodesNew, dstLevel);
            if (!MySettings.IncLowLevel) {  // low level records not included?
                tree.SelectedNode = null;
                Rec.Filter = recFilter;
            }

            // Node ids default to 0 when a Tag is null; T606.MoveNode then reparents the stored
            // node to match the tree.
            int id = (e.Node.Tag != null) ? (int)e.Node.Tag : 0;    // id of node selected and to be moved
            int parent_Id = (e.NewParentNode.Tag != null) ? (int)e.NewParentNode.Tag : 0; // id of parent node
            T606.MoveNode(id, parent_Id);
            tree.SelectedNode = e.Node;
            Modified = true;
        }

        /// <summary>
        /// File drops are left alone here. For a list-row drag, from this list or from another
        /// document's list, the node under the cursor is selected. That node is expanded and
        /// offered a Move when its ImageIndex is above 3, or above 1 for drags within this
        /// document. Only local drags can therefore reach ImageIndex 2 or 3, the trash node.
        /// Everywhere else the effect stays None.
        /// </summary>
        private void tree_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                return;

            // Drag coordinates arrive in screen space and must be converted to tree client space
            // before the hit test.
            Point pt = new Point(e.X, e.Y);
            pt = tree.PointToClient(pt);
            Node node = tree.GetNodeAt(pt);
            e.Effect = DragDropEffects.None;
            if (node != null) {
                MainForm mf = LinkWareApp.MF;
                bool otherDoc = mf.DraggingFromOtherDoc && mf.DragDoc.DraggingListItems && (mf.DragDoc!=this);
                // m_keepSelection stays true until tree_DragDrop clears it after a drop it
                // handles.
                m_keepSelection = true;
                if (m_listDrag | otherDoc) {
                    tree.SelectedNode = node;
                    if (node.ImageIndex > 3 || (node.ImageIndex > 1  && !otherDoc)) {
                        // Tree drag-and-drop is switched off during a list drag from another
                        // document; tree_DragDrop turns it back on after that drop.
                        if (otherDoc)
                            tree.DragDropEnabled = false;
                        e.Effect = DragDropEffects.Move;
                        if (!node.Expanded)
                            node.Expand(eTreeAction.Expand);
                    }
                }
            }
        }

        /// <summary>
        /// Handles list rows dropped on a tree node. Rows from another document are handed to that
        /// document to transfer into the selected path. Rows from this list are deleted after
        /// confirmation when dropped on the trash node. Dropped on any other node, they get their
        /// folder and location fields set to that node's path. Drops that are not list drags are
        /// only logged.
        /// </summary>
        private void tree_DragDrop(object sender, DragEventArgs e)
        {
           
            MainForm mf = LinkWareApp.MF;
            if (m_listDrag || (mf.DraggingFromOtherDoc && mf.DragDoc.DraggingListItems)) {
                if (m_listDrag)
                    UsageTracker.Log("lwpc.edit.dragDropRecords", "");
                else
                    UsageTracker.Log("lwpc.edit.dragDropRecordsOtherFile", "");

                Node newNode = tree.SelectedNode;
                // Nothing happens when no node is selected or when, for a local drag, the target
                // is the node that was selected as the drag began.
                if ((newNode != null) && ((newNode != m_curNode) || (mf.DraggingFromOtherDoc && (mf.DragDoc != this)))) {
                    Tbl606.Nodes nodes = new Tbl606.Nodes();
                    Tbl606.Level level = (Tbl606.Level)(newNode.ImageIndex - 3);

                    if (mf.DraggingFromOtherDoc) {
                        if (mf.DragDoc != this) {   // other doc?
                            if (mf.DragDoc.DragAndDropToOtherDoc(this, GetCurrentNodePath()))  // drag and drop the records from one doc to "this" doc
                                Modified = true;
                            mf.ClearDragDoc();
                            Rec.Filter = GetFilter(MySettings.IncLowLevel);
                            StuffList();
                            tree.DragDropEnabled = true;
                            m_keepSelection = false;
                            return;
                        }
                        mf.ClearDragDoc();
                    }
                    // Answering no returns before Modified is set and without clearing
                    // m_keepSelection.
                    if (newNode.ImageIndex == 2 || newNode.ImageIndex == 3) {  // trash node?
                        if (MyMessageBox.Show(TextLib.Txt.DELETE_ASK, LinkWareApp.Name, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes) {
                            DataGridViewSelectedRowCollection sr = list.SelectedRows;
                            int totalRecs = (sr == null ? 0 : sr.Count);
                            if (totalRecs > 0) {

                                LwBusy slobj = null;

                                try {
                                    slobj = new LwBusy();

                                    mf.ProgressStart(TextLib.Txt.DELETING, "", totalRecs, totalRecs > 100);
                                    Rec.TransactionBegin();
                                    int i = 0;
                                    while (i < totalRecs && !mf.ProgressCanceled()) {
                                        Rec.FastDelete(sr[i].Index + 1);
                                        i++;
                                        if (i % 100 == 0) {
                                            mf.ProgressValue(i, TextLib.Txt.RECORD + ":" + i.ToString());
                                            Application.DoEvents();
                                        }
                                    }
                                    Rec.TransactionEnd();
                                    mf.ProgressEnd();
                                }
                                finally
                                {
                                    if (slobj != null)
                                        slobj.Dispose();
                                }

                                StuffList();
                                SetTrashIcon();
                                SetStatusBar();
                            }
                        }
                        else
                            return;
                    }
                    else {
                        // Walks from the target up to the root, leaving the root out, and fills
                        // the level fields that are copied into each record.
                        while (newNode.Parent != null) {    // traverse tree to build nodes
                            level = (Tbl606.Level)(newNode.ImageIndex - 3);
                            nodes.SetNode(level, newNode.Text);
                            newNode = newNode.Parent;
                        }

                        LwBusy slobj = null;

                        try {

                            slobj = new LwBusy();

                            // Unlike the delete branch, this loop does not check for a cancel.
                            mf.ProgressStart(TextLib.Txt.MOVING, "", list.SelectedRows.Count, false);
                            int i = 0;
                            Rec.TransactionBegin();
                            // Each selected row is edited in place: every path field is
                            // overwritten from nodes, including levels the target path does not
                            // set, and Deleted is cleared, so rows dragged out of trash are
                            // restored.
                            foreach (DataGridViewRow row in list.SelectedRows) {
                                Rec.Move(row.Index + 1);
                                Rec.Edit();
                                Rec.folder1 = nodes.m_folder1;
                                Rec.folder2 = nodes.m_folder2;
                                Rec.folder3 = nodes.m_folder3;
                                Rec.folder4 = nodes.m_folder4;
                                Rec.folder5 = nodes.m_folder5;
                                Rec.project = nodes.m_project;
                                Rec.site = nodes.m_site;
                                Rec.building = nodes.m_building;
                                Rec.floor = nodes.m_floor;
                                Rec.room = nodes.m_room;
                                Rec.rack = nodes.m_rack;
                                Rec.patch = nodes.m_patch;
                                Rec.Deleted = false;
                                Rec.Update();
                                i++;
                                if (i % 100 == 0) {
                                    mf.ProgressValue(i, TextLib.Txt.RECORD + ":" + i.ToString());
                                    Application.DoEvents();
                                }
                            }
                            Rec.TransactionEnd();
                            mf.ProgressEnd();
                        }
                        finally
                        {
                            if (slobj != null)
                                slobj.Dispose();
                        }
                    }
                    Modified = true;
                    SetTrashIcon();
                    m_keepSelection = false;
                    return;
                }
            }
            else {
                if (mf.DraggingFromOtherDoc) {
                    UsageTracker.Log("lwpc.edit.dragDropTreeItemOtherFile", "");
                }
                else {
                    UsageTracker.Log("lwpc.edit.dragDropTreeItem", "");
                }
            }
        }

        /// <summary>
        /// Keeps the grid selection consistent with the mouse handlers. After a left press on a row
        /// that was already part of the selection, it restores the rows saved in m_selArray so a
        /// multi-row selection survives for a drag. Otherwise, if a right click cleared the
        /// selection, it selects the row in m_curIndex, then reloads the summary pane and status
        /// bar under a wait cursor. m_updatingSel blocks reentry while it changes the selection
        /// itself.
        /// </summary>
        private void list_SelectionChanged(object sender, EventArgs e)
        {
            // Under Mono the grid of a form being disposed clears its rows and raises this event.
            if (m_updatingSel || Disposing)
                return;
            if (m_clickOnSelected && m_selArray != null) {  // user clicked on mult rows
                m_updatingSel = true;
                list.ClearSelection();
                for (int i = 0; i < m_selArray.Length; i++) {
                    // Rows are reselected by the Index values saved at the press, so the row order
                    // must not change in between.
                    list.Rows[m_selArray[i].Index].Selected = true;
                }
                // The flag is cleared so only the first selection change after the press is
                // undone; list_MouseUp handles the click when no drag follows.
                m_clickOnSelected = false;
            }
            else {
                // m_curIndex is checked against the row count so that a stale index does not
                // select a row that no longer exists.
                if (list.SelectedRows.Count == 0 && m_curIndex >= 0  && m_curIndex < list.Rows.Count) { // no rows selected ?
                    // Under Mono setting CurrentCell clears the selection and raises this event
                    // again, so both are set with the handler held off.
                    m_updatingSel = true;
                    list.Rows[m_curIndex].Selected = true; // make sure that row with right-mouse click is selected      
                    list.CurrentCell = list.Rows[m_curIndex].Cells[0];
                    m_updatingSel = false;
                }

                Cursor curCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                LoadSummaryPane(false);
                SetStatusBar();
                Cursor.Current = curCursor;
            }
            m_updatingSel = false;
        }

        /// <summary>
        /// Releasing a plain left click on a row leaves only that row selected, which undoes the
        /// restore in list_SelectionChanged when the press did not become a drag. ClearSelection
        /// runs with m_updatingSel set so the handler skips it, and the final Selected assignment
        /// then goes through list_SelectionChanged normally.
        /// </summary>
        private void list_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left && !(ModifierKeys.HasFlag(Keys.Control)) && !(ModifierKeys.HasFlag(Keys.Shift))) {
                DataGridView.HitTestInfo hit = list.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0) {
                    m_clickOnSelected = false;
                    m_updatingSel = true;
                    list.ClearSelection();
                    m_updatingSel = false;
                    list.Rows[hit.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Prepares a possible list drag. A plain left press on a row records that row and a
        /// DragSize rectangle centered on the press: a 4 by 4 size at (100, 50) gives corner (98,
        /// 48). It also copies the selection into m_selArray and sets m_clickOnSelected when the
        /// pressed row is in it. Any other button on an unselected row stores it in m_curIndex and
        /// clears the selection, which list_SelectionChanged turns into selecting that row.
        /// </summary>
        private void list_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                if (!(ModifierKeys.HasFlag(Keys.Control)) && !(ModifierKeys.HasFlag(Keys.Shift))) {
                    // Get the index of the item the mouse is below.
                    DataGridView.HitTestInfo hit = list.HitTest(e.X, e.Y);
                    m_rowIndexFromMouseDown = (hit == null ? -1 : hit.RowIndex);
                    if (m_rowIndexFromMouseDown > -1) {
                        // Remember the point where the mouse down occurred.
                        // The DragSize indicates the size that the mouse can move before a drag event should be started.
                        Size dragSize = SystemInformation.DragSize;

                        // Create a rectangle using the DragSize, with the mouse position being at the center of the rectangle.
                        m_dragRectFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                        m_clickOnSelected = false;
                        if (list.SelectedRows.Count > 0) {
                            m_selArray = new DataGridViewRow[list.SelectedRows.Count];
                            list.SelectedRows.CopyTo(m_selArray, 0);
                            for (int i = 0; i < m_selArray.Length; i++) {
                                if (m_rowIndexFromMouseDown == m_selArray[i].Index) {
                                    m_clickOnSelected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else {
                    // Reset the rectangle if a modifier key is pressed.
                    m_dragRectFromMouseDown = Rectangle.Empty;
                }
            }
            else {  // right click
                DataGridView.HitTestInfo hit = list.HitTest(e.X, e.Y);
                int rowIndex = (hit == null ? -1 : hit.RowIndex);
                if (rowIndex > -1 && !list.Rows[rowIndex].Selected) {
                    m_curIndex = rowIndex;
                    list.ClearSelection();
                }
            }
        }

        private void list_MouseMove(object sender, MouseEventArgs e)
        {
            // chg cursor within cell in list
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
                // With the left button held, a drag of the selected rows starts once the mouse
                // leaves the press rectangle; DoDragDrop blocks until the drop ends, so the lines
                // after it run only once the drop has finished.
                if (m_dragRectFromMouseDown != Rectangle.Empty && !m_dragRectFromMouseDown.Contains(e.X, e.Y)
                    && (list.SelectedRows.Count > 0) && m_rowIndexFromMouseDown > -1 ) {
                    m_listDrag = true;
                    tree.DragDropEnabled = false;
                    m_curNode = tree.SelectedNode;
                    // Only the first selected row is passed as drag data; the drop handlers read
                    // list.SelectedRows instead, and m_listDrag marks the drag as coming from this
                    // list.
                    list.DoDragDrop(list.SelectedRows[0], DragDropEffects.Move);
                    m_listDrag = false;
                    tree.DragDropEnabled = true;
                    // The tree node selected while hovering is replaced by the one that was
                    // selected before the drag began.
                    tree.SelectedNode = m_curNode;
                    m_clickOnSelected = false;
                    LinkWareApp.MF.ClearDragDoc();
                }
            }
            else {    // chg tooltip
                // The tooltip path hit-tests the current Cursor.Position, converted to list client
                // space, rather than the event's coordinates.
                Point pt = list.PointToClient(Cursor.Position);
                DataGridView.HitTestInfo hit = list.HitTest(pt.X, pt.Y);

                if (hit != null && hit.ColumnIndex == 7 && hit.RowIndex >= 0) {

                    DataGridViewImageCell cell = (DataGridViewImageCell)list.Rows[hit.RowIndex].Cells[hit.ColumnIndex];

                    if(cell != null && cell.Tag != null) {
                        // Tag values 1 to 7 name each combination of plot data, notes and network
                        // tests; any other value leaves the tooltip as it was.
                        int tag = (int)cell.Tag;

                        string msg = "";
                        switch(tag) {
                            case 1: msg = TextLib.Txt.PLOTDATA; break;
                            case 2: msg = TextLib.Txt.NOTES; break;
                            case 3: msg = TextLib.Txt.NET_TESTS; break;
                            case 4: msg = TextLib.Txt.PLOTDATA + ", " + TextLib.Txt.NOTES; break;
                            case 5: msg = TextLib.Txt.PLOTDATA + ", " + TextLib.Txt.NET_TESTS; break;
                            case 6: msg = TextLib.Txt.PLOTDATA + ", " + TextLib.Txt.NOTES +", " + TextLib.Txt.NET_TESTS; break;
                            case 7: msg = TextLib.Txt.NOTES + ", " + TextLib.Txt.NET_TESTS; break;
                        }
                        if(!string.IsNullOrEmpty(msg))
                            cell.ToolTipText = msg;
                    }
                }
            }

        }
        /// <summary>
        /// The list accepts a Move only for its own row drag or for a file drop; row drags from
        /// another document are refused here.
        /// </summary>
        private void list_DragOver(object sender, DragEventArgs e)
        {
            bool ok = m_listDrag;
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                ok = true;

            e.Effect = (ok ? DragDropEffects.Move : DragDropEffects.None);
        }
        /// <summary>
        /// File drops on the list are forwarded to the main form's drop handler; row drops on the
        /// list itself do nothing.
        /// </summary>
        private void list_DragDrop(object sender, DragEventArgs e)
        {         
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false)) {
                MainForm mf = LinkWareApp.MF;
                if (mf != null)
                    mf.MainForm_DragDrop(sender, e);
            }
        }
    }
}
