namespace LinkWare
{
    partial class TraceSegmentDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceSegmentDialog));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panelEdit = new DevComponents.DotNetBar.PanelEx();
            this.labelInstructions = new DevComponents.DotNetBar.LabelX();
            this.radioButtonEnter = new System.Windows.Forms.RadioButton();
            this.labelValidValues = new DevComponents.DotNetBar.LabelX();
            this.radioButtonSelectEvent = new System.Windows.Forms.RadioButton();
            this.labelEntryError = new DevComponents.DotNetBar.LabelX();
            this.textBoxLocation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonApply = new DevComponents.DotNetBar.ButtonX();
            this.buttonNudgeLeft = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxEvents = new System.Windows.Forms.ComboBox();
            this.buttonNudgeRight = new DevComponents.DotNetBar.ButtonX();
            this.buttonNextEvent = new DevComponents.DotNetBar.ButtonX();
            this.buttonClearMarker = new DevComponents.DotNetBar.ButtonX();
            this.labelLine = new DevComponents.DotNetBar.LabelX();
            this.labelSegmentEnd = new DevComponents.DotNetBar.LabelX();
            this.labelSegmentStart = new DevComponents.DotNetBar.LabelX();
            this.labelSegmentLength = new DevComponents.DotNetBar.LabelX();
            this.buttonClearSegment = new DevComponents.DotNetBar.ButtonX();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonEdit2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonEdit1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonRestoreTesterSpan = new DevComponents.DotNetBar.ButtonX();
            this.panelSpanSetOnTester = new DevComponents.DotNetBar.PanelEx();
            this.labelSpanValuesOnTester = new DevComponents.DotNetBar.LabelX();
            this.labelSpanStartOnTester = new DevComponents.DotNetBar.LabelX();
            this.labelSpanStopOnTester = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.panelEdit.SuspendLayout();
            this.panelSpanSetOnTester.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.panelSpanSetOnTester);
            this.panelEx1.Controls.Add(this.panelEdit);
            this.panelEx1.Controls.Add(this.labelLine);
            this.panelEx1.Controls.Add(this.labelSegmentEnd);
            this.panelEx1.Controls.Add(this.labelSegmentStart);
            this.panelEx1.Controls.Add(this.labelSegmentLength);
            this.panelEx1.Controls.Add(this.buttonClearSegment);
            this.panelEx1.Controls.Add(this.buttonOK);
            this.panelEx1.Controls.Add(this.buttonEdit2);
            this.panelEx1.Controls.Add(this.buttonEdit1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(863, 468);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx1_Paint);
            // 
            // panelEdit
            // 
            this.panelEdit.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEdit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEdit.Controls.Add(this.labelInstructions);
            this.panelEdit.Controls.Add(this.radioButtonEnter);
            this.panelEdit.Controls.Add(this.labelValidValues);
            this.panelEdit.Controls.Add(this.radioButtonSelectEvent);
            this.panelEdit.Controls.Add(this.labelEntryError);
            this.panelEdit.Controls.Add(this.textBoxLocation);
            this.panelEdit.Controls.Add(this.buttonApply);
            this.panelEdit.Controls.Add(this.buttonNudgeLeft);
            this.panelEdit.Controls.Add(this.comboBoxEvents);
            this.panelEdit.Controls.Add(this.buttonNudgeRight);
            this.panelEdit.Controls.Add(this.buttonNextEvent);
            this.panelEdit.Controls.Add(this.buttonClearMarker);
            this.panelEdit.Location = new System.Drawing.Point(22, 136);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(487, 294);
            this.panelEdit.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEdit.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEdit.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEdit.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEdit.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEdit.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEdit.Style.GradientAngle = 90;
            this.panelEdit.TabIndex = 30;
            // 
            // labelInstructions
            // 
            this.labelInstructions.BackColor = System.Drawing.Color.Transparent;
            this.labelInstructions.BackgroundStyle.Class = "";
            this.labelInstructions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstructions.ForeColor = System.Drawing.Color.Black;
            this.labelInstructions.Location = new System.Drawing.Point(34, 10);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(421, 52);
            this.labelInstructions.TabIndex = 6;
            this.labelInstructions.Text = "labelX1";
            this.labelInstructions.WordWrap = true;
            // 
            // radioButtonEnter
            // 
            this.radioButtonEnter.AutoSize = true;
            this.radioButtonEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonEnter.Location = new System.Drawing.Point(43, 68);
            this.radioButtonEnter.Name = "radioButtonEnter";
            this.radioButtonEnter.Size = new System.Drawing.Size(100, 17);
            this.radioButtonEnter.TabIndex = 24;
            this.radioButtonEnter.TabStop = true;
            this.radioButtonEnter.Text = "Type in location";
            this.radioButtonEnter.UseVisualStyleBackColor = true;
            this.radioButtonEnter.CheckedChanged += new System.EventHandler(this.radioButtonEnter_CheckedChanged);
            // 
            // labelValidValues
            // 
            this.labelValidValues.BackgroundStyle.Class = "";
            this.labelValidValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelValidValues.Location = new System.Drawing.Point(64, 159);
            this.labelValidValues.Name = "labelValidValues";
            this.labelValidValues.Size = new System.Drawing.Size(412, 18);
            this.labelValidValues.TabIndex = 28;
            this.labelValidValues.Text = "Enter value between 0 and ?";
            // 
            // radioButtonSelectEvent
            // 
            this.radioButtonSelectEvent.AutoSize = true;
            this.radioButtonSelectEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSelectEvent.Location = new System.Drawing.Point(43, 94);
            this.radioButtonSelectEvent.Name = "radioButtonSelectEvent";
            this.radioButtonSelectEvent.Size = new System.Drawing.Size(160, 17);
            this.radioButtonSelectEvent.TabIndex = 25;
            this.radioButtonSelectEvent.TabStop = true;
            this.radioButtonSelectEvent.Text = "Select OTDR Event location";
            this.radioButtonSelectEvent.UseVisualStyleBackColor = true;
            this.radioButtonSelectEvent.CheckedChanged += new System.EventHandler(this.radioButtonSelectEvent_CheckedChanged);
            // 
            // labelEntryError
            // 
            this.labelEntryError.BackgroundStyle.Class = "";
            this.labelEntryError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEntryError.ForeColor = System.Drawing.Color.Red;
            this.labelEntryError.Location = new System.Drawing.Point(64, 173);
            this.labelEntryError.Name = "labelEntryError";
            this.labelEntryError.Size = new System.Drawing.Size(412, 18);
            this.labelEntryError.TabIndex = 27;
            this.labelEntryError.Text = "error message here";
            this.labelEntryError.WordWrap = true;
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Border.Class = "TextBoxBorder";
            this.textBoxLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxLocation.Location = new System.Drawing.Point(65, 133);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(91, 20);
            this.textBoxLocation.TabIndex = 21;
            this.textBoxLocation.WordWrap = false;
            this.textBoxLocation.TextChanged += new System.EventHandler(this.textBoxLocation_TextChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonApply.Location = new System.Drawing.Point(163, 130);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(116, 26);
            this.buttonApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonApply.TabIndex = 26;
            this.buttonApply.Text = "Apply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonNudgeLeft
            // 
            this.buttonNudgeLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonNudgeLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonNudgeLeft.Location = new System.Drawing.Point(261, 195);
            this.buttonNudgeLeft.Name = "buttonNudgeLeft";
            this.buttonNudgeLeft.Size = new System.Drawing.Size(116, 26);
            this.buttonNudgeLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonNudgeLeft.TabIndex = 10;
            this.buttonNudgeLeft.Text = "Nudge Left";
            this.buttonNudgeLeft.Click += new System.EventHandler(this.buttonNudgeLeft_Click);
            // 
            // comboBoxEvents
            // 
            this.comboBoxEvents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEvents.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEvents.FormattingEnabled = true;
            this.comboBoxEvents.Location = new System.Drawing.Point(11, 197);
            this.comboBoxEvents.Name = "comboBoxEvents";
            this.comboBoxEvents.Size = new System.Drawing.Size(243, 22);
            this.comboBoxEvents.TabIndex = 23;
            this.comboBoxEvents.SelectedIndexChanged += new System.EventHandler(this.comboBoxEvents_SelectedIndexChanged);
            // 
            // buttonNudgeRight
            // 
            this.buttonNudgeRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonNudgeRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonNudgeRight.Location = new System.Drawing.Point(261, 227);
            this.buttonNudgeRight.Name = "buttonNudgeRight";
            this.buttonNudgeRight.Size = new System.Drawing.Size(116, 26);
            this.buttonNudgeRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonNudgeRight.TabIndex = 12;
            this.buttonNudgeRight.Text = "Nudge Right";
            this.buttonNudgeRight.Click += new System.EventHandler(this.buttonNudgeRight_Click);
            // 
            // buttonNextEvent
            // 
            this.buttonNextEvent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonNextEvent.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonNextEvent.Location = new System.Drawing.Point(294, 132);
            this.buttonNextEvent.Name = "buttonNextEvent";
            this.buttonNextEvent.Size = new System.Drawing.Size(116, 26);
            this.buttonNextEvent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonNextEvent.TabIndex = 22;
            this.buttonNextEvent.Text = "Next Event";
            this.buttonNextEvent.Click += new System.EventHandler(this.buttonNextEvent_Click);
            // 
            // buttonClearMarker
            // 
            this.buttonClearMarker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClearMarker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonClearMarker.Location = new System.Drawing.Point(261, 259);
            this.buttonClearMarker.Name = "buttonClearMarker";
            this.buttonClearMarker.Size = new System.Drawing.Size(116, 26);
            this.buttonClearMarker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonClearMarker.TabIndex = 16;
            this.buttonClearMarker.Text = "Clear";
            this.buttonClearMarker.Click += new System.EventHandler(this.buttonClearMarker_Click);
            // 
            // labelLine
            // 
            this.labelLine.BackgroundStyle.Class = "";
            this.labelLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine.Location = new System.Drawing.Point(75, 42);
            this.labelLine.Name = "labelLine";
            this.labelLine.Size = new System.Drawing.Size(539, 17);
            this.labelLine.TabIndex = 29;
            // 
            // labelSegmentEnd
            // 
            this.labelSegmentEnd.BackgroundStyle.Class = "";
            this.labelSegmentEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSegmentEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSegmentEnd.Location = new System.Drawing.Point(531, 62);
            this.labelSegmentEnd.Name = "labelSegmentEnd";
            this.labelSegmentEnd.Size = new System.Drawing.Size(295, 34);
            this.labelSegmentEnd.TabIndex = 20;
            this.labelSegmentEnd.Text = "Segment End:    NOT SET";
            this.labelSegmentEnd.WordWrap = true;
            // 
            // labelSegmentStart
            // 
            this.labelSegmentStart.BackgroundStyle.Class = "";
            this.labelSegmentStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSegmentStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSegmentStart.Location = new System.Drawing.Point(23, 62);
            this.labelSegmentStart.Name = "labelSegmentStart";
            this.labelSegmentStart.Size = new System.Drawing.Size(295, 34);
            this.labelSegmentStart.TabIndex = 19;
            this.labelSegmentStart.Text = "Segment Start:    NOT SET";
            this.labelSegmentStart.WordWrap = true;
            // 
            // labelSegmentLength
            // 
            this.labelSegmentLength.BackgroundStyle.Class = "";
            this.labelSegmentLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSegmentLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSegmentLength.Location = new System.Drawing.Point(244, 12);
            this.labelSegmentLength.Name = "labelSegmentLength";
            this.labelSegmentLength.Size = new System.Drawing.Size(295, 24);
            this.labelSegmentLength.TabIndex = 18;
            this.labelSegmentLength.Text = "Segment Length:    NOT SET";
            // 
            // buttonClearSegment
            // 
            this.buttonClearSegment.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClearSegment.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonClearSegment.Location = new System.Drawing.Point(285, 102);
            this.buttonClearSegment.Name = "buttonClearSegment";
            this.buttonClearSegment.Size = new System.Drawing.Size(132, 24);
            this.buttonClearSegment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonClearSegment.TabIndex = 9;
            this.buttonClearSegment.Text = "__Clear Segment";
            this.buttonClearSegment.Click += new System.EventHandler(this.buttonClearSegemt_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(719, 432);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(132, 24);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonEdit2
            // 
            this.buttonEdit2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonEdit2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonEdit2.Location = new System.Drawing.Point(531, 102);
            this.buttonEdit2.Name = "buttonEdit2";
            this.buttonEdit2.Size = new System.Drawing.Size(132, 24);
            this.buttonEdit2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonEdit2.TabIndex = 3;
            this.buttonEdit2.Text = "Edit";
            this.buttonEdit2.Click += new System.EventHandler(this.buttonEdit2_Click);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonEdit1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonEdit1.Location = new System.Drawing.Point(20, 102);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Padding = new System.Windows.Forms.Padding(4);
            this.buttonEdit1.Size = new System.Drawing.Size(132, 24);
            this.buttonEdit1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonEdit1.TabIndex = 2;
            this.buttonEdit1.Text = "Edit";
            this.buttonEdit1.Click += new System.EventHandler(this.buttonEdit1_Click);
            // 
            // buttonRestoreTesterSpan
            // 
            this.buttonRestoreTesterSpan.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRestoreTesterSpan.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRestoreTesterSpan.Location = new System.Drawing.Point(17, 88);
            this.buttonRestoreTesterSpan.Name = "buttonRestoreTesterSpan";
            this.buttonRestoreTesterSpan.Size = new System.Drawing.Size(132, 24);
            this.buttonRestoreTesterSpan.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonRestoreTesterSpan.TabIndex = 32;
            this.buttonRestoreTesterSpan.Text = "__Restore";
            this.buttonRestoreTesterSpan.Click += new System.EventHandler(this.buttonRestoreTesterSpan_Click);
            // 
            // panelSpanSetOnTester
            // 
            this.panelSpanSetOnTester.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSpanSetOnTester.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelSpanSetOnTester.Controls.Add(this.labelSpanStopOnTester);
            this.panelSpanSetOnTester.Controls.Add(this.labelSpanStartOnTester);
            this.panelSpanSetOnTester.Controls.Add(this.labelSpanValuesOnTester);
            this.panelSpanSetOnTester.Controls.Add(this.buttonRestoreTesterSpan);
            this.panelSpanSetOnTester.Location = new System.Drawing.Point(531, 216);
            this.panelSpanSetOnTester.Name = "panelSpanSetOnTester";
            this.panelSpanSetOnTester.Size = new System.Drawing.Size(304, 128);
            this.panelSpanSetOnTester.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSpanSetOnTester.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSpanSetOnTester.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelSpanSetOnTester.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSpanSetOnTester.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelSpanSetOnTester.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelSpanSetOnTester.Style.GradientAngle = 90;
            this.panelSpanSetOnTester.TabIndex = 33;
            // 
            // labelSpanValuesOnTester
            // 
            this.labelSpanValuesOnTester.BackgroundStyle.Class = "";
            this.labelSpanValuesOnTester.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSpanValuesOnTester.Location = new System.Drawing.Point(10, 16);
            this.labelSpanValuesOnTester.Name = "labelSpanValuesOnTester";
            this.labelSpanValuesOnTester.Size = new System.Drawing.Size(284, 32);
            this.labelSpanValuesOnTester.TabIndex = 33;
            this.labelSpanValuesOnTester.Text = "_Span values when tested on Tester: ";
            this.labelSpanValuesOnTester.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelSpanValuesOnTester.WordWrap = true;
            // 
            // labelSpanStartOnTester
            // 
            this.labelSpanStartOnTester.BackgroundStyle.Class = "";
            this.labelSpanStartOnTester.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSpanStartOnTester.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpanStartOnTester.Location = new System.Drawing.Point(43, 34);
            this.labelSpanStartOnTester.Name = "labelSpanStartOnTester";
            this.labelSpanStartOnTester.Size = new System.Drawing.Size(251, 18);
            this.labelSpanStartOnTester.TabIndex = 34;
            this.labelSpanStartOnTester.Text = "Segment Start:    NOT SET";
            this.labelSpanStartOnTester.WordWrap = true;
            // 
            // labelSpanStopOnTester
            // 
            this.labelSpanStopOnTester.BackgroundStyle.Class = "";
            this.labelSpanStopOnTester.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSpanStopOnTester.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpanStopOnTester.Location = new System.Drawing.Point(43, 58);
            this.labelSpanStopOnTester.Name = "labelSpanStopOnTester";
            this.labelSpanStopOnTester.Size = new System.Drawing.Size(251, 18);
            this.labelSpanStopOnTester.TabIndex = 35;
            this.labelSpanStopOnTester.Text = "Segment Stop:    NOT SET";
            this.labelSpanStopOnTester.WordWrap = true;
            // 
            // TraceSegmentDialog
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 468);
            this.ControlBox = false;
            this.Controls.Add(this.panelEx1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TraceSegmentDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Trace Segment";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TraceSegmentDialog_FormClosing);
            this.Load += new System.EventHandler(this.TraceSegmentDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TraceSegmentDialog_HelpRequested);
            this.panelEx1.ResumeLayout(false);
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            this.panelSpanSetOnTester.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonEdit2;
        private DevComponents.DotNetBar.ButtonX buttonEdit1;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.LabelX labelInstructions;
        private DevComponents.DotNetBar.ButtonX buttonClearSegment;
        private DevComponents.DotNetBar.ButtonX buttonNudgeLeft;
        private DevComponents.DotNetBar.ButtonX buttonNudgeRight;
        private DevComponents.DotNetBar.ButtonX buttonClearMarker;
        private DevComponents.DotNetBar.LabelX labelSegmentLength;
        private DevComponents.DotNetBar.LabelX labelSegmentEnd;
        private DevComponents.DotNetBar.LabelX labelSegmentStart;
        private DevComponents.DotNetBar.ButtonX buttonApply;
        private System.Windows.Forms.RadioButton radioButtonSelectEvent;
        private System.Windows.Forms.RadioButton radioButtonEnter;
        private System.Windows.Forms.ComboBox comboBoxEvents;
        private DevComponents.DotNetBar.ButtonX buttonNextEvent;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxLocation;
        private DevComponents.DotNetBar.LabelX labelEntryError;
        private DevComponents.DotNetBar.LabelX labelValidValues;
        private DevComponents.DotNetBar.LabelX labelLine;
        private DevComponents.DotNetBar.PanelEx panelEdit;
        private DevComponents.DotNetBar.ButtonX buttonRestoreTesterSpan;
        private DevComponents.DotNetBar.PanelEx panelSpanSetOnTester;
        private DevComponents.DotNetBar.LabelX labelSpanStopOnTester;
        private DevComponents.DotNetBar.LabelX labelSpanStartOnTester;
        private DevComponents.DotNetBar.LabelX labelSpanValuesOnTester;
    }
}
