namespace LinkWare.DetailDialogs
{
    partial class TelcoPassivePoeDetail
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
            this.gpMap = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lvList = new System.Windows.Forms.ListView();
            this.hd1 = new System.Windows.Forms.ColumnHeader();
            this.hdr2 = new System.Windows.Forms.ColumnHeader();
            this.panelEx1.SuspendLayout();
            this.gpMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.gpMap);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(676, 362);
            this.panelEx1.TabIndex = 9;
            // 
            // gpMap
            // 
            this.gpMap.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpMap.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMap.Style.BackColorGradientAngle = 90;
            this.gpMap.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMap.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMap.Style.BorderBottomWidth = 1;
            this.gpMap.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMap.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMap.Style.BorderLeftWidth = 1;
            this.gpMap.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMap.Style.BorderRightWidth = 1;
            this.gpMap.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMap.Style.BorderTopWidth = 1;
            this.gpMap.Style.Class = "";
            this.gpMap.Style.CornerDiameter = 4;
            this.gpMap.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMap.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMap.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMap.Controls.Add(this.lvList);
            this.gpMap.Location = new System.Drawing.Point(13, 10);
            this.gpMap.Name = "gpMap";
            this.gpMap.Size = new System.Drawing.Size(250, 300);
            this.gpMap.StyleMouseDown.Class = "";
            this.gpMap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMap.StyleMouseOver.Class = "";
            this.gpMap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMap.TabIndex = 0;
            this.gpMap.Text = "";

            // 
            // lvList
            // 
            this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hd1,
            this.hdr2});
            this.lvList.FullRowSelect = true;
            this.lvList.GridLines = false;
            this.lvList.HideSelection = false;
            this.lvList.Location = new System.Drawing.Point(10, 10);
            this.lvList.MultiSelect = false;
            this.lvList.Name = "lvList1";
            this.lvList.ShowItemToolTips = true;
            this.lvList.Size = new System.Drawing.Size(225, 260);
            this.lvList.TabIndex = 35;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;

            // 
            // hd1
            // 
            this.hd1.Text = TextLib.Txt.ARROYO_ITEMS;
            this.hd1.Width = 135;
            // 
            // hdr2
            // 
            this.hdr2.Text = TextLib.Txt.ARROYO_SETTINGS;
            this.hdr2.Width = 85;

            //
            // TelcoPassivePoeDetail
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 402);
            this.Controls.Add(this.panelEx1);
            this.Name = "TelcoPassivePoeDetail";
            this.Text = "TelcoPassivePoeDetail";
            this.Load += new System.EventHandler(this.TelcoPassivePoeDetail_Load);
            this.panelEx1.ResumeLayout(false);
            this.gpMap.ResumeLayout(false);
            this.gpMap.PerformLayout();
            this.ResumeLayout(false);

            #endregion
        }

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpMap;
        private System.Windows.Forms.ListView lvList;
        private System.Windows.Forms.ColumnHeader hd1;
        private System.Windows.Forms.ColumnHeader hdr2;
    }
}
