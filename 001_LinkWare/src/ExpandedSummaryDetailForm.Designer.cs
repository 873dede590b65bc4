namespace LinkWare
{
    partial class ExpandedSummaryDetailForm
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
            this.gpResult = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lvTests = new System.Windows.Forms.ListView();
            this.hdrTests = new System.Windows.Forms.ColumnHeader();
            this.hdrDetail = new System.Windows.Forms.ColumnHeader();
            this.hdrStatus = new System.Windows.Forms.ColumnHeader();
            this.hdrValue = new System.Windows.Forms.ColumnHeader();
            this.hdrLimit = new System.Windows.Forms.ColumnHeader();
            this.hdrMargin = new System.Windows.Forms.ColumnHeader();
            this.panelEx1.SuspendLayout();
            this.gpResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.gpResult);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(675, 337);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 12;
            // 
            // gpResult
            // 
            this.gpResult.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpResult.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpResult.Controls.Add(this.lvTests);
            this.gpResult.IsShadowEnabled = true;
            this.gpResult.Location = new System.Drawing.Point(3, 12);
            this.gpResult.Name = "gpResult";
            this.gpResult.Size = new System.Drawing.Size(651, 313);
            // 
            // 
            // 
            this.gpResult.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BackgroundStyle;
            this.gpResult.Style.BackColorGradientAngle = 90;
            this.gpResult.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpResult.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpResult.Style.BorderBottomWidth = 1;
            this.gpResult.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpResult.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpResult.Style.BorderLeftWidth = 1;
            this.gpResult.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpResult.Style.BorderRightWidth = 1;
            this.gpResult.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpResult.Style.BorderTopWidth = 1;
            this.gpResult.Style.Class = "";
            this.gpResult.Style.CornerDiameter = 4;
            this.gpResult.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpResult.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpResult.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpResult.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpResult.StyleMouseDown.Class = "";
            this.gpResult.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpResult.StyleMouseOver.Class = "";
            this.gpResult.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpResult.TabIndex = 9;
            // 
            // lvTests
            // 
            this.lvTests.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrTests,
            this.hdrDetail,
            this.hdrStatus,
            this.hdrValue,
            this.hdrLimit,
            this.hdrMargin});
            this.lvTests.FullRowSelect = true;
            this.lvTests.GridLines = true;
            this.lvTests.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTests.HideSelection = false;
            this.lvTests.Location = new System.Drawing.Point(10, 12);
            this.lvTests.Margin = new System.Windows.Forms.Padding(2);
            this.lvTests.MultiSelect = false;
            this.lvTests.Name = "lvTests";
            this.lvTests.ShowItemToolTips = true;
            this.lvTests.Size = new System.Drawing.Size(625, 285);
            this.lvTests.TabIndex = 2;
            this.lvTests.UseCompatibleStateImageBehavior = false;
            this.lvTests.View = System.Windows.Forms.View.Details;
            this.lvTests.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvTests_ColumnWidthChanged);
            this.lvTests.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvTests_ColumnWidthChanging);
            // 
            // hdrTests
            // 
            this.hdrTests.Text = "tests";
            this.hdrTests.Width = 130;
            // 
            // hdrDetail
            // 
            this.hdrDetail.Text = "detail";
            this.hdrDetail.Width = 170;
            // 
            // hdrStatus
            // 
            this.hdrStatus.Text = "status";
            this.hdrStatus.Width = 70;
            // 
            // hdrValue
            // 
            this.hdrValue.Text = "value";
            this.hdrValue.Width = 70;
            // 
            // hdrLimit
            // 
            this.hdrLimit.Text = "limit";
            this.hdrLimit.Width = 70;
            // 
            // hdrMargin
            // 
            this.hdrMargin.Text = "margin";
            this.hdrMargin.Width = 70;
            // 
            // ExpandedSummaryDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 337);
            this.Controls.Add(this.panelEx1);
            this.Name = "ExpandedSummaryDetailForm";
            this.Text = "ExpandedSummaryDetailForm";
            this.Load += new System.EventHandler(this.ExpandedSummaryDetailForm_Load);
            this.panelEx1.ResumeLayout(false);
            this.gpResult.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpResult;
        private System.Windows.Forms.ListView lvTests;
        private System.Windows.Forms.ColumnHeader hdrTests;
        private System.Windows.Forms.ColumnHeader hdrDetail;
        private System.Windows.Forms.ColumnHeader hdrStatus;
        private System.Windows.Forms.ColumnHeader hdrValue;
        private System.Windows.Forms.ColumnHeader hdrLimit;
        private System.Windows.Forms.ColumnHeader hdrMargin;
    }
}
