/*
 * Sets up the main form's report and sort helpers, checks for newer software at startup, and runs
 * the exports: PDF (one combined file or one file per record), text, CSV, Bellcore .sor traces and
 * XML. Each export follows the same shape. A SelectionDialog chooses all rows or only the selected
 * ones, and a folder or save dialog chooses the target. The active DocForm's current row is saved,
 * the records are walked while a progress bar runs, and Application.DoEvents keeps the window
 * painting and the cancel button live. PDF and text output drive m_reportManager through a Start,
 * HasMorePages/OutputPage, Finish sequence, while CSV, Bellcore and XML read the records directly
 * or through a record queue. Once the walk ends, the saved row is moved back to.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using LinkWareData;
using TesterInterfaceBase;
using TextLib;
using System.IO.Compression;

namespace LinkWare
{
    public partial class MainForm : Office2007Form
    {
        #region Members

        /// <summary>
        /// Maps a string key to a flag and starts out empty.
        /// </summary>
        private Dictionary<string, bool> m_utilsUnlocked = new Dictionary<string, bool>();

        #endregion


        #region Construction / Destruction

        public MainForm() 
        {
            // Designer controls are created first, so the progress labels and other controls exist
            // before any helper below can touch them.
            InitializeComponent();

            m_reportManager = new RepManager();
            m_sortRecs      = new SortRecs();

            // The position manager gets this form plus the settings getter and setter, passed by
            // name without being called, so it reads and stores the main window position itself.
            m_posMgr = new FormPositionMgr(this, MySettings.GetMainFormPosition, MySettings.SetMainFormPosition, 100);

            // Records in the startup log that construction has finished.
            StartupLogger.Log(StartupLogger.MainStep.ConstructedMainForm, "");
        }
        #endregion

        #region Property

        /// <summary>
        /// These getters hand the status-bar progress labels to other code without exposing the
        /// fields themselves.
        /// </summary>
        public LabelItem	ProgInfo    { get => lblProgInfo;   }
        public LabelItem	ProgLength  { get => lblProgLength; }
        public LabelItem	ProgRecord  { get => lblProgRecord; }
        public LabelItem	ProgSelect  { get => lblProgSelect; }
        public LabelItem	ProgTotal   { get => lblProgTotal;  }
        public LabelItem	ProgWorker  { get => lblProgWorker; }
        /// <summary>
        /// Read-only access to the copy fields; this class offers no setter for them.
        /// </summary>
        public RecTbl       CopyRec     { get => m_recCopy; }
        public RecDataTbl   CopyRecData { get => m_recDataCopy; }
        public DatabaseManager CopyDb { get => m_dbCopy; }

        /// <summary>
        /// The sort helper is created once in the constructor, so this getter never returns a value
        /// made per call.
        /// </summary>
        public SortRecs     SortRecs { get => m_sortRecs; }

        public ProgressDialog ProgressDlg { get => m_progress; }

        /// <summary>
        /// Holds the document a drag started from; DraggingFromOtherDoc depends only on whether
        /// this is null.
        /// </summary>
        public DocForm		DragDoc 
        {
            get { return m_dragDoc;  }
            set { m_dragDoc = value; }
        }

        /// <summary>
        /// Node being dragged and its parent, kept so a drop handler can find where the node came
        /// from.
        /// </summary>
        public DevComponents.AdvTree.Node DragNode 
        {
            get { return m_dragNode;  }
            set { m_dragNode = value; }
        }

        public DevComponents.AdvTree.Node DragNodeParent 
        {
            get { return m_dragNodeParent;  }
            set { m_dragNodeParent = value; }
        }

        /// <summary>
        /// True exactly when DragDoc is set, so assigning null to DragDoc is what ends the
        /// other-document drag state.
        /// </summary>
        public bool DraggingFromOtherDoc
        {
            get { return m_dragDoc != null; }
        }

        #endregion

        /// <summary>
        /// Returns true when startup should stop because an update is being applied. The check runs
        /// only when there are no command-line arguments, m_init is true and the app is not busy;
        /// otherwise it returns false. The application package is checked first. The
        /// recertification package is checked only when the first check did not start an update.
        /// </summary>
        private bool SwUpdateCheckStartup()
        {
            // Check for new install programs on server
            bool bDoingUpdate = false;

            if (LinkWareApp.Args.Length == 0 && m_init && !LinkWareApp.Busy)
            {
                // A null package means no package information came back, and the update branch is
                // skipped.
                SwUpdater.SwPackage package = SwUpdater.GetSwPackage("LinkWare",
                    System.Windows.Forms.Application.ProductVersion, LinkWareApp.Build());

                if (package != null && package.NeedsUpdate())
                {
                    // Show the details of what's changed in the next version and,
                    // if user OKs, start downloading their package (but do not
                    // require it to be installed):
                    SwUpdaterDialog dlg = new SwUpdaterDialog(package);
                    dlg.TaskbarProgress = false;
                    // Only a true result from the dialog moves on; a false result leaves
                    // bDoingUpdate false, and the dialog is still disposed.
                    if (dlg.SwUpdate(false, false))
                    {
                        // With AutoUpdateNew equal to "1", an accepted download counts as an
                        // update only if StartAppUpdate also succeeds. With any other value,
                        // acceptance alone stops startup.
                        if (package.AutoUpdateNew == "1")
                        {
                            if (package.StartAppUpdate())
                            {
                                bDoingUpdate = true;
                                StartupLogger.Log(StartupLogger.BackgroundStep.CheckedForSwUpdates, "Closing app after downloading new version of LW");
                                timerLogUsage.Stop();  // some of the usage data sent here has likely been purged to the LogList. It must be sent now.
                                UsageTracker.Log("lwpc.utilitylwVersionUpdate", package.Version);
                                // Events are posted right away because returning true makes the
                                // caller stop starting up.
                                UsageTracker.PostLoggedEventsImmediately();
                                // Let caller know not to finish startup
                            }
                        }
                        else
                        {
                            bDoingUpdate = true;
                            StartupLogger.Log(StartupLogger.BackgroundStep.CheckedForSwUpdates, "Closing app - no LW auto updater");
                            // Let caller know not to finish startup
                        }
                    }

                    // Disposed on every path through the check, accepted or not.
                    dlg.Dispose();
                }
                // Skipping the recertification check once an update is under way avoids a second
                // dialog for an app that is about to close.
                if (!bDoingUpdate)
                {
                    // Check if they have the new recert software that can be made to update.
                    SwUpdater.SwPackage recertPackage = SwUpdater.GetSwPackage(ReCertMgr.Name, ReCertMgr.Version);
                    // The recertification package is looked up by ReCertMgr's name and version
                    // only, without a build value.
                    if (recertPackage != null && recertPackage.NeedsUpdate())
                    {
                        // Show the details of what's changed in the next version and,
                        // if user OKs, start downloading their package (but do not
                        // require it to be installed):
                        SwUpdaterDialog dlg = new SwUpdaterDialog(recertPackage);
                        if (dlg.SwUpdate(false, false))
                        {
                            // Same rule as the application package: "1" needs StartAppUpdate to
                            // succeed, and any other value stops startup as soon as the user
                            // accepts.
                            if (recertPackage.AutoUpdateNew == "1")
                            {
                                if (recertPackage.StartAppUpdate())
                                {
                                    bDoingUpdate = true;
                                    StartupLogger.Log(StartupLogger.BackgroundStep.CheckedForSwUpdates, "Closing app after downloading new recert limits");
                                    // Let caller know not to finish startup
                                }
                            }
                            else
                            {
                                bDoingUpdate = true;
                                StartupLogger.Log(StartupLogger.BackgroundStep.CheckedForSwUpdates, "Closing app - no auto updater for recert limits");
                                // Let caller know not to finish startup
                            }
                        }

                        dlg.Dispose();
                    }
                }

            }

            // The plain completion entry is logged whenever startup continues, including when the
            // whole check was skipped because of arguments, busy state or m_init.
            if (!bDoingUpdate)
            {
                StartupLogger.Log(StartupLogger.BackgroundStep.CheckedForSwUpdates, "");
            }
            return bDoingUpdate;
        }

        #region Export Reports

        // Handles the PDF export requests generated by footer buttons, right click menu options and the PDF drop down menu.
        // The individual report handlers only select the report type and those who use any of the extra options pass that custom option to the 
        // function, all of them handle the common pdf creation through this function
        private enum PdfReportSelType {  None, Standard, Separate, RecertSeparate };
        /// <summary>
        /// Both branches follow the same report-manager order: start the report, then for each page
        /// set the orientation, call PreOutputPage and OutputPage, then call Finish. Every
        /// exception ends in Log.ErrMsg only; no message box is shown to the user.
        /// </summary>
        private void Pdf(RepManager.ReportType repType, PdfReportSelType selType)
        {
            try
            {
               

                // These four flags are set to true at the start of every PDF run, before any
                // dialog appears, so each run begins from the same page state whether or not the
                // last run finished.
                m_reportManager.m_isFirstTime = true;
                m_reportManager.m_isNextPage = true;
                isSecond = true;
                isThird = true;
                    
                using (ErrMgr.StartFunction("PDF Report Generation"))
                {
                    UsageTracker.Log("lwpc.reportOutput.pdf", "");
                    // Usage is logged before the dialog, so the generic pdf event and the per-type
                    // event are recorded even if the user cancels.
                    ReportTypeUsage(repType);
                    // Show "all" or "selected" dialog
                    SelectionDialog dlg = new SelectionDialog();
                    dlg.CheckboxText = Txt.SAVE_EACH_PDF;
                    dlg.Title = Txt.MSAVE_AS_PDF;
                    // The checkbox text is set for every call, but the checkbox is shown only for
                    // Separate, so only that caller lets the user choose one file per record.
                    dlg.ShowCheckbox = selType == PdfReportSelType.Separate;
                    
                    // For None, the short-circuit skips ShowDialog, and the dialog's default
                    // AllRecs and CheckboxChecked values decide which records are used and which
                    // branch runs.
                    if (selType == PdfReportSelType.None || dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (dlg.CheckboxChecked)
                        {
                            // User wants to save each one individually:
                            using (new LwBusy())
                            {
                                MyFolderSelect select = new MyFolderSelect();
                                select.Info = Txt.EXPORT_PDF;
                                select.InitPath = MySettings.PdfPath;
                                select.ShowNewFolder = true;

                                // Ask user which folder they want to save them in
                                DocForm docForm = ActiveMdiChild as DocForm;
                                // With no active DocForm or a cancelled folder choice, nothing is
                                // written and no progress bar appears.
                                if (docForm != null && select.GetFolder())
                                {
                                    // RowPos and Move are 1-based; currentRow is the 0-based index that
                                    // UpdateCurrentRecord takes, and that call lands on the saved row.
                                    // Saving the row here lets the user's selection be restored
                                    // after the loop moves the record cursor through every
                                    // exported row.
                                    int currentRow = docForm.Rec.RowPos - 1;

                                    // This is the last PDF report folder they used:
                                    MySettings.PdfPath = select.Path;

                                    // Prepare an updated file name to use for each saved file
                                    string folder = select.Path + "\\";

                                    // Clearing Aborted keeps an abort left over from an earlier
                                    // run from ending this loop on its first check.
                                    m_reportManager.Aborted = false;
                                    int recCount = 0;

                                    // Figure out which recs to print:
                                    List<int> recs = new List<int>();
                                    // For all records the indices are 0 to RowCount-1; for a
                                    // selection, the grid indices are sorted so files come out in
                                    // row order, whatever order the rows were picked in.
                                    if (dlg.AllRecs)
                                    {
                                        recCount = docForm.LwFile.Recs.RowCount;
                                        for (int i = 0; i < recCount; ++i)
                                        {
                                            recs.Add(i);
                                        }
                                    }
                                    else
                                    {
                                        // Get the list of selected rows:
                                        recCount = docForm.List.SelectedRows.Count;
                                        for (int i = 0; i < recCount; ++i)
                                        {
                                            recs.Add(docForm.List.SelectedRows[i].Index);
                                        }
                                        recs.Sort();
                                    }

                                    MainForm mainform = LinkWareApp.MF;
                                    // The progress maximum is the number of records queued. The
                                    // last argument is true only for more than 25 records.
                                    mainform.ProgressStart(Txt.EXPORTING_PDF, "", recCount, recCount > 25);
                                    Application.DoEvents();

                                    this.Cursor = Cursors.WaitCursor;

                                    int currIndex = 0;
                                    foreach (var recIndex in recs)
                                    {
                                        // Cancellation and a report-manager abort are both checked
                                        // before each record, so the record in progress always
                                        // finishes its file.
                                        if(mainform.ProgressCanceled() || m_reportManager.Aborted)
                                        {
                                            break;
                                        }
                                        // Both the grid cursor and the file's current record are
                                        // moved, so the cable ID read next and the report built
                                        // after it describe the same record.
                                        docForm.Rec.Move(recIndex);
                                        docForm.LwFile.UpdateCurrentRecord(recIndex);

                                        // Get what the filename of this record should be:
                                        string file = ToolBox.GetValidFilename(docForm.Rec.GetCableId());
                                        string path = folder + file + ".pdf";
                                        // Picks a name that does not exist yet. For cable ID Cab1,
                                        // it tries Cab1.pdf first, then Cab1(1).pdf, Cab1(2).pdf
                                        // and so on. After 999 rounds, the loop ends with
                                        // Cab1(999).pdf as the path.
                                        for (int i = 1; i < 1000; ++i)
                                        {
                                            if (!File.Exists(path))
                                            {
                                                break;
                                            }

                                            path = folder + file + "(" + i.ToString() + ").pdf";
                                        }

										// A fresh config for each record carries that record's
										// unique path, and OneRecPerPDF marks it as a
										// single-record output.
										ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
										config.OneRecPerPDF = true;
										config.FilePath = path;
										// If StartSingleReport fails, no file is produced for this
										// record, but the counter and progress still advance.
										if (m_reportManager.StartSingleReport(repType, config, docForm, recIndex))
                                        {
                                            while (m_reportManager.HasMorePages())
                                            {
                                                // Orientation is read for each page before it is
                                                // prepared, so portrait and landscape pages can mix
                                                // in one file.
                                                config.Landscape = m_reportManager.IsNextPageLandscape();
                                                m_reportManager.PreOutputPage(config);  // Has to be called before OutputPage() to set the flag from TestGraphPage so PdfWriter can print auto post for test graph pages
                                                m_reportManager.OutputPage();
                                            }
                                            m_reportManager.Finish();
                                        }

                                        currIndex++;
                                        // The label shows how many records have been processed,
                                        // not the row index of the current one.
                                        mainform.ProgressValue(currIndex, Txt.RECORD + ":"+currIndex.ToString());
                                        Application.DoEvents();
                                    }

                                    // The bar is pushed to its maximum even after a cancel or
                                    // abort, so it always closes looking complete.
                                    mainform.ProgressValue(recCount, Txt.RECORD + ":" + currIndex.ToString());
                                    mainform.Update();
                                    Application.DoEvents();
                                    System.Threading.Thread.Sleep(500);  // For some reason using mainform.Update() above and this Sleep lets the user see the progress bar complete
                                    mainform.ProgressEnd();

                                    this.Cursor = Cursors.Default;             
                                    // Moves back to the row that was current before the export,
                                    // undoing the cursor moves made in the loop.
                                    docForm.Rec.Move(currentRow);
                                    docForm.LwFile.UpdateCurrentRecord(currentRow);
                                }
                            }
                        }
                        else
                        {
                            // One mega PDF file
                            DocForm docForm = ActiveMdiChild as DocForm;

                            // The save dialog is created even when there is no active document; it
                            // is disposed after the branch either way.
                            SaveFileDialog   saveDlg;
                            saveDlg = new SaveFileDialog();
                            saveDlg.InitialDirectory = MySettings.PdfPath;
                            saveDlg.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
                            
                            // docForm is tested first, so with no active document the save dialog
                            // is never shown.
                            if (docForm != null && saveDlg.ShowDialog() == DialogResult.OK)
                            {
                                using (new LwBusy())
                                {
                                    int currentRow = docForm.Rec.RowPos - 1;

                                    // This is the last PDF report folder they used:
                                    MySettings.PdfPath = Path.GetDirectoryName(saveDlg.FileName);

                                    ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
                                    config.FilePath = saveDlg.FileName;
                                    // Start receives the all-or-selected choice and the
                                    // AutoSummary setting. A false return skips all output, but
                                    // the saved row is still restored below.
                                    if (m_reportManager.Start(repType, config, docForm, dlg.AllRecs, MySettings.AutoSummary, true))
                                    {
                                        MainForm mainform = LinkWareApp.MF;
                                        int recCount = m_reportManager.RecordCount;
                                        // The progress bar is started only for more than one
                                        // record, although ProgressValue, ProgressCanceled and
                                        // ProgressEnd are called below in either case.
                                        if (recCount > 1)
                                        {
                                            // Display progress dlg:
                                            mainform.ProgressStart(Txt.EXPORTING_PDF, "", recCount, recCount > 25);
                                            Application.DoEvents();
                                        }

                                        // Rough page count for the limit warning; all divisions
                                        // are integer divisions. Autotest with 100 records: 100 +
                                        // 20 = 120 pages, plus 25 with an expanded summary (4 per
                                        // page) or plus 2 with a compact one (40 per page).
                                        // Summary with 100 records gives 25 expanded or 2 compact.
                                        // Other report types stay at 1.
                                        int estCount = 1;
                                        switch (repType)
                                        {
                                        case RepManager.ReportType.Autotest:
                                        {
                                            estCount = recCount + (recCount / 5);
                                            if (MySettings.AutoSummary)
                                            {
                                                int pagesPerSummary = MySettings.ExpandedSummary ? 4 : 40;
                                                estCount += recCount / pagesPerSummary;
                                            }

                                            }
                                            break;
                                        case RepManager.ReportType.Summary:
                                        {
                                            if (MySettings.ExpandedSummary)
                                            {
                                                estCount = recCount / (4);
                                            }
                                            else
                                            {
                                                estCount = recCount / (40);
                                            }
                                            }
                                            break;
                                        }

                                        // Going over the limit only shows a message; the export
                                        // still continues.
                                        if (estCount > PdfWriter.MaxPageCount)
                                        {
                                            MessageBox.Show(string.Format(Txt.PDF_MAXRPTS, PdfWriter.MaxPageCount), LinkWareApp.Name);
                                        }

                                        this.Cursor = Cursors.WaitCursor;

                                        ReportGenerator.Progress prog = m_reportManager.Progress;

                                        int recCurrIndex = 1;

                                        // firstTime forces at least one OutputPage call, even when
                                        // HasMorePages is already false before the first page.
                                        bool firstTime = true;
                                        int extraPagesProcessed = 0;
                                        while ((firstTime || m_reportManager.HasMorePages()))
                                        {
                                            if(mainform.ProgressCanceled())
                                            {
                                                break;
                                            }
                                            config.Landscape = m_reportManager.IsNextPageLandscape();
                                            m_reportManager.PreOutputPage(config); // Has to be called before OutputPage() to set the flag from TestGraphPage so PdfWriter can print auto post for test graph pages
                                            m_reportManager.OutputPage();
                                            firstTime = false;

                                            
                                            prog = m_reportManager.Progress;
                                            // Progress follows the report manager's
                                            // processed-record count, not the loop count, because
                                            // one record can span several pages.
                                            recCurrIndex = m_reportManager.RecordsProcessed;
                                            mainform.ProgressValue(recCurrIndex, Txt.RECORD+":"+recCurrIndex.ToString());

                                            // Adds Secondary + 1 for each loop. The Writing
                                            // message appears only when the running total lands
                                            // exactly on a multiple of MaxPageCount, so a step
                                            // that jumps past a multiple shows nothing.
                                            extraPagesProcessed += (m_reportManager.Progress.Secondary + 1);
                                            if(extraPagesProcessed%PdfWriter.MaxPageCount == 0)
                                            {
                                                mainform.ProgressInfo2(Txt.WRITING+"...");
                                            }
                                            Application.DoEvents();
                                        }

                                        // After a cancel, the bar is left where it stopped instead
                                        // of jumping to full.
                                        if(!mainform.ProgressCanceled())
                                            mainform.ProgressValue(recCount, Txt.RECORD + ":"+recCount.ToString());

                                        // Finish runs even after a cancel, so whatever pages were
                                        // output are closed out.
                                        m_reportManager.Finish();

                                        mainform.ProgressEnd();

                                        this.Cursor = Cursors.Default;

                                        // The file is opened in the default viewer only when the
                                        // report manager did not abort.
                                        if(!m_reportManager.Aborted)
                                        {
                                            // Open up the pdf in a viewer                                        
                                            try
                                            {
                                                // If the chosen name is missing, it tries the same
                                                // name with (1) before the extension. For example,
                                                // Report.PDF becomes Report.pdf and then
                                                // Report(1).pdf, which is opened only if it exists.
                                                if(File.Exists(saveDlg.FileName))
                                                {
                                                    System.Diagnostics.Process.Start(saveDlg.FileName);
                                                }
                                                else
                                                {
                                                    string pdfFileName = saveDlg.FileName.Replace(".PDF", ".pdf");
                                                    pdfFileName = pdfFileName.Replace(".pdf", "(1).pdf"); // Open the file with (1)  if the selected file is replaced
                                                    if (File.Exists(pdfFileName))
                                                        System.Diagnostics.Process.Start(pdfFileName);
                                                }
                                        }
                                            catch
                                            {
                                                // Oh well... no pdf viewer?
                                        }
                                        }
                                    }

                                    // Restores the saved row whether or not Start succeeded.
                                    docForm.Rec.Move(currentRow);
                                    docForm.LwFile.UpdateCurrentRecord(currentRow);
                                }
                            }

                            saveDlg.Dispose();
                        }
                    }

                    dlg.Dispose();
                }
            }
            catch (Exception e)
            {
                Log.ErrMsg(e.Message);
            }
        }

        /// <summary>
        /// The full test report is the only PDF type that offers one file per record.
        /// </summary>
        private void menuPdfReports_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.Autotest, PdfReportSelType.Separate);   
        }

        private void menuPdfSummary_Click(object sender, EventArgs e)
        {
            // Summary, horizontal-link and backbone reports show the all-or-selected dialog
            // without the per-file checkbox.
            Pdf(RepManager.ReportType.Summary, PdfReportSelType.Standard);
        }

        private void menuPdfHorizontal_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.HorzontialLinks, PdfReportSelType.Standard);
        }

        private void menuPdfBackbone_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.BackboneCable, PdfReportSelType.Standard);
        }

        private void menuPdfTelecomm_Click(object sender, EventArgs e)
        {
            // This type and the ones below use None: no selection dialog, and straight to the save
            // dialog.
            Pdf(RepManager.ReportType.TelecomSpace, PdfReportSelType.None);
        }

        private void menuPdfTgb_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.TGBRecord, PdfReportSelType.None);
        }

        private void menuPdfTmgb_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.TMGBRecord, PdfReportSelType.None);
        }

        private void menuPdfFirestop_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.FirestopLocation, PdfReportSelType.None);
        }

        private void menuPdfBuilding_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.BuildingRecord, PdfReportSelType.None);
        }

        private void menuPdfSite_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.SiteRecord, PdfReportSelType.None);
        }

        private void menuPdfNotes_Click(object sender, EventArgs e)
        {
            Pdf(RepManager.ReportType.dbNotes, PdfReportSelType.None);
        }


        /// <summary>
        /// Exports as text through the report manager, or as CSV built straight from the records.
        /// Summary allows only text. IsExportText is raised for the whole call, and it is reset
        /// on both the normal path and the exception path.
        /// </summary>
        private void ExportToTextCsvFile(RepManager.ReportType rptType)
        {
            try
            {
                SelectionDialog dlg = new SelectionDialog();
                dlg.Title = Txt.MEXPORT_TO;

                // lwFile is read only on the CSV path; the text path works through docForm and the
                // report manager.
                DocForm docForm = ActiveMdiChild as DocForm;
                LinkWareFile lwFile = docForm != null ? docForm.LwFile : null;
                // The flag is raised before the selection dialog, so it is on even if the user
                // cancels at a dialog.
                MySettings.IsExportText = true;

                using (ErrMgr.StartFunction("Text/CSV Report Generation"))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        SaveFileDialog saveDlg = new SaveFileDialog();
                        saveDlg.InitialDirectory = MySettings.TxtPath;
                        saveDlg.Filter = "Text files (*.txt)|*.txt|Comma Separated (*.csv)|*.csv";

                        
                        // Summary reports offer only the text filter, so a CSV export cannot be
                        // chosen for them.
                        if (rptType == RepManager.ReportType.Summary)
                        {
                            saveDlg.Filter = "Text files (*.txt)|*.txt";
                        }

                        if (docForm != null && saveDlg.ShowDialog() == DialogResult.OK)
                        {
                            int currentRow = docForm.Rec.RowPos - 1;

                            // This is the last folder they used:
                            MySettings.TxtPath = Path.GetDirectoryName(saveDlg.FileName);

                            // FilterIndex is 1-based, and 1 is the text filter. A Summary report
                            // takes the text path whatever index is set.
                            if (saveDlg.FilterIndex == 1 || rptType == RepManager.ReportType.Summary)
                            {
                                ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Text);
                                config.FilePath = saveDlg.FileName;
                                // When Start fails, the in-use message is shown and no file is
                                // opened.
                                if (m_reportManager.Start(rptType, config, docForm, dlg.AllRecs, false, false))
                                {
                                    // The progress maximum comes from the row count, while currRec
                                    // below counts OutputPage calls.
                                    int recCount = dlg.AllRecs ? docForm.LwFile.Recs.RowCount
                                                 : docForm.List.SelectedRows.Count;

                                    // Display progress dlg:
                                    ProgressStart(Txt.MEXPORT_TO + "...", "", recCount, true);
                                    Application.DoEvents();

                                    // Do each page:
                                    int currRec = 0;
                                    // Stops on the last page, on a user cancel, or when the report
                                    // manager aborts.
                                    while (m_reportManager.HasMorePages() && !ProgressCanceled() && !m_reportManager.Aborted)
                                    {
                                        m_reportManager.OutputPage();
                                        ++currRec;
                                        ProgressValue(currRec, currRec.ToString());
                                        Application.DoEvents();
                                    }

                                    ProgressEnd();

                                    // ProgressEnd comes before Finish, so the bar closes before
                                    // the file is finished.
                                    m_reportManager.Finish();

                                    if (!m_reportManager.Aborted)
                                    {
                                        // Open up the text file in a viewer:
                                        System.Diagnostics.Process.Start(saveDlg.FileName);
                                    }

                                    // The usage key depends on the report type, and it is logged
                                    // whether or not the file was opened.
                                    UsageTracker.Log(rptType == RepManager.ReportType.Summary ? "lwpc.exportToFile.summaryText" : "lwpc.exportToFile.autotestText", "");
                                }
                                else
                                {
                                    MessageBox.Show(Txt.CHK_IN_USE);
                                }
                            }
                            else
                            {
                                // CSV File: special handling - we need to open the actual records, not operate on
                                // any reports

                                CsvWriter csv = new CsvWriter();

                                // If the CSV writer cannot start on the file, the same in-use
                                // message is shown as on the text path.
                                if (csv.Start(saveDlg.FileName))
                                {
                                    // Figure out which recs to print:
                                    List<int> recs = new List<int>();
                                    // Same record selection as the PDF export: all indices in
                                    // order, or the selected indices sorted.
                                    if (dlg.AllRecs)
                                    {
                                        int recCount = docForm.LwFile.Recs.RowCount;
                                        for (int i = 0; i < recCount; ++i)
                                        {
                                            recs.Add(i);
                                        }
                                    }
                                    else
                                    {
                                        // Get the list of selected rows:
                                        int recCount = docForm.List.SelectedRows.Count;
                                        for (int i = 0; i < recCount; ++i)
                                        {
                                            recs.Add(docForm.List.SelectedRows[i].Index);
                                        }
                                        recs.Sort();
                                    }

                                    // With no LinkWareFile, no lines are written and no progress
                                    // appears, but Finish below still runs.
                                    if (lwFile != null)
                                    {
                                        // Display progress dlg:
                                        ProgressStart(Txt.MEXPORT_TO + "...", "", recs.Count, true);
                                        Application.DoEvents();

                                        // Do each record:
                                        int currRec = 0;
                                        int smartPageCount = 0;
                                        int ipv6PageCount = 0;
                                        int dnsServerCount = 0;
                                        int ipv6DnsCount = 0;
                                        bool hasIPv6Data = false;
                                        // First pass: finds the largest dnsCount and ipv6DnsCount
                                        // across SwitchAndPoe records so the header can hold every
                                        // value. For example, records with 2 and 3 DNS servers
                                        // give 3 columns. A value that fails to parse becomes 0,
                                        // which never raises the maximum.
                                        foreach (int recIndex in recs)
                                        {
                                            // Get the record and add it to the report:
                                            TestRecord rec = lwFile.UpdateCurrentRecord(recIndex);
                                            TestBrief brief = rec.GetMetaData().Brief[0];

                                            // Modifies header to support multiple dns values
                                            if (rec.GetMetaData().Type == "SwitchAndPoe")
                                            {
                                                hasIPv6Data = true;
                                                int.TryParse(brief.switchPoETest.GetTesterInfomation("dnsCount"), out dnsServerCount);

                                                if (smartPageCount < dnsServerCount)
                                                {
                                                    smartPageCount = dnsServerCount;
                                                }

                                                int.TryParse(brief.switchPoETest.GetTesterInfomation("ipv6DnsCount"), out ipv6DnsCount);

                                                if (ipv6PageCount < ipv6DnsCount)
                                                {
                                                    ipv6PageCount = ipv6DnsCount;
                                                }
                                            }
                                        }

                                        // The header is extended only when at least one
                                        // SwitchAndPoe record was found.
                                        if (hasIPv6Data)
                                        {
                                            csv.HeaderLine(smartPageCount,ipv6PageCount);
                                        }


                                        // Second pass: each record is loaded again and written as
                                        // one line. A false return from OutputCsvLine stops the
                                        // export.
                                        foreach (int recIndex in recs)
                                        {
                                            // Get the record and add it to the report:
                                            TestRecord rec = lwFile.UpdateCurrentRecord(recIndex);
                                            TestBrief brief = rec.GetMetaData().Brief[0];
                                            
                                                                                       
                                            
                                            if (!csv.OutputCsvLine(rec))
                                                break;

                                            ++currRec;
                                            ProgressValue(currRec, currRec.ToString());
                                            Application.DoEvents();
                                            // Cancellation is checked after each line is written,
                                            // so the current record is always complete in the
                                            // file.
                                            if (ProgressCanceled())
                                                break;
                                        }

                                        ProgressEnd();
                                    }

                                    // The file is opened only when Finish returns true; the usage
                                    // event is logged in either case.
                                    if (csv.Finish(false))
                                    {
                                        // Open up the text file in a viewer:
                                        System.Diagnostics.Process.Start(saveDlg.FileName);
                                    }
                                    UsageTracker.Log("lwpc.exportToFile.autotestCsv", "");
                                }
                                else
                                {
                                    MessageBox.Show(Txt.CHK_IN_USE);
                                }
                            }

                            // Restores the saved row for both the text and CSV paths.
                            docForm.Rec.Move(currentRow);
                            docForm.LwFile.UpdateCurrentRecord(currentRow);
                        }

                        saveDlg.Dispose();
                    }

                    dlg.Dispose();

                     MySettings.IsExportText = false;
                }
            }
            catch (Exception e)
            {
                // On any failure, the progress bar is closed and the export flag is cleared before
                // the error is shown and logged.
                ProgressEnd();
                MySettings.IsExportText = false;

                MyMessageBox.Show(e.Message, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.ErrMsg(e.Message + ".csv Report Error");
            }
        }

        private void menuExportTextReports_Click(object sender, EventArgs e)
        {
            ExportToTextCsvFile(RepManager.ReportType.Autotest);
        }

        private void menuExportSummaryReports_Click(object sender, EventArgs e)
        {
            ExportToTextCsvFile(RepManager.ReportType.Summary);
        }

        /// <summary>
        /// Writes one Bellcore .sor file for each OTDR fiber end and wavelength of the chosen
        /// records into a folder. If nothing at all is written, a message is shown and no usage is
        /// logged.
        /// </summary>
        private void menuExportBellcore_Click(object sender, EventArgs e)
        {
            SelectionDialog dlg = new SelectionDialog();
            dlg.Title = Txt.BELLCORE_REPORTS;
            
            DocForm  docForm  = ActiveMdiChild as DocForm;
            LinkWareFile lwFile = docForm != null ? docForm.LwFile : null;

            // Without a loaded LinkWareFile, the selection dialog is never shown.
            if (lwFile != null && dlg.ShowDialog() == DialogResult.OK)
            {
                int currentRow = docForm.Rec.RowPos - 1;

                // Get the folder to save the data in:
                MyFolderSelect select = new MyFolderSelect();
                select.Info = Txt.EXP_BELLCORE;
                select.InitPath = MySettings.BellcorePath;
                select.ShowNewFolder = true;
                if (select.GetFolder())
                {
                    bool success = false;

                    // Save this path so it's the default next time:
                    MySettings.BellcorePath = select.Path;

                    // Figure out which recs to print:
                    List<int> recs = new List<int>();
                    if (dlg.AllRecs)
                    {
                        int recCount = docForm.LwFile.Recs.RowCount;
                        for (int i = 0; i < recCount; ++i)
                        {
                            recs.Add(i);
                        }
                    }
                    else
                    {
                        // Get the list of selected rows:
                        int recCount = docForm.List.SelectedRows.Count;
                        for (int i = 0; i < recCount; ++i)
                        {
                            recs.Add(docForm.List.SelectedRows[i].Index);
                        }
                        recs.Sort();
                    }

                    bool bShowProgress = false;
                    int currRec = 0;
                    // Progress, and with it cancellation, is used only for more than 10 records.
                    if (recs.Count > 10)
                    {
                        bShowProgress = true;
                        // Display progress dlg:
                        ProgressStart(Txt.MEXPORT_TO + "...", "", recs.Count, true);
                        Application.DoEvents();
                    }

                    foreach (int recIndex in recs)
                    {
                        if (bShowProgress && ProgressCanceled())
                        {
                            break;
                        }
                        // Get the record and add it to the report:
                        TestRecord rec = lwFile.UpdateCurrentRecord(recIndex);
                        // LinkIQ and LinkIQ Duo records are skipped entirely, and they do not
                        // advance currRec, so the bar can end below its maximum.
                        if (rec.GetMetaData().Platform != ResultPlatform.LinkIQ && rec.GetMetaData().Platform != ResultPlatform.LinkIQDuo)
                        {
                            ResultBrief brief = rec.GetBrief();
                            IOtdrResult otdr = rec != null ? rec.GetOtdrInterface() : null;
                            RecordMetaData meta = rec != null ? rec.GetMetaData() : null;
                            string id = meta != null ? meta.GetCableID() : "";

                            // A record produces files only if it has an OTDR interface, metadata
                            // and a non-empty cable ID.
                            if (otdr != null && meta != null && !string.IsNullOrEmpty(id))
                            {
                                // Side 0 maps to End1 and side 1 to End2. A side is written only
                                // if its plot and test exist and its Bellcore data loads.
                                for (int side = 0; side < 2; ++side)
                                {
                                    FiberEnd fiberSide = side == 0 ? FiberEnd.End1 : FiberEnd.End2;
                                    OtdrPlotData plot = otdr.GetOtdrPlotData(fiberSide, false);
                                    string strBase = side == 0 ? "End1" : "End2";
                                    ResultTest test = otdr.GetOtdrTest(fiberSide);

                                    // Does this OTDR unit have data on this fiber side?
                                    if (plot != null && test != null && otdr.LoadBellcoreData(plot, fiberSide))
                                    {
                                        // Up to three wavelengths per side, and a wavelength of 0
                                        // is skipped. For cable Cab1 on End1 at 1550, the base
                                        // name is Cab1_End1_1550nm; the cast to int drops any
                                        // fraction, so 1310.7 gives 1310nm.
                                        for (int iWavelength = 0; iWavelength < 3; ++iWavelength)
                                        {
                                            string file = ToolBox.GetValidFilename(id);
                                            float wl = plot.GetWavelength(iWavelength);
                                            if (wl != 0)
                                            {
                                                string part = select.Path + "\\" + file + "_" + strBase + "_" + ((int)wl).ToString()+"nm";
                                                
                                                string path = part + ".sor";
                                                // Same unused-name search as the PDF export:
                                                // base.sor, then base(1).sor and upward.
                                                for (int i = 1; i < 1000; ++i)
                                                {
                                                    if (!File.Exists(path))
                                                    {
                                                        break;
                                                    }

                                                    path = part + "(" + i.ToString() + ").sor";
                                                }

                                                if (!string.IsNullOrEmpty(path))
                                                {
                                                    // FileMode.Create would replace an existing file,
                                                    // but the name search above has already moved past
                                                    // names that exist.
                                                    FileStream fs = new FileStream(path,
                                                                                FileMode.Create, FileAccess.Write);
                                                    if (fs != null)
                                                    {
                                                        BellcoreOutput bellcore = new BellcoreOutput(plot, rec, test, iWavelength);

                                                        bellcore.WriteFile(fs);

                                                        fs.Close();

                                                        // One written file is enough for the export to count
                                                        // as a success.
                                                        success = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (bShowProgress)
                            {
                                ++currRec;
                                ProgressValue(currRec, currRec.ToString());
                                Application.DoEvents();
                            }
                        }
                    }

                    if (bShowProgress)
                    {
                        ProgressEnd();
                    }

                    // The row is restored before the no-records check, so the cursor comes back
                    // even when nothing was written.
                    docForm.Rec.Move(currentRow);
                    docForm.LwFile.UpdateCurrentRecord(currentRow);

                    if (!success)
                    {
                        MessageBox.Show(Txt.BELLCORE_NO_RECS, LinkWareApp.Name);
                        return;
                    }
                    UsageTracker.Log("lwpc.exportToFile.bellcore", "menu");
                }
            }
        }

        #endregion

        #region XML Export

        /// <summary>
        /// Exports the chosen records as XML into a folder, together with stylesheets, and opens
        /// the index file when everything succeeds. Failures at any level are logged; failures
        /// inside the record loop are also shown to the user.
        /// </summary>
        private void menuXML_Click(object sender, EventArgs e)
        {
            try
            {
                SelectionDialog dlg = new SelectionDialog();
                dlg.Title = Txt.EXPORT_XML;
                dlg.ShowCheckbox = false;

                DocForm docForm = ActiveMdiChild as DocForm;

                // Without an active document, the selection dialog is never shown.
                if (docForm != null && dlg.ShowDialog() == DialogResult.OK)
                {
                    using (ErrMgr.StartFunction("XML Generation"))
                    {
                        int currentRow = docForm.Rec.RowPos - 1;
                        MyFolderSelect select = new MyFolderSelect();
                        select.Info = Txt.SEL_XML_FOLDER;
                        select.InitPath = MySettings.XmlPath;
                        select.ShowNewFolder = true;
                        if (select.GetFolder())
                        {
                            using (new LwBusy())
                            {
                                // Save this path so it's the default next time:
                            MySettings.XmlPath = select.Path;

                            bool all = dlg.AllRecs;
                            // A null queue means nothing is exported, and the language is never
                            // switched.
                            TestRecordQueue q = m_reportManager.GetTestRecordQueue(docForm, all, false, 0);
                            if (q != null)
                            {
                                // Before we load the records, set the language to english.  The exported
                                // records are always always in English
                                TxtLang.Lang currLang = TxtLang.Language;
                                TxtLang.Language = TxtLang.Lang.English;
                                // EnumString.Update is called after every language change, here
                                // and after the restore below.
                                EnumString.Update();

                                XmlRepGenAutotest xmlTest = new XmlRepGenAutotest(Application.ProductVersion);
                                // If StartExport fails, there is no progress bar and no row
                                // restore; only the language is set back.
                                if (xmlTest.StartExport(q, select.Path))
                                {
                                    // Display progress dlg:
                                    int maxRec = dlg.AllRecs ? docForm.LwFile.Recs.RowCount
                                                 : docForm.List.SelectedRows.Count;
                                    ProgressStart(Txt.EXPORT_XML + "...", "", maxRec, true);
                                    Application.DoEvents();

                                    // Do each page:
                                    bool success = true;
                                    this.Cursor = Cursors.WaitCursor;
                                    try
                                    {
                                        // Copy stylesheets:
                                        xmlTest.OutputStyleSheets(LinkWare.Properties.Resources.xml_forms);

                                        int currRec = 0;
                                        // The loop ends at the first failed record, on a user
                                        // cancel, or when the queue runs out.
                                        while (xmlTest.HasMoreRecords() && !ProgressCanceled() && success)
                                        {
                                            success = xmlTest.ExportNextRecord();
                                            ++currRec;
                                            ProgressValue(currRec, currRec.ToString());
                                            Application.DoEvents();
                                        }

                                        // A failed record shows its error only when the exporter
                                        // supplies a non-empty message.
                                        if (!success)
                                        {
                                            string errMsg = xmlTest.ErrMessage();
                                            if (!string.IsNullOrEmpty(errMsg))
                                            {
                                                Err.Display(ErrorID.Exception, ErrSeverity.NonFatal, errMsg, errMsg);
                                            }
                                        }
                                        else
                                        {
                                            // A cancel leaves success true, so FinishExport still
                                            // runs and the index opens with the records written so
                                            // far.
                                            xmlTest.FinishExport();
                                        }
                                    }
                                    catch (Exception xe)
                                    {
                                        Err.Display(ErrorID.Exception, ErrSeverity.NonFatal, xe.Message, xe.Message);
                                        success = false;
                                    }

                                    // The bar and cursor are reset after both success and a caught
                                    // exception.
                                    ProgressEnd();
                                    this.Cursor = Cursors.Default;

                                    if (success)
                                    {
                                        // Open up index file in a viewer:
                                        try
                                        {
                                            System.Diagnostics.Process.Start(xmlTest.IndexFilePath);
                                        }
                                        catch
                                        {
                                            // Oh well... no IE installed?
                                        }
                                    }

                                    // The row is restored only on the path where StartExport
                                    // succeeded.
                                    docForm.Rec.Move(currentRow);
                                    docForm.LwFile.UpdateCurrentRecord(currentRow);

                                    UsageTracker.Log("lwpc.reportOutput.xml", "");
                                }

                                // Restore their language from now on:
                                TxtLang.Language = currLang;
                                EnumString.Update();
                            }
                        }
                    }
                }
                }

                dlg.Dispose();
            }
            catch (Exception ex)
            {
                // Errors outside the inner try are only logged; no message is shown to the user.
                Log.ErrMsg(ex.Message);
            }
        }

        /// <summary>
        /// Turns a report type into its usage-event key and logs it. Summary uses a separate key
        /// when the expanded summary is on, and any type not listed returns without logging.
        /// </summary>
        private void ReportTypeUsage(RepManager.ReportType reportType)
        {
            string reportString = "";

            switch (reportType)
            {
                case RepManager.ReportType.Autotest:
                    reportString = "lwpc.reportType.fullCert";
                    break;
                case RepManager.ReportType.Summary:
                    reportString = MySettings.ExpandedSummary ? "lwpc.reportType.expandedSummary" : "lwpc.reportType.summary";
                    break;
                case RepManager.ReportType.BackboneCable:
                    reportString = "lwpc.reportType.backboneCable";
                    break;
                case RepManager.ReportType.BuildingRecord:
                    reportString = "lwpc.reportType.buildingRecord";
                    break;
                case RepManager.ReportType.dbNotes:
                    reportString = "lwpc.reportType.dbNotes";
                    break;
                case RepManager.ReportType.FirestopLocation:
                    reportString = "lwpc.reportType.firestopLocation";
                    break;
                case RepManager.ReportType.HorzontialLinks:
                    reportString = "lwpc.reportType.horzontialLinks";
                    break;
                case RepManager.ReportType.SiteRecord:
                    reportString = "lwpc.reportType.siteRecord";
                    break;
                case RepManager.ReportType.TelecomSpace:
                    reportString = "lwpc.reportType.telecomSpace";
                    break;
                case RepManager.ReportType.TGBRecord:
                    reportString = "lwpc.reportType.tgbRecord";
                    break;
                case RepManager.ReportType.TMGBRecord:
                    reportString = "lwpc.reportType.tMGBRecord";
                    break;
                default:
                    return;
            }
            UsageTracker.Log(reportString, "");

        }

        #endregion
    }      
}
