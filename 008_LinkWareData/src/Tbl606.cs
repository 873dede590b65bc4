/*
 * Keeps a tree of named location nodes in the 606A table. The levels run from Folder1 through
 * Patch, and each row stores its name, its level in Type, its own random Hash and its parent's
 * ParentHash. Removed nodes are soft-deleted by setting Deleted to "YES". Paths are rebuilt by
 * following ParentHash links upward from a row. CreateNodeHierarchy loads every non-deleted row
 * into an in-memory Node606A tree, which AddNode uses as a cache. Methods that change the
 * hierarchy clear that cache. Several queries temporarily apply a non-deleted filter and then
 * restore the caller's filter and row position. The nested Nodes class holds one name per level
 * and turns itself into SQL filter text or a Node606APath.
 */
using System;
using System.Security.Cryptography;
using TesterInterfaceBase;
namespace LinkWareData
{
    /// <summary>
    /// The typed properties all read the current cursor row, so they are valid only after a
    /// successful move or find.
    /// </summary>
    public class Tbl606 : SQLiteTblKona
    {
        /// <summary>
        /// Pairs a level with the column name that GetSortFilter uses for it.
        /// </summary>
        private struct NodeItem
        {
            public Level lev;
            public string name;

            public NodeItem(Level l, string s)
            {
                lev = l;
                name = s;
            }
        };

        /// <summary>
        /// Gives a name for every level from Folder1 to Patch. Root and Number have no entry, so
        /// GetNodeName returns "" for them.
        /// </summary>
        private static NodeItem[] NodeNames = new NodeItem[]{ new NodeItem(Level.Folder1, "Folder1"),
                                                              new NodeItem(Level.Folder2, "Folder2"),
                                                              new NodeItem(Level.Folder3, "Folder3"),
                                                              new NodeItem(Level.Folder4, "Folder4"),
                                                              new NodeItem(Level.Folder5, "Folder5"),
                                                              new NodeItem(Level.Project, "Project"),
                                                              new NodeItem(Level.Site, "Site"),
                                                              new NodeItem(Level.Building, "Building"),
                                                              new NodeItem(Level.Floor, "Floor"),
                                                              new NodeItem(Level.Room, "Room"),
                                                              new NodeItem(Level.Rack, "Rack"),
                                                              new NodeItem(Level.Patch, "Patch")};

        /// <summary>
        /// Cached tree built by CreateNodeHierarchy. Null means it must be rebuilt before AddNode
        /// can use it.
        /// </summary>
        private Node606A m_nodeTree;

        /// <summary>
        /// Holds one name per level. Levels that have not been given a value hold the NotSet text
        /// rather than null.
        /// </summary>
        public class Nodes
        {
            public string m_folder1;
            public string m_folder2;
            public string m_folder3;
            public string m_folder4;
            public string m_folder5;
            public string m_project;
            public string m_site;
            public string m_building;
            public string m_floor;
            public string m_room;
            public string m_rack;
            public string m_patch;

            /// <summary>
            /// Every level starts as NotSet, so GetNodePath copies nothing until SetNode is called.
            /// </summary>
            public Nodes()
            {
                m_folder1 = m_folder2 = m_folder3 = m_folder4 = m_folder5 =
                m_project = m_site = m_building = m_floor = m_room = m_rack = m_patch = NotSet;
            }

            /// <summary>
            /// A null path gives the same all-NotSet state as the default constructor. Otherwise
            /// each level is copied as the path reports it.
            /// </summary>
            public Nodes(Node606APath nodePath)
            {
                if (nodePath == null)
                    m_folder1 = m_folder2 = m_folder3 = m_folder4 = m_folder5 =
                    m_project = m_site = m_building = m_floor = m_room = m_rack = m_patch = NotSet;
                else
                {
                    m_folder1 = nodePath.Folder1;
                    m_folder2 = nodePath.Folder2;
                    m_folder3 = nodePath.Folder3;
                    m_folder4 = nodePath.Folder4;
                    m_folder5 = nodePath.Folder5;
                    m_project = nodePath.Project;
                    m_site = nodePath.Site;
                    m_building = nodePath.Building;
                    m_floor = nodePath.Floor;
                    m_room = nodePath.Room;
                    m_rack = nodePath.Rack;
                    m_patch = nodePath.Patch;
                }
            }

