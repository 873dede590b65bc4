/*
 * Shows a linked Node606A hierarchy in a WinForms tree and maps selection in both directions.
 * FillTree walks the top-level sibling chain and adds one root TreeNode for each data node. It
 * hands each FirstChild to RecursiveLoadTreeNode, which builds the rest through FirstChild and
 * NextSibling links and stores each data node in its TreeNode's Tag. Selecting a tree node raises
 * SelectedNode606AChanged with that Tag. Select and SelectTreeViewNode go the other way, searching
 * the built tree from Nodes[0], so FillTree must have added at least one node first.
 */
using System;
using System.Windows.Forms;
using TesterInterfaceBase;

namespace LinkWare.CustomControls
{
    public class TreeView606A : TreeView
    {
        /// <summary>
        /// Handlers receive the data node held in the selected TreeNode's Tag, not the TreeNode
        /// itself.
        /// </summary>
        public delegate void SelectedNode606AChangedEventHandler(Node606A e);
        public event SelectedNode606AChangedEventHandler SelectedNode606AChanged;

        public TreeView606A()
        {
            AfterSelect += TreeView606A_AfterSelect;
        }

        /// <summary>
        /// The event is raised only when the Tag's exact runtime type is Node606A, so a subclass or
        /// any other Tag raises nothing.
        /// </summary>
        private void TreeView606A_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null && e.Node.Tag.GetType() == typeof(Node606A))
            {
                Node606A data606Node = (Node606A)e.Node.Tag;
                if (SelectedNode606AChanged != null)
                {
                    SelectedNode606AChanged.Invoke(data606Node);
                }
            }
        }

        public enum ExpandTreeLevel
        {
            ExpandNone,
            ExpandTopNodesOnly,
            ExpandAll
        }

        /// <summary>
        /// Appends to the current Nodes without clearing them, so a second call shows the hierarchy
        /// twice. A treeHierarchy that is not a Node606A, null included, adds nothing. Root nodes
        /// get no image index here; only deeper nodes get one in RecursiveLoadTreeNode.
        /// </summary>
        public void FillTree(IRootNode606A treeHierarchy, ExpandTreeLevel expansion)
        {
            if (treeHierarchy is Node606A)
                for (Node606A walker = (Node606A)treeHierarchy; walker != null; walker = walker.NextSibling)
                {
                    TreeNode tvNode = new TreeNode();
                    tvNode.Text = walker.NodeID.Name;
                    tvNode.Tag = walker;
                    this.Nodes.Add(tvNode);
                    RecursiveLoadTreeNode(walker.FirstChild, tvNode);

                    // Expansion runs after the subtree is loaded, because expanding needs the
                    // child nodes present: ExpandTopNodesOnly opens just this root, while
                    // ExpandAll opens every descendant.
                    switch (expansion)
                    {
                        case ExpandTreeLevel.ExpandNone:
                            break;
                        case ExpandTreeLevel.ExpandTopNodesOnly:
                            tvNode.Expand();
                            break;
                        case ExpandTreeLevel.ExpandAll:
                            tvNode.ExpandAll();
                            break;
                    }
                }
        }

        public void Select(Node606APath path606A)
        {
            TreeNode tvNode = FindTreeViewNode(Nodes[0], path606A);
            if (tvNode != null)
                this.SelectedNode = tvNode;
        }

        /// <summary>
        /// Searches depth-first in pre-order: the node, then its first child's chain, then its next
        /// sibling, so roots R1 and R2, with C under R1, are checked as R1, C, R2. A node whose Tag
        /// is not exactly Node606A ends the search there, and its children and later siblings go
        /// unvisited. A null GetPath result never matches.
        /// </summary>
        private TreeNode FindTreeViewNode(TreeNode tvNode, Node606APath path606A)
        {
            if (tvNode != null)
                if (tvNode.Tag != null && tvNode.Tag.GetType() == typeof(Node606A))
                {
                    Node606A data606Node = (Node606A)tvNode.Tag;

                    Node606APath nodePath = data606Node.GetPath();

                    if (nodePath != null && nodePath.IsSameAs(path606A))
                        return tvNode;

                    TreeNode findInChildNode = FindTreeViewNode(tvNode.FirstNode, path606A);
                    if (findInChildNode != null)
                        return findInChildNode;

                    TreeNode findInSiblingNode = FindTreeViewNode(tvNode.NextNode, path606A);
                    if (findInSiblingNode != null)
                        return findInSiblingNode;
                }
            return null;
        }

        /// <summary>
        /// Unlike Select, this assigns the result even when nothing matches, so a data node absent
        /// from the tree clears the current selection.
        /// </summary>
        public void SelectTreeViewNode(Node606A dataNode)
        {
            if (dataNode != null)
            {
                TreeNode tvNode = FindTreeViewNode(Nodes[0], dataNode);
                SelectedNode = tvNode;
            }
        }
        private TreeNode FindTreeViewNode(TreeNode tvNode, Node606A dataNode)
        {
            if (tvNode != null)
                if (tvNode.Tag != null && tvNode.Tag.GetType() == typeof(Node606A))
                {
                    // Matching goes by Node606A.Equals against the Tag, not by path.
                    if (tvNode.Tag.Equals(dataNode))
                        return tvNode;

                    TreeNode findInChildNode = FindTreeViewNode(tvNode.FirstNode, dataNode);
                    if (findInChildNode != null)
                        return findInChildNode;

                    TreeNode findInSiblingNode = FindTreeViewNode(tvNode.NextNode, dataNode);
                    if (findInSiblingNode != null)
                        return findInSiblingNode;
                }
            return null;
        }
        /// <summary>
        /// Values are indices into the tree's ImageList. A Node606ALevel without a case below keeps
        /// the TreeNode's default image.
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
            Patch = 8,
        }

        /// <summary>
        /// Adds each node, then its children beneath it, then its next sibling under the same
        /// parent. For a FirstChild A with siblings B and C, all of A's subtree is loaded before B
        /// is added, leaving A, B, C in order.
        /// </summary>
        private void RecursiveLoadTreeNode(Node606A data606Node, TreeNode tvParentNode)
        {
            if (data606Node == null)
                return;

            TreeNode tvNode = new TreeNode(data606Node.NodeID.Name);
            tvNode.Tag = data606Node;
            tvParentNode.Nodes.Add(tvNode);

            // The five folder levels share the Folder image; every other level takes the image
            // of the same name.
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
            }

            Node606A data606Child = data606Node.FirstChild;
            if (data606Child != null)
                RecursiveLoadTreeNode(data606Child, tvNode);

            Node606A data606Sibling = data606Node.NextSibling;
            if (data606Sibling != null)
                RecursiveLoadTreeNode(data606Sibling, tvParentNode);
        }
    }
}
