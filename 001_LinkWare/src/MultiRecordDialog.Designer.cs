namespace LinkWare
{
    partial class MultiRecordDialog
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
            this.tbCableType = new System.Windows.Forms.TextBox();
            this.tbOutletLocation = new System.Windows.Forms.TextBox();
            this.tbOutletType = new System.Windows.Forms.TextBox();
            this.tbOutletId = new System.Windows.Forms.TextBox();
            this.tbFaceplateConfig = new System.Windows.Forms.TextBox();
            this.tbOperator = new System.Windows.Forms.TextBox();
            this.tbLinks = new System.Windows.Forms.TextBox();
            this.tbPathway = new System.Windows.Forms.TextBox();
            this.rbHorz = new System.Windows.Forms.RadioButton();
            this.rbBackbone = new System.Windows.Forms.RadioButton();
            this.gpProp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbType = new System.Windows.Forms.CheckBox();
            this.cbFiberEnd2 = new System.Windows.Forms.CheckBox();
            this.cbFiberEnd1 = new System.Windows.Forms.CheckBox();
            this.tbFiberEnd2 = new System.Windows.Forms.TextBox();
            this.tbFiberEnd1 = new System.Windows.Forms.TextBox();
            this.cbPathway = new System.Windows.Forms.CheckBox();
            this.cbLinks = new System.Windows.Forms.CheckBox();
            this.cbFaceplateConfig = new System.Windows.Forms.CheckBox();
            this.cbOutletId = new System.Windows.Forms.CheckBox();
            this.cbOutletType = new System.Windows.Forms.CheckBox();
            this.cbOutletLocation = new System.Windows.Forms.CheckBox();
            this.cbCableType = new System.Windows.Forms.CheckBox();
            this.cbOperator = new System.Windows.Forms.CheckBox();
            this.bOK = new DevComponents.DotNetBar.ButtonX();
            this.bCancel = new DevComponents.DotNetBar.ButtonX();
            this.cbLength = new System.Windows.Forms.CheckBox();
            this.tbLength = new System.Windows.Forms.TextBox();
            this.gpProp.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbCableType
            // 
            this.tbCableType.Location = new System.Drawing.Point(159, 72);
            this.tbCableType.Margin = new System.Windows.Forms.Padding(2);
            this.tbCableType.Name = "tbCableType";
            this.tbCableType.Size = new System.Drawing.Size(255, 20);
            this.tbCableType.TabIndex = 6;
            this.tbCableType.TextChanged += new System.EventHandler(this.tbCableType_TextChanged);
            // 
            // tbOutletLocation
            // 
            this.tbOutletLocation.Location = new System.Drawing.Point(159, 95);
            this.tbOutletLocation.Margin = new System.Windows.Forms.Padding(2);
            this.tbOutletLocation.Name = "tbOutletLocation";
            this.tbOutletLocation.Size = new System.Drawing.Size(255, 20);
            this.tbOutletLocation.TabIndex = 8;
            // 
            // tbOutletType
            // 
            this.tbOutletType.Location = new System.Drawing.Point(159, 118);
            this.tbOutletType.Margin = new System.Windows.Forms.Padding(2);
            this.tbOutletType.Name = "tbOutletType";
            this.tbOutletType.Size = new System.Drawing.Size(255, 20);
            this.tbOutletType.TabIndex = 10;
            // 
            // tbOutletId
            // 
            this.tbOutletId.Location = new System.Drawing.Point(159, 141);
            this.tbOutletId.Margin = new System.Windows.Forms.Padding(2);
            this.tbOutletId.Name = "tbOutletId";
            this.tbOutletId.Size = new System.Drawing.Size(255, 20);
            this.tbOutletId.TabIndex = 12;
            // 
            // tbFaceplateConfig
            // 
            this.tbFaceplateConfig.Location = new System.Drawing.Point(159, 164);
            this.tbFaceplateConfig.Margin = new System.Windows.Forms.Padding(2);
            this.tbFaceplateConfig.Name = "tbFaceplateConfig";
            this.tbFaceplateConfig.Size = new System.Drawing.Size(255, 20);
            this.tbFaceplateConfig.TabIndex = 14;
            // 
            // tbOperator
            // 
            this.tbOperator.Location = new System.Drawing.Point(159, 49);
            this.tbOperator.Margin = new System.Windows.Forms.Padding(2);
            this.tbOperator.Name = "tbOperator";
            this.tbOperator.Size = new System.Drawing.Size(255, 20);
            this.tbOperator.TabIndex = 4;
            this.tbOperator.TextChanged += new System.EventHandler(this.tbOperator_TextChanged);
            // 
            // tbLinks
            // 
            this.tbLinks.Location = new System.Drawing.Point(159, 187);
            this.tbLinks.Margin = new System.Windows.Forms.Padding(2);
            this.tbLinks.Name = "tbLinks";
            this.tbLinks.Size = new System.Drawing.Size(255, 20);
            this.tbLinks.TabIndex = 16;
            // 
            // tbPathway
            // 
            this.tbPathway.Location = new System.Drawing.Point(159, 210);
            this.tbPathway.Margin = new System.Windows.Forms.Padding(2);
            this.tbPathway.Name = "tbPathway";
            this.tbPathway.Size = new System.Drawing.Size(255, 20);
            this.tbPathway.TabIndex = 18;
            // 
            // rbHorz
            // 
            this.rbHorz.AutoSize = true;
            this.rbHorz.BackColor = System.Drawing.Color.Transparent;
            this.rbHorz.Location = new System.Drawing.Point(12, 22);
            this.rbHorz.Margin = new System.Windows.Forms.Padding(2);
            this.rbHorz.Name = "rbHorz";
            this.rbHorz.Size = new System.Drawing.Size(88, 17);
            this.rbHorz.TabIndex = 1;
            this.rbHorz.TabStop = true;
            this.rbHorz.Text = "horizontal rec";
            this.rbHorz.UseVisualStyleBackColor = false;
            this.rbHorz.CheckedChanged += new System.EventHandler(this.rbHorz_CheckedChanged);
            // 
            // rbBackbone
            // 
            this.rbBackbone.AutoSize = true;
            this.rbBackbone.BackColor = System.Drawing.Color.Transparent;
            this.rbBackbone.Location = new System.Drawing.Point(216, 22);
            this.rbBackbone.Margin = new System.Windows.Forms.Padding(2);
            this.rbBackbone.Name = "rbBackbone";
            this.rbBackbone.Size = new System.Drawing.Size(77, 17);
            this.rbBackbone.TabIndex = 2;
            this.rbBackbone.TabStop = true;
            this.rbBackbone.Text = "vertical rec";
            this.rbBackbone.UseVisualStyleBackColor = false;
            this.rbBackbone.CheckedChanged += new System.EventHandler(this.rbBackbone_CheckedChanged);
            // 
            // gpProp
            // 
            this.gpProp.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpProp.Controls.Add(this.tbLength);
            this.gpProp.Controls.Add(this.cbLength);
            this.gpProp.Controls.Add(this.cbType);
            this.gpProp.Controls.Add(this.cbFiberEnd2);
            this.gpProp.Controls.Add(this.cbFiberEnd1);
            this.gpProp.Controls.Add(this.tbFiberEnd2);
            this.gpProp.Controls.Add(this.tbFiberEnd1);
            this.gpProp.Controls.Add(this.cbPathway);
            this.gpProp.Controls.Add(this.cbLinks);
            this.gpProp.Controls.Add(this.cbFaceplateConfig);
            this.gpProp.Controls.Add(this.cbOutletId);
            this.gpProp.Controls.Add(this.cbOutletType);
            this.gpProp.Controls.Add(this.cbOutletLocation);
            this.gpProp.Controls.Add(this.cbCableType);
            this.gpProp.Controls.Add(this.cbOperator);
            this.gpProp.Controls.Add(this.rbBackbone);
            this.gpProp.Controls.Add(this.rbHorz);
            this.gpProp.Controls.Add(this.tbPathway);
            this.gpProp.Controls.Add(this.tbLinks);
            this.gpProp.Controls.Add(this.tbOperator);
            this.gpProp.Controls.Add(this.tbFaceplateConfig);
            this.gpProp.Controls.Add(this.tbOutletId);
            this.gpProp.Controls.Add(this.tbOutletType);
            this.gpProp.Controls.Add(this.tbOutletLocation);
            this.gpProp.Controls.Add(this.tbCableType);
            this.gpProp.Location = new System.Drawing.Point(7, 7);
            this.gpProp.Margin = new System.Windows.Forms.Padding(2);
            this.gpProp.Name = "gpProp";
            this.gpProp.Size = new System.Drawing.Size(424, 315);
            // 
            // 
            // 
            this.gpProp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProp.Style.BackColorGradientAngle = 90;
            this.gpProp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProp.Style.BorderBottomWidth = 1;
            this.gpProp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProp.Style.BorderLeftWidth = 1;
            this.gpProp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProp.Style.BorderRightWidth = 1;
            this.gpProp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProp.Style.BorderTopWidth = 1;
            this.gpProp.Style.Class = "";
            this.gpProp.Style.CornerDiameter = 4;
            this.gpProp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpProp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpProp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpProp.StyleMouseDown.Class = "";
            this.gpProp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpProp.StyleMouseOver.Class = "";
            this.gpProp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProp.TabIndex = 2;
            // 
            // cbType
            // 
            this.cbType.BackColor = System.Drawing.Color.Transparent;
            this.cbType.Location = new System.Drawing.Point(2, 3);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(72, 18);
            this.cbType.TabIndex = 0;
            this.cbType.Text = "type";
            this.cbType.UseVisualStyleBackColor = false;
            this.cbType.CheckedChanged += new System.EventHandler(this.cbType_CheckedChanged);
            // 
            // cbFiberEnd2
            // 
            this.cbFiberEnd2.BackColor = System.Drawing.Color.Transparent;
            this.cbFiberEnd2.Location = new System.Drawing.Point(3, 257);
            this.cbFiberEnd2.Name = "cbFiberEnd2";
            this.cbFiberEnd2.Size = new System.Drawing.Size(151, 18);
            this.cbFiberEnd2.TabIndex = 21;
            this.cbFiberEnd2.Text = "fiber end2";
            this.cbFiberEnd2.UseVisualStyleBackColor = false;
            this.cbFiberEnd2.CheckedChanged += new System.EventHandler(this.cbFiberEnd2_CheckedChanged);
            // 
            // cbFiberEnd1
            // 
            this.cbFiberEnd1.BackColor = System.Drawing.Color.Transparent;
            this.cbFiberEnd1.Location = new System.Drawing.Point(3, 234);
            this.cbFiberEnd1.Name = "cbFiberEnd1";
            this.cbFiberEnd1.Size = new System.Drawing.Size(151, 18);
            this.cbFiberEnd1.TabIndex = 19;
            this.cbFiberEnd1.Text = "fiber end1";
            this.cbFiberEnd1.UseVisualStyleBackColor = false;
            this.cbFiberEnd1.CheckedChanged += new System.EventHandler(this.cbFiberEnd1_CheckedChanged);
            // 
            // tbFiberEnd2
            // 
            this.tbFiberEnd2.Location = new System.Drawing.Point(159, 256);
            this.tbFiberEnd2.Margin = new System.Windows.Forms.Padding(2);
            this.tbFiberEnd2.Name = "tbFiberEnd2";
            this.tbFiberEnd2.Size = new System.Drawing.Size(255, 20);
            this.tbFiberEnd2.TabIndex = 22;
            // 
            // tbFiberEnd1
            // 
            this.tbFiberEnd1.Location = new System.Drawing.Point(159, 233);
            this.tbFiberEnd1.Margin = new System.Windows.Forms.Padding(2);
            this.tbFiberEnd1.Name = "tbFiberEnd1";
            this.tbFiberEnd1.Size = new System.Drawing.Size(255, 20);
            this.tbFiberEnd1.TabIndex = 20;
            // 
            // cbPathway
            // 
            this.cbPathway.BackColor = System.Drawing.Color.Transparent;
            this.cbPathway.Location = new System.Drawing.Point(3, 211);
            this.cbPathway.Name = "cbPathway";
            this.cbPathway.Size = new System.Drawing.Size(151, 18);
            this.cbPathway.TabIndex = 17;
            this.cbPathway.Text = "pathway at outlet";
            this.cbPathway.UseVisualStyleBackColor = false;
            this.cbPathway.CheckedChanged += new System.EventHandler(this.cbPathway_CheckedChanged);
            // 
            // cbLinks
            // 
            this.cbLinks.BackColor = System.Drawing.Color.Transparent;
            this.cbLinks.Location = new System.Drawing.Point(3, 188);
            this.cbLinks.Name = "cbLinks";
            this.cbLinks.Size = new System.Drawing.Size(151, 18);
            this.cbLinks.TabIndex = 15;
            this.cbLinks.Text = "links at outlet";
            this.cbLinks.UseVisualStyleBackColor = false;
            this.cbLinks.CheckedChanged += new System.EventHandler(this.cbLinks_CheckedChanged);
            // 
            // cbFaceplateConfig
            // 
            this.cbFaceplateConfig.BackColor = System.Drawing.Color.Transparent;
            this.cbFaceplateConfig.Location = new System.Drawing.Point(3, 165);
            this.cbFaceplateConfig.Name = "cbFaceplateConfig";
            this.cbFaceplateConfig.Size = new System.Drawing.Size(151, 18);
            this.cbFaceplateConfig.TabIndex = 13;
            this.cbFaceplateConfig.Text = "faceplate config";
            this.cbFaceplateConfig.UseVisualStyleBackColor = false;
            this.cbFaceplateConfig.CheckedChanged += new System.EventHandler(this.cbFaceplateConfig_CheckedChanged);
            // 
            // cbOutletId
            // 
            this.cbOutletId.BackColor = System.Drawing.Color.Transparent;
            this.cbOutletId.Location = new System.Drawing.Point(3, 142);
            this.cbOutletId.Name = "cbOutletId";
            this.cbOutletId.Size = new System.Drawing.Size(151, 18);
            this.cbOutletId.TabIndex = 11;
            this.cbOutletId.Text = "outlet id";
            this.cbOutletId.UseVisualStyleBackColor = false;
            this.cbOutletId.CheckedChanged += new System.EventHandler(this.cbOutletId_CheckedChanged);
            // 
            // cbOutletType
            // 
            this.cbOutletType.BackColor = System.Drawing.Color.Transparent;
            this.cbOutletType.Location = new System.Drawing.Point(3, 119);
            this.cbOutletType.Name = "cbOutletType";
            this.cbOutletType.Size = new System.Drawing.Size(151, 18);
            this.cbOutletType.TabIndex = 9;
            this.cbOutletType.Text = "outlet type";
            this.cbOutletType.UseVisualStyleBackColor = false;
            this.cbOutletType.CheckedChanged += new System.EventHandler(this.cbOutletType_CheckedChanged);
            // 
            // cbOutletLocation
            // 
            this.cbOutletLocation.BackColor = System.Drawing.Color.Transparent;
            this.cbOutletLocation.Location = new System.Drawing.Point(3, 96);
            this.cbOutletLocation.Name = "cbOutletLocation";
            this.cbOutletLocation.Size = new System.Drawing.Size(151, 18);
            this.cbOutletLocation.TabIndex = 7;
            this.cbOutletLocation.Text = "outlet location";
            this.cbOutletLocation.UseVisualStyleBackColor = false;
            this.cbOutletLocation.CheckedChanged += new System.EventHandler(this.cbOutletLocation_CheckedChanged);
            // 
            // cbCableType
            // 
            this.cbCableType.BackColor = System.Drawing.Color.Transparent;
            this.cbCableType.Location = new System.Drawing.Point(3, 73);
            this.cbCableType.Name = "cbCableType";
            this.cbCableType.Size = new System.Drawing.Size(151, 18);
            this.cbCableType.TabIndex = 5;
            this.cbCableType.Text = "cable type";
            this.cbCableType.UseVisualStyleBackColor = false;
            this.cbCableType.CheckedChanged += new System.EventHandler(this.cbCableType_CheckedChanged);
            // 
            // cbOperator
            // 
            this.cbOperator.BackColor = System.Drawing.Color.Transparent;
            this.cbOperator.Location = new System.Drawing.Point(3, 51);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(151, 18);
            this.cbOperator.TabIndex = 3;
            this.cbOperator.Text = "operator";
            this.cbOperator.UseVisualStyleBackColor = false;
            this.cbOperator.CheckedChanged += new System.EventHandler(this.cbOperator_CheckedChanged);
            // 
            // bOK
            // 
            this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(96, 326);
            this.bOK.Margin = new System.Windows.Forms.Padding(2);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(86, 24);
            this.bOK.TabIndex = 0;
            this.bOK.Text = "ok";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(250, 326);
            this.bCancel.Margin = new System.Windows.Forms.Padding(2);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(86, 24);
            this.bCancel.TabIndex = 1;
            this.bCancel.Text = "cancel";
            // 
            // cbLength
            // 
            this.cbLength.BackColor = System.Drawing.Color.Transparent;
            this.cbLength.Location = new System.Drawing.Point(3, 280);
            this.cbLength.Name = "cbLength";
            this.cbLength.Size = new System.Drawing.Size(151, 18);
            this.cbLength.TabIndex = 23;
            this.cbLength.Text = "length (m)";
            this.cbLength.UseVisualStyleBackColor = false;
            this.cbLength.CheckedChanged += new System.EventHandler(this.cbLength_CheckedChanged);
            // 
            // tbLength
            // 
            this.tbLength.Location = new System.Drawing.Point(159, 279);
            this.tbLength.Margin = new System.Windows.Forms.Padding(2);
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(255, 20);
            this.tbLength.TabIndex = 24;
            // 
            // MultiRecordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 356);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.gpProp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiRecordDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MultiRecordDialog";
            this.Load += new System.EventHandler(this.MultiRecordDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MultiRecordDialog_HelpRequested);
            this.gpProp.ResumeLayout(false);
            this.gpProp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TextBox tbCableType;
        private System.Windows.Forms.TextBox tbOutletLocation;
        private System.Windows.Forms.TextBox tbOutletType;
        private System.Windows.Forms.TextBox tbOutletId;
        private System.Windows.Forms.TextBox tbFaceplateConfig;
        private System.Windows.Forms.TextBox tbOperator;
        private System.Windows.Forms.TextBox tbLinks;
        private System.Windows.Forms.TextBox tbPathway;
        private System.Windows.Forms.RadioButton rbHorz;
        private System.Windows.Forms.RadioButton rbBackbone;
        private DevComponents.DotNetBar.Controls.GroupPanel gpProp;
        private System.Windows.Forms.CheckBox cbOperator;
        private System.Windows.Forms.CheckBox cbFaceplateConfig;
        private System.Windows.Forms.CheckBox cbOutletId;
        private System.Windows.Forms.CheckBox cbOutletType;
        private System.Windows.Forms.CheckBox cbOutletLocation;
        private System.Windows.Forms.CheckBox cbCableType;
        private System.Windows.Forms.CheckBox cbPathway;
        private System.Windows.Forms.CheckBox cbLinks;
        private DevComponents.DotNetBar.ButtonX bOK;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private System.Windows.Forms.CheckBox cbFiberEnd2;
        private System.Windows.Forms.CheckBox cbFiberEnd1;
        private System.Windows.Forms.TextBox tbFiberEnd2;
        private System.Windows.Forms.TextBox tbFiberEnd1;
        private System.Windows.Forms.CheckBox cbType;
        private System.Windows.Forms.TextBox tbLength;
        private System.Windows.Forms.CheckBox cbLength;
    }
}
