/*
 * Starts the application and picks a way to run from the command line. It either forwards a file
 * to an instance that is already open, runs one of three headless batch exports (a text autotest
 * report, XML reports or CSV lines) on the file named by the first argument and exits, or opens
 * the normal main window behind a splash screen. The batch modes share the static progress dialog
 * that SetStatus drives. The PV export reads an optional settings file through ParsePvSetFile;
 * that method overwrites user settings, which Main saves before the run and puts back after it.
 * The other static helpers register the file type, find or seed the user's documents folder and
 * report the build description, while LwBusy switches the shared busy flag for the main form
 * around long work.
 */
using System;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using SQLiteSpace;
using TextLib;
using static LinkWare.TxtLang;
using TesterInterfaceBase;
using LinkWare.Properties;

namespace LinkWare
{       
    static class LinkWareApp
    {
        /// <summary>
        /// Its values 0 and 1 are the same integers that ParsePvSetFile stores into
        /// MySettings.NumberFormat for a '0' or any other character.
        /// </summary>
        public enum NumberFormat
        {
            DOT = 0,
            COMMA = 1
        }

        public enum LengthFormat
        {
            FEET = 0,
            METERS = 1
        }

        /// <summary>
        /// The values 0 to 3 cover exactly the range ParsePvSetFile accepts for HEADROOM; a digit
        /// outside it is stored as 0, the NEXT value.
        /// </summary>
        public enum HeadroomFormat
        {
            NEXT = 0,
            RL = 1,
            ACR_N = 2,
            PSACR_N = 3
        }
        
        public const int TERMS_OF_SERVICE_VERSION = 1;
        const string m_name = "Selmetra Networks LinkWare™ PC";
        const string m_helpFile = "linkware.chm";
        /// <summary>
        /// Assigned only on the normal launch path, just before Application.Run, so it stays null
        /// during the batch exports and while a file is forwarded to a running instance; LwBusy
        /// checks for null for that reason.
        /// </summary>
        static MainForm m_mainForm;
        static System.Drawing.Color m_backColor = System.Drawing.SystemColors.Control;
        static SplashDialog m_splash;
        static string[] m_args;
        /// <summary>
        /// Global busy flag shared by every LwBusy instance; writing it through Busy also resets
        /// mCloseCount.
        /// </summary>
        static bool m_busy;
        static int mCloseCount;
        /// <summary>
        /// Each batch mode creates this dialog and sets it back to null when that mode closes it,
        /// so SetStatus has nothing to update outside those modes.
        /// </summary>
        static ProgressDialog mProgress;
        static bool m_debug;
        static bool mForceSepData;

        public static string Name {get {return m_name;}}
        public static string HelpFile { get { return m_helpFile; } }
        public static MainForm MF { get { return m_mainForm; } }
        public static SplashDialog Splash { get { return m_splash; } }
        public static string[] Args { get { return m_args; } }
        public static System.Drawing.Color BackColor { get { return m_backColor; } }
        /// <summary>
        /// Every assignment to Busy, true or false, restarts the close counter at zero.
        /// </summary>
        public static bool Busy { get { return m_busy; } set { m_busy = value; mCloseCount = 0; } }
        public static int CloseCount { get { return mCloseCount; } set { mCloseCount = value; } }
        public static bool Debug { get { return m_debug; } set { m_debug = value; } }
        public static bool ForceSepData { get { return mForceSepData; } set { mForceSepData = value; } }

        public static int sSeparateDataThreshold = 10000;
        
        /// <summary>
        /// The maximum is set before the value so that val is measured against the new range:
        /// SetStatus(5, 20, "x") shows 5 of 20. The call does nothing while no batch progress
        /// dialog exists.
        /// </summary>
        public static void SetStatus(int val, int max, string info)
        {
            if (mProgress != null)
            {
                mProgress.SetMaximum(max);
                mProgress.UpdateProgress(val, info);
            }
        }
        
