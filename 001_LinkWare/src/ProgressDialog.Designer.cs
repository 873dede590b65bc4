using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LinkWare
{
    partial class ProgressDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;

        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.Controls.GroupPanel gp1;
        private Label lbl2;
        private Label lbl1;
        private DevComponents.DotNetBar.Controls.CircularProgress cp1;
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
            bCancel = new DevComponents.DotNetBar.ButtonX();
            gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            cp1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            lbl2 = new Label();
            lbl1 = new Label();
            label1 = new Label();
            gp1.SuspendLayout();
            SuspendLayout();
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(110, 50);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(95, 26);
            this.bCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "cancel";
            this.bCancel.Click += new EventHandler(bCancel_Click);
            // 
            // gp1
            // 
            this.gp1.CanvasColor = SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp1.Controls.Add(this.cp1);
            this.gp1.Controls.Add(this.bCancel);
            this.gp1.Controls.Add(this.lbl2);
            this.gp1.Controls.Add(this.lbl1);
            this.gp1.Location = new Point(5, 25);
            this.gp1.Name = "gp1";
            this.gp1.Size = new Size(316, 85);
            // 
            // 
            // 
            this.gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.gp1.Style.BackColorGradientAngle = 90;
            this.gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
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
            this.gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gp1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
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
            this.gp1.TabIndex = 3;
            // 
            // cp1
            // 
            this.cp1.BackColor = Color.FromArgb(255, 190, 0);
            // 
            // 
            // 
            this.cp1.BackgroundStyle.Class = "";
            this.cp1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cp1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cp1.Location = new Point(235, 8);
            this.cp1.Name = "cp1";
            this.cp1.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Dot;
            this.cp1.ProgressColor = Color.FromArgb(33, 49, 107);
            this.cp1.ProgressTextVisible = true;
            this.cp1.Size = new Size(62, 63);
            this.cp1.SpokeBorderLight = Color.Gray;
            this.cp1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.cp1.TabIndex = 5;
            // 
            // lbl2
            // 
            this.lbl2.BackColor = Color.Transparent;
            this.lbl2.Location = new Point(7, 22);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new Size(222, 16);
            this.lbl2.TabIndex = 3;
            // 
            // lbl1
            // 
            this.lbl1.BackColor = Color.Transparent;
            this.lbl1.Location = new Point(7, 2);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new Size(222, 16);
            this.lbl1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(51, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(222, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Contoso Instruments LinkWare™ PC";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(327, 115);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gp1);
            this.Cursor = Cursors.Default;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(ProgressDialog_FormClosing);
            this.Load += new EventHandler(ProgressDialog2_Load);
            this.gp1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
