using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace LinkWare
{
    partial class EndImageMPOForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelWarning = new System.Windows.Forms.Label();
            this.labelLimit = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.checkBoxShowDefects = new System.Windows.Forms.CheckBox();
            this.panelLeft = new DevComponents.DotNetBar.PanelEx();
            this.dataGridViewXFibers = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.expandableSplitterLeftRight = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pictureBoxSingleFiber = new System.Windows.Forms.PictureBox();
            this.panelRight = new DevComponents.DotNetBar.PanelEx();
            this.labelEndType = new System.Windows.Forms.Label();
            this.labelStatusOverall = new System.Windows.Forms.Label();
            this.pictureBoxComposite = new System.Windows.Forms.PictureBox();
            this.expandableSplitterTopBottom = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panelBottom = new DevComponents.DotNetBar.PanelEx();
            this.tabControlFiberDetail = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panelImage = new DevComponents.DotNetBar.PanelEx();
            this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblSize1 = new System.Windows.Forms.Label();
            this.lblSize2 = new System.Windows.Forms.Label();
            this.checkBoxShowRings = new System.Windows.Forms.CheckBox();
            this.cbGrid = new System.Windows.Forms.CheckBox();
            this.lblSize4 = new System.Windows.Forms.Label();
            this.lblSize3 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelDefect = new DevComponents.DotNetBar.PanelEx();
            this.panelZoneB = new DevComponents.DotNetBar.PanelEx();
            this.labelZoneBDefects3 = new System.Windows.Forms.Label();
            this.labelZoneBScratches3 = new System.Windows.Forms.Label();
            this.labelZoneBDefects2 = new System.Windows.Forms.Label();
            this.labelZoneBDefects1 = new System.Windows.Forms.Label();
            this.labelZoneBScratches2 = new System.Windows.Forms.Label();
            this.labelZoneBScratches1 = new System.Windows.Forms.Label();
            this.pictureBoxZoneB = new System.Windows.Forms.PictureBox();
            this.labelZoneB = new System.Windows.Forms.Label();
            this.panelZoneA = new DevComponents.DotNetBar.PanelEx();
            this.labelZoneADefects3 = new System.Windows.Forms.Label();
            this.labelZoneAScratches3 = new System.Windows.Forms.Label();
            this.labelZoneADefects2 = new System.Windows.Forms.Label();
            this.labelZoneADefects1 = new System.Windows.Forms.Label();
            this.labelZoneAScratches2 = new System.Windows.Forms.Label();
            this.labelZoneAScratches1 = new System.Windows.Forms.Label();
            this.pictureBoxZoneA = new System.Windows.Forms.PictureBox();
            this.labelZoneA = new System.Windows.Forms.Label();
            this.labelDefects = new System.Windows.Forms.Label();
            this.labelScratches = new System.Windows.Forms.Label();
            this.labelZone = new System.Windows.Forms.Label();
            this.labelFiberNum = new System.Windows.Forms.Label();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXFibers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSingleFiber)).BeginInit();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxComposite)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.tabControlFiberDetail.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelImage.SuspendLayout();
            this.gp1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelDefect.SuspendLayout();
            this.panelZoneB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneB)).BeginInit();
            this.panelZoneA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneA)).BeginInit();
            this.SuspendLayout();
            // 
            // labelWarning
            // 
            this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(248, 86);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(218, 36);
            this.labelWarning.TabIndex = 19;
            this.labelWarning.Text = "Warning: <not set>";
            // 
            // labelLimit
            // 
            this.labelLimit.AutoSize = true;
            this.labelLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLimit.Location = new System.Drawing.Point(248, 45);
            this.labelLimit.Name = "labelLimit";
            this.labelLimit.Size = new System.Drawing.Size(75, 16);
            this.labelLimit.TabIndex = 18;
            this.labelLimit.Text = "Limit Name";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(153, 10);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(62, 20);
            this.labelStatus.TabIndex = 17;
            this.labelStatus.Text = "Status";
            // 
            // checkBoxShowDefects
            // 
            this.checkBoxShowDefects.AutoSize = true;
            this.checkBoxShowDefects.Location = new System.Drawing.Point(186, 150);
            this.checkBoxShowDefects.Name = "checkBoxShowDefects";
            this.checkBoxShowDefects.Size = new System.Drawing.Size(107, 17);
            this.checkBoxShowDefects.TabIndex = 21;
            this.checkBoxShowDefects.Text = "Highlight Defects";
            this.checkBoxShowDefects.UseVisualStyleBackColor = true;
            this.checkBoxShowDefects.CheckedChanged += new System.EventHandler(this.CheckBoxShowDefects_CheckedChanged);
            // 
            // panelLeft
            // 
            this.panelLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelLeft.Controls.Add(this.dataGridViewXFibers);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(206, 447);
            this.panelLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelLeft.Style.GradientAngle = 90;
            this.panelLeft.TabIndex = 1;
            this.panelLeft.SizeChanged += new System.EventHandler(this.PanelLeft_SizeChanged);
            // 
            // dataGridViewXFibers
            // 
            this.dataGridViewXFibers.AllowUserToAddRows = false;
            this.dataGridViewXFibers.AllowUserToDeleteRows = false;
            this.dataGridViewXFibers.AllowUserToResizeRows = false;
            this.dataGridViewXFibers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXFibers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewXFibers.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewXFibers.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewXFibers.Location = new System.Drawing.Point(12, 20);
            this.dataGridViewXFibers.MultiSelect = false;
            this.dataGridViewXFibers.Name = "dataGridViewXFibers";
            this.dataGridViewXFibers.ReadOnly = true;
            this.dataGridViewXFibers.RowHeadersVisible = false;
            this.dataGridViewXFibers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewXFibers.Size = new System.Drawing.Size(176, 351);
            this.dataGridViewXFibers.TabIndex = 1;
            this.dataGridViewXFibers.SelectionChanged += new System.EventHandler(this.DataGridViewXFibers_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Fiber";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 56;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Status";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 99;
            // 
            // expandableSplitterLeftRight
            // 
            this.expandableSplitterLeftRight.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitterLeftRight.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitterLeftRight.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitterLeftRight.ExpandableControl = this.panelLeft;
            this.expandableSplitterLeftRight.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitterLeftRight.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitterLeftRight.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitterLeftRight.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitterLeftRight.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitterLeftRight.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitterLeftRight.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitterLeftRight.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitterLeftRight.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.expandableSplitterLeftRight.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.expandableSplitterLeftRight.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitterLeftRight.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitterLeftRight.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitterLeftRight.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitterLeftRight.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitterLeftRight.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitterLeftRight.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitterLeftRight.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitterLeftRight.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitterLeftRight.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitterLeftRight.Location = new System.Drawing.Point(206, 0);
            this.expandableSplitterLeftRight.Name = "expandableSplitterLeftRight";
            this.expandableSplitterLeftRight.Size = new System.Drawing.Size(6, 447);
            this.expandableSplitterLeftRight.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitterLeftRight.TabIndex = 3;
            this.expandableSplitterLeftRight.TabStop = false;
            // 
            // pictureBoxSingleFiber
            // 
            this.pictureBoxSingleFiber.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxSingleFiber.Name = "pictureBoxSingleFiber";
            this.pictureBoxSingleFiber.Size = new System.Drawing.Size(170, 170);
            this.pictureBoxSingleFiber.TabIndex = 5;
            this.pictureBoxSingleFiber.TabStop = false;
            this.pictureBoxSingleFiber.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBoxSingleFiber_Paint);
            // 
            // panelRight
            // 
            this.panelRight.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelRight.Controls.Add(this.labelEndType);
            this.panelRight.Controls.Add(this.labelStatusOverall);
            this.panelRight.Controls.Add(this.pictureBoxComposite);
            this.panelRight.Controls.Add(this.expandableSplitterTopBottom);
            this.panelRight.Controls.Add(this.labelWarning);
            this.panelRight.Controls.Add(this.panelBottom);
            this.panelRight.Controls.Add(this.labelLimit);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(212, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(505, 447);
            this.panelRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelRight.Style.GradientAngle = 90;
            this.panelRight.TabIndex = 4;
            // 
            // labelEndType
            // 
            this.labelEndType.AutoSize = true;
            this.labelEndType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEndType.Location = new System.Drawing.Point(248, 65);
            this.labelEndType.Name = "labelEndType";
            this.labelEndType.Size = new System.Drawing.Size(58, 15);
            this.labelEndType.TabIndex = 24;
            this.labelEndType.Text = "End Type";
            // 
            // labelStatusOverall
            // 
            this.labelStatusOverall.AutoSize = true;
            this.labelStatusOverall.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatusOverall.Location = new System.Drawing.Point(247, 21);
            this.labelStatusOverall.Name = "labelStatusOverall";
            this.labelStatusOverall.Size = new System.Drawing.Size(138, 24);
            this.labelStatusOverall.TabIndex = 23;
            this.labelStatusOverall.Text = "Status Overall";
            // 
            // pictureBoxComposite
            // 
            this.pictureBoxComposite.Location = new System.Drawing.Point(10, 12);
            this.pictureBoxComposite.Name = "pictureBoxComposite";
            this.pictureBoxComposite.Size = new System.Drawing.Size(230, 99);
            this.pictureBoxComposite.TabIndex = 1;
            this.pictureBoxComposite.TabStop = false;
            this.pictureBoxComposite.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBoxComposite_Paint);
            this.pictureBoxComposite.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PictureBoxComposite_MouseClick);
            // 
            // expandableSplitterTopBottom
            // 
            this.expandableSplitterTopBottom.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitterTopBottom.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitterTopBottom.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitterTopBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.expandableSplitterTopBottom.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitterTopBottom.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitterTopBottom.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitterTopBottom.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitterTopBottom.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitterTopBottom.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitterTopBottom.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitterTopBottom.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitterTopBottom.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.expandableSplitterTopBottom.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.expandableSplitterTopBottom.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitterTopBottom.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitterTopBottom.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitterTopBottom.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitterTopBottom.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitterTopBottom.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitterTopBottom.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitterTopBottom.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitterTopBottom.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitterTopBottom.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitterTopBottom.Location = new System.Drawing.Point(0, 123);
            this.expandableSplitterTopBottom.Name = "expandableSplitterTopBottom";
            this.expandableSplitterTopBottom.Size = new System.Drawing.Size(505, 6);
            this.expandableSplitterTopBottom.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitterTopBottom.TabIndex = 2;
            this.expandableSplitterTopBottom.TabStop = false;
            this.expandableSplitterTopBottom.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.ExpandableSplitterTopBottom_SplitterMoved);
            // 
            // panelBottom
            // 
            this.panelBottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelBottom.Controls.Add(this.tabControlFiberDetail);
            this.panelBottom.Controls.Add(this.labelFiberNum);
            this.panelBottom.Controls.Add(this.labelStatus);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 129);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(505, 318);
            this.panelBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelBottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelBottom.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelBottom.Style.GradientAngle = 90;
            this.panelBottom.TabIndex = 0;
            this.panelBottom.SizeChanged += new System.EventHandler(this.PanelBottom_SizeChanged);
            // 
            // tabControlFiberDetail
            // 
            this.tabControlFiberDetail.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlFiberDetail.Controls.Add(this.tabPage1);
            this.tabControlFiberDetail.Controls.Add(this.tabPage2);
            this.tabControlFiberDetail.ItemSize = new System.Drawing.Size(60, 24);
            this.tabControlFiberDetail.Location = new System.Drawing.Point(10, 35);
            this.tabControlFiberDetail.Name = "tabControlFiberDetail";
            this.tabControlFiberDetail.SelectedIndex = 0;
            this.tabControlFiberDetail.Size = new System.Drawing.Size(474, 241);
            this.tabControlFiberDetail.TabIndex = 24;
            this.tabControlFiberDetail.SelectedIndexChanged += new System.EventHandler(this.TabControlFiberDetail_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelImage);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(466, 209);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Image";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panelImage
            // 
            this.panelImage.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelImage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelImage.Controls.Add(this.pictureBoxSingleFiber);
            this.panelImage.Controls.Add(this.gp1);
            this.panelImage.Controls.Add(this.checkBoxShowDefects);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImage.Location = new System.Drawing.Point(3, 3);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(460, 203);
            this.panelImage.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelImage.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelImage.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelImage.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelImage.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelImage.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelImage.Style.GradientAngle = 90;
            this.panelImage.TabIndex = 0;
            this.panelImage.SizeChanged += new System.EventHandler(this.PanelImage_SizeChanged);
            // 
            // gp1
            // 
            this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gp1.Controls.Add(this.lblSize1);
            this.gp1.Controls.Add(this.lblSize2);
            this.gp1.Controls.Add(this.checkBoxShowRings);
            this.gp1.Controls.Add(this.cbGrid);
            this.gp1.Controls.Add(this.lblSize4);
            this.gp1.Controls.Add(this.lblSize3);
            this.gp1.Location = new System.Drawing.Point(183, 7);
            this.gp1.Name = "gp1";
            this.gp1.Size = new System.Drawing.Size(211, 135);
            // 
            // 
            // 
            this.gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gp1.Style.BackColorGradientAngle = 90;
            this.gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gp1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderBottomWidth = 1;
            this.gp1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gp1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderLeftWidth = 1;
            this.gp1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderRightWidth = 1;
            this.gp1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderTopWidth = 1;
            this.gp1.Style.Class = "";
            this.gp1.Style.CornerDiameter = 4;
            this.gp1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gp1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gp1.StyleMouseDown.Class = "";
            this.gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gp1.StyleMouseOver.Class = "";
            this.gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp1.TabIndex = 22;
            this.gp1.Text = "scale rings";
            // 
            // lblSize1
            // 
            this.lblSize1.BackColor = System.Drawing.Color.DarkGray;
            this.lblSize1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize1.ForeColor = System.Drawing.Color.Yellow;
            this.lblSize1.Location = new System.Drawing.Point(50, 22);
            this.lblSize1.Name = "lblSize1";
            this.lblSize1.Size = new System.Drawing.Size(60, 16);
            this.lblSize1.TabIndex = 16;
            this.lblSize1.Text = "size1";
            this.lblSize1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSize2
            // 
            this.lblSize2.BackColor = System.Drawing.Color.DarkGray;
            this.lblSize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize2.ForeColor = System.Drawing.Color.Yellow;
            this.lblSize2.Location = new System.Drawing.Point(50, 41);
            this.lblSize2.Name = "lblSize2";
            this.lblSize2.Size = new System.Drawing.Size(60, 16);
            this.lblSize2.TabIndex = 15;
            this.lblSize2.Text = "size2";
            this.lblSize2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // checkBoxShowRings
            // 
            this.checkBoxShowRings.AutoSize = true;
            this.checkBoxShowRings.Location = new System.Drawing.Point(14, 3);
            this.checkBoxShowRings.Name = "checkBoxShowRings";
            this.checkBoxShowRings.Size = new System.Drawing.Size(83, 17);
            this.checkBoxShowRings.TabIndex = 14;
            this.checkBoxShowRings.Text = "Show Rings";
            this.checkBoxShowRings.UseVisualStyleBackColor = true;
            this.checkBoxShowRings.CheckedChanged += new System.EventHandler(this.CheckBoxShowRings_CheckedChanged);
            // 
            // cbGrid
            // 
            this.cbGrid.AutoSize = true;
            this.cbGrid.Location = new System.Drawing.Point(15, 99);
            this.cbGrid.Name = "cbGrid";
            this.cbGrid.Size = new System.Drawing.Size(43, 17);
            this.cbGrid.TabIndex = 13;
            this.cbGrid.Text = "grid";
            this.cbGrid.UseVisualStyleBackColor = true;
            this.cbGrid.CheckedChanged += new System.EventHandler(this.CbGrid_CheckedChanged);
            // 
            // lblSize4
            // 
            this.lblSize4.BackColor = System.Drawing.Color.DarkGray;
            this.lblSize4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize4.ForeColor = System.Drawing.Color.Yellow;
            this.lblSize4.Location = new System.Drawing.Point(50, 79);
            this.lblSize4.Name = "lblSize4";
            this.lblSize4.Size = new System.Drawing.Size(60, 16);
            this.lblSize4.TabIndex = 12;
            this.lblSize4.Text = "size4";
            this.lblSize4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSize3
            // 
            this.lblSize3.BackColor = System.Drawing.Color.DarkGray;
            this.lblSize3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize3.ForeColor = System.Drawing.Color.Yellow;
            this.lblSize3.Location = new System.Drawing.Point(50, 60);
            this.lblSize3.Name = "lblSize3";
            this.lblSize3.Size = new System.Drawing.Size(60, 16);
            this.lblSize3.TabIndex = 11;
            this.lblSize3.Text = "size3";
            this.lblSize3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panelDefect);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(466, 209);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Defects";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelDefect
            // 
            this.panelDefect.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDefect.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelDefect.Controls.Add(this.panelZoneB);
            this.panelDefect.Controls.Add(this.panelZoneA);
            this.panelDefect.Controls.Add(this.labelDefects);
            this.panelDefect.Controls.Add(this.labelScratches);
            this.panelDefect.Controls.Add(this.labelZone);
            this.panelDefect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDefect.Location = new System.Drawing.Point(3, 3);
            this.panelDefect.Name = "panelDefect";
            this.panelDefect.Size = new System.Drawing.Size(460, 203);
            this.panelDefect.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDefect.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelDefect.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelDefect.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelDefect.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelDefect.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelDefect.Style.GradientAngle = 90;
            this.panelDefect.TabIndex = 0;
            this.panelDefect.TabStop = true;
            // 
            // panelZoneB
            // 
            this.panelZoneB.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelZoneB.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelZoneB.Controls.Add(this.labelZoneBDefects3);
            this.panelZoneB.Controls.Add(this.labelZoneBScratches3);
            this.panelZoneB.Controls.Add(this.labelZoneBDefects2);
            this.panelZoneB.Controls.Add(this.labelZoneBDefects1);
            this.panelZoneB.Controls.Add(this.labelZoneBScratches2);
            this.panelZoneB.Controls.Add(this.labelZoneBScratches1);
            this.panelZoneB.Controls.Add(this.pictureBoxZoneB);
            this.panelZoneB.Controls.Add(this.labelZoneB);
            this.panelZoneB.Location = new System.Drawing.Point(10, 98);
            this.panelZoneB.Name = "panelZoneB";
            this.panelZoneB.Size = new System.Drawing.Size(375, 70);
            this.panelZoneB.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelZoneB.Style.BackColor1.Color = System.Drawing.Color.LightGray;
            this.panelZoneB.Style.BackColor2.Color = System.Drawing.Color.LightGray;
            this.panelZoneB.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelZoneB.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelZoneB.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelZoneB.Style.GradientAngle = 90;
            this.panelZoneB.TabIndex = 8;
            // 
            // labelZoneBDefects3
            // 
            this.labelZoneBDefects3.AutoSize = true;
            this.labelZoneBDefects3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneBDefects3.Location = new System.Drawing.Point(264, 41);
            this.labelZoneBDefects3.Name = "labelZoneBDefects3";
            this.labelZoneBDefects3.Size = new System.Drawing.Size(64, 16);
            this.labelZoneBDefects3.TabIndex = 12;
            this.labelZoneBDefects3.Text = "Defects 3";
            // 
            // labelZoneBScratches3
            // 
            this.labelZoneBScratches3.AutoSize = true;
            this.labelZoneBScratches3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneBScratches3.Location = new System.Drawing.Point(127, 41);
            this.labelZoneBScratches3.Name = "labelZoneBScratches3";
            this.labelZoneBScratches3.Size = new System.Drawing.Size(78, 16);
            this.labelZoneBScratches3.TabIndex = 11;
            this.labelZoneBScratches3.Text = "Scratches 3";
            // 
            // labelZoneBDefects2
            // 
            this.labelZoneBDefects2.AutoSize = true;
            this.labelZoneBDefects2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneBDefects2.Location = new System.Drawing.Point(264, 23);
            this.labelZoneBDefects2.Name = "labelZoneBDefects2";
            this.labelZoneBDefects2.Size = new System.Drawing.Size(64, 16);
            this.labelZoneBDefects2.TabIndex = 10;
            this.labelZoneBDefects2.Text = "Defects 2";
            // 
            // labelZoneBDefects1
            // 
            this.labelZoneBDefects1.AutoSize = true;
            this.labelZoneBDefects1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneBDefects1.Location = new System.Drawing.Point(264, 5);
            this.labelZoneBDefects1.Name = "labelZoneBDefects1";
            this.labelZoneBDefects1.Size = new System.Drawing.Size(64, 16);
            this.labelZoneBDefects1.TabIndex = 9;
            this.labelZoneBDefects1.Text = "Defects 1";
            // 
            // labelZoneBScratches2
            // 
            this.labelZoneBScratches2.AutoSize = true;
            this.labelZoneBScratches2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneBScratches2.Location = new System.Drawing.Point(127, 23);
            this.labelZoneBScratches2.Name = "labelZoneBScratches2";
            this.labelZoneBScratches2.Size = new System.Drawing.Size(78, 16);
            this.labelZoneBScratches2.TabIndex = 8;
            this.labelZoneBScratches2.Text = "Scratches 2";
            // 
            // labelZoneBScratches1
            // 
            this.labelZoneBScratches1.AutoSize = true;
            this.labelZoneBScratches1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneBScratches1.Location = new System.Drawing.Point(127, 5);
            this.labelZoneBScratches1.Name = "labelZoneBScratches1";
            this.labelZoneBScratches1.Size = new System.Drawing.Size(78, 16);
            this.labelZoneBScratches1.TabIndex = 7;
            this.labelZoneBScratches1.Text = "Scratches 1";
            // 
            // pictureBoxZoneB
            // 
            this.pictureBoxZoneB.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pictureBoxZoneB.Image = global::LinkWare.Properties.Resources.fiber_zone_B;
            this.pictureBoxZoneB.Location = new System.Drawing.Point(29, 10);
            this.pictureBoxZoneB.Name = "pictureBoxZoneB";
            this.pictureBoxZoneB.Size = new System.Drawing.Size(55, 55);
            this.pictureBoxZoneB.TabIndex = 6;
            this.pictureBoxZoneB.TabStop = false;
            // 
            // labelZoneB
            // 
            this.labelZoneB.AutoSize = true;
            this.labelZoneB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneB.Location = new System.Drawing.Point(3, 30);
            this.labelZoneB.Name = "labelZoneB";
            this.labelZoneB.Size = new System.Drawing.Size(20, 20);
            this.labelZoneB.TabIndex = 5;
            this.labelZoneB.Text = "B";
            // 
            // panelZoneA
            // 
            this.panelZoneA.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelZoneA.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelZoneA.Controls.Add(this.labelZoneADefects3);
            this.panelZoneA.Controls.Add(this.labelZoneAScratches3);
            this.panelZoneA.Controls.Add(this.labelZoneADefects2);
            this.panelZoneA.Controls.Add(this.labelZoneADefects1);
            this.panelZoneA.Controls.Add(this.labelZoneAScratches2);
            this.panelZoneA.Controls.Add(this.labelZoneAScratches1);
            this.panelZoneA.Controls.Add(this.pictureBoxZoneA);
            this.panelZoneA.Controls.Add(this.labelZoneA);
            this.panelZoneA.Location = new System.Drawing.Point(10, 29);
            this.panelZoneA.Name = "panelZoneA";
            this.panelZoneA.Size = new System.Drawing.Size(375, 70);
            this.panelZoneA.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelZoneA.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelZoneA.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelZoneA.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelZoneA.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelZoneA.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelZoneA.Style.GradientAngle = 90;
            this.panelZoneA.TabIndex = 7;
            // 
            // labelZoneADefects3
            // 
            this.labelZoneADefects3.AutoSize = true;
            this.labelZoneADefects3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneADefects3.Location = new System.Drawing.Point(264, 41);
            this.labelZoneADefects3.Name = "labelZoneADefects3";
            this.labelZoneADefects3.Size = new System.Drawing.Size(64, 16);
            this.labelZoneADefects3.TabIndex = 11;
            this.labelZoneADefects3.Text = "Defects 3";
            // 
            // labelZoneAScratches3
            // 
            this.labelZoneAScratches3.AutoSize = true;
            this.labelZoneAScratches3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneAScratches3.Location = new System.Drawing.Point(127, 41);
            this.labelZoneAScratches3.Name = "labelZoneAScratches3";
            this.labelZoneAScratches3.Size = new System.Drawing.Size(78, 16);
            this.labelZoneAScratches3.TabIndex = 10;
            this.labelZoneAScratches3.Text = "Scratches 3";
            // 
            // labelZoneADefects2
            // 
            this.labelZoneADefects2.AutoSize = true;
            this.labelZoneADefects2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneADefects2.Location = new System.Drawing.Point(264, 23);
            this.labelZoneADefects2.Name = "labelZoneADefects2";
            this.labelZoneADefects2.Size = new System.Drawing.Size(64, 16);
            this.labelZoneADefects2.TabIndex = 9;
            this.labelZoneADefects2.Text = "Defects 2";
            // 
            // labelZoneADefects1
            // 
            this.labelZoneADefects1.AutoSize = true;
            this.labelZoneADefects1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneADefects1.Location = new System.Drawing.Point(264, 5);
            this.labelZoneADefects1.Name = "labelZoneADefects1";
            this.labelZoneADefects1.Size = new System.Drawing.Size(64, 16);
            this.labelZoneADefects1.TabIndex = 8;
            this.labelZoneADefects1.Text = "Defects 1";
            // 
            // labelZoneAScratches2
            // 
            this.labelZoneAScratches2.AutoSize = true;
            this.labelZoneAScratches2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneAScratches2.Location = new System.Drawing.Point(127, 23);
            this.labelZoneAScratches2.Name = "labelZoneAScratches2";
            this.labelZoneAScratches2.Size = new System.Drawing.Size(78, 16);
            this.labelZoneAScratches2.TabIndex = 7;
            this.labelZoneAScratches2.Text = "Scratches 2";
            // 
            // labelZoneAScratches1
            // 
            this.labelZoneAScratches1.AutoSize = true;
            this.labelZoneAScratches1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneAScratches1.Location = new System.Drawing.Point(127, 5);
            this.labelZoneAScratches1.Name = "labelZoneAScratches1";
            this.labelZoneAScratches1.Size = new System.Drawing.Size(78, 16);
            this.labelZoneAScratches1.TabIndex = 6;
            this.labelZoneAScratches1.Text = "Scratches 1";
            // 
            // pictureBoxZoneA
            // 
            this.pictureBoxZoneA.Image = global::LinkWare.Properties.Resources.fiber_zone_A;
            this.pictureBoxZoneA.Location = new System.Drawing.Point(29, 8);
            this.pictureBoxZoneA.Name = "pictureBoxZoneA";
            this.pictureBoxZoneA.Size = new System.Drawing.Size(55, 55);
            this.pictureBoxZoneA.TabIndex = 5;
            this.pictureBoxZoneA.TabStop = false;
            // 
            // labelZoneA
            // 
            this.labelZoneA.AutoSize = true;
            this.labelZoneA.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneA.Location = new System.Drawing.Point(3, 21);
            this.labelZoneA.Name = "labelZoneA";
            this.labelZoneA.Size = new System.Drawing.Size(20, 20);
            this.labelZoneA.TabIndex = 4;
            this.labelZoneA.Text = "A";
            // 
            // labelDefects
            // 
            this.labelDefects.AutoSize = true;
            this.labelDefects.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDefects.Location = new System.Drawing.Point(267, 10);
            this.labelDefects.Name = "labelDefects";
            this.labelDefects.Size = new System.Drawing.Size(61, 16);
            this.labelDefects.TabIndex = 6;
            this.labelDefects.Text = "Defects";
            // 
            // labelScratches
            // 
            this.labelScratches.AutoSize = true;
            this.labelScratches.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelScratches.Location = new System.Drawing.Point(130, 10);
            this.labelScratches.Name = "labelScratches";
            this.labelScratches.Size = new System.Drawing.Size(77, 16);
            this.labelScratches.TabIndex = 5;
            this.labelScratches.Text = "Scratches";
            // 
            // labelZone
            // 
            this.labelZone.AutoSize = true;
            this.labelZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZone.Location = new System.Drawing.Point(16, 10);
            this.labelZone.Name = "labelZone";
            this.labelZone.Size = new System.Drawing.Size(43, 16);
            this.labelZone.TabIndex = 4;
            this.labelZone.Text = "Zone";
            // 
            // labelFiberNum
            // 
            this.labelFiberNum.AutoSize = true;
            this.labelFiberNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFiberNum.Location = new System.Drawing.Point(13, 10);
            this.labelFiberNum.Name = "labelFiberNum";
            this.labelFiberNum.Size = new System.Drawing.Size(65, 20);
            this.labelFiberNum.TabIndex = 23;
            this.labelFiberNum.Text = "Fiber #";
            // 
            // EndImageMPOForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 447);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.expandableSplitterLeftRight);
            this.Controls.Add(this.panelLeft);
            this.Name = "EndImageMPOForm";
            this.Text = "EndImageMPOForm";
            this.Load += new System.EventHandler(this.EndImageMPOForm_Load);
            this.SizeChanged += new System.EventHandler(this.EndImageMPOForm_SizeChanged);
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXFibers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSingleFiber)).EndInit();
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxComposite)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.tabControlFiberDetail.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            this.panelImage.PerformLayout();
            this.gp1.ResumeLayout(false);
            this.gp1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panelDefect.ResumeLayout(false);
            this.panelDefect.PerformLayout();
            this.panelZoneB.ResumeLayout(false);
            this.panelZoneB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneB)).EndInit();
            this.panelZoneA.ResumeLayout(false);
            this.panelZoneA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneA)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Label labelWarning;
        private Label labelLimit;
        private Label labelStatus;
        private CheckBox checkBoxShowDefects;
        private PanelEx panelLeft;
        private ExpandableSplitter expandableSplitterLeftRight;
        private PictureBox pictureBoxSingleFiber;
        private PanelEx panelRight;
        private ExpandableSplitter expandableSplitterTopBottom;
        private PictureBox pictureBoxComposite;
        private PanelEx panelBottom;
        private GroupPanel gp1;
        private CheckBox checkBoxShowRings;
        private CheckBox cbGrid;
        private Label lblSize4;
        private Label lblSize3;
        private Label labelStatusOverall;
        private Label labelFiberNum;
        private DataGridViewX dataGridViewXFibers;
        private Label labelEndType;
        private System.Windows.Forms.TabControl tabControlFiberDetail;
        private TabPage tabPage1;
        private PanelEx panelImage;
        private TabPage tabPage2;
        private PanelEx panelDefect;
        private Label labelDefects;
        private Label labelScratches;
        private Label labelZone;
        private PanelEx panelZoneA;
        private Label labelZoneADefects3;
        private Label labelZoneAScratches3;
        private Label labelZoneADefects2;
        private Label labelZoneADefects1;
        private Label labelZoneAScratches2;
        private Label labelZoneAScratches1;
        private PictureBox pictureBoxZoneA;
        private Label labelZoneA;
        private PanelEx panelZoneB;
        private Label labelZoneBDefects3;
        private Label labelZoneBScratches3;
        private Label labelZoneBDefects2;
        private Label labelZoneBDefects1;
        private Label labelZoneBScratches2;
        private Label labelZoneBScratches1;
        private PictureBox pictureBoxZoneB;
        private Label labelZoneB;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private Label lblSize1;
        private Label lblSize2;
    }
}
