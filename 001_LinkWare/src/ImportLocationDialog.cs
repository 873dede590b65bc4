/*
 * Builds a tree view that mirrors the node tree passed in and lets the user choose default or
 * custom placement, then turns that choice into a path. The constructor fills the tree and
 * preselects a node and a radio button from the caller's earlier choice. Each radio or selection
 * change reruns UpdateControls, which decides which inputs can be used. GetCustomTreeItem reads
 * only the enabled inputs, so the enabling rules also decide which typed names reach the returned
 * path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;
using DevComponents.DotNetBar;

namespace LinkWare
{
    /// <summary>
    /// Chooses where imported records go: the project each test result names (the default), or a
    /// node of the document's 606 tree, optionally with a new folder and/or new project under a
    /// folder or the root. GetCustomTreeItem gives the chosen path, or null for the default.
    /// </summary>
    public class ImportLocationDialog : Form
    {
        private RadioButton rbDefault;
        private RadioButton rbCustom;
        private TreeView tree;
        private Label lbFolder;
        private TextBox tbFolder;
        private Label lbProject;
        private TextBox tbProject;
        private ButtonX bOK;
        private ButtonX bCancel;

        public ImportLocationDialog(IRootNode606A treeData, Node606APath defaultLocation, Node606APath selectedLocation,
                                    string newProject, string newFolder, string defaultProject)
        {
            InitializeComponent();
            rbDefault.Text = string.IsNullOrEmpty(defaultProject) ? Txt.PROJECT_FROM_TEST_RESULT : defaultProject;

            // The tree is built and a node preselected only when the data is a Node606A; otherwise
            // the tree stays empty, no node is selected and only the default choice can be
            // confirmed.
            Node606A root = treeData as Node606A;
            if (root != null)
            {
                TreeNode rootItem = new TreeNode(root.NodeID.Name);
                rootItem.Tag = root;
                tree.Nodes.Add(rootItem);
                AddChildren(rootItem, root);
                rootItem.Expand();
                // Preselect the earlier choice, then the default location, then the root; FindItem
                // returns null for a null path, which lets the chain fall through to the next
                // option.
                tree.SelectedNode = FindItem(rootItem, selectedLocation) ?? FindItem(rootItem, defaultLocation) ?? rootItem;
            }
            tbFolder.Text = newFolder;
            tbProject.Text = newProject;
            // Custom mode opens when the caller had any custom choice: a selected node, a folder
            // name or a project name.
            bool custom = selectedLocation != null || !string.IsNullOrEmpty(newFolder) || !string.IsNullOrEmpty(newProject);
            rbCustom.Checked = custom;
            rbDefault.Checked = !custom;
            // Called explicitly because CheckedChanged fires only when a value actually changes,
            // so assigning a radio button its current value would leave the enabled states stale.
            UpdateControls();
        }

        /// <summary>
        /// The chosen location, or null when the records go to the project of each test result.
        /// newProject and newFolder return the names typed for a new project and folder.
        /// </summary>
        public Node606APath GetCustomTreeItem(ref string newProject, ref string newFolder)
        {
            if (rbDefault.Checked || tree.SelectedNode == null)
            {
                newProject = "";
                newFolder = "";
                return null;
            }
            Node606APath path = ((Node606A)tree.SelectedNode.Tag).GetPath();
            // A name is taken only from an enabled box, so text left in a box that UpdateControls
            // disabled for the selected node is dropped.
            newFolder = tbFolder.Enabled ? tbFolder.Text.Trim() : "";
            newProject = tbProject.Enabled ? tbProject.Text.Trim() : "";
            if (newFolder != "")
            {
                Node606ALevel level = path.GetLeafNodeID().Level;
                // A new folder goes one level below the selected node, and only while that node's
                // level is below Folder5; the deepest folder level gets no further folder.
                if (level < Node606ALevel.Folder5)
                {
                    path.SetLevelName(new Node606AID(level + 1, newFolder));
                }
            }
            if (newProject != "")
            {
                path.Project = newProject;
            }
            return path;
        }

        private static void AddChildren(TreeNode item, Node606A node)
        {
            // Walks the first-child and next-sibling chain recursively, copying each node into a
            // TreeNode whose Tag keeps the node for GetCustomTreeItem and FindItem.
            for (Node606A child = node.FirstChild; child != null; child = child.NextSibling)
            {
                TreeNode childItem = new TreeNode(child.NodeID.Name);
                childItem.Tag = child;
                item.Nodes.Add(childItem);
                AddChildren(childItem, child);
            }
        }

        /// <summary>
        /// Depth-first search in tree order; the first node whose path IsSameAs the given one is
        /// returned.
        /// </summary>
        private static TreeNode FindItem(TreeNode item, Node606APath path)
        {
            if (path == null)
            {
                return null;
            }
            if (((Node606A)item.Tag).GetPath().IsSameAs(path))
            {
                return item;
            }
            foreach (TreeNode child in item.Nodes)
            {
                TreeNode found = FindItem(child, path);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private void UpdateControls()
        {
            tree.Enabled = rbCustom.Checked;
            // New folders and projects go under the root or a folder.
            Node606A node = tree.SelectedNode == null ? null : (Node606A)tree.SelectedNode.Tag;
            // Levels are compared by enum order, so a node at the Project level or any later level
            // accepts no new names.
            bool underFolder = node != null && node.NodeID.Level < Node606ALevel.Project;
            tbFolder.Enabled = rbCustom.Checked && underFolder && node.NodeID.Level < Node606ALevel.Folder5;
            tbProject.Enabled = rbCustom.Checked && underFolder;
            // OK needs a selected node only in custom mode.
            bOK.Enabled = rbDefault.Checked || node != null;
        }

        private void InitializeComponent()
        {
            rbDefault = new RadioButton();
            rbDefault.Location = new Point(12, 10);
            rbDefault.Size = new Size(380, 20);
            rbDefault.CheckedChanged += delegate { UpdateControls(); };
            rbCustom = new RadioButton();
            rbCustom.Location = new Point(12, 34);
            rbCustom.Size = new Size(380, 20);
            rbCustom.CheckedChanged += delegate { UpdateControls(); };
            tree = new TreeView();
            tree.Location = new Point(30, 58);
            tree.Size = new Size(362, 220);
            tree.HideSelection = false;
            tree.AfterSelect += delegate { UpdateControls(); };
            lbFolder = new Label();
            lbFolder.Location = new Point(30, 289);
            lbFolder.Size = new Size(110, 20);
            tbFolder = new TextBox();
            tbFolder.Location = new Point(146, 286);
            tbFolder.Size = new Size(246, 20);
            lbProject = new Label();
            lbProject.Location = new Point(30, 315);
            lbProject.Size = new Size(110, 20);
            tbProject = new TextBox();
            tbProject.Location = new Point(146, 312);
            tbProject.Size = new Size(246, 20);
            bOK = new ButtonX();
            bOK.Location = new Point(226, 346);
            bOK.Size = new Size(80, 24);
            bOK.DialogResult = DialogResult.OK;
            bCancel = new ButtonX();
            bCancel.Location = new Point(312, 346);
            bCancel.Size = new Size(80, 24);
            bCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { rbDefault, rbCustom, tree, lbFolder, tbFolder, lbProject, tbProject, bOK, bCancel });

            Text = Txt.SELECT_IMPORT_LOCATION;
            rbCustom.Text = Txt.CUSTOM_LOCATION;
            lbFolder.Text = Txt.NEW_FOLDER;
            lbProject.Text = Txt.PROJECT_NAME;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            ClientSize = new Size(404, 382);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = bOK;
            CancelButton = bCancel;
        }
    }
}
