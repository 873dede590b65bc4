/*
 * Runs the main MDI window's startup, shutdown and hidden utility commands. On load it starts a
 * background worker, reads settings, and sets up logging, menus and usage tracking. When the form
 * is shown it closes the splash, offers to recover temp databases left with a .crs file, and then
 * opens whatever file or command was passed on the command line. The worker opens the temporary
 * copy/paste SQLite database and runs the update check, and its completion handler closes the form
 * when that check returns true. Paths sent by other processes arrive through WM_COPYDATA, and the
 * recent-file list is kept in eight consecutive MySettings names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using LinkWareData;
using Rebex.Net;
using SQLiteSpace;
using TesterInterfaceBase;
using TextLib;
using ZedGraph;
using Font = System.Drawing.Font;
using FontFamily = System.Drawing.FontFamily;

namespace LinkWare {
   public partial class MainForm : Office2007Form {
      /// <summary>
      /// When the active child is a DocForm, its status bar and file become current; with no child,
      /// or a child of another type, the four status fields are blanked so counts from a closed
      /// document don't stay on screen.
      /// </summary>
      void MainFrame_MdiChildActivate(object sender, EventArgs e) {
         DocForm child = ActiveMdiChild as DocForm;
         if (child != null) {
            child.SetStatusBar();
            ActiveLwFile = child.LwFile;
         } else {
            ProgLength.Text = "";
            ProgRecord.Text = "";
            ProgSelect.Text = "";
            ProgTotal.Text = "";
         }
      }

      /// <summary>
      /// Ticking the "don't display again" box clears ShowLinkWareLive, so later startups skip the
      /// dialog and only log "Not Displayed".
      /// </summary>
      void CheckLinkWareLive() {
         if (MySettings.ShowLinkWareLive) {
            LinkWareLiveInfo dispOption = new LinkWareLiveInfo(Txt.LINKWARE_LIVE_INFO, Txt.DONT_DISP_MSG_AGAIN);
            dispOption.ShowCheck = true;
            dispOption.ShowDialog();
            if (dispOption.Checked) {
               MySettings.ShowLinkWareLive = false;
            }
            StartupLogger.Log(StartupLogger.MainStep.ShowLwLive, "Displayed");
         } else {
            StartupLogger.Log(StartupLogger.MainStep.ShowLwLive, "Not Displayed");
         }
      }

      /// <summary>
      /// The worker is started first so its slower work (recert, file type registration, copy/paste
      /// db, URL list, update check) runs alongside the rest of this UI-thread setup.
      /// </summary>
      private void MainFrame_Load(object sender, EventArgs e) {
         workerStartup.RunWorkerAsync();
         StartupLogger.Log(StartupLogger.MainStep.StartedBackgroundTasks);

         MyMessageBox.Init();
         StartupLogger.Log(StartupLogger.MainStep.InitializedMsgBox);

         MySettings.Read();
         bool createGuidForInstall = false;
         // An empty InstallationGUID marks the first run on this install; the flag carries that
         // fact down so the first-time event is logged only after UsageTracker.Initialize has run.
         if (string.IsNullOrEmpty(MySettings.InstallationGUID)) {
            MySettings.InstallationGUID = Guid.NewGuid().ToString();
            createGuidForInstall = true;
         }
         StartupLogger.Log(StartupLogger.MainStep.ReadSettings);

         LinkWareApp.CheckMyFolders();
         StartupLogger.Log(StartupLogger.MainStep.SetupLwDocumentDir);

         Log.LinkWareVersion = Application.ProductVersion;
         Log.Purge();

         Text = LinkWareApp.Name;

         TxtLang.Culture = MySettings.LanguageCulture;

         m_init = true;
         SetDisplay();

         // The log file, limit dump and test-mode registration menus are shown only when
         // LinkWareApp.Debug is true.
         menuLogFile.Visible = LinkWareApp.Debug;
         menuFibLimDump.Visible = LinkWareApp.Debug;
         menuProdRegisterTestMode.Visible = LinkWareApp.Debug;
         StartupLogger.Log(StartupLogger.MainStep.SetupMenuAndToolbar);

         UsageTracker.Initialize();

         if (createGuidForInstall) {
            UsageTracker.Log("lwpc.user.firstTime", "");
         }

         timerLogUsage.Start();

         MyAccountCredentials.UpdateDevicesCrds();
      }

      /// <summary>
      /// Returns without changing anything if any of the four checked menu items is null. Every
      /// label is cleared first and filled only when a cloud persona is cached, so a signed-out
      /// menu shows no leftover organisation, name or environment text.
      /// </summary>
      public void InitSignInMenu() {
         if (menuOrg == null || menuLabelSignedIn == null
             || menuSignInOut == null || menuLabelEnv == null) {
            return;
         }

         menuLabelEnv.Text = "";

         menuLabelSignedIn.Text = "";
         menuOrg.Text = "";
         menuSignInOut.Text = "";
         menuDivider2.Text = menuDivider3.Text = menuDivider4.Text = "";
         if (MyAccountCredentials.CloudPersonaCached) {
            menuSignInOut.Text = Txt.SIGN_OUT;
            menuDivider2.Text = "|";

            menuOrg.Text = MyAccountCredentials.UserOrganization;
            // The organisation is underlined only when the user belongs to more than one
            // organisation.
            menuOrg.FontUnderline = MyAccountCredentials.UserHasManyOrgs;
            menuOrg.Visible = true;

            menuDivider3.Text = "|";

            menuLabelSignedIn.Text = MyAccountCredentials.UserFirstName;
            menuDivider4.Text = "|";

            // Development, Test and Staging get a visible tag; Production and any other value
            // leave the label empty.
            switch (RegistrationMgr.Environment) {
               case RegistrationMgr.ENV.Development:
                  menuLabelEnv.Text = "DEV";
                  break;
               case RegistrationMgr.ENV.Test:
                  menuLabelEnv.Text = "TEST";
                  break;
               case RegistrationMgr.ENV.Staging:
                  menuLabelEnv.Text = "STAGING";
                  break;
               default:
                  menuLabelEnv.Text = ""; //production is empty
                  break;
            }
         } else {
            menuSignInOut.Text = "LinkWare™ Live " + Txt.SIGN_IN;
            menuOrg.Visible = false;
         }
      }

      /// <summary>
      /// Runs on the BackgroundWorker thread. Each step is logged in order, so the last logged step
      /// shows where startup stopped. The result is the update check's verdict on whether the app
      /// should close, and it is stored only when e is not null.
      /// </summary>
      private void workerStartup_DoWork(object sender, DoWorkEventArgs e) {
         StartupLogger.Log(StartupLogger.BackgroundStep.EnteredWorkerThread);

         ReCertMgr.Init();
         StartupLogger.Log(StartupLogger.BackgroundStep.InitializedRecertMgr);

         LinkWareApp.RegisterFLWType();
         StartupLogger.Log(StartupLogger.BackgroundStep.RegisteredFlwType);

         InitCopyPaste();
         StartupLogger.Log(StartupLogger.BackgroundStep.InitalizedCopyPasteDb);
         
         UrlMgr.DownloadDynamicUrlList();
         
         System.Threading.Thread.Sleep(3000);
         bool closeApp = SwUpdateCheckStartup();

         if (e != null) {
            e.Result = closeApp;
         }
      }

      private void workerStartup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
         // Error is checked before Result is read, because RunWorkerCompletedEventArgs.Result
         // throws when Error is set; a failed or cancelled worker leaves the app open.
         if (e != null && e.Error == null && !e.Cancelled && (bool)e.Result) {
            StartupLogger.Log(StartupLogger.BackgroundStep.LeavingWorkerThread, "Closing app");
            Close();
         } else {
            StartupLogger.Log(StartupLogger.BackgroundStep.LeavingWorkerThread, "App should be visible");
         }
      }
      
      /// <summary>
      /// Runs after Load, on the UI thread, inside an ErrMgr function scope. Order: error manager,
      /// saved sort, MRU menu, splash close, terms of service, crash recovery, then command-line
      /// handling.
      /// </summary>
      private void MainForm_Shown(object sender, EventArgs e) {
         using (ErrMgr.StartFunction("Starting up Linkware main window")) {
            ErrMgr.Initialize(true);
            StartupLogger.Log(StartupLogger.MainStep.ErrMgrInitialized);

            m_sortRecs.LoadSort();
            StartupLogger.Log(StartupLogger.MainStep.LoadedSort);

            UpdateMRUList();
            StartupLogger.Log(StartupLogger.MainStep.UpdatedMRUList);

            SplashDialog splash = LinkWareApp.Splash;
            if (splash != null) {
               splash.Close();
               splash.Dispose();
            }

            // Any stored value below 1 shows the terms dialog; version 1 is then recorded and
            // written at once, however the dialog was closed.
            if (MySettings.LastAcceptedVerPcTos < 1) {
               TermsOfServiceDialog dlgTos = new TermsOfServiceDialog();
               dlgTos.ShowDialog();
               MySettings.LastAcceptedVerPcTos = 1;
               MySettings.Write();
            }

            CheckCrsFiles();
            // Command-line arguments are handled only if crash recovery did not leave an active
            // document.
            DocForm child = ActiveMdiChild as DocForm;
            if (child == null) {
               if (LinkWareApp.Args != null && LinkWareApp.Args.Length > 0) {
                  string path = LinkWareApp.Args[0];
                  // A path containing ".tst" anywhere, in any case, is queued rather than opened.
                  // A blank document is created first, and DoEvents lets it appear. The timer is
                  // stopped while the list changes and restarted afterwards, so its interval
                  // starts again from the last added path.
                  if (path.ToLower().Contains(".tst")) {
                     timerTstFiles.Stop();
                     bNew_Click(sender, e);
                     System.Threading.Thread.Sleep(100);
                     Application.DoEvents();
                     if (m_tstFiles == null) {
                        m_tstFiles = new List<string>();
                     }
                     m_tstFiles.Add(path);
                     Cursor = Cursors.WaitCursor;
                     Application.DoEvents();
                     timerTstFiles.Start();
                  } else {
                     if (OpenFlw(path)) {
                        // Args[1] is a command for the opened document. Args[2] and Args[3] are
                        // passed as pack and link, each defaulting to "" when absent.
                        if (LinkWareApp.Args.Length > 1) {
                           string cmd = LinkWareApp.Args[1];

                           // A tick is 100 ns, so 4 × 1000 × 10000 = 40,000,000 ticks = 4 s. The
                           // loop polls until the child reports Init and the app is not busy. If
                           // the deadline passes first, the command is not run.
                           long timeLimit = DateTime.Now.Ticks + (4L * 1000L * 10000L); //wait 4 seconds for the file to open

                           while (timeLimit > DateTime.Now.Ticks) {
                              child = ActiveMdiChild as DocForm;
                              if (child != null && child.Init && !LinkWareApp.Busy) {
                                 string pack = LinkWareApp.Args.Length > 2 ? LinkWareApp.Args[2] : "";
                                 string ds_link = LinkWareApp.Args.Length > 3 ? LinkWareApp.Args[3] : "";
                                 child.RunCommand(cmd, pack, ds_link);
                                 break;
                              }
                           }
                        }
                     }
                  }
               } else {
                  // The lower-cased build string is tested for the markers "night", "dev", "pv" or
                  // "beta", or for being empty. For example, "Beta 3" becomes "beta 3", matches,
                  // and shows the warning.
                  string build = LinkWareApp.Build().ToLower();
                  if (build.IndexOf("night") != -1 || build.IndexOf("dev") != -1 || build.IndexOf("pv") != -1 || build.IndexOf("beta") != -1 || build == "") {
                     MyMessageBox.Show("This is Beta software.\r\nUse at your own risk.", LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  }

                  CheckLinkWareLive();

                  // A plain start without arguments ends with a blank new document.
                  bNew_Click(sender, e);
               }
            }
         }
      }

      void menuExit_Click(object sender, EventArgs e) {
         Close();
      }

      /// <summary>
      /// WM_COPYDATA (0x4A) carries a UTF-16 path from another process in lpData. It is handled
      /// here and not passed on, while every other message goes to the base WndProc.
      /// </summary>
      protected override void WndProc(ref Message m) {
         const int WM_COPYDATA = 0x4A;

         if (m.Msg == WM_COPYDATA) {
            Win32.CopyDataStruct cds = (Win32.CopyDataStruct)Marshal.PtrToStructure(m.LParam, typeof(Win32.CopyDataStruct));

            // Uses the same case-insensitive ".tst" test as the command-line path, and feeds the
            // same timer queue.
            bool isTst = ((string)Marshal.PtrToStringUni(cds.lpData)).ToLower().Contains(".tst");

            string fileName = Marshal.PtrToStringUni(cds.lpData);
            if (isTst) {
               timerTstFiles.Stop();
               if (m_tstFiles == null) {
                  m_tstFiles = new List<string>();
               }
               m_tstFiles.Add(fileName);
               Cursor = Cursors.WaitCursor;
               Application.DoEvents();
               timerTstFiles.Start();
            }

            // A non-.tst file is opened directly only if it exists, the app is not busy, and no
            // .tst queue has been created; once m_tstFiles is non-null, such files are not opened
            // here. The open runs inside an LwBusy scope.
            if (m_tstFiles == null && !isTst && File.Exists(fileName) && !LinkWareApp.Busy) {
               using (new LwBusy()) {
                  OpenFlw(fileName);
               }
            }
         } else {
            base.WndProc(ref m);
         }
      }

      /// <summary>
      /// Results are cached per password string in m_utilsUnlocked, and the first use adds a false
      /// entry. While the entry is false the InputBox is shown, with the expected password handed
      /// to it, and only an OK result stores true. After that the utility stays unlocked for the
      /// form's lifetime, while Cancel leaves it false so the next use prompts again.
      /// </summary>
      bool UtilityPasswordCheck(string password) {
         bool unlocked;
         if (false == m_utilsUnlocked.TryGetValue(password, out unlocked)) {
            m_utilsUnlocked.Add(password, false);
         }

         if (!unlocked) {
            InputBox box = new InputBox();
            box.Password = password;
            box.UseForPassword = true;
            box.Prompt = "Enter the password:";
            box.Caption = "LinkWare Utility";
            m_utilsUnlocked[password] = (box.ShowDialog() == DialogResult.OK);
         }
         return m_utilsUnlocked[password];
      }

      /// <summary>
      /// Hidden Ctrl+Alt shortcuts. A true return marks the key as handled. Ctrl+Alt+C shows its
      /// box but leaves returnValue false, so it is reported as not handled.
      /// </summary>
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
         bool returnValue = false;

         // The password check sits in the condition, so it runs only when the keys match. A
         // refused password falls through the remaining branches, none of which match the same
         // keys, and the method returns false.
         if (keyData == (Keys.U | Keys.Control | Keys.Alt) && UtilityPasswordCheck("<UTILITY_PASSWORD_A>")) {
            CmdInterfaceDialog ci = new CmdInterfaceDialog();
            ci.Tester = ResultPlatform.Dtx;
            ci.Title = "DTX Command Prompt";
            ci.ShowDialog();
            ci.Dispose();
            returnValue = true;
         } else if (keyData == (Keys.C | Keys.Control | Keys.Alt)) {
            InvalidCommandBox box = new InvalidCommandBox();
            box.UseForPassword = true;
            box.Prompt = "Invalid Command";
            box.Caption = "LinkWare Utility";
            box.ShowDialog();
         } else if (keyData == (Keys.T | Keys.Control | Keys.Alt) && UtilityPasswordCheck("<UTILITY_PASSWORD_B>")) {
            DocForm child = ActiveMdiChild as DocForm;
            if (child != null && !LinkWareApp.Busy) {
               child.WriteBinData(LinkWareApp.Debug);
            }
            returnValue = true;
         }else if (keyData == (Keys.T | Keys.Shift | Keys.Control)) {
            ExportResultRawData();
            returnValue = true;
         } else if (keyData == (Keys.Q | Keys.Control | Keys.Alt)) {
            DocForm child = ActiveMdiChild as DocForm;
            if (child != null && !LinkWareApp.Busy) {
               child.SaveExtendedCsv();
            }
            returnValue = true;
         } else if (keyData == (Keys.M | Keys.Control | Keys.Alt)) {
            // Here the password check sits inside the branch, so the key counts as handled even
            // when the password is refused.
            if (UtilityPasswordCheck("<UTILITY_PASSWORD_A>")) {
               TesterFileTransferDialog dlg = new TesterFileTransferDialog();
               dlg.ShowDialog();
               dlg.Dispose();
            }
            returnValue = true;
         } else if (keyData == (Keys.S | Keys.Control | Keys.Alt) && UtilityPasswordCheck("<UTILITY_PASSWORD_C>")) {
            // Toggles a process-wide flag and reports its new value.
            LinkWareApp.ForceSepData = !LinkWareApp.ForceSepData;
            MessageBox.Show("Separate Data File: " + LinkWareApp.ForceSepData.ToString());
            returnValue = true;
         } else if (keyData == (Keys.R | Keys.Control | Keys.Alt)) {
            // Yes resets warning and ToS state, clears cached credentials and sets the environment
            // back to Production. No changes nothing, but the key is still reported as handled.
            if (MyMessageBox.Show("Do you wish to reset warnings and clear credentials?", LinkWareApp.Name, MessageBoxButtons.YesNo) == DialogResult.Yes) {
               CalDateWarn.Reset();
               SwUpdater.Reset();
               RegistrationMgr.ResetWarnings();
               CloudSyncMgr.ResetTosAcceptance();

               MyAccountCredentials.ClearCache();
               RegistrationMgr.Environment = RegistrationMgr.ENV.Production;
            }

            returnValue = true;
         } else if (keyData == (Keys.V | Keys.Control | Keys.Alt)) {
            menubar.Focus();
            returnValue = true;
         } else if (keyData == (Keys.Y | Keys.Control | Keys.Alt)) {
            MessageBox.Show("Code: " + ToolBox.GetUniqueSN());
            returnValue = true;
         } else if (keyData == (Keys.X | Keys.Control | Keys.Alt)) {
            // Ctrl+Alt+X is consumed without any action.
            returnValue = true;
         }
         return returnValue;
      }

      /// <summary>
      /// Closes all three copy/paste tables without null checks, so InitCopyPaste must already have
      /// run. It then deletes the temp file, ignoring failures such as a locked file, and builds a
      /// fresh database.
      /// </summary>
      public void ResetCopyDb() {
         m_recCopy.Close();
         m_adminCopy.Close();
         m_recDataCopy.Close();
         m_dbCopy = null;

         string dbName = Path.GetTempPath() + "lw_cp.sqlite";
         try {
            File.Delete(dbName);
         }
         catch { }

         InitCopyPaste();
      }

      /// <summary>
      /// The record table opens the file, and the data and admin tables open against m_recCopy. A
      /// failed open, an exception or a revision mismatch closes the tables and deletes the file,
      /// and the second pass then starts from a new file. For example, a leftover file with a
      /// different DbRev fails the first pass, is deleted, and is recreated on the second.
      /// </summary>
      private void InitCopyPaste() {
         string dbName = Path.GetTempPath() + "lw_cp.sqlite";

         m_adminCopy = new AdminTbl();
         m_recCopy = new RecTbl();
         m_recDataCopy = new RecDataTbl();

         m_dbCopy = new DatabaseManager(m_recCopy, m_recDataCopy);

         bool OK = false;
         for (int trys = 0; trys < 2 && !OK; ++trys) { //do this twice to purge an errant db
            try {
               OK = m_recCopy.Open(dbName) == SQLiteTbl.DbStat.DbGood;
               OK = OK && m_recDataCopy.Open(m_recCopy) == SQLiteTbl.DbStat.DbGood;
               OK = OK && m_adminCopy.Open(m_recCopy) == SQLiteTbl.DbStat.DbGood;
               if (OK) {
                  m_recCopy.InitNewFile();
                  m_recDataCopy.InitNewFile();

                  // The stored revision is read before SetRevs overwrites it. An empty revision,
                  // as in a new file, is accepted, while any other value must equal DbCurrentRev.
                  string dbRev = m_adminCopy.GetDbRev();
                  m_adminCopy.SetRevs(Application.ProductVersion, LinkWareApp.Build());
                  if (!string.IsNullOrEmpty(dbRev) && dbRev.CompareTo(LinkWareFile.DbCurrentRev) != 0) {
                     OK = false;
                  }
               }
            }
            catch { }
            if (!OK) {
               m_recCopy.Close();
               m_recDataCopy.Close();
               m_adminCopy.Close();
               if (File.Exists(dbName)) {
                  // The attributes are reset first because File.Delete throws on a read-only file.
                  File.SetAttributes(dbName, FileAttributes.Normal);
                  File.Delete(dbName);
               }
            }
         }

         // If both passes fail, the user only gets a message; the table members stay assigned but
         // closed.
         if (!OK) {
            MyMessageBox.Show("Failed to setup the copy/paste features.");
         }
      }

      /// <summary>
      /// Does nothing if the close was already cancelled. Otherwise it cancels any registration in
      /// progress, shows a popup, and blocks the UI thread in 100 ms sleeps until the manager stops
      /// being busy. It then closes the copy/paste tables, saves the language and settings, and
      /// flushes usage events. Any exception is logged and the close still goes ahead.
      /// </summary>
      private void MainFrame_FormClosing(object sender, FormClosingEventArgs e) {
         if (e != null && e.Cancel) {
            return;
         }

         try {
            if (m_registrationMgr != null && m_registrationMgr.Busy) {
               m_registrationMgr.CancelRegistration();

               m_registrationMgr.PopupMessage(Txt.UPDATING_REG_INFO, this, true);
               while (m_registrationMgr.Busy) {
                  System.Threading.Thread.Sleep(100);
               }
               m_registrationMgr.PopupClose(this);
            }

            if (m_recCopy != null) {
               m_recCopy.Close();
            }
            if (m_recDataCopy != null) {
               m_recDataCopy.Close();
            }
            if (m_adminCopy != null) {
               m_adminCopy.Close();
            }

            MySettings.LanguageCulture = TxtLang.Culture;
            MySettings.Write();

            UsageTracker.WriteBufferedEvents();
         }
         catch (Exception ex) {
            using (Log.StartContext("Closing LW")) {
               Log.ErrMsg(string.Format("Exception: {0}", ex.Message));
            }
         }
      }

      /// <summary>
      /// Each of the eight MRU menu items is visible only when its setting is non-empty.
      /// </summary>
      void UpdateMRUList() {
         menuMRU1.Visible = MySettings.MRU1.Length > 0;
         menuMRU1.Text = MySettings.MRU1;
         menuMRU2.Visible = MySettings.MRU2.Length > 0;
         menuMRU2.Text = MySettings.MRU2;
         menuMRU3.Visible = MySettings.MRU3.Length > 0;
         menuMRU3.Text = MySettings.MRU3;
         menuMRU4.Visible = MySettings.MRU4.Length > 0;
         menuMRU4.Text = MySettings.MRU4;
         menuMRU5.Visible = MySettings.MRU5.Length > 0;
         menuMRU5.Text = MySettings.MRU5;
         menuMRU6.Visible = MySettings.MRU6.Length > 0;
         menuMRU6.Text = MySettings.MRU6;
         menuMRU7.Visible = MySettings.MRU7.Length > 0;
         menuMRU7.Text = MySettings.MRU7;
         menuMRU8.Visible = MySettings.MRU8.Length > 0;
         menuMRU8.Text = MySettings.MRU8;
      }

      /// <summary>
      /// Relies on MRU1..MRU8 having consecutive enum values. If path is found at slot i, slots
      /// 0..i-1 move down one and path goes to the top: for A,B,C,D and path C (i=2), slot2=B and
      /// slot1=A, giving C,A,B,D. If it is not found, every entry moves down, the old MRU8 is
      /// dropped, and path becomes MRU1.
      /// </summary>
      public void AddMRUFile(string path) {
         bool found = false;
         for (int i = 0; i < 8 && !found; ++i) {
            if (MySettings.GetS((MySettings.Name)((int)MySettings.Name.MRU1 + i)) == path) {
               for (int j = i; j > 0; --j) {
                  string prev = MySettings.GetS((MySettings.Name)((int)MySettings.Name.MRU1 + (j - 1)));
                  MySettings.SetS((MySettings.Name)((int)MySettings.Name.MRU1 + j), prev);
               }
               MySettings.MRU1 = path;
               found = true;
            }
         }

         if (!found) {
            for (int i = 7; i > 0; --i) {
               string prev = MySettings.GetS((MySettings.Name)((int)MySettings.Name.MRU1 + (i - 1)));
               MySettings.SetS((MySettings.Name)((int)MySettings.Name.MRU1 + i), prev);
            }
            MySettings.MRU1 = path;
         }

         UpdateMRUList();
      }

      /// <summary>
      /// From the slot where path is found, each slot takes the next slot's value, closing the gap,
      /// and MRU8 is then cleared. For A,B,C, deleting B gives A,C,"". If path is not in the list,
      /// nothing changes and the menu is not rebuilt.
      /// </summary>
      private void DeleteMRUFile(string path) {
         bool found = false;
         for (int i = 0; i < 8; ++i) {
            if (!found) {
               found = MySettings.GetS((MySettings.Name)((int)MySettings.Name.MRU1 + i)) == path;
            }
            if (found) {
               string next = MySettings.GetS((MySettings.Name)((int)MySettings.Name.MRU1 + (i + 1)));
               MySettings.SetS((MySettings.Name)((int)MySettings.Name.MRU1 + i), next);
            }
         }
         if (found) {
            MySettings.SetS(MySettings.Name.MRU8, "");
            UpdateMRUList();
         }
      }

      /// <summary>
      /// Scans temp slots 0..MaxDbCount-1 for LinkWare{idx}.sqlite. A database without a matching
      /// .crs file is deleted. For slots that have one, the user is asked once per scan, and that
      /// answer applies to every remaining slot.
      /// </summary>
      private void CheckCrsFiles() {
         bool recover  = false;
         bool questioned = false;
         for (int idx = 0; idx < MaxDbCount; ++idx) {
            string dbName = Path.GetTempPath() + "LinkWare" + idx.ToString() + ".sqlite";
            string crsName = Path.GetTempPath() + "LinkWare" + idx.ToString() + ".crs";
            if (File.Exists(dbName)) {
               bool crsExists = false;
               if (File.Exists(crsName)) {
                  crsExists = true;
                  StartupLogger.Log(StartupLogger.MainStep.CheckedCRS, string.Format("Found crs file: {0}", crsName));
               }

               if (!crsExists) {
                  try {
                     File.Delete(dbName);
                     File.Delete(crsName);

                     StartupLogger.Log(StartupLogger.MainStep.CheckedCRS, string.Format("deleting orphaned tmp file: {0}", dbName));
                  }
                  catch { }

               } else {
                  if (!questioned) {
                     recover = MyMessageBox.Show(Txt.RECOVER, LinkWareApp.Name, MessageBoxButtons.YesNo) == DialogResult.Yes;
                     questioned = true;
                  }

                  // No deletes both files, ignoring errors. Yes reads the .crs file as UTF-8 text
                  // and passes it, with the database path, to a new maximized DocForm, which is
                  // shown if recovery succeeds and disposed if it fails.
                  if (!recover) {
                     try {
                        File.Delete(dbName);
                        File.Delete(crsName);
                     }
                     catch { }
                  } else {
                     // The whole file is read into a single buffer sized from the stream length,
                     // cast to int.
                     FileStream stream = new System.IO.FileStream(crsName, FileMode.Open);
                     byte[] file = new byte[stream.Length];
                     stream.Read(file, 0, (int)stream.Length);
                     stream.Close();
                     stream.Dispose();
                     string lwData = Encoding.UTF8.GetString(file);

                     DocForm doc = new DocForm();
                     doc.MdiParent = this;
                     doc.WindowState = FormWindowState.Maximized;
                     if (doc.RecoverDoc(dbName, lwData)) {
                        doc.Show();
                        doc.Update();
                        SetLastTabColor();
                     } else {
                        doc.Close();
                        doc.Dispose();
                     }
                  }
               }
            }
         }

         StartupLogger.Log(StartupLogger.MainStep.CheckedCRS, "Done");
      }
   }
}
