/*
 * Edits a list of IP address and name pairs for a tester, loads and saves it as .ping files, and
 * sends it to or reads it from an attached tester. The list view is the only store of the entries:
 * GetList turns its rows into IpItem records and WriteList does the reverse, while the tester
 * setups pack and unpack those records to the byte form used in files and transfers. m_saved
 * tracks unsaved edits; each edit clears it and calls CheckState, and CheckSave runs before any
 * action that replaces the list. Tester and both transfer strings must be set before the dialog is
 * shown, because Load reads them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Net;

using DevComponents.DotNetBar;

using LinkWareData;

using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

using TextLib;

namespace LinkWare
{
	public partial class PingListDialog : Form
	{
		/// <summary>
		/// Chooses the setups that give the entry limits and the pack and unpack format; it is only
		/// written here.
		/// </summary>
		private ResultPlatform m_tester;
		private TesterSetups m_setups;
		private int m_maxChars, m_maxIps;
		private string m_validChars;
		private string m_filePath;
		private bool m_saved;
		private string m_toTesterString, m_fromTesterString;

		private string m_lastAddr, m_lastName;
		
		#region span-req
		public ResultPlatform Tester
		{
			set { m_tester = value; }
		}

		public string ToTesterString
		{
			set { m_toTesterString = value; }
		}

		public string FromTesterString
		{
			set { m_fromTesterString = value; }
		}
		#endregion

		public PingListDialog()
		{
			InitializeComponent();
		}

		// methodes
		#region private-methodes
		private void PingListDialog_Load(object sender, EventArgs e)
		{
			// get tester setups
			m_setups = TesterManager.GetTesterSetups(m_tester);
			// No setups, or a limit of zero entries, means the tester has no ping list, so the
			// dialog closes before any state is set.
			if (m_setups == null || m_setups.GetIpListMaxIps() == 0)
			{
				Close();
				return;
			}

			m_maxChars = m_setups.GetIpListMaxChars();
			m_maxIps = m_setups.GetIpListMaxIps();
			m_validChars = m_setups.GetIpListValidChars();

			// set text
			bAdd.Text = Txt.ADD;
			bDelete.Text = Txt.DELETE;
			bEdit.Text = Txt.MEDIT;
			mFile.Text = Txt.MFILE;
			mNew.Text = tbNew.Tooltip = Txt.MNEW;
			mOpen.Text = tbOpen.Tooltip = Txt.MOPEN_DOTS;
			mSave.Text = tbSave.Tooltip = Txt.MSAVE;
			mSaveAs.Text = Txt.MSAVE_AS;
			mExit.Text = Txt.MEXIT;
			mTransfer.Text = Txt.TRANS_LIST;
			// These menu texts come from the caller through the setters, not from Txt.
			mToTester.Text = tbToTester.Tooltip = m_toTesterString;
			mFromTester.Text = tbFromTester.Tooltip = m_fromTesterString;
			hdrName.Text = Txt.IP_NAME;
			hdrIP.Text = Txt.IP_ADDR;

			m_lastAddr = "0.0.0.0";
			m_lastName = "";
			m_saved = true;
			CheckState();
			SetTitle();
		}

		private void CheckState()
		{
			// Example: with m_maxIps 3 and three rows, full is true and Add is disabled, while
			// Edit and Delete stay enabled.
			bool full = (lv1.Items.Count >= m_maxIps);
			bool hasItems = (lv1.Items.Count > 0);

			// Save needs both unsaved edits and at least one row; Save As only needs rows.
			mSave.Enabled = tbSave.Enabled = !m_saved && hasItems;
			mSaveAs.Enabled = hasItems;
			tbToTester.Enabled = hasItems;
			bEdit.Enabled = hasItems;
			bDelete.Enabled = hasItems;

			bAdd.Enabled = !full;
		}

		private void SetTitle()
		{
			Text = Txt.PING_LIST + " - ";
			if (String.IsNullOrEmpty(m_filePath))
			{
				Text += Txt.UNTITLED;
				return;
			}
			else
			{
				Text += Path.GetFileName(m_filePath);
			}
		}

		/// <summary>
		/// Returns true when the caller may go on and replace the list: nothing unsaved, the user
		/// chose No, or the save succeeded. It returns false on Cancel or a failed save, which
		/// stops the caller.
		/// </summary>
		private bool CheckSave()
		{
			if (!m_saved)
			{
				// empty untitled lists aren't saved
				if (lv1.Items.Count == 0 && String.IsNullOrEmpty(m_filePath))
				{
					m_saved = true;
					return true;
				}

				string name = Txt.UNTITLED;
				if (!String.IsNullOrEmpty(m_filePath))
				{
					name = Path.GetFileName(m_filePath);
				}

				DialogResult r;
				r = MyMessageBox.Show(Txt.SAVE_ASK + "\r\n'" + name + "' ?",
					LinkWareApp.Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if (r == DialogResult.Cancel)
				{
					return false;
				}
				else if (r == DialogResult.Yes)
				{
					return FileSave();
				}
			}
			return true;
		}

		/// <summary>
		/// Saves to the current file, or asks for a name when the list has never been saved.
		/// </summary>
		private bool FileSave()
		{
			if (!String.IsNullOrEmpty(m_filePath))
			{
				return Save();
			}
			
			// no filepath - goto save dialog
			return SaveDlg();
		}

		private bool SaveDlg()
		{
			// save dialog
			if (lv1.Items.Count > 0)
			{
				SaveFileDialog sd = new SaveFileDialog();
				sd.InitialDirectory = MySettings.PingPath;
				sd.Filter = "Ping List files (*.ping)|*.ping";
				
				if (sd.ShowDialog() == DialogResult.OK)
				{
					// Remembers the chosen folder so the next save dialog opens there.
					MySettings.PingPath = Path.GetDirectoryName(sd.FileName);
					m_filePath = sd.FileName;
					return Save();
				}
				sd.Dispose();
			}
			return false;
		}

		private bool Save()
		{
			if (lv1.Items.Count > 0 && !String.IsNullOrEmpty(m_filePath))
			{
				bool rc = false;
				FileStream stream = null;
				try
				{
					// The old file is removed first, so a failure after this point leaves no file
					// behind.
					if (File.Exists(m_filePath))
						File.Delete(m_filePath);

					stream = new FileStream(m_filePath, FileMode.Create, FileAccess.Write);
					if (stream != null)
					{
						List<IpItem> ipList = GetList();
						if (ipList != null && ipList.Count > 0)
						{
							byte[] buf = m_setups.PackIpList(ipList);
							if (buf != null && buf.Length > 0)
							{
								stream.Write(buf, 0, buf.Length);
							}
						}
						stream.Close();
						stream.Dispose();
						// rc is set only once the stream is open and written; write errors are
						// handled by the catch below instead.
						rc = true;
					}
				}
				catch
				{
					if (stream != null)
					{
						stream.Close();
						stream.Dispose();
					}
					MyMessageBox.Show(Txt.FAIL_WRITE);
					return false;
				}

				if (rc)
				{
					// Marking the list saved and calling CheckState disables Save until the next
					// edit.
					m_saved = true;
					SetTitle();
					CheckState();
					return true;
				}

				MyMessageBox.Show(Txt.FAIL_TO_SAVE);
			}
			return false;
		}

		private void WriteList(List<IpItem> ipList)
		{
			lv1.Items.Clear();
			
			if (ipList != null && ipList.Count > 0)
			{
				foreach (IpItem ipi in ipList)
				{
					string ip = String.Format("{0}.{1}.{2}.{3}",
						(ipi.ipAddr >> 24) & 0xff, (ipi.ipAddr >> 16) & 0xff, 
						(ipi.ipAddr >> 8) & 0xff, ipi.ipAddr & 0xff);

					ListViewItem lvi = lv1.Items.Add(ip);
					if (lvi != null)
					{
						lvi.SubItems.Add(ipi.ipName);
					}
				}
			}
		}

		/// <summary>
		/// Returns null, not an empty list, when the view has no rows; callers check for both. Rows
		/// with an empty address or name are skipped.
		/// </summary>
		private List<IpItem> GetList()
		{
			if (lv1.Items.Count > 0)
			{
				List<IpItem> ipList = new List<IpItem>();
				for (int i = 0; i < lv1.Items.Count; i++)
				{
					string ip = lv1.Items[i].Text;
					string name = lv1.Items[i].SubItems[1].Text;

					if (!String.IsNullOrEmpty(ip) && !String.IsNullOrEmpty(name))
					{
						int n = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(IPAddress.Parse(ip).GetAddressBytes(), 0));
						IpItem ipi = new IpItem();
						ipi.ipName = name;
						ipi.ipAddr = (uint)n;
						ipList.Add(ipi);
					}
				}
				return ipList;
			}
			return null;
		}
		#endregion

		// events
		#region private-events
		// FILE
		#region
		private void mOpen_Click(object sender, EventArgs e)
		{
			if (CheckSave())
			{
				// The list and file path are cleared before the dialog, so cancelling or an
				// unreadable file leaves an empty untitled list.
				lv1.Items.Clear();
				m_filePath = "";

				// open dialog
				OpenFileDialog od = new OpenFileDialog();
				od.InitialDirectory = MySettings.IdsPath;
				od.Filter = "Ping List files (*.ping)|*.ping";
				if (od.ShowDialog() == DialogResult.OK)
				{
					MySettings.IdsPath = Path.GetDirectoryName(od.FileName);

					bool readOk = false;
					byte[] buf = null;
					FileStream stream = null;
					try
					{
						stream = new FileStream(od.FileName, FileMode.Open, FileAccess.Read);
						if (stream != null && stream.Length > 0)
						{
							buf = new byte[stream.Length];
							// Read errors are swallowed; buf stays null and the list stays empty.
							stream.Read(buf, 0, (int)stream.Length);
						}
					}
					catch
					{
					}

					if (stream != null)
					{
						stream.Close();
						stream.Dispose();
					}

					if (buf != null && buf.Length > 0)
					{
						List<IpItem> ipList = m_setups.UnpackIpList(buf);
						WriteList(ipList);
						readOk = true;
					}

					// Only a successful read binds the list to the file and marks it saved.
					if (readOk)
					{
						m_filePath = od.FileName;
						m_saved = true;
					}
				}
				od.Dispose();

				SetTitle();
				CheckState();
			}
		}

		private void mNew_Click(object sender, EventArgs e)
		{
			if (CheckSave())
			{
				lv1.Items.Clear();
				m_filePath = "";
				m_saved = true;
				SetTitle();
				CheckState();
			}
		}

		private void mSave_Click(object sender, EventArgs e)
		{
			FileSave();
		}

		private void mSaveAs_Click(object sender, EventArgs e)
		{
			SaveDlg();
		}

		private void mExit_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion
		// TRANSFER
		#region
		private void mToTester_Click(object sender, EventArgs e)
		{
			List<IpItem> ipList = GetList();
			if (ipList != null && ipList.Count > 0)
			{
				TesterConnectInfo tci = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both, false);
				ITester tester = (tci != null) ? TesterManager.ConnectToTester(tci) : null;
				ITesterUtility testerUtility = (tester != null) ? tester.GetTesterUtilities() : null;
				if (testerUtility != null)
				{
					// The user confirms before the tester's list is replaced; declining still
					// disconnects.
					if (MyMessageBox.Show(Txt.OVERWRITE_WARN, LinkWareApp.Name,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						byte[] buf = m_setups.PackIpList(ipList);
						if (buf != null && buf.Length > 0)
						{
							if (testerUtility.SendPingList(buf))
							{
								MyMessageBox.Show(Txt.SUCCESS);
							}
						}
					}

					// Disconnect runs only when a tester utility was obtained, whether or not the
					// send succeeded.
					tester.Disconnect();
				}
			}
		}

		private void mFromTester_Click(object sender, EventArgs e)
		{
			if (CheckSave())
			{
				lv1.Items.Clear();
				m_filePath = "";

				TesterConnectInfo tci = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both, false);
				ITester tester = (tci != null) ? TesterManager.ConnectToTester(tci) : null;
				ITesterUtility testerUtility = (tester != null) ? tester.GetTesterUtilities() : null;
				if (testerUtility != null)
				{
					byte[] buf = testerUtility.RetrievePingList();
					if (buf != null && buf.Length > 0)
					{
						List<IpItem> ipList = m_setups.UnpackIpList(buf);
						WriteList(ipList);
						// A list read from the tester has no file, so it is marked unsaved and
						// Save goes through the save dialog.
						m_saved = false;
						CheckState();
					}

					tester.Disconnect();
				}
			}
		}
		#endregion
		// EDIT
		#region
		private void bAdd_Click(object sender, EventArgs e)
		{
			PingItemDialog dlg = new PingItemDialog();
			dlg.ipName = m_lastName;
			dlg.ipAddr = m_lastAddr;
			dlg.MaxChar = m_maxChars;
			// The current entries go to the dialog; this is null when the list is empty.
			dlg.IpList = GetList();
			dlg.Edit = false;	// add address
			DialogResult r = dlg.ShowDialog();
			if (r == DialogResult.OK)
			{
				// save last name and addr for next ping item
				m_lastName = dlg.ipName;
				m_lastAddr = dlg.ipAddr;

				// The new row is selected and focused so the user sees where it was added.
				ListViewItem lvi = lv1.Items.Add(m_lastAddr);
				if (lvi != null)
				{
					lvi.SubItems.Add(m_lastName);
					lv1.SelectedItems.Clear();
					lvi.Selected = true;
					lvi.Focused = true;
					lv1.Focus();
				
					m_saved = false;
					CheckState();
				}
			}
			dlg.Dispose();
		}

		private void bEdit_Click(object sender, EventArgs e)
		{
			// Edit and Delete act only on a single selected row; MultiSelect is off in the view.
			if (lv1.SelectedItems.Count == 1)
			{
				ListViewItem lvi = lv1.SelectedItems[0];
				if (lvi != null)
				{
					PingItemDialog dlg = new PingItemDialog();
					dlg.ipAddr = lvi.SubItems[0].Text;
					dlg.ipName = lvi.SubItems[1].Text;
					dlg.MaxChar = m_maxChars;
					dlg.IpList = GetList();
					dlg.Edit = true;	// edit address
					DialogResult r = dlg.ShowDialog();
					if (r == DialogResult.OK)
					{
						lvi.SubItems[0].Text = dlg.ipAddr;
						lvi.SubItems[1].Text = dlg.ipName;

						m_saved = false;
						CheckState();
					}
					dlg.Dispose();
				}
			}
		}

		private void bDelete_Click(object sender, EventArgs e)
		{
			if (lv1.SelectedItems.Count == 1)
			{
				ListViewItem lvi = lv1.SelectedItems[0];
				if (lvi != null)
				{
					// new index
					int index = lvi.Index;
					// The row before the removed one gets the selection: deleting row 3 selects
					// row 2, and deleting row 0 selects the row that moves into position 0.
					if (index > 0)
					{
						index--;
					}
					
					lvi.Remove();
					if (lv1.Items.Count > 0)
					{
						lv1.SelectedItems.Clear();
						lv1.Items[index].Selected = true;
						lv1.Items[index].Focused = true;
						lv1.Focus();
					}

					m_saved = false;
					CheckState();
				}
			}
		}
		#endregion
		// CONTROLS
		#region
		private void lv1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click behaves like the Edit button, so it does nothing unless one row is
			// selected.
			bEdit_Click(sender, null);
		}

		private void lv1_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				bDelete_Click(sender, null);
				// Handled stops the Delete key from being processed further once the row is
				// removed.
				e.Handled = true;
			}
		}
		#endregion

		private void PingListDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			LwHelp.ShowTopic(LwHelpTopic.PingList);
		}
		#endregion
	}
}
