// Stand-in for the DevComponents DotNetBar suite, written from the program's callers (only the members they use):
// namespace DevComponents.AdvTree: a TreeView of Node objects with cell editing, node drag and drop and hosted controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eTreeAction { Code, Expand }
    public enum eSelectionStyle { HighlightCells = 1 }

    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }

    public class ElementStyleCollection : Collection<ElementStyle> { }

    /// <summary>The child nodes of a tree or node, as Node objects over the TreeNodeCollection that holds them.</summary>
    public class NodeCollection : IEnumerable
    {
        readonly TreeNodeCollection nodes;
        internal NodeCollection(TreeNodeCollection nodes) { this.nodes = nodes; }
        public int Count => nodes.Count;
        public Node this[int index] => (Node)nodes[index];
        public void Add(Node node) => nodes.Add(node);
        public void AddRange(Node[] range) => nodes.AddRange(range);
        public void Clear() => nodes.Clear();
        public Node[] Find(string key, bool searchAllChildren) => Array.ConvertAll(nodes.Find(key, searchAllChildren), n => (Node)n);
        /// <summary>Puts the nodes in the comparer's order.</summary>
        public void Sort(IComparer comparer)
        {
            var list = new Node[nodes.Count];
            nodes.CopyTo(list, 0);
            Array.Sort(list, comparer);
            TreeView tree = list.Length > 0 ? list[0].TreeView : null;
            TreeNode selected = tree?.SelectedNode;
            tree?.BeginUpdate();
            nodes.Clear();
            nodes.AddRange(list);
            if (tree != null) { tree.SelectedNode = selected; tree.EndUpdate(); }
        }
        public IEnumerator GetEnumerator() => nodes.GetEnumerator();
    }

    /// <summary>
    /// Node here is a WinForms TreeNode with a single text. DotNetBar's Node is not a TreeNode; it
    /// holds its content in a collection of cells.
    /// </summary>
    public class Node : TreeNode, IComparable
    {
        public new NodeCollection Nodes => new NodeCollection(base.Nodes);
        public new Node Parent => base.Parent as Node;
        public new Node NextNode => base.NextNode as Node;
        public bool HasChildNodes => base.Nodes.Count > 0;
        public Rectangle CellsBounds => Bounds;
        /// <summary>A ContextMenuStrip shown on a right click on the node.</summary>
        public new object ContextMenu { get => ContextMenuStrip; set => ContextMenuStrip = value as ContextMenuStrip; }
        /// <summary>A control shown in the node's row.</summary>
        public Control HostedControl { get; set; }
        public bool Expanded { get => IsExpanded; set { if (value) Expand(); else Collapse(); } }
        public void Expand(eTreeAction action) => Expand();
        public new void BeginEdit() => (TreeView as AdvTree)?.BeginCellEdit(this);
        public new void EndEdit(bool cancel) => (TreeView as AdvTree)?.EndCellEdit(cancel);
        public int CompareTo(object obj) => string.Compare(Text, (obj as TreeNode)?.Text, StringComparison.CurrentCulture);
    }

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(string newText) { NewText = newText; }
        public string NewText { get; }
        public bool Cancel { get; set; }
    }

    public class PrepareCellEditorEventArgs : EventArgs
    {
        public PrepareCellEditorEventArgs(object editor) { Editor = editor; }
        public object Editor { get; }
    }

    public class AdvTreeNodeCancelEventArgs : CancelEventArgs { }

    public class TreeDragDropEventArgs : EventArgs
    {
        public TreeDragDropEventArgs(Node node, Node oldParent, Node newParent) { Node = node; OldParentNode = oldParent; NewParentNode = newParent; }
        public Node Node { get; }
        public Node OldParentNode { get; }
        public Node NewParentNode { get; }
        public bool Cancel { get; set; }
    }

    public class TreeDragFeedbackEventArgs : EventArgs
    {
        public TreeDragFeedbackEventArgs(Node dragNode, Node parentNode) { DragNode = dragNode; ParentNode = parentNode; AllowDrop = true; }
        public Node DragNode { get; }
        public Node ParentNode { get; }
        public bool AllowDrop { get; set; }
    }

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
    public delegate void PrepareCellEditorEventHandler(object sender, PrepareCellEditorEventArgs e);
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);
    public delegate void TreeDragFeedbackEventHander(object sender, TreeDragFeedbackEventArgs e);

    /// <summary>
    /// TreeView of Node objects. CellEdit lets a node's text be edited in a text box named "DefaultCellEditor" (Node.BeginEdit, or F2);
    /// DragDropEnabled lets nodes be dragged onto other nodes, asking the Before/Feedback events first.
    /// </summary>
    public class AdvTree : TreeView, ISupportInitialize
    {
        TextBox editor;
        Node editNode;

        public AdvTree()
        {
            BackgroundStyle = new ElementStyle(this);
            DragDropEnabled = true;
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            HideSelection = false;
        }
        public new NodeCollection Nodes => new NodeCollection(base.Nodes);
        public new Node SelectedNode { get => base.SelectedNode as Node; set => base.SelectedNode = value; }
        public ElementStyle BackgroundStyle { get; }
        public ElementStyle NodeStyle { get; set; }
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
        /// <summary>
        /// The connector is only stored here, and the lines shown are the TreeView's own.
        /// DotNetBar's AdvTree draws its node connector lines from this object in its LineColor.
        /// </summary>
        public NodeConnector NodesConnector { get; set; }
        public eSelectionStyle SelectionBoxStyle { get; set; }
        /// <summary>
        /// The key is stored and never read by this stub. DotNetBar uses it to license the control.
        /// </summary>
        public string LicenseKey { get; set; }
        public bool CellEdit { get; set; }
        public bool DragDropEnabled { get; set; }
        /// <summary>
        /// This flag is stored only, so every drag here moves the node. In DotNetBar, this setting
        /// lets a drag with Ctrl held copy the node instead.
        /// </summary>
        public bool DragDropNodeCopyEnabled { get; set; }
        public int DropAsChildOffset { get; set; }
        public int ExpandWidth { get => Indent; set => Indent = value; }
        /// <summary>
        /// This value is stored only, so row height stays the TreeView's ItemHeight. In DotNetBar
        /// it adds space between nodes.
        /// </summary>
        public int NodeSpacing { get; set; }
        public bool KeyboardSearchEnabled { get; set; }
        /// <summary>The tree uses the scroll bars of the TreeView, so there is no separate horizontal scroll bar control.</summary>
        public HScrollBar HScrollBar => null;
        public bool IsCellEditing => editNode != null;

        public event EventHandler SelectionChanged;
        public event CellEditEventHandler BeforeCellEdit;
        public event CellEditEventHandler CellEditEnding;
        public event PrepareCellEditorEventHandler PrepareCellEditorControl;
        public event AdvTreeNodeCancelEventHandler BeforeNodeDragStart;
        public event TreeDragDropEventHandler BeforeNodeDrop;
        public event TreeDragDropEventHandler AfterNodeDrop;
        public event TreeDragFeedbackEventHander NodeDragFeedback;

        public new Node GetNodeAt(Point pt) => base.GetNodeAt(pt) as Node;
        public new Node GetNodeAt(int x, int y) => base.GetNodeAt(x, y) as Node;
        public void SelectNode(Node node, eTreeAction action) => SelectedNode = node;
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        protected override void OnAfterSelect(TreeViewEventArgs e) { base.OnAfterSelect(e); SelectionChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>A right click selects the node under the mouse before its context menu opens.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && GetNodeAt(e.Location) is Node node) SelectedNode = node;
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F2 && SelectedNode != null) SelectedNode.BeginEdit();
        }

        internal void BeginCellEdit(Node node)
        {
            if (!CellEdit || editNode != null) return;
            var before = new CellEditEventArgs(node.Text);
            BeforeCellEdit?.Invoke(this, before);
            if (before.Cancel) return;
            if (editor == null)
            {
                editor = new TextBox { Name = "DefaultCellEditor" };
                editor.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; EndCellEdit(e.KeyCode == Keys.Escape); }
                };
                editor.Leave += (s, e) => EndCellEdit(false);
            }
            editNode = node;
            node.EnsureVisible();
            Rectangle b = node.Bounds;
            editor.Text = node.Text;
            editor.SetBounds(b.X, b.Y, Math.Max(b.Width + 20, 60), b.Height);
            PrepareCellEditorControl?.Invoke(this, new PrepareCellEditorEventArgs(editor));
            if (editor.Parent != this) Controls.Add(editor);
            editor.Visible = true;
            editor.Focus();
            editor.SelectAll();
        }

        /// <summary>Ends editing: unless cancelled, CellEditEnding may refuse the text; otherwise it becomes the node's text.</summary>
        internal void EndCellEdit(bool cancel)
        {
            Node node = editNode;
            if (node == null) return;
            editNode = null;
            string text = editor.Text;
            var ending = new CellEditEventArgs(text);
            if (!cancel) CellEditEnding?.Invoke(this, ending);
            if (editNode != null) return;   // the handler started a new edit
            editor.Visible = false;
            if (!cancel && !ending.Cancel) node.Text = text;
            Focus();
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (!DragDropEnabled || !(e.Item is Node node) || e.Button != MouseButtons.Left) return;
            var start = new AdvTreeNodeCancelEventArgs();
            BeforeNodeDragStart?.Invoke(this, start);
            if (!start.Cancel) DoDragDrop(node, DragDropEffects.Move);
        }

        Node DropTarget(DragEventArgs e, out Node dragged)
        {
            dragged = e.Data.GetData(typeof(Node)) as Node;
            return dragged == null ? null : GetNodeAt(PointToClient(new Point(e.X, e.Y)));
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            Node target = DropTarget(e, out Node dragged);
            if (dragged == null || !DragDropEnabled) return;
            bool allow = false;
            if (target != null && target != dragged && !IsUnder(target, dragged))
            {
                var feedback = new TreeDragFeedbackEventArgs(dragged, target);
                NodeDragFeedback?.Invoke(this, feedback);
                allow = feedback.AllowDrop;
            }
            e.Effect = allow ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            Node target = DropTarget(e, out Node dragged);
            if (dragged == null || target == null || !DragDropEnabled || e.Effect == DragDropEffects.None) return;
            var drop = new TreeDragDropEventArgs(dragged, dragged.Parent, target);
            BeforeNodeDrop?.Invoke(this, drop);
            if (drop.Cancel || dragged.TreeView == null) return;
            dragged.Remove();
            target.Nodes.Add(dragged);
            AfterNodeDrop?.Invoke(this, new TreeDragDropEventArgs(dragged, drop.OldParentNode, target));
        }

        static bool IsUnder(Node node, Node ancestor)
        {
            for (Node n = node.Parent; n != null; n = n.Parent) if (n == ancestor) return true;
            return false;
        }

        /// <summary>Places each hosted control in its node's row as the row is drawn.</summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawNode(e);
            if (e.Node is Node n && n.HostedControl != null && !e.Bounds.IsEmpty)
            {
                if (n.HostedControl.Parent != this) Controls.Add(n.HostedControl);
                if (ItemHeight < n.HostedControl.Height + 2) ItemHeight = n.HostedControl.Height + 2;
                n.HostedControl.Location = new Point(e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - n.HostedControl.Height) / 2);
                n.HostedControl.Visible = true;
            }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            HideHosted(e.Node.Nodes);
        }

        static void HideHosted(TreeNodeCollection nodes)
        {
            foreach (TreeNode t in nodes)
            {
                if (t is Node n && n.HostedControl != null) n.HostedControl.Visible = false;
                HideHosted(t.Nodes);
            }
        }
    }
}
