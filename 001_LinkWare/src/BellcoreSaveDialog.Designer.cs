using System;
using System.Windows.Forms;
using System.Drawing;

namespace LinkWare
{
    partial class BellcoreSaveDialog
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.ButtonX bOK;
        private DevComponents.DotNetBar.Controls.GroupPanel gp1;
        private Label lblPath;
        private TextBox tbPath;
        private Label lblWL2;
        private TextBox tbWl2;
        private CheckBox cbWl2;
        private Label lblWL1;
        private TextBox tbWl1;
        private CheckBox cbWl1;
        private DevComponents.DotNetBar.ButtonX bPath;
        private Label lblWL3;
        private TextBox tbWl3;
        private CheckBox cbWl3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            bCancel = new DevComponents.DotNetBar.ButtonX();
            bOK = new DevComponents.DotNetBar.ButtonX();
            gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            bPath = new DevComponents.DotNetBar.ButtonX();
            lblWL2 = new System.Windows.Forms.Label();
            tbWl2 = new System.Windows.Forms.TextBox();
            cbWl2 = new System.Windows.Forms.CheckBox();
            lblWL1 = new System.Windows.Forms.Label();
            tbWl1 = new System.Windows.Forms.TextBox();
            cbWl1 = new System.Windows.Forms.CheckBox();
            lblPath = new System.Windows.Forms.Label();
            tbPath = new System.Windows.Forms.TextBox();
            lblWL3 = new System.Windows.Forms.Label();
            tbWl3 = new System.Windows.Forms.TextBox();
            cbWl3 = new System.Windows.Forms.CheckBox();
            gp1.SuspendLayout();
            SuspendLayout();
            // 
            // bCancel
            // 
            bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point(291, 255);
            bCancel.Name = "bCancel";
            bCancel.Size = new System.Drawing.Size(95, 26);
            bCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bCancel.TabIndex = 5;
            bCancel.Text = "cancel";
            // 
            // bOK
            // 
            bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            bOK.Location = new System.Drawing.Point(72, 255);
            bOK.Name = "bOK";
            bOK.Size = new System.Drawing.Size(95, 26);
            bOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bOK.TabIndex = 4;
            bOK.Text = "ok";
            bOK.Click += bOK_Click;
            // 
            // gp1
            // 
            gp1.CanvasColor = System.Drawing.SystemColors.Control;
            gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // 
            // 
            gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gp1.Style.BackColorGradientAngle = 90;
            gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gp1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gp1.Style.BorderBottomWidth = 1;
            gp1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gp1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gp1.Style.BorderLeftWidth = 1;
            gp1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gp1.Style.BorderRightWidth = 1;
            gp1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gp1.Style.BorderTopWidth = 1;
            gp1.Style.Class = "";
            gp1.Style.CornerDiameter = 4;
            gp1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gp1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gp1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gp1.StyleMouseDown.Class = "";
            gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gp1.StyleMouseOver.Class = "";
            gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gp1.Controls.Add(lblWL3);
            gp1.Controls.Add(tbWl3);
            gp1.Controls.Add(cbWl3);
            gp1.Controls.Add(bPath);
            gp1.Controls.Add(lblWL2);
            gp1.Controls.Add(tbWl2);
            gp1.Controls.Add(cbWl2);
            gp1.Controls.Add(lblWL1);
            gp1.Controls.Add(tbWl1);
            gp1.Controls.Add(cbWl1);
            gp1.Controls.Add(lblPath);
            gp1.Controls.Add(tbPath);
            gp1.Location = new System.Drawing.Point(8, 8);
            gp1.Name = "gp1";
            gp1.Size = new System.Drawing.Size(439, 239);
            gp1.TabIndex = 3;
            // 
            // bPath
            // 
            bPath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            bPath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            bPath.Location = new System.Drawing.Point(401, 34);
            bPath.Name = "bPath";
            bPath.Size = new System.Drawing.Size(25, 23);
            bPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bPath.TabIndex = 9;
            bPath.Text = "...";
            bPath.Click += bPath_Click;
            // 
            // lblWL2
            // 
            lblWL2.BackColor = System.Drawing.Color.Transparent;
            lblWL2.Location = new System.Drawing.Point(244, 150);
            lblWL2.Name = "lblWL2";
            lblWL2.Size = new System.Drawing.Size(91, 17);
            lblWL2.TabIndex = 8;
            lblWL2.Text = ".sor";
            // 
            // tbWl2
            // 
            tbWl2.Location = new System.Drawing.Point(11, 147);
            tbWl2.Name = "tbWl2";
            tbWl2.Size = new System.Drawing.Size(231, 20);
            tbWl2.TabIndex = 7;
            // 
            // cbWl2
            // 
            cbWl2.BackColor = System.Drawing.Color.Transparent;
            cbWl2.Location = new System.Drawing.Point(9, 126);
            cbWl2.Name = "cbWl2";
            cbWl2.Size = new System.Drawing.Size(410, 21);
            cbWl2.TabIndex = 6;
            cbWl2.Text = "save wl2 data to the following file";
            cbWl2.UseVisualStyleBackColor = false;
            cbWl2.CheckedChanged += cbWl2_CheckedChanged;
            // 
            // lblWL1
            // 
            lblWL1.BackColor = System.Drawing.Color.Transparent;
            lblWL1.Location = new System.Drawing.Point(243, 94);
            lblWL1.Name = "lblWL1";
            lblWL1.Size = new System.Drawing.Size(91, 17);
            lblWL1.TabIndex = 5;
            lblWL1.Text = ".sor";
            // 
            // tbWl1
            // 
            tbWl1.Location = new System.Drawing.Point(10, 91);
            tbWl1.Name = "tbWl1";
            tbWl1.Size = new System.Drawing.Size(231, 20);
            tbWl1.TabIndex = 4;
            // 
            // cbWl1
            // 
            cbWl1.BackColor = System.Drawing.Color.Transparent;
            cbWl1.Location = new System.Drawing.Point(8, 70);
            cbWl1.Name = "cbWl1";
            cbWl1.Size = new System.Drawing.Size(410, 21);
            cbWl1.TabIndex = 3;
            cbWl1.Text = "save wl1 data to the following file";
            cbWl1.UseVisualStyleBackColor = false;
            cbWl1.CheckedChanged += cbWl1_CheckedChanged;
            // 
            // lblPath
            // 
            lblPath.BackColor = System.Drawing.Color.Transparent;
            lblPath.Location = new System.Drawing.Point(7, 13);
            lblPath.Name = "lblPath";
            lblPath.Size = new System.Drawing.Size(388, 20);
            lblPath.TabIndex = 2;
            lblPath.Text = "file path";
            // 
            // tbPath
            // 
            tbPath.Location = new System.Drawing.Point(10, 36);
            tbPath.Name = "tbPath";
            tbPath.Size = new System.Drawing.Size(385, 20);
            tbPath.TabIndex = 1;
            //
            // lblWL3
            // 
            lblWL3.BackColor = System.Drawing.Color.Transparent;
            lblWL3.Location = new System.Drawing.Point(245, 206);
            lblWL3.Name = "lblWL3";
            lblWL3.Size = new System.Drawing.Size(91, 17);
            lblWL3.TabIndex = 12;
            lblWL3.Text = ".sor";
            // 
            // tbWl3
            // 
            tbWl3.Location = new System.Drawing.Point(12, 203);
            tbWl3.Name = "tbWl3";
            tbWl3.Size = new System.Drawing.Size(231, 20);
            tbWl3.TabIndex = 11;
            // 
            // cbWl3
            // 
            cbWl3.BackColor = System.Drawing.Color.Transparent;
            cbWl3.Location = new System.Drawing.Point(10, 182);
            cbWl3.Name = "cbWl3";
            cbWl3.Size = new System.Drawing.Size(410, 21);
            cbWl3.TabIndex = 10;
            cbWl3.Text = "save wl3 data to the following file";
            cbWl3.UseVisualStyleBackColor = false;
            cbWl3.CheckedChanged += cbWl3_CheckedChanged;
            // 
            // BellcoreSaveDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(455, 287);
            Controls.Add(bCancel);
            Controls.Add(bOK);
            Controls.Add(gp1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BellcoreSaveDialog";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "BellcoreSaveDialog";
            Load += new EventHandler(this.BellcoreSaveDialog_Load);
            gp1.ResumeLayout(false);
            gp1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
