/*
 * Builds multi-page reports from the open document's test records and sends each page to a writer
 * for display, print, PDF or text output. Start or StartSingleReport first creates and starts the
 * writer, then StartReportGenerator queues the record indexes and picks the generator that lays
 * out pages. The caller then loops HasMorePages, IsNextPageLandscape, PreOutputPage and
 * OutputPage, and calls Finish at the end. The generator, writer, abort flag and progress snapshot
 * live in fields shared by these calls, and HasMorePages may swap in a follow-on generator so an
 * autotest report and its summary come out as one page run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;
using SQLiteSpace;
using LinkWareData;
using LinkWare.Properties;

namespace LinkWare
{
    /// <summary>
    /// Holds the state of one report run at a time; starting a new run replaces the writer and
    /// generator.
    /// </summary>
    public class RepManager
    {
        #region Types

        /// <summary>
        /// NUM follows the real plot types, so its value equals the count of plot types and can
        /// size arrays or bound loops.
        /// </summary>
        public enum CopperPlotTypes : int
        {
            HDTDR_IL,
            NEXT,
            ACR_F,
            ACR_N,
            RL,
            PSNEXT,
            PSACR_F,
            PSACR_N,
            NUM
        };

        /// <summary>
        /// The int values match the stored setting MySettings.CopperReportType, which
        /// StartReportGenerator compares against these values.
        /// </summary>
        public enum CopperReportType : int
        {
            Graphical,
            Textual,
            Miniature
        };

        public enum ReportType : int
        {
            NotSet,
            Autotest,
            Summary,
            HorzontialLinks,
            BackboneCable,
            TelecomSpace,
            TGBRecord,
            TMGBRecord,
            FirestopLocation,
            BuildingRecord,
            SiteRecord,
            dbNotes
        };

        /// <summary>
        /// The int values match the stored setting MySettings.ReportColor, which GetColorEnum casts
        /// straight to this enum.
        /// </summary>
        public enum BackgroundColor : int
        {
            None,
            Blue,
            Tan,
            Gray,
            Green
        };

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds the progress snapshot taken when the current generator was started or when
        /// progress last changed during OutputPage.
        /// </summary>
        public ReportGenerator.Progress Progress
        {
            get { return m_progress; }
        }

        /// <summary>
        /// Returns 0 until a generator has been created.
        /// </summary>
        public int RecordCount
        {
            get
            {
                if (m_rptGen == null)
                    return 0;

                return m_rptGen.RecordCount;
            }
        }

        public int RecordsProcessed
        {
            get
            {
                if (m_rptGen == null)
                    return 0;

                return m_rptGen.RecordsProcessedCount;
            }
        }

        public bool Aborted
        {
            get { return m_aborted; }

            set { m_aborted = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// These four public fields drive the extra follow-on passes in HasMorePages. The two flags
        /// are cleared there and never set back to true in this class, and the two strings are
        /// filled in by GetTestRecordQueue.
        /// </summary>
        public bool m_isFirstTime = true;
        public bool m_isNextPage = true;
        public string m_recTypeName = string.Empty;
        public string m_testerType = string.Empty;
        /// <summary>
        /// The writer is created and started before the arguments are checked, so a writer may be
        /// open even when false is returned. The auto summary runs only with an autotest report.
        /// </summary>
        public bool Start(ReportType reportType, ReportWriterConfig writerConfig,
                          DocForm doc, bool allRecords, bool autoSummary, bool autoSummaryFirst)
        {
            // Create the report output device.
            m_rptWriter = CreateReportWriter(writerConfig);
            if (m_rptWriter == null)
                return false;

            if (reportType == ReportType.NotSet || doc == null)
                return false;

            m_aborted = false;
            m_doc = doc;
            m_allRecs = allRecords;
            m_autoSummary = autoSummary && reportType == ReportType.Autotest;
            m_autoSummaryFirst = autoSummaryFirst;
            // With summary first, the summary generator runs now and HasMorePages starts the
            // autotest generator later. Starting the summary sets m_autoSummary to false, so it is
            // set back to true here to keep the follow-on pass.
            if (m_autoSummary && m_autoSummaryFirst)
            {
                bool success = StartReportGenerator(ReportType.Summary, false, 0);
                m_autoSummary = true;
                return success;
            }

            return StartReportGenerator(reportType, false, 0);
        }

        // Creates a report of a single test of a cable from one of the multi-record list reports.
        public bool StartSingleReport(ReportType reportType, ReportWriterConfig writerConfig, DocForm doc, int singleIndex)
        {
            // Create the report output device.
            m_rptWriter = CreateReportWriter(writerConfig);
            if (m_rptWriter == null)
                return false;

            if (reportType == ReportType.NotSet || doc == null)
                return false;

            m_aborted = false;
            m_doc = doc;
            m_allRecs = false;
            m_autoSummary = false;

            // The queue holds only singleIndex, so the page run covers one record.
            return StartReportGenerator(reportType, true, singleIndex);
        }

        // Starts a report generator.
        private bool StartReportGenerator(ReportType reportType, bool singleReport, int singleIndex)
        {
            // Get a queue of the record indexes in the report file.
            TestRecordQueue recQ = GetTestRecordQueue(m_doc, m_allRecs, singleReport, singleIndex);
            if (recQ == null)
                return false;

            // True if the report is white style or gray style.
            bool wgStyle = true;

            // Create the report generator.
            ReportWriter.OutputType outType = m_rptWriter.OutType;
            // Reads the page number of the generator being replaced, so a follow-on generator can
            // keep counting from where the previous one stopped.
            int pageNum = m_rptGen != null ? m_rptGen.PageNumber : 1;

            switch (reportType)
            {
                case RepManager.ReportType.Autotest:
                    {
                        // Get the graphical setting from the operator preferences.
                        // Graphical and textual WAN styles are the same for fiber, and the only difference for copper.
                        // Text style must be used for Xml presentation.  All other options must be graphical.
                        RepGenAutotest.FiberFormat fiberFormat = RepGenAutotest.FiberFormat.Text;
                        RepGenAutotest.CopperFormat copperFormat = RepGenAutotest.CopperFormat.Text;
                        // Text and XML output always use text formats. For other outputs the
                        // copper setting picks Graphical or Mini, and any other setting value
                        // leaves Text.
                        if (!(outType == ReportWriter.OutputType.Text || outType == ReportWriter.OutputType.Xml))
                        {
                            if (MySettings.FiberReportGraphical)
                                fiberFormat = RepGenAutotest.FiberFormat.Graphical;

                            switch (MySettings.CopperReportType)
                            {
                                case (int)RepManager.CopperReportType.Graphical:
                                    copperFormat = RepGenAutotest.CopperFormat.Graphical;
                                    break;
                                case (int)RepManager.CopperReportType.Miniature:
                                    copperFormat = RepGenAutotest.CopperFormat.Mini;
                                    break;
                            }
                        }

                        m_rptGen = new RepGenAutotest(recQ, copperFormat, fiberFormat, outType);
                        // Copies the page number only when the autotest follows a summary printed
                        // first.
                        if (m_autoSummary && m_autoSummaryFirst)
                            m_rptGen.PageNumber = pageNum;
                        break;
                    }

                case ReportType.Summary:
                    {
                        // A summary never chains to another generator by itself. HasMorePages may
                        // set the flag again after this generator is started.
                        m_autoSummary = false;
                        RepGenSummary repSum = null;
                        // The expanded summary is used only for non-text output. Plain text output
                        // always gets the basic summary with TextOnly set.
                        if (MySettings.ExpandedSummary && outType != ReportWriter.OutputType.Text)
                            repSum = new RepGenExpandedSummary(recQ);
                        else
                        {
                            repSum = new RepGenSummary(recQ);
                            repSum.TextOnly = (outType == ReportWriter.OutputType.Text);
                        }

                        repSum.ShowLengthTotal = MySettings.SumTotalLen;
                        repSum.ShowPassFailCount = MySettings.SumTotalPassFail;
                        repSum.ShowRecordCount = MySettings.SumTotalReps;
                        repSum.ShowPassStar = MySettings.SumShowPassStar;
                        m_rptGen = repSum;
                        // Copies the page number only when the summary follows the autotest pages.
                        if (!m_autoSummaryFirst)
                            m_rptGen.PageNumber = pageNum;
                        break;
                    }

                case ReportType.HorzontialLinks:
                case ReportType.BackboneCable:
                case ReportType.TelecomSpace:
                case ReportType.TGBRecord:
                case ReportType.TMGBRecord:
                case ReportType.FirestopLocation:
                case ReportType.BuildingRecord:
                case ReportType.SiteRecord:
                case ReportType.dbNotes:
                    {
                        // These record listings are produced only for print and PDF output. For
                        // display or text output no generator is created and the start fails.
                        if (outType == ReportWriter.OutputType.Print || outType == ReportWriter.OutputType.Pdf)
                        {
                            // The record listing generator gets the document's file along with the
                            // queue and the report type.
                            LinkWareFile lwf = m_doc != null ? m_doc.LwFile : null;
                            m_rptGen = new RepGen606(lwf, recQ, reportType);
                        }
                        else
                            return false;

                        break;
                    }

                default:
                    return false;
            }

            // These header values are set after the switch, so every generator type gets the same
            // version, file name and generation time.
            m_rptGen.LinkWareVersion = "LinkWare™ PC " + Txt.VERSION + " " + Application.ProductVersion;

            m_rptGen.LinkWareFileName = m_doc != null ? m_doc.FileName : "";

            m_rptGen.ReportGenerationTime = LWDate.DateTimeString(LwDataDate.GetSpanNow());

            if (wgStyle)
            {
                // Get the report logo.
                byte[] buf = m_doc != null ? m_doc.Admin.GetBitmap() : null;
                if (buf != null)
                {
                    try
                    {
                        MemoryStream ims = new MemoryStream(buf);
                        m_rptGen.ReportLogo = new Bitmap(ims);
                    }
                    catch (Exception ex)
                    {
                        Log.ErrMsg(ex.Message);
                        m_rptGen.ReportLogo = Resources.lw_pc_report;
                    }
                }
                else
                    m_rptGen.ReportLogo = Resources.lw_pc_report;

                m_rptGen.ValteVikLogo = Resources.valtevik_white;

                // Set the background color.
                Color c = RepManager.GetBackgroundColor();
                // White, which is also what None maps to, gets a thin black border pen. Any other
                // color fills the border area with a solid brush.
                if (c == Color.White)
                    m_rptGen.BorderPen = new Pen(Color.Black, 0f);
                else
                    m_rptGen.BorderBrush = new SolidBrush(c);
            }

            // A fresh progress snapshot and a cleared stall flag keep the first OutputPage of the
            // new generator from counting as a stall, and the overall page counter restarts.
            m_progress = m_rptGen.GetProgress();
            m_infiniteLoopCheck = false;
            m_overallPage = 0;
            return true;
        }

        /// <summary>
        /// Returns record indexes in ascending order, or null when there are none. The record and
        /// tester type names are stored for HasMorePages as a side effect.
        /// </summary>
        public TestRecordQueue GetTestRecordQueue(DocForm doc, bool allRecords, bool singleReport, int singleIndex)
        {
            Queue<int> recNums = null;
            int numReqIdxs = 0;
            if (singleReport)
            {
                numReqIdxs = 1;
                recNums = new Queue<int>(1);
                recNums.Enqueue(singleIndex);
            }
            else
                if (allRecords || doc.LwFile.Recs.RowCount == doc.List.SelectedRows.Count)
                {
                    numReqIdxs = doc.LwFile.Recs.RowCount;
                    if (numReqIdxs > 0)
                    {
                        recNums = new Queue<int>(numReqIdxs);
                        for (int index = 0; index < numReqIdxs; index++)
                            recNums.Enqueue(index);
                    }
                }
                else     // Use the selected rows for the report.
                {
                    numReqIdxs = doc.List.SelectedRows.Count;
                    if (numReqIdxs > 0)
                    {
                        MainForm mf = LinkWareApp.MF;
                        int[] recNumA = new int[numReqIdxs];
                        // Large selections of 10000 rows or more show a progress dialog, unless
                        // one is already open, and pump window messages every 100 rows so the UI
                        // stays responsive. With i = 0, 100, 200 the progress shows 1, 101, 201.
                        if (numReqIdxs < 10000 || mf.ProgressDlg != null)
                        {
                            for (int i = 0; i < numReqIdxs; i++)
                                recNumA[i] = doc.List.SelectedRows[i].Index;
                        }
                        else
                        {
                            mf.ProgressStart("", "", numReqIdxs, false);
                            Application.DoEvents();
                            string progDesc = Txt.SEL_LIST_ITEMS + ": ";
                            for (int i = 0; i < numReqIdxs; i++)
                            {
                                recNumA[i] = doc.List.SelectedRows[i].Index;
                                if (i % 100 == 0)
                                {
                                    mf.ProgressValue(i + 1, progDesc + Convert.ToString(i + 1));
                                    Application.DoEvents();
                                }
                            }

                            mf.ProgressEnd();
                        }

                        // Selected rows come back in selection order, so sorting makes the report
                        // follow file order. For example, rows picked as 7, 2, 5 become the queue
                        // 2, 5, 7.
                        Array.Sort(recNumA);
                        recNums = new Queue<int>(recNumA);
                    }
                }

            if (numReqIdxs == 0)
                return null;

            TestRecordQueue.GetTestRecDelegate GetTestRec = null;
            LinkWareFile lwf = doc.LwFile;
            if (lwf != null)
            {
                // The queue fetches each record through the file's UpdateCurrentRecord when it
                // hands the record out.
                GetTestRec = new TestRecordQueue.GetTestRecDelegate(lwf.UpdateCurrentRecord);
            }

            TestRecordQueue recQ = new TestRecordQueue(recNums, GetTestRec);
            m_recTypeName = lwf.Recs.type.ToString();
            m_testerType = lwf.Recs.testerType.ToString();
            return recQ;
        }

        // Creates the report writer.
        public ReportWriter CreateReportWriter(ReportWriterConfig writerConfig)
        {
            if (writerConfig == null)
                return null;

            // Create the report writer device for the output destination.
            ReportWriter rptWriter = null;
            ReportWriter.OutputType outType = writerConfig.OutputType;
            switch (outType)
            {
                case ReportWriter.OutputType.Pdf:
                    rptWriter = new PdfWriter(outType);
                    break;
                case ReportWriter.OutputType.Display:
                // Display and print share the graphic writer, and only these two types take the
                // preview setting from the config.
                case ReportWriter.OutputType.Print:
                    {
                        rptWriter = new ReportWriterGraphic(outType);
                        rptWriter.Preview = writerConfig.Preview;
                        break;
                    }

                case ReportWriter.OutputType.Text:
                    rptWriter = new ReportWriterTextFile();
                    break;

                default:
                    return null;
            }

            if (!rptWriter.Start(writerConfig))
            {
                // This error is already reported with an error dialog.
                return null;
            }

            return rptWriter;
        }

        /// <summary>
        /// A failing writer Finish is recorded as an abort so callers can tell the output did not
        /// complete.
        /// </summary>
        public void Finish()
        {
            if (m_rptWriter != null)
                if (!m_rptWriter.Finish())
                    m_aborted = true;
        }

        /// <summary>
        /// Returns true while the current generator has pages. When it runs out and m_autoSummary
        /// is set, the follow-on generator is started, and true is returned so the caller keeps
        /// looping on the new generator's pages.
        /// </summary>
        public bool HasMorePages()
        {
            if (m_aborted)
                return false;
            if (m_rptGen != null)
            {
                if (m_rptGen.HasMorePages())
                    return true;

                if (m_autoSummary)
                {
                    // With summary first, the autotest generator is started when m_isFirstTime is
                    // still true. Otherwise the chain ends and the old generator is kept.
                    if (m_autoSummaryFirst)
                    {
                        if (m_isFirstTime)
                        {
                            StartReportGenerator(ReportType.Autotest, false, 0);
                        }
                        else
                        {
                            m_autoSummary = false;
                        }
                    }
                    else
                    {
                        // With summary last, the summary generator is started after the autotest
                        // pages. Starting it clears m_autoSummary, and the checks below decide
                        // whether it is set again.
                        StartReportGenerator(ReportType.Summary, false, 0);
                    }

                    bool nextPageSet = false;

                    // For the two tester types named here with SwitchAndPoe records and a
                    // non-miniature copper setting, each of the two one-shot flags keeps
                    // m_autoSummary true for one more run-out. That restarts the follow-on
                    // generator up to two extra times, after which the last block below clears the
                    // flag.
                    if (m_testerType == "LinkIQ" || m_testerType == "LinkIQDuo")
                    {
                        if (m_recTypeName == "SwitchAndPoe" && m_isFirstTime && MySettings.CopperReportType != (int)RepManager.CopperReportType.Miniature)
                        {
                            m_autoSummary = true;
                            m_isFirstTime = false;
                            nextPageSet = true;
                        }
                    }

                    if (!nextPageSet && (m_testerType == "LinkIQ" || m_testerType == "LinkIQDuo"))
                    {
                        if (m_recTypeName == "SwitchAndPoe" && m_isNextPage && MySettings.CopperReportType != (int)RepManager.CopperReportType.Miniature)
                        {
                            m_autoSummary = true;
                            m_isNextPage = false;
                            nextPageSet = true;
                        }
                    }

                    // Reached when neither earlier branch set the flag. WifiConnect records from
                    // one tester type also get up to two extra passes, and all other records end
                    // the chain here.
                    if (!nextPageSet)
                    {
                        if (m_testerType == "LinkIQDuo" && m_recTypeName == "WifiConnect" && m_isFirstTime)
                        {
                            m_autoSummary = true;

                            m_isFirstTime = false;
                        }
                        else if (m_testerType == "LinkIQDuo" && m_recTypeName == "WifiConnect" && m_isNextPage)
                        {
                            m_autoSummary = true;
                            m_isNextPage = false;
                        }
                        else
                        {
                            m_autoSummary = false;
                        }
                    }

                    // Stops the restarted generator from showing deserialization errors that the
                    // first pass may have shown already.
                    if (m_rptGen != null)
                        m_rptGen.ShowDeserializationErrors = false;
                    return m_rptGen != null;
                }
            }

            return false;
        }

        public bool IsNextPageLandscape()
        {
            if (m_rptGen == null)
                return false;

            return m_rptGen.Landscape();
        }

        /// <summary>
        /// A null page config is ignored, and the writer prepares its page layout from the config
        /// before the page is generated.
        /// </summary>
        public void PreOutputPage(ReportWriterConfig pageConfig)
        {
            if (pageConfig == null)
                return;

            if (m_rptWriter != null)
                m_rptWriter.PrepareOutputPage(pageConfig);
        }

        public void OutputPage()
        {
            // Counts pages across all generators in the run. The count is used for the log context
            // and error messages, and it is not the printed page number.
            m_overallPage++;
            using (Log.StartContext(string.Format("Overall Report Page {0}", m_overallPage)))
            {
                // Generate the next page and output it to the device.
                if (m_rptGen != null && m_rptWriter != null)
                {
                    // Get a report page of the approperiate size for the output device.
                    ReportPage rptPage = m_rptWriter.NewReportPage();
                    // A writer that cannot supply a page aborts the whole run.
                    if (rptPage == null)
                    {
                        m_aborted = true;
                        return;
                    }

                    try
                    {
                        ReportGenerator.RptGenResult res = m_rptGen.GenerateNewPage(rptPage);
                        // A failed result that is not Aborted outputs nothing but still advances
                        // the page number.
                        if (res.Success())
                            m_rptWriter.OutputPage(rptPage);
                        else if (res == ReportGenerator.RptGenResult.Aborted)
                            m_aborted = true;

                        // If GenerateNewPage or the writer's OutputPage throws, this line is
                        // skipped and the page number is not advanced.
                        m_rptGen.IncrementPageNumber();
                    }
                    catch (IOException ex)
                    {
                        m_aborted = true;
                        Err.Display(ErrorID.FileOpenErr, ErrSeverity.NonFatal, ex.Message, ex.Message);
                    }
                    catch (Exception ex)
                    {
                        // The error text names the overall page, the number of records processed
                        // and the current cable ID to help find the failing record. The run aborts
                        // only if the operator picks Abort.
                        int cnt = m_rptGen.RecordsProcessedCount;
                        string cableId = m_rptGen.GetCableID();

                        string richMsg = string.Format("{0}:{1} ({2} {3}, {4}: {5})",
                            Txt.PAGE, m_overallPage, Txt.RECORD, cnt, Txt.REPORT_CABLE_ID_LABEL, cableId);

                        string internalMsg = string.Format("Exception caught: {0}",
                            ex.Message);
                        if (Err.Display(ErrorID.InternalErr, ErrSeverity.Warning, richMsg, internalMsg) == ErrResponse.Abort)
                            m_aborted = true;
                    }
                    finally
                    {
                        // Stop if there is an infinited loop.
                        ReportGenerator.Progress curPro = m_rptGen.GetProgress();
                        // A change in progress, or MainForm.isNextPage being false, counts as
                        // forward movement: the snapshot is refreshed, the stall flag is cleared,
                        // and isNextPage is set back to true.
                        if (curPro.IsDifferent(m_progress) || MainForm.isNextPage == false)
                        {
                            m_progress = curPro;
                            m_infiniteLoopCheck = false;
                            MainForm.isNextPage = true;
                        }
                        else
                        {

                            // Don't do the infinite loop check for print previews.
                            if (!m_rptWriter.Preview)
                            {
                                // A stall is reported only on the second page in a row with
                                // unchanged progress. The first unchanged page just sets the flag.
                                // Print previews skip the check.
                                if (m_infiniteLoopCheck)
                                {
                                    string stuckMsg = string.Format("Progress stalled. Same page reprinted. {0}: {1}, {2}, {3}",
                                        curPro.PrimaryDesc, curPro.Primary, curPro.SecondaryDesc, curPro.Secondary);
                                    if (Err.Display(ErrorID.ReportProgressFail, ErrSeverity.FatalRetry,
                                        Txt.ERROR_INTERNAL, stuckMsg) == ErrResponse.Abort)
                                        m_aborted = true;
                                }

                                m_infiniteLoopCheck = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// None and any value without a case keep white.
        /// </summary>
        public static Color GetBackgroundColorFromEnum(BackgroundColor c)
        {
            Color color = Color.White;
            switch (c)
            {
                case BackgroundColor.Blue:
                    color = Color.FromArgb(190, 220, 255);
                    break;
                case BackgroundColor.Tan:
                    color = Color.FromArgb(236, 233, 216);
                    break;
                case BackgroundColor.Gray:
                    color = Color.FromArgb(230, 230, 230);
                    break;
                case BackgroundColor.Green:
                    color = Color.FromArgb(218, 232, 202);
                    break;
            }

            return color;
        }

        // Gets the report background color selected by the operator in the setings.
        public static BackgroundColor GetColorEnum()
        {
            int reportColor = MySettings.ReportColor;
            // Out-of-range settings fall back to 1, which is Blue. For example, a stored 7 or -1
            // gives Blue, while 0 gives None and so a white background.
            if (reportColor < 0 || reportColor > (int)BackgroundColor.Green)
                reportColor = 1;

            return (BackgroundColor)reportColor;
        }

        // Returns the report background color selected by the operator in the setings.
        public static Color GetBackgroundColor()
        {
            return GetBackgroundColorFromEnum(GetColorEnum());
        }

        // Returns the copper plot type name.
        public static string GetCopperPlotName(CopperPlotTypes cpt)
        {
            // NUM and any unlisted value return an empty string.
            switch (cpt)
            {
                case CopperPlotTypes.ACR_F:
                    return "ACR-F";
                case CopperPlotTypes.ACR_N:
                    return "ACR-N";
                case CopperPlotTypes.PSACR_F:
                    return "PSACR-F";
                case CopperPlotTypes.PSACR_N:
                    return "PSACR-N";
                case CopperPlotTypes.HDTDR_IL:
                    return "HDTDR - Insertion Loss";
                case CopperPlotTypes.NEXT:
                    return "NEXT";
                case CopperPlotTypes.RL:
                    return "RL";
                case CopperPlotTypes.PSNEXT:
                    return "PSNEXT";
            }

            return "";
        }

        #endregion

        #region Nonpublic Members

        /// <summary>
        /// The generator laying out the current page run. HasMorePages may replace it with the
        /// follow-on generator.
        /// </summary>
        private ReportGenerator m_rptGen = null;
        private ReportWriter m_rptWriter = null;
        /// <summary>
        /// Set by writer or generator failures and by the operator choosing Abort. Once set,
        /// HasMorePages returns false.
        /// </summary>
        private bool m_aborted = false;
        /// <summary>
        /// True after one page with unchanged progress, so a second such page in a row raises the
        /// stalled-progress error.
        /// </summary>
        private bool m_infiniteLoopCheck = false;
        /// <summary>
        /// While true, running out of pages starts the follow-on generator instead of ending the
        /// report.
        /// </summary>
        private bool m_autoSummary = false;
        private DocForm m_doc = null;
        private bool m_allRecs = false;
        private ReportGenerator.Progress m_progress;
        private int m_overallPage = 0;
        /// <summary>
        /// True when the summary comes before the autotest pages. It decides which generator
        /// HasMorePages starts next and which one inherits the page number.
        /// </summary>
        private bool m_autoSummaryFirst;

        #endregion
    }
}
