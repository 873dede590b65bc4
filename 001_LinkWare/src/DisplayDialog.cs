/*
 * Shows the screen image read from an attached tester in a fixed-size dialog, with save, print,
 * copy, zoom and timed auto-refresh. On load it picks a tester if none was given, reads once
 * through UpdateImage, and closes itself if that read fails. UpdateImage keeps the raw bytes,
 * format and rotation in fields; ImageOut turns them into a bitmap through GetBitmap and resizes
 * the form around it. SetAutoUpdate keeps the timer, both sets of auto-update buttons and the
 * saved DisplayAU setting in step, and closing is refused while a read is under way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Threading;
using TesterInterfaceBase.Communication;
using LinkWareData;
using TesterInterfaceBase;
using TextLib;
using DevComponents.DotNetBar;

namespace LinkWare
{
	public class DisplayDialog : Form
	{
		/// <summary>
		/// Platform of the tester; it is passed to tester selection, named in the error context and
		/// used to choose the help topic.
		/// </summary>
		private ResultPlatform m_tester;
		public ResultPlatform Tester { set { m_tester = value; } }
		private string m_title;
		public string Title	{ set { m_title = value; } }
		/// <summary>
		/// When false, Display_Load hides and disables both zoom controls.
		/// </summary>
		private bool m_hasZoom = false;
		public bool HasZoom { set { m_hasZoom = value; } }
		/// <summary>
		/// Makes zoom halve the image instead of doubling it, and labels the control as zoom out.
		/// </summary>
		private bool m_inverseZoom = false;
		public bool InverseZoom { set { m_inverseZoom = value; } }
		/// <summary>
		/// Current zoom toggle; GetBitmap applies it on every rebuild, so refreshes keep the zoom.
		/// </summary>
		private bool m_zoom = false;
		/// <summary>
		/// Raw image bytes from the last read; GetBitmap decodes them using m_imageFormat and
		/// m_rotate.
		/// </summary>
		private byte[] m_buffer;

		/// <summary>
		/// Either supplied by the caller or created in UpdateImage; disconnected and cleared when
		/// the form closes.
		/// </summary>
		private ITester m_iTester = null;
		public TesterInterfaceBase.Communication.ITester iTester { set { m_iTester = value; } }

		/// <summary>
		/// If null when an update starts, a tester is selected; a failed manual update clears it so
		/// the next refresh selects again.
		/// </summary>
		private TesterConnectInfo m_testerInfo = null;
		public TesterConnectInfo TesterInfo { set { m_testerInfo = value; } }

		/// <summary>
		/// The currently checked menu and toolbar interval items, so SetAutoUpdate can uncheck
		/// them; both must be set before SetAutoUpdate is first called.
		/// </summary>
		private ButtonItem m_lastAu;
		private ButtonItem m_tbLastAu;
		/// <summary>
		/// Values are timer intervals in milliseconds and are what MySettings.DisplayAU stores; 0
		/// means the timer is stopped.
		/// </summary>
		private enum AU
		{ 
			AuOff = 0, Au2 = 2000, Au4 = 4000, Au6 = 6000, Au8 = 8000, Au10 = 10000
		}

		TesterInterfaceBase.Communication.ImageFormat m_imageFormat;
		/// <summary>
		/// Rotation in degrees; GetBitmap rotates only for 90, 180 or 270.
		/// </summary>
		private int m_rotate;
		/// <summary>
		/// True while UpdateImage runs; its DoEvents call can deliver a close request mid-read, so
		/// FormClosing refuses to close while this is set.
		/// </summary>
		private bool m_updating = false;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.ButtonItem mFile;
		private DevComponents.DotNetBar.ButtonItem mSave;
		private DevComponents.DotNetBar.ButtonItem mImage;
		private DevComponents.DotNetBar.ButtonItem mZoom;
		private DevComponents.DotNetBar.ButtonItem mPrint;
		private DevComponents.DotNetBar.ButtonItem mExit;
		private DevComponents.DotNetBar.ButtonItem mRefresh;
		private DevComponents.DotNetBar.ButtonItem mAU;
		private DevComponents.DotNetBar.ButtonItem mAuOff;
		private DevComponents.DotNetBar.ButtonItem mAu2;
		private DevComponents.DotNetBar.ButtonItem mAu4;
		private DevComponents.DotNetBar.ButtonItem mAu6;
		private DevComponents.DotNetBar.ButtonItem mAu8;
		private DevComponents.DotNetBar.ButtonItem mAu10;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private System.Windows.Forms.Timer timer1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private DevComponents.DotNetBar.Bar toolbar1;
		private DevComponents.DotNetBar.ButtonItem tbSave;
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.ButtonItem tbPrint;
		private DevComponents.DotNetBar.ButtonItem tbZoom;
		private DevComponents.DotNetBar.ButtonItem tbRefresh;
		private DevComponents.DotNetBar.ButtonItem tbAutoUpdate;
		private DevComponents.DotNetBar.ButtonItem tbAuOff;
		private DevComponents.DotNetBar.ButtonItem tbAu2;
		private DevComponents.DotNetBar.ButtonItem tbAu4;
		private DevComponents.DotNetBar.ButtonItem tbAu6;
		private DevComponents.DotNetBar.ButtonItem tbAu8;
		private DevComponents.DotNetBar.ButtonItem tbAu10;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem cmCopy;
		private System.Windows.Forms.ToolStripMenuItem cmSave;
		private DevComponents.DotNetBar.ButtonItem mCopy;

		public DisplayDialog()
		{
			m_zoom = false;
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Menu items, toolbar buttons and context items share click handlers, so each command has
		/// one implementation; the toolbar ImageIndex values 0 to 4 follow the key order of
		/// imageList1.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayDialog));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.mFile = new DevComponents.DotNetBar.ButtonItem();
			this.mSave = new DevComponents.DotNetBar.ButtonItem();
			this.mPrint = new DevComponents.DotNetBar.ButtonItem();
			this.mExit = new DevComponents.DotNetBar.ButtonItem();
			this.mImage = new DevComponents.DotNetBar.ButtonItem();
			this.mZoom = new DevComponents.DotNetBar.ButtonItem();
			this.mRefresh = new DevComponents.DotNetBar.ButtonItem();
			this.mAU = new DevComponents.DotNetBar.ButtonItem();
			this.mAuOff = new DevComponents.DotNetBar.ButtonItem();
			this.mAu2 = new DevComponents.DotNetBar.ButtonItem();
			this.mAu4 = new DevComponents.DotNetBar.ButtonItem();
			this.mAu6 = new DevComponents.DotNetBar.ButtonItem();
			this.mAu8 = new DevComponents.DotNetBar.ButtonItem();
			this.mAu10 = new DevComponents.DotNetBar.ButtonItem();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.toolbar1 = new DevComponents.DotNetBar.Bar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tbSave = new DevComponents.DotNetBar.ButtonItem();
			this.tbPrint = new DevComponents.DotNetBar.ButtonItem();
			this.tbZoom = new DevComponents.DotNetBar.ButtonItem();
			this.tbRefresh = new DevComponents.DotNetBar.ButtonItem();
			this.tbAutoUpdate = new DevComponents.DotNetBar.ButtonItem();
			this.tbAuOff = new DevComponents.DotNetBar.ButtonItem();
			this.tbAu2 = new DevComponents.DotNetBar.ButtonItem();
			this.tbAu4 = new DevComponents.DotNetBar.ButtonItem();
			this.tbAu6 = new DevComponents.DotNetBar.ButtonItem();
			this.tbAu8 = new DevComponents.DotNetBar.ButtonItem();
			this.tbAu10 = new DevComponents.DotNetBar.ButtonItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.cmSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mCopy = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.panelEx1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbar1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
			this.pictureBox1.Location = new System.Drawing.Point(12, 40);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(141, 197);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cmCopy,
				this.cmSave});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(101, 48);
			// 
			// cmCopy
			// 
			this.cmCopy.Name = "cmCopy";
			this.cmCopy.Size = new System.Drawing.Size(100, 22);
			this.cmCopy.Text = "copy";
			this.cmCopy.Click += new System.EventHandler(this.mCopy_Click);
			// 
			// bar1
			// 
			this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
			this.bar1.AccessibleName = "DotNetBar Bar";
			this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.mFile,
				this.mImage});
			this.bar1.Location = new System.Drawing.Point(0, 0);
			this.bar1.MenuBar = true;
			this.bar1.Name = "bar1";
			this.bar1.Size = new System.Drawing.Size(271, 24);
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.bar1.TabIndex = 2;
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
			// mImage
			// 
			this.mImage.Name = "mImage";
			this.mImage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.mZoom,
				this.mCopy,
				this.mRefresh,
				this.mAU});
			this.mImage.Text = "mImage";
			// 
			// mZoom
			// 
			this.mZoom.Name = "mZoom";
			this.mZoom.Text = "zoom";
			this.mZoom.Click += new System.EventHandler(this.mZoom_Click);
			// 
			// mRefresh
			// 
			this.mRefresh.AlternateShortCutText = "F5";
			this.mRefresh.Name = "mRefresh";
			this.mRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
			this.mRefresh.Text = "refresh";
			this.mRefresh.Click += new System.EventHandler(this.mRefresh_Click);
			// 
			// mAU
			// 
			this.mAU.Name = "mAU";
			this.mAU.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.mAuOff,
				this.mAu2,
				this.mAu4,
				this.mAu6,
				this.mAu8,
				this.mAu10});
			this.mAU.Text = "auto update";
			// 
			// mAuOff
			// 
			this.mAuOff.Name = "mAuOff";
			this.mAuOff.Text = "off";
			this.mAuOff.Click += new System.EventHandler(this.mAuOff_Click);
			// 
			// mAu2
			// 
			this.mAu2.Name = "mAu2";
			this.mAu2.Text = "2";
			this.mAu2.Click += new System.EventHandler(this.mAu2_Click);
			// 
			// mAu4
			// 
			this.mAu4.Name = "mAu4";
			this.mAu4.Text = "4";
			this.mAu4.Click += new System.EventHandler(this.mAu4_Click);
			// 
			// mAu6
			// 
			this.mAu6.Name = "mAu6";
			this.mAu6.Text = "6";
			this.mAu6.Click += new System.EventHandler(this.mAu6_Click);
			// 
			// mAu8
			// 
			this.mAu8.Name = "mAu8";
			this.mAu8.Text = "8";
			this.mAu8.Click += new System.EventHandler(this.mAu8_Click);
			// 
			// mAu10
			// 
			this.mAu10.Name = "mAu10";
			this.mAu10.Text = "10";
			this.mAu10.Click += new System.EventHandler(this.mAu10_Click);
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.toolbar1);
			this.panelEx1.Controls.Add(this.pictureBox1);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 24);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(271, 308);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 3;
			// 
			// toolbar1
			// 
			this.toolbar1.AccessibleDescription = "bar2 (toolbar1)";
			this.toolbar1.AccessibleName = "bar2";
			this.toolbar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.toolbar1.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(255, 192, 128);
			this.toolbar1.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(255, 140, 0);
			this.toolbar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolbar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.toolbar1.Images = this.imageList1;
			this.toolbar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.tbSave,
				this.tbPrint,
				this.tbZoom,
				this.tbRefresh,
				this.tbAutoUpdate});
			this.toolbar1.Location = new System.Drawing.Point(0, 0);
			this.toolbar1.Name = "toolbar1";
			this.toolbar1.Size = new System.Drawing.Size(271, 29);
			this.toolbar1.Stretch = true;
			this.toolbar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.toolbar1.TabIndex = 4;
			this.toolbar1.TabStop = false;
			this.toolbar1.Text = "bar3";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "save.bmp");
			this.imageList1.Images.SetKeyName(1, "print.bmp");
			this.imageList1.Images.SetKeyName(2, "search.bmp");
			this.imageList1.Images.SetKeyName(3, "update.bmp");
			this.imageList1.Images.SetKeyName(4, "auto-update.bmp");
			// 
			// tbSave
			// 
			this.tbSave.ImageIndex = 0;
			this.tbSave.Name = "tbSave";
			this.tbSave.Text = "save";
			this.tbSave.Click += new System.EventHandler(this.mSave_Click);
			// 
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 1;
			this.tbPrint.Name = "tbPrint";
			this.tbPrint.Text = "print";
			this.tbPrint.Click += new System.EventHandler(this.mPrint_Click);
			// 
			// tbZoom
			// 
			this.tbZoom.ImageIndex = 2;
			this.tbZoom.Name = "tbZoom";
			this.tbZoom.Text = "zoom";
			this.tbZoom.Click += new System.EventHandler(this.mZoom_Click);
			// 
			// tbRefresh
			// 
			this.tbRefresh.BeginGroup = true;
			this.tbRefresh.ImageIndex = 3;
			this.tbRefresh.Name = "tbRefresh";
			this.tbRefresh.Text = "refresh";
			this.tbRefresh.Click += new System.EventHandler(this.mRefresh_Click);
			// 
			// tbAutoUpdate
			// 
			this.tbAutoUpdate.AutoExpandOnClick = true;
			this.tbAutoUpdate.ImageIndex = 4;
			this.tbAutoUpdate.Name = "tbAutoUpdate";
			this.tbAutoUpdate.ShowSubItems = false;
			this.tbAutoUpdate.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.tbAuOff,
				this.tbAu2,
				this.tbAu4,
				this.tbAu6,
				this.tbAu8,
				this.tbAu10});
			this.tbAutoUpdate.Text = "auto update";
			// 
			// tbAuOff
			// 
			this.tbAuOff.Name = "tbAuOff";
			this.tbAuOff.Text = "off";
			this.tbAuOff.Click += new System.EventHandler(this.mAuOff_Click);
			// 
			// tbAu2
			// 
			this.tbAu2.Name = "tbAu2";
			this.tbAu2.Text = "2sec";
			this.tbAu2.Click += new System.EventHandler(this.mAu2_Click);
			// 
			// tbAu4
			// 
			this.tbAu4.Name = "tbAu4";
			this.tbAu4.Text = "4sec";
			this.tbAu4.Click += new System.EventHandler(this.mAu4_Click);
			// 
			// tbAu6
			// 
			this.tbAu6.Name = "tbAu6";
			this.tbAu6.Text = "6sec";
			this.tbAu6.Click += new System.EventHandler(this.mAu6_Click);
			// 
			// tbAu8
			// 
			this.tbAu8.Name = "tbAu8";
			this.tbAu8.Text = "8sec";
			this.tbAu8.Click += new System.EventHandler(this.mAu8_Click);
			// 
			// tbAu10
			// 
			this.tbAu10.Name = "tbAu10";
			this.tbAu10.Text = "10sec";
			this.tbAu10.Click += new System.EventHandler(this.mAu10_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printDialog1
			// 
			this.printDialog1.UseEXDialog = true;
			// 
			// cmSave
			// 
			this.cmSave.Name = "cmSave";
			this.cmSave.Size = new System.Drawing.Size(100, 22);
			this.cmSave.Text = "save";
			this.cmSave.Click += new System.EventHandler(this.cmSave_Click);
			// 
			// mCopy
			// 
			this.mCopy.Name = "mCopy";
			this.mCopy.Text = "copy";
			this.mCopy.Click += new System.EventHandler(this.mCopy_Click);
			// 
			// DisplayDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(271, 332);
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.bar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DisplayDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Display";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DisplayDialog_FormClosing);
			this.Load += new System.EventHandler(this.Display_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DisplayDialog_HelpRequested);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DisplayDialog_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.panelEx1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolbar1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Order matters: labels first, then the saved interval, then the first read, and the timer
		/// is restarted only after that read succeeds.
		/// </summary>
		private void Display_Load(object sender, System.EventArgs e)
		{
			MainForm mf = LinkWareApp.MF;
			if (mf != null)
			{
				mf.Cursor = Cursors.WaitCursor;
			}

			this.Text = m_title;
			mFile.Text = Txt.MFILE;
			tbSave.Tooltip = mSave.Text = cmSave.Text = Txt.MSAVE;
			tbPrint.Tooltip = mPrint.Text = Txt.MPRINT;
			mExit.Text = Txt.MEXIT;
			mImage.Text = Txt.MIMAGE;
			tbZoom.Tooltip = mZoom.Text = Txt.MZOOM_IN;
			if (m_inverseZoom)
			{
				tbZoom.Tooltip = mZoom.Text = Txt.MZOOM_OUT;
			}
			if (m_hasZoom == false)
			{
				mZoom.Enabled = tbZoom.Enabled = false;
				mZoom.Visible = tbZoom.Visible = false;
			}
			tbRefresh.Tooltip = mRefresh.Text = Txt.MREFRESH;
			tbAutoUpdate.Tooltip = mAU.Text = Txt.MA_UPDATE;
			tbAuOff.Text = mAuOff.Text = Txt.OFF;
			tbAu2.Text = mAu2.Text = 2.ToString() + " " + Txt.SECONDS;
			tbAu4.Text = mAu4.Text = 4.ToString() + " " + Txt.SECONDS;
			tbAu6.Text = mAu6.Text = 6.ToString() + " " + Txt.SECONDS;
			tbAu8.Text = mAu8.Text = 8.ToString() + " " + Txt.SECONDS;
			tbAu10.Text = mAu10.Text = 10.ToString() + " " + Txt.SECONDS;
			// Set before the switch because SetAutoUpdate unchecks the previous items.
			m_lastAu = mAuOff;
			m_tbLastAu = tbAuOff;

			// The saved value is in milliseconds, so 6000 selects Au6; any value not in AU falls
			// to off.
			switch (MySettings.DisplayAU)
			{
				case (int)AU.Au10:
				SetAutoUpdate(AU.Au10, mAu10, tbAu10);
				break;

				case (int)AU.Au8:
				SetAutoUpdate(AU.Au8, mAu8, tbAu8);
				break;

				case (int)AU.Au6:
				SetAutoUpdate(AU.Au6, mAu6, tbAu6);
				break;

				case (int)AU.Au4:
				SetAutoUpdate(AU.Au4, mAu4, tbAu4);
				break;

				case (int)AU.Au2:
				SetAutoUpdate(AU.Au2, mAu2, tbAu2);
				break;

				case (int)AU.AuOff:
				default:
				tbAuOff.Checked = mAuOff.Checked = true;
				break;
			}
			// SetAutoUpdate may have started the timer; it is stopped so no tick runs before the
			// first read.
			timer1.Stop();
			cmCopy.Text = mCopy.Text = Txt.MCOPY;

			if (m_testerInfo == null)
			{
				m_testerInfo = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both, false);
			}
			// With no tester info there is no read, success stays false and the dialog closes.
			bool success = m_testerInfo != null ? UpdateImage(true) : false;

			if (mf != null)
			{
				mf.Cursor = Cursors.Default;
			}
			if (success == false)
			{
				Close();
			}
			else
			{
				this.CenterToScreen();
			}
			if (success && tbAutoUpdate.Checked)
			{
				timer1.Start();
			}
		}

		/// <summary>
		/// The timer is stopped before each read so a slow read cannot queue ticks; a failed read
		/// turns auto-update off, which also saves off to the settings.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			bool ok = UpdateImage(false);
			if (ok)
			{
				if (tbAutoUpdate.Checked)
				{
					timer1.Start();					
				}
			}
			else
			{
				SetAutoUpdate(AU.AuOff, mAuOff, tbAuOff);
			}
		}

		/// <summary>
		/// Returns true only when a non-null buffer was read. An initial update skips the wait
		/// cursor and the not-connected message, because Display_Load closes the dialog on failure
		/// instead.
		/// </summary>
		private bool UpdateImage(bool initalUpdate)
		{
			m_updating = true;
			if (!initalUpdate)
			{
				this.Cursor = Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();
			}
			bool success = false;
			using (ErrMgr.StartFunction("Reading image from Tester of Type " + m_tester.ToString(), null))
			{
				if (m_testerInfo == null)
				{
					m_testerInfo = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both, false);
				}

				if (m_testerInfo != null)
				{
					if (m_iTester == null)
					{
						m_iTester = m_testerInfo != null ? TesterManager.ConnectToTester(m_testerInfo) : null;
					}

					if (m_iTester != null)
					{
						ITesterUtility testerUtility = m_iTester.GetTesterUtilities();

						if (testerUtility != null)
						{
							// At most two passes: if the utility reports no connection, the tester
							// is reconnected and checked once more; a null reconnect ends the
							// loop.
							for (int i = 0; (m_iTester != null) && (testerUtility != null) && (i < 2); i++)
							{
								if (testerUtility.IsConnected())
								{
									success = true;
									m_buffer = testerUtility.RetrieveDisplayImage();
									m_imageFormat = testerUtility.DisplayFormat();
									m_rotate = testerUtility.RotateImage();
									// A null buffer stops the timer and reports failure, so
									// timer1_Tick then switches auto-update off.
									if (m_buffer == null)
									{
										timer1.Stop();
										MyMessageBox.Show(Txt.FAIL_TO_READ, LinkWareApp.Name);
										success = false;
										break;
									}
									ImageOut();
									break;
								}
								else
								{
									m_iTester = null;
									m_iTester = (m_testerInfo != null) ? TesterManager.ConnectToTester(m_testerInfo) : null;
									testerUtility = (m_iTester != null) ? m_iTester.GetTesterUtilities() : null;
								}
							}
						}
					}
				}							
							
				// Reached only when connecting produced no tester; clearing m_testerInfo makes the
				// next update select a tester again.
				if ((m_iTester == null) && !initalUpdate)
				{
					timer1.Stop();
					if (m_testerInfo != null)
					{
						MyMessageBox.Show(Txt.NOT_CONNECTED_TO, LinkWareApp.Name);
					}
					m_testerInfo = null;
				}
			}
			this.Cursor = Cursors.Default;
			m_updating = false;
			return success;
		}

		/// <summary>
		/// The new bitmap replaces the old one before the old one is disposed. With the designer
		/// bar heights 24 and 29, a 320×240 image gives a 350-wide, 343-high form (24+29+50+240).
		/// </summary>
		private void ImageOut()
		{
			Bitmap bm = GetBitmap();
			if (bm != null)
			{
				pictureBox1.Width = bm.Width;
				pictureBox1.Height = bm.Height;
				Image img = pictureBox1.Image;
				pictureBox1.Image = bm;
				if (img != null) { img.Dispose(); }
				this.Height = bar1.Height + toolbar1.Height + 50 + pictureBox1.Height;
				this.Width = pictureBox1.Width + 30;
			}
		}

		/// <summary>
		/// Returns null for an empty buffer or an unknown format. Copying the decoded image into a
		/// new Bitmap lets the stream be closed. Rotation comes before zoom: a 240×320 image
		/// rotated 90 becomes 320×240, then 640×480 zoomed in or 160×120 zoomed out; halving uses
		/// integer division, so odd sizes lose a pixel.
		/// </summary>
		private Bitmap GetBitmap()
		{
			Bitmap bm = null;
			if (m_buffer != null && m_buffer.Length != 0)
			{
				MemoryStream ms = new MemoryStream(m_buffer);
				// A format that is neither PPM nor BMP yields null, and ImageOut then keeps the
				// current picture.
				if (m_imageFormat == TesterInterfaceBase.Communication.ImageFormat.PPM)
				{
					PixelMap.PixelMap pixelMap = new PixelMap.PixelMap(ms);
					bm = new Bitmap(pixelMap.BitMap);
					pixelMap.Dispose();
				}
				else if (m_imageFormat == TesterInterfaceBase.Communication.ImageFormat.BMP)
				{
					using (Bitmap streamBitmap = new Bitmap(ms))
					{
						bm = new Bitmap(streamBitmap);
					}
				}
				ms.Close(); ms.Dispose(); ms = null;

				if (bm != null)
				{
					if (m_rotate != 0)
					{
						if (m_rotate == 90)
						{
							bm.RotateFlip(RotateFlipType.Rotate90FlipNone);
						}
						else if (m_rotate == 180)
						{
							bm.RotateFlip(RotateFlipType.Rotate180FlipNone);
						}
						else if (m_rotate == 270)
						{
							bm.RotateFlip(RotateFlipType.Rotate270FlipNone);
						}
					}

					if (m_zoom)
					{
						if (m_inverseZoom)
						{
							bm = new Bitmap(bm, bm.Width / 2, bm.Height / 2);
						}
						else
						{
							bm = new Bitmap(bm, bm.Width * 2, bm.Height * 2);
						}
					}
				}
			}
			return bm;
		}

		/// <summary>
		/// Rebuilds from the stored buffer without reading the tester again, then recenters because
		/// the form size changed.
		/// </summary>
		private void mZoom_Click(object sender, System.EventArgs e)
		{
			m_zoom = !m_zoom;
			ImageOut();
			CenterToScreen();
			tbZoom.Checked =  mZoom.Checked = m_zoom;
		}

		private void mRefresh_Click(object sender, System.EventArgs e)
		{
			UpdateImage(false);
		}

		/// <summary>
		/// The timer is paused so a refresh cannot replace the image while the dialog is open.
		/// FilterIndex is 1-based; 1 or any other unmatched value saves BMP. The displayed image is
		/// saved, so zoom and rotation are included.
		/// </summary>
		private void mSave_Click(object sender, System.EventArgs e)
		{
			timer1.Stop();

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.InitialDirectory = MySettings.SDPath;
			dlg.Filter = "BMP files (*.bmp)|*.bmp|JPEG files (*.jpg)|*.jpg|PNG files (*.png)|*.png|GIF files (*.gif)|*.gif";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				MySettings.SDPath = Path.GetDirectoryName(dlg.FileName);
				System.Drawing.Imaging.ImageFormat fmt = System.Drawing.Imaging.ImageFormat.Bmp;
				if (dlg.FilterIndex == 2)
				{
					fmt = System.Drawing.Imaging.ImageFormat.Jpeg;
				}
				else if (dlg.FilterIndex == 3)
				{
					fmt = System.Drawing.Imaging.ImageFormat.Png;
				}
				else if (dlg.FilterIndex == 4)
				{
					fmt = System.Drawing.Imaging.ImageFormat.Gif;
				}

				Bitmap bm = new Bitmap((Bitmap)pictureBox1.Image);
				if (bm != null)
				{
					bm.Save(dlg.FileName,fmt);
				}
			}
			dlg.Dispose();
			if (tbAutoUpdate.Checked)
			{
				timer1.Start();
			}
		}

		private void cmSave_Click(object sender, EventArgs e)
		{
			// Passes null event args; mSave_Click does not read them.
			mSave_Click(sender, null);
		}

		private delegate void ShowPrintDialog();
		/// <summary>
		/// Also pauses auto-update while the print dialog is open, and restarts it only if it is
		/// still checked.
		/// </summary>
		private void PrintClick()
		{
			timer1.Stop();

			printDialog1.Document = printDocument1;

			if (printDialog1.ShowDialog() == DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;
				printDocument1.PrintController = new StandardPrintController();
				printDocument1.Print();
				this.Cursor = Cursors.Default;
			}
			if (tbAutoUpdate.Checked)
			{
				timer1.Start();
			}
		}

		/// <summary>
		/// Opens the print dialog through BeginInvoke, so it runs on the UI thread after this click
		/// handler has returned.
		/// </summary>
		private void mPrint_Click(object sender, System.EventArgs e)
		{
			ShowPrintDialog d = new ShowPrintDialog(this.PrintClick);
			BeginInvoke(d);
		}

		private void mExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Moves the check marks in both menus to the chosen interval, drives the timer and saves
		/// the choice. For example Au4 sets a 4000 ms interval, while off stops the timer and
		/// unchecks tbAutoUpdate, which other handlers consult before restarting.
		/// </summary>
		private void SetAutoUpdate(AU au, ButtonItem button, ButtonItem tb)
		{
			m_lastAu.Checked = false;
			m_lastAu = button;
			m_lastAu.Checked = true;

			m_tbLastAu.Checked = false;
			m_tbLastAu = tb;
			m_tbLastAu.Checked = true;

			if (au == AU.AuOff)
			{
				timer1.Stop();
				tbAutoUpdate.Checked = false;
			}
			else
			{
				tbAutoUpdate.Checked = true;
				timer1.Interval = (int)au;
				timer1.Start();
			}
			MySettings.DisplayAU = (int)au;
		}

		private void mAuOff_Click(object sender, System.EventArgs e)
		{
			SetAutoUpdate(AU.AuOff, mAuOff, tbAuOff);
		}

		private void mAu2_Click(object sender, System.EventArgs e)
		{
			SetAutoUpdate(AU.Au2, mAu2, tbAu2);
		}

		private void mAu4_Click(object sender, System.EventArgs e)
		{
			SetAutoUpdate(AU.Au4, mAu4, tbAu4);
		}

		private void mAu6_Click(object sender, System.EventArgs e)
		{
			SetAutoUpdate(AU.Au6, mAu6, tbAu6);
		}

		private void mAu8_Click(object sender, System.EventArgs e)
		{
			SetAutoUpdate(AU.Au8, mAu8, tbAu8);
		}

		private void mAu10_Click(object sender, System.EventArgs e)
		{
			SetAutoUpdate(AU.Au10, mAu10, tbAu10);
		}

		/// <summary>
		/// Draws the displayed bitmap at the top-left corner of the margins, at its own width and
		/// height; the page is printed alone.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			float xPos = ev.MarginBounds.Left;
			float yPos = ev.MarginBounds.Top;
			Bitmap bm = (Bitmap)pictureBox1.Image;
			ev.Graphics.DrawImage(bm, xPos, yPos, bm.Width, bm.Height);
		}

		/// <summary>
		/// Each listed platform has its own help topic; any other platform shows no help.
		/// </summary>
		private void DisplayDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			if (m_tester == ResultPlatform.Dtx)
			{
				LwHelp.ShowTopic(LwHelpTopic.DisplayDtx);
			}
			else if (m_tester == ResultPlatform.DspGranite)
			{
				LwHelp.ShowTopic(LwHelpTopic.DisplayDsp);
			}
			else if (m_tester == ResultPlatform.OptiFiber)
			{
				LwHelp.ShowTopic(LwHelpTopic.DisplayOF);
			}
			else if (m_tester == ResultPlatform.Mantis)
			{
				LwHelp.ShowTopic(LwHelpTopic.DisplayMantis);
			}
		}

		/// <summary>
		/// Closing is refused while a read is under way; otherwise the timer stops and the
		/// connection is dropped, including one passed in through iTester.
		/// </summary>
		private void DisplayDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_updating)
			{
				e.Cancel = true;
			}
			else
			{
				timer1.Stop();
				if (m_iTester != null)
				{
					m_iTester.Disconnect();
					m_iTester = null;
				}
			}
		}

		/// <summary>
		/// Pumps messages for about half a second (10 × 50 ms) before putting the image on the
		/// clipboard; does nothing when no image is shown.
		/// </summary>
		private void mCopy_Click(object sender, EventArgs e)
		{
			Image img = pictureBox1.Image;
			if (img != null)
			{
				this.Cursor = Cursors.WaitCursor;
				for (int i = 0; i < 10; i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
				System.Windows.Forms.Clipboard.SetImage(pictureBox1.Image);
				this.Cursor = Cursors.Default;
			}
		}

		private void cmCopy_Click(object sender, EventArgs e)
		{
			mCopy_Click(sender, e);
		}

		/// <summary>
		/// Ctrl+C on the form runs the same copy as the menu items.
		/// </summary>
		private void DisplayDialog_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				mCopy_Click(sender, null);
			}
		}
	}
}
