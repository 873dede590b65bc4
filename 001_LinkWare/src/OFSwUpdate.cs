/*
 * Lets the user choose which packages in an OptiFiber update file to install, reinstall or remove
 * on an attached tester, then sends that choice to the tester. AutoUpdate or ForceUpdate first
 * selects and connects a tester and stores its utility object and current version. When the form
 * loads, it reads the update file, asks the utility to parse it into a package list, locks the
 * tester screen and keeps a separate copy of the list for the Default button. The Install and
 * Remove buttons step the selected package through its states, and SetItemAction and SetState keep
 * the row text and button labels in line. Start sends the raw file bytes and the edited list, and
 * unless the send succeeded, closing the form unlocks the screen and disconnects.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
    public partial class OFSwUpdate : Form
    {
        /// <summary>
        /// Raw bytes of the whole update file, read in Load. They are parsed into the package list
        /// there and sent again, together with the edited list, in bStart_Click.
        /// </summary>
        byte[] m_updateFileData = null;
        /// <summary>
        /// Working list that the buttons edit. Its order matches the list view rows because
        /// LoadList adds one row per package in list order, and GetSelPackage relies on that.
        /// </summary>
        private List<SwUpdatePackage> m_updateList = null;
        /// <summary>
        /// Built at load time from new SwUpdatePackage objects made from each parsed package.
        /// Default rebuilds the working list from it and never edits it, so it can be reused any
        /// number of times.
        /// </summary>
        private List<SwUpdatePackage> m_updateListBackup = null;
        /// <summary>
        /// Connection state set by AutoUpdate or ForceUpdate and cleared by Disconnect.
        /// </summary>
        private TesterConnectInfo m_testerInfo = null;
        private ITester m_iTester = null;
        private ITesterUtility m_testerUtil = null;
        /// <summary>
        /// Set only when the tester reports a good update, so that FormClosing leaves the screen
        /// lock and the connection alone.
        /// </summary>
        bool m_closed;
        private string m_updateFile;
        /// <summary>
        /// Path that Load reads. A null or empty path makes Load show a file dialog instead, and
        /// AutoUpdate fills it in from the package's temporary update path.
        /// </summary>
        public string UpdateFile
        {
            set { m_updateFile = value; }
        }
        /// <summary>
        /// Load closes the form at once when this is still null, so it must be set here or by
        /// AutoUpdate or ForceUpdate before the form is shown.
        /// </summary>
        public ITesterUtility Utility
        {
            set { m_testerUtil = value; }
        }
        /// <summary>
        /// Shown at the top of the info label in Load.
        /// </summary>
        private string m_currentVersion;
        public string CurrentVersion
        {
            set { m_currentVersion = value; }
        }
        public OFSwUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Progress callback passed to SendSwUpdateList. It forwards the percentage to the main
        /// form's progress bar with empty text, and does nothing when there is no main form.
        /// </summary>
        public void UpdateProgress(int percent)
        {
            MainForm mf = LinkWareApp.MF;
            if (mf != null)
            {
                mf.ProgressValue(percent, "");
            }
        }

        /// <summary>
        /// Acts only when a tester is connected. Clearing the utility here means a form shown
        /// afterwards closes itself in Load, and the tester screen is not unlocked here.
        /// </summary>
        public void Disconnect()
        {
            if (m_iTester != null)
            {
                m_iTester.Disconnect();
                m_iTester = null;
                m_testerInfo = null;
                m_testerUtil = null;
            }
        }
        
        /// <summary>
        /// Returns true when a tester is connected and one of three things holds: no package info
        /// was found, the app is in debug mode, or the updater dialog accepts. Only the last case
        /// sets the update file, so in the other two Load asks the user for a file. On false it
        /// disconnects, and it restores the cursor in every case.
        /// </summary>
        public bool AutoUpdate()
        {
            bool result = false;
            MainForm mf = LinkWareApp.MF;
            if (mf != null)
            {
                mf.Cursor = Cursors.WaitCursor;
            }
            // Returns null when no tester is chosen, and then no connection is attempted.
            m_testerInfo = TesterSelect.SelectAttachedTester(ResultPlatform.OptiFiber, TesterInterfaceBase.Communication.TesterType.Both, false);
            
            if (m_testerInfo != null)
            {
                m_iTester = LinkWareData.TesterManager.ConnectToTester(m_testerInfo);
            }
            else
            {
                m_iTester = null;
            }
            if (m_iTester != null)
            {
                SwUpdater.SwPackage pkg;

                pkg = SwUpdater.GetSwPackageTester(m_testerInfo.Platform, m_testerInfo.SoftwareVersion, "");
               
                m_testerUtil = m_iTester.GetTesterUtilities();

                // Debug mode skips the updater dialog and its error message but still returns
                // true, so the form can be shown with a manually picked file.
                if (pkg == null || LinkWareApp.Debug)
                {
                    if (!LinkWareApp.Debug)
                    {
                        MyMessageBox.Show(Txt.ERROR_RD_SW_INFO, LinkWareApp.Name);
                    }
                    result = true;
                }
                else
                {
                    m_currentVersion = pkg.CurrentVersion;
                    SwUpdaterDialog dlg = new SwUpdaterDialog(pkg);
                    if (dlg.SwUpdate(true, true))
                    {
                        m_updateFile = pkg.TempUpdatePath;
                        result = true;
                    }
                }
            }
            if (mf != null)
            {
                mf.Cursor = Cursors.Default;
            }
            if (!result)
            {
                Disconnect();
            }
            return result;
        }

        /// <summary>
        /// Makes the same connection as AutoUpdate but without the updater dialog. It returns true
        /// whenever a tester connects, even when no package info is found, in which case
        /// m_currentVersion keeps its old value. It never sets the update file, so Load always
        /// shows the file dialog.
        /// </summary>
        public bool ForceUpdate()
        {
            bool result = false;
            MainForm mf = LinkWareApp.MF;
            if (mf != null)
            {
                mf.Cursor = Cursors.WaitCursor;
            }
            m_testerInfo = TesterSelect.SelectAttachedTester(ResultPlatform.OptiFiber, TesterInterfaceBase.Communication.TesterType.Both, false);

            if (m_testerInfo != null)
            {
                m_iTester = LinkWareData.TesterManager.ConnectToTester(m_testerInfo);
            }
            else
            {
                m_iTester = null;
            }
            if (m_iTester != null)
            {
                SwUpdater.SwPackage pkg;

                pkg = SwUpdater.GetSwPackageTester(m_testerInfo.Platform, m_testerInfo.SoftwareVersion, "");

                m_testerUtil = m_iTester.GetTesterUtilities();
                if (pkg != null)
                {
                    m_currentVersion = pkg.CurrentVersion;
                }
                result = true;
            }

            if (mf != null)
            {
                mf.Cursor = Cursors.Default;
            }
            if (!result)
            {
                Disconnect();
            }
            return result;
        }

        /// <summary>
        /// Localizes the captions, then loads and parses the update file. It closes the form again
        /// if there is no utility, no file is chosen, the file can't be read or is empty, or the
        /// parsed list is empty.
        /// </summary>
        private void OFSwUpdate_Load(object sender, EventArgs e)
        {
            m_closed = false;
            this.Text = Txt.SW_UPDATE;
            hdrName.Text = Txt.UPDATE_PKG;
            hdrAction.Text = Txt.ACTION;
            hdrVer.Text = Txt.PKG_VERSION;
            bDefault.Text = Txt.DEFAULT;
            bInstall.Text = Txt.INSTALL;
            bRemove.Text = Txt.REMOVE;
            bStart.Text = Txt.START;
            bCancel.Text = Txt.CANCEL;

            bool doLoad = false;
            if (m_testerUtil != null)
            {
                string path = m_updateFile;
                if (string.IsNullOrEmpty(path))
                {
                    // Only .ofu and .zip files are offered, and the chosen folder is saved to the
                    // settings so the dialog opens there next time.
                    System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                    ofd.InitialDirectory = MySettings.OFSWPath;
                    ofd.Filter = "OptiFiber Update files (*.ofu .zip)|*.ofu; *.zip";
                    if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        MySettings.OFSWPath = System.IO.Path.GetDirectoryName(ofd.FileName);
                        path = ofd.FileName;
                    }
                    ofd.Dispose();
                }

                if (!string.IsNullOrEmpty(path))
                {
                    System.IO.FileStream fs = null;
                    // Read errors are swallowed, which leaves m_updateFileData null, and the form
                    // then closes itself below.
                    try
                    {
                        fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        if (fs != null && fs.Length > 0)
                        {
                            m_updateFileData = new byte[fs.Length];
                            fs.Read(m_updateFileData, 0, (int)fs.Length);
                        }
                    }
                    catch
                    {
                    }
                    // Placed after the try block so the stream is closed whether or not the read
                    // succeeded.
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    if (m_updateFileData != null && m_updateFileData.Length > 0)
                    {
                        m_updateList = m_testerUtil.ReadSwUpdateList(m_updateFileData);
                        if (m_updateList != null && m_updateList.Count > 0)
                        {
                            // The tester screen is locked only once a non-empty list has been
                            // found, and FormClosing unlocks it.
                            m_testerUtil.LockScreen(true);
                            m_updateListBackup = new List<SwUpdatePackage>();
                            // The label lists the current version, then one line for each package
                            // whose name contains "module" in any letter case, with its installed
                            // version. For example, packages "Main" and "Fiber Module" add one
                            // module line.
                            string mfo = Txt.CUR_VERSION + ": " + m_currentVersion;

                            foreach (SwUpdatePackage pkg in m_updateList)
                            {
                                SwUpdatePackage swp = new SwUpdatePackage(pkg);
                                m_updateListBackup.Add(swp);
                                if (pkg.name.ToLower().Contains("module"))
                                {
                                    string add = "\r\n" + Txt.CUR_MODULE_VER + ": " +  pkg.instVersion;
                                    mfo += add;
                                }
                            }
                            lblInfo.Text = mfo;
                            LoadList();
                            // Selecting the first row raises SelectedIndexChanged, so SetState
                            // runs and the buttons get labels that match that package.
                            lv1.Items[0].Selected = true;
                            doLoad = true;
                        }
                    }
                }
            }
            // Closing from inside Load still raises FormClosing, which unlocks and disconnects the
            // tester when it is connected.
            if (!doLoad)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Rebuilds every row from the working list. The action column shows Install, Remove or
        /// Installed, and stays blank for a package that is neither marked nor up to date.
        /// </summary>
        private void LoadList()
        {
            lv1.Items.Clear();
            if (m_updateList != null)
            {
                foreach (SwUpdatePackage pkg in m_updateList)
                {
                    ListViewItem lvi = lv1.Items.Add(pkg.name);
                    if (lvi != null)
                    {
                        string acttxt = "";
                        if (pkg.state == SwUpdatePackage.SwUpdateState.Install)
                        {
                            acttxt = Txt.INSTALL;
                        }
                        else if (pkg.state == SwUpdatePackage.SwUpdateState.UnInstall)
                        {
                            acttxt = Txt.REMOVE;
                        }
                        else if (pkg.UpToDate())
                        {
                            acttxt = Txt.INSTALLED;
                        }
                        lvi.SubItems.Add(acttxt);
                        lvi.SubItems.Add(pkg.version);
                    }
                }
            }
        }

        /// <summary>
        /// The Remove button is shown only for packages that can be uninstalled. For a package
        /// marked for removal, the Install button is hidden so only "don't remove" is offered. With
        /// no selection, Install keeps its last label and Remove is hidden.
        /// </summary>
        private void SetState()
        {
            bInstall.Visible = true;
            bRemove.Visible = false;

            SwUpdatePackage pkg = GetSelPackage();
            if (pkg != null)
            {
                if (pkg.state == SwUpdatePackage.SwUpdateState.Install)
                {
                    bInstall.Text = Txt.DONT_INSTALL;
                }
                else if (pkg.UpToDate())
                {
                    bInstall.Text = Txt.REINSTALL;
                }
                else
                {
                    bInstall.Text = Txt.INSTALL;
                }

                if (pkg.canUninstall)
                {
                    bRemove.Visible = true;
                    if (pkg.state == SwUpdatePackage.SwUpdateState.UnInstall)
                    {
                        bInstall.Visible = false;
                        bRemove.Text = Txt.DONT_REMOVE;
                    }
                    else
                    {
                        bRemove.Text = Txt.REMOVE;
                    }
                }
            }
        }

        /// <summary>
        /// Throws away all edits by rebuilding the working list from new objects made from the
        /// backup, then reselects the first row.
        /// </summary>
        private void bDefault_Click(object sender, EventArgs e)
        {
            m_updateList = new List<SwUpdatePackage>();
            foreach (SwUpdatePackage p in m_updateListBackup)
            {
                SwUpdatePackage swp = new SwUpdatePackage(p);
                m_updateList.Add(swp);
            }

            LoadList();
            if (m_updateList != null && m_updateList.Count > 0)
            {
                lv1.Items[0].Selected = true;
            }
            lv1.Focus();
        }

        /// <summary>
        /// Maps the single selected row to the package at the same index. Returns null when nothing
        /// is selected or the index is past the end of the list.
        /// </summary>
        private SwUpdatePackage GetSelPackage()
        {
            if (m_updateList != null && m_updateList.Count > 0)
            {
                if (lv1.SelectedItems.Count == 1)
                {
                    int i = lv1.SelectedItems[0].Index;

                    if (i >= m_updateList.Count)
                    {
                        return null;
                    }
                    return m_updateList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Updates only the action column of the selected row, using the same text rules as
        /// LoadList.
        /// </summary>
        private void SetItemAction(SwUpdatePackage pkg)
        {
            if (pkg != null && lv1.SelectedItems.Count == 1)
            {
                string acttxt = "";
                if (pkg.state == SwUpdatePackage.SwUpdateState.Install)
                {
                    acttxt = Txt.INSTALL;
                }
                else if (pkg.state == SwUpdatePackage.SwUpdateState.UnInstall)
                {
                    acttxt = Txt.REMOVE;
                }
                else if (pkg.UpToDate())
                {
                    acttxt = Txt.INSTALLED;
                }

                lv1.SelectedItems[0].SubItems[1].Text = acttxt;
            }
        }

        private void bInstall_Click(object sender, EventArgs e)
        {
            SwUpdatePackage pkg = GetSelPackage();

            if (pkg != null)
            {
                if (pkg.state == SwUpdatePackage.SwUpdateState.Install)
                {
                    // Clicking Install on a package already marked for install undoes the mark. It
                    // goes back to Installed if the tester already has this version, otherwise to
                    // DontInstall.
                    pkg.state = (pkg.UpToDate()) ? SwUpdatePackage.SwUpdateState.Installed : SwUpdatePackage.SwUpdateState.DontInstall;
                }
                else if (pkg.state == SwUpdatePackage.SwUpdateState.DontInstall)
                {
                    // A package that is already up to date does not get marked for install on the
                    // first click; it becomes Installed and the button then offers Reinstall.
                    pkg.state = (pkg.UpToDate()) ? SwUpdatePackage.SwUpdateState.Installed : SwUpdatePackage.SwUpdateState.Install;
                }
                else if (pkg.state == SwUpdatePackage.SwUpdateState.Installed)
                {
                    // A click on an installed package works as Reinstall. A package marked for
                    // removal is not changed by this button, which SetState hides in that state
                    // anyway.
                    pkg.state = SwUpdatePackage.SwUpdateState.Install;
                }

                SetItemAction(pkg);
                SetState();
            }
        }

        /// <summary>
        /// For packages that can be uninstalled, a click from Installed or any other state except
        /// UnInstall marks the package for removal, and a click from UnInstall undoes it. Packages
        /// that can't be uninstalled never change.
        /// </summary>
        private void bRemove_Click(object sender, EventArgs e)
        {
            SwUpdatePackage pkg = GetSelPackage();

            if (pkg != null)
            {
                if (pkg.state == SwUpdatePackage.SwUpdateState.Installed)
                {
                    if (pkg.canUninstall)
                    {
                        pkg.state = SwUpdatePackage.SwUpdateState.UnInstall;
                    }
                }
                else if (pkg.state == SwUpdatePackage.SwUpdateState.UnInstall)
                {
                    if (pkg.canUninstall)
                    {
                        // Cancelling a removal returns the package to Installed when the installed
                        // version matches, otherwise it marks the package for install.
                        pkg.state = (pkg.UpToDate()) ? SwUpdatePackage.SwUpdateState.Installed : SwUpdatePackage.SwUpdateState.Install;
                    }
                }
                else
                {
                    if (pkg.canUninstall)
                    {
                        pkg.state = SwUpdatePackage.SwUpdateState.UnInstall;
                    }
                }

                SetItemAction(pkg);
                SetState();
            }
        }

        /// <summary>
        /// Disables every button and the list during the send, including Cancel, so nothing can be
        /// edited or closed mid-transfer.
        /// </summary>
        private void SetButtons(bool enabled)
        {
            bDefault.Enabled = enabled;
            bCancel.Enabled = enabled;
            bStart.Enabled = enabled;
            bRemove.Enabled = enabled;
            bInstall.Enabled = enabled;
            lv1.Enabled = enabled;
        }

        /// <summary>
        /// Starts only when at least one package is marked Install or UnInstall, and otherwise asks
        /// the user to make a choice. Nothing happens when there is no utility.
        /// </summary>
        private void bStart_Click(object sender, EventArgs e)
        {
            bool startUpdate = false;

            foreach (SwUpdatePackage pkg in m_updateList)
            {
                if (pkg.state == SwUpdatePackage.SwUpdateState.Install || pkg.state == SwUpdatePackage.SwUpdateState.UnInstall)
                {
                    startUpdate = true;
                }
            }
            if (startUpdate)
            {
                if (m_testerUtil != null)
                {
                    if (m_testerUtil.IsConnected())
                    {
                        Cursor = Cursors.WaitCursor;

                        MainForm mf = LinkWareApp.MF;
                        if (mf != null)
                        {
                            mf.ProgressStart(Txt.WRITING_TESTER, "", 99, false);
                            mf.Cursor = Cursors.WaitCursor;
                            mf.Invalidate();
                        }
                        // Lets the main form repaint its progress bar and cursor before the send
                        // starts, since the send runs on this thread.
                        Application.DoEvents();

                        SetButtons(false);
                        // Sends the whole file and the edited list, reporting progress through
                        // UpdateProgress into a bar whose maximum was set to 99.
                        UpdateStat stat = m_testerUtil.SendSwUpdateList(m_updateFileData, m_updateList, UpdateProgress);

                        if (mf != null)
                        {
                            mf.ProgressEnd();
                            mf.Cursor = Cursors.Default;
                        }
                        SetButtons(true);
                        Cursor = Cursors.Default;
                        Application.DoEvents();

                        string resultS = "";

                        switch (stat)
                        {
                            case UpdateStat.BadFile:
                                resultS = Txt.BAD_DATA_FILE;
                                break;
                            case UpdateStat.NotNeeded:
                                resultS = Txt.SWU_NOT_NEEDED;
                                break;
                            case UpdateStat.Busy:
                                resultS = Txt.TESTER_BUSY;
                                break;
                            case UpdateStat.NoFile:
                                resultS = Txt.SWU_MISSING;
                                break;
                            case UpdateStat.BatteryLow:
                                resultS = Txt.SWU_LOW_BAT;
                                break;
                            case UpdateStat.Good:
                                resultS = Txt.SWU_GOOD;
                                // Set before Close so that FormClosing keeps the connection and
                                // the screen lock as they are. The message below is still shown
                                // after the close.
                                m_closed = true;
                                this.Close();
                                break;
                            case UpdateStat.FailedWritting:
                            default:
                                resultS = Txt.OF_BAD_UPGRADE;
                                break;
                        }
                        MyMessageBox.Show(mf, resultS, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // The form closes after this message. Because IsConnected is false,
                        // FormClosing does not unlock or disconnect.
                        MyMessageBox.Show(LinkWareApp.MF, Txt.NOT_CONNECTED_TO, LinkWareApp.Name);
                        this.Close();

                    }
                }
            }
            else
            {
                MyMessageBox.Show(Txt.MUST_SEL);
            }
        }

        private void lv1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetState();
        }

        /// <summary>
        /// Unlocks the tester screen and disconnects on any close except after a good update. It
        /// does this only when the utility reports a connection and a tester object exists, so when
        /// only Utility was set, nothing is done here.
        /// </summary>
        private void OFSwUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_closed)
            {
                if (m_testerUtil != null && m_testerUtil.IsConnected())
                {
                    if (m_iTester != null)
                    {
                        m_testerUtil.LockScreen(false);
                        m_iTester.Disconnect();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the software update help topic when the user presses F1.
        /// </summary>
        private void OFSwUpdate_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.SwUpdateOF);
        }
    }
}