            /// <summary>
            /// Level values outside Folder1 to Patch, such as Root or Number, are ignored.
            /// </summary>
            public void SetNode(Level lev, string lvlName)
            {
                switch (lev)
                {
                    case Level.Folder1:
                        m_folder1 = lvlName;
                        break;
                    case Level.Folder2:
                        m_folder2 = lvlName;
                        break;
                    case Level.Folder3:
                        m_folder3 = lvlName;
                        break;
                    case Level.Folder4:
                        m_folder4 = lvlName;
                        break;
                    case Level.Folder5:
                        m_folder5 = lvlName;
                        break;
                    case Level.Project:
                        m_project = lvlName;
                        break;
                    case Level.Site:
                        m_site = lvlName;
                        break;
                    case Level.Building:
                        m_building = lvlName;
                        break;
                    case Level.Floor:
                        m_floor = lvlName;
                        break;
                    case Level.Room:
                        m_room = lvlName;
                        break;
                    case Level.Rack:
                        m_rack = lvlName;
                        break;
                    case Level.Patch:
                        m_patch = lvlName;
                        break;
                }
            }

            /// <summary>
            /// Returns "" for Root, Number or any other value outside the mapped levels.
            /// </summary>
            public string GetNode(Level lev)
            {
                switch (lev)
                {
                    case Level.Folder1:
                        return m_folder1;
                    case Level.Folder2:
                        return m_folder2;
                    case Level.Folder3:
                        return m_folder3;
                    case Level.Folder4:
                        return m_folder4;
                    case Level.Folder5:
                        return m_folder5;
                    case Level.Project:
                        return m_project;
                    case Level.Site:
                        return m_site;
                    case Level.Building:
                        return m_building;
                    case Level.Floor:
                        return m_floor;
                    case Level.Room:
                        return m_room;
                    case Level.Rack:
                        return m_rack;
                    case Level.Patch:
                        return m_patch;
                    default:
                        return "";
                }
            }

            /// <summary>
            /// Joins the non-empty names with "/". NotSet counts as non-empty, so a fresh Nodes
            /// object prints "NOT-SET" twelve times, separated by slashes.
            /// </summary>
            public override string ToString()
            {
                string fullName = "";

                // The array order runs from the top level down, which fixes the order of the
                // segments in the joined text.
                string[] nodes = new string[]{ m_folder1, m_folder2, m_folder3, m_folder4, m_folder5,
                    m_project, m_site, m_building, m_floor, m_room, m_rack, m_patch};

                foreach (string name in nodes)
                {
                    if (!string.IsNullOrEmpty(name))
                    {
                        if (!string.IsNullOrEmpty(fullName))
                            fullName += "/";

                        fullName += name;
                    }
                }
                return fullName;
            }

            /// <summary>
            /// Copies only levels that differ from NotSet, leaving the rest of the new path as
            /// Node606APath initialises them.
            /// </summary>
            public Node606APath GetNodePath()
            {
                Node606APath nodePath = new Node606APath();
                if (m_folder1 != NotSet)
                    nodePath.Folder1 = m_folder1;
                if (m_folder2 != NotSet)
                    nodePath.Folder2 = m_folder2;
                if (m_folder3 != NotSet)
                    nodePath.Folder3 = m_folder3;
                if (m_folder4 != NotSet)
                    nodePath.Folder4 = m_folder4;
                if (m_folder5 != NotSet)
                    nodePath.Folder5 = m_folder5;
                if (m_project != NotSet)
                    nodePath.Project = m_project;
                if (m_site != NotSet)
                    nodePath.Site = m_site;
                if (m_building != NotSet)
                    nodePath.Building = m_building;
                if (m_floor != NotSet)
                    nodePath.Floor = m_floor;
                if (m_room != NotSet)
                    nodePath.Room = m_room;
                if (m_rack != NotSet)
                    nodePath.Rack = m_rack;
                if (m_patch != NotSet)
                    nodePath.Patch = m_patch;

                return nodePath;
            }
        }

