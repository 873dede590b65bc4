/*
 * Updates the firmware of an attached DTX main tester from a file of update bytes. AutoUpdate and
 * ForceUpdate each pick and connect a tester, take its utility object into m_utility, call Update
 * and then disconnect. Update reads the whole file into memory, sends it through UpdateFirmware
 * while reporting progress, and turns the status into a message. m_utility must be set before
 * Update does anything, and an empty m_updateFile makes Update ask the user for a file.
 */
using System;
using System.IO;
using System.Windows.Forms;

using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace LinkWare
{
    public class DtxSwUpdate
    {
        /// <summary>
        /// Path of the file Update sends; when null or empty, Update shows an open-file dialog
        /// instead. AutoUpdate overwrites it with the package's temporary path.
        /// </summary>
        private string m_updateFile;
        /// <summary>
        /// Source of the firmware write; Update returns false at once while this is null.
        /// </summary>
        private ITesterUtility m_utility;

        public string UpdateFile
        {
            set { m_updateFile = value; }
        }

        public ITesterUtility Utility
        {
            set { m_utility = value; }
        }

        /// <summary>
        /// Passed to UpdateFirmware as its progress callback; it forwards the percent to the main
        /// form's progress bar, and does nothing when there is no main form.
        /// </summary>
        public void UpdateProgress(int percent)
        {
            LinkWareApp.MF?.ProgressValue(percent, "");
        }

        // This method updates the tester's firmware from the available software package
        public void AutoUpdate()
        {
            MainForm mf = LinkWareApp.MF;
            if (mf != null)
                mf.Cursor = Cursors.WaitCursor;

            // If no tester is selected or the connection fails, the wait cursor is reset and the
            // method returns without updating.
            TesterConnectInfo tci = TesterSelect.SelectAttachedTester(ResultPlatform.Dtx, TesterType.Main, false);
            ITester tester = tci != null ? LinkWareData.TesterManager.ConnectToTester(tci) : null;
            if (tester == null)
            {
                if (mf != null)
                    mf.Cursor = Cursors.Default;
                return;
            }

            // Looks up a software package for the tester's platform and current software version.
            SwUpdater.SwPackage swp = SwUpdater.GetSwPackageTester(tci.Platform, tci.SoftwareVersion, "");
            m_utility = tester.GetTesterUtilities();

            // In debug mode, or when no package is found, Update runs with whatever m_updateFile
            // already holds, so it may open the file dialog; the error message is shown only
            // outside debug mode.
            if (swp == null || LinkWareApp.Debug)
            {
                if (!LinkWareApp.Debug)
                    MyMessageBox.Show(TextLib.Txt.ERROR_RD_SW_INFO, LinkWareApp.Name);
                Update();
            }
            else
            {
                SwUpdaterDialog swu = new SwUpdaterDialog(swp);
                // Only when the dialog reports success is the package's temporary file used and
                // written to the tester.
                if (swu.SwUpdate(true, false))
                {
                    m_updateFile = swp.TempUpdatePath;
                    Update();
                }
            }

            // Disconnects only after Update has returned, since Update uses the utility taken from
            // this connection.
            tester.Disconnect();

            if (mf != null)
                mf.Cursor = Cursors.Default;
        }

        // This method forces the tester's firmware to update from the update file
        public void ForceUpdate()
        {
            MainForm mf = LinkWareApp.MF;
            if (mf != null)
                mf.Cursor = Cursors.WaitCursor;

            TesterConnectInfo tci = TesterSelect.SelectAttachedTester(ResultPlatform.Dtx, TesterType.Main, false);
            ITester tester = tci != null ? LinkWareData.TesterManager.ConnectToTester(tci) : null;
            if (tester == null)
            {
                if (mf != null)
                    mf.Cursor = Cursors.Default;
                return;
            }

            // Skips the package lookup, so the file comes from UpdateFile or from the dialog.
            m_utility = tester.GetTesterUtilities();
            Update();
            tester.Disconnect();

            if (mf != null)
                mf.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns true only when the status falls to the default case; a missing utility, no
        /// chosen file or an empty file give false with no message.
        /// </summary>
        public bool Update()
        {
            bool retVal = false;
            bool debug = LinkWareApp.Debug;

            if (m_utility == null)
                return (retVal);

            string filename = m_updateFile;

            // The chosen folder is saved to settings only when the user presses OK; on Cancel
            // filename stays empty and the next check returns false.
            if (String.IsNullOrEmpty(filename))
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.InitialDirectory = MySettings.DtxSWPath;
                fd.Filter = "DTX Update files (*.dtx)|*.dtx|All files (*.*)|*.*";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    MySettings.DtxSWPath = Path.GetDirectoryName(fd.FileName);
                    filename = fd.FileName;
                }
                fd.Dispose();
            }

            // If a file cannot be determined then this operation is a void and cannot be completed
            if (String.IsNullOrEmpty(filename))
                return false;

            // Get binary update from the file on disk
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] updateData = new byte[fs.Length];
            fs.Read(updateData, 0, (int)fs.Length);
            fs.Close();
            fs.Dispose();

            // A zero-length file returns false before any progress bar or message is shown.
            if (updateData.Length == 0)
                return retVal;

            // We have good data to send; Start UI cursor management and progress bar
            using (new LwBusy())
            {
                MainForm mf = LinkWareApp.MF;
                if (mf != null)
                {
                    // The progress bar runs up to 99, matching the percent values sent by
                    // UpdateProgress.
                    mf.ProgressStart(TextLib.Txt.WRITING_TESTER, "", 99, false);
                    mf.Cursor = Cursors.WaitCursor;
                    mf.Invalidate();
                }

                // Do the Software Update.
                UpdateStat result = m_utility.UpdateFirmware(updateData, debug, UpdateProgress, null);

                if (mf != null)
                {
                    mf.ProgressEnd();
                    mf.Cursor = Cursors.Default;
                }

                string updateAnswer = "";
                switch (result)
                {
                case UpdateStat.FailedWritting:
                    updateAnswer = TextLib.Txt.FAIL_WRITE;
                    break;
                case UpdateStat.BadFile:
                    updateAnswer = TextLib.Txt.BAD_DATA_FILE;
                    break;
                case UpdateStat.NotNeeded:
                    updateAnswer = TextLib.Txt.SWU_NOT_NEEDED;
                    break;
                case UpdateStat.Busy:
                    updateAnswer = TextLib.Txt.TESTER_BUSY;
                    break;
                case UpdateStat.NoFile:
                    updateAnswer = TextLib.Txt.SWU_MISSING;
                    break;
                case UpdateStat.BatteryLow:
                    updateAnswer = TextLib.Txt.SWU_LOW_BAT;
                    break;
                // Any status not listed above, including success, is treated as a good update.
                default:
                    retVal = true;
                    updateAnswer = TextLib.Txt.SWU_GOOD;
                    break;
                }

                // The icon is Information on success and Warning for every failure status.
                MyMessageBox.Show(LinkWareApp.MF, updateAnswer, LinkWareApp.Name, MessageBoxButtons.OK, retVal ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }

            return retVal;
        }

    }
}
