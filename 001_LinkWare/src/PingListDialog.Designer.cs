namespace LinkWare
{
	partial class PingListDialog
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PingListDialog));
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.mFile = new DevComponents.DotNetBar.ButtonItem();
			this.mNew = new DevComponents.DotNetBar.ButtonItem();
			this.mOpen = new DevComponents.DotNetBar.ButtonItem();
			this.mSave = new DevComponents.DotNetBar.ButtonItem();
			this.mSaveAs = new DevComponents.DotNetBar.ButtonItem();
			this.mExit = new DevComponents.DotNetBar.ButtonItem();
			this.mTransfer = new DevComponents.DotNetBar.ButtonItem();
			this.mToTester = new DevComponents.DotNetBar.ButtonItem();
			this.mFromTester = new DevComponents.DotNetBar.ButtonItem();
			this.bar2 = new DevComponents.DotNetBar.Bar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tbNew = new DevComponents.DotNetBar.ButtonItem();
			this.tbOpen = new DevComponents.DotNetBar.ButtonItem();
			this.tbSave = new DevComponents.DotNetBar.ButtonItem();
			this.tbFromTester = new DevComponents.DotNetBar.ButtonItem();
			this.tbToTester = new DevComponents.DotNetBar.ButtonItem();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lv1 = new System.Windows.Forms.ListView();
			this.hdrIP = new System.Windows.Forms.ColumnHeader();
			this.hdrName = new System.Windows.Forms.ColumnHeader();
			this.bAdd = new DevComponents.DotNetBar.ButtonX();
			this.bEdit = new DevComponents.DotNetBar.ButtonX();
			this.bDelete = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
			this.groupPanel1.SuspendLayout();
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
			this.mFile,
			this.mTransfer});
			this.bar1.Location = new System.Drawing.Point(0, 0);
			this.bar1.MenuBar = true;
			this.bar1.Name = "bar1";
			this.bar1.Size = new System.Drawing.Size(521, 24);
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
			this.mNew,
			this.mOpen,
			this.mSave,
			this.mSaveAs,
			this.mExit});
			this.mFile.Text = "file";
			// 
			// mNew
			// 
			this.mNew.Name = "mNew";
			this.mNew.Text = "new";
			this.mNew.Click += new System.EventHandler(this.mNew_Click);
			// 
			// mOpen
			// 
			this.mOpen.Name = "mOpen";
			this.mOpen.Text = "open";
			this.mOpen.Click += new System.EventHandler(this.mOpen_Click);
			// 
			// mSave
			// 
			this.mSave.BeginGroup = true;
			this.mSave.Name = "mSave";
			this.mSave.Text = "save";
			this.mSave.Click += new System.EventHandler(this.mSave_Click);
			// 
			// mSaveAs
			// 
			this.mSaveAs.Name = "mSaveAs";
			this.mSaveAs.Text = "save as";
			this.mSaveAs.Click += new System.EventHandler(this.mSaveAs_Click);
			// 
			// mExit
			// 
			this.mExit.BeginGroup = true;
			this.mExit.Name = "mExit";
			this.mExit.Text = "exit";
			this.mExit.Click += new System.EventHandler(this.mExit_Click);
			// 
			// mTransfer
			// 
			this.mTransfer.Name = "mTransfer";
			this.mTransfer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.mToTester,
			this.mFromTester});
			this.mTransfer.Text = "transfer list";
			// 
			// mToTester
			// 
			this.mToTester.Name = "mToTester";
			this.mToTester.Text = "to tester";
			this.mToTester.Click += new System.EventHandler(this.mToTester_Click);
			// 
			// mFromTester
			// 
			this.mFromTester.Name = "mFromTester";
			this.mFromTester.Text = "from tester";
			this.mFromTester.Click += new System.EventHandler(this.mFromTester_Click);
			// 
			// bar2
			// 
			this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar2.Images = this.imageList1;
			this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.tbNew,
			this.tbOpen,
			this.tbSave,
			this.tbFromTester,
			this.tbToTester});
			this.bar2.Location = new System.Drawing.Point(0, 24);
			this.bar2.Name = "bar2";
			this.bar2.Size = new System.Drawing.Size(521, 29);
			this.bar2.Stretch = true;
			this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar2.TabIndex = 1;
			this.bar2.TabStop = false;
			this.bar2.Text = "bar2";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "new.bmp");
			this.imageList1.Images.SetKeyName(1, "open.bmp");
			this.imageList1.Images.SetKeyName(2, "save.bmp");
			this.imageList1.Images.SetKeyName(3, "from-dtx.bmp");
			this.imageList1.Images.SetKeyName(4, "to-dtx.bmp");
			// 
			// tbNew
			// 
			this.tbNew.ImageIndex = 0;
			this.tbNew.Name = "tbNew";
			this.tbNew.Text = "buttonItem4";
			this.tbNew.Click += new System.EventHandler(this.mNew_Click);
			// 
			// tbOpen
			// 
			this.tbOpen.ImageIndex = 1;
			this.tbOpen.Name = "tbOpen";
			this.tbOpen.Text = "buttonItem1";
			this.tbOpen.Click += new System.EventHandler(this.mOpen_Click);
			// 
			// tbSave
			// 
			this.tbSave.ImageIndex = 2;
			this.tbSave.Name = "tbSave";
			this.tbSave.Text = "buttonItem1";
			this.tbSave.Click += new System.EventHandler(this.mSave_Click);
			// 
			// tbFromTester
			// 
			this.tbFromTester.BeginGroup = true;
			this.tbFromTester.ImageIndex = 3;
			this.tbFromTester.Name = "tbFromTester";
			this.tbFromTester.Text = "buttonItem1";
			this.tbFromTester.Click += new System.EventHandler(this.mFromTester_Click);
			// 
			// tbToTester
			// 
			this.tbToTester.ImageIndex = 4;
			this.tbToTester.Name = "tbToTester";
			this.tbToTester.Text = "buttonItem2";
			this.tbToTester.Click += new System.EventHandler(this.mToTester_Click);
			// 
			// groupPanel1
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.lv1);
			this.groupPanel1.Location = new System.Drawing.Point(7, 59);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(508, 251);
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
			this.groupPanel1.StyleMouseOver.Class = "";
			this.groupPanel1.TabIndex = 2;
			// 
			// lv1
			// 
			this.lv1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.hdrIP,
			this.hdrName});
			this.lv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lv1.FullRowSelect = true;
			this.lv1.HideSelection = false;
			this.lv1.Location = new System.Drawing.Point(5, 7);
			this.lv1.MultiSelect = false;
			this.lv1.Name = "lv1";
			this.lv1.Size = new System.Drawing.Size(491, 232);
			this.lv1.TabIndex = 0;
			this.lv1.UseCompatibleStateImageBehavior = false;
			this.lv1.View = System.Windows.Forms.View.Details;
			this.lv1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lv1_MouseDoubleClick);
			this.lv1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lv1_KeyUp);
			// 
			// hdrIP
			// 
			this.hdrIP.Text = "ip address";
			this.hdrIP.Width = 180;
			// 
			// hdrName
			// 
			this.hdrName.Text = "ip name";
			this.hdrName.Width = 279;
			// 
			// bAdd
			// 
			this.bAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bAdd.Location = new System.Drawing.Point(30, 316);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(94, 25);
			this.bAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bAdd.TabIndex = 3;
			this.bAdd.Text = "add";
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// bEdit
			// 
			this.bEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bEdit.Location = new System.Drawing.Point(214, 316);
			this.bEdit.Name = "bEdit";
			this.bEdit.Size = new System.Drawing.Size(94, 25);
			this.bEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bEdit.TabIndex = 4;
			this.bEdit.Text = "edit";
			this.bEdit.Click += new System.EventHandler(this.bEdit_Click);
			// 
			// bDelete
			// 
			this.bDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bDelete.Location = new System.Drawing.Point(393, 316);
			this.bDelete.Name = "bDelete";
			this.bDelete.Size = new System.Drawing.Size(94, 25);
			this.bDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bDelete.TabIndex = 5;
			this.bDelete.Text = "delete";
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// PingListDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(521, 347);
			this.Controls.Add(this.bDelete);
			this.Controls.Add(this.bEdit);
			this.Controls.Add(this.bAdd);
			this.Controls.Add(this.groupPanel1);
			this.Controls.Add(this.bar2);
			this.Controls.Add(this.bar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PingListDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PingListDialog";
			this.Load += new System.EventHandler(this.PingListDialog_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PingListDialog_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
			this.groupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.ButtonItem mFile;
		private DevComponents.DotNetBar.ButtonItem mNew;
		private DevComponents.DotNetBar.ButtonItem mOpen;
		private DevComponents.DotNetBar.ButtonItem mSave;
		private DevComponents.DotNetBar.ButtonItem mSaveAs;
		private DevComponents.DotNetBar.ButtonItem mExit;
		private DevComponents.DotNetBar.ButtonItem mTransfer;
		private DevComponents.DotNetBar.ButtonItem mToTester;
		private DevComponents.DotNetBar.ButtonItem mFromTester;
		private DevComponents.DotNetBar.Bar bar2;
		private DevComponents.DotNetBar.ButtonItem tbNew;
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.ButtonItem tbOpen;
		private DevComponents.DotNetBar.ButtonItem tbSave;
		private DevComponents.DotNetBar.ButtonItem tbFromTester;
		private DevComponents.DotNetBar.ButtonItem tbToTester;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private DevComponents.DotNetBar.ButtonX bAdd;
		private DevComponents.DotNetBar.ButtonX bEdit;
		private DevComponents.DotNetBar.ButtonX bDelete;
		private System.Windows.Forms.ListView lv1;
		private System.Windows.Forms.ColumnHeader hdrIP;
		private System.Windows.Forms.ColumnHeader hdrName;
	}
}
