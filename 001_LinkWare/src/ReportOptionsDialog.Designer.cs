namespace LinkWare
{
    partial class ReportOptionsDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.cbEventMap = new System.Windows.Forms.CheckBox();
            this.cbFiberHideLaunch = new System.Windows.Forms.CheckBox();
            this.cbFiberNetTest = new System.Windows.Forms.CheckBox();
            this.cbFiberCalDate = new System.Windows.Forms.CheckBox();
            this.cbFullOtdrs = new System.Windows.Forms.CheckBox();
            this.cbShowEndImages = new System.Windows.Forms.CheckBox();
            this.rbFiberText = new System.Windows.Forms.RadioButton();
            this.rbFiberGraphical = new System.Windows.Forms.RadioButton();
            this.tabFiber = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.gpTextHeader = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbCompany = new System.Windows.Forms.TextBox();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.rbCompany = new System.Windows.Forms.RadioButton();
            this.gpFooter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbShow606 = new System.Windows.Forms.CheckBox();
            this.gpHeader = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.bStandard = new DevComponents.DotNetBar.ButtonX();
            this.bCustom = new DevComponents.DotNetBar.ButtonX();
            this.comboColor = new System.Windows.Forms.ComboBox();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.pbColor = new System.Windows.Forms.PictureBox();
            this.cbCust = new System.Windows.Forms.CheckBox();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.tabGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cbExpandedSummary = new System.Windows.Forms.CheckBox();
            this.gpSummary = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbShowPassStar = new System.Windows.Forms.CheckBox();
            this.cbTotPass = new System.Windows.Forms.CheckBox();
            this.cbTotRecs = new System.Windows.Forms.CheckBox();
            this.cbTotLen = new System.Windows.Forms.CheckBox();
            this.cbAutoSum = new System.Windows.Forms.CheckBox();
            this.tabSummary = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.cbCopperCalDate = new System.Windows.Forms.CheckBox();
            this.cbCopperNetTest = new System.Windows.Forms.CheckBox();
            this.rbTextReports = new System.Windows.Forms.RadioButton();
            this.cbCopperEnhancedWiremap = new System.Windows.Forms.CheckBox();
            this.rbMiniReports = new System.Windows.Forms.RadioButton();
            this.cbCopperNegAxis = new System.Windows.Forms.CheckBox();
            this.rbGraphicalReports = new System.Windows.Forms.RadioButton();
            this.gpPlotSelection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.comboRow5 = new System.Windows.Forms.ComboBox();
            this.lblRow5 = new System.Windows.Forms.Label();
            this.comboRow4 = new System.Windows.Forms.ComboBox();
            this.lblRow4 = new System.Windows.Forms.Label();
            this.comboRow3 = new System.Windows.Forms.ComboBox();
            this.lblRow3 = new System.Windows.Forms.Label();
            this.comboRow2 = new System.Windows.Forms.ComboBox();
            this.lblRow2 = new System.Windows.Forms.Label();
            this.comboRow1 = new System.Windows.Forms.ComboBox();
            this.lblRow1 = new System.Windows.Forms.Label();
            this.lblSelectPlots = new System.Windows.Forms.Label();
            this.tabCopper = new DevComponents.DotNetBar.TabItem(this.components);
            this.bCancel = new DevComponents.DotNetBar.ButtonX();
            this.bOK = new DevComponents.DotNetBar.ButtonX();
            this.gpGradedImages = new System.Windows.Forms.GroupBox();
            this.cbShowDefects = new System.Windows.Forms.CheckBox();
            this.cbShowRings = new System.Windows.Forms.CheckBox();
            this.cbShowGrid = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel4.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.gpTextHeader.SuspendLayout();
            this.gpFooter.SuspendLayout();
            this.gpHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.tabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.gpSummary.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.gpPlotSelection.SuspendLayout();
            this.gpGradedImages.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(255, 220, 100);
            this.tabControl1.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(255, 249, 237);
            this.tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(255, 255, 128);
            this.tabControl1.ColorScheme.TabItemSelectedText = System.Drawing.Color.DarkBlue;
            this.tabControl1.Controls.Add(this.tabControlPanel4);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(539, 453);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabGeneral);
            this.tabControl1.Tabs.Add(this.tabSummary);
            this.tabControl1.Tabs.Add(this.tabCopper);
            this.tabControl1.Tabs.Add(this.tabFiber);
            this.tabControl1.Text = "tabControl1";
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.panelEx4);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(539, 427);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 255, 128);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(255, 249, 237);
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabIndex = 4;
            this.tabControlPanel4.TabItem = this.tabFiber;
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Controls.Add(this.gpGradedImages);
            this.panelEx4.Controls.Add(this.cbEventMap);
            this.panelEx4.Controls.Add(this.cbFiberHideLaunch);
            this.panelEx4.Controls.Add(this.cbFiberNetTest);
            this.panelEx4.Controls.Add(this.cbFiberCalDate);
            this.panelEx4.Controls.Add(this.cbFullOtdrs);
            this.panelEx4.Controls.Add(this.cbShowEndImages);
            this.panelEx4.Controls.Add(this.rbFiberText);
            this.panelEx4.Controls.Add(this.rbFiberGraphical);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(1, 1);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(537, 425);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 0;
            // 
            // cbEventMap
            // 
            this.cbEventMap.AutoSize = true;
            this.cbEventMap.BackColor = System.Drawing.Color.Transparent;
            this.cbEventMap.Location = new System.Drawing.Point(40, 49);
            this.cbEventMap.Name = "cbEventMap";
            this.cbEventMap.Size = new System.Drawing.Size(159, 17);
            this.cbEventMap.TabIndex = 17;
            this.cbEventMap.Text = "show optifiber pro eventmap";
            this.cbEventMap.UseVisualStyleBackColor = false;
            // 
            // cbFiberHideLaunch
            // 
            this.cbFiberHideLaunch.AutoSize = true;
            this.cbFiberHideLaunch.BackColor = System.Drawing.Color.Transparent;
            this.cbFiberHideLaunch.Location = new System.Drawing.Point(14, 252);
            this.cbFiberHideLaunch.Name = "cbFiberHideLaunch";
            this.cbFiberHideLaunch.Size = new System.Drawing.Size(183, 17);
            this.cbFiberHideLaunch.TabIndex = 16;
            this.cbFiberHideLaunch.Text = "hide launch fiber on channel map";
            this.cbFiberHideLaunch.UseVisualStyleBackColor = false;
            // 
            // cbFiberNetTest
            // 
            this.cbFiberNetTest.AutoSize = true;
            this.cbFiberNetTest.BackColor = System.Drawing.Color.Transparent;
            this.cbFiberNetTest.Location = new System.Drawing.Point(14, 231);
            this.cbFiberNetTest.Name = "cbFiberNetTest";
            this.cbFiberNetTest.Size = new System.Drawing.Size(112, 17);
            this.cbFiberNetTest.TabIndex = 15;
            this.cbFiberNetTest.Text = "print network tests";
            this.cbFiberNetTest.UseVisualStyleBackColor = false;
            // 
            // cbFiberCalDate
            // 
            this.cbFiberCalDate.AutoSize = true;
            this.cbFiberCalDate.BackColor = System.Drawing.Color.Transparent;
            this.cbFiberCalDate.Location = new System.Drawing.Point(14, 211);
            this.cbFiberCalDate.Name = "cbFiberCalDate";
            this.cbFiberCalDate.Size = new System.Drawing.Size(92, 17);
            this.cbFiberCalDate.TabIndex = 14;
            this.cbFiberCalDate.Text = "show cal date";
            this.cbFiberCalDate.UseVisualStyleBackColor = false;
            // 
            // cbFullOtdrs
            // 
            this.cbFullOtdrs.AutoSize = true;
            this.cbFullOtdrs.BackColor = System.Drawing.Color.Transparent;
            this.cbFullOtdrs.Location = new System.Drawing.Point(40, 30);
            this.cbFullOtdrs.Name = "cbFullOtdrs";
            this.cbFullOtdrs.Size = new System.Drawing.Size(92, 17);
            this.cbFullOtdrs.TabIndex = 13;
            this.cbFullOtdrs.Text = "full page otdrs";
            this.cbFullOtdrs.UseVisualStyleBackColor = false;
            // 
            // cbShowEndImages
            // 
            this.cbShowEndImages.AutoSize = true;
            this.cbShowEndImages.BackColor = System.Drawing.Color.Transparent;
            this.cbShowEndImages.Location = new System.Drawing.Point(40, 68);
            this.cbShowEndImages.Name = "cbShowEndImages";
            this.cbShowEndImages.Size = new System.Drawing.Size(110, 17);
            this.cbShowEndImages.TabIndex = 12;
            this.cbShowEndImages.Text = "show fiber images";
            this.cbShowEndImages.UseVisualStyleBackColor = false;
            this.cbShowEndImages.CheckedChanged += new System.EventHandler(this.cbShowEndImages_CheckedChanged);
            // 
            // rbFiberText
            // 
            this.rbFiberText.AutoSize = true;
            this.rbFiberText.BackColor = System.Drawing.Color.Transparent;
            this.rbFiberText.Location = new System.Drawing.Point(11, 171);
            this.rbFiberText.Name = "rbFiberText";
            this.rbFiberText.Size = new System.Drawing.Size(77, 17);
            this.rbFiberText.TabIndex = 11;
            this.rbFiberText.TabStop = true;
            this.rbFiberText.Text = "test reports";
            this.rbFiberText.UseVisualStyleBackColor = false;
            // 
            // rbFiberGraphical
            // 
            this.rbFiberGraphical.AutoSize = true;
            this.rbFiberGraphical.BackColor = System.Drawing.Color.Transparent;
            this.rbFiberGraphical.Location = new System.Drawing.Point(13, 8);
            this.rbFiberGraphical.Name = "rbFiberGraphical";
            this.rbFiberGraphical.Size = new System.Drawing.Size(103, 17);
            this.rbFiberGraphical.TabIndex = 10;
            this.rbFiberGraphical.TabStop = true;
            this.rbFiberGraphical.Text = "graphical reports";
            this.rbFiberGraphical.UseVisualStyleBackColor = false;
            // 
            // tabFiber
            // 
            this.tabFiber.AttachedControl = this.tabControlPanel4;
            this.tabFiber.Name = "tabFiber";
            this.tabFiber.Text = "fiber";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.panelEx5);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(539, 427);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 255, 128);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(255, 249, 237);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabGeneral;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.Controls.Add(this.gpTextHeader);
            this.panelEx5.Controls.Add(this.gpFooter);
            this.panelEx5.Controls.Add(this.gpHeader);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(1, 1);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(537, 425);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 0;
            // 
            // gpTextHeader
            // 
            this.gpTextHeader.BackColor = System.Drawing.Color.Transparent;
            this.gpTextHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpTextHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpTextHeader.Controls.Add(this.tbCompany);
            this.gpTextHeader.Controls.Add(this.rbDefault);
            this.gpTextHeader.Controls.Add(this.rbCompany);
            this.gpTextHeader.Location = new System.Drawing.Point(14, 300);
            this.gpTextHeader.Name = "gpTextHeader";
            this.gpTextHeader.Size = new System.Drawing.Size(500, 108);
            this.gpTextHeader.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpTextHeader.Style.BackColorGradientAngle = 90;
            this.gpTextHeader.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpTextHeader.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTextHeader.Style.BorderBottomWidth = 1;
            this.gpTextHeader.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpTextHeader.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTextHeader.Style.BorderLeftWidth = 1;
            this.gpTextHeader.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTextHeader.Style.BorderRightWidth = 1;
            this.gpTextHeader.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTextHeader.Style.BorderTopWidth = 1;
            this.gpTextHeader.Style.Class = "";
            this.gpTextHeader.Style.CornerDiameter = 4;
            this.gpTextHeader.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpTextHeader.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpTextHeader.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpTextHeader.StyleMouseDown.Class = "";
            this.gpTextHeader.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpTextHeader.StyleMouseOver.Class = "";
            this.gpTextHeader.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpTextHeader.TabIndex = 6;
            this.gpTextHeader.Text = "text header";
            // 
            // tbCompany
            // 
            this.tbCompany.Location = new System.Drawing.Point(23, 35);
            this.tbCompany.MaxLength = 50;
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Size = new System.Drawing.Size(448, 20);
            this.tbCompany.TabIndex = 2;
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.rbDefault.Location = new System.Drawing.Point(10, 59);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new System.Drawing.Size(97, 17);
            this.rbDefault.TabIndex = 1;
            this.rbDefault.TabStop = true;
            this.rbDefault.Text = "use default text";
            this.rbDefault.UseVisualStyleBackColor = true;
            this.rbDefault.CheckedChanged += new System.EventHandler(this.rbCompany_CheckedChanged);
            // 
            // rbCompany
            // 
            this.rbCompany.Location = new System.Drawing.Point(10, -1);
            this.rbCompany.Name = "rbCompany";
            this.rbCompany.Size = new System.Drawing.Size(481, 33);
            this.rbCompany.TabIndex = 0;
            this.rbCompany.TabStop = true;
            this.rbCompany.Text = "enter your company name";
            this.rbCompany.UseVisualStyleBackColor = true;
            this.rbCompany.CheckedChanged += new System.EventHandler(this.rbCompany_CheckedChanged);
            // 
            // gpFooter
            // 
            this.gpFooter.BackColor = System.Drawing.Color.Transparent;
            this.gpFooter.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFooter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpFooter.Controls.Add(this.cbShow606);
            this.gpFooter.Location = new System.Drawing.Point(14, 236);
            this.gpFooter.Name = "gpFooter";
            this.gpFooter.Size = new System.Drawing.Size(500, 49);
            this.gpFooter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpFooter.Style.BackColorGradientAngle = 90;
            this.gpFooter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpFooter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFooter.Style.BorderBottomWidth = 1;
            this.gpFooter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpFooter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFooter.Style.BorderLeftWidth = 1;
            this.gpFooter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFooter.Style.BorderRightWidth = 1;
            this.gpFooter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFooter.Style.BorderTopWidth = 1;
            this.gpFooter.Style.Class = "";
            this.gpFooter.Style.CornerDiameter = 4;
            this.gpFooter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpFooter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpFooter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpFooter.StyleMouseDown.Class = "";
            this.gpFooter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpFooter.StyleMouseOver.Class = "";
            this.gpFooter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpFooter.TabIndex = 5;
            this.gpFooter.Text = "footer";
            // 
            // cbShow606
            // 
            this.cbShow606.AutoSize = true;
            this.cbShow606.BackColor = System.Drawing.Color.Transparent;
            this.cbShow606.Location = new System.Drawing.Point(10, 3);
            this.cbShow606.Name = "cbShow606";
            this.cbShow606.Size = new System.Drawing.Size(92, 17);
            this.cbShow606.TabIndex = 2;
            this.cbShow606.Text = "show 606 info";
            this.cbShow606.UseVisualStyleBackColor = false;
            // 
            // gpHeader
            // 
            this.gpHeader.BackColor = System.Drawing.Color.Transparent;
            this.gpHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpHeader.Controls.Add(this.bStandard);
            this.gpHeader.Controls.Add(this.bCustom);
            this.gpHeader.Controls.Add(this.comboColor);
            this.gpHeader.Controls.Add(this.lblBackColor);
            this.gpHeader.Controls.Add(this.pbColor);
            this.gpHeader.Controls.Add(this.cbCust);
            this.gpHeader.Controls.Add(this.pbImage);
            this.gpHeader.Location = new System.Drawing.Point(14, 12);
            this.gpHeader.Name = "gpHeader";
            this.gpHeader.Size = new System.Drawing.Size(500, 218);
            this.gpHeader.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpHeader.Style.BackColorGradientAngle = 90;
            this.gpHeader.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpHeader.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHeader.Style.BorderBottomWidth = 1;
            this.gpHeader.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpHeader.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHeader.Style.BorderLeftWidth = 1;
            this.gpHeader.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHeader.Style.BorderRightWidth = 1;
            this.gpHeader.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpHeader.Style.BorderTopWidth = 1;
            this.gpHeader.Style.Class = "";
            this.gpHeader.Style.CornerDiameter = 4;
            this.gpHeader.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpHeader.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpHeader.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpHeader.StyleMouseDown.Class = "";
            this.gpHeader.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpHeader.StyleMouseOver.Class = "";
            this.gpHeader.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpHeader.TabIndex = 4;
            this.gpHeader.Text = "header";
            // 
            // bStandard
            // 
            this.bStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bStandard.Location = new System.Drawing.Point(290, 99);
            this.bStandard.Name = "bStandard";
            this.bStandard.Size = new System.Drawing.Size(146, 32);
            this.bStandard.TabIndex = 17;
            this.bStandard.Text = "standard";
            this.bStandard.Click += new System.EventHandler(this.bStandard_Click);
            // 
            // bCustom
            // 
            this.bCustom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCustom.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bCustom.Location = new System.Drawing.Point(93, 99);
            this.bCustom.Name = "bCustom";
            this.bCustom.Size = new System.Drawing.Size(146, 32);
            this.bCustom.TabIndex = 16;
            this.bCustom.Text = "custom";
            this.bCustom.Click += new System.EventHandler(this.bCustom_Click);
            // 
            // comboColor
            // 
            this.comboColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboColor.FormattingEnabled = true;
            this.comboColor.Location = new System.Drawing.Point(93, 166);
            this.comboColor.Name = "comboColor";
            this.comboColor.Size = new System.Drawing.Size(181, 21);
            this.comboColor.TabIndex = 15;
            this.comboColor.SelectedIndexChanged += new System.EventHandler(this.comboColor_SelectedIndexChanged);
            // 
            // lblBackColor
            // 
            this.lblBackColor.AutoSize = true;
            this.lblBackColor.BackColor = System.Drawing.Color.Transparent;
            this.lblBackColor.Location = new System.Drawing.Point(94, 145);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(90, 13);
            this.lblBackColor.TabIndex = 14;
            this.lblBackColor.Text = "background color";
            // 
            // pbColor
            // 
            this.pbColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbColor.Location = new System.Drawing.Point(23, 137);
            this.pbColor.Name = "pbColor";
            this.pbColor.Size = new System.Drawing.Size(50, 50);
            this.pbColor.TabIndex = 13;
            this.pbColor.TabStop = false;
            // 
            // cbCust
            // 
            this.cbCust.AutoSize = true;
            this.cbCust.BackColor = System.Drawing.Color.Transparent;
            this.cbCust.Location = new System.Drawing.Point(10, 79);
            this.cbCust.Name = "cbCust";
            this.cbCust.Size = new System.Drawing.Size(108, 17);
            this.cbCust.TabIndex = 1;
            this.cbCust.Text = "use custom for all";
            this.cbCust.UseVisualStyleBackColor = false;
            // 
            // pbImage
            // 
            this.pbImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbImage.Location = new System.Drawing.Point(5, 3);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(486, 68);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            // 
            // tabGeneral
            // 
            this.tabGeneral.AttachedControl = this.tabControlPanel1;
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Text = "general";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.panelEx1);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(539, 427);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 255, 128);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(255, 249, 237);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabSummary;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.cbExpandedSummary);
            this.panelEx1.Controls.Add(this.gpSummary);
            this.panelEx1.Controls.Add(this.cbAutoSum);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(1, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(537, 425);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 4;
            // 
            // cbExpandedSummary
            // 
            this.cbExpandedSummary.AutoSize = true;
            this.cbExpandedSummary.BackColor = System.Drawing.Color.Transparent;
            this.cbExpandedSummary.Location = new System.Drawing.Point(11, 171);
            this.cbExpandedSummary.Name = "cbExpandedSummary";
            this.cbExpandedSummary.Size = new System.Drawing.Size(108, 17);
            this.cbExpandedSummary.TabIndex = 6;
            this.cbExpandedSummary.Text = "expanded reports";
            this.cbExpandedSummary.UseVisualStyleBackColor = false;
            // 
            // gpSummary
            // 
            this.gpSummary.BackColor = System.Drawing.Color.Transparent;
            this.gpSummary.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSummary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSummary.Controls.Add(this.cbShowPassStar);
            this.gpSummary.Controls.Add(this.cbTotPass);
            this.gpSummary.Controls.Add(this.cbTotRecs);
            this.gpSummary.Controls.Add(this.cbTotLen);
            this.gpSummary.Location = new System.Drawing.Point(19, 32);
            this.gpSummary.Name = "gpSummary";
            this.gpSummary.Size = new System.Drawing.Size(500, 121);
            this.gpSummary.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSummary.Style.BackColorGradientAngle = 90;
            this.gpSummary.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSummary.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSummary.Style.BorderBottomWidth = 1;
            this.gpSummary.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSummary.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSummary.Style.BorderLeftWidth = 1;
            this.gpSummary.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSummary.Style.BorderRightWidth = 1;
            this.gpSummary.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSummary.Style.BorderTopWidth = 1;
            this.gpSummary.Style.Class = "";
            this.gpSummary.Style.CornerDiameter = 4;
            this.gpSummary.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSummary.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSummary.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSummary.StyleMouseDown.Class = "";
            this.gpSummary.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSummary.StyleMouseOver.Class = "";
            this.gpSummary.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSummary.TabIndex = 5;
            this.gpSummary.Text = "sumamary report items";
            // 
            // cbShowPassStar
            // 
            this.cbShowPassStar.AutoSize = true;
            this.cbShowPassStar.BackColor = System.Drawing.Color.Transparent;
            this.cbShowPassStar.Location = new System.Drawing.Point(10, 72);
            this.cbShowPassStar.Name = "cbShowPassStar";
            this.cbShowPassStar.Size = new System.Drawing.Size(96, 17);
            this.cbShowPassStar.TabIndex = 5;
            this.cbShowPassStar.Text = "show pass star";
            this.cbShowPassStar.UseVisualStyleBackColor = false;
            // 
            // cbTotPass
            // 
            this.cbTotPass.AutoSize = true;
            this.cbTotPass.BackColor = System.Drawing.Color.Transparent;
            this.cbTotPass.Location = new System.Drawing.Point(10, 49);
            this.cbTotPass.Name = "cbTotPass";
            this.cbTotPass.Size = new System.Drawing.Size(89, 17);
            this.cbTotPass.TabIndex = 4;
            this.cbTotPass.Text = "total pass/fail";
            this.cbTotPass.UseVisualStyleBackColor = false;
            // 
            // cbTotRecs
            // 
            this.cbTotRecs.AutoSize = true;
            this.cbTotRecs.BackColor = System.Drawing.Color.Transparent;
            this.cbTotRecs.Location = new System.Drawing.Point(10, 26);
            this.cbTotRecs.Name = "cbTotRecs";
            this.cbTotRecs.Size = new System.Drawing.Size(81, 17);
            this.cbTotRecs.TabIndex = 3;
            this.cbTotRecs.Text = "total reports";
            this.cbTotRecs.UseVisualStyleBackColor = false;
            // 
            // cbTotLen
            // 
            this.cbTotLen.AutoSize = true;
            this.cbTotLen.BackColor = System.Drawing.Color.Transparent;
            this.cbTotLen.Location = new System.Drawing.Point(10, 3);
            this.cbTotLen.Name = "cbTotLen";
            this.cbTotLen.Size = new System.Drawing.Size(78, 17);
            this.cbTotLen.TabIndex = 2;
            this.cbTotLen.Text = "total length";
            this.cbTotLen.UseVisualStyleBackColor = false;
            // 
            // cbAutoSum
            // 
            this.cbAutoSum.AutoSize = true;
            this.cbAutoSum.BackColor = System.Drawing.Color.Transparent;
            this.cbAutoSum.Location = new System.Drawing.Point(11, 9);
            this.cbAutoSum.Name = "cbAutoSum";
            this.cbAutoSum.Size = new System.Drawing.Size(139, 17);
            this.cbAutoSum.TabIndex = 4;
            this.cbAutoSum.Text = "automatic summary print";
            this.cbAutoSum.UseVisualStyleBackColor = false;
            // 
            // tabSummary
            // 
            this.tabSummary.AttachedControl = this.tabControlPanel2;
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.Text = "summary";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.panelEx3);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(539, 427);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 255, 128);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(255, 249, 237);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 3;
            this.tabControlPanel3.TabItem = this.tabCopper;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.cbCopperCalDate);
            this.panelEx3.Controls.Add(this.cbCopperNetTest);
            this.panelEx3.Controls.Add(this.rbTextReports);
            this.panelEx3.Controls.Add(this.cbCopperEnhancedWiremap);
            this.panelEx3.Controls.Add(this.rbMiniReports);
            this.panelEx3.Controls.Add(this.cbCopperNegAxis);
            this.panelEx3.Controls.Add(this.rbGraphicalReports);
            this.panelEx3.Controls.Add(this.gpPlotSelection);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(1, 1);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(537, 425);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 10;
            // 
            // cbCopperCalDate
            // 
            this.cbCopperCalDate.AutoSize = true;
            this.cbCopperCalDate.BackColor = System.Drawing.Color.Transparent;
            this.cbCopperCalDate.Location = new System.Drawing.Point(14, 327);
            this.cbCopperCalDate.Name = "cbCopperCalDate";
            this.cbCopperCalDate.Size = new System.Drawing.Size(87, 17);
            this.cbCopperCalDate.TabIndex = 7;
            this.cbCopperCalDate.Text = "print cal date";
            this.cbCopperCalDate.UseVisualStyleBackColor = false;
            // 
            // cbCopperNetTest
            // 
            this.cbCopperNetTest.AutoSize = true;
            this.cbCopperNetTest.BackColor = System.Drawing.Color.Transparent;
            this.cbCopperNetTest.Location = new System.Drawing.Point(14, 304);
            this.cbCopperNetTest.Name = "cbCopperNetTest";
            this.cbCopperNetTest.Size = new System.Drawing.Size(124, 17);
            this.cbCopperNetTest.TabIndex = 5;
            this.cbCopperNetTest.Text = "print dtx network test";
            this.cbCopperNetTest.UseVisualStyleBackColor = false;
            // 
            // rbTextReports
            // 
            this.rbTextReports.AutoSize = true;
            this.rbTextReports.BackColor = System.Drawing.Color.Transparent;
            this.rbTextReports.Location = new System.Drawing.Point(14, 49);
            this.rbTextReports.Name = "rbTextReports";
            this.rbTextReports.Size = new System.Drawing.Size(77, 17);
            this.rbTextReports.TabIndex = 6;
            this.rbTextReports.TabStop = true;
            this.rbTextReports.Text = "text reports";
            this.rbTextReports.UseVisualStyleBackColor = false;
            // 
            // cbCopperEnhancedWiremap
            // 
            this.cbCopperEnhancedWiremap.AutoSize = true;
            this.cbCopperEnhancedWiremap.BackColor = System.Drawing.Color.Transparent;
            this.cbCopperEnhancedWiremap.Location = new System.Drawing.Point(14, 281);
            this.cbCopperEnhancedWiremap.Name = "cbCopperEnhancedWiremap";
            this.cbCopperEnhancedWiremap.Size = new System.Drawing.Size(105, 17);
            this.cbCopperEnhancedWiremap.TabIndex = 4;
            this.cbCopperEnhancedWiremap.Text = "print dtx wiremap";
            this.cbCopperEnhancedWiremap.UseVisualStyleBackColor = false;
            // 
            // rbMiniReports
            // 
            this.rbMiniReports.AutoSize = true;
            this.rbMiniReports.BackColor = System.Drawing.Color.Transparent;
            this.rbMiniReports.Location = new System.Drawing.Point(14, 29);
            this.rbMiniReports.Name = "rbMiniReports";
            this.rbMiniReports.Size = new System.Drawing.Size(78, 17);
            this.rbMiniReports.TabIndex = 5;
            this.rbMiniReports.TabStop = true;
            this.rbMiniReports.Text = "mini reports";
            this.rbMiniReports.UseVisualStyleBackColor = false;
            // 
            // cbCopperNegAxis
            // 
            this.cbCopperNegAxis.AutoSize = true;
            this.cbCopperNegAxis.BackColor = System.Drawing.Color.Transparent;
            this.cbCopperNegAxis.Location = new System.Drawing.Point(14, 258);
            this.cbCopperNegAxis.Name = "cbCopperNegAxis";
            this.cbCopperNegAxis.Size = new System.Drawing.Size(100, 17);
            this.cbCopperNegAxis.TabIndex = 3;
            this.cbCopperNegAxis.Text = "plot on neg axis";
            this.cbCopperNegAxis.UseVisualStyleBackColor = false;
            // 
            // rbGraphicalReports
            // 
            this.rbGraphicalReports.AutoSize = true;
            this.rbGraphicalReports.BackColor = System.Drawing.Color.Transparent;
            this.rbGraphicalReports.Location = new System.Drawing.Point(14, 9);
            this.rbGraphicalReports.Name = "rbGraphicalReports";
            this.rbGraphicalReports.Size = new System.Drawing.Size(103, 17);
            this.rbGraphicalReports.TabIndex = 4;
            this.rbGraphicalReports.TabStop = true;
            this.rbGraphicalReports.Text = "graphical reports";
            this.rbGraphicalReports.UseVisualStyleBackColor = false;
            // 
            // gpPlotSelection
            // 
            this.gpPlotSelection.BackColor = System.Drawing.Color.Transparent;
            this.gpPlotSelection.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPlotSelection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPlotSelection.Controls.Add(this.comboRow5);
            this.gpPlotSelection.Controls.Add(this.lblRow5);
            this.gpPlotSelection.Controls.Add(this.comboRow4);
            this.gpPlotSelection.Controls.Add(this.lblRow4);
            this.gpPlotSelection.Controls.Add(this.comboRow3);
            this.gpPlotSelection.Controls.Add(this.lblRow3);
            this.gpPlotSelection.Controls.Add(this.comboRow2);
            this.gpPlotSelection.Controls.Add(this.lblRow2);
            this.gpPlotSelection.Controls.Add(this.comboRow1);
            this.gpPlotSelection.Controls.Add(this.lblRow1);
            this.gpPlotSelection.Controls.Add(this.lblSelectPlots);
            this.gpPlotSelection.Location = new System.Drawing.Point(17, 68);
            this.gpPlotSelection.Name = "gpPlotSelection";
            this.gpPlotSelection.Size = new System.Drawing.Size(500, 181);
            this.gpPlotSelection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPlotSelection.Style.BackColorGradientAngle = 90;
            this.gpPlotSelection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPlotSelection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlotSelection.Style.BorderBottomWidth = 1;
            this.gpPlotSelection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPlotSelection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlotSelection.Style.BorderLeftWidth = 1;
            this.gpPlotSelection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlotSelection.Style.BorderRightWidth = 1;
            this.gpPlotSelection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPlotSelection.Style.BorderTopWidth = 1;
            this.gpPlotSelection.Style.Class = "";
            this.gpPlotSelection.Style.CornerDiameter = 4;
            this.gpPlotSelection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPlotSelection.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPlotSelection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPlotSelection.StyleMouseDown.Class = "";
            this.gpPlotSelection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPlotSelection.StyleMouseOver.Class = "";
            this.gpPlotSelection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPlotSelection.TabIndex = 3;
            this.gpPlotSelection.Text = "plot selection";
            // 
            // comboRow5
            // 
            this.comboRow5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRow5.FormattingEnabled = true;
            this.comboRow5.Location = new System.Drawing.Point(153, 133);
            this.comboRow5.Name = "comboRow5";
            this.comboRow5.Size = new System.Drawing.Size(298, 21);
            this.comboRow5.TabIndex = 10;
            // 
            // lblRow5
            // 
            this.lblRow5.AutoSize = true;
            this.lblRow5.Location = new System.Drawing.Point(94, 137);
            this.lblRow5.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblRow5.Name = "lblRow5";
            this.lblRow5.Size = new System.Drawing.Size(50, 13);
            this.lblRow5.TabIndex = 9;
            this.lblRow5.Text = "row5";
            this.lblRow5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboRow4
            // 
            this.comboRow4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRow4.FormattingEnabled = true;
            this.comboRow4.Location = new System.Drawing.Point(153, 107);
            this.comboRow4.Name = "comboRow4";
            this.comboRow4.Size = new System.Drawing.Size(298, 21);
            this.comboRow4.TabIndex = 8;
            // 
            // lblRow4
            // 
            this.lblRow4.AutoSize = true;
            this.lblRow4.Location = new System.Drawing.Point(94, 111);
            this.lblRow4.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblRow4.Name = "lblRow4";
            this.lblRow4.Size = new System.Drawing.Size(50, 13);
            this.lblRow4.TabIndex = 7;
            this.lblRow4.Text = "row4";
            this.lblRow4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboRow3
            // 
            this.comboRow3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRow3.FormattingEnabled = true;
            this.comboRow3.Location = new System.Drawing.Point(153, 80);
            this.comboRow3.Name = "comboRow3";
            this.comboRow3.Size = new System.Drawing.Size(298, 21);
            this.comboRow3.TabIndex = 6;
            // 
            // lblRow3
            // 
            this.lblRow3.AutoSize = true;
            this.lblRow3.Location = new System.Drawing.Point(94, 84);
            this.lblRow3.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblRow3.Name = "lblRow3";
            this.lblRow3.Size = new System.Drawing.Size(50, 13);
            this.lblRow3.TabIndex = 5;
            this.lblRow3.Text = "row3";
            this.lblRow3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboRow2
            // 
            this.comboRow2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRow2.FormattingEnabled = true;
            this.comboRow2.Location = new System.Drawing.Point(153, 53);
            this.comboRow2.Name = "comboRow2";
            this.comboRow2.Size = new System.Drawing.Size(298, 21);
            this.comboRow2.TabIndex = 4;
            // 
            // lblRow2
            // 
            this.lblRow2.AutoSize = true;
            this.lblRow2.Location = new System.Drawing.Point(94, 57);
            this.lblRow2.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblRow2.Name = "lblRow2";
            this.lblRow2.Size = new System.Drawing.Size(50, 13);
            this.lblRow2.TabIndex = 3;
            this.lblRow2.Text = "row2";
            this.lblRow2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboRow1
            // 
            this.comboRow1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRow1.FormattingEnabled = true;
            this.comboRow1.Location = new System.Drawing.Point(153, 26);
            this.comboRow1.Name = "comboRow1";
            this.comboRow1.Size = new System.Drawing.Size(298, 21);
            this.comboRow1.TabIndex = 2;
            // 
            // lblRow1
            // 
            this.lblRow1.AutoSize = true;
            this.lblRow1.Location = new System.Drawing.Point(94, 30);
            this.lblRow1.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblRow1.Name = "lblRow1";
            this.lblRow1.Size = new System.Drawing.Size(50, 13);
            this.lblRow1.TabIndex = 1;
            this.lblRow1.Text = "row1";
            this.lblRow1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSelectPlots
            // 
            this.lblSelectPlots.AutoSize = true;
            this.lblSelectPlots.Location = new System.Drawing.Point(10, 9);
            this.lblSelectPlots.Name = "lblSelectPlots";
            this.lblSelectPlots.Size = new System.Drawing.Size(124, 13);
            this.lblSelectPlots.TabIndex = 0;
            this.lblSelectPlots.Text = "select the plots you want";
            // 
            // tabCopper
            // 
            this.tabCopper.AttachedControl = this.tabControlPanel3;
            this.tabCopper.Name = "tabCopper";
            this.tabCopper.Text = "copper";
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(298, 462);
            this.bCancel.Margin = new System.Windows.Forms.Padding(2);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(86, 24);
            this.bCancel.TabIndex = 11;
            this.bCancel.Text = "cancel";
            // 
            // bOK
            // 
            this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(160, 462);
            this.bOK.Margin = new System.Windows.Forms.Padding(2);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(86, 24);
            this.bOK.TabIndex = 10;
            this.bOK.Text = "ok";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // gpGradedImages
            // 
            this.gpGradedImages.Controls.Add(this.cbShowGrid);
            this.gpGradedImages.Controls.Add(this.cbShowRings);
            this.gpGradedImages.Controls.Add(this.cbShowDefects);
            this.gpGradedImages.Location = new System.Drawing.Point(72, 87);
            this.gpGradedImages.Name = "gpGradedImages";
            this.gpGradedImages.Size = new System.Drawing.Size(309, 79);
            this.gpGradedImages.TabIndex = 18;
            this.gpGradedImages.TabStop = false;
            this.gpGradedImages.Text = "Graded Fiber Images";
            // 
            // cbShowDefects
            // 
            this.cbShowDefects.AutoSize = true;
            this.cbShowDefects.Location = new System.Drawing.Point(35, 19);
            this.cbShowDefects.Name = "cbShowDefects";
            this.cbShowDefects.Size = new System.Drawing.Size(103, 17);
            this.cbShowDefects.TabIndex = 0;
            this.cbShowDefects.Text = "highlight defects";
            this.cbShowDefects.UseVisualStyleBackColor = true;
            // 
            // cbShowRings
            // 
            this.cbShowRings.AutoSize = true;
            this.cbShowRings.Location = new System.Drawing.Point(35, 37);
            this.cbShowRings.Name = "cbShowRings";
            this.cbShowRings.Size = new System.Drawing.Size(76, 17);
            this.cbShowRings.TabIndex = 1;
            this.cbShowRings.Text = "show rings";
            this.cbShowRings.UseVisualStyleBackColor = true;
            this.cbShowRings.CheckedChanged += new System.EventHandler(this.cbShowRings_CheckedChanged);
            // 
            // cbShowGrid
            // 
            this.cbShowGrid.AutoSize = true;
            this.cbShowGrid.Location = new System.Drawing.Point(70, 55);
            this.cbShowGrid.Name = "cbShowGrid";
            this.cbShowGrid.Size = new System.Drawing.Size(71, 17);
            this.cbShowGrid.TabIndex = 2;
            this.cbShowGrid.Text = "show grid";
            this.cbShowGrid.UseVisualStyleBackColor = true;
            // 
            // ReportOptionsDialog
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(540, 493);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ReportOptions";
            this.Load += new System.EventHandler(this.ReportOptions_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ReportOptionsDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel4.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.tabControlPanel1.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            this.gpTextHeader.ResumeLayout(false);
            this.gpTextHeader.PerformLayout();
            this.gpFooter.ResumeLayout(false);
            this.gpFooter.PerformLayout();
            this.gpHeader.ResumeLayout(false);
            this.gpHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.gpSummary.ResumeLayout(false);
            this.gpSummary.PerformLayout();
            this.tabControlPanel3.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.gpPlotSelection.ResumeLayout(false);
            this.gpPlotSelection.PerformLayout();
            this.gpGradedImages.ResumeLayout(false);
            this.gpGradedImages.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabGeneral;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabSummary;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tabCopper;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem tabFiber;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.ButtonX bOK;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.CheckBox cbExpandedSummary;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSummary;
        private System.Windows.Forms.CheckBox cbShowPassStar;
        private System.Windows.Forms.CheckBox cbTotPass;
        private System.Windows.Forms.CheckBox cbTotRecs;
        private System.Windows.Forms.CheckBox cbTotLen;
        private System.Windows.Forms.CheckBox cbAutoSum;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.Controls.GroupPanel gpTextHeader;
        private System.Windows.Forms.TextBox tbCompany;
        private System.Windows.Forms.RadioButton rbDefault;
        private System.Windows.Forms.RadioButton rbCompany;
        private DevComponents.DotNetBar.Controls.GroupPanel gpFooter;
        private System.Windows.Forms.CheckBox cbShow606;
        private DevComponents.DotNetBar.Controls.GroupPanel gpHeader;
        private DevComponents.DotNetBar.ButtonX bStandard;
        private DevComponents.DotNetBar.ButtonX bCustom;
        private System.Windows.Forms.ComboBox comboColor;
        private System.Windows.Forms.Label lblBackColor;
        private System.Windows.Forms.PictureBox pbColor;
        private System.Windows.Forms.CheckBox cbCust;
        private System.Windows.Forms.PictureBox pbImage;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private System.Windows.Forms.CheckBox cbFiberHideLaunch;
        private System.Windows.Forms.CheckBox cbFiberNetTest;
        private System.Windows.Forms.CheckBox cbFiberCalDate;
        private System.Windows.Forms.CheckBox cbFullOtdrs;
        private System.Windows.Forms.CheckBox cbShowEndImages;
        private System.Windows.Forms.RadioButton rbFiberText;
        private System.Windows.Forms.RadioButton rbFiberGraphical;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private System.Windows.Forms.CheckBox cbCopperCalDate;
        private System.Windows.Forms.CheckBox cbCopperNetTest;
        private System.Windows.Forms.RadioButton rbTextReports;
        private System.Windows.Forms.CheckBox cbCopperEnhancedWiremap;
        private System.Windows.Forms.RadioButton rbMiniReports;
        private System.Windows.Forms.CheckBox cbCopperNegAxis;
        private System.Windows.Forms.RadioButton rbGraphicalReports;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPlotSelection;
        private System.Windows.Forms.ComboBox comboRow5;
        private System.Windows.Forms.Label lblRow5;
        private System.Windows.Forms.ComboBox comboRow4;
        private System.Windows.Forms.Label lblRow4;
        private System.Windows.Forms.ComboBox comboRow3;
        private System.Windows.Forms.Label lblRow3;
        private System.Windows.Forms.ComboBox comboRow2;
        private System.Windows.Forms.Label lblRow2;
        private System.Windows.Forms.ComboBox comboRow1;
        private System.Windows.Forms.Label lblRow1;
        private System.Windows.Forms.Label lblSelectPlots;
        private System.Windows.Forms.CheckBox cbEventMap;
        private System.Windows.Forms.GroupBox gpGradedImages;
        private System.Windows.Forms.CheckBox cbShowGrid;
        private System.Windows.Forms.CheckBox cbShowRings;
        private System.Windows.Forms.CheckBox cbShowDefects;
    }
}
