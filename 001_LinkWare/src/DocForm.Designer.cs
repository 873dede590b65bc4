using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using Forms = System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar.Controls;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Permissions;
using System.Management;

namespace LinkWare
{
  public partial class DocForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Designer-built layout; the later Controls.Add order sets docking: splitters sit between
    /// docked panels, panel3 fills the remainder.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Wire Map",
            "PASS"}, -1);
            this.elementStyle1 = new global::DevComponents.DotNetBar.ElementStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tree = new global::DevComponents.AdvTree.AdvTree();
            this.imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.node1 = new global::DevComponents.AdvTree.Node();
            this.nodeConnector1 = new global::DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new global::DevComponents.DotNetBar.ElementStyle();
            this.spliterVert = new global::DevComponents.DotNetBar.ExpandableSplitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.list = new global::DevComponents.DotNetBar.Controls.DataGridViewX();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTesterType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHeadroom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInfo = new System.Windows.Forms.DataGridViewImageColumn();
            this.colLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timerColMoved = new System.Windows.Forms.Timer(this.components);
            this.imageListInfo = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.imageVALTEVIK = new System.Windows.Forms.PictureBox();
            this.bDetail = new global::DevComponents.DotNetBar.ButtonX();
            this.contextMenuBar1 = new global::DevComponents.DotNetBar.ContextMenuBar();
            this.bProperties = new global::DevComponents.DotNetBar.ButtonX();
            this.gpInfo = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblTestName = new global::DevComponents.DotNetBar.LabelX();
            this.lblPolarity = new global::DevComponents.DotNetBar.LabelX();
            this.lblFibers = new global::DevComponents.DotNetBar.LabelX();
            this.lblMargin = new global::DevComponents.DotNetBar.LabelX();
            this.gbRemote = new System.Windows.Forms.GroupBox();
            this.lblRemoteAdapter = new global::DevComponents.DotNetBar.LabelX();
            this.lblRemoteSn = new global::DevComponents.DotNetBar.LabelX();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.lblMainAdapter = new global::DevComponents.DotNetBar.LabelX();
            this.lblMainSn = new global::DevComponents.DotNetBar.LabelX();
            this.lblInfo1 = new global::DevComponents.DotNetBar.LabelX();
            this.lblInfo3 = new global::DevComponents.DotNetBar.LabelX();
            this.lblInfo4 = new global::DevComponents.DotNetBar.LabelX();
            this.lblStatus = new global::DevComponents.DotNetBar.LabelX();
            this.lblInfo2 = new global::DevComponents.DotNetBar.LabelX();
            this.gpTests = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.lvTests = new System.Windows.Forms.ListView();
            this.hdrTests = new System.Windows.Forms.ColumnHeader();
            this.hdrResult = new System.Windows.Forms.ColumnHeader();
            this.hdrStart = new System.Windows.Forms.ColumnHeader();
            this.expandableSplitter1 = new global::DevComponents.DotNetBar.ExpandableSplitter();
            this.ttValtevik = new DevComponents.DotNetBar.SuperTooltip();
            this.workerStatus = new System.ComponentModel.BackgroundWorker();
            this.cmTrash = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.mEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.cmTreeItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.mProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mSite = new System.Windows.Forms.ToolStripMenuItem();
            this.mBuilding = new System.Windows.Forms.ToolStripMenuItem();
            this.mFloor = new System.Windows.Forms.ToolStripMenuItem();
            this.mRoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mRack = new System.Windows.Forms.ToolStripMenuItem();
            this.mPatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mIncludeLower = new System.Windows.Forms.ToolStripMenuItem();
            this.timerTreeEdit = new System.Windows.Forms.Timer(this.components);
            this.ttTreeView = new System.Windows.Forms.ToolTip(this.components);
            this.cmList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmListCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmListCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmListDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmListDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.cmListProp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmListLocate = new System.Windows.Forms.ToolStripMenuItem();
            this.cmListRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.workerDataFileOps = new System.ComponentModel.BackgroundWorker();
            this.timerWorkerStatus = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageVALTEVIK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.gpInfo.SuspendLayout();
            this.gbRemote.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.gpTests.SuspendLayout();
            this.cmTrash.SuspendLayout();
            this.cmTreeItem.SuspendLayout();
            this.cmList.SuspendLayout();
            this.SuspendLayout();
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tree);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(153, 444);
            this.panel1.TabIndex = 3;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // tree
            // 
            this.tree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tree.AllowDrop = true;
            this.tree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.tree.BackgroundStyle.Class = "TreeBorderKey";
            this.tree.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tree.CellEdit = true;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.DropAsChildOffset = -100;
            this.tree.ExpandWidth = 22;
            this.tree.ImageList = this.imageListTree;
            this.tree.KeyboardSearchEnabled = false;
            this.tree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.tree.Location = new System.Drawing.Point(0, 0);
            this.tree.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tree.Name = "tree";
            this.tree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.tree.NodesConnector = this.nodeConnector1;
            this.tree.NodeSpacing = 2;
            this.tree.NodeStyle = this.elementStyle2;
            this.tree.PathSeparator = ";";
            this.tree.SelectionBoxStyle = global::DevComponents.AdvTree.eSelectionStyle.HighlightCells;
            this.tree.Size = new System.Drawing.Size(153, 444);
            this.tree.Styles.Add(this.elementStyle2);
            this.tree.TabIndex = 0;
            this.tree.Text = "advTree1";
            this.tree.PrepareCellEditorControl += new DevComponents.AdvTree.PrepareCellEditorEventHandler(this.tree_PrepareCellEditorControl);
            this.tree.BeforeCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.tree_BeforeCellEdit);
            this.tree.CellEditEnding += new DevComponents.AdvTree.CellEditEventHandler(this.tree_CellEditEnding);
            this.tree.SelectionChanged += new System.EventHandler(this.tree_SelectionChanged);
            this.tree.BeforeNodeDragStart += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.tree_BeforeNodeDragStart);
            this.tree.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.tree_BeforeNodeDrop);
            this.tree.NodeDragFeedback += new DevComponents.AdvTree.TreeDragFeedbackEventHander(this.tree_NodeDragFeedback);
            this.tree.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.tree_AfterNodeDrop);
            this.tree.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tree_ControlAdded);
            this.tree.DragDrop += new System.Windows.Forms.DragEventHandler(this.tree_DragDrop);
            this.tree.DragOver += new System.Windows.Forms.DragEventHandler(this.tree_DragOver);
            this.tree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tree_MouseDown);
            this.tree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tree_MouseMove);
            this.tree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tree_MouseUp);
            this.tree.Resize += new System.EventHandler(this.tree_Resize);
            // 
            // imageListTree
            // 
            this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
            this.imageListTree.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListTree.Images.SetKeyName(0, "file.bmp");
            this.imageListTree.Images.SetKeyName(1, "close.bmp");
            this.imageListTree.Images.SetKeyName(2, "garbage1.bmp");
            this.imageListTree.Images.SetKeyName(3, "garbage2.bmp");
            this.imageListTree.Images.SetKeyName(4, "close.bmp");
            this.imageListTree.Images.SetKeyName(5, "close.bmp");
            this.imageListTree.Images.SetKeyName(6, "close.bmp");
            this.imageListTree.Images.SetKeyName(7, "close.bmp");
            this.imageListTree.Images.SetKeyName(8, "close.bmp");
            this.imageListTree.Images.SetKeyName(9, "project.bmp");
            this.imageListTree.Images.SetKeyName(10, "site.bmp");
            this.imageListTree.Images.SetKeyName(11, "building.bmp");
            this.imageListTree.Images.SetKeyName(12, "floor.bmp");
            this.imageListTree.Images.SetKeyName(13, "closet.bmp");
            this.imageListTree.Images.SetKeyName(14, "rack.bmp");
            this.imageListTree.Images.SetKeyName(15, "patch.bmp");
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.Class = "";
            this.elementStyle2.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // spliterVert
            // 
            this.spliterVert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.spliterVert.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.spliterVert.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.spliterVert.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.spliterVert.Expandable = false;
            this.spliterVert.ExpandableControl = this.panel1;
            this.spliterVert.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.spliterVert.ExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.spliterVert.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spliterVert.ExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spliterVert.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spliterVert.GripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spliterVert.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.spliterVert.GripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.spliterVert.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.spliterVert.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.spliterVert.HotBackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.spliterVert.HotBackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.spliterVert.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.spliterVert.HotExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.spliterVert.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spliterVert.HotExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spliterVert.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.spliterVert.HotGripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.spliterVert.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.spliterVert.HotGripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.spliterVert.Location = new System.Drawing.Point(153, 0);
            this.spliterVert.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.spliterVert.MinSize = 40;
            this.spliterVert.Name = "spliterVert";
            this.spliterVert.Size = new System.Drawing.Size(4, 444);
            this.spliterVert.Style = global::DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.spliterVert.TabIndex = 4;
            this.spliterVert.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.list);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(157, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(932, 142);
            this.panel2.TabIndex = 5;
            this.panel2.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
            // 
            // list
            // 
            this.list.AllowDrop = true;
            this.list.AllowUserToAddRows = false;
            this.list.AllowUserToDeleteRows = false;
            this.list.AllowUserToOrderColumns = true;
            this.list.AllowUserToResizeRows = false;
            this.list.BackgroundColor = System.Drawing.Color.White;
            this.list.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colTesterType,
            this.colID,
            this.colDate,
            this.colStatus,
            this.colLength,
            this.colHeadroom,
            this.colInfo,
            this.colLimit});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.list.DefaultCellStyle = dataGridViewCellStyle6;
            this.list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.list.HighlightSelectedColumnHeaders = false;
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.list.Name = "list";
            this.list.ReadOnly = true;
            this.list.RowHeadersVisible = false;
            this.list.RowHeadersWidth = 62;
            this.list.RowTemplate.Height = 20;
            this.list.RowTemplate.ReadOnly = true;
            this.list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.list.ShowEditingIcon = false;
            this.list.Size = new System.Drawing.Size(932, 142);
            this.list.StandardTab = true;
            this.list.TabIndex = 0;
            this.list.VirtualMode = true;
            this.list.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.list_CellDoubleClick);
            this.list.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.list_CellValueNeeded);
            this.list.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.list_ColumnDisplayIndexChanged);
            this.list.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.list_ColumnHeaderMouseClick);
            this.list.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.list_ColumnWidthChanged);
            this.list.SelectionChanged += new System.EventHandler(this.list_SelectionChanged);
            this.list.DragDrop += new System.Windows.Forms.DragEventHandler(this.list_DragDrop);
            this.list.DragOver += new System.Windows.Forms.DragEventHandler(this.list_DragOver);
            this.list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.list_MouseDown);
            this.list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.list_MouseMove);
            this.list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.list_MouseUp);
            // 
            // colIndex
            // 
            this.colIndex.HeaderText = "";
            this.colIndex.MinimumWidth = 10;
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            this.colIndex.Width = 40;
            // 
            // colTesterType
            // 
            this.colTesterType.HeaderText = "tester type";
            this.colTesterType.MinimumWidth = 30;
            this.colTesterType.Name = "colTesterType";
            this.colTesterType.ReadOnly = true;
            this.colTesterType.Width = 150;
            // 
            // colID
            // 
            this.colID.HeaderText = "cable id";
            this.colID.MinimumWidth = 30;
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            this.colID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colID.Width = 150;
            // 
            // colDate
            // 
            this.colDate.HeaderText = "date time";
            this.colDate.MinimumWidth = 30;
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 150;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "status";
            this.colStatus.MinimumWidth = 30;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 150;
            // 
            // colLength
            // 
            this.colLength.HeaderText = "status";
            this.colLength.MinimumWidth = 30;
            this.colLength.Name = "colLength";
            this.colLength.ReadOnly = true;
            this.colLength.Width = 150;
            // 
            // colHeadroom
            // 
            this.colHeadroom.HeaderText = "headroom";
            this.colHeadroom.MinimumWidth = 30;
            this.colHeadroom.Name = "colHeadroom";
            this.colHeadroom.ReadOnly = true;
            this.colHeadroom.Width = 150;
            // 
            // colInfo
            // 
            this.colInfo.HeaderText = "info";
            this.colInfo.MinimumWidth = 30;
            this.colInfo.Name = "colInfo";
            this.colInfo.ReadOnly = true;
            this.colInfo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colInfo.Width = 150;
            // 
            // colLimit
            // 
            this.colLimit.HeaderText = "limit";
            this.colLimit.MinimumWidth = 30;
            this.colLimit.Name = "colLimit";
            this.colLimit.ReadOnly = true;
            this.colLimit.Width = 150;
            // 
            // timerColMoved
            // 
            this.timerColMoved.Interval = 200;
            this.timerColMoved.Tick += new System.EventHandler(this.timerColMoved_Tick);
            // 
            // imageListInfo
            // 
            this.imageListInfo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListInfo.ImageStream")));
            this.imageListInfo.TransparentColor = System.Drawing.Color.White;
            this.imageListInfo.Images.SetKeyName(0, "info0.bmp");
            this.imageListInfo.Images.SetKeyName(1, "info1.bmp");
            this.imageListInfo.Images.SetKeyName(2, "info2.bmp");
            this.imageListInfo.Images.SetKeyName(3, "info3.bmp");
            this.imageListInfo.Images.SetKeyName(4, "info4.bmp");
            this.imageListInfo.Images.SetKeyName(5, "info5.bmp");
            this.imageListInfo.Images.SetKeyName(6, "info6.bmp");
            this.imageListInfo.Images.SetKeyName(7, "info7.bmp");
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.Controls.Add(this.imageVALTEVIK);
            this.panel3.Controls.Add(this.bDetail);
            this.panel3.Controls.Add(this.contextMenuBar1);
            this.panel3.Controls.Add(this.bProperties);
            this.panel3.Controls.Add(this.gpInfo);
            this.panel3.Controls.Add(this.lblInfo2);
            this.panel3.Controls.Add(this.gpTests);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(157, 142);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(932, 302);
            this.panel3.TabIndex = 6;
            // 
            // imageVALTEVIK
            // 
            this.imageVALTEVIK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imageVALTEVIK.Image = ((System.Drawing.Image)(resources.GetObject("imageVALTEVIK.Image")));
            this.imageVALTEVIK.Location = new System.Drawing.Point(455, 181);
            this.imageVALTEVIK.Name = "imageVALTEVIK";
            this.imageVALTEVIK.Size = new System.Drawing.Size(236, 97);
            this.imageVALTEVIK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageVALTEVIK.TabIndex = 9;
            this.imageVALTEVIK.TabStop = false;
            this.imageVALTEVIK.Click += new System.EventHandler(this.imageVALTEVIK_Click);
            this.imageVALTEVIK.MouseEnter += new System.EventHandler(this.imageVALTEVIK_MouseEnter);
            this.imageVALTEVIK.MouseLeave += new System.EventHandler(this.imageVALTEVIK_MouseLeave);
            // 
            // bDetail
            // 
            this.bDetail.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bDetail.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bDetail.Location = new System.Drawing.Point(346, 180);
            this.bDetail.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bDetail.Name = "bDetail";
            this.bDetail.Size = new System.Drawing.Size(97, 23);
            this.bDetail.TabIndex = 6;
            this.bDetail.Text = "detail";
            this.bDetail.Click += new System.EventHandler(this.bDetail_Click);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBar1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(56, 2);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.contextMenuBar1.TabIndex = 8;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            this.contextMenuBar1.WrapItemsDock = true;
            // 
            // bProperties
            // 
            this.bProperties.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bProperties.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bProperties.Location = new System.Drawing.Point(346, 207);
            this.bProperties.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bProperties.Name = "bProperties";
            this.bProperties.Size = new System.Drawing.Size(97, 23);
            this.bProperties.TabIndex = 7;
            this.bProperties.Text = "properties";
            this.bProperties.Click += new System.EventHandler(this.bProperties_Click);
            // 
            // gpInfo
            // 
            this.gpInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpInfo.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpInfo.Controls.Add(this.lblTestName);
            this.gpInfo.Controls.Add(this.lblPolarity);
            this.gpInfo.Controls.Add(this.lblFibers);
            this.gpInfo.Controls.Add(this.lblMargin);
            this.gpInfo.Controls.Add(this.gbRemote);
            this.gpInfo.Controls.Add(this.gbMain);
            this.gpInfo.Controls.Add(this.lblInfo1);
            this.gpInfo.Controls.Add(this.lblInfo3);
            this.gpInfo.Controls.Add(this.lblInfo4);
            this.gpInfo.Controls.Add(this.lblStatus);
            this.gpInfo.DrawTitleBox = false;
            this.gpInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpInfo.IsShadowEnabled = true;
            this.gpInfo.Location = new System.Drawing.Point(343, 44);
            this.gpInfo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gpInfo.Name = "gpInfo";
            this.gpInfo.Size = new System.Drawing.Size(348, 136);
            // 
            // 
            // 
            this.gpInfo.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpInfo.Style.BackColorGradientAngle = 90;
            this.gpInfo.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpInfo.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInfo.Style.BorderBottomWidth = 1;
            this.gpInfo.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpInfo.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInfo.Style.BorderLeftWidth = 1;
            this.gpInfo.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInfo.Style.BorderRightWidth = 1;
            this.gpInfo.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInfo.Style.BorderTopWidth = 1;
            this.gpInfo.Style.Class = "";
            this.gpInfo.Style.CornerDiameter = 4;
            this.gpInfo.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpInfo.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpInfo.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpInfo.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpInfo.StyleMouseDown.Class = "";
            this.gpInfo.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpInfo.StyleMouseOver.Class = "";
            this.gpInfo.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpInfo.TabIndex = 5;
            // 
            // lblTestName
            // 
            this.lblTestName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTestName.BackgroundStyle.Class = "";
            this.lblTestName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblTestName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestName.Location = new System.Drawing.Point(2, 0);
            this.lblTestName.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblTestName.Name = "lblTestName";
            this.lblTestName.Size = new System.Drawing.Size(330, 19);
            this.lblTestName.TabIndex = 6;
            this.lblTestName.Text = "TestName";
            // 
            // lblPolarity
            // 
            this.lblPolarity.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPolarity.BackgroundStyle.Class = "";
            this.lblPolarity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblPolarity.Location = new System.Drawing.Point(195, 42);
            this.lblPolarity.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblPolarity.Name = "lblPolarity";
            this.lblPolarity.Size = new System.Drawing.Size(334, 16);
            this.lblPolarity.TabIndex = 11;
            this.lblPolarity.Text = "Polarity";
            // 
            // lblFibers
            // 
            this.lblFibers.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFibers.BackgroundStyle.Class = "";
            this.lblFibers.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblFibers.Location = new System.Drawing.Point(195, 26);
            this.lblFibers.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblFibers.Name = "lblFibers";
            this.lblFibers.Size = new System.Drawing.Size(334, 16);
            this.lblFibers.TabIndex = 10;
            this.lblFibers.Text = "Number of Fibers";
            // 
            // lblMargin
            // 
            this.lblMargin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblMargin.BackgroundStyle.Class = "";
            this.lblMargin.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblMargin.Location = new System.Drawing.Point(2, 27);
            this.lblMargin.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblMargin.Name = "lblMargin";
            this.lblMargin.Size = new System.Drawing.Size(334, 17);
            this.lblMargin.TabIndex = 5;
            this.lblMargin.Text = "Test Margin or Value";
            // 
            // gbRemote
            // 
            this.gbRemote.BackColor = System.Drawing.Color.Transparent;
            this.gbRemote.Controls.Add(this.lblRemoteAdapter);
            this.gbRemote.Controls.Add(this.lblRemoteSn);
            this.gbRemote.Location = new System.Drawing.Point(173, 71);
            this.gbRemote.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbRemote.Name = "gbRemote";
            this.gbRemote.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbRemote.Size = new System.Drawing.Size(163, 53);
            this.gbRemote.TabIndex = 3;
            this.gbRemote.TabStop = false;
            this.gbRemote.Text = "remote";
            // 
            // lblRemoteAdapter
            // 
            // 
            // 
            // 
            this.lblRemoteAdapter.BackgroundStyle.Class = "";
            this.lblRemoteAdapter.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblRemoteAdapter.Location = new System.Drawing.Point(10, 32);
            this.lblRemoteAdapter.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblRemoteAdapter.Name = "lblRemoteAdapter";
            this.lblRemoteAdapter.Size = new System.Drawing.Size(144, 17);
            this.lblRemoteAdapter.TabIndex = 1;
            this.lblRemoteAdapter.Text = "adapt";
            // 
            // lblRemoteSn
            // 
            // 
            // 
            // 
            this.lblRemoteSn.BackgroundStyle.Class = "";
            this.lblRemoteSn.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblRemoteSn.Location = new System.Drawing.Point(10, 16);
            this.lblRemoteSn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblRemoteSn.Name = "lblRemoteSn";
            this.lblRemoteSn.Size = new System.Drawing.Size(144, 17);
            this.lblRemoteSn.TabIndex = 0;
            this.lblRemoteSn.Text = "sn";
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.Color.Transparent;
            this.gbMain.Controls.Add(this.lblMainAdapter);
            this.gbMain.Controls.Add(this.lblMainSn);
            this.gbMain.Location = new System.Drawing.Point(3, 71);
            this.gbMain.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbMain.Name = "gbMain";
            this.gbMain.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbMain.Size = new System.Drawing.Size(163, 53);
            this.gbMain.TabIndex = 2;
            this.gbMain.TabStop = false;
            this.gbMain.Text = "main";
            // 
            // lblMainAdapter
            // 
            this.lblMainAdapter.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            // 
            // 
            // 
            this.lblMainAdapter.BackgroundStyle.Class = "";
            this.lblMainAdapter.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAdapter.Location = new System.Drawing.Point(10, 32);
            this.lblMainAdapter.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblMainAdapter.Name = "lblMainAdapter";
            this.lblMainAdapter.Size = new System.Drawing.Size(144, 17);
            this.lblMainAdapter.TabIndex = 1;
            this.lblMainAdapter.Text = "adapt";
            // 
            // lblMainSn
            // 
            // 
            // 
            // 
            this.lblMainSn.BackgroundStyle.Class = "";
            this.lblMainSn.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainSn.Location = new System.Drawing.Point(10, 16);
            this.lblMainSn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblMainSn.Name = "lblMainSn";
            this.lblMainSn.Size = new System.Drawing.Size(144, 17);
            this.lblMainSn.TabIndex = 0;
            this.lblMainSn.Text = "sn";
            // 
            // lblInfo1
            // 
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblInfo1.BackgroundStyle.Class = "";
            this.lblInfo1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo1.Location = new System.Drawing.Point(2, 43);
            this.lblInfo1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblInfo1.MaximumSize = new System.Drawing.Size(133, 0);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(43, 15);
            this.lblInfo1.TabIndex = 0;
            this.lblInfo1.Text = "test limit";
            this.lblInfo1.WordWrap = true;
            // 
            // lblInfo3
            // 
            this.lblInfo3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblInfo3.BackgroundStyle.Class = "";
            this.lblInfo3.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo3.Location = new System.Drawing.Point(2, 70);
            this.lblInfo3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblInfo3.Name = "lblInfo3";
            this.lblInfo3.Size = new System.Drawing.Size(334, 16);
            this.lblInfo3.TabIndex = 0;
            // 
            // lblInfo4
            // 
            this.lblInfo4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblInfo4.BackgroundStyle.Class = "";
            this.lblInfo4.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo4.Location = new System.Drawing.Point(2, 90);
            this.lblInfo4.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblInfo4.Name = "lblInfo4";
            this.lblInfo4.Size = new System.Drawing.Size(634, 16);
            this.lblInfo4.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblStatus.BackgroundStyle.Class = "";
            this.lblStatus.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Location = new System.Drawing.Point(2, 54);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(334, 17);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.lblStatus.Visible = false;
            // 
            // lblInfo2
            // 
            this.lblInfo2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblInfo2.BackgroundStyle.Class = "";
            this.lblInfo2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo2.Location = new System.Drawing.Point(346, 15);
            this.lblInfo2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(601, 26);
            this.lblInfo2.TabIndex = 1;
            this.lblInfo2.Text = "cable type";
            this.lblInfo2.UseMnemonic = false;
            // 
            // gpTests
            // 
            this.gpTests.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpTests.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpTests.Controls.Add(this.lvTests);
            this.gpTests.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpTests.IsShadowEnabled = true;
            this.gpTests.Location = new System.Drawing.Point(9, 10);
            this.gpTests.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gpTests.Name = "gpTests";
            this.gpTests.Size = new System.Drawing.Size(330, 277);
            // 
            // 
            // 
            this.gpTests.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpTests.Style.BackColorGradientAngle = 90;
            this.gpTests.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpTests.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTests.Style.BorderBottomWidth = 1;
            this.gpTests.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpTests.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTests.Style.BorderLeftWidth = 1;
            this.gpTests.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTests.Style.BorderRightWidth = 1;
            this.gpTests.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTests.Style.BorderTopWidth = 1;
            this.gpTests.Style.Class = "";
            this.gpTests.Style.CornerDiameter = 4;
            this.gpTests.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpTests.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpTests.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gpTests.StyleMouseDown.Class = "";
            this.gpTests.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpTests.StyleMouseOver.Class = "";
            this.gpTests.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpTests.TabIndex = 2;
            this.gpTests.Text = "Tests";
            // 
            // lvTests
            // 
            this.lvTests.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrTests,
            this.hdrResult,
            this.hdrStart});
            this.lvTests.FullRowSelect = true;
            this.lvTests.GridLines = true;
            this.lvTests.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvTests.HideSelection = false;
            this.lvTests.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem3});
            this.lvTests.Location = new System.Drawing.Point(2, 5);
            this.lvTests.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lvTests.MultiSelect = false;
            this.lvTests.Name = "lvTests";
            this.lvTests.Size = new System.Drawing.Size(320, 250);
            this.lvTests.TabIndex = 1;
            this.lvTests.UseCompatibleStateImageBehavior = false;
            this.lvTests.View = System.Windows.Forms.View.Details;
            this.lvTests.SelectedIndexChanged += new System.EventHandler(this.lvTests_SelectedIndexChanged);
            this.lvTests.DoubleClick += new System.EventHandler(this.lvTests_DoubleClick);
            // 
            // hdrTests
            // 
            this.hdrTests.Width = 230;
            // 
            // hdrResult
            // 
            this.hdrResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hdrResult.Width = 70;
            // 
            // hdrStart
            // 
            this.hdrStart.Width = 15;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableSplitter1.Expandable = false;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.ExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.GripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.GripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.expandableSplitter1.HotBackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.HotExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Location = new System.Drawing.Point(157, 142);
            this.expandableSplitter1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.expandableSplitter1.MinSize = 80;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(932, 5);
            this.expandableSplitter1.Style = global::DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter1.TabIndex = 7;
            this.expandableSplitter1.TabStop = false;
            // 
            // ttValtevik
            // 
            this.ttValtevik.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ttValtevik.TooltipDuration = 10;
            // 
            // workerStatus
            // 
            this.workerStatus.WorkerSupportsCancellation = true;
            this.workerStatus.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerStatus_DoWork);
            this.workerStatus.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerStatus_RunWorkerCompleted);
            // 
            // cmTrash
            // 
            this.cmTrash.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmTrash.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mRestore,
            this.mEmpty});
            this.cmTrash.Name = "cmRecBin";
            this.cmTrash.Size = new System.Drawing.Size(168, 48);
            // 
            // mRestore
            // 
            this.mRestore.Name = "mRestore";
            this.mRestore.Size = new System.Drawing.Size(167, 22);
            this.mRestore.Text = "restore all records";
            this.mRestore.Click += new System.EventHandler(this.mRestore_Click);
            // 
            // mEmpty
            // 
            this.mEmpty.Name = "mEmpty";
            this.mEmpty.Size = new System.Drawing.Size(167, 22);
            this.mEmpty.Text = "empty rec bin";
            this.mEmpty.Click += new System.EventHandler(this.mEmpty_Click);
            // 
            // cmTreeItem
            // 
            this.cmTreeItem.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmTreeItem.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cmTreeItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAdd,
            this.mRename,
            this.mPaste,
            this.mDelete,
            this.mProperties,
            this.mIncludeLower});
            this.cmTreeItem.Name = "cmTreeItem";
            this.cmTreeItem.Size = new System.Drawing.Size(177, 160);
            this.cmTreeItem.Opening += new System.ComponentModel.CancelEventHandler(this.cmTreeItem_Opening);
            // 
            // mAdd
            // 
            this.mAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFolder,
            this.mProject,
            this.mSite,
            this.mBuilding,
            this.mFloor,
            this.mRoom,
            this.mRack,
            this.mPatch});
            this.mAdd.Name = "mAdd";
            this.mAdd.Size = new System.Drawing.Size(176, 26);
            this.mAdd.Text = "add new";
            // 
            // mFolder
            // 
            this.mFolder.Image = global::LinkWare.Properties.Resources.close;
            this.mFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mFolder.Name = "mFolder";
            this.mFolder.Size = new System.Drawing.Size(118, 22);
            this.mFolder.Text = "folder";
            this.mFolder.Click += new System.EventHandler(this.mFolder_Click);
            // 
            // mProject
            // 
            this.mProject.Image = global::LinkWare.Properties.Resources.project;
            this.mProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mProject.Name = "mProject";
            this.mProject.Size = new System.Drawing.Size(118, 22);
            this.mProject.Text = "project";
            this.mProject.Click += new System.EventHandler(this.mProject_Click);
            // 
            // mSite
            // 
            this.mSite.Image = global::LinkWare.Properties.Resources.site;
            this.mSite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mSite.Name = "mSite";
            this.mSite.Size = new System.Drawing.Size(118, 22);
            this.mSite.Text = "site";
            this.mSite.Click += new System.EventHandler(this.mSite_Click);
            // 
            // mBuilding
            // 
            this.mBuilding.Image = global::LinkWare.Properties.Resources.building;
            this.mBuilding.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mBuilding.Name = "mBuilding";
            this.mBuilding.Size = new System.Drawing.Size(118, 22);
            this.mBuilding.Text = "building";
            this.mBuilding.Click += new System.EventHandler(this.mBuilding_Click);
            // 
            // mFloor
            // 
            this.mFloor.Image = global::LinkWare.Properties.Resources.floor;
            this.mFloor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mFloor.Name = "mFloor";
            this.mFloor.Size = new System.Drawing.Size(118, 22);
            this.mFloor.Text = "floor";
            this.mFloor.Click += new System.EventHandler(this.mFloor_Click);
            // 
            // mRoom
            // 
            this.mRoom.Image = global::LinkWare.Properties.Resources.closet;
            this.mRoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mRoom.Name = "mRoom";
            this.mRoom.Size = new System.Drawing.Size(118, 22);
            this.mRoom.Text = "room";
            this.mRoom.Click += new System.EventHandler(this.mRoom_Click);
            // 
            // mRack
            // 
            this.mRack.Image = global::LinkWare.Properties.Resources.rack;
            this.mRack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mRack.Name = "mRack";
            this.mRack.Size = new System.Drawing.Size(118, 22);
            this.mRack.Text = "rack";
            this.mRack.Click += new System.EventHandler(this.mRack_Click);
            // 
            // mPatch
            // 
            this.mPatch.Image = global::LinkWare.Properties.Resources.patch;
            this.mPatch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mPatch.Name = "mPatch";
            this.mPatch.Size = new System.Drawing.Size(118, 22);
            this.mPatch.Text = "patch";
            this.mPatch.Click += new System.EventHandler(this.mPatch_Click);
            // 
            // mRename
            // 
            this.mRename.Name = "mRename";
            this.mRename.Size = new System.Drawing.Size(176, 26);
            this.mRename.Text = "rename";
            this.mRename.Click += new System.EventHandler(this.mRename_Click);
            // 
            // mPaste
            // 
            this.mPaste.Image = global::LinkWare.Properties.Resources.paste;
            this.mPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mPaste.Name = "mPaste";
            this.mPaste.Size = new System.Drawing.Size(176, 26);
            this.mPaste.Text = "paste";
            this.mPaste.Click += new System.EventHandler(this.Paste);
            // 
            // mDelete
            // 
            this.mDelete.Image = global::LinkWare.Properties.Resources.delete;
            this.mDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mDelete.Name = "mDelete";
            this.mDelete.Size = new System.Drawing.Size(176, 26);
            this.mDelete.Text = "delete";
            this.mDelete.Click += new System.EventHandler(this.mDelete_Click);
            // 
            // mProperties
            // 
            this.mProperties.Name = "mProperties";
            this.mProperties.Size = new System.Drawing.Size(176, 26);
            this.mProperties.Text = "propeties";
            this.mProperties.Click += new System.EventHandler(this.mProperties_Click);
            // 
            // mIncludeLower
            // 
            this.mIncludeLower.Name = "mIncludeLower";
            this.mIncludeLower.Size = new System.Drawing.Size(176, 26);
            this.mIncludeLower.Text = "include lower level";
            this.mIncludeLower.Click += new System.EventHandler(this.mIncludeLower_Click);
            // 
            // timerTreeEdit
            // 
            this.timerTreeEdit.Tick += new System.EventHandler(this.timerTreeEdit_Tick);
            // 
            // cmList
            // 
            this.cmList.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmListCut,
            this.cmListCopy,
            this.cmListDelete,
            this.cmListDetail,
            this.cmListProp,
            this.cmListLocate,
            this.cmListRestore});
            this.cmList.Name = "cmList";
            this.cmList.Size = new System.Drawing.Size(173, 214);
            this.cmList.Opening += new System.ComponentModel.CancelEventHandler(this.cmList_Opening);
            // 
            // cmListCut
            // 
            this.cmListCut.Image = global::LinkWare.Properties.Resources.cut;
            this.cmListCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmListCut.Name = "cmListCut";
            this.cmListCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cmListCut.Size = new System.Drawing.Size(172, 30);
            this.cmListCut.Text = "cut";
            this.cmListCut.Click += new System.EventHandler(this.Cut);
            // 
            // cmListCopy
            // 
            this.cmListCopy.Image = global::LinkWare.Properties.Resources.copy;
            this.cmListCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmListCopy.Name = "cmListCopy";
            this.cmListCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.cmListCopy.Size = new System.Drawing.Size(172, 30);
            this.cmListCopy.Text = "copy";
            this.cmListCopy.Click += new System.EventHandler(this.Copy);
            // 
            // cmListDelete
            // 
            this.cmListDelete.Image = global::LinkWare.Properties.Resources.delete;
            this.cmListDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmListDelete.Name = "cmListDelete";
            this.cmListDelete.Size = new System.Drawing.Size(172, 30);
            this.cmListDelete.Text = "delete";
            this.cmListDelete.Click += new System.EventHandler(this.Delete);
            // 
            // cmListDetail
            // 
            this.cmListDetail.Name = "cmListDetail";
            this.cmListDetail.Size = new System.Drawing.Size(172, 30);
            this.cmListDetail.Text = "detail";
            this.cmListDetail.Click += new System.EventHandler(this.bDetail_Click);
            // 
            // cmListProp
            // 
            this.cmListProp.Name = "cmListProp";
            this.cmListProp.Size = new System.Drawing.Size(172, 30);
            this.cmListProp.Text = "record properties";
            this.cmListProp.Click += new System.EventHandler(this.bProperties_Click);
            // 
            // cmListLocate
            // 
            this.cmListLocate.Name = "cmListLocate";
            this.cmListLocate.Size = new System.Drawing.Size(172, 30);
            this.cmListLocate.Text = "locate tree items";
            this.cmListLocate.Click += new System.EventHandler(this.cmListLocate_Click);
            // 
            // cmListRestore
            // 
            this.cmListRestore.Name = "cmListRestore";
            this.cmListRestore.Size = new System.Drawing.Size(172, 30);
            this.cmListRestore.Text = "restore";
            this.cmListRestore.Click += new System.EventHandler(this.Restore);
            // 
            // workerDataFileOps
            // 
            this.workerDataFileOps.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerDataFileOps_DoWork);
            this.workerDataFileOps.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerDataFileOps_RunWorkerCompleted);
            // 
            // timerWorkerStatus
            // 
            this.timerWorkerStatus.Interval = 1000;
            this.timerWorkerStatus.Tick += new System.EventHandler(this.timerWorkerStatus_Tick);
            // 
            // DocForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1089, 444);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.spliterVert);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "DocForm";
            this.Text = "LWDoc";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Document_FormClosing);
            this.Load += new System.EventHandler(this.Document_Load);
            this.SizeChanged += new System.EventHandler(this.DocForm_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DocForm_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageVALTEVIK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.gpInfo.ResumeLayout(false);
            this.gpInfo.PerformLayout();
            this.gbRemote.ResumeLayout(false);
            this.gbMain.ResumeLayout(false);
            this.gpTests.ResumeLayout(false);
            this.cmTrash.ResumeLayout(false);
            this.cmTreeItem.ResumeLayout(false);
            this.cmList.ResumeLayout(false);
            this.ResumeLayout(false);

    }
  }
}
