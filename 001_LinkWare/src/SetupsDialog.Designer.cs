namespace LinkWare
{
	partial class SetupsDialog
	{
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupsDialog));
			this.tree1 = new DevComponents.AdvTree.AdvTree();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.menubar = new DevComponents.DotNetBar.Bar();
			this.mFile = new DevComponents.DotNetBar.ButtonItem();
			this.mNew = new DevComponents.DotNetBar.ButtonItem();
			this.mOpen = new DevComponents.DotNetBar.ButtonItem();
			this.mClose = new DevComponents.DotNetBar.ButtonItem();
			this.mSave = new DevComponents.DotNetBar.ButtonItem();
			this.mSaveAs = new DevComponents.DotNetBar.ButtonItem();
			this.mExit = new DevComponents.DotNetBar.ButtonItem();
			this.mTransfer = new DevComponents.DotNetBar.ButtonItem();
			this.mToTester = new DevComponents.DotNetBar.ButtonItem();
			this.mFromTester = new DevComponents.DotNetBar.ButtonItem();
			this.toolbar = new DevComponents.DotNetBar.Bar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tbNew = new DevComponents.DotNetBar.ButtonItem();
			this.tbOpen = new DevComponents.DotNetBar.ButtonItem();
			this.tbSave = new DevComponents.DotNetBar.ButtonItem();
			this.tbFromTester = new DevComponents.DotNetBar.ButtonItem();
			this.tbToTester = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.tree1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.menubar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolbar)).BeginInit();
			this.SuspendLayout();
			// 
			// tree1
			// 
			this.tree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.tree1.AllowDrop = true;
			this.tree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tree1.BackColor = System.Drawing.SystemColors.Window;
			this.tree1.BackgroundStyle.Class = "TreeBorderKey";
			this.tree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tree1.DragDropEnabled = false;
			this.tree1.DragDropNodeCopyEnabled = false;
			this.tree1.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
			this.tree1.Location = new System.Drawing.Point(0, 54);
			this.tree1.Name = "tree1";
			this.tree1.NodesConnector = this.nodeConnector1;
			this.tree1.NodeStyle = this.elementStyle1;
			this.tree1.PathSeparator = ";";
			this.tree1.Size = new System.Drawing.Size(471, 369);
			this.tree1.Styles.Add(this.elementStyle1);
			this.tree1.TabIndex = 0;
			this.tree1.Text = "tree1";
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.Class = "";
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// menubar
			// 
			this.menubar.AccessibleDescription = "DotNetBar Bar (menubar)";
			this.menubar.AccessibleName = "DotNetBar Bar";
			this.menubar.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.menubar.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			this.menubar.Dock = System.Windows.Forms.DockStyle.Top;
			this.menubar.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.menubar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.mFile,
			this.mTransfer});
			this.menubar.Location = new System.Drawing.Point(0, 0);
			this.menubar.MenuBar = true;
			this.menubar.Name = "menubar";
			this.menubar.Size = new System.Drawing.Size(471, 24);
			this.menubar.Stretch = true;
			this.menubar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.menubar.TabIndex = 1;
			this.menubar.TabStop = false;
			this.menubar.Text = "bar1";
			// 
			// mFile
			// 
			this.mFile.Name = "mFile";
			this.mFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.mNew,
			this.mOpen,
			this.mClose,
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
			// mClose
			// 
			this.mClose.Name = "mClose";
			this.mClose.Text = "close";
			this.mClose.Click += new System.EventHandler(this.mClose_Click);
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
			this.mTransfer.Text = "transfer";
			// 
			// mToTester
			// 
			this.mToTester.Name = "mToTester";
			this.mToTester.Text = "to dtx";
			this.mToTester.Click += new System.EventHandler(this.mToTester_Click);
			// 
			// mFromTester
			// 
			this.mFromTester.Name = "mFromTester";
			this.mFromTester.Text = "from dtx";
			this.mFromTester.Click += new System.EventHandler(this.mFromTester_Click);
			// 
			// toolbar
			// 
			this.toolbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolbar.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.toolbar.Images = this.imageList1;
			this.toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.tbNew,
			this.tbOpen,
			this.tbSave,
			this.tbFromTester,
			this.tbToTester});
			this.toolbar.Location = new System.Drawing.Point(0, 24);
			this.toolbar.Name = "toolbar";
			this.toolbar.Size = new System.Drawing.Size(471, 29);
			this.toolbar.Stretch = true;
			this.toolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.toolbar.TabIndex = 2;
			this.toolbar.TabStop = false;
			this.toolbar.Text = "toolbar";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "new.bmp");
			this.imageList1.Images.SetKeyName(1, "open.bmp");
			this.imageList1.Images.SetKeyName(2, "close.bmp");
			this.imageList1.Images.SetKeyName(3, "save.bmp");
			this.imageList1.Images.SetKeyName(4, "from-dtx.bmp");
			this.imageList1.Images.SetKeyName(5, "to-dtx.bmp");
			this.imageList1.Images.SetKeyName(6, "from-mantis.bmp");
			this.imageList1.Images.SetKeyName(7, "to-mantis.bmp");
			// 
			// tbNew
			// 
			this.tbNew.ImageIndex = 0;
			this.tbNew.Name = "tbNew";
			this.tbNew.Text = "buttonItem1";
			this.tbNew.Click += new System.EventHandler(this.mNew_Click);
			// 
			// tbOpen
			// 
			this.tbOpen.ImageIndex = 1;
			this.tbOpen.Name = "tbOpen";
			this.tbOpen.Text = "open";
			this.tbOpen.Click += new System.EventHandler(this.mOpen_Click);
			// 
			// tbSave
			// 
			this.tbSave.ImageIndex = 3;
			this.tbSave.Name = "tbSave";
			this.tbSave.Text = "save";
			this.tbSave.Click += new System.EventHandler(this.mSave_Click);
			// 
			// tbFromTester
			// 
			this.tbFromTester.BeginGroup = true;
			this.tbFromTester.ImageIndex = 4;
			this.tbFromTester.Name = "tbFromTester";
			this.tbFromTester.Text = "to dtx";
			this.tbFromTester.Click += new System.EventHandler(this.mFromTester_Click);
			// 
			// tbToTester
			// 
			this.tbToTester.ImageIndex = 5;
			this.tbToTester.Name = "tbToTester";
			this.tbToTester.Text = "to dtx";
			this.tbToTester.Click += new System.EventHandler(this.mToTester_Click);
			// 
			// SetupsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(471, 422);
			this.Controls.Add(this.toolbar);
			this.Controls.Add(this.menubar);
			this.Controls.Add(this.tree1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setups";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupsDialog_FormClosing);
			this.Load += new System.EventHandler(this.SetupsDialog_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SetupsDialog_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.tree1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.menubar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolbar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
