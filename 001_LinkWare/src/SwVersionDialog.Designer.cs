namespace LinkWare
{
	partial class SwVersionDialog
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.ButtonItem mFile;
		private DevComponents.DotNetBar.ButtonItem mSave;
		private DevComponents.DotNetBar.ButtonItem mPrint;
		private DevComponents.DotNetBar.ButtonItem mExit;
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.Bar bar2;
		private DevComponents.DotNetBar.ButtonItem tbSave;
		private DevComponents.DotNetBar.ButtonItem tbPrint;
		private DevComponents.DotNetBar.Controls.GroupPanel gp1;
		private System.Windows.Forms.TextBox tb1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintDialog printDialog1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwVersionDialog));
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.mFile = new DevComponents.DotNetBar.ButtonItem();
			this.mSave = new DevComponents.DotNetBar.ButtonItem();
			this.mPrint = new DevComponents.DotNetBar.ButtonItem();
			this.mExit = new DevComponents.DotNetBar.ButtonItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.bar2 = new DevComponents.DotNetBar.Bar();
			this.tbSave = new DevComponents.DotNetBar.ButtonItem();
			this.tbPrint = new DevComponents.DotNetBar.ButtonItem();
			this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.tb1 = new System.Windows.Forms.TextBox();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
			this.gp1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bar1
			// 
			this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
			this.bar1.AccessibleName = "DotNetBar Bar";
			this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.bar1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.mFile});
			this.bar1.Location = new System.Drawing.Point(0, 0);
			this.bar1.MenuBar = true;
			this.bar1.Name = "bar1";
			this.bar1.Size = new System.Drawing.Size(601, 24);
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar1.TabIndex = 0;
			this.bar1.TabStop = false;
			this.bar1.Text = "bar1";
			// 
			// mFile
			// 
			this.mFile.Name = "mFile";
			this.mFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.mSave,
			this.mPrint,
			this.mExit});
			this.mFile.Text = "file";
			// 
			// mSave
			// 
			this.mSave.Name = "mSave";
			this.mSave.Text = "save";
			this.mSave.Click += new System.EventHandler(this.mSave_Click);
			// 
			// mPrint
			// 
			this.mPrint.Name = "mPrint";
			this.mPrint.Text = "print";
			this.mPrint.Click += new System.EventHandler(this.mPrint_Click);
			// 
			// mExit
			// 
			this.mExit.BeginGroup = true;
			this.mExit.Name = "mExit";
			this.mExit.Text = "exit";
			this.mExit.Click += new System.EventHandler(this.mExit_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "save.bmp");
			this.imageList1.Images.SetKeyName(1, "print.bmp");
			// 
			// bar2
			// 
			this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar2.Images = this.imageList1;
			this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.tbSave,
			this.tbPrint});
			this.bar2.Location = new System.Drawing.Point(0, 24);
			this.bar2.Name = "bar2";
			this.bar2.Size = new System.Drawing.Size(601, 29);
			this.bar2.Stretch = true;
			this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar2.TabIndex = 1;
			this.bar2.TabStop = false;
			this.bar2.Text = "bar2";
			// 
			// tbSave
			// 
			this.tbSave.ImageIndex = 0;
			this.tbSave.Name = "tbSave";
			this.tbSave.Text = "tb save";
			this.tbSave.Click += new System.EventHandler(this.mSave_Click);
			// 
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 1;
			this.tbPrint.Name = "tbPrint";
			this.tbPrint.Text = "print";
			this.tbPrint.Click += new System.EventHandler(this.mPrint_Click);
			// 
			// gp1
			// 
			this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
			this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gp1.Controls.Add(this.tb1);
			this.gp1.Location = new System.Drawing.Point(5, 58);
			this.gp1.Name = "gp1";
			this.gp1.Size = new System.Drawing.Size(591, 402);
			this.gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gp1.Style.BackColorGradientAngle = 90;
			this.gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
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
			this.gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gp1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gp1.StyleMouseDown.Class = "";
			this.gp1.StyleMouseOver.Class = "";
			this.gp1.TabIndex = 2;
			this.gp1.TabStop = true;
			// 
			// tb1
			// 
			this.tb1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb1.Location = new System.Drawing.Point(4, 3);
			this.tb1.Multiline = true;
			this.tb1.Name = "tb1";
			this.tb1.ReadOnly = true;
			this.tb1.Size = new System.Drawing.Size(577, 390);
			this.tb1.TabIndex = 0;
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printDialog1
			// 
			this.printDialog1.UseEXDialog = true;
			// 
			// SwVersionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(601, 465);
			this.Controls.Add(this.gp1);
			this.Controls.Add(this.bar2);
			this.Controls.Add(this.bar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SwVersionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "software version";
			this.Load += new System.EventHandler(this.SwVersionDialog_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SwVersionDialog_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
			this.gp1.ResumeLayout(false);
			this.gp1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
