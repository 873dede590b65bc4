using System;
using System.Collections;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    // Defines a 606A path
    // Levels are joined with "/" in the full path text
    public class Node606APath : IEnumerable
    {
        // Stores all strings that represent the levels in this path.
        private string m_root;
        private string m_folder1;
        private string m_folder2;
        private string m_folder3;
        private string m_folder4;
        private string m_folder5;
        private string m_project;
        private string m_site;
        private string m_building;
        private string m_floor;
        private string m_room;
        private string m_rack;
        private string m_patch;

        // Constructors used to build path
        //-----------------------------------------------------------------------------------------
        public Node606APath()
        {
            m_root = "ROOT";
            m_folder1 = "NOT-SET";
            m_folder2 = "NOT-SET";
            m_folder3 = "NOT-SET";
            m_folder4 = "NOT-SET";
            m_folder5 = "NOT-SET";
            m_project = "NOT-SET";
            m_site = "NOT-SET";
            m_building = "NOT-SET";
            m_floor = "NOT-SET";
            m_room = "NOT-SET";
            m_rack = "NOT-SET";
            m_patch = "NOT-SET";
        }

        public Node606APath(Node606APath other)
        {
            CopyFrom(other);
        }

        // Copy Props from other to me (Deep Copy)
        //-----------------------------------------------------------------------------------------
        public void CopyFrom(Node606APath other)
        {
            if (other != null)
            {
                m_root = other.m_root;
                m_folder1 = other.m_folder1;
                m_folder2 = other.m_folder2;
                m_folder3 = other.m_folder3;
                m_folder4 = other.m_folder4;
                m_folder5 = other.m_folder5;
                m_project = other.m_project;
                m_site = other.m_site;
                m_building = other.m_building;
                m_floor = other.m_floor;
                m_room = other.m_room;
                m_rack = other.m_rack;
                m_patch = other.m_patch;
            }
        }

        // Merge(Path) - Copies the level names of other up to its leaf level
        //-----------------------------------------------------------------------------------------
        public void Merge(Node606APath other)
        {
            // Check for valid pointer
            if (other == null) { return; }

            Node606AID leafID = other.GetLeafNodeID();
            if (leafID == null) { return; }

            // The leaf is the deepest set level of other; levels below it here are left untouched.
            for (Node606ALevel level = Node606ALevel.Folder1; level <= leafID.Level; level = (Node606ALevel)((int)level + 1))
            {
                // Copy Names for each Level
                switch (level)
                {
                case Node606ALevel.Folder1: m_folder1 = other.m_folder1; break;
                case Node606ALevel.Folder2: m_folder2 = other.m_folder2; break;
                case Node606ALevel.Folder3: m_folder3 = other.m_folder3; break;
                case Node606ALevel.Folder4: m_folder4 = other.m_folder4; break;
                case Node606ALevel.Folder5: m_folder5 = other.m_folder5; break;
                case Node606ALevel.Project: m_project = other.m_project; break;
                case Node606ALevel.Site: m_site = other.m_site; break;
                case Node606ALevel.Building: m_building = other.m_building; break;
                case Node606ALevel.Floor: m_floor = other.m_floor; break;
                case Node606ALevel.Room: m_room = other.m_room; break;
                case Node606ALevel.Rack: m_rack = other.m_rack; break;
                case Node606ALevel.Patch: m_patch = other.m_patch; break;
                }
            }
        }


        // Accessors (No Validation)
        //-----------------------------------------------------------------------------------------
        public string Root { get { return m_root; } set { m_root = string.IsNullOrEmpty(value) ? "ROOT" : value; } }
        /// <summary>
        /// Null or empty always becomes the NOT-SET marker, so a level can never hold an empty
        /// name. Assigning "NOT-SET" itself also marks the level as unset.
        /// </summary>
        public string Folder1 { get { return m_folder1; } set { m_folder1 = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Folder2 { get { return m_folder2; } set { m_folder2 = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Folder3 { get { return m_folder3; } set { m_folder3 = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Folder4 { get { return m_folder4; } set { m_folder4 = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Folder5 { get { return m_folder5; } set { m_folder5 = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Project { get { return m_project; } set { m_project = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Site { get { return m_site; } set { m_site = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Building { get { return m_building; } set { m_building = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Floor { get { return m_floor; } set { m_floor = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Room { get { return m_room; } set { m_room = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Rack { get { return m_rack; } set { m_rack = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }
        public string Patch { get { return m_patch; } set { m_patch = string.IsNullOrEmpty(value) ? "NOT-SET" : value; } }

        /// <summary>
        /// Unset is recognised only by this exact marker text, which the constructor, setters and
        /// NodeLevels all share.
        /// </summary>
        public static bool IsSet(string val) { return val != "NOT-SET"; }


        // Return ID representing the node with the highest level in the current path
        //-----------------------------------------------------------------------------------------
        public Node606AID GetLeafNodeID()
        {
            // NodeLevels always yields Root first, so the last item is the deepest set level, or
            // Root when nothing below it is set.
            Node606AID last = null;
            foreach (Node606AID path in NodeLevels()) { last = path; }
            return last;
        }

        // Returns TRUE if any nodes have been added below the highest level (ROOT)
        //-----------------------------------------------------------------------------------------
        public bool IsSet()
        {
            // Root is ignored here because it always holds a name.
            bool bResult = (IsSet(m_folder1) ||
                            IsSet(m_folder2) ||
                            IsSet(m_folder3) ||
                            IsSet(m_folder4) ||
                            IsSet(m_folder5) ||
                            IsSet(m_project) ||
                            IsSet(m_site) ||
                            IsSet(m_building) ||
                            IsSet(m_floor) ||
                            IsSet(m_room) ||
                            IsSet(m_rack) ||
                            IsSet(m_patch));

            return bResult;
        }

        // Returns path string for a specific level
        //-----------------------------------------------------------------------------------------
        public string GetLevelName(Node606ALevel level)
        {
            switch (level)
            {
                case Node606ALevel.Root: return Root;
                case Node606ALevel.Folder1: return Folder1;
                case Node606ALevel.Folder2: return Folder2;
                case Node606ALevel.Folder3: return Folder3;
                case Node606ALevel.Folder4: return Folder4;
                case Node606ALevel.Folder5: return Folder5;
                case Node606ALevel.Project: return Project;
                case Node606ALevel.Site: return Site;
                case Node606ALevel.Building: return Building;
                case Node606ALevel.Floor: return Floor;
                case Node606ALevel.Room: return Room;
                case Node606ALevel.Rack: return Rack;
                case Node606ALevel.Patch: return Patch;
            }

            // Reached only for a level value outside the listed cases.
            return "NOT-SET";
        }

        // Alters existing path based on the nodeID 
        //-----------------------------------------------------------------------------------------
        public void SetLevelName(Node606AID nodeID)
        {
            // The name goes through the property setters, so a null or empty name is stored as the
            // marker.
            switch (nodeID.Level)
            {
                case Node606ALevel.Root: Root = nodeID.Name; break;
                case Node606ALevel.Folder1: Folder1 = nodeID.Name; break;
                case Node606ALevel.Folder2: Folder2 = nodeID.Name; break;
                case Node606ALevel.Folder3: Folder3 = nodeID.Name; break;
                case Node606ALevel.Folder4: Folder4 = nodeID.Name; break;
                case Node606ALevel.Folder5: Folder5 = nodeID.Name; break;
                case Node606ALevel.Project: Project = nodeID.Name; break;
                case Node606ALevel.Site: Site = nodeID.Name; break;
                case Node606ALevel.Building: Building = nodeID.Name; break;
                case Node606ALevel.Floor: Floor = nodeID.Name; break;
                case Node606ALevel.Room: Room = nodeID.Name; break;
                case Node606ALevel.Rack: Rack = nodeID.Name; break;
                case Node606ALevel.Patch: Patch = nodeID.Name; break;
            }
        }

        // Compares the target path to another path identify a match.  
        //-----------------------------------------------------------------------------------------
        public bool IsSameAs(Node606APath comparePath)
        {
            if (comparePath == null) { return false; }
            // Plain string comparison, so names are case-sensitive and unset levels must match as
            // well.
            if (Root != comparePath.Root) { return false; }
            if (Folder1 != comparePath.Folder1) { return false; }
            if (Folder2 != comparePath.Folder2) { return false; }
            if (Folder3 != comparePath.Folder3) { return false; }
            if (Folder4 != comparePath.Folder4) { return false; }
            if (Folder5 != comparePath.Folder5) { return false; }
            if (Project != comparePath.Project) { return false; }
            if (Site != comparePath.Site) { return false; }
            if (Building != comparePath.Building) { return false; }
            if (Floor != comparePath.Floor) { return false; }
            if (Room != comparePath.Room) { return false; }
            if (Rack != comparePath.Rack) { return false; }
            if (Patch != comparePath.Patch) { return false; }
            return true;
        }

        // Compares the target path other path names to see if the target path is a child
        // of compared path
        //-----------------------------------------------------------------------------------------
        public bool IsDescendantOf(Node606APath comparePath)
        {
            // Check for valid pointer
            if (comparePath == null) { return false; }

            // Check for valid node 
            Node606AID leafPath = comparePath.GetLeafNodeID();
            if (leafPath == null) { return false; }

            // Root through the compared path's leaf must match exactly, including unset gaps, so a
            // path counts as a descendant of itself. With compare = A/P (Folder1 and Project),
            // this path must also have Folder2 to Folder5 unset.
            for (Node606ALevel level = Node606ALevel.Root; level <= leafPath.Level; level = (Node606ALevel)((int)level + 1))
            {
                // Levels below the compared leaf are not checked, so any deeper content is
                // allowed.
                if (GetLevelName(level) != comparePath.GetLevelName(level)) { return false; }
            }

            return true;
        }

        // Parses path 
        //-----------------------------------------------------------------------------------------
        public IEnumerable NodeLevels()
        {
            // Root Level
            Node606AID rootPath = new Node606AID(Node606ALevel.Root, m_root);
            yield return rootPath;

            if (m_folder1 != "NOT-SET")
            {
                Node606AID f1Path = new Node606AID(Node606ALevel.Folder1, m_folder1);
                yield return f1Path;
            }

            if (m_folder2 != "NOT-SET")
            {
                Node606AID f2Path = new Node606AID(Node606ALevel.Folder2, m_folder2);
                yield return f2Path;
            }

            if (m_folder3 != "NOT-SET")
            {
                Node606AID f3Path = new Node606AID(Node606ALevel.Folder3, m_folder3);
                yield return f3Path;
            }

            if (m_folder4 != "NOT-SET")
            {
                Node606AID f4Path = new Node606AID(Node606ALevel.Folder4, m_folder4);
                yield return f4Path;
            }

            if (m_folder5 != "NOT-SET")
            {
                Node606AID f5Path = new Node606AID(Node606ALevel.Folder5, m_folder5);
                yield return f5Path;
            }

            if (m_project != "NOT-SET")
            {
                Node606AID compPath = new Node606AID(Node606ALevel.Project, m_project);
                yield return compPath;
            }

            if (m_site != "NOT-SET")
            {
                Node606AID indexPath = new Node606AID(Node606ALevel.Site, m_site);
                yield return indexPath;
            }

            if (m_building != "NOT-SET")
            {
                Node606AID buildingPath = new Node606AID(Node606ALevel.Building, m_building);
                yield return buildingPath;
            }

            if (m_floor != "NOT-SET")
            {
                Node606AID floorPath = new Node606AID(Node606ALevel.Floor, m_floor);
                yield return floorPath;
            }

            if (m_room != "NOT-SET")
            {
                Node606AID roomPath = new Node606AID(Node606ALevel.Room, m_room);
                yield return roomPath;
            }

            if (m_rack != "NOT-SET")
            {
                Node606AID rackPath = new Node606AID(Node606ALevel.Rack, m_rack);
                yield return rackPath;
            }

            if (m_patch != "NOT-SET")
            {
                Node606AID patchPath = new Node606AID(Node606ALevel.Patch, m_patch);
                yield return patchPath;
            }
        }

        // Determine if nodeLevel is a folder
        //-----------------------------------------------------------------------------------------
        public static bool IsFolderLevel(Node606ALevel nodeLevel)
        {
            return (nodeLevel == Node606ALevel.Folder1 ||
                nodeLevel == Node606ALevel.Folder2 ||
                nodeLevel == Node606ALevel.Folder3 ||
                nodeLevel == Node606ALevel.Folder4 ||
                nodeLevel == Node606ALevel.Folder5);
        }

        // Standard Requirement
        //-----------------------------------------------------------------------------------------
        public IEnumerator GetEnumerator() { yield break; }

        // Generate a full path 
        //-----------------------------------------------------------------------------------------
        public string FullPathText
        {
            get
            {
                string pathText = "";
                foreach (Node606AID path in NodeLevels())
                {
                    // Root is never part of the text. Folder1 = "A" and Project = "P" with all
                    // else unset give "A/P"; an unset path gives "".
                    if (path.Level != Node606ALevel.Root && IsSet(path.Name))
                    {
                        if (pathText != "")
                        {
                            pathText += "/";
                        }
                        pathText += path.Name;
                    }
                }

                return pathText;
            }
        }
    }

    // Each instance of this object is a node in the file system (606A)
    //=========================================================================================
    public class Node606A : IRootNode606A
    {
        // TreeSelectState enum
        //-----------------------------------------------------------------------------------------
        public enum SelectState
        {
            NoneSelected,
            AllSelected,
            SomeSelected
        }

        // Members
        //-----------------------------------------------------------------------------------------
        private Node606AID m_nodeID;
        private Node606A m_nextSibling;   // Pointer to next sibling
        private Node606A m_firstChild;    // Pointer to first child
        private Node606A m_parent;        // Pointer to parent
        private List<int> m_recordIDList;
        private int m_hash;

        // Constructor
        //-----------------------------------------------------------------------------------------
        public Node606A(Node606AID nodeID)
        {
            // A null ID is replaced with a default one, so NodeID is never null.
            m_nodeID = (nodeID != null) ? (nodeID) : (new Node606AID());
            m_nextSibling = null;
            m_firstChild = null;
            m_parent = null;
            m_recordIDList = new List<int>();
        }

        public Node606AID NodeID { get { return m_nodeID; } }
        public Node606A NextSibling { get { return m_nextSibling; } }
        public Node606A FirstChild { get { return m_firstChild; } }
        public Node606A Parent { get { return m_parent; } set { m_parent = value; } }
        public List<int> RecordList { get { return m_recordIDList; } }
        /// <summary>
        /// Only stored here; nothing in this class computes or reads it.
        /// </summary>
        public int Hash { get { return m_hash; } set { m_hash = value; } }

        // Adds a record ID to this node and optionally to all its ancestors
        //-----------------------------------------------------------------------------------------
        public void AddRecordID(int recID, bool addToAncestors)
        {
            // Add new record ID to the list at node
            m_recordIDList.Add(recID);

            // Add the record ID to the list for all ancestors 
            if (addToAncestors)
            {
                // Each ancestor gets the ID once, whatever the depth; nothing stops it being
                // listed already from an earlier call.
                for (Node606A loop = m_parent; loop != null; loop = loop.Parent)
                {
                    loop.RecordList.Add(recID);
                }
            }
        }

        // Returns a path that describes the location of the node in the tree.  
        //-----------------------------------------------------------------------------------------
        public Node606APath GetPath()
        {
            Node606APath path = new Node606APath();

            // Walks from this node up to the top, writing each node's name into its own level.
            // Levels with no node on the chain stay NOT-SET, so the path reproduces any gaps in
            // the tree.
            for (Node606A loop = this; loop != null; loop = loop.Parent)
            {
                path.SetLevelName(loop.NodeID);
            }

            return path;
        }

        // Adds a sibling at the same level.
        // Note: Refuses to add a sibling that is above the current node
        //-----------------------------------------------------------------------------------------
        public bool AddSibling(Node606A sibling)
        {
            // Check for valid pointer
            if (sibling == null) { return false; }

            // Disallow if sibling is above in the hierarchy
            if (m_parent != null && sibling.NodeID.Level <= m_parent.NodeID.Level) { return false; }

            // Disallow non-ROOT siblings of a ROOT node
            if (m_nodeID.Level == Node606ALevel.Root && sibling.NodeID.Level != Node606ALevel.Root) { return false; }
            
            // Add new sibling to end of the current sibling chain
            Node606A loop = this;
            // Appending at the end keeps existing siblings in insertion order.
            while (loop.NextSibling != null) { loop = loop.NextSibling; }
            loop.m_nextSibling = sibling;
            // The new sibling takes this node's parent, which is null for roots.
            sibling.Parent = m_parent;
            return true;
        }

        // Creates a new child of the current node
        // Note: Refuses to add a child that is above the current node in tree
        //-----------------------------------------------------------------------------------------
        public bool AddChild(Node606A child)
        {
            // Check for valid pointer
            if (child == null) { return false; }

            // Disallow if child is above in the hierarchy
            if (child.NodeID.Level <= m_nodeID.Level) { return false; }

            // Parent is set before the chain is joined, so a refusal by AddSibling below still
            // leaves the child pointing here.
            child.Parent = this;

            // Handle situation where there is not yet a first child.
            if (m_firstChild == null)
            {
                m_firstChild = child;
                return true;
            }

            // Call this method in first child which will descend into chain of its siblings
            return m_firstChild.AddSibling(child);
        }

        // Returns true if current object is a child of specified node
        //-----------------------------------------------------------------------------------------
        public bool IsDescendantOf(Node606A compareNode)
        {
            if (compareNode != null)
            {
                // Compares rebuilt paths rather than walking parent pointers, so the node compares
                // true to itself and to any node with an equal path.
                Node606APath curPath = GetPath();
                Node606APath comparePath = compareNode.GetPath();

                if (curPath != null && comparePath != null)
                {
                    return curPath.IsDescendantOf(comparePath);
                }
            }

            return false;
        }

        // Populates this data structure with new nodes based on the specified path
        // Note: Requires this to be the root node.
        //       Uses existing tree if it matches path provided
        //-----------------------------------------------------------------------------------------
        Node606A IRootNode606A.AddNode(Node606APath nodePath)
        {
            // Check for valid pointer
            if (nodePath == null) { return null; }

            // Method only works for root node
            if (m_nodeID.Level != Node606ALevel.Root) { return null; }

            // Parse the node path - 'levelInfo' is the ID for that level
            // - If they already exist - no action taken
            // - If they don't already exist, they will be created as appropriate
            Node606A current = null;
            foreach (Node606AID levelInfo in nodePath.NodeLevels())
            {
                // Find the root node if one exists
                if (levelInfo.Level == Node606ALevel.Root)
                {
                    // If root node doesn't already exist, add it now
                    current = FindSibling(this, new Node606AID(Node606ALevel.Root, nodePath.Root));
                    if (current == null)
                    {
                        current = new Node606A(levelInfo);
                        if (AddSibling(current) == false) { return null; }
                    }
                }

                // Handle the Folder1, Folder2, etc levels here
                else
                {
                    // Find the node if it already exists 
                    Node606A node = FindSibling(current.FirstChild, levelInfo);
                    if (node != null)
                    {
                        current = node;
                    }
                    // Make sure it exists as a child of the current node
                    else
                    {
                        Node606A child = new Node606A(levelInfo);
                        if (current.AddChild(child) == false) { return null; }
                        current = child;
                    }
                }
            }

            // Return deepest node in the path
            return current;
        }

        // Scan siblings for match node path
        //-----------------------------------------------------------------------------------------
        public static Node606A FindSibling(Node606A firstSibling, Node606AID siblingID)
        {
            // Check for valid pointers
            if (firstSibling == null || siblingID == null) { return null; }

            // Scan sibling tree structure for match
            for (Node606A loop = firstSibling; loop != null; loop = loop.NextSibling)
            {
                // Returns the first match in chain order.
                if (siblingID.IsSameAs(loop.NodeID)) { return loop; }
            }

            // No match
            return null;
        }
    }

    // Base for stored user parameters
    //=========================================================================================
    public abstract class Param : IComparable<Param>
    {
        public enum ParamType
        {
            MeasParamType,
            IntParamType,
            LongParamType,
            FloatParamType,
            BoolParamType,
            DateParamType,
            StringParamType,
            GeneralParamType
        };

        // Members
        //-----------------------------------------------------------------------------------------
        protected int m_id;
        /// <summary>
        /// These formats are static, so a change affects every parameter at once.
        /// </summary>
        protected static PeriodStyle m_numberFormat = PeriodStyle.Period;
        protected static DateStyle m_dateFormat = DateStyle.MonDayYrSlash;
        protected static TimeStyle m_timeFormat = TimeStyle.AmPm;

        // Abstract Methods (Must overwrite to create objects)
        //-----------------------------------------------------------------------------------------
        public abstract ParamType GetParamType();
        public abstract Param Clone();
        protected abstract bool EqualValues(Param compare);
        protected abstract bool IsLessThan(Param compare);    // Only checks actual values.

        // Get/Set Number Format
        //-----------------------------------------------------------------------------------------
        public static PeriodStyle NumberFormat { get { return m_numberFormat; } set { m_numberFormat = value; } }
        public static DateStyle DateFormat { get { return m_dateFormat; } set { m_dateFormat = value; } }
        public static TimeStyle TimeFormat { get { return m_timeFormat; } set { m_timeFormat = value; } }

        // Constructors
        //-----------------------------------------------------------------------------------------
        public Param()
        {
            m_id = 0;
        }

        public Param(int id)
        {
            m_id = id;
        }

        // Get/Set methods for param ID
        //-----------------------------------------------------------------------------------------
        public int Id { get { return m_id; } set { m_id = value; } }

        // Determine if param id matches
        //-----------------------------------------------------------------------------------------
        public bool Equals(int id) { return (id == m_id); }

        // Cast operator overloads allow Param objects to be cast to real types
        // As long as the underlying data type of the Param object matches the cast
        // operator, it will succeed without exception
        //-----------------------------------------------------------------------------------------
        public static explicit operator string(Param _param)
        {
            if (_param != null)
            {
                // A null parameter casts to the type's default value rather than throwing: "", 0,
                // false or DateTime's default.
                return ((Param)_param).ConvertToString();
            }
            else
            {
                return "";
            }
        }
        public static explicit operator double(Param _param)
        {
            if (_param != null)
            {
                return ((Param)_param).ConvertToDouble();
            }
            else
            {
                return (double)0.0;
            }
        }
        public static explicit operator float(Param _param)
        {
            if (_param != null)
            {
                return ((Param)_param).ConvertToFloat();
            }
            else
            {
                return (float)0.0;
            }
        }
        public static explicit operator bool(Param _param)
        {
            if (_param != null)
            {
                return ((Param)_param).ConvertToBool();
            }
            else
            {
                return false;
            }
        }
        public static explicit operator int(Param _param)
        {
            if (_param != null)
            {
                return ((Param)_param).ConvertToInt();
            }
            else
            {
                return 0;
            }
        }
        public static explicit operator long(Param _param)
        {
            if (_param != null)
            {
                return ((Param)_param).ConvertToLong();
            }
            else
            {
                return (long)0;
            }
        }
        public static explicit operator DateTime(Param _param)
        {
            if (_param != null)
            {
                return ((Param)_param).ConvertToDateTime();
            }
            else
            {
                return new DateTime();
            }
        }

        // Convert To methods
        //-----------------------------------------------------------------------------------------
        public virtual string ConvertToString() { return ""; }

        public virtual double ConvertToDouble() { return 0.0; }

        public virtual float ConvertToFloat() { return (float)0.0; }

        public virtual int ConvertToInt() { return 0; }

        public virtual long ConvertToLong() { return 0; }

        public virtual bool ConvertToBool() { return false; }

        public virtual DateTime ConvertToDateTime() { return new DateTime(); }

        // Equality (implements IComparable<Param>)
        //-----------------------------------------------------------------------------------------
        public static bool operator ==(Param a, Param b)
        {
            // Same pointer? If so, then equal.
            if (System.Object.ReferenceEquals(a, b)) { return true; }

            // If either is null, then they are not equal
            if (((object)a == null) || ((object)b == null)) { return false; }

            // Different Data Types cannot have the same value
            Type aType = a.GetType();
            Type bType = b.GetType();
            if (aType != bType) { return false; }

            // If IDs don't match, they are not equal
            if (a.Id != b.Id) { return false; }

            // Scan my value to evaluate 
            return a.EqualValues(b);
        }
        //-----------------------------------------------------------------------------------------
        public static bool operator !=(Param a, Param b) { return !(a == b); }
        //-----------------------------------------------------------------------------------------
        public override bool Equals(System.Object o) { return (this == (o as Param)); }
        //-----------------------------------------------------------------------------------------
        public override int GetHashCode() { return 0; }

        // Less Than Comparison (implements IComparable<Param>)
        //-----------------------------------------------------------------------------------------
        public static bool operator <(Param a, Param b)
        {
            if (ReferenceEquals(a, b)) // Same pointer? 
                return false;

            // If either is null - return false
            if (((object)a == null) || ((object)b == null))
                return false;

            // Different Data Types cannot be compared
            Type aType = a.GetType();
            // Unlike ==, ordering ignores Id and compares values only. Mixed types or a null
            // operand give false.
            Type bType = b.GetType();
            if (aType != bType) 
                return false;

            // Scan my value to evaluate less than
            return a.IsLessThan(b);
        }
        //-----------------------------------------------------------------------------------------
        public static bool operator >(Param a, Param b) { return !(a <= b); }
        //-----------------------------------------------------------------------------------------
        public static bool operator <=(Param a, Param b) { return (a < b || a == b); }
        //-----------------------------------------------------------------------------------------
        public static bool operator >=(Param a, Param b) { return (a > b || a == b); }

        // Method to compare self with other Parameter, 
        //-----------------------------------------------------------------------------------------
        public int CompareTo(Param other)
        {
            // Sort such that larger(newer) objects are first
            if (other == null || other.IsLessThan(this)) return 1;
            if (other == this || EqualValues(other)) return 0;
            return -1;
        }

        // Serialization methods
        //=========================================================================================
        public virtual SerializeStatus Serialize(System.IO.BinaryWriter writer)
        {
            // Test Input
            //---------------------------------------------------------------------------------------
            if (writer == null)
                return SerializeStatus.InternalError;

            try
            {
                // Layout: the type code as a 16-bit value, then the Id as 32 bits. The static
                // Deserialize reads both back in this order, so the order and widths must stay
                // matched.
                writer.Write((short)((int)GetParamType()));
                writer.Write(m_id);

                return SerializeStatus.OK;
            }

            // Something failed
            //---------------------------------------------------------------------------------------
            catch
            {
                // Any write failure is reported as a status, not thrown.
                return SerializeStatus.StreamError;
            }
        }
        //=========================================================================================
        public static SerializeStatus Deserialize(ref Param p, System.IO.BinaryReader reader)
        {
            // Test Input
            //---------------------------------------------------------------------------------------
            if (reader == null)
                return SerializeStatus.InternalError;

            // Prep output
            //---------------------------------------------------------------------------------------
            try
            {
                // Iniialize the pointer for the desired derived type
                //-----------------------------------------------------------------------------------
                switch ((ParamType)reader.ReadInt16())
                {
                case ParamType.MeasParamType: p = new MeasParam(); break;
                case ParamType.IntParamType: p = new IntParam(); break;
                case ParamType.LongParamType: p = new LongParam(); break;
                case ParamType.FloatParamType: p = new FloatParam(); break;
                case ParamType.BoolParamType: p = new BoolParam(); break;
                case ParamType.DateParamType: p = new DateParam(); break;
                case ParamType.StringParamType: p = new StringParam(); break;
                default: p = null; return SerializeStatus.InternalError;
                }

                // The new instance reads the rest of the record itself, starting with the Id.
                return p.Deserialize(reader);
            }

            // Something failed
            //---------------------------------------------------------------------------------------
            catch
            {
                // A short or failed read returns StreamError; p may already hold a partly read
                // object.
                return SerializeStatus.StreamError;
            }
        }
        
        //=========================================================================================
        protected virtual SerializeStatus Deserialize(System.IO.BinaryReader reader)
        {
            // Test Input
            //---------------------------------------------------------------------------------------
            if (reader == null)
                return SerializeStatus.InternalError;

            // Prep output
            //---------------------------------------------------------------------------------------
            try
            {
                // Only the Id is read here, since the type code was already consumed by the static
                // Deserialize.
                m_id = reader.ReadInt32();

                return SerializeStatus.OK;
            }

            // Something failed
            //---------------------------------------------------------------------------------------
            catch
            {
                return SerializeStatus.StreamError;
            }
        }
    }
}