        /// <summary>
        /// Type holds the integer value of a Level, so Folder1 is 1 and Patch is 12.
        /// </summary>
        public Int32 type
        {
            get => (int)m_items[0].Value;
            set => m_items[0].Value = value;
        }
        public string name
        {
            get => (string)m_items[1].Value;
            set => m_items[1].Value = value;
        }
        public Int32 hash
        {
            get => (int)m_items[2].Value;
            set => m_items[2].Value = value;
        }
        public Int32 parentHash
        {
            get => (int)m_items[3].Value;
            set => m_items[3].Value = value;
        }
        public string notes
        {
            get => (string)m_items[4].Value;
            set => m_items[4].Value = value;
        }
        public string deleted
        {
            get => (string)m_items[5].Value;
            set => m_items[5].Value = value;
        }
        public string field1
        {
            get => (string)m_items[6].Value;
            set => m_items[6].Value = value;
        }
        public string field2
        {
            get => (string)m_items[7].Value;
            set => m_items[7].Value = value;
        }
        public string field3
        {
            get => (string)m_items[8].Value;
            set => m_items[8].Value = value;
        }
        public string field4
        {
            get => (string)m_items[9].Value;
            set => m_items[9].Value = value;
        }
        public string field5
        {
            get => (string)m_items[10].Value;
            set => m_items[10].Value = value;
        }
        public string field6
        {
            get => (string)m_items[11].Value;
            set => m_items[11].Value = value;
        }
        public string field7
        {
            get => (string)m_items[12].Value;
            set => m_items[12].Value = value;
        }
        public string field8
        {
            get => (string)m_items[13].Value;
            set => m_items[13].Value = value;
        }
        public string field9
        {
            get => (string)m_items[14].Value;
            set => m_items[14].Value = value;
        }
        public string field10
        {
            get => (string)m_items[15].Value;
            set => m_items[15].Value = value;
        }
        public string field11
        {
            get => (string)m_items[16].Value;
            set => m_items[16].Value = value;
        }
        public string field12
        {
            get => (string)m_items[17].Value;
            set => m_items[17].Value = value;
        }
        public string field13
        {
            get => (string)m_items[18].Value;
            set => m_items[18].Value = value;
        }
        public string field14
        {
            get => (string)m_items[19].Value;
            set => m_items[19].Value = value;
        }
        public string field15
        {
            get => (string)m_items[20].Value;
            set => m_items[20].Value = value;
        }

        /// <summary>
        /// The numeric order matters: GetSortFilter walks from Folder1 upward using &lt;=, and the
        /// Type column stores these integers.
        /// </summary>
        public enum Level { Root = 0, Folder1, Folder2, Folder3, Folder4, Folder5, Project, Site, Building,
            Floor, Room, Rack, Patch, Number };

        /// <summary>
        /// The count of 21 must match the slots filled in SetTbl.
        /// </summary>
        public Tbl606() : base()
        {
            m_itemCount = 21;
            m_tableName = "606A";
        }

