namespace LinkWare
{
    partial class TraceOverlayOptionsDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceOverlayOptionsDialog));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanelDesc = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelOptionDescription = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.doubleInput1 = new DevComponents.Editors.DoubleInput();
            this.radioBtnOverlayWavelengths = new System.Windows.Forms.RadioButton();
            this.radioBtnOverlayOff = new System.Windows.Forms.RadioButton();
            this.radioBtnOverlayFixed = new System.Windows.Forms.RadioButton();
            this.radioBtnOverlayBidir = new System.Windows.Forms.RadioButton();
            this.radioBtnOverlayMultiple = new System.Windows.Forms.RadioButton();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.groupPanelSecondary = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelEndWavelength = new DevComponents.DotNetBar.LabelX();
            this.labelError = new System.Windows.Forms.Label();
            this.listBoxWL = new System.Windows.Forms.ListBox();
            this.labelFixedTrace = new DevComponents.DotNetBar.LabelX();
            this.labelWL = new DevComponents.DotNetBar.LabelX();
            this.listBoxEnd = new System.Windows.Forms.ListBox();
            this.labelStartTrace = new DevComponents.DotNetBar.LabelX();
            this.labelEnd = new DevComponents.DotNetBar.LabelX();
            this.textBoxTracesPerGroup = new System.Windows.Forms.TextBox();
            this.labelXTracesPerGroup = new DevComponents.DotNetBar.LabelX();
            this.comboBoxStartTrace = new System.Windows.Forms.ComboBox();
            this.radioBtnGroups = new System.Windows.Forms.RadioButton();
            this.radioBtnUserSelected = new System.Windows.Forms.RadioButton();
            this.comboBoxFixed = new System.Windows.Forms.ComboBox();
            this.panelEx1.SuspendLayout();
            this.groupPanelDesc.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
            this.groupPanelSecondary.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanelDesc);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.buttonOK);
            this.panelEx1.Controls.Add(this.groupPanelSecondary);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(853, 393);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // groupPanelDesc
            // 
            this.groupPanelDesc.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelDesc.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelDesc.Controls.Add(this.labelOptionDescription);
            this.groupPanelDesc.Location = new System.Drawing.Point(12, 13);
            this.groupPanelDesc.Name = "groupPanelDesc";
            this.groupPanelDesc.Size = new System.Drawing.Size(362, 72);
            this.groupPanelDesc.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelDesc.Style.BackColorGradientAngle = 90;
            this.groupPanelDesc.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelDesc.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDesc.Style.BorderBottomWidth = 1;
            this.groupPanelDesc.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelDesc.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDesc.Style.BorderLeftWidth = 1;
            this.groupPanelDesc.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDesc.Style.BorderRightWidth = 1;
            this.groupPanelDesc.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDesc.Style.BorderTopWidth = 1;
            this.groupPanelDesc.Style.Class = "";
            this.groupPanelDesc.Style.CornerDiameter = 4;
            this.groupPanelDesc.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelDesc.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelDesc.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelDesc.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelDesc.StyleMouseDown.Class = "";
            this.groupPanelDesc.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelDesc.StyleMouseOver.Class = "";
            this.groupPanelDesc.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelDesc.TabIndex = 9;
            // 
            // labelOptionDescription
            // 
            this.labelOptionDescription.BackgroundStyle.Class = "";
            this.labelOptionDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelOptionDescription.Location = new System.Drawing.Point(12, 7);
            this.labelOptionDescription.Name = "labelOptionDescription";
            this.labelOptionDescription.Size = new System.Drawing.Size(325, 53);
            this.labelOptionDescription.TabIndex = 0;
            this.labelOptionDescription.Text = "Option Description";
            this.labelOptionDescription.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelOptionDescription.WordWrap = true;
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.doubleInput1);
            this.groupPanel1.Controls.Add(this.radioBtnOverlayWavelengths);
            this.groupPanel1.Controls.Add(this.radioBtnOverlayOff);
            this.groupPanel1.Controls.Add(this.radioBtnOverlayFixed);
            this.groupPanel1.Controls.Add(this.radioBtnOverlayBidir);
            this.groupPanel1.Controls.Add(this.radioBtnOverlayMultiple);
            this.groupPanel1.Location = new System.Drawing.Point(12, 94);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(362, 167);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 7;
            // 
            // doubleInput1
            // 
            this.doubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput1.Increment = 1D;
            this.doubleInput1.Location = new System.Drawing.Point(354, 381);
            this.doubleInput1.Name = "doubleInput1";
            this.doubleInput1.ShowUpDown = true;
            this.doubleInput1.Size = new System.Drawing.Size(80, 20);
            this.doubleInput1.TabIndex = 8;
            // 
            // radioBtnOverlayWavelengths
            // 
            this.radioBtnOverlayWavelengths.AutoSize = true;
            this.radioBtnOverlayWavelengths.Location = new System.Drawing.Point(5, 39);
            this.radioBtnOverlayWavelengths.Name = "radioBtnOverlayWavelengths";
            this.radioBtnOverlayWavelengths.Size = new System.Drawing.Size(170, 17);
            this.radioBtnOverlayWavelengths.TabIndex = 2;
            this.radioBtnOverlayWavelengths.TabStop = true;
            this.radioBtnOverlayWavelengths.Text = "_Overlay Wavelength Traces_";
            this.radioBtnOverlayWavelengths.UseVisualStyleBackColor = true;
            this.radioBtnOverlayWavelengths.CheckedChanged += new System.EventHandler(this.radioBtnOverlayWavelengths_CheckedChanged);
            // 
            // radioBtnOverlayOff
            // 
            this.radioBtnOverlayOff.AutoSize = true;
            this.radioBtnOverlayOff.Location = new System.Drawing.Point(7, 11);
            this.radioBtnOverlayOff.Name = "radioBtnOverlayOff";
            this.radioBtnOverlayOff.Size = new System.Drawing.Size(121, 17);
            this.radioBtnOverlayOff.TabIndex = 0;
            this.radioBtnOverlayOff.TabStop = true;
            this.radioBtnOverlayOff.Text = "_Trace Overlay Off_";
            this.radioBtnOverlayOff.UseVisualStyleBackColor = true;
            this.radioBtnOverlayOff.CheckedChanged += new System.EventHandler(this.radioBtnOverlayOff_CheckedChanged);
            // 
            // radioBtnOverlayFixed
            // 
            this.radioBtnOverlayFixed.AutoSize = true;
            this.radioBtnOverlayFixed.Location = new System.Drawing.Point(5, 95);
            this.radioBtnOverlayFixed.Name = "radioBtnOverlayFixed";
            this.radioBtnOverlayFixed.Size = new System.Drawing.Size(142, 17);
            this.radioBtnOverlayFixed.TabIndex = 1;
            this.radioBtnOverlayFixed.TabStop = true;
            this.radioBtnOverlayFixed.Text = "_Overlay A Fixed Trace_";
            this.radioBtnOverlayFixed.UseVisualStyleBackColor = true;
            this.radioBtnOverlayFixed.CheckedChanged += new System.EventHandler(this.radioBtnOverlayFixed_CheckedChanged);
            // 
            // radioBtnOverlayBidir
            // 
            this.radioBtnOverlayBidir.AutoSize = true;
            this.radioBtnOverlayBidir.Location = new System.Drawing.Point(5, 67);
            this.radioBtnOverlayBidir.Name = "radioBtnOverlayBidir";
            this.radioBtnOverlayBidir.Size = new System.Drawing.Size(167, 17);
            this.radioBtnOverlayBidir.TabIndex = 3;
            this.radioBtnOverlayBidir.TabStop = true;
            this.radioBtnOverlayBidir.Text = "_Overlay Bidrectional Traces_";
            this.radioBtnOverlayBidir.UseVisualStyleBackColor = true;
            this.radioBtnOverlayBidir.CheckedChanged += new System.EventHandler(this.radioBtnOverlayBidir_CheckedChanged);
            // 
            // radioBtnOverlayMultiple
            // 
            this.radioBtnOverlayMultiple.AutoSize = true;
            this.radioBtnOverlayMultiple.Location = new System.Drawing.Point(5, 123);
            this.radioBtnOverlayMultiple.Name = "radioBtnOverlayMultiple";
            this.radioBtnOverlayMultiple.Size = new System.Drawing.Size(202, 17);
            this.radioBtnOverlayMultiple.TabIndex = 4;
            this.radioBtnOverlayMultiple.TabStop = true;
            this.radioBtnOverlayMultiple.Text = "_Overlay Traces from Multiple Fibers_";
            this.radioBtnOverlayMultiple.UseVisualStyleBackColor = true;
            this.radioBtnOverlayMultiple.CheckedChanged += new System.EventHandler(this.radioBtnOverlayMultiple_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(676, 338);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(160, 43);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "_OK_";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupPanelSecondary
            // 
            this.groupPanelSecondary.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelSecondary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelSecondary.Controls.Add(this.labelEndWavelength);
            this.groupPanelSecondary.Controls.Add(this.labelError);
            this.groupPanelSecondary.Controls.Add(this.listBoxWL);
            this.groupPanelSecondary.Controls.Add(this.labelFixedTrace);
            this.groupPanelSecondary.Controls.Add(this.labelWL);
            this.groupPanelSecondary.Controls.Add(this.listBoxEnd);
            this.groupPanelSecondary.Controls.Add(this.labelStartTrace);
            this.groupPanelSecondary.Controls.Add(this.labelEnd);
            this.groupPanelSecondary.Controls.Add(this.textBoxTracesPerGroup);
            this.groupPanelSecondary.Controls.Add(this.labelXTracesPerGroup);
            this.groupPanelSecondary.Controls.Add(this.comboBoxStartTrace);
            this.groupPanelSecondary.Controls.Add(this.radioBtnGroups);
            this.groupPanelSecondary.Controls.Add(this.radioBtnUserSelected);
            this.groupPanelSecondary.Controls.Add(this.comboBoxFixed);
            this.groupPanelSecondary.Location = new System.Drawing.Point(390, 12);
            this.groupPanelSecondary.Name = "groupPanelSecondary";
            this.groupPanelSecondary.Size = new System.Drawing.Size(446, 320);
            this.groupPanelSecondary.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelSecondary.Style.BackColorGradientAngle = 90;
            this.groupPanelSecondary.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelSecondary.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSecondary.Style.BorderBottomWidth = 1;
            this.groupPanelSecondary.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelSecondary.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSecondary.Style.BorderLeftWidth = 1;
            this.groupPanelSecondary.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSecondary.Style.BorderRightWidth = 1;
            this.groupPanelSecondary.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSecondary.Style.BorderTopWidth = 1;
            this.groupPanelSecondary.Style.Class = "";
            this.groupPanelSecondary.Style.CornerDiameter = 4;
            this.groupPanelSecondary.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSecondary.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelSecondary.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelSecondary.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelSecondary.StyleMouseDown.Class = "";
            this.groupPanelSecondary.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelSecondary.StyleMouseOver.Class = "";
            this.groupPanelSecondary.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelSecondary.TabIndex = 5;
            // 
            // labelEndWavelength
            // 
            this.labelEndWavelength.BackgroundStyle.Class = "";
            this.labelEndWavelength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEndWavelength.ForeColor = System.Drawing.Color.Black;
            this.labelEndWavelength.Location = new System.Drawing.Point(61, 199);
            this.labelEndWavelength.Name = "labelEndWavelength";
            this.labelEndWavelength.Size = new System.Drawing.Size(350, 16);
            this.labelEndWavelength.TabIndex = 21;
            this.labelEndWavelength.Text = "_Select fiber end and wavelength to display_";
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(134, 122);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(75, 13);
            this.labelError.TabIndex = 20;
            this.labelError.Text = "Error Message";
            // 
            // listBoxWL
            // 
            this.listBoxWL.FormattingEnabled = true;
            this.listBoxWL.Location = new System.Drawing.Point(213, 242);
            this.listBoxWL.Name = "listBoxWL";
            this.listBoxWL.Size = new System.Drawing.Size(116, 69);
            this.listBoxWL.TabIndex = 10;
            this.listBoxWL.SelectedIndexChanged += new System.EventHandler(this.listBoxWL_SelectedIndexChanged);
            // 
            // labelFixedTrace
            // 
            this.labelFixedTrace.BackgroundStyle.Class = "";
            this.labelFixedTrace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelFixedTrace.ForeColor = System.Drawing.Color.Black;
            this.labelFixedTrace.Location = new System.Drawing.Point(32, 4);
            this.labelFixedTrace.Name = "labelFixedTrace";
            this.labelFixedTrace.Size = new System.Drawing.Size(350, 16);
            this.labelFixedTrace.TabIndex = 19;
            this.labelFixedTrace.Text = "_Fixed Trace_";
            // 
            // labelWL
            // 
            this.labelWL.BackgroundStyle.Class = "";
            this.labelWL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelWL.Location = new System.Drawing.Point(217, 221);
            this.labelWL.Name = "labelWL";
            this.labelWL.Size = new System.Drawing.Size(117, 18);
            this.labelWL.TabIndex = 1;
            this.labelWL.Text = "_Wavelength_";
            // 
            // listBoxEnd
            // 
            this.listBoxEnd.FormattingEnabled = true;
            this.listBoxEnd.Location = new System.Drawing.Point(75, 242);
            this.listBoxEnd.Name = "listBoxEnd";
            this.listBoxEnd.Size = new System.Drawing.Size(116, 43);
            this.listBoxEnd.TabIndex = 9;
            this.listBoxEnd.SelectedIndexChanged += new System.EventHandler(this.listBoxEnd_SelectedIndexChanged);
            // 
            // labelStartTrace
            // 
            this.labelStartTrace.BackgroundStyle.Class = "";
            this.labelStartTrace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStartTrace.ForeColor = System.Drawing.Color.Black;
            this.labelStartTrace.Location = new System.Drawing.Point(61, 144);
            this.labelStartTrace.Name = "labelStartTrace";
            this.labelStartTrace.Size = new System.Drawing.Size(350, 16);
            this.labelStartTrace.TabIndex = 18;
            this.labelStartTrace.Text = "_First Fiber of First Group";
            // 
            // labelEnd
            // 
            this.labelEnd.BackgroundStyle.Class = "";
            this.labelEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEnd.Location = new System.Drawing.Point(74, 221);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(117, 18);
            this.labelEnd.TabIndex = 0;
            this.labelEnd.Text = "_Fiber End_";
            // 
            // textBoxTracesPerGroup
            // 
            this.textBoxTracesPerGroup.Location = new System.Drawing.Point(61, 118);
            this.textBoxTracesPerGroup.Name = "textBoxTracesPerGroup";
            this.textBoxTracesPerGroup.Size = new System.Drawing.Size(62, 20);
            this.textBoxTracesPerGroup.TabIndex = 7;
            this.textBoxTracesPerGroup.TextChanged += new System.EventHandler(this.textBoxTracesPerGroup_TextChanged);
            // 
            // labelXTracesPerGroup
            // 
            this.labelXTracesPerGroup.BackgroundStyle.Class = "";
            this.labelXTracesPerGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTracesPerGroup.ForeColor = System.Drawing.Color.Black;
            this.labelXTracesPerGroup.Location = new System.Drawing.Point(61, 98);
            this.labelXTracesPerGroup.Name = "labelXTracesPerGroup";
            this.labelXTracesPerGroup.Size = new System.Drawing.Size(350, 16);
            this.labelXTracesPerGroup.TabIndex = 16;
            this.labelXTracesPerGroup.Text = "Number of Traces Per Group";
            // 
            // comboBoxStartTrace
            // 
            this.comboBoxStartTrace.DropDownHeight = 250;
            this.comboBoxStartTrace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartTrace.ForeColor = System.Drawing.Color.Black;
            this.comboBoxStartTrace.FormattingEnabled = true;
            this.comboBoxStartTrace.IntegralHeight = false;
            this.comboBoxStartTrace.Location = new System.Drawing.Point(60, 163);
            this.comboBoxStartTrace.Name = "comboBoxStartTrace";
            this.comboBoxStartTrace.Size = new System.Drawing.Size(377, 21);
            this.comboBoxStartTrace.TabIndex = 8;
            this.comboBoxStartTrace.SelectedIndexChanged += new System.EventHandler(this.comboBoxStartTrace_SelectedIndexChanged);
            // 
            // radioBtnGroups
            // 
            this.radioBtnGroups.AutoSize = true;
            this.radioBtnGroups.Location = new System.Drawing.Point(30, 75);
            this.radioBtnGroups.Name = "radioBtnGroups";
            this.radioBtnGroups.Size = new System.Drawing.Size(158, 17);
            this.radioBtnGroups.TabIndex = 6;
            this.radioBtnGroups.TabStop = true;
            this.radioBtnGroups.Text = "_Overlay Traces In Groups_";
            this.radioBtnGroups.UseVisualStyleBackColor = true;
            this.radioBtnGroups.CheckedChanged += new System.EventHandler(this.radioBtnGroups_CheckedChanged);
            // 
            // radioBtnUserSelected
            // 
            this.radioBtnUserSelected.AutoSize = true;
            this.radioBtnUserSelected.Location = new System.Drawing.Point(30, 52);
            this.radioBtnUserSelected.Name = "radioBtnUserSelected";
            this.radioBtnUserSelected.Size = new System.Drawing.Size(193, 17);
            this.radioBtnUserSelected.TabIndex = 5;
            this.radioBtnUserSelected.TabStop = true;
            this.radioBtnUserSelected.Text = "_Overlay Traces I Select From List_";
            this.radioBtnUserSelected.UseVisualStyleBackColor = true;
            this.radioBtnUserSelected.CheckedChanged += new System.EventHandler(this.radioBtnUserSelected_CheckedChanged);
            // 
            // comboBoxFixed
            // 
            this.comboBoxFixed.DropDownHeight = 250;
            this.comboBoxFixed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFixed.ForeColor = System.Drawing.Color.Black;
            this.comboBoxFixed.FormattingEnabled = true;
            this.comboBoxFixed.IntegralHeight = false;
            this.comboBoxFixed.Location = new System.Drawing.Point(32, 22);
            this.comboBoxFixed.Name = "comboBoxFixed";
            this.comboBoxFixed.Size = new System.Drawing.Size(368, 21);
            this.comboBoxFixed.TabIndex = 11;
            this.comboBoxFixed.SelectedIndexChanged += new System.EventHandler(this.comboBoxFixed_SelectedIndexChanged);
            // 
            // TraceOverlayOptionsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 393);
            this.Controls.Add(this.panelEx1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TraceOverlayOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Trace Overlay Options";
            this.Load += new System.EventHandler(this.TraceOverlayOptionsDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TraceOverlayOptionsDialog_HelpRequested);
            this.panelEx1.ResumeLayout(false);
            this.groupPanelDesc.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
            this.groupPanelSecondary.ResumeLayout(false);
            this.groupPanelSecondary.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelSecondary;
        private System.Windows.Forms.RadioButton radioBtnOverlayMultiple;
        private System.Windows.Forms.RadioButton radioBtnOverlayBidir;
        private System.Windows.Forms.RadioButton radioBtnOverlayWavelengths;
        private System.Windows.Forms.RadioButton radioBtnOverlayFixed;
        private System.Windows.Forms.RadioButton radioBtnOverlayOff;
        private System.Windows.Forms.ComboBox comboBoxFixed;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private System.Windows.Forms.TextBox textBoxTracesPerGroup;
        private DevComponents.DotNetBar.LabelX labelXTracesPerGroup;
        private System.Windows.Forms.ComboBox comboBoxStartTrace;
        private System.Windows.Forms.RadioButton radioBtnGroups;
        private System.Windows.Forms.RadioButton radioBtnUserSelected;
        private DevComponents.DotNetBar.LabelX labelOptionDescription;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.Editors.DoubleInput doubleInput1;
        private DevComponents.DotNetBar.LabelX labelStartTrace;
        private DevComponents.DotNetBar.LabelX labelFixedTrace;
        private System.Windows.Forms.ListBox listBoxWL;
        private System.Windows.Forms.ListBox listBoxEnd;
        private DevComponents.DotNetBar.LabelX labelWL;
        private DevComponents.DotNetBar.LabelX labelEnd;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelDesc;
        private System.Windows.Forms.Label labelError;
        private DevComponents.DotNetBar.LabelX labelEndWavelength;
    }
}
