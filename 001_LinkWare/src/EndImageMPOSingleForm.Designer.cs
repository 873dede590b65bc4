namespace LinkWare
{
    partial class EndImageMPOSingleForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panelImage = new DevComponents.DotNetBar.PanelEx();
            this.labelCladding = new System.Windows.Forms.Label();
            this.labelCore = new System.Windows.Forms.Label();
            this.labelContact = new System.Windows.Forms.Label();
            this.labelAdhesive = new System.Windows.Forms.Label();
            this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbSM = new System.Windows.Forms.RadioButton();
            this.rbMM = new System.Windows.Forms.RadioButton();
            this.pictureBoxSingleFiber = new System.Windows.Forms.PictureBox();
            this.checkBoxShowRings = new System.Windows.Forms.CheckBox();
            this.cbGrid = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDefects = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelDefects = new DevComponents.DotNetBar.PanelEx();
            this.panelZoneD = new DevComponents.DotNetBar.PanelEx();
            this.labelZoneDDefects3 = new System.Windows.Forms.Label();
            this.labelZoneDScratches3 = new System.Windows.Forms.Label();
            this.labelZoneDDefects2 = new System.Windows.Forms.Label();
            this.labelZoneDDefects1 = new System.Windows.Forms.Label();
            this.labelZoneDScratches2 = new System.Windows.Forms.Label();
            this.labelZoneDScratches1 = new System.Windows.Forms.Label();
            this.pictureBoxZoneD = new System.Windows.Forms.PictureBox();
            this.labelZoneD = new System.Windows.Forms.Label();
            this.panelZoneC = new DevComponents.DotNetBar.PanelEx();
            this.labelZoneCDefects3 = new System.Windows.Forms.Label();
            this.labelZoneCScratches3 = new System.Windows.Forms.Label();
            this.labelZoneCDefects2 = new System.Windows.Forms.Label();
            this.labelZoneCDefects1 = new System.Windows.Forms.Label();
            this.labelZoneCScratches2 = new System.Windows.Forms.Label();
            this.labelZoneCScratches1 = new System.Windows.Forms.Label();
            this.pictureBoxZoneC = new System.Windows.Forms.PictureBox();
            this.labelZoneC = new System.Windows.Forms.Label();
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
            this.labelStatusOverall = new System.Windows.Forms.Label();
            this.labelWarning = new System.Windows.Forms.Label();
            this.labelLimit = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSingleFiber)).BeginInit();
            this.gp1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelDefects.SuspendLayout();
            this.panelZoneD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneD)).BeginInit();
            this.panelZoneC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneC)).BeginInit();
            this.panelZoneB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneB)).BeginInit();
            this.panelZoneA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneA)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.tabControl1);
            this.panelEx1.Controls.Add(this.labelStatusOverall);
            this.panelEx1.Controls.Add(this.labelWarning);
            this.panelEx1.Controls.Add(this.labelLimit);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(717, 415);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 59);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(693, 342);
            this.tabControl1.TabIndex = 29;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelImage);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(685, 316);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Image";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panelImage
            // 
            this.panelImage.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelImage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelImage.Controls.Add(this.pictureBoxSingleFiber);
            this.panelImage.Controls.Add(this.gp1);
            this.panelImage.Controls.Add(this.checkBoxShowDefects);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImage.Location = new System.Drawing.Point(3, 3);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(679, 310);
            this.panelImage.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelImage.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelImage.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelImage.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelImage.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelImage.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelImage.Style.GradientAngle = 90;
            this.panelImage.TabIndex = 0;
            // 
            // labelCladding
            // 
            this.labelCladding.BackColor = System.Drawing.Color.DarkGray;
            this.labelCladding.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCladding.ForeColor = System.Drawing.Color.Chartreuse;
            this.labelCladding.Location = new System.Drawing.Point(50, 95);
            this.labelCladding.Name = "labelCladding";
            this.labelCladding.Size = new System.Drawing.Size(60, 16);
            this.labelCladding.TabIndex = 18;
            this.labelCladding.Text = "cladding";
            this.labelCladding.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelCore
            // 
            this.labelCore.BackColor = System.Drawing.Color.DarkGray;
            this.labelCore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCore.ForeColor = System.Drawing.Color.Yellow;
            this.labelCore.Location = new System.Drawing.Point(50, 114);
            this.labelCore.Name = "labelCore";
            this.labelCore.Size = new System.Drawing.Size(60, 16);
            this.labelCore.TabIndex = 17;
            this.labelCore.Text = "core";
            this.labelCore.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelContact
            // 
            this.labelContact.BackColor = System.Drawing.Color.DarkGray;
            this.labelContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContact.ForeColor = System.Drawing.Color.Blue;
            this.labelContact.Location = new System.Drawing.Point(50, 57);
            this.labelContact.Name = "labelContact";
            this.labelContact.Size = new System.Drawing.Size(60, 16);
            this.labelContact.TabIndex = 16;
            this.labelContact.Text = "contact";
            this.labelContact.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelAdhesive
            // 
            this.labelAdhesive.BackColor = System.Drawing.Color.DarkGray;
            this.labelAdhesive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdhesive.ForeColor = System.Drawing.Color.Chartreuse;
            this.labelAdhesive.Location = new System.Drawing.Point(50, 76);
            this.labelAdhesive.Name = "labelAdhesive";
            this.labelAdhesive.Size = new System.Drawing.Size(60, 16);
            this.labelAdhesive.TabIndex = 15;
            this.labelAdhesive.Text = "adhesive";
            this.labelAdhesive.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gp1
            // 
            this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.gp1.Controls.Add(this.rbSM);
            this.gp1.Controls.Add(this.labelCladding);
            this.gp1.Controls.Add(this.rbMM);
            this.gp1.Controls.Add(this.labelCore);
            this.gp1.Controls.Add(this.labelContact);
            this.gp1.Controls.Add(this.labelAdhesive);
            this.gp1.Controls.Add(this.checkBoxShowRings);
            this.gp1.Controls.Add(this.cbGrid);
            this.gp1.Location = new System.Drawing.Point(351, 21);
            this.gp1.Name = "gp1";
            this.gp1.Size = new System.Drawing.Size(211, 175);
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
            this.gp1.TabIndex = 25;
            this.gp1.Text = "scale rings";
            // 
            // rbSM
            // 
            this.rbSM.AutoSize = true;
            this.rbSM.Location = new System.Drawing.Point(38, 38);
            this.rbSM.Name = "rbSM";
            this.rbSM.Size = new System.Drawing.Size(78, 17);
            this.rbSM.TabIndex = 27;
            this.rbSM.TabStop = true;
            this.rbSM.Text = "singlemode";
            this.rbSM.UseVisualStyleBackColor = true;
            this.rbSM.CheckedChanged += new System.EventHandler(this.RbSM_CheckedChanged);
            // 
            // rbMM
            // 
            this.rbMM.AutoSize = true;
            this.rbMM.BackColor = System.Drawing.Color.Transparent;
            this.rbMM.Location = new System.Drawing.Point(38, 21);
            this.rbMM.Name = "rbMM";
            this.rbMM.Size = new System.Drawing.Size(72, 17);
            this.rbMM.TabIndex = 26;
            this.rbMM.TabStop = true;
            this.rbMM.Text = "multimode";
            this.rbMM.UseVisualStyleBackColor = false;
            this.rbMM.CheckedChanged += new System.EventHandler(this.RbMM_CheckedChanged);
            // 
            // pictureBoxSingleFiber
            // 
            this.pictureBoxSingleFiber.Location = new System.Drawing.Point(14, 19);
            this.pictureBoxSingleFiber.Name = "pictureBoxSingleFiber";
            this.pictureBoxSingleFiber.Size = new System.Drawing.Size(303, 254);
            this.pictureBoxSingleFiber.TabIndex = 23;
            this.pictureBoxSingleFiber.TabStop = false;
            this.pictureBoxSingleFiber.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBoxSingleFiber_Paint);
            this.pictureBoxSingleFiber.MouseClick += PictureBoxSingleFiber_MouseClick;
            this.pictureBoxSingleFiber.MouseMove += PictureBoxSingleFiber_MouseClick;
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
            this.cbGrid.Location = new System.Drawing.Point(15, 137);
            this.cbGrid.Name = "cbGrid";
            this.cbGrid.Size = new System.Drawing.Size(43, 17);
            this.cbGrid.TabIndex = 13;
            this.cbGrid.Text = "grid";
            this.cbGrid.UseVisualStyleBackColor = true;
            this.cbGrid.CheckedChanged += new System.EventHandler(this.CbGrid_CheckedChanged);
            // 
            // checkBoxShowDefects
            // 
            this.checkBoxShowDefects.AutoSize = true;
            this.checkBoxShowDefects.Location = new System.Drawing.Point(351, 202);
            this.checkBoxShowDefects.Name = "checkBoxShowDefects";
            this.checkBoxShowDefects.Size = new System.Drawing.Size(107, 17);
            this.checkBoxShowDefects.TabIndex = 24;
            this.checkBoxShowDefects.Text = "Highlight Defects";
            this.checkBoxShowDefects.UseVisualStyleBackColor = true;
            this.checkBoxShowDefects.CheckedChanged += new System.EventHandler(this.CheckBoxShowDefects_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panelDefects);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(685, 316);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Defects";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelDefects
            // 
            this.panelDefects.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDefects.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDefects.Controls.Add(this.panelZoneD);
            this.panelDefects.Controls.Add(this.panelZoneC);
            this.panelDefects.Controls.Add(this.panelZoneB);
            this.panelDefects.Controls.Add(this.panelZoneA);
            this.panelDefects.Controls.Add(this.labelDefects);
            this.panelDefects.Controls.Add(this.labelScratches);
            this.panelDefects.Controls.Add(this.labelZone);
            this.panelDefects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDefects.Location = new System.Drawing.Point(3, 3);
            this.panelDefects.Name = "panelDefects";
            this.panelDefects.Size = new System.Drawing.Size(679, 310);
            this.panelDefects.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDefects.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelDefects.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelDefects.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelDefects.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelDefects.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelDefects.Style.GradientAngle = 90;
            this.panelDefects.TabIndex = 0;
            // 
            // panelZoneD
            // 
            this.panelZoneD.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelZoneD.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelZoneD.Controls.Add(this.labelZoneDDefects3);
            this.panelZoneD.Controls.Add(this.labelZoneDScratches3);
            this.panelZoneD.Controls.Add(this.labelZoneDDefects2);
            this.panelZoneD.Controls.Add(this.labelZoneDDefects1);
            this.panelZoneD.Controls.Add(this.labelZoneDScratches2);
            this.panelZoneD.Controls.Add(this.labelZoneDScratches1);
            this.panelZoneD.Controls.Add(this.pictureBoxZoneD);
            this.panelZoneD.Controls.Add(this.labelZoneD);
            this.panelZoneD.Location = new System.Drawing.Point(13, 237);
            this.panelZoneD.Name = "panelZoneD";
            this.panelZoneD.Size = new System.Drawing.Size(375, 70);
            this.panelZoneD.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelZoneD.Style.BackColor1.Color = System.Drawing.Color.LightGray;
            this.panelZoneD.Style.BackColor2.Color = System.Drawing.Color.LightGray;
            this.panelZoneD.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelZoneD.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelZoneD.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelZoneD.Style.GradientAngle = 90;
            this.panelZoneD.TabIndex = 15;
            // 
            // labelZoneDDefects3
            // 
            this.labelZoneDDefects3.AutoSize = true;
            this.labelZoneDDefects3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneDDefects3.Location = new System.Drawing.Point(264, 41);
            this.labelZoneDDefects3.Name = "labelZoneDDefects3";
            this.labelZoneDDefects3.Size = new System.Drawing.Size(64, 16);
            this.labelZoneDDefects3.TabIndex = 12;
            this.labelZoneDDefects3.Text = "Defects 3";
            // 
            // labelZoneDScratches3
            // 
            this.labelZoneDScratches3.AutoSize = true;
            this.labelZoneDScratches3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneDScratches3.Location = new System.Drawing.Point(127, 41);
            this.labelZoneDScratches3.Name = "labelZoneDScratches3";
            this.labelZoneDScratches3.Size = new System.Drawing.Size(78, 16);
            this.labelZoneDScratches3.TabIndex = 11;
            this.labelZoneDScratches3.Text = "Scratches 3";
            // 
            // labelZoneDDefects2
            // 
            this.labelZoneDDefects2.AutoSize = true;
            this.labelZoneDDefects2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneDDefects2.Location = new System.Drawing.Point(264, 23);
            this.labelZoneDDefects2.Name = "labelZoneDDefects2";
            this.labelZoneDDefects2.Size = new System.Drawing.Size(64, 16);
            this.labelZoneDDefects2.TabIndex = 10;
            this.labelZoneDDefects2.Text = "Defects 2";
            // 
            // labelZoneDDefects1
            // 
            this.labelZoneDDefects1.AutoSize = true;
            this.labelZoneDDefects1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneDDefects1.Location = new System.Drawing.Point(264, 5);
            this.labelZoneDDefects1.Name = "labelZoneDDefects1";
            this.labelZoneDDefects1.Size = new System.Drawing.Size(64, 16);
            this.labelZoneDDefects1.TabIndex = 9;
            this.labelZoneDDefects1.Text = "Defects 1";
            // 
            // labelZoneDScratches2
            // 
            this.labelZoneDScratches2.AutoSize = true;
            this.labelZoneDScratches2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneDScratches2.Location = new System.Drawing.Point(127, 23);
            this.labelZoneDScratches2.Name = "labelZoneDScratches2";
            this.labelZoneDScratches2.Size = new System.Drawing.Size(78, 16);
            this.labelZoneDScratches2.TabIndex = 8;
            this.labelZoneDScratches2.Text = "Scratches 2";
            // 
            // labelZoneDScratches1
            // 
            this.labelZoneDScratches1.AutoSize = true;
            this.labelZoneDScratches1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneDScratches1.Location = new System.Drawing.Point(127, 5);
            this.labelZoneDScratches1.Name = "labelZoneDScratches1";
            this.labelZoneDScratches1.Size = new System.Drawing.Size(78, 16);
            this.labelZoneDScratches1.TabIndex = 7;
            this.labelZoneDScratches1.Text = "Scratches 1";
            // 
            // pictureBoxZoneD
            // 
            this.pictureBoxZoneD.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxZoneD.Image = global::LinkWare.Properties.Resources.fiber_zone_D;
            this.pictureBoxZoneD.Location = new System.Drawing.Point(29, 8);
            this.pictureBoxZoneD.Name = "pictureBoxZoneD";
            this.pictureBoxZoneD.Size = new System.Drawing.Size(55, 55);
            this.pictureBoxZoneD.TabIndex = 6;
            this.pictureBoxZoneD.TabStop = false;
            // 
            // labelZoneD
            // 
            this.labelZoneD.AutoSize = true;
            this.labelZoneD.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneD.Location = new System.Drawing.Point(3, 30);
            this.labelZoneD.Name = "labelZoneD";
            this.labelZoneD.Size = new System.Drawing.Size(21, 20);
            this.labelZoneD.TabIndex = 5;
            this.labelZoneD.Text = "D";
            // 
            // panelZoneC
            // 
            this.panelZoneC.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelZoneC.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelZoneC.Controls.Add(this.labelZoneCDefects3);
            this.panelZoneC.Controls.Add(this.labelZoneCScratches3);
            this.panelZoneC.Controls.Add(this.labelZoneCDefects2);
            this.panelZoneC.Controls.Add(this.labelZoneCDefects1);
            this.panelZoneC.Controls.Add(this.labelZoneCScratches2);
            this.panelZoneC.Controls.Add(this.labelZoneCScratches1);
            this.panelZoneC.Controls.Add(this.pictureBoxZoneC);
            this.panelZoneC.Controls.Add(this.labelZoneC);
            this.panelZoneC.Location = new System.Drawing.Point(13, 168);
            this.panelZoneC.Name = "panelZoneC";
            this.panelZoneC.Size = new System.Drawing.Size(375, 70);
            this.panelZoneC.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelZoneC.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelZoneC.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelZoneC.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelZoneC.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelZoneC.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelZoneC.Style.GradientAngle = 90;
            this.panelZoneC.TabIndex = 14;
            // 
            // labelZoneCDefects3
            // 
            this.labelZoneCDefects3.AutoSize = true;
            this.labelZoneCDefects3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneCDefects3.Location = new System.Drawing.Point(264, 41);
            this.labelZoneCDefects3.Name = "labelZoneCDefects3";
            this.labelZoneCDefects3.Size = new System.Drawing.Size(64, 16);
            this.labelZoneCDefects3.TabIndex = 12;
            this.labelZoneCDefects3.Text = "Defects 3";
            // 
            // labelZoneCScratches3
            // 
            this.labelZoneCScratches3.AutoSize = true;
            this.labelZoneCScratches3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneCScratches3.Location = new System.Drawing.Point(127, 41);
            this.labelZoneCScratches3.Name = "labelZoneCScratches3";
            this.labelZoneCScratches3.Size = new System.Drawing.Size(78, 16);
            this.labelZoneCScratches3.TabIndex = 11;
            this.labelZoneCScratches3.Text = "Scratches 3";
            // 
            // labelZoneCDefects2
            // 
            this.labelZoneCDefects2.AutoSize = true;
            this.labelZoneCDefects2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneCDefects2.Location = new System.Drawing.Point(264, 23);
            this.labelZoneCDefects2.Name = "labelZoneCDefects2";
            this.labelZoneCDefects2.Size = new System.Drawing.Size(64, 16);
            this.labelZoneCDefects2.TabIndex = 10;
            this.labelZoneCDefects2.Text = "Defects 2";
            // 
            // labelZoneCDefects1
            // 
            this.labelZoneCDefects1.AutoSize = true;
            this.labelZoneCDefects1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneCDefects1.Location = new System.Drawing.Point(264, 5);
            this.labelZoneCDefects1.Name = "labelZoneCDefects1";
            this.labelZoneCDefects1.Size = new System.Drawing.Size(64, 16);
            this.labelZoneCDefects1.TabIndex = 9;
            this.labelZoneCDefects1.Text = "Defects 1";
            // 
            // labelZoneCScratches2
            // 
            this.labelZoneCScratches2.AutoSize = true;
            this.labelZoneCScratches2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneCScratches2.Location = new System.Drawing.Point(127, 23);
            this.labelZoneCScratches2.Name = "labelZoneCScratches2";
            this.labelZoneCScratches2.Size = new System.Drawing.Size(78, 16);
            this.labelZoneCScratches2.TabIndex = 8;
            this.labelZoneCScratches2.Text = "Scratches 2";
            // 
            // labelZoneCScratches1
            // 
            this.labelZoneCScratches1.AutoSize = true;
            this.labelZoneCScratches1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneCScratches1.Location = new System.Drawing.Point(127, 5);
            this.labelZoneCScratches1.Name = "labelZoneCScratches1";
            this.labelZoneCScratches1.Size = new System.Drawing.Size(78, 16);
            this.labelZoneCScratches1.TabIndex = 7;
            this.labelZoneCScratches1.Text = "Scratches 1";
            // 
            // pictureBoxZoneC
            // 
            this.pictureBoxZoneC.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxZoneC.Image = global::LinkWare.Properties.Resources.fiber_zone_C;
            this.pictureBoxZoneC.Location = new System.Drawing.Point(29, 8);
            this.pictureBoxZoneC.Name = "pictureBoxZoneC";
            this.pictureBoxZoneC.Size = new System.Drawing.Size(55, 55);
            this.pictureBoxZoneC.TabIndex = 6;
            this.pictureBoxZoneC.TabStop = false;
            // 
            // labelZoneC
            // 
            this.labelZoneC.AutoSize = true;
            this.labelZoneC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZoneC.Location = new System.Drawing.Point(3, 30);
            this.labelZoneC.Name = "labelZoneC";
            this.labelZoneC.Size = new System.Drawing.Size(20, 20);
            this.labelZoneC.TabIndex = 5;
            this.labelZoneC.Text = "C";
            // 
            // panelZoneB
            // 
            this.panelZoneB.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelZoneB.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelZoneB.Controls.Add(this.labelZoneBDefects3);
            this.panelZoneB.Controls.Add(this.labelZoneBScratches3);
            this.panelZoneB.Controls.Add(this.labelZoneBDefects2);
            this.panelZoneB.Controls.Add(this.labelZoneBDefects1);
            this.panelZoneB.Controls.Add(this.labelZoneBScratches2);
            this.panelZoneB.Controls.Add(this.labelZoneBScratches1);
            this.panelZoneB.Controls.Add(this.pictureBoxZoneB);
            this.panelZoneB.Controls.Add(this.labelZoneB);
            this.panelZoneB.Location = new System.Drawing.Point(13, 102);
            this.panelZoneB.Name = "panelZoneB";
            this.panelZoneB.Size = new System.Drawing.Size(375, 70);
            this.panelZoneB.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelZoneB.Style.BackColor1.Color = System.Drawing.Color.LightGray;
            this.panelZoneB.Style.BackColor2.Color = System.Drawing.Color.LightGray;
            this.panelZoneB.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelZoneB.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelZoneB.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelZoneB.Style.GradientAngle = 90;
            this.panelZoneB.TabIndex = 13;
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
            this.pictureBoxZoneB.Location = new System.Drawing.Point(29, 8);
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
            this.panelZoneA.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelZoneA.Controls.Add(this.labelZoneADefects3);
            this.panelZoneA.Controls.Add(this.labelZoneAScratches3);
            this.panelZoneA.Controls.Add(this.labelZoneADefects2);
            this.panelZoneA.Controls.Add(this.labelZoneADefects1);
            this.panelZoneA.Controls.Add(this.labelZoneAScratches2);
            this.panelZoneA.Controls.Add(this.labelZoneAScratches1);
            this.panelZoneA.Controls.Add(this.pictureBoxZoneA);
            this.panelZoneA.Controls.Add(this.labelZoneA);
            this.panelZoneA.Location = new System.Drawing.Point(13, 33);
            this.panelZoneA.Name = "panelZoneA";
            this.panelZoneA.Size = new System.Drawing.Size(375, 70);
            this.panelZoneA.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelZoneA.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelZoneA.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelZoneA.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelZoneA.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelZoneA.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelZoneA.Style.GradientAngle = 90;
            this.panelZoneA.TabIndex = 12;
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
            this.labelDefects.Location = new System.Drawing.Point(270, 10);
            this.labelDefects.Name = "labelDefects";
            this.labelDefects.Size = new System.Drawing.Size(61, 16);
            this.labelDefects.TabIndex = 11;
            this.labelDefects.Text = "Defects";
            // 
            // labelScratches
            // 
            this.labelScratches.AutoSize = true;
            this.labelScratches.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelScratches.Location = new System.Drawing.Point(133, 10);
            this.labelScratches.Name = "labelScratches";
            this.labelScratches.Size = new System.Drawing.Size(77, 16);
            this.labelScratches.TabIndex = 10;
            this.labelScratches.Text = "Scratches";
            // 
            // labelZone
            // 
            this.labelZone.AutoSize = true;
            this.labelZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZone.Location = new System.Drawing.Point(16, 10);
            this.labelZone.Name = "labelZone";
            this.labelZone.Size = new System.Drawing.Size(43, 16);
            this.labelZone.TabIndex = 9;
            this.labelZone.Text = "Zone";
            // 
            // labelStatusOverall
            // 
            this.labelStatusOverall.AutoSize = true;
            this.labelStatusOverall.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatusOverall.Location = new System.Drawing.Point(10, 9);
            this.labelStatusOverall.Name = "labelStatusOverall";
            this.labelStatusOverall.Size = new System.Drawing.Size(138, 24);
            this.labelStatusOverall.TabIndex = 27;
            this.labelStatusOverall.Text = "Status Overall";
            // 
            // labelWarning
            // 
            this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(253, 35);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(218, 36);
            this.labelWarning.TabIndex = 26;
            this.labelWarning.Text = "Warning: <not set>";
            // 
            // labelLimit
            // 
            this.labelLimit.AutoSize = true;
            this.labelLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLimit.Location = new System.Drawing.Point(10, 33);
            this.labelLimit.Name = "labelLimit";
            this.labelLimit.Size = new System.Drawing.Size(75, 16);
            this.labelLimit.TabIndex = 25;
            this.labelLimit.Text = "Limit Name";
            // 
            // EndImageMPOSingleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 415);
            this.Controls.Add(this.panelEx1);
            this.MinimumSize = new System.Drawing.Size(16, 454);
            this.Name = "EndImageMPOSingleForm";
            this.Text = "EndImageMPOSingleForm";
            this.Load += new System.EventHandler(this.EndImageMPOSingleForm_Load);
            this.SizeChanged += new System.EventHandler(this.EndImageMPOSingleForm_SizeChanged);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            this.panelImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSingleFiber)).EndInit();
            this.gp1.ResumeLayout(false);
            this.gp1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panelDefects.ResumeLayout(false);
            this.panelDefects.PerformLayout();
            this.panelZoneD.ResumeLayout(false);
            this.panelZoneD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneD)).EndInit();
            this.panelZoneC.ResumeLayout(false);
            this.panelZoneC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneC)).EndInit();
            this.panelZoneB.ResumeLayout(false);
            this.panelZoneB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneB)).EndInit();
            this.panelZoneA.ResumeLayout(false);
            this.panelZoneA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoneA)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.Label labelStatusOverall;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.Label labelLimit;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private DevComponents.DotNetBar.PanelEx panelImage;
        private DevComponents.DotNetBar.PanelEx panelDefects;
        private DevComponents.DotNetBar.PanelEx panelZoneB;
        private System.Windows.Forms.Label labelZoneBDefects3;
        private System.Windows.Forms.Label labelZoneBScratches3;
        private System.Windows.Forms.Label labelZoneBDefects2;
        private System.Windows.Forms.Label labelZoneBDefects1;
        private System.Windows.Forms.Label labelZoneBScratches2;
        private System.Windows.Forms.Label labelZoneBScratches1;
        private System.Windows.Forms.PictureBox pictureBoxZoneB;
        private System.Windows.Forms.Label labelZoneB;
        private DevComponents.DotNetBar.PanelEx panelZoneA;
        private System.Windows.Forms.Label labelZoneADefects3;
        private System.Windows.Forms.Label labelZoneAScratches3;
        private System.Windows.Forms.Label labelZoneADefects2;
        private System.Windows.Forms.Label labelZoneADefects1;
        private System.Windows.Forms.Label labelZoneAScratches2;
        private System.Windows.Forms.Label labelZoneAScratches1;
        private System.Windows.Forms.PictureBox pictureBoxZoneA;
        private System.Windows.Forms.Label labelZoneA;
        private System.Windows.Forms.Label labelDefects;
        private System.Windows.Forms.Label labelScratches;
        private System.Windows.Forms.Label labelZone;
        private System.Windows.Forms.PictureBox pictureBoxSingleFiber;
        private DevComponents.DotNetBar.Controls.GroupPanel gp1;
        private System.Windows.Forms.Label labelContact;
        private System.Windows.Forms.Label labelAdhesive;
        private System.Windows.Forms.CheckBox checkBoxShowRings;
        private System.Windows.Forms.CheckBox cbGrid;
        private System.Windows.Forms.CheckBox checkBoxShowDefects;
        private DevComponents.DotNetBar.PanelEx panelZoneC;
        private System.Windows.Forms.Label labelZoneCDefects3;
        private System.Windows.Forms.Label labelZoneCScratches3;
        private System.Windows.Forms.Label labelZoneCDefects2;
        private System.Windows.Forms.Label labelZoneCDefects1;
        private System.Windows.Forms.Label labelZoneCScratches2;
        private System.Windows.Forms.Label labelZoneCScratches1;
        private System.Windows.Forms.PictureBox pictureBoxZoneC;
        private System.Windows.Forms.Label labelZoneC;
        private DevComponents.DotNetBar.PanelEx panelZoneD;
        private System.Windows.Forms.Label labelZoneDDefects3;
        private System.Windows.Forms.Label labelZoneDScratches3;
        private System.Windows.Forms.Label labelZoneDDefects2;
        private System.Windows.Forms.Label labelZoneDDefects1;
        private System.Windows.Forms.Label labelZoneDScratches2;
        private System.Windows.Forms.Label labelZoneDScratches1;
        private System.Windows.Forms.PictureBox pictureBoxZoneD;
        private System.Windows.Forms.Label labelZoneD;
        private System.Windows.Forms.Label labelCladding;
        private System.Windows.Forms.Label labelCore;
        private System.Windows.Forms.RadioButton rbSM;
        private System.Windows.Forms.RadioButton rbMM;
    }
}