        /// <summary>
        /// Index order here defines the slot each property reads: 0 Type, 1 Name, 2 Hash, 3
        /// ParentHash, 4 Notes, 5 Deleted, and 6 to 20 for Field1 to Field15.
        /// </summary>
        protected override void SetTbl()
        {
            m_items[0] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Int32, "Type");
            m_items[1] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Name");
            m_items[2] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Int32, "Hash");
            m_items[3] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.Int32, "ParentHash");
            m_items[4] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Notes");
            m_items[5] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Deleted");
            m_items[6] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field1");
            m_items[7] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field2");
            m_items[8] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field3");
            m_items[9] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field4");
            m_items[10] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field5");
            m_items[11] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field6");
            m_items[12] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field7");
            m_items[13] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field8");
            m_items[14] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field9");
            m_items[15] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field10");
            m_items[16] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field11");
            m_items[17] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field12");
            m_items[18] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field13");
            m_items[19] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field14");
            m_items[20] = new System.Data.SQLite.SQLiteParameter(System.Data.DbType.AnsiString, "Field15");
        }

        /** Creates an index to speed sorting. */
        public override void InitNewFile()
        {
            // The table name is double-quoted because it begins with a digit.
            const string createIndexCmd = "CREATE INDEX Idx606 ON \"606A\" (Hash, Deleted)";
            ExeSQL(createIndexCmd);
        }

        /// <summary>
        /// Linear lookup in NodeNames. A level with no entry yields "".
        /// </summary>
        public static string GetNodeName(Level lev)
        {
            foreach (NodeItem nitem in NodeNames)
            {
                if (nitem.lev == lev)
                    return nitem.name;
            }
            return "";
        }

        /// <summary>
        /// Marker for a level with no value. It is compared by value in GetNodePath, so a real node
        /// named "NOT-SET" would be treated as unset.
        /// </summary>
        public static string NotSet
        {
            get { return "NOT-SET"; }
        }

        /// <summary>
        /// Builds text of the form " AND ([Level] = 'name')" for each level from Folder1 to the end
        /// level, ready to append to a larger filter. For example, Folder1 "A" and Folder2 "O'Neil"
        /// with end level Folder2 give " AND ([Folder1] = 'A') AND ([Folder2] = 'O''Neil')".
        /// </summary>
        public string GetSortFilter(Level beginingLev, Nodes nodes, bool include_lower)
        {
            string sf = "";
            // When include_lower is true, the filter stops at the given level. When it is false,
            // it runs through Patch and covers all twelve levels.
            Level endLev = include_lower ? beginingLev : Level.Patch;

            // The loop relies on the enum values Folder1 to Patch being consecutive.
            for (Level lev = Level.Folder1; lev <= endLev; lev++)
            {
                string s = nodes.GetNode(lev);
                // Be sure any single quotes in the node name don't cause a problem.
                s = s.Replace("'", "''");
                sf += " AND ([" + GetNodeName(lev) + "] = '" + s + "')";
            }
            return sf;
        }

        /// <summary>
        /// Translates the path's level enum into this table's Level. Any unmatched value becomes
        /// Root.
        /// </summary>
        private Level GetLevel(Node606ALevel node606ALevel)
        {
            switch (node606ALevel)
            {
                case Node606ALevel.Folder1:
                    return Level.Folder1;
                case Node606ALevel.Folder2:
                    return Level.Folder2;
                case Node606ALevel.Folder3:
                    return Level.Folder3;
                case Node606ALevel.Folder4:
                    return Level.Folder4;
                case Node606ALevel.Folder5:
                    return Level.Folder5;
                case Node606ALevel.Project:
                    return Level.Project;
                case Node606ALevel.Site:
                    return Level.Site;
                case Node606ALevel.Building:
                    return Level.Building;
                case Node606ALevel.Floor:
                    return Level.Floor;
                case Node606ALevel.Room:
                    return Level.Room;
                case Node606ALevel.Rack:
                    return Level.Rack;
                case Node606ALevel.Patch:
                    return Level.Patch;
                default:
                    return Level.Root;
            }
        }

        // Adds a node to the node hierarchy. All nodes, except the top one (the root file),
        // have a parent node. Those nodes with a given parent can be found in ITreeNode.FirstChild.
        // There is a list of siblings for each node. They are in ITreeNode.NextSibling.
        // So search the sibling list of the parent
        // with the name specified by path and the level specified by its index in path. If there is not such
        // node, create one and add it to the sibling list.
        public void AddNode(Node606APath path)
        {
            // A null path is ignored silently.
            if (path == null)
                return;

            // The tree is built with an empty root name. If building fails to set the cache, the
            // method returns without adding anything.
            if (m_nodeTree == null)
                CreateNodeHierarchy("");    // Load any existing nodes into memory.
            if (m_nodeTree == null)
                return;
            // The walk starts at the root and descends one level for each named element in the
            // path.
            Node606A newNode = m_nodeTree;
            Node606A siblingNode = null;

            // For each level, the method either finds the existing child or creates a row and a
            // tree node for it, so a deep path creates all of its missing ancestors in order.
            foreach (Node606AID id in path.NodeLevels())
            {
                // Skip any node that isn't specified.
                if (id.Level == Node606ALevel.Root)
                    continue;

                // Find a node with the name specified by node.
                siblingNode = Node606A.FindSibling(newNode.FirstChild, id);
                // NewNode is called with preserveTreeNodeHierCache true so that the cached tree
                // being walked is not discarded. The new node is then linked into that tree by
                // hand.
                if (siblingNode == null)
                {
                    // No node exists so add a new one.
                    int hash = NewNode(newNode.Hash, GetLevel(id.Level), id.Name, true);
                    // The node keeps the hash of its new row, so later children get it as their
                    // ParentHash.
                    siblingNode = new Node606A(id);
                    siblingNode.Hash = hash;
                    newNode.AddChild(siblingNode);
                }
                else
                {
                    // A matching node already exists so restore it (in case it had been deleted.)
                    if (MoveToHash(siblingNode.Hash) && deleted.CompareTo("NO") != 0)
                    {
                        Edit();
                        deleted = "NO";
                        Update();
                    }
                }
                // Go down the node tree for the next time through the loop.
                newNode = siblingNode;
            }
        }

        /// <summary>
        /// A hash is usable only if no row already carries it. MoveToHash also moves the cursor as
        /// a side effect.
        /// </summary>
        private bool GoodHash(int _hash)
        {
            if (MoveToHash(_hash))
                return false;       // Hash is not unique.
            return true;
        }

        /// <summary>
        /// Appends a non-deleted row under the given parent and returns its new hash. By default it
        /// also drops the cached tree, because the hierarchy has changed.
        /// </summary>
        public int NewNode(int _parentHash, Level level, string _name, bool preserveTreeNodeHierCache = false)
        {
            if (!preserveTreeNodeHierCache)
                ClearNodeHierarchy();   // invalidate the hierarchy cache

            // nonZeroHash actually records whether a unique hash was found within the ten
            // attempts.
            int _hash = 0;
            bool nonZeroHash = false;

            // loop to create a unique hash.
            for (int n = 0; n < 10; ++n)
            {
                // Get a random 64-bit number.
                System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
                // GetNonZeroBytes fills all 8 bytes with values from 1 to 255.
                byte[] b = new byte[8];
                rng.GetNonZeroBytes(b);
                rng.Dispose();
                // The random long is added to the current tick count, and casting to int keeps
                // only the low 32 bits in the default unchecked context.
                long rnd = BitConverter.ToInt64(b, 0);
                // Add current tick count.
                long ctk = DateTime.Now.Ticks;
                _hash = (int)(rnd + ctk);
                // Ensure hash is unique.
                if (GoodHash(_hash))
                {
                    nonZeroHash = true;
                    break;
                }
            }
            // After ten collisions the method falls back to the low bits of the tick count without
            // checking that value for uniqueness.
            if (!nonZeroHash)
                _hash = (int)DateTime.Now.Ticks;

            // The row is written only after the hash search, because the search moves the cursor.
            AddNew();
            hash = _hash;
            type = (int)level;
            parentHash = _parentHash;
            name = _name;
            deleted = "NO";
            Update();
            return _hash;
        }

        /// <summary>
        /// Scans every row, including deleted ones, for a sibling with the same parent and level
        /// and an equal name. The node's own hash is excluded, so a rename to its current name is
        /// allowed.
        /// </summary>
        public bool GoodName(Level level, string _name, Int32 _hash, Int32 _parentHash)
        {
            // Rows are addressed from 1, so index i is passed to Move as i + 1.
            for (int i = 0; i < RowCount; i++)
            {
                Move(i + 1);
                // CompareTo uses a culture-sensitive comparison, and only a result of 0 counts as
                // a clash.
                if (parentHash == _parentHash && hash != _hash &&
                    type == (int)level && name.CompareTo(_name) == 0)
                {
                    return false;       // Name already used.
                }
            }
            return true;
        }

        /// <summary>
        /// A soft delete: the row stays with Deleted set to "YES", so it disappears from the
        /// filtered queries below. Only the first row with the hash is changed.
        /// </summary>
        public void DeleteNode(int _hash)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (hash == _hash)
                {
                    Edit();
                    deleted = "YES";
                    Update();
                    ClearNodeHierarchy();   // The node hierarchy has changed.
                    break;
                }
                MoveNext();
            }
        }

        /// <summary>
        /// Renames the first row with the hash. The loop also stops when MoveNext reports failure.
        /// </summary>
        public void ChangeName(int _hash, string _name)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (hash == _hash)
                {
                    Edit();
                    name = _name;
                    Update();
                    ClearNodeHierarchy();   // The node path has changed.
                    break;
                }
                if (!MoveNext())
                    break;
            }
        }

        /// <summary>
        /// Returns the name of the first row with the hash, or "" if there is none. Deleted rows
        /// are included.
        /// </summary>
        public string GetName(int _hash)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (hash == _hash)
                {
                    return name;
                }
                if (!MoveNext())
                    break;
            }
            return "";
        }

        /// <summary>
        /// Leaves the cursor on the matching row, or at end of file if none matches. Callers read
        /// the typed properties afterwards.
        /// </summary>
        public void FindNode(int _hash)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (hash == _hash)
                    break;
                MoveNext();
            }
        }

        /// <summary>
        /// Reparents a node by rewriting its ParentHash. Its descendants follow automatically,
        /// because they refer to this node's hash rather than to a path.
        /// </summary>
        public void MoveNode(int _hash, int _parentHash)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (hash == _hash)
                {
                    Edit();
                    parentHash = _parentHash;
                    Update();
                    break;
                }
                MoveNext();
            }
        }

        /** Creates a node hierarchy tree. The root node is created and named with
         * the file name supplied in the parameter filename.
         * Any nodes in the 606A table that do not have the deleted flag set are
         * added below the root node based on the names and hash values.
         */
        public IRootNode606A CreateNodeHierarchy(string filename)
        {
            // Saves the position and filter so that the caller's view of the table can be restored
            // at the end.
            int initRec = RowPos;
            string restoreFilter = Filter;
            // Restricting the query to non-deleted rows keeps soft-deleted nodes out of the tree.
            Filter = "[Deleted] = 'NO'";
            Query();
            // The root node carries the file name, and every path built below uses that same root
            // name.
            IRootNode606A root = new Node606A(new Node606AID(Node606ALevel.Root, filename));

            Node606A parentNode = null;
            Node606A siblingNode = null;
            // GetCurrentNodePath moves the cursor while climbing to the parents, then finds this
            // row again by hash, so the next Move by position still works.
            for (int rp = 1; rp <= RowCount; ++rp)
            {
                if (Move(rp))
                {
                    Node606APath nodePath = GetCurrentNodePath(filename);
                    if (nodePath != null)
                    {
                        // The tree's AddNode creates any missing intermediate nodes. The hash is
                        // set only on the node it returns, which stands for the current row.
                        siblingNode = root.AddNode(nodePath);
                        if (siblingNode != null)
                            siblingNode.Hash = hash;
                    }
                }
            }

            // Re-querying is needed after the filter changes back, before the saved position is
            // restored.
            Filter = restoreFilter;
            Query(); Move(initRec);
            // The returned root is also cached for AddNode until ClearNodeHierarchy is called.
            m_nodeTree = root as Node606A;
            return root;
        }

        /** Discard the node hierarchy cache if it exists (because it could have changed.) */
        public void ClearNodeHierarchy()
        {
            m_nodeTree = null;
        }

        /** Returns the path to a node with a given hash (in the 606 table.)
         * The path is relative to the supplied root node name.
         * This function searches the 606 table, not the node cache.
         */
        public Node606APath GetNodePath(string rootName, int nodeHash)
        {
            // Uses the same save, filter and restore steps as CreateNodeHierarchy, so only
            // non-deleted nodes can be found.
            int initRec = RowPos;
            string restoreFilter = Filter;
            Filter = "[Deleted] = 'NO'";
            Query();

            Node606APath tempPath = null;
            for (int rp = 1; rp <= RowCount; ++rp)
            {
                if (Move(rp))
                {
                    // The first matching row wins. If none matches, the method returns null.
                    if (hash == nodeHash)
                    {
                        tempPath = GetCurrentNodePath(rootName);
                        break;
                    }
                }
            }

            Filter = restoreFilter;
            Query(); Move(initRec);

            return tempPath;
        }

        /** Get the hash for a node path. */
        public int GetNodeHash(Node606APath nodePath)
        {
            // A null path gives hash 0.
            if (nodePath == null)
                return 0;

            // Each non-deleted row's path is rebuilt and compared, so the cost grows with the
            // number of rows times the depth of the tree.
            int initRec = RowPos;
            string restoreFilter = Filter;
            Filter = "[Deleted] = 'NO'";
            Query();

            Node606APath tempPath = null;
            int foundHash = 0;
            for (int rp = 1; rp <= RowCount; ++rp)
            {
                if (Move(rp))
                {
                    // The hash is read before GetCurrentNodePath runs, even though that call
                    // restores the row anyway.
                    foundHash = hash;
                    tempPath = GetCurrentNodePath(nodePath.Root);
                    // The comparison uses the path's own Root name, so the candidate paths are
                    // built relative to the same root.
                    if (nodePath.IsSameAs(tempPath))
                        break;
                }
                // Reached only when there is no match, or when the move fails. Resetting to 0
                // means a search that ends without a match returns 0.
                foundHash = 0;
            }
            Filter = restoreFilter;
            Query(); Move(initRec);
            return foundHash;
        }

        /// <summary>
        /// Positions the cursor on a row whose Hash column equals the value. The result reports
        /// whether a row was found.
        /// </summary>
        public bool MoveToHash(int tHash)
        {
            return Find("Hash", tHash.ToString());
        }

        /** Builds a node path from the current database record using its name, type, and parent hash.
         * Builds a path relative to the supplied root name.
         */
        private Node606APath GetCurrentNodePath(string rootName)
        {
            // The path starts with only its root set, and the recursion fills in the levels of
            // this row and each of its ancestors.
            Node606APath tempPath = new Node606APath();
            tempPath.Root = rootName;
            int myHash = hash;      // Save our hash value so we can find our record later.
            RecursiveAddToPath(tempPath);
            // Moves back to the starting row, because the recursion leaves the cursor on the
            // topmost ancestor.
            MoveToHash(myHash);     // Restore the database record so we leave it unaffected.
            return tempPath;
        }

        /** On entry, the database record points to us.
         * Call this the first time with a new Node606APath object to build
         * the path from the level suppplied on up to the root file level.
         */
        private void RecursiveAddToPath(Node606APath path)
        {
            // Called with the cursor on the row whose name goes into the path. Each recursive call
            // first moves to the parent, so the levels are filled from the bottom up.
            if (path == null)
                return;     // Not allowed.

            // A Type outside Folder1 to Patch writes nothing, but the climb to the parent still
            // continues.
            switch ((Level)type)
            {
                case Level.Folder1:
                    path.Folder1 = name;
                    break;
                case Level.Folder2:
                    path.Folder2 = name;
                    break;
                case Level.Folder3:
                    path.Folder3 = name;
                    break;
                case Level.Folder4:
                    path.Folder4 = name;
                    break;
                case Level.Folder5:
                    path.Folder5 = name;
                    break;
                case Level.Project:
                    path.Project = name;
                    break;
                case Level.Site:
                    path.Site = name;
                    break;
                case Level.Building:
                    path.Building = name;
                    break;
                case Level.Floor:
                    path.Floor = name;
                    break;
                case Level.Room:
                    path.Room = name;
                    break;
                case Level.Rack:
                    path.Rack = name;
                    break;
                case Level.Patch:
                    path.Patch = name;
                    break;
            }

            // If this node's parent hash is zero, then we're done.
            if (parentHash == 0)
                return;

            // Find the parent node.
            if (MoveToHash(parentHash))
                RecursiveAddToPath(path);   // Parent node name is now in the path.
        }
    }
}
