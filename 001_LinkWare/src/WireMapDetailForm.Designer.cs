namespace LinkWare
{
	partial class WireMapDetailForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.gpMap = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.pbMap = new System.Windows.Forms.PictureBox();
			this.tbMap = new System.Windows.Forms.TextBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.panelEx1.SuspendLayout();
			this.gpMap.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMap)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.gpMap);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(676, 362);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 9;
			// 
			// gpMap
			// 
			this.gpMap.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpMap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpMap.Controls.Add(this.lblInfo);
			this.gpMap.Controls.Add(this.pbMap);
			this.gpMap.Controls.Add(this.tbMap);
			this.gpMap.Controls.Add(this.lblStatus);
			this.gpMap.Location = new System.Drawing.Point(13, 10);
			this.gpMap.Name = "gpMap";
			this.gpMap.Size = new System.Drawing.Size(443, 340);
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
			this.gpMap.StyleMouseDown.Class = "";
			this.gpMap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpMap.StyleMouseOver.Class = "";
			this.gpMap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpMap.TabIndex = 0;
			this.gpMap.Text = "map";
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(125, 7);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(299, 35);
			this.lblInfo.TabIndex = 3;
			// 
			// pbMap
			// 
			this.pbMap.Location = new System.Drawing.Point(14, 45);
			this.pbMap.Name = "pbMap";
			this.pbMap.Size = new System.Drawing.Size(261, 261);
			this.pbMap.TabIndex = 2;
			this.pbMap.TabStop = false;
			// 
			// tbMap
			// 
			this.tbMap.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbMap.Location = new System.Drawing.Point(14, 45);
			this.tbMap.Multiline = true;
			this.tbMap.Name = "tbMap";
			this.tbMap.ReadOnly = true;
			this.tbMap.Size = new System.Drawing.Size(410, 88);
			this.tbMap.TabIndex = 1;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.Location = new System.Drawing.Point(20, 4);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(52, 17);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "status";
			// 
			// WireMapDetailForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(676, 362);
			this.Controls.Add(this.panelEx1);
			this.Name = "WireMapDetailForm";
			this.Text = "WireMapDetailForm";
			this.Load += new System.EventHandler(this.WireMapDetailForm_Load);
			this.panelEx1.ResumeLayout(false);
			this.gpMap.ResumeLayout(false);
			this.gpMap.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMap)).EndInit();
			this.ResumeLayout(false);
		}

		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.Controls.GroupPanel gpMap;
		private System.Windows.Forms.PictureBox pbMap;
		private System.Windows.Forms.TextBox tbMap;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblInfo;
	}
}
