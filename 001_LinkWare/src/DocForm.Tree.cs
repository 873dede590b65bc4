/*
 * Builds and maintains the document's navigation tree and turns the selected node into a Rec
 * filter that drives the record list. The tree holds a file node with an all-records node, a trash
 * node and the 606 hierarchy read from T606. LoadTree rebuilds the tree from T606 rows through
 * Get606RecordInfo and RecursiveNodeAdd, and tree_SelectionChanged calls GetFilter and StuffList
 * when the selection settles. A node's image index is both its kind and its 606 level, and its Tag
 * holds its T606 hash, so adding, renaming and deleting nodes must keep the tree, T606 and the
 * record table in step. The trash handlers either restore deleted records and rebuild their 606
 * paths, or purge deleted rows and run cleanup and compaction on worker threads while the UI
 * thread keeps pumping events.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using LinkWareData;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Dynamic;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using TesterInterfaceBase;
using TextLib;


namespace LinkWare
{
    public partial class DocForm : Form
    {
        // Image indexes of the tree nodes; a 606 node's image index is LEVEL_BASE plus its level.
        private enum TreeImage
        {
            /// <summary>
            /// Image indexes double as node kinds: the tree code tells file, all-records and trash
            /// nodes apart by these values and, where they overlap, by the node's tag.
            /// </summary>
            LWFILE = 0,
            ALLRECS = 1,
            /// <summary>
            /// TRASH and TRASHFULL both mark the trash node; SetTrashIcon and LoadTree pick between
            /// them from HasTrash.
            /// </summary>
            TRASH = 2,
            TRASHFULL = 3,
            /// <summary>
            /// LEVEL_BASE equals TRASHFULL, so a 606 node with level 0 shares image index 3 with a
            /// full trash node; OnTrashNode and GetFilter tell them apart by the tag, which only
            /// 606 nodes carry.
            /// </summary>
            LEVEL_BASE = 3
        }

        #region contextMenus
        /// <summary>
        /// Sets the captions of the trash, tree and list context menus from the current Txt
        /// strings, so calling it again after a language change relabels every item listed here.
        /// </summary>
        private void InitContextMenus()
        {
            // ---  context menu for trash node  ---

            mRestore.Text = Txt.RESTORE_ALL;
            mEmpty.Text = Txt.EMPTY_TRASH;

            // ---  context menu for tree  ---

            mAdd.Text = Txt.ADD_NEW;
            mRename.Text = Txt.RENAME;
            mPaste.Text = Txt.MPASTE;
            mDelete.Text = Txt.DELETE;
            mProperties.Text = Txt.PROPERTIES;
            mIncludeLower.Text = Txt.INCLUDE_LOW_LVL;
            // The check mark starts from the saved setting, and the selection code also reads
            // MySettings.IncLowLevel when building the list filter, so the two must agree.
            mIncludeLower.Checked = MySettings.IncLowLevel;

            mFolder.Text = Txt.FOLDER;
            mProject.Text = Txt.PROJECT;
            mSite.Text = Txt.SITE;
            mBuilding.Text = Txt.BUILDING;
            mFloor.Text = Txt.FLOOR;
            mRoom.Text = Txt.TELCO_ROOM;
            mRack.Text = Txt.RACK;
            mPatch.Text = Txt.PATCH;

            // ---  context menu for list control  ---

            cmListCut.Text = Txt.MCUT;
            cmListCopy.Text = Txt.MCOPY;
            cmListDelete.Text = Txt.DELETE;
            cmListDetail.Text = Txt.DETAIL_DOTS;
            cmListProp.Text = Txt.PROPERTIES + "...";
            cmListLocate.Text = Txt.LOCATE_NODE;
            cmListRestore.Text = Txt.RESTORE;
        }
        // Some items are only visible on certain treenodes.
        private void cmTreeItem_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is shared by every node that uses it, so all items and sub-items are first
            // made visible again; otherwise items hidden for one node would stay hidden when the
            // menu opens on another.
            foreach (ToolStripMenuItem item in cmTreeItem.Items)
            {
                item.Visible = true;
                foreach (ToolStripMenuItem downItem in item.DropDownItems)
                    downItem.Visible = true;
            }
            // The image index is read as the node kind: 0 is the file node, and any other value is
            // treated as a 606 level offset by LEVEL_BASE, because only the file node and 606
            // nodes are given cmTreeItem in this code.
            int nodeIndex = tree.SelectedNode.ImageIndex;
            switch (nodeIndex)
            {
                case (int)TreeImage.LWFILE:
                    mRename.Visible = false;
                    mPaste.Visible = false;
                    mDelete.Visible = false;
                    mProperties.Visible = false;
                    mIncludeLower.Visible = false;
                    break;
                default:
                    // Each add item hides once the node is at or below that item's level, so these
                    // tests rely on Tbl606.Level numbering deeper levels higher. At a Folder5 node
                    // no further folder can be added, and at a Patch node the whole add submenu is
                    // hidden.
                    int level = nodeIndex - (int)TreeImage.LEVEL_BASE;
                    if (level >= (int)Tbl606.Level.Folder5)
                        mFolder.Visible = false;
                    if (level >= (int)Tbl606.Level.Project)
                        mProject.Visible = false;
                    if (level >= (int)Tbl606.Level.Site)
                        mSite.Visible = false;
                    if (level >= (int)Tbl606.Level.Building)
                        mBuilding.Visible = false;
                    if (level >= (int)Tbl606.Level.Floor)
                        mFloor.Visible = false;
                    if (level >= (int)Tbl606.Level.Room)
                        mRoom.Visible = false;
                    if (level >= (int)Tbl606.Level.Rack)
                        mRack.Visible = false;
                    if (level >= (int)Tbl606.Level.Patch)
                        mAdd.Visible = false;
                    break;
            }
        }
        #endregion

        #region treeview
        /// <summary>
        /// Adds branches to the treeView tree
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="cache"></param>
        /// <param name="parent_hash"></param>
        private void RecursiveNodeAdd(Node parentNode, S606Cache[] cache, int parent_hash, bool updating)
        {
            // Each call scans the whole cache for entries whose parentHash matches, so children
            // are found wherever they sit in the array. They are added in array order, which
            // LoadTree has already sorted by name.
            foreach (S606Cache nc in cache)
            {
                if (nc.parentHash == parent_hash)
                {   // check for existing node
                    Node node = null;
                    // When updating, a child whose Tag already equals the entry's hash is reused
                    // rather than duplicated, and the recursion below still runs into it so that
                    // new descendants are added.
                    if (updating)
                        foreach (Node n in parentNode.Nodes)
                            if (n.Tag != null && (int)n.Tag == nc.hash)
                            {
                                node = n;
                                break;
                            }
                    // no existing node - create new
                    if (node == null)
                    {
                        node = new Node();
                        node.Text = nc.name;
                        // The image index encodes the 606 type: LEVEL_BASE plus nc.type, so type 2
                        // gives image index 5.
                        node.ImageIndex = (int)TreeImage.LEVEL_BASE + nc.type;
                        node.Tag = nc.hash;
                        node.ContextMenu = cmTreeItem;
                        parentNode.Nodes.Add(node);
                    }
                    // Recursion follows hashes downward from parent_hash. An entry whose
                    // parentHash is not reachable from the starting hash is never added to the
                    // tree.
                    RecursiveNodeAdd(node, cache, nc.hash, updating);
                }
            }
        }

        /// <summary>
        /// Depth-first search that checks the node, then its children, then its following siblings
        /// through NextNode. Called with tree.Nodes[0], it covers the whole tree and returns null
        /// when no node's Tag equals the hash.
        /// </summary>
        private Node RecursiveFindNode(Node node, int hash)
        {
            if (node == null) 
                return null;
            if (node.Tag != null && (int)node.Tag == hash)
                return node;
            Node nd;
            foreach (Node n in node.Nodes)
            {
                nd = RecursiveFindNode(n, hash);
                if (nd != null) 
                    return nd;
            }
            // Siblings are searched by recursion rather than by a loop, so stack depth grows with
            // the number of siblings as well as with tree depth.
            nd = RecursiveFindNode(node.NextNode, hash);
            if (nd != null) 
                return nd;
            return null;
        }

        /// <summary>
        /// Finds the trash node by the Name "nodeTrash" that LoadTree gives it, then matches its
        /// icon and context menu to HasTrash. An empty trash gets no menu, so Restore All and Empty
        /// can't be opened on it.
        /// </summary>
        private void SetTrashIcon()
        {
            bool has = HasTrash;
            Node[] nodes = tree.Nodes.Find("nodeTrash", true);
            if ((nodes != null) && (nodes.Length != 0))
            {
                nodes[0].ImageIndex = (has ? (int)TreeImage.TRASHFULL : (int)TreeImage.TRASH);
                nodes[0].ContextMenu = (has ? cmTrash : null);
            }
        }

        /// <summary>
        /// With no selection ssi is 0, and the &amp;&amp; short-circuits before Tag is read. Index
        /// 3 is shared with level-0 606 nodes, so the null Tag is what identifies the real trash
        /// node.
        /// </summary>
        public bool OnTrashNode()
        {
            int ssi = tree.SelectedNode != null ? tree.SelectedNode.ImageIndex : 0;
            return (ssi == (int)TreeImage.TRASH || ssi == (int)TreeImage.TRASHFULL) && tree.SelectedNode.Tag == null;
        }

        private void tree_Resize(object sender, EventArgs e)
        {
            // For some reason horizontal scroll bar draws itself incorrectly if if width is reduced.
            // So, manually adjust the sBar instead.
            if (tree.HScrollBar != null)
            {
                // Pins the bar one pixel above the tree's bottom edge and makes it two pixels
                // narrower than the tree.
                tree.HScrollBar.Top = tree.Bottom - tree.HScrollBar.Height - 1;
                tree.HScrollBar.Width = tree.Width - 2;
            }
        }

        // Called after loading file or entering new file name, to ensure top of tree shows correct file name.
        private void TreeSetMainNode()
        {
            // The root is renamed only once the tree has been built (it has children) and the file
            // is not new; a new file keeps the untitled caption that TreeChangeLanguage sets.
            Node baseNode = tree.Nodes[0];
            if (baseNode != null)
                if (baseNode.HasChildNodes && IsNew == false)
                    baseNode.Text = FileName;
        }

        /// <summary>
        /// Called after language changes to update tree with current language.
        /// </summary>
        private void TreeChangeLanguage()
        {
            // Only the root's direct children are visited: all-records, trash and the top-level
            // 606 nodes. Deeper nodes keep their user-given names.
            Node baseNode = tree.Nodes[0];
            if (baseNode != null)
                if (baseNode.HasChildNodes)
                {
                    if (IsNew)
                        baseNode.Text = Txt.UNTITLED;
                    foreach (Node n in baseNode.Nodes)
                    {
                        // Nodes without a Tag read as hash 0. All-records and trash nodes are
                        // matched by the two branches above before the m_hashNewProj test is
                        // reached.
                        int tag = (n.Tag != null ? (int)n.Tag : 0);
                        if (n.ImageIndex == (int)TreeImage.ALLRECS)
                            n.Text = Txt.ALL_RECORDS;
                        else if ((n.ImageIndex == (int)TreeImage.TRASH || n.ImageIndex == (int)TreeImage.TRASHFULL) && n.Tag == null)
                            n.Text = Txt.TRASH;
                        // Change "New Project".
                        else if (tag == m_hashNewProj)
                        {
                            // If the translated placeholder name is rejected by GoodName with the
                            // fixed arguments shown, the node stops being tracked as the
                            // placeholder (m_hashNewProj = 0) and keeps its current text.
                            if (!T606.GoodName(Tbl606.Level.Project, Txt.NEW_PROJ, 123, 0))
                            {
                                m_hashNewProj = 0;
                                continue;
                            }
                            // Project name in tree may have been changed manually.
                            string saveName = n.Text;
                            // Single quotes are doubled so that a name containing a quote stays a
                            // valid filter literal. This replaces Rec.Filter, and the
                            // tree_SelectionChanged call at the end sets it again from the
                            // selected node.
                            Rec.Filter = "[Deleted] = 'NO' AND ([Project] = '" + (saveName ?? "").Replace("'", "''") + "')";
                            Rec.Query();
                            // If a test record with this name exists,
                            // then it has been set by user and will have to remain in the file.
                            if (Rec.RowCount > 0)
                            {
                                m_hashNewProj = 0;
                                continue;
                            }
                            // The tree text and the T606 name are changed together only when no
                            // live record uses the old name, keeping tree and table in step.
                            n.Text = Txt.NEW_PROJ;
                            T606.ChangeName(m_hashNewProj, Txt.NEW_PROJ);
                        }
                    }
                    // Passing nulls reruns the selection logic so that the list filter and
                    // contents are rebuilt after the query above replaced Rec.Filter. It is
                    // skipped while a list drag is running or m_keepSelection is set.
                    tree_SelectionChanged(null, null);
                }
        }
        public void LoadTree()
        {
            // HasTrash is read once, so the trash node's icon and menu below are set from the same
            // value.
            bool bHasTrash = HasTrash;
            // The tree is rebuilt from scratch in this order: the root file node, all-records at
            // child index 0, trash at index 1, then the 606 nodes. Restore selects Nodes[1] and
            // the selection below uses Nodes[2], so they rely on this order.
            tree.Nodes.Clear();
            Node parentNode = new Node();
            parentNode.Text = FileName;
            parentNode.ImageIndex = (int)TreeImage.LWFILE;
            parentNode.ContextMenu = cmTreeItem;
            Node childNode = new Node();
            childNode.Text = Txt.ALL_RECORDS;
            childNode.ImageIndex = (int)TreeImage.ALLRECS;
            parentNode.Nodes.Add(childNode);
            childNode = new Node();
            childNode.Text = Txt.TRASH;
            childNode.Name = "nodeTrash";
            childNode.ImageIndex = (bHasTrash ? (int)TreeImage.TRASHFULL : (int)TreeImage.TRASH);
            childNode.ContextMenu = (bHasTrash ? cmTrash : null);
            parentNode.Nodes.Add(childNode);

            // Only undeleted T606 rows are queried. Get606RecordInfo reads from this query's
            // cursor, so the query must run first.
            T606.Filter = "[Deleted] = 'NO'";
            T606.Query();

            // Create new project node
            if (IsNew)
            {
                string newProj = Txt.NEW_PROJ;
                // A placeholder project is created only for an unmodified new file that doesn't
                // already track one. A nonzero m_hashNewProj stops a second placeholder being
                // created on later reloads.
                if (m_hashNewProj == 0 && Modified == false)
                    m_hashNewProj = T606.NewNode(0, Tbl606.Level.Project, newProj, false);
            }

            #region 606 node logic
            S606Cache[] cache = Get606RecordInfo();
            if (cache != null)
            {
                // Sorting by String.Compare orders siblings by characters, not by numbers:
                // "Rack10" sorts before "Rack2" because '1' precedes '2'.
                Array.Sort(cache, delegate(S606Cache a, S606Cache b)
                {
                    return String.Compare(a.name, b.name);
                });
                // A parentHash of 0 marks top-level 606 entries, which hang directly under the
                // file node.
                RecursiveNodeAdd(parentNode, cache, 0, false);
            }
            #endregion
            tree.Nodes.Add(parentNode);
            int nNodes = tree.Nodes[0].Nodes.Count;
            // For a new file that has any 606 node, the first one after all-records and trash is
            // selected; otherwise all-records is selected.
            tree.SelectedNode = (IsNew && nNodes > 2) ? tree.Nodes[0].Nodes[2] : tree.Nodes[0].Nodes[0];

            tree.Select();
        }

        public void SelectTreeNode(Node606APath nodePath)
        {
            if (nodePath != null)
            {
                // T606 converts the path to a hash. A result of 0 means no match, and the current
                // selection is then left unchanged.
                int hash = T606.GetNodeHash(nodePath);
                if (hash != 0)
                {
                    Node node = RecursiveFindNode(tree.Nodes[0], hash);
                    if (node != null) 
                        tree.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Gets all the info necessary to populate the tree.
        /// </summary>
        /// <returns></returns>
        private S606Cache[] Get606RecordInfo()
        {
            // Reads from the current T606 cursor starting at MoveFirst, so its result depends on
            // the filter last queried by LoadTree. It returns null when there are no rows, which
            // LoadTree treats as having no 606 nodes.
            int count = T606.RowCount;
            if (count > 0)
            {
                T606.MoveFirst();
                S606Cache[] cache = new S606Cache[count];
                // There shouldn't be more than count rows, but who knows...
                for (int i = 0; i < count && T606.IsEOF() == false; i++)
                {
                    cache[i].name = T606.name;
                    cache[i].type = T606.type;
                    cache[i].hash = T606.hash;
                    cache[i].parentHash = T606.parentHash;                
                    T606.MoveNext();
                }
                return cache;
            }
            return null;
        }

        /// <summary>
        /// Returns the selected node's hash, or 0 when nothing is selected or the node is the file,
        /// all-records or trash node, none of which carries a Tag.
        /// </summary>
        private int GetSelectedTreeNode()
        {
            Node node = tree.SelectedNode;
            if (node != null && node.Tag != null)
                return (int)node.Tag;
            return 0;
        }

        /// <summary>
        /// Gets the full "filter" for the associated recordset based on the current 
        /// node's treeview image and properties.
        /// </summary>
        /// <remarks>
        /// <how_it_works>
        /// - looks at current tree node and gets the name
        /// - peels back to the parent node and gets that name
        /// - repeats until top of tree
        /// </how_it_works>
        /// </remarks>
        /// <param name="includeLower"></param>
        /// <returns></returns>
        private string GetFilter(bool includeLower)
        {
            String filter = "";
            Node node = tree.SelectedNode;
            int level = node != null ? node.ImageIndex : 0;
            // The file node filters on a fixed Deleted value that differs from the YES and NO used
            // by the other branches.
            if (level == (int)TreeImage.LWFILE)
                filter = "[Deleted] = 'kooboo'";
            else if (level == (int)TreeImage.ALLRECS)
                filter = "[Deleted] = 'NO'";
            else if ((level == (int)TreeImage.TRASH || level == (int)TreeImage.TRASHFULL) && node.Tag == null)
                filter = "[Deleted] = 'YES'";
            else
            {
                // The walk records each node's name under its own level and stops at the root file
                // node, whose name is left out. For example, a Rack node under Room, Site and
                // Project yields names at those four levels before GetSortFilter builds the
                // condition.
                Tbl606.Nodes nodesForFind = new Tbl606.Nodes();
                while (node.Parent != null) // peel back tree until top of tree
                {
                    Tbl606.Level nodeLevel = (Tbl606.Level)(node.ImageIndex - (int)TreeImage.LEVEL_BASE);
                    nodesForFind.SetNode(nodeLevel, node.Text);
                    node = node.Parent;
                }
                filter = "[Deleted] = 'NO'";
                // level still holds the selected node's image index, so subtracting LEVEL_BASE
                // gives its 606 level. includeLower lets T606 widen the filter to records at
                // deeper levels.
                filter += T606.GetSortFilter((Tbl606.Level)(level - (int)TreeImage.LEVEL_BASE), nodesForFind, includeLower);
            }
            return filter;
        }

        private void tree_MouseMove(object sender, MouseEventArgs e)
        {
            // If mouse stays in location for a while, show tooltip.
            Node n = tree.GetNodeAt(e.X, e.Y);
            // m_ttPoint is the point where the tooltip was last evaluated. The tooltip is
            // re-evaluated only when the mouse leaves the 20x20 square around that point, or after
            // a reset to X = 0.
            Rectangle r = new Rectangle(m_ttPoint.X - 10, m_ttPoint.Y - 10, 20, 20);
            if (n != null)
            {
                if (m_ttPoint.X == 0 || r.Contains(e.X, e.Y) == false)
                {
                    m_ttPoint.X = e.X;
                    m_ttPoint.Y = e.Y;
                    string s = n.Text;
                    // The tooltip is set only when the text would run past the tree's right edge.
                    // For example, cell left 100 plus 16 plus a text width of 300 gives 416, which
                    // exceeds a tree.Right of 350.
                    SizeF sz = tree.CreateGraphics().MeasureString(s, tree.Font);
                    if (16 + n.CellsBounds.Left + sz.Width > tree.Right)
                        ttTreeView.SetToolTip(tree, s);
                }
            }
            else
            {
                // Leaving all nodes resets the anchor, so the next node hovered is evaluated at
                // once.
                m_ttPoint.X = m_ttPoint.Y = 0;
                ttTreeView.RemoveAll();
            }

            // The first move after a press on the tree clears the main form's drag document and
            // releases any kept selection. m_leftClickOnTree is reset so this runs once per press.
            if (m_leftClickOnTree == true)
            {
                LinkWareApp.MF.ClearDragDoc();
                m_keepSelection = false;
                m_leftClickOnTree = false;
            }
        }

        private void tree_MouseDown(object sender, MouseEventArgs e)
        {
            // A new press cancels any pending selection hold, so the selection change from this
            // click is not suppressed.
            m_keepSelection = false;
            m_leftClickOnTree = true;
        }

        private void tree_MouseUp(object sender, MouseEventArgs e)
        {
            m_leftClickOnTree = false;
        }

        /// <summary>
        /// m_keepSelection is cleared at the end of every call, so a hold suppresses only one
        /// selection change. The stored hash is 0 for nodes that are not 606 nodes.
        /// </summary>
        private void tree_SelectionChanged(object sender, EventArgs e)
        {
            // Don't change the list if user is dragging or mouse button is pressed.
            if (m_listDrag == false && m_keepSelection == false)
            {
                Rec.Filter = GetFilter(MySettings.IncLowLevel);
                StuffList();
                m_flwFile.CurrentTreeNodeHash = GetSelectedTreeNode();
            }
            m_keepSelection = false;
        }
        #endregion treeview

        #region menu - trash node
        /// <summary>
        /// With all set, every row in Rec's current result is undeleted by its 1-based position,
        /// whatever filter is active. Otherwise only the rows selected in the list are undeleted.
        /// </summary>
        public void Restore(bool all)
        {
            MainForm MF = LinkWareApp.MF;
            Node node = tree.SelectedNode; // node could be: 1. trash 2. "All" 3. any 606 node
            Rec.MoveFirst();
            if (all)
            {
                using (new LwBusy())
                {
                    MF.ProgressStart(Txt.RESTORE, "", Rec.RowCount, false);
                    for (int nRec = 1; nRec <= Rec.RowCount; nRec++)
                    {
                        // Restore() doesn't work here because it checks for records deleted in last session.
                        Rec.FastUndelete(nRec);
                        // Build 606 node
                        Tbl606.Nodes nodes = new Tbl606.Nodes();
                        // Each restored record's twelve path fields are rebuilt into a node path
                        // so that T606 holds its hierarchy again before the tree is reloaded.
                        nodes.SetNode(Tbl606.Level.Folder1, Rec.folder1);
                        nodes.SetNode(Tbl606.Level.Folder2, Rec.folder2);
                        nodes.SetNode(Tbl606.Level.Folder3, Rec.folder3);
                        nodes.SetNode(Tbl606.Level.Folder4, Rec.folder4);
                        nodes.SetNode(Tbl606.Level.Folder5, Rec.folder5);
                        nodes.SetNode(Tbl606.Level.Project, Rec.project);
                        nodes.SetNode(Tbl606.Level.Site, Rec.site);
                        nodes.SetNode(Tbl606.Level.Building, Rec.building);
                        nodes.SetNode(Tbl606.Level.Floor, Rec.floor);
                        nodes.SetNode(Tbl606.Level.Room, Rec.room);
                        nodes.SetNode(Tbl606.Level.Rack, Rec.rack);
                        nodes.SetNode(Tbl606.Level.Patch, Rec.patch);
                        Node606APath np = nodes.GetNodePath();
                        T606.AddNode(np);
                        // Progress and event pumping run every 100 records; with 250 records this
                        // happens at 100 and 200.
                        if ((nRec % 100) == 0)
                        {
                            MF.ProgressValue(nRec, Txt.RECORD + ":" + nRec.ToString());
                            Application.DoEvents();
                        }
                        Rec.MoveNext();
                    }
                    MF.ProgressEnd();
                }
            }
            else
            {
                // Grid row index + 1 is used as Rec's 1-based position, so this assumes the list
                // rows follow Rec's current order.
                foreach (DataGridViewRow r in list.SelectedRows)
                {
                    Rec.Move(r.Index + 1);
                    Rec.FastUndelete(r.Index + 1);
                    // Build 606 node
                    Tbl606.Nodes nodes = new Tbl606.Nodes();
                    nodes.SetNode(Tbl606.Level.Folder1, Rec.folder1);
                    nodes.SetNode(Tbl606.Level.Folder2, Rec.folder2);
                    nodes.SetNode(Tbl606.Level.Folder3, Rec.folder3);
                    nodes.SetNode(Tbl606.Level.Folder4, Rec.folder4);
                    nodes.SetNode(Tbl606.Level.Folder5, Rec.folder5);
                    nodes.SetNode(Tbl606.Level.Project, Rec.project);
                    nodes.SetNode(Tbl606.Level.Site, Rec.site);
                    nodes.SetNode(Tbl606.Level.Building, Rec.building);
                    nodes.SetNode(Tbl606.Level.Floor, Rec.floor);
                    nodes.SetNode(Tbl606.Level.Room, Rec.room);
                    nodes.SetNode(Tbl606.Level.Rack, Rec.rack);
                    nodes.SetNode(Tbl606.Level.Patch, Rec.patch);
                    Node606APath np = nodes.GetNodePath();
                    T606.AddNode(np);
                }
            }
            // The tree is reloaded so restored 606 nodes appear, the trash node (child 1) is
            // selected again, and SetTrashIcon shows an empty icon if nothing is left in the
            // trash.
            Modified = true;
            LoadTree();
            tree.SelectedNode = tree.Nodes[0].Nodes[1];
            SetTrashIcon();
        }

        private void mRestore_Click(object sender, EventArgs e)
        {
            // The ErrMgr scope labels any error raised during the restore.
            using (ErrMgr.StartFunction("Restoring Recycle Bin", null))
            {
                this.Restore(true);
            }
        }

        private void mEmpty_Click(object sender, EventArgs e)
        {
            this.EmptyRecycleBin();
        }

        public void EmptyRecycleBin()
        {
            // Returns at once when the data file is busy or the trash is empty, before asking the
            // user anything.
            if (IsDataFileBusy(true) || HasTrash == false)
                return;
            if (MyMessageBox.Show(Txt.EMPTY_RECYCLE, LinkWareApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                MainForm MF = LinkWareApp.MF;
                if (MF == null) 
                    return;
                using (new LwBusy())
                {
                    MF.Cursor = Cursors.WaitCursor;
                    using (ErrMgr.StartFunction("Emptying Recycle Bin", null))
                    {
                        LwFile.DeleteRecDataStart();
                        Application.DoEvents();
                        // The list filter is saved here and restored before StuffList at the end.
                        string saveFilter = Rec.Filter;
                        // The decrement list and the line-item count are taken before the DELETE
                        // statements run; needsWork decides whether the cleanup thread below is
                        // started.
                        bool needsWork = DbMgr.BuildDecrementRefCountList(); 
                        int lineItemCount = DbMgr.Rec.RowCount;
                        MF.ProgressStart(Txt.EMPTY_TRASH, "", 100, false);
                        // Rows whose Deleted value is YES are removed from both the record table
                        // and the T606 table.
                        string cmd = String.Format("DELETE FROM [{0}] WHERE [Deleted] = 'YES'", Rec.TableName);
                        Rec.ExeSQL(cmd);
                        Application.DoEvents();
                        cmd = String.Format("DELETE FROM [{0}] WHERE [Deleted] = 'YES'", T606.TableName);
                        T606.ExeSQL(cmd);
                        Application.DoEvents();
                        // ThreadStart takes no arguments, so the worker gets its inputs through
                        // the static fields s_flwFile and s_taskMgr. The UI thread polls every 10
                        // ms and pumps events so the window stays responsive until the worker
                        // ends.
                        if (needsWork == true)
                        {
                            TaskManager taskMgr = new TaskManager();
                            taskMgr.SetProcessEventsDelegate(DoEvents);
                            taskMgr.SetUpdateProgressDelegate(UpdateProgressBar);
                            s_flwFile = m_flwFile;
                            s_taskMgr = taskMgr;
                            Thread thread = new Thread(new ThreadStart(DeleteRecDataDone));
                            thread.Start();

                            while (thread.IsAlive)
                            {
                                Thread.Sleep(10);
                                Application.DoEvents();
                            }
                        }
                        // Compaction runs only for more than 100 line items, which keeps step =
                        // lineItemCount / 20 at 5 or more, so the division below never divides by
                        // zero. With 2000 items step is 100, and each 100 ms tick moves the bar
                        // one point up from 300 toward 400.
                        if (lineItemCount > 100)
                        {
                            s_rec = Rec;
                            Thread thread = new Thread(new ThreadStart(RecCompactWorker));
                            thread.Start();

                            MF.ProgressMaximum(400);
                            MF.ProgressValue(300, "");
                            int step = lineItemCount / 20;
                            int i = 0;
                            while (thread.IsAlive)
                            {
                                Thread.Sleep(100);
                                Application.DoEvents();
                                if (i++ <= step)
                                {
                                    int val = i * 100 / step;
                                    val += 300;
                                    MF.ProgressValue(val, "");
                                }
                            }
                        }
                        // The saved filter is restored before the list is refilled, and the trash
                        // icon is updated now that the trash is empty.
                        Rec.Filter = saveFilter;
                        Modified = true;
                        StuffList();
                        SetTrashIcon();
                    }
                    // The bar is set to full and held for 300 ms so the user can see completion
                    // before it is removed.
                    MF.ProgressMaximum(100);
                    MF.ProgressValue(100, "");
                    Application.DoEvents();
                    Thread.Sleep(300);
                    MF.ProgressEnd();
                    MF.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The static workers read fields set by EmptyRecycleBin just before each thread starts,
        /// and they do nothing when a field is null.
        /// </summary>
        private static void RecCompactWorker()
        {
            if (s_rec != null)
                s_rec.Compact();
        }

        private static void DeleteRecDataDone()
        {
            if (s_flwFile != null && s_taskMgr != null)
                s_flwFile.DeleteRecDataDone(s_taskMgr);
        }
        #endregion

        #region menu - tree context menu
        /// <summary>
        /// Renames a 606 node. BeforeCellEdit has already ensured the node has a Tag. parentHash
        /// stays 0 for top-level nodes because the root file node has no Tag.
        /// </summary>
        private void tree_CellEditEnding(object sender, CellEditEventArgs e)
        {
            int level = tree.SelectedNode.ImageIndex - (int)TreeImage.LEVEL_BASE;
            int hash = (int)tree.SelectedNode.Tag;
            string newName = e.NewText;
            string oldName = T606.GetName(hash);
            int parentHash = 0;
            // The rename is logged before validation, so rejected edits are logged as well.
            UsageTracker.Log("lwpc.edit.treeStructure606c", Tbl606.GetNodeName((Tbl606.Level)level).ToLower());
            if (hash != 0 && tree.SelectedNode.Parent != null && tree.SelectedNode.Parent.Tag != null)
                parentHash = (int)tree.SelectedNode.Parent.Tag;
            if (newName.CompareTo(Tbl606.NotSet) == 0)
            {
                MyMessageBox.Show("Invalid name");
                e.Cancel = true;
                return;
            }
            // Names are checked against the node's siblings under parentHash. On a clash, editing
            // is ended and restarted so the user can type another name.
            if (T606.GoodName((Tbl606.Level)level, newName, hash, parentHash) == false)
            {
                MyMessageBox.Show(String.Format(Txt.NAME_EXISTS, newName));
                tree.SelectedNode.EndEdit(true);
                tree.SelectedNode.BeginEdit();
                e.Cancel = true;
                return;
            }
            // An unchanged name writes nothing to T606 or to the records.
            if (newName.CompareTo(oldName) == 0)
                return;

            T606.ChangeName(hash, newName);

            string sqlName = newName.Replace("'", "''"); // If there is an single-quote in the new name, escape it.
            // GetFilter reads node texts, and the tree still shows the old name here, so the
            // filter matches records under the old path and its lower levels. Setting the node
            // text first would make it match nothing.
            Rec.Filter = GetFilter(true);
            // Every matched record has this level's column set to the new name; the column name
            // comes from Tbl606.GetNodeName.
            string sql = string.Format("UPDATE {0} SET [{1}] = '{2}' WHERE {3}",
                    Rec.TableName, Tbl606.GetNodeName((Tbl606.Level)level), sqlName, Rec.Filter);
            Rec.ExeSQL(sql);

            tree.SelectedNode.Text = newName;
            // After the update the filter goes back to the user's include-lower choice.
            Rec.Filter = GetFilter(MySettings.IncLowLevel);
            Modified = true;
            // A renamed placeholder is no longer tracked, so TreeChangeLanguage won't rename it
            // back.
            if (hash == m_hashNewProj)
                m_hashNewProj = 0;
            // Sort siblings.
            Node par = tree.SelectedNode.Parent;
            if (par != null && par.Nodes != null)
            {
                // Siblings are re-sorted so the renamed node moves to its place among them.
                MyTreeCompare cmp = new MyTreeCompare();
                par.Nodes.Sort(cmp);
            }
        }

        private void tree_ControlAdded(object sender, ControlEventArgs e)
        {
            // Styles the tree's default in-place text editor with a single border and automatic
            // sizing.
            if (e.Control != null && e.Control.Name == "DefaultCellEditor")
            {
                TextBox s = e.Control as TextBox;
                if (s != null)
                {
                    s.BorderStyle = BorderStyle.FixedSingle;
                    s.AutoSize = true;
                }
            }
        }

        private void tree_PrepareCellEditorControl(object sender, PrepareCellEditorEventArgs e)
        {
            TextBox s = e.Editor as TextBox;
            if (s != null)
            {
                // The editor is widened by 15 pixels with the whole name selected, and names are
                // limited to 50 characters.
                s.DeselectAll();
                s.Width += 15;
                s.SelectAll();
                s.MaxLength = 50;
            }
        }

        private void tree_BeforeCellEdit(object sender, CellEditEventArgs e)
        {
            // File, all-records and trash nodes (no 606 tag) cannot be renamed.
            if (tree.SelectedNode.ImageIndex < (int)TreeImage.LEVEL_BASE || tree.SelectedNode.Tag == null)
                e.Cancel = true;
        }

        /// <summary>
        /// Maps a level to its translated caption. All five folder levels share one caption, and an
        /// unlisted level gives an empty string.
        /// </summary>
        public string Get606NodeName(Tbl606.Level lev)
        {
            switch (lev)
            {
                case Tbl606.Level.Folder1:
                case Tbl606.Level.Folder2:
                case Tbl606.Level.Folder3:
                case Tbl606.Level.Folder4:
                case Tbl606.Level.Folder5:
                    return Txt.FOLDER;
                case Tbl606.Level.Project:
                    return Txt.PROJECT;
                case Tbl606.Level.Site:
                    return Txt.SITE;
                case Tbl606.Level.Building:
                    return Txt.BUILDING;
                case Tbl606.Level.Floor:
                    return Txt.FLOOR;
                case Tbl606.Level.Room:
                    return Txt.ROOM;
                case Tbl606.Level.Rack:
                    return Txt.RACK;
                case Tbl606.Level.Patch:
                    return Txt.PATCH;
                default:
                    return "";
            }
        }

        private void AddNode(Tbl606.Level level)
        {
            // The parent hash is 0 when the selected node is the file root. The loop picks the
            // first caption-plus-number from 1 to 99 not used by a child: with "Site1" and "Site2"
            // present it yields "Site3". If all are taken, "99" is kept.
            int parent = tree.SelectedNode.Tag != null ? (int)tree.SelectedNode.Tag : 0;
            string newName = "";
            bool found = false;
            for (int i = 1; i < 100; i++)
            {
                newName = Get606NodeName(level) + i.ToString();
                found = false;
                foreach (Node n in tree.SelectedNode.Nodes)
                    if (n.Text.CompareTo(newName) == 0)
                        found = true;
                if (found == false)
                    break;
            }
            // The folder menu passes Folder1. Under a 606 parent the level becomes the parent's
            // type + 1, so a folder added under Folder2 becomes Folder3, while under the root it
            // stays Folder1.
            if (level == Tbl606.Level.Folder1 && parent != 0)
            {// Level depends on level of parent
                T606.FindNode(parent);
                level = (Tbl606.Level)T606.type + 1;
            }
            // The hash returned by NewNode becomes the node's Tag, tying the tree node to its T606
            // row.
            int newHash = T606.NewNode(parent, level, newName, false);
            T606.ClearNodeHierarchy();
            Node nod = new Node();
            nod.Text = newName;
            nod.ImageIndex = (int)TreeImage.LEVEL_BASE + (int)level;
            nod.Tag = newHash;
            nod.ContextMenu = cmTreeItem;

            tree.SelectedNode.Nodes.Add(nod);
            tree.SelectedNode = nod;
            Modified = true;
            // The timer starts in-place editing on its next tick, after the new node is selected.
            // The tick handler disables the timer, so it fires once.
            timerTreeEdit.Enabled = true;
        }

        private void timerTreeEdit_Tick(object sender, EventArgs e)
        {
            timerTreeEdit.Enabled = false;
            if (tree.SelectedNode != null)
                tree.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Each add handler passes its own level; AddNode resolves the real level for folders.
        /// </summary>
        private void mFolder_Click(object sender, EventArgs e)
        {
            AddNode(Tbl606.Level.Folder1);
        }

        private void mProject_Click(object sender, EventArgs e)
        {
            AddNode(Tbl606.Level.Project);
        }

        private void mSite_Click(object sender, EventArgs e)
        {
            AddNode(Tbl606.Level.Site);
        }

        private void mBuilding_Click(object sender, EventArgs e)
        {
            AddNode(Tbl606.Level.Building);
        }

        private void mFloor_Click(object sender, EventArgs e)
        {
            AddNode(Tbl606.Level.Floor);
        }

        private void mRoom_Click(object sender, EventArgs e)
        {
            AddNode(Tbl606.Level.Room);
        }

        private void mRack_Click(object sender, EventArgs e)
        {
            AddNode(Tbl606.Level.Rack);
        }

        private void mPatch_Click(object sender, EventArgs e)
        {
            AddNode(Tbl606.Level.Patch);
        }

        private void mRename_Click(object sender, EventArgs e)
        {
            // Renaming goes through tree_BeforeCellEdit and tree_CellEditEnding, which validate
            // the name and write it.
            tree.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Deletes node and all children in 606.
        /// </summary>
        /// <param name="node"></param>
        private void RecursiveNodeDel(Node node)
        {
            // Children are deleted before their parent. After each DeleteNode, T606 rows marked
            // Deleted = YES are purged, and a deleted placeholder project stops being tracked.
            if (node != null)
            {
                // Delete children first.
                foreach (Node n in node.Nodes)
                    RecursiveNodeDel(n);
                T606.DeleteNode((int)node.Tag);

                if ((int)node.Tag == m_hashNewProj)
                    m_hashNewProj = 0;
                string cmd = string.Format("DELETE FROM [{0}] WHERE [Deleted] = 'YES'", T606.TableName);
                T606.ExeSQL(cmd);
            }
        }

        private void mDelete_Click(object sender, EventArgs e)
        {
            // The records are deleted first, because GetFilter reads the path from the selected
            // tree node, which must still exist. Then the filter is reset, the 606 nodes are
            // removed, the tree is rebuilt and the list is refilled.
            if (MyMessageBox.Show(string.Format(Txt.DEL_QUESTION, tree.SelectedNode.Text), LinkWareApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Rec.Filter = GetFilter(true);
                Rec.DeleteAllCurrent();
                Rec.Filter = GetFilter(MySettings.IncLowLevel);
                RecursiveNodeDel(tree.SelectedNode); // deletes the 606 nodes
                Modified = true;
                LoadTree();
                StuffList();
            }
        }
        #endregion
  }
}
