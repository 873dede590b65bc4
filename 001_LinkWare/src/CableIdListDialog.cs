/*
 * Lets the user edit a list of cable IDs, load it from and save it to text files, send it to an
 * attached tester, and delete lists stored on a tester. On load it reads the tester's limits and
 * features from the tester setups. If there are no setups, or the maximum ID count is zero, the
 * form closes at once. The list box is the only store of IDs. m_filePath and m_saved record
 * whether the list matches a file, and CheckSave runs before New, Open and closing. After any
 * change to the list or the saved flag, CheckState must run so menu and toolbar enabling matches.
 * Each tester command connects, works through the tester utility object, then disconnects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using TesterInterfaceBase.Communication;
using TesterInterfaceBase;
using LinkWareData;
using TextLib;

namespace LinkWare
{
	public class CableIdListDialog : Form
	{
		private ResultPlatform m_tester;
		private string m_title;
		private string m_toTesterString;
		/// <summary>
		/// A null or empty value means any character is accepted, because CheckChars then skips its
		/// loop.
		/// </summary>
		string m_validChars;	// legal chars, from tester
		/// <summary>
		/// Only displayed in the allowed-characters label and passed to the sequence dialog; it is
		/// never used for checking.
		/// </summary>
		string m_validCharsInfo;	// legal chars
		int m_maxChars;
		int m_maxIds;
		bool m_supportsDownload;
		bool m_supportsDelete;
		bool m_supportsLowerCase;
		bool m_idListFolders;
		string m_idListFoldersInfo;
		string m_filePath;	// path to file from which these id's were loaded, or from where saved
		/// <summary>
		/// True when the list matches m_filePath. It starts false, but CheckSave treats an empty
		/// list with no file path as saved without asking.
		/// </summary>
		bool m_saved;
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.Controls.GroupPanel gp1;
		private System.Windows.Forms.ListBox lbIDs;
		private System.Windows.Forms.TextBox tbID;
		private System.Windows.Forms.Label lblAllowedChars;
		private System.Windows.Forms.Label lblMaxIds;
		private System.Windows.Forms.Label lblMaxChars;
		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.ButtonItem mFile;
		private DevComponents.DotNetBar.ButtonItem mOpen;
		private DevComponents.DotNetBar.ButtonItem mNew;
		private DevComponents.DotNetBar.ButtonItem mSave;
		private DevComponents.DotNetBar.ButtonItem mSaveAs;
		private DevComponents.DotNetBar.ButtonItem mExit;
		private DevComponents.DotNetBar.ButtonItem mIDs;
		private DevComponents.DotNetBar.ButtonItem mSeq;
		private DevComponents.DotNetBar.ButtonItem mSort;
		private DevComponents.DotNetBar.ButtonItem mToTester;
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.Bar bar2;
		private DevComponents.DotNetBar.ButtonItem bAdd;
		private DevComponents.DotNetBar.ButtonItem bDel;
		private DevComponents.DotNetBar.Bar bar3;
		private DevComponents.DotNetBar.ButtonItem tbNew;
		private DevComponents.DotNetBar.ButtonItem tbOpen;
		private DevComponents.DotNetBar.ButtonItem tbSave;
		private DevComponents.DotNetBar.ButtonItem tbSort;
		private DevComponents.DotNetBar.ButtonItem tbToTester;
		private DevComponents.DotNetBar.ButtonItem tbSeq;
		private DevComponents.DotNetBar.ButtonItem tbDelTester;
		private DevComponents.DotNetBar.ButtonItem mDelTester;

		/// <summary>
		/// Must be set before the form loads, since Load looks up the tester setups and feature
		/// flags from this value.
		/// </summary>
		public ResultPlatform Tester			{set{m_tester = value;}}
		public string Title						{set{m_title = value;}}

		/// <summary>
		/// Used as the menu text and tooltip of the download command, and only when the tester
		/// supports list download.
		/// </summary>
		public string ToTesterString			{set{m_toTesterString = value;}}

		/// <summary>
		/// Shown in the folder selection dialog when sending a list; null is shown as an empty
		/// string.
		/// </summary>
		public string IdListFolderInfo			{set {m_idListFoldersInfo = value;}}

		/// <summary>
		/// Construtor.
		/// </summary>
		public CableIdListDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		private void CableIdList_Load(object sender, EventArgs e)
		{
			TesterSetups ts = TesterManager.GetTesterSetups(m_tester);
			// Closing from inside Load still raises FormClosing. With an empty list and no file
			// path, CheckSave lets the close go ahead without a prompt.
			if (ts == null || ts.GetIdListMaxIds() == 0)
			{
				Close();
				return;
			}
			m_maxIds = ts.GetIdListMaxIds();
			m_maxChars = ts.GetIdListMaxChars();
			m_validChars = ts.GetIdListValidChars();
			m_validCharsInfo = ts.GetIdListValidChars2();
			m_supportsDownload = ts.SupportsListDownload();
			m_supportsLowerCase = ts.SupportsLowerCase();
			m_idListFolders = ts.HasIdListFolders();
			m_supportsDelete = ts.SupportsTesterDelete();

			lblMaxChars.Text = string.Format("{0} {1}", Txt.IDLIST_INSTRUCTIONS1, m_maxChars);
			lblMaxIds.Text = string.Format("{0} {1}", Txt.IDLIST_INSTRUCTIONS2, m_maxIds);
			// The allowed-characters line is left blank when the tester places no restriction on
			// characters.
			lblAllowedChars.Text = !string.IsNullOrEmpty(m_validChars) ? string.Format("{0} {1}", Txt.IDLIST_INSTRUCTIONS3, m_validCharsInfo) : "";

			// set text for toolbar buttons, menu items & tooltips
			bAdd.Tooltip = Txt.ADD;
			bDel.Tooltip = Txt.DELETE;

			mFile.Text = Txt.MFILE;
			mNew.Text = tbNew.Tooltip = Txt.MNEW;
			mOpen.Text = tbOpen.Tooltip = Txt.MOPEN_DOTS;
			mSave.Text = tbSave.Tooltip = Txt.MSAVE;
			mSaveAs.Text = Txt.MSAVE_AS;
			mExit.Text = Txt.MEXIT;

			mIDs.Text = Txt.IDLIST;

			mSort.Text = tbSort.Tooltip = Txt.TB_SORT;
			mSeq.Text = tbSeq.Tooltip = Txt.IDLIST_BUILD_SEQUENCE;
			if (m_supportsDownload)
			{
				mToTester.Text = tbToTester.Tooltip = m_toTesterString;
				// Image indices 8 and 9 refer to imageList1 entries set up in InitializeComponent.
				// Other testers keep the designer default index 7.
				if (m_tester == ResultPlatform.OptiFiber)
				{
					tbToTester.ImageIndex = 8;
				}
				else if (m_tester == ResultPlatform.Mantis)
				{
					tbToTester.ImageIndex = 9;
				}
			}
			else
			{
				mToTester.Enabled = tbToTester.Enabled = false;
				mToTester.Visible = tbToTester.Visible = false;
			}
			tbID.MaxLength = m_maxChars;
			// When lower case is not supported, typed text is forced to upper case, so IDs entered
			// by hand already match what the tester accepts.
			tbID.CharacterCasing = m_supportsLowerCase ? CharacterCasing.Normal : CharacterCasing.Upper;

			mDelTester.Text = tbDelTester.Tooltip = Txt.DEL_LIST;
			mDelTester.Visible = tbDelTester.Visible = m_supportsDelete;

			SetTitle();

			CheckState();
		}


		private void CheckState()
		{
			// Sending and Save As need at least one ID. Save also needs unsaved changes, so for
			// example 3 IDs with m_saved true leave Save disabled.
			bool b = tbToTester.Enabled = (lbIDs.Items.Count > 0);
			mToTester.Enabled = b;
			mSave.Enabled = tbSave.Enabled = b && !m_saved;
			mSaveAs.Enabled = b;
		}


		private void SetTitle()
		{
			string s = m_title;
			if (!string.IsNullOrEmpty(m_filePath))
			{
				// With title "Cable IDs" and path lists\a.ids the caption becomes "Cable IDs -
				// a.ids"; with no path it is the title alone.
				s += " - " + Path.GetFileName(m_filePath);
			}
			Text = s;
		}


		/// <summary>
		/// Check the characters in the string against the valid characters from the tester. Return true if no invalid character is found.
		/// optionally, return any invalid character
		/// </summary>
		private bool CheckChars(string id, ref char badChar)
		{
			// When the ID or the valid set is empty, the method returns true and leaves badChar
			// untouched.
			if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(m_validChars))
			{
				foreach (char c in id)
				{
					if (!m_validChars.Contains(c))
					{
						badChar = c;
						return false;
					}
				}
			}
			return true;
		}


		private void bAdd_Click(object sender, EventArgs e)
		{
			string s = tbID.Text;
			// Only spaces are trimmed, and the trimmed text is written back into the box so the
			// user sees what was checked.
			s = s.TrimStart(' ');
			s = s.TrimEnd(' ');
			tbID.Text = s;
			if (string.IsNullOrEmpty(s))
			{
				return;
			}

			// The count limit is checked before characters and duplicates, so a full list reports
			// only that error.
			if (lbIDs.Items.Count >= m_maxIds)
			{
				MyMessageBox.Show(Txt.IDLIST_ERR_MAX_IDS_EXCEEDED);
				return;
			}

			char badChar = '\0';
			if (CheckChars(s, ref badChar) == false)
			{
				MyMessageBox.Show(Txt.IDLIST_ERR_ILLEGAL_CHAR + "\r\n'" + badChar + "'");
				tbID.Select();
				return;
			}

			// The duplicate test is an exact, case-sensitive string comparison against the items
			// already in the list.
			if (lbIDs.Items.Contains(s))
			{
				MyMessageBox.Show(Txt.IDLIST_ERR_DUPLICATE_ID);
				return;
			}

			lbIDs.Items.Add(s);
			m_saved = false;

			CheckState();
		}


		private void bDel_Click(object sender, EventArgs e)
		{
			int cnt = lbIDs.Items.Count;
			int idx = lbIDs.SelectedIndex;
			if (idx >= 0 && cnt > 0)
			{
				string s = lbIDs.SelectedItem.ToString();
				lbIDs.Items.Remove(s);
				// Reselecting the same index selects the item that moved up into it. When the last
				// item is removed (idx equals cnt - 1), nothing is selected.
				if (idx < cnt - 1)
				{
					lbIDs.SelectedIndex = idx;
				}
				m_saved = false;

				CheckState();
			}
		}


		private void tbID_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter acts like the Add button. Setting Handled keeps the key from reaching the text
			// box, and bAdd_Click does not use its EventArgs, so null is passed.
			if (e.KeyChar == (char)Keys.Enter)
			{
				bAdd_Click(sender, null);
				e.Handled = true;
			}
		}


		private void lb1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selecting an item copies it into the entry box. The box is cleared when the
			// selection becomes empty.
			tbID.Text = lbIDs.SelectedItem != null ? lbIDs.SelectedItem.ToString() : "";
		}


		/// <summary>
		/// return true if saved
		/// </summary>
		private bool CheckSave()
		{
			// Returns false only when the user cancels or a requested save fails; answering No
			// discards the changes and returns true.
			if (!m_saved)
			{
				if (lbIDs.Items.Count == 0 && string.IsNullOrEmpty(m_filePath))
				{
					m_saved = true;
					return true;
				}

				string file = Txt.UNTITLED;
				if (!string.IsNullOrEmpty(m_filePath))
				{
					file = Path.GetFileName(m_filePath);
				}
				DialogResult res = MyMessageBox.Show(Txt.SAVE_ASK + "\r\n'" + file + "' ?", LinkWareApp.Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (res == DialogResult.Cancel)
				{
					return false;
				}
				if (res == DialogResult.Yes)
				{
					return FileSave();
				}
			}
			return true;
		}


		private bool FileSave()
		{
			// A list that already has a file is written straight to it. Otherwise the user is
			// asked for a file name.
			if (!string.IsNullOrEmpty(m_filePath))
			{
				return Save();
			}
			return SaveDlg();
		}


		private bool SaveDlg()
		{
			// An empty list returns false without opening the dialog. On OK the chosen folder is
			// remembered in MySettings.IdsPath and the path is adopted before writing.
			if (lbIDs.Items.Count > 0)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.InitialDirectory = MySettings.IdsPath;
				dlg.Filter = "ID List files (*.ids)|*.ids";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					MySettings.IdsPath = Path.GetDirectoryName(dlg.FileName);
					m_filePath = dlg.FileName;
					return Save();
				}
				dlg.Dispose();
			}
			return false;
		}


		private bool Save()
		{
			// Needs a non-empty list and a path. Any existing file is deleted, then the IDs are
			// written one per line in list-box order, which is the sorted order when sorting is
			// on.
			if (lbIDs.Items.Count > 0 && !string.IsNullOrEmpty(m_filePath))
			{
				bool bsuccess = false;
				StreamWriter s = null;
				try
				{
					if (File.Exists(m_filePath))
					{
						File.Delete(m_filePath);
					}
					s = new StreamWriter(m_filePath, false);
					if (s != null)
					{
						foreach (string str in lbIDs.Items)
						{
							s.WriteLine(str);
						}
						s.Close();
						s.Dispose();
						bsuccess = true;
					}
				}
				catch
				{
					MyMessageBox.Show(Txt.FAIL_WRITE);
					if (s != null)
					{
						s.Dispose();
					}
					return false;
				}

				if (bsuccess)
				{
					// A successful write adds the file name to the caption and disables Save until
					// the list changes again.
					m_saved = true;
					SetTitle();
					CheckState();
					return true;
				}
				MyMessageBox.Show(Txt.FAIL_TO_SAVE);
			}
			return false;
		}


		#region File commands
		private void mNew_Click(object sender, EventArgs e)
		{
			// The list is only reset when CheckSave allows it. The result counts as saved, so it
			// can be left without a prompt.
			if (CheckSave())
			{
				lbIDs.Items.Clear();
				tbID.Text = "";
				m_filePath = "";
				m_saved = true;

				SetTitle();
				CheckState();
			}
		}


		private void mOpen_Click(object sender, EventArgs e)
		{
			if (CheckSave())
			{
				// The list and path are cleared before the file dialog opens, so cancelling the
				// dialog leaves an empty, untitled list.
				lbIDs.Items.Clear();
				m_filePath = "";
				// The delimiter follows the number format setting: comma for format 0, semicolon
				// otherwise. Only the first field of a CSV line is kept.
				char delimiter = (MySettings.NumberFormat == 0) ? ',' : ';';
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.InitialDirectory = MySettings.IdsPath;
				dlg.Filter = "ID List files (*.ids)|*.ids|CSV files (*.csv*)|*.csv|All files (*.*)|*.*";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					MySettings.IdsPath = Path.GetDirectoryName(dlg.FileName);
					StreamReader s = null;
					try
					{
						s = new StreamReader(dlg.FileName);
						if (s != null)
						{
							int lines = 0;
							// Reading stops at the ID limit, at end of file, or at the first empty
							// line, whichever comes first.
							while (lbIDs.Items.Count < m_maxIds)
							{
								string str = s.ReadLine();
								if (string.IsNullOrEmpty(str))
								{
									break;
								}
								if (!m_supportsLowerCase)
								{
									str = str.ToUpper();
								}
								int index = str.IndexOf(delimiter);
								// Requiring index > 0 keeps a line that starts with the delimiter
								// whole. For example "A12,x" becomes "A12", while ",x" stays ",x".
								if (index > 0)
								{
									str = str.Substring(0, index);
								}
								// Lines that are too long or contain invalid characters are
								// skipped, not truncated, and no message is shown.
								if (str.Length <= m_maxChars)
								{
									char bad = '\0';
									if (CheckChars(str, ref bad))
									{
										lbIDs.Items.Add(str);
									}
								}
								lines++;
							}
						}
					}
					catch
					{
					}

					// Read errors are swallowed above, so any IDs read before the error stay in
					// the list.
					if (s != null)
					{
						s.Close();
						s.Dispose();
					}

					// The file becomes the current path only if at least one ID was loaded.
					// Otherwise the list stays untitled.
					if (lbIDs.Items.Count > 0)
					{
						m_filePath = dlg.FileName;
						m_saved = true;
					}
				}
				dlg.Dispose();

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
		#endregion File commands


		private void CableIdListDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is blocked when the user cancels the save prompt or the save fails.
			if (CheckSave() == false)
			{
				e.Cancel = true;
			}
		}


		private void mSort_Click(object sender, EventArgs e)
		{
			// The menu item and toolbar button share one checked state. ListBox.Sorted true
			// reorders the items, while setting it back to false keeps the current order rather
			// than restoring the earlier one.
			mSort.Checked = tbSort.Checked = !mSort.Checked;
			lbIDs.Sorted = mSort.Checked;
		}


		private void mToTester_Click(object sender, EventArgs e)
		{
			if (m_supportsDownload)
			{
				using (ErrMgr.StartFunction("Writing cable id list to Tester of Type " + m_tester, null))
				{
					// If selecting a tester, connecting or getting utilities returns null, nothing
					// happens and no message is shown. Disconnect is called only once utilities
					// were obtained.
					TesterConnectInfo tci = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both);
					ITester t = (tci != null) ? TesterManager.ConnectToTester(tci) : null;
					ITesterUtility tu = (t != null) ? t.GetTesterUtilities() : null;
					if (tu != null)
					{
						// have connection -- get the id list from the user
						CableIDList idl = new CableIDList();
						// The name stays null when the user cancels naming, and then nothing is
						// sent.
						idl.listName = null;

						idl.cableIDs = new string[lbIDs.Items.Count];
						for (int i = 0; i < lbIDs.Items.Count; i++)
						{
							idl.cableIDs[i] = (string)lbIDs.Items[i];
						}
						// get folder/name
						if (m_idListFolders)
						{
							// On testers with list folders, the user picks an existing folder name
							// from the tester. Otherwise a name is typed under the same casing,
							// character and length rules as the IDs.
							string[] ss = tu.GetCableIDListFolders();
							if (ss != null)
							{
								ListSelectDialog dlg = new ListSelectDialog();
								dlg.Title = Text;
								dlg.Info = (string.IsNullOrEmpty(m_idListFoldersInfo) ? "" : m_idListFoldersInfo);
								dlg.List = ss;
								if (dlg.ShowDialog() == DialogResult.OK)
								{
									idl.listName = ss[dlg.Selection];
								}
								dlg.Dispose();
							}
							else if (m_tester == ResultPlatform.OptiFiber)
							{
								MyMessageBox.Show(Txt.OF_NO_JOB_FOLD);
							}
							else
							{
								MyMessageBox.Show(Txt.ERR_FOLDER_LIST);
							}
						}
						else
						{
							StringSelectDialog dlg = new StringSelectDialog();
							dlg.Text = LinkWareApp.Name;
							dlg.Info = Txt.SEL_ID_LIST;
							dlg.UpperCase = !m_supportsLowerCase;
							dlg.ValidChars = m_validChars;
							dlg.MaxChars = m_maxChars;
							if (m_filePath != null)
							{
								// The file name without its extension is offered as the default
								// list name. After New the path is "", which gives an empty
								// default.
								dlg.TheString = Path.GetFileNameWithoutExtension(m_filePath);
							}

							if (dlg.ShowDialog() == DialogResult.OK)
							{
								string s = dlg.TheString;
								s = s.TrimStart(' ');
								s = s.TrimEnd(' ');
								idl.listName = s;
							}
							dlg.Dispose();
						}

						if (!string.IsNullOrEmpty(idl.listName))
						{
							bool b = true;
							// A list that already exists on the tester is only replaced after the
							// user confirms.
							if (tu.DoesIDListExist(idl))
							{
								b = (MyMessageBox.Show("\"" + idl.listName + "\"\r\n" + Txt.OVERWRITE_FILE, LinkWareApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
							}
							if (b)
							{
								Cursor = Cursors.WaitCursor;
								// The loop yields to the message loop 50 times with a 5 ms sleep,
								// about 250 ms in all, before the blocking update call.
								for (int i = 0; i < 50; i++)
								{	// this causes the app to go to busy state
									Application.DoEvents();
									System.Threading.Thread.Sleep(5);
								}
								if (tu.UpdateCableIDList(idl))
								{
									MyMessageBox.Show(Txt.SUCCESS, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								else
								{
									MyMessageBox.Show(Txt.FAIL_WRITE, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
								Cursor = Cursors.Default;
							}
						}
						t.Disconnect();
					}
				}
			}
		}


		private void mSeq_Click(object sender, EventArgs e)
		{
			CableIdSequenceDialog dlg = new CableIdSequenceDialog();
			dlg.MaxChars = m_maxChars;
			dlg.MaxIds = m_maxIds;
			dlg.ValidChars = m_validChars;
			dlg.ValidCharsInfo = m_validCharsInfo;
			dlg.SupportsLowerCase = m_supportsLowerCase;

			bool bfull = false;
			bool bdups = false;
			int countAdded = 0;
			DialogResult res = dlg.ShowDialog();
			if (res == DialogResult.OK)
			{
				List<string> list = dlg.IdList;
				if (list != null && list.Count > 0)
				{
					foreach (string s in list)
					{
						// Sequence IDs are added until the limit is reached. Duplicates are
						// skipped, and both messages can appear, each reporting how many IDs were
						// added.
						if (lbIDs.Items.Count < m_maxIds)
						{
							if (lbIDs.Items.Contains(s))
							{
								bdups = true;
							}
							else
							{
								countAdded++;
								lbIDs.Items.Add(s);
								m_saved = false;
							}
						}
						else
						{
							bfull = true;
						}
					}
					// CheckState runs only when something was added, since skipped duplicates or a
					// full list change nothing.
					if (countAdded > 0)
					{
						CheckState();
					}
				}
				if (bfull)
				{
					MyMessageBox.Show(string.Format(Txt.IDLIST_LIST_FULL, countAdded));
				}
				if (bdups)
				{
					MyMessageBox.Show(string.Format(Txt.IDLIST_LIST_DUPLICATE, countAdded));
				}
			}
			dlg.Dispose();
		}


		private void CableIdListDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Platforms not listed here show no help topic.
			switch (m_tester)
			{
				case ResultPlatform.Dtx:
					LwHelp.ShowTopic(LwHelpTopic.CableIdDtx);
					break;
				case ResultPlatform.DspGranite:
					LwHelp.ShowTopic(LwHelpTopic.CableIdDsp);
					break;
				case ResultPlatform.OptiFiber:
					LwHelp.ShowTopic(LwHelpTopic.CableIdOF);
					break;
				case ResultPlatform.Mantis:
					LwHelp.ShowTopic(LwHelpTopic.CableIdMantis);
					break;
			}
		}


		private void tbDelTester_Click(object sender, EventArgs e)
		{
			if (m_supportsDelete)
			{
				using (ErrMgr.StartFunction("Deleting cable id list on Tester of Type " + m_tester, null))
				{
					TesterConnectInfo tci = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both);
					ITester t = (tci != null) ? TesterManager.ConnectToTester(tci) : null;
					ITesterUtility tu = (t != null) ? t.GetTesterUtilities() : null;
					if (tu != null)
					{
						// The tester's list names come from GetCableIDListFolders. A null result
						// is reported as there being no lists to delete.
						string[] ss = tu.GetCableIDListFolders();
						if (ss != null)
						{
							ListSelectDialog dlg = new ListSelectDialog();
							dlg.Title = Txt.DEL_LIST;
							dlg.Info = Txt.DEL_LIST_DESC;
							dlg.List = ss;
							if (dlg.ShowDialog() == DialogResult.OK)
							{
								string name = ss[dlg.Selection];
								if (tu.DeleteCableIdList(name))
								{
									MyMessageBox.Show(Txt.SUCCESS, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								else
								{
									MyMessageBox.Show(Txt.ERR_TESTER_COMMAND, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
							dlg.Dispose();
						}
						else
						{
							MyMessageBox.Show(Txt.DEL_LIST_NONE, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						t.Disconnect();
					}
				}
			}
		}


		private void mDelTester_Click(object sender, EventArgs e)
		{
			// The menu item reuses the toolbar handler, so both paths check m_supportsDelete.
			tbDelTester_Click(sender, e);
		}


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
		/// Both button bars take their images from imageList1. Each toolbar button is wired to the
		/// same handler as its menu item, and Load replaces the designer's text-box limits of 200
		/// characters and upper-case input.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CableIdListDialog));
			this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.bar2 = new DevComponents.DotNetBar.Bar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.bAdd = new DevComponents.DotNetBar.ButtonItem();
			this.bDel = new DevComponents.DotNetBar.ButtonItem();
			this.lblMaxChars = new System.Windows.Forms.Label();
			this.lbIDs = new System.Windows.Forms.ListBox();
			this.lblMaxIds = new System.Windows.Forms.Label();
			this.lblAllowedChars = new System.Windows.Forms.Label();
			this.tbID = new System.Windows.Forms.TextBox();
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.mFile = new DevComponents.DotNetBar.ButtonItem();
			this.mNew = new DevComponents.DotNetBar.ButtonItem();
			this.mOpen = new DevComponents.DotNetBar.ButtonItem();
			this.mSave = new DevComponents.DotNetBar.ButtonItem();
			this.mSaveAs = new DevComponents.DotNetBar.ButtonItem();
			this.mExit = new DevComponents.DotNetBar.ButtonItem();
			this.mIDs = new DevComponents.DotNetBar.ButtonItem();
			this.mSeq = new DevComponents.DotNetBar.ButtonItem();
			this.mSort = new DevComponents.DotNetBar.ButtonItem();
			this.mToTester = new DevComponents.DotNetBar.ButtonItem();
			this.mDelTester = new DevComponents.DotNetBar.ButtonItem();
			this.bar3 = new DevComponents.DotNetBar.Bar();
			this.tbNew = new DevComponents.DotNetBar.ButtonItem();
			this.tbOpen = new DevComponents.DotNetBar.ButtonItem();
			this.tbSave = new DevComponents.DotNetBar.ButtonItem();
			this.tbSort = new DevComponents.DotNetBar.ButtonItem();
			this.tbSeq = new DevComponents.DotNetBar.ButtonItem();
			this.tbToTester = new DevComponents.DotNetBar.ButtonItem();
			this.tbDelTester = new DevComponents.DotNetBar.ButtonItem();
			this.gp1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar3)).BeginInit();
			this.SuspendLayout();
			//
			// gp1
			//
			this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
			this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gp1.Controls.Add(this.bar2);
			this.gp1.Controls.Add(this.lblMaxChars);
			this.gp1.Controls.Add(this.lbIDs);
			this.gp1.Controls.Add(this.lblMaxIds);
			this.gp1.Controls.Add(this.lblAllowedChars);
			this.gp1.Controls.Add(this.tbID);
			this.gp1.Location = new System.Drawing.Point(8, 61);
			this.gp1.Name = "gp1";
			this.gp1.Size = new System.Drawing.Size(465, 352);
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
			this.gp1.TabIndex = 0;
			//
			// bar2
			//
			this.bar2.BackColor = System.Drawing.Color.Transparent;
			this.bar2.Images = this.imageList1;
			this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.bAdd,
			this.bDel});
			this.bar2.Location = new System.Drawing.Point(394, 42);
			this.bar2.Name = "bar2";
			this.bar2.Size = new System.Drawing.Size(60, 29);
			this.bar2.Stretch = true;
			this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar2.TabIndex = 5;
			this.bar2.TabStop = false;
			this.bar2.Text = "bar2";
			//
			// imageList1
			//
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "add.bmp");
			this.imageList1.Images.SetKeyName(1, "delete.bmp");
			this.imageList1.Images.SetKeyName(2, "new.bmp");
			this.imageList1.Images.SetKeyName(3, "open.bmp");
			this.imageList1.Images.SetKeyName(4, "save.bmp");
			this.imageList1.Images.SetKeyName(5, "sort2.bmp");
			this.imageList1.Images.SetKeyName(6, "add ids.bmp");
			this.imageList1.Images.SetKeyName(7, "to-dtx.bmp");
			this.imageList1.Images.SetKeyName(8, "to-of.bmp");
			this.imageList1.Images.SetKeyName(9, "to-mantis.bmp");
			this.imageList1.Images.SetKeyName(10, "del-mantis.bmp");
			//
			// bAdd
			//
			this.bAdd.ImageIndex = 0;
			this.bAdd.Name = "bAdd";
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			//
			// bDel
			//
			this.bDel.ImageIndex = 1;
			this.bDel.Name = "bDel";
			this.bDel.Click += new System.EventHandler(this.bDel_Click);
			//
			// lblMaxChars
			//
			this.lblMaxChars.AutoSize = true;
			this.lblMaxChars.BackColor = System.Drawing.Color.Transparent;
			this.lblMaxChars.Location = new System.Drawing.Point(9, 3);
			this.lblMaxChars.Name = "lblMaxChars";
			this.lblMaxChars.Size = new System.Drawing.Size(35, 13);
			this.lblMaxChars.TabIndex = 0;
			this.lblMaxChars.Text = "label1";
			//
			// lbIDs
			//
			this.lbIDs.Location = new System.Drawing.Point(8, 75);
			this.lbIDs.Name = "lbIDs";
			this.lbIDs.Size = new System.Drawing.Size(445, 264);
			this.lbIDs.TabIndex = 4;
			this.lbIDs.SelectedIndexChanged += new System.EventHandler(this.lb1_SelectedIndexChanged);
			//
			// lblMaxIds
			//
			this.lblMaxIds.AutoSize = true;
			this.lblMaxIds.BackColor = System.Drawing.Color.Transparent;
			this.lblMaxIds.Location = new System.Drawing.Point(9, 17);
			this.lblMaxIds.Name = "lblMaxIds";
			this.lblMaxIds.Size = new System.Drawing.Size(35, 13);
			this.lblMaxIds.TabIndex = 1;
			this.lblMaxIds.Text = "label2";
			//
			// lblAllowedChars
			//
			this.lblAllowedChars.AutoSize = true;
			this.lblAllowedChars.BackColor = System.Drawing.Color.Transparent;
			this.lblAllowedChars.Location = new System.Drawing.Point(9, 31);
			this.lblAllowedChars.Name = "lblAllowedChars";
			this.lblAllowedChars.Size = new System.Drawing.Size(35, 13);
			this.lblAllowedChars.TabIndex = 2;
			this.lblAllowedChars.Text = "label3";
			//
			// tbID
			//
			this.tbID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbID.Location = new System.Drawing.Point(9, 48);
			this.tbID.MaxLength = 200;
			this.tbID.Name = "tbID";
			this.tbID.Size = new System.Drawing.Size(379, 20);
			this.tbID.TabIndex = 3;
			this.tbID.WordWrap = false;
			this.tbID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbID_KeyPress);
			//
			// bar1
			//
			this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
			this.bar1.AccessibleName = "DotNetBar Bar";
			this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.bar1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			this.bar1.CanUndock = false;
			this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.mFile,
			this.mIDs});
			this.bar1.Location = new System.Drawing.Point(0, 0);
			this.bar1.MenuBar = true;
			this.bar1.Name = "bar1";
			this.bar1.Size = new System.Drawing.Size(480, 24);
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.bar1.TabIndex = 1;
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
			// mIDs
			//
			this.mIDs.Name = "mIDs";
			this.mIDs.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.mSeq,
			this.mSort,
			this.mToTester,
			this.mDelTester});
			this.mIDs.Text = "cable ids";
			//
			// mSeq
			//
			this.mSeq.Name = "mSeq";
			this.mSeq.Text = "build sequence";
			this.mSeq.Click += new System.EventHandler(this.mSeq_Click);
			//
			// mSort
			//
			this.mSort.Name = "mSort";
			this.mSort.Text = "sort";
			this.mSort.Click += new System.EventHandler(this.mSort_Click);
			//
			// mToTester
			//
			this.mToTester.BeginGroup = true;
			this.mToTester.Name = "mToTester";
			this.mToTester.Text = "to tester";
			this.mToTester.Click += new System.EventHandler(this.mToTester_Click);
			//
			// mDelTester
			//
			this.mDelTester.Name = "mDelTester";
			this.mDelTester.Text = "delete on tester";
			this.mDelTester.Click += new System.EventHandler(this.mDelTester_Click);
			//
			// bar3
			//
			this.bar3.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar3.Images = this.imageList1;
			this.bar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.tbNew,
			this.tbOpen,
			this.tbSave,
			this.tbSort,
			this.tbSeq,
			this.tbToTester,
			this.tbDelTester});
			this.bar3.Location = new System.Drawing.Point(0, 24);
			this.bar3.Name = "bar3";
			this.bar3.Size = new System.Drawing.Size(480, 29);
			this.bar3.Stretch = true;
			this.bar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar3.TabIndex = 2;
			this.bar3.TabStop = false;
			this.bar3.Text = "bar3";
			//
			// tbNew
			//
			this.tbNew.ImageIndex = 2;
			this.tbNew.Name = "tbNew";
			this.tbNew.Text = "buttonItem1";
			this.tbNew.Click += new System.EventHandler(this.mNew_Click);
			//
			// tbOpen
			//
			this.tbOpen.ImageIndex = 3;
			this.tbOpen.Name = "tbOpen";
			this.tbOpen.Text = "buttonItem1";
			this.tbOpen.Click += new System.EventHandler(this.mOpen_Click);
			//
			// tbSave
			//
			this.tbSave.ImageIndex = 4;
			this.tbSave.Name = "tbSave";
			this.tbSave.Text = "buttonItem1";
			this.tbSave.Click += new System.EventHandler(this.mSave_Click);
			//
			// tbSort
			//
			this.tbSort.BeginGroup = true;
			this.tbSort.ImageIndex = 5;
			this.tbSort.Name = "tbSort";
			this.tbSort.Text = "buttonItem1";
			this.tbSort.Click += new System.EventHandler(this.mSort_Click);
			//
			// tbSeq
			//
			this.tbSeq.ImageIndex = 6;
			this.tbSeq.Name = "tbSeq";
			this.tbSeq.Text = "buttonItem1";
			this.tbSeq.Click += new System.EventHandler(this.mSeq_Click);
			//
			// tbToTester
			//
			this.tbToTester.BeginGroup = true;
			this.tbToTester.ImageIndex = 7;
			this.tbToTester.Name = "tbToTester";
			this.tbToTester.Text = "buttonItem1";
			this.tbToTester.Click += new System.EventHandler(this.mToTester_Click);
			//
			// tbDelTester
			//
			this.tbDelTester.ImageIndex = 10;
			this.tbDelTester.Name = "tbDelTester";
			this.tbDelTester.Text = "buttonItem1";
			this.tbDelTester.Click += new System.EventHandler(this.tbDelTester_Click);
			//
			// CableIdListDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(480, 420);
			this.Controls.Add(this.bar3);
			this.Controls.Add(this.bar1);
			this.Controls.Add(this.gp1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CableIdListDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CableIdList";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CableIdListDialog_FormClosing);
			this.Load += new System.EventHandler(this.CableIdList_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CableIdListDialog_HelpRequested);
			this.gp1.ResumeLayout(false);
			this.gp1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar3)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