        [STAThread]
        static void Main(string[] _args)
        {
            // Only a lone "-d" argument triggers this. It stores a one-shot marker and exits
            // without starting anything, so the user has to launch again to get the logged
            // startup.
            if ((_args.Length == 1) && (_args[0] == "-d"))
            {
                try
                {
                    MySettings.WriteSingleValue("debug-startup", "debug");
                    MessageBox.Show("LinkWare startup debugging enabled.  Please restart LinkWare.");
                }
                catch
                {
                    MessageBox.Show("Unable to set LinkWare to startup debug mode;");
                }
                
                // Don't permit usage in debug mode...
                return;
            }
            
            // The marker is cleared as soon as it is seen, so startup logging covers only this one
            // launch; if clearing it fails, the error is ignored and logging still goes ahead.
            if (MySettings.ReadSingleValue("debug-startup") == "debug")
            {
                StartupLogger.Enable(true);
                try
                {
                    MySettings.WriteSingleValue("debug-startup", "");
                    StartupLogger.Log(StartupLogger.MainStep.Started, "");
                }
                catch
                {}
            }
            
            m_args = _args;
            m_busy = false;
            m_debug = false;
            m_splash = null;
            
            // Both calls come before the splash or any other form is created, because
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            StartupLogger.Log(StartupLogger.MainStep.AppSettings, "");
            
            // If already running, just switch to it
            if (SingleApplication.IsAlreadyRunning())
            {
                StartupLogger.Log(StartupLogger.MainStep.CheckedIfArleadyRunning, "LinkWare already running");
                // This process never builds a form of its own; after bringing the other instance
                // forward it only hands over the file and ends when Main returns.
                SingleApplication.SwitchToCurrentInstance();
                
                // Handle possible file name
                if (m_args.Length != 0)
                {
                    string file_path = m_args[0];
                    // Waits 300 ms for paths containing ".tst" (matched case-insensitively through
                    // ToLower) and 500 ms otherwise, which gives the activated instance time
                    // before the message arrives.
                    System.Threading.Thread.Sleep(file_path.ToLower().Contains(".tst") ? 300 : 500);
                    
                    IntPtr hWnd = SingleApplication.GetCurrentInstanceWindowHandle();
                    if (hWnd != IntPtr.Zero)
                    {
                        Win32.CopyDataStruct cds = new Win32.CopyDataStruct();
                        try
                        {
                            // Byte size of the UTF-16 path plus room for one terminating
                            // character: a 10-character path gives (10 + 1) * 2 = 22 bytes.
                            // Marshal.Copy below writes only the path's own characters into that
                            // block.
                            cds.cbData = (file_path.Length + 1) * 2;
                            cds.lpData = Win32.LocalAlloc(64, cds.cbData);
                            System.Runtime.InteropServices.Marshal.Copy(file_path.ToCharArray(), 0, cds.lpData, file_path.Length);
                            cds.dwData = new IntPtr(1);
                            // SendMessage waits until the other window has handled WM_COPYDATA, so
                            // the block is still in use until this call returns. cds.Dispose comes
                            // after it, and it is reached even when a step throws, because the
                            // empty catch swallows the error.
                            Win32.SendMessage(hWnd, Win32.WM_COPYDATA, IntPtr.Zero, ref cds);
                        }
                        catch { }
                        cds.Dispose();
                    }
                }
            }
            else
            {
                // In this branch m_args[0] is the input file, and m_args[1] holds a mode switch
                // followed by its target path. The modes are tested in the order PV, XML, CSV. The
                // first match handles the whole run and returns, and none of them creates
                // MainForm.
                StartupLogger.Log(StartupLogger.MainStep.CheckedIfArleadyRunning, "Starting new app instance");
                
                // Are any command line arguments present?
                if (m_args.Length > 1)
                {
                    // Launch in pv mode?
                    int nStrStart = m_args[1].IndexOf("-PV=");
                    // Only the PV switch needs the leading dash; XML= and CSV= are found anywhere
                    // in the second argument.
                    if (nStrStart >= 0)
                    {
                        StartupLogger.Log(StartupLogger.MainStep.CheckedLaunchMode, "launching in pv mode");
                        
                        // Set up the Error Manager - keep log file open because it's closed at the end of the process.
                        ErrMgr.Initialize(false);
                        
                        // We don't want to display anything to the user because it freezes up the parent process.  ErrMgr displays a dialog that must be closed by the user.
                        TesterInterfaceBase.ErrDisplayOptions displayOptions = new TesterInterfaceBase.ErrDisplayOptions();
                        displayOptions.DisableDisplaying();
                        
                        // Start the log.
                        ErrMgr session = ErrMgr.StartFunction("LinkWare in PV Mode", displayOptions);
                        
                        try
                        {
                            //Save Current Settings so we can restore them
                            int nOldNumberFmt = MySettings.NumberFormat;
                            int nOldLengthFmt = MySettings.LengthFormat;
                            int nOldDateFmt = MySettings.DateFormat;
                            int nOldTimeFmt = MySettings.TimeFormat;
                            string oldLanguage = MySettings.LanguageCulture;
                            int nOldHeadroom = MySettings.Headroom;
                            bool old_cu_cal = MySettings.CopperCalDate;
                            bool old_fib_cal = MySettings.FiberCalDate;
                            bool old_cu_net = MySettings.CopperNetTest;
                            bool old_fib_net = MySettings.FiberNetTest;
                            bool bOldHideLaunch = MySettings.FiberHideLaunchCMap;

                            string ptCmd = MySettings.CustCoText;
                            bool ptFlag = MySettings.UseCustText;
                            bool bOrgFormat = MySettings.FiberPowerDbm;
                            
                            // None/None means no sort. It stays in force when no -SET= argument is
                            // given or when the settings file yields no SORT keys.
                            SortRecs.SortItem tSort = new SortRecs.SortItem();
                            tSort.order = SortRecs.SortOrder.None;
                            tSort.type = SortRecs.HeaderType.None;
                            
                            LinkWareData.ReCertMgr.Init();
                            
                            // Input filename
                            string inputPvFile = m_args[1].Substring(nStrStart + 4);
                            string pvSetFile = "";
                            // The settings file is optional and is looked for only in the third
                            // argument.
                            if(m_args.Length > 2 && m_args[2].IndexOf("-SET=")>=0)
                            {
                                pvSetFile = m_args[2].Substring(nStrStart + 5);
                            }
                            if(!string.IsNullOrEmpty(pvSetFile))
                            {
                                tSort = ParsePvSetFile(pvSetFile);
                            }
                                                                                                                                                        
                            // The source file m_args[0] is opened into a temporary working file
                            // supplied by MainForm, and the records are read from there.
                            string tmp_file = MainForm.GetTempFile();
                            DocForm docForm = new DocForm();
                            
                            mProgress = new ProgressDialog(Txt.OPENING_FILE + ": " + Path.GetFileName(m_args[0]), "", 0, false);
                            mProgress.TaskbarProgress = false;
                            mProgress.Show();
                            
                            if (docForm.OpenDoc(tmp_file, m_args[0], false))
                            {                                                                
                                //Sort by Cable ID
                                SortRecs sorter = new SortRecs();
                                // The single parsed sort item goes into slot 0. Query re-reads the
                                // records in that order, and Move(1) then positions on the first
                                // row before reporting starts.
                                sorter.SetSortItem(0,tSort);
                                docForm.Rec.Sort = sorter.SortString();
                                docForm.Rec.Query();
                                docForm.Rec.Move(1);

                                RepManager repMgr = new RepManager();
                                ReportWriterConfig Rep_wrt = new ReportWriterConfig(ReportWriter.OutputType.Text);
                                Rep_wrt.FilePath = inputPvFile;

                                // Builds an Autotest report written as text to the path taken from
                                // the PV switch; when Start returns false no pages are produced,
                                // but the document is still disposed below.
                                if (repMgr.Start(RepManager.ReportType.Autotest, Rep_wrt, docForm, true, false, false))
                                {
                                    mProgress.UpdateInfo1(Txt.GENERATING_REPORTS);
                                    mProgress.SetMaximum(docForm.Rec.RowCount);
                                    mProgress.UpdateProgress(0, "");
                                    
                                    int nCount = 0;
                                    int nTotal = docForm.Rec.RowCount;
                                    while (repMgr.HasMorePages())
                                    {
                                        repMgr.OutputPage();
                                        // nCount++ yields its old value before it increments, and
                                        // the later nCount.ToString() sees the new one, so the
                                        // first page shows bar position 0 with the text "1/N", the
                                        // second shows 1 with "2/N", and so on.
                                        mProgress.UpdateProgress(nCount++, Txt.RECORD + ":  " + nCount.ToString() + "/" + nTotal.ToString());
                                    }

                                    repMgr.Finish();
                                }
                                
                                docForm.Dispose();
                            }
                            
                            //Restore Settings
                            MySettings.NumberFormat = nOldNumberFmt;
                            MySettings.LengthFormat = nOldLengthFmt;
                            MySettings.DateFormat = nOldDateFmt;
                            MySettings.TimeFormat = nOldTimeFmt;
                            MySettings.LanguageCulture = oldLanguage;
                            MySettings.Headroom = nOldHeadroom;
                            MySettings.CopperCalDate = old_cu_cal;
                            MySettings.FiberCalDate = old_fib_cal;
                            MySettings.CopperNetTest = old_cu_net;
                            MySettings.FiberNetTest = old_fib_net;
                            MySettings.FiberHideLaunchCMap = bOldHideLaunch;
                            MySettings.CustCoText = ptCmd;
                            MySettings.UseCustText = ptFlag;
                            MySettings.FiberPowerDbm = bOrgFormat;
                            
                            // The dialog is closed whether or not OpenDoc succeeded, and the field
                            // goes back to null so SetStatus stops using it.
                            mProgress.Close();
                            mProgress.Dispose();
                            mProgress = null;
                        }
                        finally
                        {
                            // The finally block disposes the log session on every way out of the
                            // try, including an exception.
                            if (session != null)
                                session.Dispose();
                        }
                                                                                                                       
                        return;
                    }

                    // Launch in XML mode?
                    nStrStart = m_args[1].IndexOf("XML=");
                    if (nStrStart >= 0)
                    {
                        StartupLogger.Log(StartupLogger.MainStep.CheckedLaunchMode, "launching in xml mode");
                        
                        // Set up the Error Manager - keep log file open because it's closed at the end of the process.
                        ErrMgr.Initialize(false);
                        
                        // We don't want to display anything to the user because it freezes up the parent process.  ErrMgr displays a dialog that must be closed by the user.
                        TesterInterfaceBase.ErrDisplayOptions displayOptions = new TesterInterfaceBase.ErrDisplayOptions();
                        displayOptions.DisableDisplaying();
                        
                        // Start the log.
                        ErrMgr session = ErrMgr.StartFunction("LinkWare in XML Mode", displayOptions);
                        
                        try
                        {
                            //The command line calls for XML files in destination path
                            string destPath = m_args[1].Substring(nStrStart + 4);
                            // The folder is created when it is missing. If creation is refused for
                            // access reasons or fails in any other way, the mode ends with no
                            // output and no message, and the finally block still disposes the
                            // session.
                            if (!System.IO.Directory.Exists(destPath))
                            {
                                bool bCreated = true;
                                try
                                {
                                    System.IO.Directory.CreateDirectory(destPath);
                                    // Success is judged by checking that the folder now exists,
                                    // not just by the absence of an exception.
                                    bCreated = System.IO.Directory.Exists(destPath);
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    return;
                                }
                                catch
                                {
                                    bCreated = false;
                                }

                                if (!bCreated)
                                {
                                    return;
                                }
                            }
                            
                            string tmp_file = MainForm.GetTempFile();
                            DocForm docForm = new DocForm();
                            
                            mProgress = new ProgressDialog(Txt.OPENING_FILE + ": " + Path.GetFileName(m_args[0]), "", 0, false);
                            mProgress.TaskbarProgress = false;
                            mProgress.Show();
                            
                            if (docForm.OpenDoc(tmp_file, m_args[0], false))
                            {           
                                // Rows whose Deleted column is not 'NO' are filtered out before
                                // the query, so deleted records are left out of the export.
                                docForm.Rec.Filter = "[Deleted] = 'NO'";
                                docForm.Rec.Query();
                                
                                docForm.Rec.Move(1);
                                RepManager repMgr = new RepManager();
                                // A null queue skips the export, but the document is still
                                // disposed and the mode still returns.
                                TestRecordQueue qRecords = repMgr.GetTestRecordQueue(docForm, true, false, 0);
                                if (qRecords != null)
                                {
                                    XmlRepGenAutotest xmlGen = new XmlRepGenAutotest(Application.ProductVersion);
                                    // The export starts only when StartExport accepts the queue
                                    // and the destination folder; otherwise nothing is written.
                                    if (xmlGen.StartExport(qRecords, destPath))
                                    {
                                        mProgress.UpdateInfo1("Outputing Reports...");
                                        mProgress.SetMaximum(docForm.Rec.RowCount);
                                        mProgress.UpdateProgress(0);
                                        int nCount = 0;
                                        int nTotal = docForm.Rec.RowCount;
                                        while (xmlGen.HasMoreRecords())
                                        {
                                            //Output next record
                                            xmlGen.ExportNextRecord();
                                            // Same counter order as the text report: the first
                                            // record shows bar 0 with "record 1 of N".
                                            mProgress.UpdateProgress(nCount++, "record " + nCount.ToString() + " of " + nTotal.ToString());
                                        }           
                                        // Style sheets from the embedded resources are written
                                        // once, after all records and before FinishExport
                                        // completes the export.
                                        xmlGen.OutputStyleSheets(Resources.xml_forms);          
                                        xmlGen.FinishExport();
                                        // Opens the generated index file with whatever program the
                                        // system associates with it; a failure to launch is
                                        // ignored, so the export still counts as done.
                                        try { Process.Start(xmlGen.IndexFilePath); }
                                        catch { }
                                    }
                                }
                                
                                docForm.Dispose();
                                // On success XML mode returns here. If OpenDoc fails, the
                                // progress dialog is closed and XML mode returns below.
                                return;
                            }
                            mProgress.Close();
                            mProgress.Dispose();
                            mProgress = null;
                            return;
                        }
                        finally
                        {
                            if (session != null)
                                session.Dispose();
                        }
                    }

                    // Launch in CSV mode?
                    nStrStart = m_args[1].IndexOf("CSV=");
                    int nStrStart2 = m_args[1].IndexOf("CSV2=");
                    if ((nStrStart >= 0) || (nStrStart2 >= 0))
                    {
                        StartupLogger.Log(StartupLogger.MainStep.CheckedLaunchMode, "launching in csv mode");
                        
                        // Set up the Error Manager - keep log file open because it's closed at the end of the process.
                        ErrMgr.Initialize(false);
                        
                        // We don't want to display anything to the user because it freezes up the parent process.  ErrMgr displays a dialog that must be closed by the user.
                        TesterInterfaceBase.ErrDisplayOptions displayOptions = new TesterInterfaceBase.ErrDisplayOptions();
                        displayOptions.DisableDisplaying();
                        
                        // Start the log.
                        ErrMgr session = ErrMgr.StartFunction("LinkWare in CSV Mode", displayOptions);
                        
                        try
                        {
                            // These sections are switched on for both variants. Unlike in PV mode,
                            // none of the CSV settings are saved beforehand or restored
                            // afterwards.
                            MySettings.CsvCuRecs = true;
                            MySettings.CsvFibRecs = true;
                            MySettings.CsvCertiFibMaxRecs = true;
                            MySettings.CsvCertiFibProRecs = true;
                            MySettings.CsvCommon = true;
                            MySettings.CsvCuOverall = true;
                            MySettings.CsvFibOverall = true;
                            MySettings.CsvCertiFiberPro_Overall = true;
                            MySettings.CsvCertiFiberMax_Overall = true;
                            MySettings.CsvLinkIQ_Details = true;

                            if (nStrStart2 >= 0)    // Both Overall & Results
                            {
                                // The detail columns are switched on only for CSV2=; with plain
                                // CSV= they keep whatever values they already had.
                                MySettings.CsvProp = true;
                                MySettings.CsvRes = true;
                                MySettings.CsvIL = true;
                                MySettings.CsvNEXT = true;
                                MySettings.CsvPSNEXT = true;
                                MySettings.CsvACRN = true;
                                MySettings.CsvPSACRN = true;
                                MySettings.CsvACRF = true;
                                MySettings.CsvPSACRF = true;
                                MySettings.CsvRL = true;
                                MySettings.CsvFibDetail = true;
                                MySettings.CsvCertiFiberPro_Details = true;
                                MySettings.CsvCertiFiberMax_Details = true;
                            }

                            //The command line calls for CSV files in destination path
                            string sPath = "";
                            // Offsets match the switch lengths, 4 for "CSV=" and 5 for "CSV2=":
                            // "CSV2=D:\out.csv" gives "D:\out.csv".
                            if (nStrStart >= 0)
                            { sPath = m_args[1].Substring(nStrStart + 4); }
                            else
                            { sPath = m_args[1].Substring(nStrStart2 + 5); }

                            string tmp_file = MainForm.GetTempFile();
                            DocForm docForm = new DocForm();

                            mProgress = new ProgressDialog(Txt.OPENING_FILE + ": " + Path.GetFileName(m_args[0]), "", 0, false);
                            mProgress.TaskbarProgress = false;
                            mProgress.Show();

                            if (docForm.OpenDoc(tmp_file, m_args[0], false))
                            {
                                // The opened file object builds each row's TestRecord inside the
                                // loop below.
                                LinkWareData.LinkWareFile lwf = (docForm != null) ? docForm.LwFile : null;

                                docForm.Rec.Filter = "[Deleted] = 'NO'";
                                docForm.Rec.Query();

                                docForm.Rec.Move(1);

                                CsvWriter csver = new CsvWriter();
                                if (csver.Start(sPath))
                                {
                                    //Output Data Lines
                                    int nCount = docForm.LwFile.Recs.RowCount;
                                    mProgress.UpdateInfo1("Outputing Reports...");
                                    mProgress.SetMaximum(nCount);
                                    mProgress.UpdateProgress(0);
                                    // A false return from OutputCsvLine ends the loop early, and
                                    // the remaining rows are not written. The progress text uses i
                                    // directly, so the first line reads "record 0 of N", and
                                    // DoEvents lets the dialog repaint on each pass.
                                    for (int i = 0; i < nCount; i++)
                                    {
                                        TestRecord rec = lwf.UpdateCurrentRecord(i);
                                        if (!csver.OutputCsvLine(rec))
                                        { break; }
                                        mProgress.UpdateProgress(i, "record " + i.ToString() + " of " + nCount.ToString());
                                        Application.DoEvents();
                                    }
                                }
                                // Finish is called once the document is open, whether or not Start
                                // succeeded.
                                csver.Finish(false);
                                docForm.Dispose();
                            }
                            // CSV mode closes the progress dialog whether OpenDoc succeeded or
                            // failed.
                            mProgress.Close();
                            mProgress.Dispose();
                            mProgress = null;
                        }
                        finally
                        {
                            if (session != null)
                                session.Dispose();
                        }

                        return;
                    }
                }
                else
                {
                    // Reached with zero or one argument, for example a single file path passed by
                    // the shell; this is the only path that shows the splash. Two or more
                    // arguments that match no mode fall through to the main window without a
                    // splash.
                    StartupLogger.Log(StartupLogger.MainStep.CheckedLaunchMode, "launching in normal UI mode");
                    if (m_splash == null)
                    {
                        m_splash = new SplashDialog();
                        m_splash.Cursor = Cursors.WaitCursor;
                        m_splash.Show();
                        // 30 passes of 10 ms give about 300 ms of message pumping, so the splash
                        // is painted before the main form's constructor takes over the same
                        // thread.
                        for (int Cnt = 0; Cnt < 30; Cnt++)
                        {
                            Thread.Sleep(10);
                            Application.DoEvents();
                        }
                    }
                    
                    StartupLogger.Log(StartupLogger.MainStep.SplashDisplayed, "unless debug build");
                }
                
                // The field is set before Run so that other code can reach the main form through
                // MF. Run blocks until that form closes, and Main ends after it.
                m_mainForm = new MainForm();
                Application.Run(m_mainForm);
            }
        }
        
