/*
 * Runs a firmware update on an attached Tesla-platform tester. AutoUpdate picks and connects a
 * tester, takes its utility interface and main flag, then calls Update. Update can also run alone
 * once the Utility and, optionally, UpdateFile setters have been used. Update reads the whole
 * update file into memory and hands it to the utility's UpdateFirmware. It passes UpdateProgress
 * and UpdateProgressInfo as callbacks, so the main form's progress bar follows the write. The
 * result status is turned into a message box or a true return.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using LinkWareData;

namespace LinkWare {
  public class TeslaSwUpdate {
    private string        m_updateFile;
    private ITesterUtility    m_utility;
    /// <summary>
    /// Set only by AutoUpdate from the selected tester's Main flag, so it stays false when Update
    /// is called directly.
    /// </summary>
    private bool          m_main;

    public string UpdateFile {
      set { m_updateFile = value; }
    }

    public ITesterUtility Utility {
      set { m_utility = value; }
    }

    /// <summary>
    /// Progress callback for UpdateFirmware; DoEvents lets the form repaint while the firmware
    /// write holds the UI thread.
    /// </summary>
    public void UpdateProgress( int percent ) {
      MainForm mf = LinkWareApp.MF;
      if ( mf != null ) {
        mf.ProgressValue( percent, "" );
        mf.DoEvents();
      }
    }

    /// <summary>
    /// Update the UI progress bar status information.
    /// </summary>
    /// <param name="info">Progress status value to be applied to the UI.</param>
    public void UpdateProgressInfo( string info ) {
      MainForm mf = LinkWareApp.MF;
      if ( mf != null ) {
        mf.ProgressInfo2( info );
        mf.DoEvents();
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    public bool AutoUpdate() {

      // The wait cursor is set before tester selection and restored on both the no-tester exit and
      // the normal exit.
      MainForm mf = LinkWareApp.MF;
      if ( mf != null ) mf.Cursor = Cursors.WaitCursor;

      // If no tester is chosen or the connection fails, the method returns false without calling
      // Update.
      TesterConnectInfo info = TesterSelect.SelectAttachedTester( ResultPlatform.Tesla, TesterType.Both , false );
      var tester = info == null ? null : TesterManager.ConnectToTester( info );
      if( tester == null ) {
        if ( mf != null ) mf.Cursor = Cursors.Default;
        return false;
      }

      m_utility = tester.GetTesterUtilities();
      m_main = info.Main;
      // The tester stays connected for the whole of Update and is disconnected only after it
      // returns.
      bool r = Update();

      tester.Disconnect();
      if ( mf != null ) mf.Cursor = Cursors.Default;
      return r;
    }

    ///////////////////////////////////////////////////////////////////////////
    public bool Update() {
      bool r = false;
      bool dbg = LinkWareApp.Debug;
      // Without a utility interface there is no way to reach the tester, so nothing is attempted.
      if ( m_utility == null ) return false;

      string path = m_updateFile;
      // With no preset file, the user picks one, and the chosen folder is saved as the next
      // starting directory. If the dialog is cancelled, path stays empty and the next check
      // returns false.
      if ( string.IsNullOrEmpty( path )) {
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.InitialDirectory = MySettings.TeslaSwPath;
        dialog.Filter = "FI-3000 Update files (*.fip)|*.fip|All files (*.*)|*.*";
        if (dialog.ShowDialog() == DialogResult.OK) {
          MySettings.TeslaSwPath = Path.GetDirectoryName( dialog.FileName );
          path = dialog.FileName;
        }
        dialog.Dispose();
      }
      if ( string.IsNullOrEmpty( path )) return false;


      bool mainFile = true;
      TaskManager tm = new TaskManager();
      // The whole file is read into one array; (int) fp.Length limits this to files under 2 GB.
      FileStream fp = new FileStream( path, FileMode.Open, FileAccess.Read );
      byte [] data = new byte [fp.Length];
      fp.Read( data, 0, (int) fp.Length );
      fp.Close();
      fp.Dispose();
      if( data != null && data.Length > 0 ) {
        // A main-unit/remote-unit mismatch stops the update with a message, unless the app runs in
        // debug mode.
        if ( ( m_main && !mainFile ) || ( ! m_main && mainFile )) {
          if ( ! LinkWareApp.Debug ) {
            MyMessageBox.Show( TextLib.Txt.BAD_SOURCE_FILE, LinkWareApp.Name );
            return false;
          }
        }

        using (new LwBusy()) {

          MainForm mf = LinkWareApp.MF;
          if( mf != null ) {
            // The progress bar is started with a maximum of 99 before the blocking UpdateFirmware
            // call and ended right after it.
            mf.ProgressStart( TextLib.Txt.WRITING_TESTER, "", 99, false );
            mf.Cursor = Cursors.WaitCursor;
            mf.Invalidate();
            mf.DoEvents();
          }
          UpdateStat s = m_utility.UpdateFirmware( data, dbg, UpdateProgress, UpdateProgressInfo );
          if ( mf != null ) {
            mf.ProgressEnd();
            mf.Cursor = Cursors.Default;
          }

          // Each known failure status shows its own message and leaves r false. Any other status,
          // including success, falls to default and returns true.
          switch ( s ) {
            case UpdateStat.FailedWritting:   MyMessageBox.Show( TextLib.Txt.FAIL_WRITE, LinkWareApp.Name ); break;
            case UpdateStat.BadFile: MyMessageBox.Show( TextLib.Txt.BAD_DATA_FILE + " (1)", LinkWareApp.Name ); break;
            case UpdateStat.NotNeeded: MyMessageBox.Show( TextLib.Txt.SWU_NOT_NEEDED, LinkWareApp.Name ); break;
            case UpdateStat.Busy: MyMessageBox.Show( TextLib.Txt.TESTER_BUSY, LinkWareApp.Name ); break;
            case UpdateStat.NoFile: MyMessageBox.Show( TextLib.Txt.SWU_MISSING, LinkWareApp.Name ); break;
            case UpdateStat.BatteryLow: MyMessageBox.Show( TextLib.Txt.SWU_LOW_BAT, LinkWareApp.Name ); break;
            default: r = true; break;
          }
        }
      }
      else {
        MyMessageBox.Show( TextLib.Txt.BAD_DATA_FILE + " (2)", LinkWareApp.Name );
      }
      return r;
    }
  }
}
