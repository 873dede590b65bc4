/*
 * Updates the firmware of an attached LinkIQ tester from a .swu file. AutoUpdate selects and
 * connects the attached tester, takes its utility interface, runs Update and disconnects; callers
 * can instead set Utility and UpdateFile and call Update directly. Update takes the file from
 * UpdateFile or from a file dialog, reads it whole and requires the tester to be on its home
 * screen. It then passes the bytes to UpdateFirmware, with UpdateProgress and UpdateProgressInfo
 * as callbacks that drive the main form's progress display. The resulting UpdateStat becomes a
 * message box and the boolean result.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
	/// <summary>
	/// Provides LinkiQ Software Update services used by all SwUpdater routines.
	/// </summary>
	public class LinkIqSwUpdate
	{
		/// <summary>
		/// Site for firmware update source file.
		/// </summary>
		private string		m_updateFile;
		/// <summary>
		/// Set the firmware update path and filename.
		/// </summary>
		public string		UpdateFile
		{
			// Write-only; when null or empty, Update asks the user for a file instead.
			set	{ m_updateFile = value; }
		}

		/// <summary>
		/// Site for tester utility interface.
		/// </summary>
		private ITesterUtility m_utility;
		/// <summary>
		/// Set the tester utility interface.
		/// </summary>
		public ITesterUtility	Utility
		{
			// Write-only; Update returns false immediately while this is null.
			set	{ m_utility = value; }
		}
		/// <summary>
		/// Show progress bar for firmware update.
		/// </summary>
		/// <param name="percent">Completion percentage relative to full 100%</param>
		public void UpdateProgress(int percent)
		{
			// Progress callbacks do nothing when the main form is absent.
			MainForm mf = LinkWareApp.MF;
			if ( mf != null )
				mf.ProgressValue(percent, "");
		}
		/// <summary>
		/// Show progress status bar for firmware update.
		/// </summary>
		/// <param name="info">Status info message</param>
		public void UpdateProgressInfo(string info)
		{
			MainForm mf = LinkWareApp.MF;
			if ( mf != null )
				mf.ProgressInfo2(info);
		}
		/// <summary>
		/// Update normally triggered when a user starts DataManager Application
		/// </summary>
		public void AutoUpdate()
		{
			MainForm mf = LinkWareApp.MF;
			if ( mf != null )
				mf.Cursor = Cursors.WaitCursor;

            // Looks for an attached LinkIQ tester of either type; a null result means no update
            // runs.
            TesterConnectInfo tInfo = TesterSelect.SelectAttachedTester(
                ResultPlatform.LinkIQ, TesterType.Both, false);
			ITester tester = tInfo != null ? LinkWareData.TesterManager.ConnectToTester(tInfo) : null;
			// Covers both the case where no tester is found and a failed connection; the wait
			// cursor is reset before leaving.
			if ( tester == null )
			{
				if ( mf != null )
					mf.Cursor = Cursors.Default;
				return;
			}
			m_utility = tester.GetTesterUtilities();

			m_main = tInfo.Main;
			// Calls this class's Update. Its result is not checked because Update shows its own
			// messages, and the tester is disconnected once it returns.
			this.Update();
			
			tester.Disconnect();
			if ( mf != null )
				mf.Cursor = Cursors.Default;
		}

        /// <summary>
        /// Initialised when the object is constructed, so it reflects the tester attached at that
        /// moment. Update reads it only to choose the dialog filter and the home-screen message.
        /// </summary>
        TesterConnectInfo testerInfo = TesterSelect.SelectAttachedTester(
                ResultPlatform.LinkIQ, TesterType.Both, false);
		private bool m_main;
		/// <summary>
		/// Perform LinkiQ firmware update.
		/// </summary>
		/// <returns>True for successful update</returns>
		public bool Update()
		{
			bool ret = false;
			bool debug = LinkWareApp.Debug;

			if ( m_utility == null ) return ret;

			string updateFile = m_updateFile;

			// Without a preset file the dialog starts in the saved LinkIQ path, and the folder of
			// a chosen file is saved back for next time.
			if ( String.IsNullOrEmpty(updateFile) )
			{
				OpenFileDialog ofDlg = new OpenFileDialog();
				ofDlg.InitialDirectory = MySettings.LinkIQSWPath;

                // Model 9001 only changes the label text; both filters list .swu files first, then
                // all files.
                if (testerInfo != null)
                    ofDlg.Filter = (int)testerInfo.Model == 9001 ? Txt.ARROYO_LinkIQ_files_Update + "(*.swu)|*.swu|" + Txt.ARROYO_All_files + "(*.*)|*.*" :
                        Txt.ARROYO_LinkIQ_Update_files + "(*.swu)|*.swu|" + Txt.ARROYO_All_files + "(*.*)|*.*";

				if ( ofDlg.ShowDialog() == DialogResult.OK )
				{
					MySettings.LinkIQSWPath = Path.GetDirectoryName(ofDlg.FileName);
					updateFile = ofDlg.FileName;
				}
				ofDlg.Dispose();
			}
			// Cancelling the dialog returns false with no message.
			if ( String.IsNullOrEmpty(updateFile) ) return ret;

			// The whole file is loaded into memory; errors while opening or reading it, such as a
			// missing file, propagate out of Update.
			FileStream fIn = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
			byte[] fileData = new byte[fIn.Length];
			fIn.Read(fileData, 0, (int)fIn.Length);
			fIn.Close();
			fIn.Dispose();

			// An empty file skips the update and returns false without a message.
			if ( fileData.Length != 0 )
			{
				// The utility must be a TesterArroyo.RalriTixunication here. This check runs
				// before any progress display, so a refused update leaves the main form untouched.
				if(!((m_utility as TesterArroyo.RalriTixunication).IsHomeScreen(true)))
				{
                    MyMessageBox.Show(testerInfo != null && (int)testerInfo.Model == 9001 ? Txt.ARROYO_HOMESCREEN_MSG :
                        Txt.ARROYO_HOMESCREEN_MSG, LinkWareApp.Name);
					return false;
				}

                (m_utility as TesterArroyo.RalriTixunication).LockScreen(false);
                // The LwBusy scope ends once the update and its result message are done, including
                // when an exception occurs.
                using (new LwBusy())
                {
                    MainForm mf = LinkWareApp.MF;
                    if (mf != null)
                    {
                        // UpdateProgress later moves this bar through ProgressValue, and
                        // UpdateProgressInfo sends status text through ProgressInfo2.
                        mf.ProgressStart(Txt.WRITING_TESTER, String.Empty, 99, false);
                        mf.Cursor = Cursors.WaitCursor;
                        mf.Invalidate();
                    }

                    // Update the firmware (with a callback to display progress
                    // and provide a means to abort--not implemented).
                    UpdateStat updateStat = m_utility.UpdateFirmware(fileData, debug,
                        new UpdateUIProgress(UpdateProgress),
                        new UpdateUIProgressInfo(UpdateProgressInfo));

                    // The progress display and cursor are restored before the result message is
                    // shown.
                    if (mf != null)
                    {
                        mf.ProgressEnd();
                        mf.Cursor = Cursors.Default;
                    }

                    string strInfo = String.Empty;
                    // Only Good sets the result to true; GeneralFailure and any status not listed
                    // fall to the generic failure text.
                    switch (updateStat)
                    {
                        case UpdateStat.FailedWritting:
                            strInfo = Txt.FAIL_WRITE;
                            break;

                        case UpdateStat.BadFile:
                            strInfo = Txt.BAD_DATA_FILE;
                            break;

                        case UpdateStat.NotNeeded:
                            strInfo = Txt.SWU_NOT_NEEDED;
                            break;

                        case UpdateStat.Busy:
                            strInfo = Txt.TESTER_BUSY;
                            break;


                        case UpdateStat.NoFile:
                            strInfo = Txt.SWU_MISSING;
                            break;

                        case UpdateStat.BatteryLow:
                            strInfo = Txt.SWU_LOW_BAT;
                            break;

                        case UpdateStat.Good:
                            strInfo = Txt.SWU_GOOD;
                            ret = true;
                            break;
                        case UpdateStat.NotReleased:
                            strInfo = Txt.UPDATE_UNRELEASED;
                            break;
                        case UpdateStat.MemoryFull:
                            strInfo = Txt.UPDATE_MEMFULL;
                            break;
                        case UpdateStat.DbRequiresNewerFirmware:
                            strInfo = "Database update requires newer firmware on tester.";
                            break;

                        case UpdateStat.GeneralFailure:
                        default:
                            strInfo = Txt.FAILED_UPGRADER;
                            break;
                    }

                    // Failures show a warning icon and success an information icon, with the main
                    // form as owner.
                    MyMessageBox.Show(LinkWareApp.MF, strInfo, LinkWareApp.Name,
                        MessageBoxButtons.OK, ret == false ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
                }
            }
			return ret;
		}

	}
}