        /// <summary>
        /// Reads an optional settings file of KEY=value text and applies it straight to MySettings
        /// and TxtLang, returning only the sort choice. Each key is found by its first occurrence
        /// anywhere in the text, and most read just the single character after '='. A missing,
        /// empty or unreadable file returns the default None/None sort and changes no settings.
        /// </summary>
        private static SortRecs.SortItem ParsePvSetFile(string setPath)
        {
            SortRecs.SortItem tSort = new SortRecs.SortItem();
            tSort.type = SortRecs.HeaderType.None;
            tSort.order = SortRecs.SortOrder.None;
            // A sort file should exist, unless the user launched PV mode using the LW11 syntax
            if(!string.IsNullOrEmpty(setPath) && File.Exists(setPath))
            {
                string line = "";

                // The whole file is decoded as UTF-8 into one string; any read error is swallowed
                // and leaves line empty, so the defaults are returned.
                try
                {
                    FileStream fd = new FileStream(setPath, FileMode.Open, FileAccess.Read);
                    if (fd.Length > 0)
                    {
                        byte[] bytes = new byte[fd.Length];
                        fd.Read(bytes, 0, (int)fd.Length);
                        line = System.Text.Encoding.UTF8.GetString(bytes, 0, (int)fd.Length);
                        fd.Close();
                        fd.Dispose();
                    }
                }
                catch
                { }

                if (!string.IsNullOrEmpty(line))
                {
                    //Parse and set the settings
                    int nStrStart = line.IndexOf("NUMBER=");
                    // '0' gives 0 and any other character gives 1: "NUMBER=0" gives 0, "NUMBER=x"
                    // gives 1.
                    if (nStrStart >= 0)
                    {
                        char ch = line[nStrStart + 7];
                        MySettings.NumberFormat = (ch == '0') ? 0 : 1;
                    }
                    nStrStart = line.IndexOf("LENGTH=");
                    if (nStrStart >= 0)
                    {
                        char ch = line[nStrStart + 7];
                        MySettings.LengthFormat = (ch == '0') ? 0 : 1;
                    }
                    nStrStart = line.IndexOf("DATE=");
                    if (nStrStart >= 0)
                    {
                        // Exactly one character is taken and parsed. "DATE=3" stores 3 and
                        // "DATE=7" stores 0, while a non-digit makes int.Parse throw and nothing
                        // in this method catches it.
                        string sTmp = line.Substring(nStrStart + 5).Substring(0, 1);
                        int nVal = int.Parse(sTmp);
                        MySettings.DateFormat = ((nVal >= 0) && (nVal <= 5)) ? nVal : 0;
                    }
                    nStrStart = line.IndexOf("TIME=");
                    if (nStrStart >= 0)
                    {
                        char ch = line[nStrStart + 5];
                        MySettings.TimeFormat = (ch == '0') ? 0 : 1;
                    }
                    nStrStart = line.IndexOf("LANGUAGE=");
                    if (nStrStart >= 0)
                    {
                        // The value runs up to the first CRLF or to the end of the text, so it may
                        // be more than one digit: "LANGUAGE=12\r\n" parses to 12, which selects
                        // Spanish in the table below.
                        string sTmpLang = line.Substring(nStrStart + 9);

                        int nTmpEnd = sTmpLang.IndexOf("\r\n");
                        if (nTmpEnd < 0)
                            nTmpEnd = sTmpLang.Length;
                        int nTmpLang = int.Parse(sTmpLang.Substring(0, nTmpEnd));

                        // The table has 17 entries, so an index of 17 or more leaves the language
                        // unchanged. This sets TxtLang.Language directly, not the LanguageCulture
                        // setting that Main saves and restores.
                        Lang[] weblangs = { Lang.ChineseS, Lang.ChineseT, Lang.Czech, Lang.English, Lang.French, Lang.German, Lang.Italian, Lang.Japanese, Lang.Korean, Lang.Polish, Lang.Portuguese, Lang.Russian, Lang.Spanish, Lang.Swedish, Lang.Hungarian, Lang.Turkish, Lang.Thai };
                        if (nTmpLang < weblangs.Length)
                        {
                            TxtLang.Language = weblangs[nTmpLang];
                        }
                    }
                    nStrStart = line.IndexOf("HEADROOM=");
                    if (nStrStart >= 0)
                    {
                        // One digit in 0..3, the range of HeadroomFormat; any other digit is
                        // stored as 0.
                        string sTmp = line.Substring(nStrStart + 9).Substring(0, 1);
                        int nVal = int.Parse(sTmp);
                        MySettings.Headroom = ((nVal >= 0) && (nVal <= 3)) ? nVal : 0;
                    }
                    nStrStart = line.IndexOf("CALDATE_C=");
                    if (nStrStart >= 0)
                    {
                        // This flag and the other on/off flags below are false only for '0' and
                        // true for any other character.
                        MySettings.CopperCalDate = !(line[nStrStart + 10] == '0');
                    }
                    nStrStart = line.IndexOf("CALDATE_F=");
                    if (nStrStart >= 0)
                    {
                        MySettings.FiberCalDate = !(line[nStrStart + 10] == '0');
                    }
                    nStrStart = line.IndexOf("NETTEST_C=");
                    if (nStrStart >= 0)
                    {
                        MySettings.CopperNetTest = !(line[nStrStart + 10] == '0');
                    }
                    nStrStart = line.IndexOf("NETTEST_F=");
                    if (nStrStart >= 0)
                    {
                        MySettings.FiberNetTest = !(line[nStrStart + 10] == '0');
                    }
                    nStrStart = line.IndexOf("HIDE_LAUNCH=");
                    if (nStrStart >= 0)
                    {
                        MySettings.FiberHideLaunchCMap = !(line[nStrStart + 12] == '0');
                    }
                    nStrStart = line.IndexOf("HEADER_TEXT=\"");
                    if (nStrStart >= 0)
                    {
                        // Takes the text between the opening quote and the next quote:
                        // HEADER_TEXT="Site 4" gives "Site 4". Empty quotes or a missing closing
                        // quote store an empty string.
                        string sTmp = line.Substring(nStrStart + 13);
                        int nVal = sTmp.IndexOf("\"");
                        if (nVal > 0)
                        {
                            sTmp = sTmp.Substring(0, nVal);
                        }
                        else
                        {
                            sTmp = "";
                        }
                        MySettings.CustCoText = sTmp;
                    }
                    nStrStart = line.IndexOf("USE_HDR_TEXT=");
                    if (nStrStart >= 0)
                    {
                        MySettings.UseCustText = !(line[nStrStart + 13] == '0');
                    }
                    nStrStart = line.IndexOf("POWER_FMT=");
                    if (nStrStart >= 0)
                    {
                        // This flag is the reverse of the others: '0' sets FiberPowerDbm to true
                        // and any other character sets it to false.
                        MySettings.FiberPowerDbm = (line[nStrStart + 10] == '0');
                    }
                    
                    nStrStart = line.IndexOf("SORT=");
                    if (nStrStart >= 0)
                    {
                        // Digits 0 to 6 choose a header type; 7 to 9 match no case and leave the
                        // type at None.
                        int nSel = int.Parse(line.Substring(nStrStart + 5).Substring(0, 1));
                        switch(nSel)
                        {
                            case 0:
                                tSort.type = SortRecs.HeaderType.None;
                                break;
                            case 1:
                                tSort.type = SortRecs.HeaderType.CableId;
                                break;
                            case 2:
                                tSort.type = SortRecs.HeaderType.DateTime;
                                break;
                            case 3:
                                tSort.type = SortRecs.HeaderType.Status;
                                break;
                            case 4:
                                tSort.type = SortRecs.HeaderType.Length;
                                break;
                            case 5:
                                tSort.type = SortRecs.HeaderType.Headroom;
                                break;
                            case 6:
                                tSort.type = SortRecs.HeaderType.Limit;
                                break;
                        }
                    }
                    
                    nStrStart = line.IndexOf("SORT_DIR=");
                    if (nStrStart >= 0)
                    {
                        char nOrder = line[nStrStart + 9];
                        // '0' stores order value 1 and any other character stores 2. Without a
                        // SORT_DIR key the order stays None even when SORT picked a column.
                        tSort.order = (SortRecs.SortOrder)((nOrder == '0') ? 1 : 2);
                    }
                }
            }
            
            return tSort;
        }

