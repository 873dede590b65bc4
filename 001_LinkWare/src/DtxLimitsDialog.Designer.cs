namespace LinkWare
{
    partial class DtxLimitsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton rbCustom;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLimits;
        private System.Windows.Forms.RadioButton rbCables;
        private System.Windows.Forms.RadioButton rbLimit;
        private DevComponents.DotNetBar.ButtonX bRevert;
        private DevComponents.DotNetBar.ButtonX bToDTX;
        private DevComponents.DotNetBar.ButtonX bFromDTX;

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
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.gpLimits = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbCables = new System.Windows.Forms.RadioButton();
            this.rbLimit = new System.Windows.Forms.RadioButton();
            this.bRevert = new DevComponents.DotNetBar.ButtonX();
            this.bToDTX = new DevComponents.DotNetBar.ButtonX();
            this.bFromDTX = new DevComponents.DotNetBar.ButtonX();
            this.gpLimits.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.BackColor = System.Drawing.Color.Transparent;
            this.rbCustom.Location = new System.Drawing.Point(23, 49);
            this.rbCustom.Margin = new System.Windows.Forms.Padding(2);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(84, 17);
            this.rbCustom.TabIndex = 2;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "custom limits";
            this.rbCustom.UseVisualStyleBackColor = false;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // gpLimits
            // 
            this.gpLimits.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLimits.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // 
            // 
            this.gpLimits.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLimits.Style.BackColorGradientAngle = 90;
            this.gpLimits.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLimits.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLimits.Style.BorderBottomWidth = 1;
            this.gpLimits.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLimits.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLimits.Style.BorderLeftWidth = 1;
            this.gpLimits.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLimits.Style.BorderRightWidth = 1;
            this.gpLimits.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLimits.Style.BorderTopWidth = 1;
            this.gpLimits.Style.Class = "";
            this.gpLimits.Style.CornerDiameter = 4;
            this.gpLimits.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLimits.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpLimits.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpLimits.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpLimits.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.gpLimits.StyleMouseOver.Class = "";
            this.gpLimits.Controls.Add(this.rbCustom);
            this.gpLimits.Controls.Add(this.rbCables);
            this.gpLimits.Controls.Add(this.rbLimit);
            this.gpLimits.Location = new System.Drawing.Point(11, 11);
            this.gpLimits.Margin = new System.Windows.Forms.Padding(2);
            this.gpLimits.Name = "gpLimits";
            this.gpLimits.Size = new System.Drawing.Size(332, 82);
            this.gpLimits.TabIndex = 6;
            // 
            // rbCables
            // 
            this.rbCables.AutoSize = true;
            this.rbCables.BackColor = System.Drawing.Color.Transparent;
            this.rbCables.Location = new System.Drawing.Point(23, 27);
            this.rbCables.Margin = new System.Windows.Forms.Padding(2);
            this.rbCables.Name = "rbCables";
            this.rbCables.Size = new System.Drawing.Size(79, 17);
            this.rbCables.TabIndex = 1;
            this.rbCables.TabStop = true;
            this.rbCables.Text = "cable types";
            this.rbCables.UseVisualStyleBackColor = false;
            this.rbCables.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbLimit
            // 
            this.rbLimit.AutoSize = true;
            this.rbLimit.BackColor = System.Drawing.Color.Transparent;
            this.rbLimit.Location = new System.Drawing.Point(23, 5);
            this.rbLimit.Margin = new System.Windows.Forms.Padding(2);
            this.rbLimit.Name = "rbLimit";
            this.rbLimit.Size = new System.Drawing.Size(67, 17);
            this.rbLimit.TabIndex = 0;
            this.rbLimit.TabStop = true;
            this.rbLimit.Text = "test limits";
            this.rbLimit.UseVisualStyleBackColor = false;
            this.rbLimit.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // bRevert
            // 
            this.bRevert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bRevert.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.bRevert.Location = new System.Drawing.Point(105, 155);
            this.bRevert.Margin = new System.Windows.Forms.Padding(2);
            this.bRevert.Name = "bRevert";
            this.bRevert.Size = new System.Drawing.Size(149, 24);
            this.bRevert.TabIndex = 11;
            this.bRevert.Text = "revert";
            this.bRevert.Click += new System.EventHandler(this.bRevert_Click);
            // 
            // bToDTX
            // 
            this.bToDTX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bToDTX.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.bToDTX.Location = new System.Drawing.Point(105, 127);
            this.bToDTX.Margin = new System.Windows.Forms.Padding(2);
            this.bToDTX.Name = "bToDTX";
            this.bToDTX.Size = new System.Drawing.Size(149, 24);
            this.bToDTX.TabIndex = 10;
            this.bToDTX.Text = "to dtx";
            this.bToDTX.Click += new System.EventHandler(this.bToDTX_Click);
            // 
            // bFromDTX
            // 
            this.bFromDTX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bFromDTX.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.bFromDTX.Location = new System.Drawing.Point(105, 99);
            this.bFromDTX.Margin = new System.Windows.Forms.Padding(2);
            this.bFromDTX.Name = "bFromDTX";
            this.bFromDTX.Size = new System.Drawing.Size(149, 24);
            this.bFromDTX.TabIndex = 9;
            this.bFromDTX.Text = "from dtx";
            this.bFromDTX.Click += new System.EventHandler(this.bFromDTX_Click);
            // 
            // DtxLimitsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 185);
            this.Controls.Add(this.bRevert);
            this.Controls.Add(this.gpLimits);
            this.Controls.Add(this.bToDTX);
            this.Controls.Add(this.bFromDTX);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DtxLimitsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DtxLimits";
            this.Load += new System.EventHandler(this.DtxLimits_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DtxLimitsDialog_HelpRequested);
            this.gpLimits.ResumeLayout(false);
            this.gpLimits.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
