/*
 * Lets the user pick a tester platform, connect to an attached tester, and then read, write,
 * delete, list and create files on it or lock and unlock its screen. Load restores the saved
 * platform and up to five recent PC and tester paths from MySettings, and closing disconnects and
 * writes those paths back. Connect fills m_testerInfo, m_iTester and m_testerUtil in that order
 * and sets m_connected only when all three are non-null. Each tester action checks m_connected
 * before it touches m_testerUtil. SetButtonState turns m_connected into enabled controls and the
 * title, and SetPaths moves the paths just used to the front of each combo's history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LinkWare;
using TesterInterfaceBase.Communication;
using TesterInterfaceBase;
using DevComponents.DotNetBar;

namespace LinkWare
{
	public class TesterFileTransferDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.ButtonX bDisconnect;
		private DevComponents.DotNetBar.ButtonX bConnect;
		private DevComponents.DotNetBar.Controls.GroupPanel gp1;
		private RadioButton rbMantis;
		private RadioButton rbOptiFiber;
		private RadioButton rbDTX;
		private DevComponents.DotNetBar.ButtonX bUnlock;
		private DevComponents.DotNetBar.ButtonX bLock;
		private Label lblStatus;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private ButtonX bMkdir;
		private ButtonX bDir;
		private ButtonX bDel;
		private ButtonX bWrite;
		private ButtonX bPCpath;
		private ComboBox cbTester;
		private ComboBox cbPC;
		private Label label2;
		private Label label1;
		private ButtonX bRead;

		/// <summary>
		/// Gates every tester call and the enabled state of the controls; it is set only by a fully
		/// successful Connect and cleared by Disconnect.
		/// </summary>
		private bool m_connected = false;
		private TesterInterfaceBase.ResultPlatform m_tester;
		private TesterInterfaceBase.Communication.ITester m_iTester;
		private TesterInterfaceBase.Communication.TesterConnectInfo m_testerInfo;
		private TesterInterfaceBase.Communication.ITesterUtility m_testerUtil;
		private TextBox tb1;

		public TesterFileTransferDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void TesterFileTransferDialog_Load(object sender, EventArgs e)
		{
			// Any stored value other than Dtx or OptiFiber, including one never saved, selects
			// Mantis.
			int n = MySettings.FileUtilTesterType;
			if (n == (int)ResultPlatform.Dtx)
			{
				rbDTX.Checked = true;
			}
			else if (n == (int)ResultPlatform.OptiFiber)
			{
				rbOptiFiber.Checked = true;
			}
			else
			{
				rbMantis.Checked = true;
			}

			for (int i = 0; i < 5; i++)
			{
				// The five path settings must be consecutive Name values, because slot i is read
				// as FileUtilPC1 + i. Empty slots are skipped, so the list may hold fewer than
				// five entries.
				string s = MySettings.GetS(MySettings.Name.FileUtilPC1 + i);
				if (!string.IsNullOrEmpty(s))
				{
					cbPC.Items.Add(s);
				}

				s = MySettings.GetS(MySettings.Name.FileUtilTester1 + i);
				if (!string.IsNullOrEmpty(s))
				{
					cbTester.Items.Add(s);
				}
			}
			// Setting SelectedIndex on an empty list would throw, so the first entry is chosen
			// only when at least one path was loaded.
			if (cbPC.Items.Count > 0)
			{
				cbPC.SelectedIndex = 0;
			}
			if (cbTester.Items.Count > 0)
			{
				cbTester.SelectedIndex = 0;
			}

			SetButtonState();
		}

		private void TesterFileTransferDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Disconnecting first releases the tester link when the window closes while still
			// connected.
			Disconnect();

			// Only the first five items are saved and empty ones are skipped, so a slot past
			// Items.Count keeps its previously saved value.
			for (int i = 0; i < 5; i++)
			{
				if (i < cbPC.Items.Count)
				{
					string s = (string)cbPC.Items[i];
					if (!string.IsNullOrEmpty(s))
					{
						MySettings.SetS(MySettings.Name.FileUtilPC1 + i, s);
					}
				}
				if (i < cbTester.Items.Count)
				{
					string s = (string)cbTester.Items[i];
					if (!string.IsNullOrEmpty(s))
					{
						MySettings.SetS(MySettings.Name.FileUtilTester1 + i, s);
					}
				}
			}
		}

		private void SetButtonState()
		{
			bConnect.Enabled = !m_connected;
			bDisconnect.Enabled = m_connected;
			bLock.Enabled = m_connected;
			bUnlock.Enabled = m_connected;
			// The platform choice is locked while connected, so it cannot change under a live
			// connection.
			rbMantis.Enabled = 
				rbOptiFiber.Enabled = 
				rbDTX.Enabled = !m_connected;
			bRead.Enabled =
				bWrite.Enabled =
				bDel.Enabled =
				bDir.Enabled =
				bMkdir.Enabled =
				cbPC.Enabled =
				cbTester.Enabled =
				bPCpath.Enabled = m_connected;
			lblStatus.Text = m_connected ? "Connected" : "Disconnected";

			string title = "Tester File Utility";
			if (m_connected)
			{
				// m_testerInfo is non-null here, because m_connected becomes true only after
				// Connect obtained it, and Disconnect clears both.
				title += " - " + EnumString.Text(m_tester)
					+ " (s/n: " + m_testerInfo.SerialNumber 
					+ ") (ver: " + m_testerInfo.SoftwareVersion + ")";
			}
			this.Text  = title;
		}

		/// <summary>
		/// Can be called when already disconnected; the tester's Disconnect runs only when
		/// m_connected is set, and the three references are cleared either way.
		/// </summary>
		private void Disconnect()
		{
			if (m_connected)
			{
				m_iTester.Disconnect();
				m_connected = false;
			}
			m_testerUtil = null;
			m_iTester = null;
			m_testerInfo = null;

			OutputInfo("disconnected");
			SetButtonState();
		}

		private void Connect()
		{
			if (m_connected == false)
			{
				// Dtx is the default, and the radio buttons are exclusive, so at most one of the
				// two checks below overrides it.
				m_tester = ResultPlatform.Dtx;
				if (rbOptiFiber.Checked)
				{
					m_tester = ResultPlatform.OptiFiber;
				}
				if (rbMantis.Checked)
				{
					m_tester = ResultPlatform.Mantis;
				}

                // Each step may return null and stops the chain; the platform is saved as the next
                // default only when all three steps succeed.
                m_testerInfo = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both, false);
                if (m_testerInfo != null)
				{
					m_iTester = LinkWareData.TesterManager.ConnectToTester(m_testerInfo);
					if (m_iTester != null)
					{
						m_testerUtil = m_iTester.GetTesterUtilities();
						if (m_testerUtil != null)
						{
							MySettings.FileUtilTesterType = (int)m_tester;
							m_connected = true;
						}
					}
				}
			}
			SetButtonState();
		}

		private void bConnect_Click(object sender, EventArgs e)
		{
			Connect();
		}

		private void bDisconnect_Click(object sender, EventArgs e)
		{
			Disconnect();
		}

		private void bLock_Click(object sender, EventArgs e)
		{
			if (m_connected)
			{
				// The argument selects the action: true locks the tester screen and false unlocks
				// it.
				m_testerUtil.LockScreen(true);
			}
		}

		private void bUnlock_Click(object sender, EventArgs e)
		{
			if (m_connected)
			{
				m_testerUtil.LockScreen(false);
			}
		}

		private void bPCpath_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// The chosen file only replaces the combo text; it enters the history list when
			// SetPaths runs after a tester action.
			dlg.InitialDirectory = cbPC.Text;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				cbPC.Text = dlg.FileName;
			}
		}

		/// <summary>
		/// Builds a most-recent-first history of at most five entries: the current text, then the
		/// old items that differ from it. With items [a,b,c,d,e] and text f, the result is
		/// [f,a,b,c,d]. With text c, it is [c,a,b,d,e]. An empty text is also placed first, but
		/// FormClosing skips empty entries when saving.
		/// </summary>
		private void SetPaths()
		{
			string s = cbPC.Text;
			List<string> list = new List<string>();
			list.Add(s);
			for (int i = 0; i < cbPC.Items.Count && list.Count < 5; i++)
			{
				string item = (string)cbPC.Items[i];
				if (item != s)
				{
					list.Add(item);
				}
			}

			cbPC.Items.Clear();
			for (int i = 0; i < list.Count; i++)
			{
				cbPC.Items.Add(list[i]);
			}

			s = cbTester.Text;
			list = new List<string>();
			list.Add(s);
			for (int i = 0; i < cbTester.Items.Count && list.Count < 5; i++)
			{
				string item = (string)cbTester.Items[i];
				if (item != s)
				{
					list.Add(item);
				}
			}

			cbTester.Items.Clear();
			for (int i = 0; i < list.Count; i++)
			{
				cbTester.Items.Add(list[i]);
			}
		}

		private void SetTesterPath()
		{

		}

		private void bRead_Click(object sender, EventArgs e)
		{
			if (m_connected)
			{
				string pc = cbPC.Text;
				string tf = cbTester.Text;
				if (string.IsNullOrEmpty(pc))
				{
					MyMessageBox.Show("empty PC file path");
					return;
				}
				if (string.IsNullOrEmpty(tf))
				{
					MyMessageBox.Show("empty Tester file path");
					return;
				}

				// Tester paths use '/' separators. A value of n <= 0 rejects a path with no slash
				// or with only a leading one, so "/a.txt" fails while "/dir/a.txt" yields "a.txt".
				int n = tf.LastIndexOf('/');
				string tfn = "";
				if (n <= 0)
				{
					MyMessageBox.Show("invalid Tester file path");
					return;
				}
				tfn = tf.Substring(n + 1);
				if (string.IsNullOrEmpty(tfn))
				{
					MyMessageBox.Show("empty Tester file name");
					return;
				}

				// GetFileName returns an empty name for a path that ends in a separator.
				// GetAttributes clears the name for an existing folder and throws for a missing
				// path, which the catch ignores. In both empty cases, the tester file name is
				// appended, for example folder "C:\data" plus "/x/log.txt" gives
				// "C:\data\log.txt".
				string pcfn = System.IO.Path.GetFileName(pc);
				try
				{
					if ((System.IO.File.GetAttributes(pc) & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
					{
						pcfn = "";
					}
				}
				catch {}
				if (string.IsNullOrEmpty(pcfn))
				{
					if (pc[pc.Length - 1] != '\\')
					{
						pc += "\\";
					}
					pc += tfn;
					cbPC.Text = pc;
				}
				bool b = false;
				try
				{
					// An exception from the transfer is reported the same way as a false result.
					b = m_testerUtil.ReadFileFromTester(tf, pc);
				}
				catch {}
				if (b)
				{
					MyMessageBox.Show("Success!", "Read File");
				}
				else
				{
					MyMessageBox.Show("Failed to read file.");
				}
				// Records the path that was actually used, including an appended file name.
				SetPaths();
			}
		}

		private void bWrite_Click(object sender, EventArgs e)
		{
			if (m_connected)
			{
				string pc = cbPC.Text;
				string tf = cbTester.Text;
				if (string.IsNullOrEmpty(pc))
				{
					MyMessageBox.Show("empty PC file path");
					return;
				}
				if (string.IsNullOrEmpty(tf))
				{
					MyMessageBox.Show("empty Tester file path");
					return;
				}

				// Writing needs a real PC file, so a path naming a folder or ending in a separator
				// is rejected.
				string pcfn = System.IO.Path.GetFileName(pc);
				try
				{
					if ((System.IO.File.GetAttributes(pc) & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
					{
						pcfn = "";
					}
				}
				catch {}
				if (string.IsNullOrEmpty(pcfn))
				{
					MyMessageBox.Show("Invalid PC file name");
					return;
				}
				// A tester path ending in '/' is treated as a folder, and the PC file name is
				// appended, e.g. "/dir/" with "a.txt" gives "/dir/a.txt".
				if (tf[tf.Length -1] == '/')
				{
					tf += pcfn;
					cbTester.Text = tf;
				}
				if (m_testerUtil.WriteFileToTester(pc, tf))
				{
					MyMessageBox.Show("Success!", "Write File");
				}
				else
				{
					MyMessageBox.Show("Failed to write file.");
				}
			}
			SetPaths();
		}

		private void bDel_Click(object sender, EventArgs e)
		{
			if (m_connected)
			{
				string tf = cbTester.Text;

				if (string.IsNullOrEmpty(tf))
				{
					MyMessageBox.Show("empty Tester file path");
					return;
				}
				// A path ending in '/' is refused here, as it is for Mkdir.
				if (tf[tf.Length - 1] == '/')
				{
					MyMessageBox.Show("invalid Tester file path");
					return;
				}
				if (m_testerUtil.DeleteFile(tf))
				{
					MyMessageBox.Show("Success!", "Delete");
				}
				else
				{
					MyMessageBox.Show("Failed to delete.");
				}
			}
			SetPaths();
		}

		private void bDir_Click(object sender, EventArgs e)
		{
			if (m_connected)
			{
				string tf = cbTester.Text;
				if (string.IsNullOrEmpty(tf))
				{
					MyMessageBox.Show("empty Tester file path");
					return;
				}
				string s = "";
				// Each entry becomes one line, with the name left-aligned in 40 columns and the
				// size right-aligned in 10. A null or empty result clears the output box.
				dirEntry[] d = m_testerUtil.Dir(tf);
				if (d != null && d.Length != 0)
				{
					for (int i = 0; i < d.Length; i++)
					{
						s += string.Format("{0,-40}{1,10}\r\n", d[i].name, d[i].fileSize);
					}
				}
				OutputInfo(s);
				SetPaths();
			}
		}

		private void bMkdir_Click(object sender, EventArgs e)
		{
			if (m_connected)
			{
				string tf = cbTester.Text;

				if (string.IsNullOrEmpty(tf))
				{
					MyMessageBox.Show("empty Tester file path");
					return;
				}
				if (tf[tf.Length - 1] == '/')
				{
					MyMessageBox.Show("invalid Tester file path");
					return;
				}
				if (m_testerUtil.Mkdir(tf))
				{
					MyMessageBox.Show("Success!", "Mkdir");
				}
				else
				{
					MyMessageBox.Show("Failed to create folder.");
				}
				SetPaths();
			}
		}

		/// <summary>
		/// Replaces the box content rather than appending to it, then puts the caret at the end and
		/// scrolls there so the last line is visible.
		/// </summary>
		private void OutputInfo(string info)
		{
			tb1.Text = info;
			int pos = tb1.Text.Length;
			tb1.Select(pos, 0);
			tb1.ScrollToCaret();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bDisconnect = new DevComponents.DotNetBar.ButtonX();
			this.bConnect = new DevComponents.DotNetBar.ButtonX();
			this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rbMantis = new System.Windows.Forms.RadioButton();
			this.rbOptiFiber = new System.Windows.Forms.RadioButton();
			this.rbDTX = new System.Windows.Forms.RadioButton();
			this.lblStatus = new System.Windows.Forms.Label();
			this.bLock = new DevComponents.DotNetBar.ButtonX();
			this.bUnlock = new DevComponents.DotNetBar.ButtonX();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.bRead = new DevComponents.DotNetBar.ButtonX();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbPC = new System.Windows.Forms.ComboBox();
			this.cbTester = new System.Windows.Forms.ComboBox();
			this.bPCpath = new DevComponents.DotNetBar.ButtonX();
			this.bWrite = new DevComponents.DotNetBar.ButtonX();
			this.bDel = new DevComponents.DotNetBar.ButtonX();
			this.bDir = new DevComponents.DotNetBar.ButtonX();
			this.bMkdir = new DevComponents.DotNetBar.ButtonX();
			this.tb1 = new System.Windows.Forms.TextBox();
			this.gp1.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bDisconnect
			// 
			this.bDisconnect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bDisconnect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bDisconnect.Location = new System.Drawing.Point(210, 46);
			this.bDisconnect.Name = "bDisconnect";
			this.bDisconnect.Size = new System.Drawing.Size(95, 26);
			this.bDisconnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bDisconnect.TabIndex = 4;
			this.bDisconnect.Text = "Disconnect";
			this.bDisconnect.Click += new System.EventHandler(this.bDisconnect_Click);
			// 
			// bConnect
			// 
			this.bConnect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bConnect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bConnect.Location = new System.Drawing.Point(210, 9);
			this.bConnect.Name = "bConnect";
			this.bConnect.Size = new System.Drawing.Size(95, 26);
			this.bConnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bConnect.TabIndex = 3;
			this.bConnect.Text = "Connect";
			this.bConnect.Click += new System.EventHandler(this.bConnect_Click);
			// 
			// gp1
			// 
			this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
			this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gp1.Controls.Add(this.bUnlock);
			this.gp1.Controls.Add(this.bLock);
			this.gp1.Controls.Add(this.lblStatus);
			this.gp1.Controls.Add(this.rbMantis);
			this.gp1.Controls.Add(this.rbOptiFiber);
			this.gp1.Controls.Add(this.rbDTX);
			this.gp1.Controls.Add(this.bConnect);
			this.gp1.Controls.Add(this.bDisconnect);
			this.gp1.Location = new System.Drawing.Point(12, 12);
			this.gp1.Name = "gp1";
			this.gp1.Size = new System.Drawing.Size(594, 84);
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
			this.gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp1.StyleMouseOver.Class = "";
			this.gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gp1.TabIndex = 6;
			// 
			// rbMantis
			// 
			this.rbMantis.AutoSize = true;
			this.rbMantis.BackColor = System.Drawing.Color.Transparent;
			this.rbMantis.Location = new System.Drawing.Point(19, 55);
			this.rbMantis.Name = "rbMantis";
			this.rbMantis.Size = new System.Drawing.Size(56, 17);
			this.rbMantis.TabIndex = 7;
			this.rbMantis.Text = "Mantis";
			this.rbMantis.UseVisualStyleBackColor = false;
			// 
			// rbOptiFiber
			// 
			this.rbOptiFiber.AutoSize = true;
			this.rbOptiFiber.BackColor = System.Drawing.Color.Transparent;
			this.rbOptiFiber.Location = new System.Drawing.Point(19, 32);
			this.rbOptiFiber.Name = "rbOptiFiber";
			this.rbOptiFiber.Size = new System.Drawing.Size(67, 17);
			this.rbOptiFiber.TabIndex = 6;
			this.rbOptiFiber.Text = "OptiFiber";
			this.rbOptiFiber.UseVisualStyleBackColor = false;
			// 
			// rbDTX
			// 
			this.rbDTX.AutoSize = true;
			this.rbDTX.BackColor = System.Drawing.Color.Transparent;
			this.rbDTX.Checked = true;
			this.rbDTX.Location = new System.Drawing.Point(19, 9);
			this.rbDTX.Name = "rbDTX";
			this.rbDTX.Size = new System.Drawing.Size(47, 17);
			this.rbDTX.TabIndex = 5;
			this.rbDTX.TabStop = true;
			this.rbDTX.Text = "DTX";
			this.rbDTX.UseVisualStyleBackColor = false;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblStatus.Location = new System.Drawing.Point(489, 9);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(79, 13);
			this.lblStatus.TabIndex = 8;
			this.lblStatus.Text = "Not Connected";
			// 
			// bLock
			// 
			this.bLock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bLock.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bLock.Location = new System.Drawing.Point(316, 9);
			this.bLock.Name = "bLock";
			this.bLock.Size = new System.Drawing.Size(95, 26);
			this.bLock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bLock.TabIndex = 9;
			this.bLock.Text = "Lock Screen";
			this.bLock.Click += new System.EventHandler(this.bLock_Click);
			// 
			// bUnlock
			// 
			this.bUnlock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bUnlock.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bUnlock.Location = new System.Drawing.Point(316, 46);
			this.bUnlock.Name = "bUnlock";
			this.bUnlock.Size = new System.Drawing.Size(95, 26);
			this.bUnlock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bUnlock.TabIndex = 10;
			this.bUnlock.Text = "Unlock Screen";
			this.bUnlock.Click += new System.EventHandler(this.bUnlock_Click);
			// 
			// groupPanel1
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.tb1);
			this.groupPanel1.Controls.Add(this.bMkdir);
			this.groupPanel1.Controls.Add(this.bDir);
			this.groupPanel1.Controls.Add(this.bDel);
			this.groupPanel1.Controls.Add(this.bWrite);
			this.groupPanel1.Controls.Add(this.bPCpath);
			this.groupPanel1.Controls.Add(this.cbTester);
			this.groupPanel1.Controls.Add(this.cbPC);
			this.groupPanel1.Controls.Add(this.label2);
			this.groupPanel1.Controls.Add(this.label1);
			this.groupPanel1.Controls.Add(this.bRead);
			this.groupPanel1.Location = new System.Drawing.Point(12, 103);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(594, 262);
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
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.Class = "";
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.TabIndex = 7;
			// 
			// bRead
			// 
			this.bRead.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bRead.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bRead.Location = new System.Drawing.Point(10, 73);
			this.bRead.Name = "bRead";
			this.bRead.Size = new System.Drawing.Size(138, 26);
			this.bRead.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bRead.TabIndex = 4;
			this.bRead.Text = "Read file from Tester";
			this.bRead.Click += new System.EventHandler(this.bRead_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(3, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(121, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "PC filepath:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(3, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(121, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "Tester filepath:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cbPC
			// 
			this.cbPC.FormattingEnabled = true;
			this.cbPC.Location = new System.Drawing.Point(126, 11);
			this.cbPC.Name = "cbPC";
			this.cbPC.Size = new System.Drawing.Size(396, 21);
			this.cbPC.TabIndex = 11;
			// 
			// cbTester
			// 
			this.cbTester.FormattingEnabled = true;
			this.cbTester.Location = new System.Drawing.Point(126, 38);
			this.cbTester.Name = "cbTester";
			this.cbTester.Size = new System.Drawing.Size(396, 21);
			this.cbTester.TabIndex = 12;
			// 
			// bPCpath
			// 
			this.bPCpath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bPCpath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bPCpath.Location = new System.Drawing.Point(528, 11);
			this.bPCpath.Name = "bPCpath";
			this.bPCpath.Size = new System.Drawing.Size(26, 20);
			this.bPCpath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bPCpath.TabIndex = 13;
			this.bPCpath.Text = "...";
			this.bPCpath.Click += new System.EventHandler(this.bPCpath_Click);
			// 
			// bWrite
			// 
			this.bWrite.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bWrite.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bWrite.Location = new System.Drawing.Point(10, 105);
			this.bWrite.Name = "bWrite";
			this.bWrite.Size = new System.Drawing.Size(138, 26);
			this.bWrite.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bWrite.TabIndex = 14;
			this.bWrite.Text = "Write file to Tester";
			this.bWrite.Click += new System.EventHandler(this.bWrite_Click);
			// 
			// bDel
			// 
			this.bDel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bDel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bDel.Location = new System.Drawing.Point(10, 137);
			this.bDel.Name = "bDel";
			this.bDel.Size = new System.Drawing.Size(138, 26);
			this.bDel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bDel.TabIndex = 15;
			this.bDel.Text = "Delete file on Tester";
			this.bDel.Click += new System.EventHandler(this.bDel_Click);
			// 
			// bDir
			// 
			this.bDir.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bDir.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bDir.Location = new System.Drawing.Point(10, 169);
			this.bDir.Name = "bDir";
			this.bDir.Size = new System.Drawing.Size(138, 26);
			this.bDir.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bDir.TabIndex = 16;
			this.bDir.Text = "Dir listing on Tester";
			this.bDir.Click += new System.EventHandler(this.bDir_Click);
			// 
			// bMkdir
			// 
			this.bMkdir.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.bMkdir.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bMkdir.Location = new System.Drawing.Point(10, 201);
			this.bMkdir.Name = "bMkdir";
			this.bMkdir.Size = new System.Drawing.Size(138, 26);
			this.bMkdir.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bMkdir.TabIndex = 17;
			this.bMkdir.Text = "Mkdir on Tester";
			this.bMkdir.Click += new System.EventHandler(this.bMkdir_Click);
			// 
			// tb1
			// 
			this.tb1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb1.Location = new System.Drawing.Point(163, 71);
			this.tb1.Multiline = true;
			this.tb1.Name = "tb1";
			this.tb1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tb1.Size = new System.Drawing.Size(419, 180);
			this.tb1.TabIndex = 18;
			// 
			// TesterFileTransferDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(618, 377);
			this.Controls.Add(this.groupPanel1);
			this.Controls.Add(this.gp1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TesterFileTransferDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tester File Transfer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TesterFileTransferDialog_FormClosing);
			this.Load += new System.EventHandler(this.TesterFileTransferDialog_Load);
			this.gp1.ResumeLayout(false);
			this.gp1.PerformLayout();
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