        public static void RegisterFLWType()
        {
            // Any registry failure, such as lacking write rights under HKEY_CLASSES_ROOT, is
            // swallowed here. The association may then be left with only some of its keys written.
            try
            {
                string exeName = Application.ExecutablePath;
                // The extension's default value is written only when the .flw key is newly
                // created, so an existing association with another file type is left as it is.
                RegistryKey tmpKey = Registry.ClassesRoot.OpenSubKey(".flw"); 
                if (tmpKey == null)
                {
                    tmpKey = Registry.ClassesRoot.CreateSubKey(".flw");
                    if (tmpKey != null)
                        tmpKey.SetValue("", "LinkWareFileType");
                }

                RegistryKey MelKey = Registry.ClassesRoot.OpenSubKey("LinkWareFileType", true);
                if (MelKey == null)
                {
                    //create MEL key and set value
                    MelKey = Registry.ClassesRoot.CreateSubKey("LinkWareFileType");
                    MelKey.SetValue("", "LinkWare File Type");
                }

                RegistryKey iconKey = MelKey.OpenSubKey("DefaultIcon", true);
                if (iconKey == null)
                {
                    //create key and set value
                    iconKey = MelKey.CreateSubKey("DefaultIcon");
                }
                // The icon is rewritten on every call to point at the running executable, at icon
                // index 0.
                iconKey.SetValue("", exeName + ", 0");

                RegistryKey shellKey = MelKey.OpenSubKey("shell", true);
                if (shellKey == null)
                {
                    //create key and set value
                    shellKey = MelKey.CreateSubKey("shell");
                }

                RegistryKey openKey = shellKey.OpenSubKey("open", true);
                if (openKey == null)
                {
                    //create key and set value
                    openKey = shellKey.CreateSubKey("open");
                }

                RegistryKey cmdKey = openKey.OpenSubKey("command", true);
                if (cmdKey == null)
                {
                    //create key and set value
                    cmdKey = openKey.CreateSubKey("command");
                }
                // Both the executable and %1 are quoted, so a path with spaces reaches Main as the
                // single argument m_args[0]; if another instance is running, Main forwards that
                // path to it.
                cmdKey.SetValue("", "\"" + exeName + "\" \"%1\"");

                RegistryKey tmp2Key = openKey.OpenSubKey("ddeexec", true);
                if (tmp2Key != null)
                {
                    // Clears the ddeexec default value when that key exists, so the open verb
                    // depends on the command line above; passing false avoids an exception when
                    // the value is missing.
                    tmp2Key.DeleteValue("", false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the application's folder inside the user's documents folder, creating it when
        /// needed, or an empty string when the documents location is not found in the registry.
        /// Unlike CheckMyFolders, it lets directory-creation errors reach the caller.
        /// </summary>
        public static string GetLinkWareFilesPath()
        {
            string sBase = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders";
            RegistryKey shellKey = Registry.CurrentUser.OpenSubKey(sBase);

            string sPath = "";
            if (shellKey != null)
            {
                // "Personal" under the Shell Folders key holds the current user's documents
                // folder.
                sPath = (string)shellKey.GetValue("Personal");
            }

            if (!String.IsNullOrEmpty(sPath))
            {
                sPath += "\\Selmetra Networks LinkWare Files";
                if (!Directory.Exists(sPath))
                {
                    Directory.CreateDirectory(sPath);
                }
            }

            return sPath;
        }

        /// <summary>
        /// Makes sure the documents subfolder and its Stats Files folder exist, and seeds them with
        /// the sample and default statistics files from the install folder. A sample file that no
        /// longer matches the version recorded under HKEY_LOCAL_MACHINE is deleted so that a fresh
        /// copy replaces it. Existing files are never overwritten, and every error is swallowed.
        /// </summary>
        public static void CheckMyFolders()
        {
            //Check the Linkware folder for existence
            try
            {
                string sBase = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders";
                RegistryKey shellKey = Registry.CurrentUser.OpenSubKey(sBase);

                string sPath = "";
                if (shellKey != null)
                {
                    sPath = (string)shellKey.GetValue("Personal");
                }

                if (!String.IsNullOrEmpty(sPath))
                {
                    sPath += "\\Selmetra Networks LinkWare Files";
                    if (!Directory.Exists(sPath))
                    {
                        Directory.CreateDirectory(sPath);
                    }

                    //Copy in the Sample.flw
                    string sampleFile = sPath + "\\Sample.flw";

                    //Check new setting for file updates
                    int verInMySettings = MySettings.SampleFileVer;
                    // Stays 0 when the application's machine key is missing.
                    int verInLinkWareKey = 0;

                    //Get the version # from the registry
                    string sRegPath = "Software\\Selmetra Networks\\Linkware\\paths\\LinkWare2";

                    //Only read the value from the LinkWare2 tree, valid for this "major" version
                    try
                    {
                        RegistryKey appKey = Registry.LocalMachine.OpenSubKey(sRegPath);
                        if (appKey != null)
                        {
                            // A missing SampleFileVersion value comes back as null, and unboxing
                            // it throws, which skips the delete below through the inner catch.
                            verInLinkWareKey = ((Int32)appKey.GetValue("SampleFileVersion"));
                        }

                        //File Transition in new installer
                        if (verInLinkWareKey != verInMySettings)
                        {
                            File.Delete(sampleFile);
                            MySettings.SampleFileVer = verInLinkWareKey;
                        }
                    }
                    catch {}

                    // The replacements are case-sensitive, so "EXE" is first lowered to "exe" to
                    // let an executable path ending in ".EXE" still map onto the sample file
                    // beside it.
                    string sSrcPath = Application.ExecutablePath.Replace("EXE", "exe");
                    sSrcPath = sSrcPath.Replace("LinkWare.exe", "Sample.flw");
                    // Copies only when the target is missing and the source exists; the FlwPath
                    // setting is updated only when a copy is actually made.
                    if (!File.Exists(sampleFile) && File.Exists(sSrcPath))
                    {
                        File.Copy(sSrcPath, sampleFile);
                        MySettings.FlwPath = sPath;
                    }

                    //Set up the Stats Files folder
                    sPath += "\\Stats Files";
                    if (!Directory.Exists(sPath))
                    {
                        Directory.CreateDirectory(sPath);
                    }

                    //Copy in the sample stats files
                    string sFile = sPath + "\\FactoryDefaultConfig.dcf";
                    // Each default statistics file is copied only when it is absent from the Stats
                    // Files folder, and only if the install folder has it. These paths do not get
                    // the "EXE" adjustment used for the sample file.
                    sSrcPath = Application.ExecutablePath.Replace("LinkWare.exe", "Stats\\FactoryDefaultConfig.dcf");
                    if (!File.Exists(sFile) && File.Exists(sSrcPath))
                    {
                        File.Copy(sSrcPath, sFile);
                    }
                    sFile = sPath + "\\TWPDefaultConfig.dcf";
                    sSrcPath = Application.ExecutablePath.Replace("LinkWare.exe", "Stats\\TWPDefaultConfig.dcf");
                    if (!File.Exists(sFile) && File.Exists(sSrcPath))
                    {
                        File.Copy(sSrcPath, sFile);
                    }
                    sFile = sPath + "\\FiberDefaultConfig.dcf";
                    sSrcPath = Application.ExecutablePath.Replace("LinkWare.exe", "Stats\\FiberDefaultConfig.dcf");
                    if (!File.Exists(sFile) && File.Exists(sSrcPath))
                    {
                        File.Copy(sSrcPath, sFile);
                    }

                }
            }
            catch
            {
                //Do nothing - can't write messages here            
            }
        }

        /// <summary>
        /// Returns the entry assembly's description attribute, or an empty string when there is no
        /// entry assembly or the attribute is missing.
        /// </summary>
        public static string Build()
        {
            string sBuild = "";

            Assembly assembly = Assembly.GetEntryAssembly();
            object[] attributes = (assembly == null) ? null : 
                assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                AssemblyDescriptionAttribute desc = (AssemblyDescriptionAttribute)attributes[0];
                if (desc != null)
                {
                    sBuild = desc.Description;
                }
            }

            return sBuild;
        }
    }

    //===============================================================
    
    public class LwBusy : IDisposable
    {
        /// <summary>
        /// Meant for a using block. Creating it sets the global busy flag, which also resets the
        /// close counter, and asks the main form, if one exists yet, to refresh its state.
        /// </summary>
        public LwBusy()
        {
            LinkWareApp.Busy = true;
            if (LinkWareApp.MF != null)
                LinkWareApp.MF.CheckState();
        }

        /// <summary>
        /// Clears the global flag and refreshes the main form again. The flag is one shared bool,
        /// not a counter, so disposing an inner LwBusy also clears it for any outer one still in
        /// scope.
        /// </summary>
        public void Dispose()
        {
            LinkWareApp.Busy = false;
            if (LinkWareApp.MF != null)
                LinkWareApp.MF.CheckState();
        }

        /// <summary>
        /// Reads and writes the same global flag as LinkWareApp.Busy; it holds no state of its own.
        /// </summary>
        public bool Busy { get { return LinkWareApp.Busy; } set { LinkWareApp.Busy = value; } }
    }
}
