/*
 * Edits a tester's setup data in a dialog: on load it asks TesterManager for the TesterSetups
 * object for the chosen platform, reads its list of SetupTypeInfo descriptors, and builds a tree
 * with one editor control per setting. The handlers on the hosted combo boxes, IP inputs and text
 * boxes write edits straight back into m_setups, clear m_saved and refresh the menus through
 * SetState. File commands and tester transfers all share that one TesterSetups instance. Each path
 * that replaces its content first goes through CloseIt, which may ask to save. Saving and
 * uploading first check the start/stop IDs and compact the string lists.
 */
using DevComponents.DotNetBar;
using LinkWareData;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
	public partial class SetupsDialog : System.Windows.Forms.Form
	{
		private DevComponents.AdvTree.AdvTree tree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.DotNetBar.Bar menubar;
		private DevComponents.DotNetBar.ButtonItem mFile;
		private DevComponents.DotNetBar.ButtonItem mNew;
		private DevComponents.DotNetBar.ButtonItem mOpen;
		private DevComponents.DotNetBar.ButtonItem mClose;
		private DevComponents.DotNetBar.ButtonItem mSave;
		private DevComponents.DotNetBar.ButtonItem mSaveAs;
		private DevComponents.DotNetBar.ButtonItem mExit;
		private DevComponents.DotNetBar.ButtonItem mTransfer;
		private DevComponents.DotNetBar.ButtonItem mToTester;
		private DevComponents.DotNetBar.ButtonItem mFromTester;
		private DevComponents.DotNetBar.Bar toolbar;
		private DevComponents.DotNetBar.ButtonItem tbNew;
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.ButtonItem tbOpen;
		private DevComponents.DotNetBar.ButtonItem tbSave;
		private DevComponents.DotNetBar.ButtonItem tbFromTester;
		private DevComponents.DotNetBar.ButtonItem tbToTester;

        /// <summary>
        /// Selects which setups object Load fetches, the toolbar icons and the help topic, and is
        /// the platform offered when picking an attached tester.
        /// </summary>
        private ResultPlatform m_tester;//Connected tester type
		/// <summary>
		/// Base caption; SetTitle appends " - " and, when data is open, the file name.
		/// </summary>
		private string m_title;
        /// <summary>
        /// Filter string handed to both the open and the save file dialogs.
        /// </summary>
        private string m_fileFilter;

        /// <summary>
        /// Null until Load runs. Whether data is loaded is told by its Open flag, not by null-ness,
        /// and the same instance is reused by New, Open and both transfers.
        /// </summary>
        private TesterSetups m_setups;//Currently open file data
        /// <summary>
        /// Null or empty means untitled: FileSave then shows the save dialog and the caption shows
        /// Txt.UNTITLED.
        /// </summary>
        private string m_filePath;
		/// <summary>
		/// Set false by any real edit and by data read from a tester; while false, Save is enabled
		/// and CheckSave prompts before the data is dropped.
		/// </summary>
		private bool m_saved;

        /// <summary>
        /// Setting descriptors fetched once in Load; LoadTree and CompactLists both walk them in
        /// this order.
        /// </summary>
        private SetupTypeInfo[] m_infoItems;

        /// <summary>
        /// Captions for the two transfer commands, used as both menu text and toolbar tooltip.
        /// </summary>
        private string m_toText;
        private string m_fromText;

		/// <summary>
		/// Write-only inputs; Load reads Title, the captions and Tester once, so set them before
		/// the form is shown.
		/// </summary>
		public ResultPlatform Tester {set{m_tester = value;}}
		public string Title		{set{m_title = value;}}
        public string FileFilter { set { m_fileFilter = value; } }

        public string ToText {set { m_toText = value;} }
        public string fromText { set { m_fromText = value; } }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Starting with m_saved true means a close before any edit never shows the save prompt.
		/// </summary>
		public SetupsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            m_setups = null;
			m_saved = true;
		}

		private void SetupsDialog_Load(object sender, System.EventArgs e)
		{
			Text = m_title;
			mFile.Text = Txt.MFILE; 
				mNew.Text = tbNew.Tooltip = Txt.MNEW;
				mOpen.Text = tbOpen.Tooltip = Txt.MOPEN_DOTS;
				mClose.Text = Txt.MCLOSE;
				mSave.Text = tbSave.Tooltip = Txt.MSAVE;
				mSaveAs.Text = Txt.MSAVE_AS; 
				mExit.Text = Txt.MEXIT;
			mTransfer.Text = Txt.MTRANS_SETUPS; 
				// The caller-supplied captions replace the designer texts for the transfer items.
				mToTester.Text = tbToTester.Tooltip = m_toText;
				mFromTester.Text = tbFromTester.Tooltip = m_fromText;
			// For Mantis, the toolbar switches to the second pair of transfer icons in imageList1.
			if(m_tester == ResultPlatform.Mantis)
			{
				tbFromTester.ImageIndex = 6;
				tbToTester.ImageIndex = 7;
			}

            // With no setups object for this platform, or no setting info from it, the form closes
            // at once instead of showing an empty editor. That close runs FormClosing and so
            // CloseIt, which does not prompt because m_saved is still true.
            m_setups = TesterManager.GetTesterSetups(m_tester);
            m_infoItems = m_setups?.GetSetupInfo();
            if (m_infoItems == null)
            {
                Close();
                return;
            }

			// The tree stays empty unless the fetched setups object already reports Open.
			SetState();
			LoadTree();
		}
		/// <summary>
		/// Example: title "Setups" with path C:\data\a.set gives "Setups - a.set"; with nothing
		/// open the caption ends in " - ".
		/// </summary>
		void SetTitle()
		{
			Text = m_title + " - ";
            if (m_setups?.Open == true)
            {
                if (string.IsNullOrEmpty(m_filePath))
                    Text += Txt.UNTITLED;
                else
                    Text += Path.GetFileName(m_filePath);
            }
		}

		/// <summary>
		/// Close, Save As and To Tester need open data, and Save also needs unsaved changes; New,
		/// Open and From Tester are never disabled here.
		/// </summary>
		void SetState()
		{
			bool enableCreate = m_setups?.Open  == true;
			mClose.Enabled = enableCreate;
			mSaveAs.Enabled = enableCreate;
			mSave.Enabled = tbSave.Enabled = enableCreate && !m_saved;

			mToTester.Enabled = tbToTester.Enabled = enableCreate;

			SetTitle();
		}
		/// <summary>
		/// Returns true when the current data may be dropped: nothing unsaved, the user answers No,
		/// or answers Yes and the save succeeds. Cancel, or a failed or cancelled save, returns
		/// false so the caller keeps the data.
		/// </summary>
		bool CheckSave()
		{
			if(!m_saved)
			{
				string name = string.IsNullOrEmpty(m_filePath) ? Txt.UNTITLED : Path.GetFileName(m_filePath);
				DialogResult res = MyMessageBox.Show(Txt.SAVE_ASK + "\r\n'" + name + "' ?", LinkWareApp.Name, 
								MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if(res == DialogResult.Cancel)
					return false;
				else if(res == DialogResult.Yes)
					return FileSave();
			}
			return true;
		}
		/// <summary>
		/// Shared gate for New, Open, From Tester and form closing. After CheckSave agrees, it
		/// closes the setups object, forgets the path and clears the tree; false means the user
		/// backed out and nothing changed.
		/// </summary>
		bool CloseIt()
		{
			if(CheckSave())
			{
                m_setups?.Close();

                m_saved = true;
				m_filePath = "";
				LoadTree();
				SetState();
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns false when the ID check fails or nothing is open; otherwise it writes to the
		/// known path or asks for one.
		/// </summary>
		bool FileSave()
		{
			if (!StartStopCheck())
				return false;
            if (m_setups != null && m_setups.Open)
            {
                if (!string.IsNullOrEmpty(m_filePath))
                {
                    return Save();
                }
                else
                    return SaveDlg();
            }
            else
                return false;
		}
		/// <summary>
		/// The chosen folder is stored in MySettings.SetupPath before writing, so it is remembered
		/// even if the write fails. Cancelling leaves m_filePath unchanged and returns false.
		/// </summary>
		bool SaveDlg()
		{
			if( m_setups?.Open == true)
			{
				SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = MySettings.SetupPath;
				dlg.Filter = m_fileFilter;
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					MySettings.SetupPath = Path.GetDirectoryName(dlg.FileName);
					m_filePath = dlg.FileName;
					dlg.Dispose();
					return Save();
				}
				dlg.Dispose();
			}
			return false;
		}

		/// <summary>
		/// Blank string entries are compacted before serialising, and the tree is rebuilt only when
		/// compaction moved something. A null or empty buffer, or an exception while writing, ends
		/// at Txt.FAIL_TO_SAVE with m_saved unchanged. FileMode.Create replaces an existing file.
		/// </summary>
		bool Save()
		{
			if(m_setups?.Open == true && !string.IsNullOrEmpty(m_filePath))
			{
                bool listsModified = CompactLists();
                byte[] data = m_setups.SaveData();
                if (data != null && data.Length > 0)
				{
					FileStream file = null;
					try
					{
						file = new FileStream(m_filePath, FileMode.Create, FileAccess.Write);
						if(file != null)
						{
							file.Write(data, 0, data.Length);
							file.Close();
							file.Dispose();

							m_saved = true;
                            if (listsModified)
                                LoadTree();
							SetState();
							return true;
						}
					}
					catch{} 
					if(file != null)
					{
						file.Close();
						file.Dispose();
					}
				}
				MyMessageBox.Show(Txt.FAIL_TO_SAVE);
			}
			return false;
		}

		/// <summary>
		/// New() runs on the same setups instance after CloseIt; m_saved stays true from CloseIt,
		/// so an untouched new set closes without a prompt.
		/// </summary>
		private void mNew_Click(object sender, System.EventArgs e)
		{
			if(CloseIt())
			{
                m_setups.New();
                SetState();
                LoadTree();
			}
		}

		/// <summary>
		/// The whole file is read into memory and passed to OpenData. If the data is rejected, the
		/// path is cleared and a message shown; the tree is rebuilt either way from whatever state
		/// OpenData left.
		/// </summary>
		private void mOpen_Click(object sender, System.EventArgs e)
		{
			if(CloseIt())
			{
				OpenFileDialog dlg = new OpenFileDialog();
                dlg.InitialDirectory = MySettings.SetupPath;
				dlg.Filter = m_fileFilter;
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					MySettings.SetupPath = Path.GetDirectoryName(dlg.FileName);

					FileStream file = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read);
					if(file != null)
					{
						Byte[] data = new Byte[file.Length];
                        file.Read(data, 0, (int)file.Length);
						file.Close();
						file.Dispose();
                        if(m_setups.OpenData(data))
                        {
                            m_filePath = dlg.FileName;
                        }
						else
						{
							m_filePath = "";
							MyMessageBox.Show(Txt.ILLEGAL_OR_CORRUPT);
						}
					}

					SetState();
					LoadTree();
				}
				dlg.Dispose();
			}
		}
		/// <summary>
		/// Rebuilds the tree from scratch: one top node per descriptor whose type the setups object
		/// holds, with child nodes hosting editors. Enum types get one combo box, IpAddress types
		/// one address input bound to index 0, String types one text box per item. Each hosted
		/// control's Tag carries what its handler needs to find the setting.
		/// </summary>
		void LoadTree()
		{
			tree1.Nodes.Clear();
            if (m_setups?.Open == true && m_infoItems != null)
            {
                foreach (SetupTypeInfo info in m_infoItems)
                {
                    if (m_setups.HasType(info.type))
                    {
                        if (info.format == SetupItemFormat.Enum)
                        {
                            DevComponents.AdvTree.Node topNode = new DevComponents.AdvTree.Node();
                            topNode.Text = SetupUtils.GetTypeName(info.type);
                            topNode.Tag = info.type;
                            tree1.Nodes.Add(topNode);

                            int setting = m_setups.GetSettingEnum(info.type);
                            // The stored value is left as it is; only the display falls back to
                            // the first item.
                            if (setting < 0)//Not set?  Assume 1st item!
                                setting = 0;
           
                            ComboBox cb = new System.Windows.Forms.ComboBox();
                            cb.FormattingEnabled = false;
                            cb.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);

                            int[] vals = m_setups.GetEnumArray(info.type);
                            // Only values with a display string become items, so item positions
                            // can differ from positions in vals. Example: vals {0,1,2} with no
                            // string for 1 gives items for 0 and 2, and a setting of 2 selects
                            // item 1. If no value matches, item 0 is selected.
                            int iNdx = 0;
                            if (vals != null && vals.Length > 0)
                            {
                                for (int i = 0; i < vals.Length; i++)
                                {
                                    int val = vals[i];
                                    string str = SetupUtils.GetString(info.type, val);
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        cb.Items.Add(str);
                                        if (val == setting)
                                            iNdx = cb.Items.Count - 1;
                                    }
                                }
                                cb.SelectedIndex = iNdx;
                            }

                            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                            node.Tag = info.type;
                            node.HostedControl = cb;
                            cb.Tag = node;
                            topNode.Nodes.Add(node);
                        }
                        if (info.format == SetupItemFormat.IpAddress)
                        {
                            DevComponents.AdvTree.Node topNode = new DevComponents.AdvTree.Node();
                            topNode.Text = SetupUtils.GetTypeName(info.type);
                            topNode.Tag = SetupType.IpAddress;//Ethernet IP
                            tree1.Nodes.Add(topNode);
                           
                            string strAddr = m_setups.GetSettingString(info.type, 0);
                            // An unset address is displayed as 0.0.0.0.
                            if (string.IsNullOrEmpty(strAddr))
                                strAddr = "0.0.0.0";
                            DevComponents.Editors.IpAddressInput address = new DevComponents.Editors.IpAddressInput();
                            address.BackgroundStyle.Class = "DateTimeInputBackground";
                            address.ButtonFreeText.Visible = false;
                            address.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                            address.Size = new System.Drawing.Size(110, 20);
                            address.Tag = info.type;
                            address.Value = strAddr;
                            address.Validating += new System.ComponentModel.CancelEventHandler(this.ipAddressInput_Validating);

                            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                            node.Tag = info.type;
                            node.HostedControl = address;
                            topNode.Nodes.Add(node);
                        }
                        if (info.format == SetupItemFormat.String)
                        {
                            DevComponents.AdvTree.Node topNode = new DevComponents.AdvTree.Node();
                            topNode.Text = SetupUtils.GetTypeName(info.type);
                            topNode.Tag = info.type;
                            tree1.Nodes.Add(topNode);
                           
                            for (int i = 0; i < info.items; i++)
                            {
                                string str = m_setups.GetSettingString(info.type, i);
                                // The same maximum length applies to every entry of this type.
                                int max = m_setups.GetSettingStringMax(info.type);
                                // Empty entries display a placeholder name; textBox_Enter clears
                                // it on focus and textBox_Validating maps a blank back to it.
                                if (string.IsNullOrEmpty(str))
                                    str = SetupUtils.GetDefaultEmptyName(info.type);
                                TextBox tb = new System.Windows.Forms.TextBox();
                                tb.Text = str;
                                tb.Size = new System.Drawing.Size(260, 20);
                                // Packs the entry index into the upper 16 bits and the type into
                                // the lower 16. Example: index 2, type 5 gives (2 << 16) | 5 =
                                // 131077; the handlers get 5 back with & 0xFFFF and 2 with >> 16.
                                int tag = ((int)i << 16) | (int)info.type;
                                tb.Tag = tag;
                                tb.MaxLength = max;
                                tb.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
                                tb.Enter += new System.EventHandler(this.textBox_Enter);
                                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                                node.Tag = info.type;
                                node.HostedControl = tb;
                                topNode.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
		}

		/// <summary>
		/// The result is not needed here; failures are reported inside FileSave.
		/// </summary>
		private void mSave_Click(object sender, System.EventArgs e)
		{
			FileSave();
		}

		/// <summary>
		/// Runs the same ID check that FileSave does, before the dialog is shown.
		/// </summary>
		private void mSaveAs_Click(object sender, System.EventArgs e)
		{
			if (!StartStopCheck())
				return;
			SaveDlg();
		}

		private void mClose_Click(object sender, System.EventArgs e)
		{
			CloseIt();
		}

		/// <summary>
		/// Close raises FormClosing, so unsaved data still prompts.
		/// </summary>
		private void mExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// The current data is closed first. If no tester is picked, the connection fails or there
		/// is no utility interface, nothing more happens and the setups stay closed. Retrieved
		/// bytes load as untitled and unsaved, so closing asks to save them; rejected data shows a
		/// message and counts as saved.
		/// </summary>
		private void mFromTester_Click(object sender, System.EventArgs e)
		{
            if (CloseIt())
            {
                using (ErrMgr.StartFunction("Reading setup info from Tester of Type " + m_tester.ToString(), null))
                {
                    TesterConnectInfo connect = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both, false);
                    ITester tester = (connect != null ? TesterManager.ConnectToTester(connect) : null);
                    ITesterUtility tu = (tester != null ? tester.GetTesterUtilities() : null);
                    if (tu != null)
                    {
                        Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        Byte[] data = tu.RetrieveSettings();
                        // The tester is disconnected before the data is parsed; the wait cursor
                        // covers only the retrieval.
                        tester.Disconnect();
                        Cursor = System.Windows.Forms.Cursors.Default;

                        m_filePath = "";
                        if (m_setups.OpenData(data))
						{
                            m_saved = false;
						}
						else
						{
							m_saved = true;
							MyMessageBox.Show(Txt.ILLEGAL_OR_CORRUPT);
						}

						LoadTree();
						SetState();
                    }
				}
			}
		}

		/// <summary>
		/// With nothing open there is nothing to check, so it returns true. Otherwise the setups
		/// object's ID check decides, and on failure Txt.ID_SEQUENCE_ERROR is shown and the save or
		/// upload is stopped.
		/// </summary>
		bool StartStopCheck()
		{
            if (m_setups?.Open == true)
            {
				bool ok = m_setups.CheckStartStopId();
				if(!ok)
					MyMessageBox.Show(Txt.ID_SEQUENCE_ERROR, LinkWareApp.Name);
				return ok;
			}
			return true;
		}
		/// <summary>
		/// Unlike From Tester, this keeps the current data open. The user confirms Txt.TO_WARN only
		/// after a tester is connected, and the tester is disconnected whether or not the upload
		/// was confirmed.
		/// </summary>
		private void mToTester_Click(object sender, System.EventArgs e)
		{
            if (!StartStopCheck())
                return;
            if (m_setups?.Open == true)
            {
                using (ErrMgr.StartFunction("Writing setup info from Tester of Type " + m_tester.ToString(), null))
                {
                    TesterConnectInfo connect = TesterSelect.SelectAttachedTester(m_tester, TesterType.Both, false);
                    ITester tester = (connect != null ? TesterManager.ConnectToTester(connect) : null);
                    ITesterUtility tu = (tester != null ? tester.GetTesterUtilities() : null);
                    if (tu!= null)
                    {
                        DialogResult res = MyMessageBox.Show(Txt.TO_WARN, LinkWareApp.Name, 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            Cursor = System.Windows.Forms.Cursors.WaitCursor;

                            bool listsModified = CompactLists();
                            byte[] data = m_setups.SaveData();
                            if (data != null)
                                tu.UpdateSettings(data);
                            // Compaction changed the data in memory, so the tree is rebuilt to
                            // match what was sent.
                            if (listsModified)
                                LoadTree();

                            Cursor = System.Windows.Forms.Cursors.Default;
                        }
                        tester.Disconnect();
                    }
                }
            }
		}

		/// <summary>
		/// Closing is cancelled when the user cancels the save prompt or the save fails.
		/// </summary>
		private void SetupsDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(!CloseIt())
				e.Cancel = true;
		}
		/// <summary>
		/// Writes only index 0, and marks the data unsaved only when the value really differs, so
		/// tabbing through the field keeps Save disabled.
		/// </summary>
		private void ipAddressInput_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DevComponents.Editors.IpAddressInput ip = (DevComponents.Editors.IpAddressInput)sender;
			string value = ip.Value;
            string curVal = m_setups.GetSettingString((SetupType)ip.Tag, 0);
			if(value != curVal)
			{
                m_setups.SetSettingString((SetupType)ip.Tag, 0, value);
				m_saved = false;
				SetState();
			}
		}
		private void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox box = (TextBox) sender;
			if(box != null)
			{
				// Tag was packed by LoadTree; see the shifts below.
				string str = box.Text;
				int type = ((int)box.Tag & 0xFFFF);
                int index = ((int)box.Tag >> 16);
				if(string.IsNullOrEmpty(str))
				{
					str = SetupUtils.GetDefaultEmptyName((SetupType)type);
					box.Text = str;
				}
				else
				{
					// Every character must appear in the setups object's valid set. The first one
					// that does not is reported, focus goes back to the box and the edit is not
					// stored; for example, if ';' is not valid, "ab;c" reports ';'.
					string validChars = m_setups.GetValidChars();
					foreach(char ch in str)
					{
						if(!validChars.Contains(ch))
						{
							MyMessageBox.Show(Txt.IDLIST_ERR_ILLEGAL_CHAR + "\r\n'" + ch.ToString() + "'");
							box.Select();
							return;
						}
					}
				}

                // A blank stored value is compared as the placeholder, so leaving an empty entry
                // blank, or typing exactly the placeholder name, counts as no change.
                string curVal = m_setups.GetSettingString((SetupType)type, index);
				if(string.IsNullOrEmpty(curVal))
					curVal = SetupUtils.GetDefaultEmptyName((SetupType)type);

				if(str != curVal)
				{
                    m_setups.SetSettingString((SetupType)type, index, str);
					m_saved = false;
					SetState();
				}
			}
		}
		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			// The setup type comes from the tree node that hosts the combo box, whichever node is
			// selected. Before LoadTree hands the box its node, its changes are not setup edits.
			DevComponents.AdvTree.Node node = cb?.Tag as DevComponents.AdvTree.Node;
			if(cb != null && node != null)
			{
				// When the filtered list is null or too short, the item position itself is used as
				// the value. Example: values {0,1,2} with no string for 1 list items for 0 and 2,
				// so choosing item 1 stores 2.
				int ndx = cb.SelectedIndex;
				int val = ndx;
                // Values without a display string have no item, so they are left out here too.
                int[] vals = m_setups.GetEnumArray((SetupType)node.Tag)?.Where(v => !string.IsNullOrEmpty(SetupUtils.GetString((SetupType)node.Tag, v))).ToArray();
                if (vals != null && ndx < vals.Length)
					val = vals[ndx];
                int curVal = m_setups.GetSettingEnum((SetupType)node.Tag);
				if(val != curVal)
				{
                    m_setups.SetSettingEnum((SetupType)node.Tag, val);
					m_saved = false;
					SetState();
				}
			}
		}
		/// <summary>
		/// Clears the placeholder on entry so the user types into an empty box; Validating puts it
		/// back if the box is left blank.
		/// </summary>
		private void textBox_Enter(object sender, System.EventArgs e)
		{
			TextBox textbox = (TextBox)sender;
			if(textbox != null)
			{
				int type = ((int)textbox.Tag & 0xFFFF);
				string str = textbox.Text;
				string def = SetupUtils.GetDefaultEmptyName((SetupType)type);
				if(str == def)
					textbox.Text = "";
			}
		}
        /// <summary>
        /// For String types with more than one slot, moves non-empty entries up over blanks that
        /// have a filled entry below them and clears the freed slot; returns whether anything
        /// moved. Example: ["A","","B",""] scanned from the end finds "B" at 2, then the blank at 1
        /// takes "B" and slot 2 is cleared, giving ["A","B","",""].
        /// </summary>
        bool CompactLists()
        {
            bool modified = false;
            if(m_infoItems != null)
            {
                foreach (SetupTypeInfo info in m_infoItems)//For Each item in List
                {
                    if (m_setups.HasType(info.type) && info.format == SetupItemFormat.String && info.items > 1)
                    {
                        bool foundset = false;
                        for (int index = info.items - 1; index >= 0; index--)//Work from end up to find first blank
                        {
                            string sVal = m_setups.GetSettingString(info.type, index);
                            if (string.IsNullOrEmpty(sVal))
                            {
                                if (foundset)//Move the next entry up
                                {
                                    for (int i = index; i < info.items; i++)
                                    {
                                        string sNewVal = m_setups.GetSettingString(info.type, i + 1);//Get Next below
                                        if (!string.IsNullOrEmpty(sNewVal))
                                        {
                                            m_setups.SetSettingString(info.type, i, sNewVal);
                                            modified = true;
                                        }
                                        else
                                        {
                                            m_setups.SetSettingString(info.type, i, "");
                                            break;// Clear setting and exit
                                        }
                                    }
                                }
                            }
                            else
                                foundset = true;
                        }
                    }
                }
            }
            return modified;
        }

        /// <summary>
        /// Platforms other than these three get no help topic.
        /// </summary>
        private void SetupsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (m_tester == ResultPlatform.Dtx)
                LwHelp.ShowTopic(LwHelpTopic.SetupsDtx);
            else if (m_tester == ResultPlatform.DspGranite)
                LwHelp.ShowTopic(LwHelpTopic.SetupsDsp);
            else if (m_tester == ResultPlatform.Mantis)
                LwHelp.ShowTopic(LwHelpTopic.SetupsMantis);
        }
    }
}
