/*
 * Flashes new firmware onto attached testers and clears their stored test records, driving each
 * job from the LinkWare main window. MantisSwUpdate picks a tester, connects, and then either
 * checks for a newer software package or goes straight to Update, which loads the firmware bytes
 * from a chosen file or an extracted zip entry. Update hands those bytes to
 * ITesterUtility.UpdateFirmware and turns the returned UpdateStat into a message box.
 * DeleteAllTests and DspSwUpdate follow the same pattern: select, connect, confirm, call the
 * tester utility, report, disconnect. Progress reaches the main window through the UpdateProgress
 * and UpdateProgressInfo callbacks.
 */
using LinkWareData;
using System;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Flash Mantis attached to computer
    /// </summary>
    public class MantisSwUpdate
    {
        /// <summary>
        /// Path of the update file to flash; once set it is reused by every later Update call on
        /// this instance instead of asking the user.
        /// </summary>
        private string m_updateFile;
        /// <summary>
        /// Tester utility that Update writes to; Update returns false while this is null, so it
        /// must be set through Utility, AutoUpdate or ForceUpdate first.
        /// </summary>
        private ITesterUtility m_utility;
        /// <summary>
        /// True when the connected tester reported context "v2"; it picks the file dialog filter
        /// and the extension searched for in zip archives.
        /// </summary>
        private bool m_versiv2;

        public string UpdateFile { set { m_updateFile = value; } }
        public ITesterUtility Utility { set { m_utility = value; } }

        /// <summary>
        /// Progress callback handed to UpdateFirmware; it is ignored when no main window exists.
        /// </summary>
        public void UpdateProgress(int percent)
        {
            MainForm mf = LinkWareApp.MF;
            mf?.ProgressValue(percent);
        }

        /// <summary>
        /// Info callback handed to UpdateFirmware; every string except "verify" is ignored, and
        /// "verify" shows the verify text and then pumps UI messages five times at 5 ms intervals,
        /// about 25 ms in all.
        /// </summary>
        public void UpdateProgressInfo(string info)
        {
            MainForm mf = LinkWareApp.MF;
            if (mf != null && !string.IsNullOrEmpty(info))
            {
                if (info == "verify")
                {
                    mf.ProgressInfo1(Txt.VERIFY_SRC_FILE);
                    // wait for tester to process
                    for (int i = 0; i < 5; i++)
                    {
                        Thread.Sleep(5);
                        Application.DoEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Connects to an attached tester and offers a package update when one is newer, otherwise
        /// falls back to a manual Update; the wait cursor is reset and the tester disconnected on
        /// every path that connected.
        /// </summary>
        public void AutoUpdate()
        {
            if (LinkWareApp.MF != null)
                LinkWareApp.MF.Cursor = Cursors.WaitCursor;
            TesterConnectInfo testerInfo = TesterSelect.SelectAttachedTester(ResultPlatform.Mantis, TesterInterfaceBase.Communication.TesterType.Both, false);
            TesterInterfaceBase.Communication.ITester tester = testerInfo != null ? TesterManager.ConnectToTester(testerInfo) : null;
            // Returns early when no tester was chosen or the connection failed, since there is
            // nothing to disconnect.
            if (tester == null)
            {
                if (LinkWareApp.MF != null)
                    LinkWareApp.MF.Cursor = Cursors.Default;
                return;
            }
            SwUpdater.SwPackage package = SwUpdater.GetSwPackageTester(testerInfo.Platform, testerInfo.SoftwareVersion, testerInfo.Context);
            m_utility = tester.GetTesterUtilities();
            // Must be set before Update so the file filter and zip extension match this tester.
            m_versiv2 = testerInfo.Context == "v2";
            // With no package info, or in a debug build, Update runs with the current m_updateFile
            // and asks for a file if none is set.
            if (package == null || LinkWareApp.Debug) // if unable to connect or debug version
            {
                if (!LinkWareApp.Debug)
                    MyMessageBox.Show(Txt.ERROR_RD_SW_INFO, LinkWareApp.Name);
                Update();
            }
            else if (!package.NeedsUpdate()) // if doesn't need update
                Update();
            else
            {
                // Update runs only if the dialog reports success, and it then flashes the
                // package's temporary file.
                SwUpdaterDialog swUpdaterDlg = new SwUpdaterDialog(package);
                if (swUpdaterDlg.SwUpdate(true, false))
                {
                    m_updateFile = package.TempUpdatePath;
                    Update();
                }
            }
            tester.Disconnect();
            if (LinkWareApp.MF != null)
                LinkWareApp.MF.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Like AutoUpdate but skips the package check, so the user always goes straight to Update.
        /// </summary>
        public void ForceUpdate()
        {
            if (LinkWareApp.MF != null)
                LinkWareApp.MF.Cursor = Cursors.WaitCursor;
            TesterConnectInfo testerInfo = TesterSelect.SelectAttachedTester(ResultPlatform.Mantis, TesterInterfaceBase.Communication.TesterType.Both, false);
            TesterInterfaceBase.Communication.ITester tester = testerInfo != null ? TesterManager.ConnectToTester(testerInfo) : null;
            if (tester == null)
            {
                if (LinkWareApp.MF != null)
                    LinkWareApp.MF.Cursor = Cursors.Default;
                return;
            }
            m_utility = tester.GetTesterUtilities();
            m_versiv2 = testerInfo.Context == "v2";
            Update();
            tester.Disconnect();
            if (LinkWareApp.MF != null)
                LinkWareApp.MF.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the update bytes and writes them to the tester; it returns true only for
        /// UpdateStat.Good, and false for a missing utility, no file, a failed zip extraction or
        /// any other status.
        /// </summary>
        public bool Update()
        {
            bool ok = false;
            // In a debug build the debug flag is passed as the second argument of UpdateFirmware.
            bool debug = LinkWareApp.Debug;
            if (m_utility == null)
                return false;
            //Get update file from LinkWare
            string sourcePath = m_updateFile;
            // With no preset file the user picks one, and the chosen folder is saved for the next
            // dialog.
            if (string.IsNullOrEmpty(sourcePath))
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = MySettings.MantisSwPath;
                ofd.Filter = "Versiv Update files (*.cic; *.ciz *.zip)|*.cic;*.ciz;*.zip|All files (*.*)|*.*";
                if (m_versiv2)
                    ofd.Filter = "Versiv 2 Update files (*.ci2; *.ciz *.zip)|*.ci2;*.ciz;*.zip|All files (*.*)|*.*";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    MySettings.MantisSwPath = Path.GetDirectoryName(ofd.FileName);
                    sourcePath = ofd.FileName;
                }
                ofd.Dispose();
            }
            if (string.IsNullOrEmpty(sourcePath))
                return false;

            // Zip and .ciz archives are unpacked first and the extracted .cic or .ci2 file is
            // flashed in their place.
            if (sourcePath.EndsWith(".zip") || sourcePath.EndsWith(".ciz"))
            {
                sourcePath = ExtractUpdateFileFromZip(sourcePath);
                if (string.IsNullOrEmpty(sourcePath))
                    return false;
            }

            FileStream fs = new FileStream(path: sourcePath, mode: FileMode.Open, access: FileAccess.Read);
            byte[] data = new byte[fs.Length];
            fs.Read(data, 0, (int)fs.Length);
            fs.Close();
            fs.Dispose();
            // An empty file returns false without any message.
            if (data.Length > 0)
            {
                using (new LwBusy())
                {
                    MainForm mf = LinkWareApp.MF;
                    if (mf != null)
                    {
                        // The progress bar runs to 99, matching the percent values the
                        // UpdateFirmware callback reports.
                        mf.ProgressStart(Txt.WRITING_TESTER, "", 99, false);
                        mf.Cursor = Cursors.WaitCursor;
                        mf.Invalidate();
                    }
                    Application.DoEvents();
                    UpdateStat status = m_utility.UpdateFirmware(data, debug, new UpdateUIProgress(UpdateProgress), new UpdateUIProgressInfo(UpdateProgressInfo));
                    if (mf != null)
                    {
                        mf.ProgressEnd();
                        mf.Cursor = Cursors.Default;
                    }
                    string title = LinkWareApp.Name;
                    string msg = "";
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    // Each status maps to its own text; only Good counts as success and uses the
                    // information icon, and any unlisted status gets the generic failure text.
                    switch (status)
                    {
                        case UpdateStat.FailedWritting:
                            msg = Txt.FAIL_WRITE;
                            icon = MessageBoxIcon.Warning;
                            break;
                        case UpdateStat.BadFile:
                            msg = Txt.BAD_DATA_FILE;
                            icon = MessageBoxIcon.Warning;
                            break;
                        case UpdateStat.NotNeeded:
                            msg = Txt.SWU_NOT_NEEDED;
                            icon = MessageBoxIcon.Warning;
                            break;
                        case UpdateStat.Busy:
                            msg = Txt.TESTER_BUSY;
                            icon = MessageBoxIcon.Warning;
                            break;
                        case UpdateStat.NoFile:
                            msg = Txt.SWU_MISSING;
                            icon = MessageBoxIcon.Warning;
                            break;
                        case UpdateStat.BatteryLow:
                            msg = Txt.SWU_LOW_BAT;
                            icon = MessageBoxIcon.Warning;
                            break;
                        case UpdateStat.Good:
                            ok = true;
                            msg = Txt.SWU_GOOD + "\r\n" + Txt.MUST_UPDATE_REMOTE;
                            icon = MessageBoxIcon.Information;
                            break;
                        case UpdateStat.NotReleased:
                            msg = Txt.UPDATE_UNRELEASED;
                            icon = MessageBoxIcon.Warning;
                            break;
                        case UpdateStat.MemoryFull:
                            msg = Txt.UPDATE_MEMFULL;
                            icon = MessageBoxIcon.Warning;
                            break;
                        case UpdateStat.DbRequiresNewerFirmware:
                            msg = "Database update requires newer firmware on tester.";
                            icon = MessageBoxIcon.Warning;
                            break;
                        default:
                            msg = Txt.FAILED_UPGRADER;
                            icon = MessageBoxIcon.Warning;
                            break;
                    }
                    MyMessageBox.Show(mf, msg, title, MessageBoxButtons.OK, icon);
                }
            }
            return ok;
        }

        /// <summary>
        /// Extracts a CICs file from Est zip file
        /// </summary>
        /// <param name="zipUpdateFile">Full path to update file.</param>
        /// <returns>Empty string on error, otherwise path to .cic file</returns>
        public string ExtractUpdateFileFromZip(string zipUpdateFile)
        {
            ZipFile archive = null;
            string errMsg = null;
            try
            {
                archive = new ZipFile(zipUpdateFile);
                string updateFileExtension = m_versiv2 ? ".ci2" : ".cic";
                string installPath = Path.GetDirectoryName(zipUpdateFile);
                foreach (ZipEntry entry in archive)
                {
                    if (entry.Name.EndsWith(updateFileExtension))
                    {
                        string extractedUpdateFilePath = Path.Combine(installPath, entry.Name);
                        // Rejects entry names whose resolved path leaves installPath, for example
                        // one starting with "..\", and moves on to the next entry.
                        if (!IsInsideFolder(installPath, extractedUpdateFilePath))
                            continue;
                        byte[] buffer = new byte[4096];
                        Stream zipStream = archive.GetInputStream(entry);
                        using (FileStream outStream = File.Create(extractedUpdateFilePath))
                        {
                            StreamUtils.Copy(zipStream, outStream, buffer);
                        }
                        return extractedUpdateFilePath;
                    }
                }
                errMsg = $"No update file ending in {updateFileExtension} found in {zipUpdateFile}";
                return "";
            }
            catch (Exception ex)
            {
                errMsg = $"Exception: {ex.Message}";
                return "";
            }
            finally
            {
                if (archive != null)
                {
                    // Setting IsStreamOwner makes Close release the underlying file as well as the
                    // archive.
                    archive.IsStreamOwner = true;
                    archive.Close();
                }
                if (errMsg != null)
                {
                    MyMessageBox.Show(Txt.FAILED_UPGRADER);
                    using (Log.StartContext("Extracting versiv update file from zip"))
                        Log.ErrMsg(errMsg);
                }
            }
        }

        /// <summary>
        /// Checks whether path resolves to a location under folder, comparing without regard to
        /// case. The trailing separator stops a sibling that shares the prefix from matching: with
        /// folder C:\Upd the base becomes C:\Upd\, so C:\UpdX\a.cic fails while C:\Upd\a.cic
        /// passes. An empty folder stands for the current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Deletes every stored test record on one attached main tester of the given platform, after
    /// the user confirms.
    /// </summary>
    public class DeleteAllTests
    {
        private ResultPlatform m_tester;

        public DeleteAllTests(ResultPlatform tester)
        {
            m_tester = tester;
        }

        public void DeleteAll()
        {
            // get user to confirm
            string msg = string.Format(Txt.CONFIRM_DELETE_RECORDS, EnumString.Text(m_tester));
            LinkWareApp.MF.Cursor = Cursors.WaitCursor;
            TesterConnectInfo testerInfo = TesterSelect.SelectAttachedTester(m_tester, TesterInterfaceBase.Communication.TesterType.Main, false);
            TesterInterfaceBase.Communication.ITester tester = testerInfo != null ? TesterManager.ConnectToTester(testerInfo) : null;
            ITesterUtility utility = tester?.GetTesterUtilities();
            if (utility != null)
            {
                // Confirmation is asked only after a tester has connected, so the prompt never
                // appears without a target.
                if (MyMessageBox.Show(msg, LinkWareApp.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Records that cannot be deleted only produce a warning; deletion still goes
                    // ahead when at least one record can be removed.
                    int numCantDel = utility.RecsCantDelete();
                    int numOk = utility.RecsCanDelete();
                    if (numCantDel > 0)
                        MyMessageBox.Show(string.Format(Txt.OMNI_MMC_REC_ALERT, numCantDel), LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (numOk == 0)
                        MyMessageBox.Show(Txt.NO_TESTS_SAVED);
                    else
                        MyMessageBox.Show(utility.DeleteAllRecords() ? Txt.SUCCESS : Txt.ERROR_DELETE_TESTS);
                }
                // Disconnect runs whether or not the user confirmed.
                tester.Disconnect();
            }
            LinkWareApp.MF.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Flash DSP attached to the computer
    /// </summary>
    public class DspSwUpdate
    {
        /// <summary>
        /// Progress callback for UpdateFirmware; it does nothing when no main window exists.
        /// </summary>
        public void UpdateProgress(int percent)
        {
            MainForm mf = LinkWareApp.MF;
            if (mf != null)
                mf.ProgressValue(percent);
        }

        /// <summary>
        /// Unlike the Mantis version, this passes every info string to the second progress line.
        /// </summary>
        public void UpdateProgressInfo(string info)
        {
            MainForm mf = LinkWareApp.MF;
            if (mf != null)
                mf.ProgressInfo2(info);
        }

        /// <summary>
        /// Flashes a DSP tester from a .bin file the user picks and returns true unless
        /// UpdateFirmware reported one of the listed failures or an earlier step stopped.
        /// </summary>
        public bool Update()
        {
            bool ok = false;
            MainForm mainForm = LinkWareApp.MF;
            if (mainForm == null)
                return false;
            mainForm.Cursor = Cursors.WaitCursor;
            TesterConnectInfo testerInfo = TesterSelect.SelectAttachedTester(ResultPlatform.DspGranite, TesterInterfaceBase.Communication.TesterType.Both, false);
            if (testerInfo == null)
            {
                mainForm.Cursor = Cursors.Default;
                return false;
            }
            // Testers whose Model value is 300 show two extra warnings, and answering No stops
            // before any connection is made.
            if ((int)testerInfo.Model == 300)
            {
                if (MyMessageBox.Show(Txt.SW_UPDATE_WARN1 + "\r\n" + Txt.SW_UPDATE_WARN2, LinkWareApp.Name, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    mainForm.Cursor = Cursors.Default;
                    return false;
                }
            }
            TesterInterfaceBase.Communication.ITester tester = testerInfo != null ? TesterManager.ConnectToTester(testerInfo) : null;
            if (tester == null)
            {
                MyMessageBox.Show(Txt.NOT_CONNECTED_TO);
                mainForm.Cursor = Cursors.Default;
                return false;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = MySettings.DspSWPath;
            ofd.Filter = "DSP Update files (*.bin)|*.bin|All files (*.*)|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                MySettings.DspSWPath = Path.GetDirectoryName(ofd.FileName);
                FileStream fs = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read);
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, (int)fs.Length);
                fs.Close();
                fs.Dispose();
                if (data.Length > 0)
                {
                    DialogResult saveTestsResult = DialogResult.No;
                    mainForm.Cursor = Cursors.Default;
                    // Saving settings is offered only when the tester is a main unit and not
                    // reporting "bootloader" as its serial number; Cancel ends the update, and Yes
                    // sets the record flag passed to UpdateFirmware.
                    if (testerInfo.SerialNumber != "bootloader" && testerInfo.Main)
                    {
                        saveTestsResult = MyMessageBox.Show(Txt.SAVE_SETTINGS, LinkWareApp.Name, MessageBoxButtons.YesNoCancel);
                    }
                    if (saveTestsResult != DialogResult.Cancel)
                    {
                        using (new LwBusy())
                        {
                            ITesterUtility utility = tester.GetTesterUtilities();
                            if (utility != null)
                            {
                                mainForm.Cursor = Cursors.WaitCursor;
                                mainForm.ProgressStart(Txt.WRITING_TESTER, "", 99, false);
                                mainForm.Invalidate();
                                bool record = saveTestsResult == DialogResult.Yes;
                                
                                UpdateStat status = utility.UpdateFirmware(data, record, new UpdateUIProgress(UpdateProgress), new UpdateUIProgressInfo(UpdateProgressInfo));
                                mainForm.ProgressEnd();
                                mainForm.Cursor = Cursors.Default;
                                // Any status not listed here, Good included, is reported as
                                // success and sets ok.
                                switch (status)
                                {
                                    case UpdateStat.MisMatch:
                                        MyMessageBox.Show(Txt.BAD_SOURCE_FILE);
                                        break;
                                    case UpdateStat.BadFile:
                                        MyMessageBox.Show(Txt.BAD_DATA_FILE);
                                        break;
                                    case UpdateStat.NotNeeded:
                                        MyMessageBox.Show(Txt.SWU_NOT_NEEDED);
                                        break;
                                    case UpdateStat.Busy:
                                        MyMessageBox.Show(Txt.TESTER_BUSY);
                                        break;
                                    case UpdateStat.NoFile:
                                        MyMessageBox.Show(Txt.SWU_MISSING);
                                        break;
                                    case UpdateStat.FailedWritting:
                                        MyMessageBox.Show(Txt.SERIAL_ERROR);
                                        break;
                                    default:
                                        ok = true;
                                        MyMessageBox.Show(Txt.SUCCESS);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            mainForm.Cursor = Cursors.Default;
            ofd.Dispose();
            tester.Disconnect();
            return ok;
        }
    }


} // namespace LinkWare
