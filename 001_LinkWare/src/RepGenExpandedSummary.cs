/*
 * Builds the pages of the expanded summary report from a queue of test records, with one
 * GenerateNewPage call per page. Each call draws the page header and footer, then takes the
 * current record in m_testRec and adds two strips for it: a framed header strip from
 * AddRecordHeader and a summary table strip from AddSummaryTable. AddSummaryTable picks a fiber,
 * ResultPlatform.LinkIQ or copper layout and fills it through LoadFiberTable, LoadLinkIqTable or
 * LoadCopperTable. m_testRec persists between calls, so a record that runs out of room stays
 * current and is drawn first on the next page. A header whose table did not fit is removed so that
 * both strips move to the next page together. Totals are counted only after both strips fit, and
 * each step reports through a ref RptGenResult that is merged into the page result with Update.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TextLib;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Report generator for the expanded summary report.
    /// Each record gets a header section (cable ID, status, test limit, headroom, date, model)
    /// followed by a summary table of its test results.
    /// </summary>
    public class RepGenExpandedSummary : RepGenSummary
    {
        protected TestID m_headroomTestID;

        /// <summary>
        /// Dotted black pen owned by this instance. It is created in the constructor and released
        /// in Dispose. LoadFiberTable draws it as the bottom line of the last row of one test group
        /// when another group follows, which gives a light divider between groups in the fiber
        /// table.
        /// </summary>
        protected Pen m_blackDashedPen;

        /// <summary>
        /// Constructor generates the repGen
        /// </summary>
        /// <param name="recQueue">queue of records for the repGen</param>
        public RepGenExpandedSummary(TestRecordQueue recQueue)
            : base(recQueue)
        {
            // A GDI+ pen of width 0 always draws one device pixel wide whatever the scaling, so
            // the dotted divider stays hairline thin on screen and on paper.
            m_blackDashedPen = new Pen(Color.Black, 0f);
            m_blackDashedPen.DashStyle = DashStyle.Dot;

            m_headroomTestID = TestID.NotSet;
        }

        /// <summary>
        /// Dispose of this class's GUI resources
        /// </summary>
        /// <param name="disposing">Standard parameter for Disposing Method</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // Setting the field to null after disposing means a second Dispose(true) skips the
                // pen instead of disposing it again. The base class is disposed first, so its
                // resources go before this pen.
                if (m_blackDashedPen != null) { m_blackDashedPen.Dispose(); m_blackDashedPen = null; }
            }
        }

        /// <summary>
        /// Copies the logos, the border brush and pen, and the current test record from an existing
        /// ReportGenerator into this instance's fields. With a null generator nothing changes.
        /// Because m_testRec is set here, the next GenerateNewPage starts with that record instead
        /// of pulling the first one from the queue.
        /// </summary>
        public void EmptyDataInit(ReportGenerator gen)
        {
            if (gen != null)
            {
                m_reportLogo = gen.ReportLogo;
                m_valtevikLogo = gen.ValteVikLogo;
                m_borderBrush = gen.BorderBrush;
                m_borderPen = gen.BorderPen;
                m_testRec = gen.GetTestRecord();
            }
        }

        /// <summary>
        /// Implement the virtual minimum page count
        /// </summary>
        /// <returns></returns>
        public override int MinimumPages()
        {
            // With no queue, no pages are expected at all.
            if (m_recQueue == null)
                return 0;

            // The estimate assumes about five records per page plus one extra page. Integer
            // division truncates, so 12 records give 12 / 5 = 2, plus 1 = 3 pages. An empty queue
            // still gives 1 page, which leaves room for the header, the footer or a totals page.
            return (m_recQueue.Count / 5) + 1;
        }

        /// <summary>
        /// Output the contents of a single page of the report, calling this over and over
        /// until it returns false.
        /// </summary>
        /// <param name="page">The report page object that helps us generate the output</param>
        /// <returns>Enum indicating if a valid page was output etc.</returns>
        public override ReportGenerator.RptGenResult GenerateNewPage(ReportPage page)
        {
            // The using block closes the log context on every return path, including the early
            // PageFailed, Aborted and totals-page returns.
            using (Log.StartContext(string.Format("Generating Expanded Summary page {0}", m_pageNumber)))
            {
                // A null page fails the whole page before m_page is replaced, so the previous page
                // object is left in place.
                if (page == null)
                {
                    Log.ErrMsg("missing report page object");
                    return ReportGenerator.RptGenResult.PageFailed;
                }

                m_page = page;
                // res collects the page result through Update, while rptGenRes holds the result of
                // the single step just run. Every step writes into rptGenRes first and is then
                // folded into res.
                ReportGenerator.RptGenResult res = ReportGenerator.RptGenResult.OK;     // Overall generate page result
                ReportGenerator.RptGenResult rptGenRes = ReportGenerator.RptGenResult.OK;    // Result of this individual output

                m_page.SetPageMargin(0.4f, 1.0f, 0.1f, 0.4f, ReportUnits.Inches);

                // Add the page header with page # and the system level and cable level info
                PageHeader(null, "");
                // Only the footer result is merged into res. The PageHeader call above returns
                // nothing that is kept.
                rptGenRes = PageFooter();
                res = res.Update(rptGenRes);

                // Set up for a new test record
                if (m_testRec == null)
                {
                    // m_testRec is already non-null when a record was carried over because it did
                    // not fit on the previous page, or when it was set by EmptyDataInit. Only an
                    // empty slot pulls the next record from the queue.
                    m_testRec = GetNextTestRecord();     // No record?  Must be end of report
                    if (m_testRec == null)
                    {
                        // The totals page is produced at most once, guarded by
                        // m_totalsPagePrinted. Its result becomes this page's result and no
                        // records are drawn on it. If no totals page is needed, the call ends with
                        // OK after drawing only the header and footer.
                        if (TotalsPageNeeded() && !m_totalsPagePrinted)      // Must output the totals page?
                        {
                            rptGenRes = OutputTotalsPage();
                            res = res.Update(rptGenRes);
                            return res;
                        }

                        return ReportGenerator.RptGenResult.OK;
                    }
                }

                // recNumOnPage is passed to the strip builders, where it only appears in their log
                // context text.
                int recNumOnPage = 1;  // Where on the output page we are (first, second...)

                // Records are added one after another until a strip does not fit or the queue is
                // exhausted. When the loop breaks, m_testRec keeps the record that failed to fit,
                // and the next call redraws it on a fresh page.
                while (m_testRec != null)
                {
                    // Check for an aborted state on this record
                    if (ValidateTestRecord() == ReportGenerator.RptGenResult.Aborted)
                    {
                        // Aborted is returned at once. The record stays in m_testRec, and
                        // CheckForGeneratePageError below is skipped.
                        return ReportGenerator.RptGenResult.Aborted;
                    }

                    // Top strip with header section
                    bool allFit = AddRecordHeader(ref rptGenRes, recNumOnPage);
                    res = res.Update(rptGenRes);
                    if (allFit == false)
                    {
                        // The header strip could not be placed, so nothing of this record is on
                        // the page and it starts the next page unchanged.
                        break;
                    }

                    // Bottom strip with summary table
                    allFit = AddSummaryTable(ref rptGenRes, recNumOnPage);
                    res = res.Update(rptGenRes);
                    if (allFit == false)
                    {
                        // Out of room for the table, take out the header so that we
                        // can fit the whole thing on the next page.
                        m_page.RemoveLastStrip();
                        break;
                    }

                    // Maintain totals for the closing strip?
                    if (TotalsPageNeeded())
                    {
                        // Totals are only counted after both strips have fit. A record that moves
                        // to the next page is therefore counted once, on the page where it is
                        // finally drawn.
                        UpdateTotals();
                    }

                    // Moving on to the next record only after it is fully drawn is what lets an
                    // unfinished record survive in m_testRec across calls.
                    m_testRec = GetNextTestRecord();
                }

                // The collected result goes through the base class check before it is returned.
                res = this.CheckForGeneratePageError(res);

                return res;
            }
        }

        /// <summary>
        /// Maintain the totals for the final totals page
        /// </summary>
        private void UpdateTotals()
        {
            // A record without metadata is not counted at all, not even in m_recordCount.
            RecordMetaData metaData = (m_testRec != null) ? m_testRec.GetMetaData() : null;
            if (metaData == null) return;

            m_recordCount++;

            ResultStatus status = metaData.Status;
            // The checks run in order: failing first, then passing, then Warning, and anything
            // else counts as no status. Each counted record increments exactly one of the four
            // status counters.
            if (EnumMapper.IsFailing(status))
            {
                m_failCount++;
            }
            else if (EnumMapper.IsPassing(status))
            {
                m_passCount++;
            }
            else if (status == ResultStatus.Warning)
            {
                m_warnCount++;
            }
            else
            {
                m_noStatusCount++;
            }

            // The length is taken in the unit the user has chosen, so the running total is in that
            // unit. Invalid or missing lengths add nothing. The precision of the last valid length
            // overwrites m_lengthPrecision. For example, lengths of 10.5 m and 20.25 m sum to a
            // total of 30.75.
            MeasParam length = (UnitMgr.LengthOptionIsMeters() == true) ? metaData.LengthParamMeters : metaData.LengthParamFeet;
            if ((length != (MeasParam)null) && length.IsValid == true)
            {
                m_lengthPrecision = length.Precision;
                m_lengthTotal += (double)length;
            }

            return;
        }

        /// <summary>
        /// Generate the record header for this record (customer, location, notes...)
        /// </summary>
        /// <param name="rptGenRes">Return status for this execution</param>
        /// <param name="recNumOnPage">How far down the output page we are, first record, second...</param>
        /// <returns>True if all that needed to be output fit on the page, false if not
        /// and the caller needs to go to a new page.</returns>
        private bool AddRecordHeader(ref ReportGenerator.RptGenResult rptGenRes, int recNumOnPage)
        {
            using (Log.StartContext(string.Format("Generating header for record {0} on page", recNumOnPage)))
            {
                // The result is reset so that an earlier step's PartFailed does not leak into this
                // call.
                rptGenRes = ReportGenerator.RptGenResult.OK;

                RecordMetaData metaData = (m_testRec != null) ? m_testRec.GetMetaData() : null;
                if (metaData == null)
                {
                    Log.ErrMsg("missing meta data");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    // Returning true with PartFailed lets the caller go on to the summary table
                    // instead of breaking to a new page. The same record would fail the same way
                    // on every page.
                    return true; /* don't just keep trying to print this page */
                }

                Log.AddContextDetail(metaData.GetCableID(), "CableID");

                // If the strip cannot be started, rptGenRes already holds the reason. true is
                // returned for the same reason as above, so that the page loop does not retry the
                // record forever.
                if (StartHorzStrip(0f, ReportUnits.ReportPageUnits, ref rptGenRes) == false)
                {
                    return true;            // don't just keep trying to print this page
                }

                // A background brush takes precedence. Only when there is no brush is the strip
                // outlined with the border pen on all four sides.
                if (m_borderBrush != null)
                {
                    m_page.SetOpenStripBackground(m_borderBrush);
                }
                else
                {
                    m_page.SetOpenStripLineBorder(m_borderPen, true, true, true, true);    // Add a line border around the open section
                }

                m_page.SetOpenStripMargin(0.05f, 0.05f, 0.05f, 0.05f, ReportUnits.Inches);   // Add a 0.05" open area

                // A null table means the strip has no room left. Returning false makes
                // GenerateNewPage break and retry this record on a new page.
                ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (tbl == null)
                {
                    return false;           // Out of room, caller will go to new page
                }

                tbl.DefaultTextFont = m_arialSmall;

                // Assign the columns we need for the header information
                int col = 0;
                // metaData is known to be non-null here, so only the platform decides the widths.
                // The non-ResultPlatform.LinkIQ layout uses 2.05 + 2.1 + 2.1 = 6.25 inches of
                // columns. The ResultPlatform.LinkIQ layout uses three 2.45 inch columns, 7.35
                // inches in all. Every column truncates with an ellipsis.
                if (metaData != null && metaData.Platform != ResultPlatform.LinkIQ) //Portrait
                {
                    col = tbl.NewColumn(2.05f, ReportUnits.Inches); // CablID
                    tbl.Column[col].TruncateTripleDot = true;
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);

                    col = tbl.NewColumn(2.1f, ReportUnits.Inches); // TestLimit
                    tbl.Column[col].TruncateTripleDot = true;
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);

                    col = tbl.NewColumn(2.1f, ReportUnits.Inches); // Headroom
                    tbl.Column[col].TruncateTripleDot = true;
                }
                else //Landscape
                {
                    col = tbl.NewColumn(2.45f, ReportUnits.Inches); // CablID
                    tbl.Column[col].TruncateTripleDot = true;
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);

                    col = tbl.NewColumn(2.45f, ReportUnits.Inches); // TestLimit
                    tbl.Column[col].TruncateTripleDot = true;
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);

                    // In this layout the third column also gets a right margin, which the other
                    // layout leaves out.
                    col = tbl.NewColumn(2.45f, ReportUnits.Inches); // Headroom
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].TruncateTripleDot = true;
                }

                // Display the cable ID and status at the top
                int row = tbl.NewRow();
                // The first row merges columns 0 to 2 so that a long cable ID can use the full
                // width. The status is written into cell 2 of the same row and aligned right.
                tbl.Row[row].MergeCells(0, 2);      // Assure this column can get quite wide

                List<Font> headerTextFonts = new List<Font>(5) { m_arialBold, m_arialSmallBold, m_arialSmallerBold, m_arialExtraSmallBold, m_arialTiny };
                tbl.Row[row].DefaultTextFonts = headerTextFonts;
                tbl.Row[row].UseLowerCaseIfNoFit = false;               // ? generates nicer small fonts but we lose some well-known names lilke UTP, MM, SM

                // TruncateMiddle keeps both the start and the end of a long cable ID visible, and
                // the label is put in front of it as "label: id".
                string cableID = metaData.GetCableID();
                tbl.Cell[row, 0].TruncateMiddle = true;
                tbl.Cell[row, 0].SetText(string.Format("{0}: {1}", Txt.REPORT_CABLE_ID_LABEL, cableID));

                ResultStatus overallStatus = metaData.Status;
                // ResultPlatform.LinkIQ records whose Type string equals the name of TestID.Cable
                // or TestID.Fiber_LinkIq get NotSet instead of their stored status. That value
                // then goes through the IsSetAndValid check below.
                if (metaData.Platform == ResultPlatform.LinkIQ)
                {
                    overallStatus = metaData.Type == TestID.Cable.ToString() ? ResultStatus.NotSet :
                        metaData.Type == TestID.Fiber_LinkIq.ToString() ? ResultStatus.NotSet : metaData.Status;
                }

                // The status cell is written only for a status that is set and valid. Otherwise
                // the right side of the first row stays empty.
                if (EnumMapper.IsSetAndValid(overallStatus))
                {
                    // Fail is shown as a plain Fail. The
                    // switch colours the statuses that remain from its
                    // cases.
                    if (overallStatus == ResultStatus.Fail)
                        overallStatus = ResultStatus.Fail;

                    // Pass, with the pass star switched off or on, takes
                    // the green brush.
                    if (MySettings.SumShowPassStar == false && overallStatus == ResultStatus.Pass)
                        overallStatus = ResultStatus.Pass;

                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                    // At this point col is 2, the last header column created above. So the brush
                    // goes to the same cell that receives the status text below. Pass is drawn
                    // green, Warning and PassStar blue, Fail red and NotSet black, and any other
                    // status keeps the default brush.
                    switch (overallStatus)
                    {
                        case ResultStatus.Pass:
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_greenBrush);
                            break;

                        case ResultStatus.Warning:
                        case ResultStatus.PassStar:
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                            break;

                        case ResultStatus.Fail:
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                            break;
                        case ResultStatus.NotSet:
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_blackTextBrush);
                            break;
                    }
                    tbl.Cell[row, 2].SetText(EnumString.Text(overallStatus));
                }
                // The second header row, with cable type, test limit and headroom, exists only for
                // records that are not ResultPlatform.LinkIQ.
                if (metaData != null && metaData.Platform != ResultPlatform.LinkIQ) //Portrait --Begin
                {
                    // Now the second line, cable type and test type
                    row = tbl.NewRow();
                    // Cells are filled from the left, and only for fields that are present. If
                    // CableType is empty, the test limit moves into column 0 and the headroom into
                    // column 1.
                    col = 0;

                    string text = metaData.CableType;
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        tbl.Cell[row, col].SetText(text);
                        col++;
                    }

                    // Coax media suppresses the headroom cell. Copper media forces the form that
                    // names the test the headroom was taken from.
                    bool isCopperMedia = EnumMapper.IsCopper(metaData.Media);
                    bool isCoaxMedia = EnumMapper.IsCoax(metaData.Media);
                    bool isFiberMedia = EnumMapper.IsFiber(metaData.Media);

                    // Headroom is only written when a test limit is present, so a record without a
                    // limit shows neither.
                    if (string.IsNullOrEmpty(metaData.TestLimit) == false)
                    {
                        tbl.Cell[row, col].SetText(metaData.TestLimit);
                        col++;

                        // No headroom for coax
                        if (isCoaxMedia == false)
                        {
                            // For copper cables and for fiber cables with an associated copper port,
                            // output headroom as determined by the copper limits.
                            Headroom hr = new Headroom(m_testRec);

                            // An empty headroom string is replaced by the not-applicable text, so
                            // the comparison below always sees a non-empty value.
                            string headroomStr = hr.GetString(true, false, false);
                            if (string.IsNullOrEmpty(headroomStr))
                            {
                                headroomStr = Txt.NOT_APPLICABLE_PNT;
                            }

                            // The headroom is shown with the test name when it is a real value or
                            // when the media is copper. For example, a fiber record whose headroom
                            // is not applicable gets the plain label followed by the
                            // not-applicable text. The single | evaluates both operands, and
                            // neither has side effects.
                            if (headroomStr != Txt.NOT_APPLICABLE_PNT | isCopperMedia == true)
                            {
                                string margTestName = hr.GetTestTypeName();
                                tbl.Cell[row, col].SetText(string.Format("{0} ({1}): {2} ", Txt.LIST_HEADROOM, margTestName, headroomStr));
                                col++;
                            }
                            else
                            {
                                tbl.Cell[row, col].SetText(string.Format("{0}: {1} ", Txt.LIST_HEADROOM, Txt.NOT_APPLICABLE_PNT));
                                col++;
                            }
                        }
                    }
                }

                // Date and model start again from column 0 on a new row.
                col = 0;
                // Output the date and model lines.
                DateTime testDate = metaData.TestDate;
                // nextRow records whether the model still needs its own row. With a date present,
                // the model and serial number follow the date on the same row. Without a date, the
                // model starts a new row in column 0.
                bool nextRow = true;                    // Start off a new row for date/time
                if (testDate != LwDataDate.DateTimeNotSet)
                {
                    row = tbl.NewRow();
                    nextRow = false;                    // Next line will go to next row
                    // Records from the SimplifiberPro platform show the date only. Others show date and
                    // time without seconds.
                    string text = (metaData.Platform == ResultPlatform.SimplifiberPro) ? LWDate.DateOnly(testDate) : LWDate.DateTimeNoSecString(testDate);
                    tbl.Cell[row, col].SetText(text);
                    col++;
                }

                ResultBrief brief = (m_testRec != null) ? m_testRec.GetBrief() : null; ;
                // Without a brief, the model is NotSet, and the whole model and serial number part
                // is skipped.
                TesterModel model = (brief != null) ? brief.ModelMain : TesterModel.NotSet;
                if (model != TesterModel.NotSet)
                {
                    if (nextRow)
                    {
                        row = tbl.NewRow();
                    }

                    // The model takes the next free column, and col++ leaves col pointing at the
                    // cell for the serial number.
                    tbl.Cell[row, col++].SetText(EnumString.Text(model));

                    // Serial number of the tester
                    string serialNumberText = string.Empty;
                    // For ResultPlatform.LinkIQ records, the serial number comes from the first
                    // test brief. The chain checks cableTest, then telcoPassivePoeTest, then
                    // switchPoETest, and uses the first one whose tester data list exists; if none
                    // has one, the cell is empty. Only the cableTest lookup passes the extra true
                    // argument. Other platforms use brief.SerialNumberMain.
                    if (metaData != null && metaData.Platform == ResultPlatform.LinkIQ)
                    {
                        serialNumberText = brief[0].cableTest != null && brief[0].cableTest.lstTesterData != null ? Txt.SERIAL_NUMBER_LABEL + string.Format(" {0}", brief[0].cableTest.GetTesterInfomation("Serial Number", true).ToString()) :
                            brief[0].telcoPassivePoeTest != null && brief[0].telcoPassivePoeTest.lstTesterData != null ? Txt.SERIAL_NUMBER_LABEL + string.Format(" {0}", brief[0].telcoPassivePoeTest.GetTesterInfomation("Serial Number").ToString()) :
                            brief[0].switchPoETest != null && brief[0].switchPoETest.lstTesterData != null ? Txt.SERIAL_NUMBER_LABEL + string.Format(" {0}", brief[0].switchPoETest.GetTesterInfomation("Serial Number").ToString()) : string.Empty;
                    }
                    else
                        serialNumberText = Txt.SERIAL_NUMBER_LABEL + string.Format(" {0}", brief.SerialNumberMain);

                    tbl.Cell[row, col].SetText(serialNumberText);
                }

                // Wrap up the strip and return
                return FinishTopHorzStrip(false, ref rptGenRes);
            }
        }

        /// <summary>
        /// Generate the summary table for the bottom section of this record.
        /// </summary>
        /// <param name="rptGenRes">Return status for this execution</param>
        /// <param name="recNumOnPage">How far down the output page we are, first record, second...</param>
        /// <returns>True if all that needed to be output fit on the page, false if not
        /// and the caller needs to go to a new page.</returns>
        private bool AddSummaryTable(ref ReportGenerator.RptGenResult rptGenRes, int recNumOnPage)
        {
            // Builds the lower strip of a record: a bordered table whose first two columns are
            // always test name and detail, followed by columns that depend on the layout picked
            // here. The filling itself is left to the Load methods, whose results are merged into
            // rptGenRes.
            using (Log.StartContext(string.Format("Generating summary table for record {0} on page ", recNumOnPage)))
            {
                // The result is reset so that only this strip's problems are reported through it.
                rptGenRes = ReportGenerator.RptGenResult.OK;

                RecordMetaData metaData = (m_testRec != null) ? m_testRec.GetMetaData() : null;
                if (metaData == null)
                {
                    Log.ErrMsg("missing meta data");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    // As with the header, missing metadata returns true with PartFailed. This
                    // avoids an endless retry of the same record on new pages.
                    return true; /* don't just keep trying to print this page */
                }

                Log.AddContextDetail(metaData.GetCableID(), "CableID");

                // This overload starts the strip without a height argument, unlike the header
                // strip, which passes 0.
                if (StartHorzStrip(ref rptGenRes) == false)
                {
                    return true;            // don't just keep trying to print this page
                }

                // No open section here   Add a top border only if no full background
                if (m_borderBrush != null)
                {
                    m_page.SetOpenStripBarBorder(m_borderBrush, 0.05f, 0.05f, 0.0f, 0.05f, ReportUnits.Inches);  // Top border for subobjects
                    m_page.SetOpenStripMargin(0.30f, 0.05f, 0.05f, 0.03f, ReportUnits.Inches);     // Add a 0.30" open area, 3-point separate from previous header section
                }
                else
                {
                    m_page.SetOpenStripLineBorder(m_borderPen, true, true, false, true);
                    m_page.SetOpenStripMargin(0.35f, 0.1f , 0.05f, 0.03f, ReportUnits.Inches);
                }

                // Fiber media is checked before the platform. A ResultPlatform.LinkIQ record with
                // fiber media therefore gets the fiber layout, not the ResultPlatform.LinkIQ one.
                bool isFiberMedia = EnumMapper.IsFiber(metaData.Media);

                // Now define the columns for the table
                ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                // A null table returns false. GenerateNewPage then removes the header strip and
                // moves the whole record to the next page.
                if (tbl == null)
                {
                    return false;           // Out of room, caller will go to new page
                }

                tbl.DefaultTextFont = m_arialSmall;

                // Every layout shares these two leading columns, 1.60 inches for the test name and
                // 1.80 inches for the detail text.
                int col = tbl.NewColumn(1.60f, ReportUnits.Inches); // Test
                tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);

                col = tbl.NewColumn(1.80f, ReportUnits.Inches); // Test substance
                tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);

                ReportGenerator.RptGenResult tmpRptGenRes = ReportGenerator.RptGenResult.OK;

                #region FC5000 OTDR
                // The fiber layout has six columns in all. Column 2 (0.60 inch, right aligned)
                // holds the measured value, as its header shows. The narrow column 3 (0.2 inch)
                // holds the short status text that LoadFiberTable writes for failing or warning
                // rows. Columns 4 and 5 hold limits.
                if (isFiberMedia == true)     // Most RGs will be PASS/FAIL, each column has it's own widths
                {
                    // STATUS / VALUE section
                    col = tbl.NewColumn(0.60f, ReportUnits.Inches); // Result (Pass|Fail)
                    tbl.Column[col].SetRightMargin(0.00f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                    col = tbl.NewColumn(0.2f, ReportUnits.Inches); // unit abbreviation (nm , dB , "")
                    tbl.Column[col].SetLeftMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;

                    col = tbl.NewColumn(0.85f, ReportUnits.Inches); // Value measured
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                    // MLIMIT section - Dynamic so sometimes there are no values 
                    ResultBrief brief = (m_testRec != null) ? m_testRec.GetBrief() : null;
                    bool hasMaxLimits = false;
                    bool hasMinLimits = false;
                    if (brief != null)
                    {
                        brief.GetLimitInfo(ref hasMaxLimits, ref hasMinLimits);
                    }

                    // Max and Min Limits
                    col = tbl.NewColumn(0.85f, ReportUnits.Inches); // column for max if needed
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                                              
                    // Now the headers row
                    int row = tbl.NewRow();
                    tbl.Row[row].DefaultTextFont = m_arialSmallBold;
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);

                    tbl.Cell[row, 0].SetText(Txt.TESTS);
                    tbl.Cell[row, 1].SetText(Txt.TAB_DETAIL);
                    tbl.Cell[row, 2].SetText(Txt.VALUE);

                    // The header placement mirrors the column choice in LoadFiberTable. With both
                    // kinds of limit, max goes to column 4 and min to column 5. With only a
                    // minimum, min takes column 4. With only a maximum, column 4 is labelled as
                    // the limit column.
                    if (hasMaxLimits && hasMinLimits)
                    {
                        tbl.Cell[row, 4].SetText(Txt.LIMIT_MAX);
                        tbl.Cell[row, 5].SetText(Txt.LIMIT_MIN);
                    }
                    else if (hasMinLimits)
                    {
                        tbl.Cell[row, 4].SetText(Txt.LIMIT_MIN);
                    }
                    else if (hasMaxLimits)
                    {
                        // FC5000 AVG and MAX loss - According to Source & Limits (or) LMF5000&Limits
                        tbl.Cell[row, 4].SetText(Txt.MLIMIT);
                    }

                    // The same flags are passed on so that the limit values land under the headers
                    // written above.
                    LoadFiberTable(tbl, hasMaxLimits, hasMinLimits, ref tmpRptGenRes);
                    rptGenRes = rptGenRes.Update(tmpRptGenRes);
                }
                #endregion

                #region LinkIq
                else if(metaData != null && metaData.Platform == ResultPlatform.LinkIQ)
                {
                    // The ResultPlatform.LinkIQ layout has four columns: test, detail, status and
                    // value. Columns 2 and 3 are 1.8 inches each, and every header cell is forced
                    // to the left so it lines up with the left-aligned data that LoadLinkIqTable
                    // writes.
                    col = tbl.NewColumn(1.8f, ReportUnits.Inches);
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].SetLeftMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;

                    col = tbl.NewColumn(1.8f, ReportUnits.Inches);
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;

                    // Now the headers row
                    int row = tbl.NewRow();
                    tbl.Row[row].DefaultTextFont = m_arialSmallBold;
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);

                    tbl.Cell[row, 0].SetText(Txt.TESTS);
                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    tbl.Cell[row, 1].SetText(Txt.TAB_DETAIL);
                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    tbl.Cell[row, 2].SetText(Txt.STATUS);
                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    tbl.Cell[row, 3].SetText(Txt.VALUE);
                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                    LoadLinkIqTable(tbl, ref tmpRptGenRes);
                    rptGenRes = rptGenRes.Update(tmpRptGenRes);
                }
                #endregion
                #region Copper
                else
                {
                    // The copper layout has six columns in the order LoadCopperTable fills them:
                    // test, detail, status (left aligned), value, limit and margin. The numeric
                    // columns are right aligned.
                    col = tbl.NewColumn(0.7f, ReportUnits.Inches); // results (Pass|fail)
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;

                    col = tbl.NewColumn(0.6f, ReportUnits.Inches); // value
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                    col = tbl.NewColumn(0.60f, ReportUnits.Inches); // max limit
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                    col = tbl.NewColumn(0.6f, ReportUnits.Inches); // margin
                    tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                    // Now the headers row
                    int row = tbl.NewRow();
                    tbl.Row[row].DefaultTextFont = m_arialSmallBold;
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);

                    tbl.Cell[row, 0].SetText(Txt.TESTS);
                    tbl.Cell[row, 1].SetText(Txt.TAB_DETAIL);
                    tbl.Cell[row, 2].SetText(Txt.STATUS);
                    tbl.Cell[row, 3].SetText(Txt.VALUE);
                    tbl.Cell[row, 4].SetText(Txt.MLIMIT);
                    tbl.Cell[row, 5].SetText(Txt.MARGIN_PNT);

                    LoadCopperTable(tbl, ref tmpRptGenRes);
                    rptGenRes = rptGenRes.Update(tmpRptGenRes);
                }
                #endregion

                // Text is fitted only after all rows exist, so the fitting can take every cell
                // into account.
                tbl.AutoTextFit();

                return FinishTopHorzStrip(false, ref rptGenRes);
            }
        }

        /// <summary>
        /// Fill in the summary data in the provided table with a copper record
        /// </summary>
        /// <param name="tbl">Table created by caller, just need to fill entries</param>
        /// <param name="rptGenRes">Return,  OK if things go well, PartFailed if needed data was missing.</param>
        private void LoadCopperTable(ReportTable tbl, ref ReportGenerator.RptGenResult rptGenRes)
        {
            using (Log.StartContext(string.Format("Loading summary table with copper record")))
            {
                // The result is set to OK before the checks. A null table is logged but still
                // leaves OK, while a missing brief sets PartFailed.
                rptGenRes = ReportGenerator.RptGenResult.OK;

                if (tbl == null)
                {
                    Log.ErrMsg("missing table object");
                    return;
                }

                ResultBrief brief = (m_testRec != null) ? m_testRec.GetBrief() : null;
                if (brief == null)
                {
                    Log.ErrMsg("missing brief");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return;
                }

                // cop may be null. Pair labels then fall back to a default label set for each test
                // ID.
                ICopperResult cop = m_testRec.GetCopperInterface();

                // Output the worst case measurement of each test.
                // DC loop resistance and propagation delay are done below.
                TestID[] testIDArray =
                {
                    TestID.Next,
                    TestID.InsertionLoss,
                    TestID.AttenuationDb,
                    TestID.PsNext,
                    TestID.NextDb,
                    TestID.AcrN,
                    TestID.ACRdB,
                    TestID.PsAcrN,
                    TestID.ACRdb,
                    TestID.AcrF,
                    TestID.ACR_FDb,
                    TestID.PsAcrF,
                    TestID.Tcl,
                    TestID.LengthCopper,
                    TestID.FextDb,
                    TestID.PsFextDb,
                    TestID.PsAcrFDb,
                    TestID.ReturnLoss
                };

                // Rows follow the order of the array. A test gets a row only when its brief exists
                // and has a worst measurement, so absent tests leave no gap. Resistance and
                // propagation delay are added after this loop with their own simpler rows.
                foreach (TestID testID in testIDArray)
                {
                    TestBrief testBrief = brief[testID];
                    SingleMeasurement measurement = (testBrief != null) ? testBrief.GetWorstMeasurement() : null;
                    if (measurement != null)
                    {
                        int row = tbl.NewRow();
                        // Row 0 is the header row, so row 1 is the first data row, and it gets a
                        // small top margin to separate it from the header line.
                        if (row == 1)
                        {
                            tbl.Row[row].SetTopMargin(0.03f, ReportUnits.Inches);
                        }
                            
                        int col=0;

                        // Always give the test type name and primary units (ohms, db, m)
                        MeasUnits msmtUnits = measurement.Units;
                        // For length, the unit shown in the first column follows the user's meters
                        // or feet choice instead of the unit stored in the measurement.
                        if (testID == TestID.LengthCopper)
                        {
                            // The length measurement BRIEF is always in meters, need to adjust the UNITS if we display in feet
                            msmtUnits = (UnitMgr.LengthOptionIsMeters() == true) ? MeasUnits.Meters : MeasUnits.Feet;
                        }

                        // The first column reads as test name followed by the unit in parentheses,
                        // for example "name (dB)".
                        string testStr = string.Format("{0} ({1})", EnumString.Text(testID), EnumString.Text(msmtUnits));
                        tbl.Cell[row, col++].SetText(testStr);

                        // Second column available for pair, ACR, etc. description
                        string secondCol = "";
                        PairID pairID = measurement.Pair;
                        // A pair is only named when the measurement carries one. The label comes
                        // from the record's copper interface or from the default labels.
                        if (pairID != PairID.NotSet)
                        {
                            TwistedPairLabels pairLabs = (cop != null) ? cop.GetPairLabels(testID) : null;
                            if (pairLabs == null)
                            {
                                // no info, use the implied default
                                pairLabs = new TwistedPairLabels(testID);
                            }

                            secondCol = string.Format("{0} {1}", Txt.PAIR_PNT, pairLabs[pairID]);
                        }

                        float frequency = measurement.Frequency;
                        // The 0.0001 threshold treats a zero frequency as "no frequency". A 250
                        // MHz worst case appends ", 250 MHz" formatted by DataString.Text with 1
                        // as its second argument.
                        if (frequency > 0.0001f)
                        {
                            secondCol += string.Format(", {0} MHz", DataString.Text(frequency, 1));
                        }

                        tbl.Cell[row, col++].SetText(secondCol);

                        // Status column bold red for failing
                        ResultStatus status = measurement.Status;
                        // Failing statuses are drawn red, while Pass and Warning are drawn blue.
                        // Other statuses keep the default brush, and the status text is always
                        // written.
                        if (EnumMapper.IsFailing(status))
                        {
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                        }
                        else if (status == ResultStatus.Pass || status == ResultStatus.Warning)
                        {
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                        }
                        tbl.Cell[row, col].SetText(EnumString.Text(status));
                        col++;

                        // Measured value column
                        MeasParam paramVal = measurement.Measured;

                        string measVal = "";
                        if (paramVal != (MeasParam)null)
                        {
                            if(testID == TestID.LengthCopper)
                            {
                                // The length is always set to meters in briefs.  For feet output we need to convert.
                                paramVal = UnitMgr.LengthParam(measurement.Measured);
                            }

                            // An over-range value shows "OVR" instead of a number. Any other value
                            // is formatted by DataString.Text with false as its second argument.
                            measVal = (paramVal.Qualify == MeasParam.ValueQualify.OverRange) ? "OVR" : DataString.Text(paramVal, false);
                        }

                        tbl.Cell[row, col].SetText(measVal);
                        col++;
                        
                        // Limit column, at times we just have max, other times a pair of min and max
                        MeasParam lim1 = measurement.LimitHi;
                        MeasParam lim2 = measurement.LimitLo;

                        string limVal = "";

                        // Both limits present give "low-high". For example, a low limit of 2 and a
                        // high limit of 100 give "2-100". With only a high limit, ReturnLoss gets
                        // a "+/-" prefix. With only a low limit, it stands alone. Length limits
                        // are converted to the display unit before formatting.
                        if (lim1 != (MeasParam)null || lim2 != (MeasParam)null)
                        {
                            bool isLenLim = (testID == TestID.LengthCopper);
                            if (testID == TestID.LengthCopper)
                            {
                                // The length is always set to meters in briefs.  For feet output we need to convert.
                                lim2 = UnitMgr.LengthParam(lim2);
                            }
                            string lim2Str = (lim2 != (MeasParam)null) ? DataString.Text(lim2, false) : "";

                            if (isLenLim)
                            {
                                lim1 = UnitMgr.LengthParam(lim1);
                            }
                            string lim1Str = (lim1 != (MeasParam)null) ? DataString.Text(lim1, false) : "";
                            if (string.IsNullOrEmpty(lim2Str) == false && string.IsNullOrEmpty(lim1Str) == false)
                            {
                                limVal = lim2Str + "-" + lim1Str;
                            }
                            else if (string.IsNullOrEmpty(lim1Str) == false)
                            {
                                limVal = (testID == TestID.ReturnLoss) ? "+/-" + lim1Str : lim1Str;
                            }
                            else if (string.IsNullOrEmpty(lim2Str) == false)
                            {
                                limVal = lim2Str;
                            }
                        }

                        tbl.Cell[row, col].SetText(limVal);
                        col++;

                        // limVal is reused for the margin text and is cleared first, so the limit
                        // text never spills into the margin column.
                        limVal = "";
                        // Margin column (not for return loss, too convoluted)
                        if (paramVal != (MeasParam)null && paramVal.IsGood)
                        {
                            if (testID != TestID.ReturnLoss)
                            {
                                MeasParam marg = measurement.Margin;
                                if (marg != (MeasParam)null)
                                {
                                    if (testID == TestID.LengthCopper)
                                    {
                                        // The margin is in meters, convert for display.
                                        marg = UnitMgr.LengthParam(measurement.Margin);
                                    }

                                    limVal = DataString.Text(marg, false);
                                }
                            }
                        }
                        tbl.Cell[row, col].SetText(limVal);
                        col++;
                    }
                }

                // DC Loop Resistance - Very simple, only pass/fail
                TestBrief testBrief15 = brief[TestID.Resistance];
                if (testBrief15 != null)
                {
                    int row = tbl.NewRow();
                    tbl.Cell[row, 0].SetText(EnumString.Text(TestID.Resistance));

                    ResultStatus status = testBrief15.GetTestStatus();
                    if (status == ResultStatus.Fail)
                    {
                        tbl.Cell[row, 2].OverrideDefaultTextBrush(m_redBrush);
                    }
                    tbl.Cell[row, 2].SetText(EnumString.Text(status));
                }

                // Propagation Delay, shown as not applicable
                TestBrief testBrief18 = brief[TestID.PropDelay];
                // Whenever a propagation delay brief exists, its row shows the not-applicable text
                // in the detail and status columns, whatever the brief contains.
                if (testBrief18 != null)
                {
                    int row = tbl.NewRow();
                    tbl.Cell[row, 0].SetText(EnumString.Text(TestID.PropDelay));
                    tbl.Cell[row, 1].SetText(Txt.NOT_APPLICABLE_PNT);

                    tbl.Cell[row, 2].SetText(Txt.NOT_APPLICABLE_PNT);
                }

                return;
            }
        }

        /// <summary>
        /// Fill in the fiber information in the provided empty table
        /// </summary>
        /// <param name="tbl">Table already created by caller, just need to fill entries</param>
        /// <param name="rptGenRes">Return value - OK if good</param>
        private void LoadFiberTable(ReportTable tbl, bool hasMaxLimits, bool hasMinLimits, 
                                    ref ReportGenerator.RptGenResult rptGenRes)
        {
            using (Log.StartContext(string.Format("Loading summary table with fiber record")))
            {
                // As in the copper loader, a null table is only logged and leaves OK. Missing
                // brief or metadata sets PartFailed.
                rptGenRes = ReportGenerator.RptGenResult.OK;

                if (tbl == null)
                {
                    Log.ErrMsg("missing table object");
                    return;
                }

                ResultBrief brief = (m_testRec != null) ? m_testRec.GetBrief() : null;
                RecordMetaData metaData = (m_testRec != null) ? m_testRec.GetMetaData() : null;
                if (brief == null || metaData == null)
                {
                    Log.ErrMsg("missing brief or meta data");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return;
                }

                TestBrief testBrief;

                // isFirstRow is true at the start of each test group. isFirstTable turns false
                // after the first group. When a later group begins, the row before it gets a
                // bottom margin and the dotted divider.
                bool isFirstRow = true;
                bool isFirstTable = true;

                // maxColumn and minColumn give the limit column indexes, and -1 means "no column".
                // Max only gives 4 and -1. Min only gives -1 and 4. Both give 4 and 5. Neither
                // gives -1 and -1, and then no limit cells are written.
                int maxColumn = hasMaxLimits ? 4 : -1;
                int minColumn = hasMinLimits ? (hasMaxLimits ? 5 : 4) : -1;  // handle cases where we have min and max limit columns and min only limits

                // Check if it's ANSI paper, standardization for multifiber tables
                MultiFiberConfigMgr MultiFiberConfig = null;
                // For ResultPlatform.MultiFiberPro records, fiber numbering is prepared from the
                // MultimodeLoss brief, or from LossEnd1 when there is none.
                if (((RecordMetaData)metaData).Platform == ResultPlatform.MultiFiberPro)
                {
                    testBrief = brief[TestID.MultimodeLoss] ?? brief[TestID.LossEnd1];
                    if (testBrief != null)
                    {
                        // Only exactly 12 or 24 worst measurements are treated as a multifiber
                        // layout. Fibers whose measured value is TestNotRun are recorded as
                        // missing, using a 1-based fiber number (i + 1). The multimode/singlemode
                        // flag is decided from the 1300 or 1550 nm wavelength.
                        if(testBrief.WorstMeasurements.Count ==12 || testBrief.WorstMeasurements.Count == 24)
                        {
                            MultiFiberConfig = new MultiFiberConfigMgr(ResultPlatform.MultiFiberPro);
                            for(int i = 0; i < testBrief.WorstMeasurements.Count; i++)
                            {
                                var measurementL = testBrief.WorstMeasurements[i];
                                if(measurementL != null)
                                {
                                    var paramVal = measurementL.Measured;
                                    int wave = (int)measurementL.Wavelength;
                                    if(paramVal.Qualify == MeasParam.ValueQualify.TestNotRun)
                                    {
                                        MultiFiberConfig.AddMissingFiber(i + 1, wave == 1300 || wave == 1550 ? 1 : 0);//0=Multimode & 1=SingleMode
                                    }
                                }
                            }
                        }
                    }
                }

                // Now multimode and singlemode dB loss
                int multiFiberNum = 0; // Multifiber, where this one goes, rem fiber num when we hit 12 and go to 12.x resolution
                string multiFiberNumStr = "";
                // Multimode loss comes before singlemode loss, and each brief forms its own group
                // of rows.
                foreach (TestID testID in new TestID[] { TestID.MultimodeLoss, TestID.SinglemodeLoss })
                {
                    testBrief = brief[testID];
                    if (testBrief != null)
                    {
                        int numMsmtsOfType = 0;

                        foreach (var measurement in testBrief.WorstMeasurements)
                        {
                            numMsmtsOfType++;
                            int row = tbl.NewRow();
                            if (isFirstRow)
                            {
                                if (isFirstTable == false)
                                {
                                    tbl.Row[row - 1].SetBottomMargin(0.03f, ReportUnits.Inches);        // Separate tables a bit from each other
                                    tbl.Row[row - 1].SetLineBorder(m_blackDashedPen, false, true);
                                }
                                isFirstTable = false;
                                tbl.Row[row].SetTopMargin(0.03f, ReportUnits.Inches);
                                isFirstRow = false;
                            }

                            string firstCol = "";
                            float firstIndent = 0f;
                            // The first column tells the brief's story down its rows. Row 1 has
                            // the test name, row 2 the overall status, and row 3 the limit name.
                            // Every later row leaves it blank. A brief with five measurements
                            // therefore shows name, status, limit and then two blank first cells.
                            switch (numMsmtsOfType)
                            {
                                case 1:
                                    if (testID == TestID.MultimodeLoss && testBrief.TestType == TestID.MultimodeLimit)
                                    {
                                        // Fix the name for multimode using a "simple" limit for TIA491 verification.
                                        firstCol = EnumString.Text(TestID.MultimodeLimit);
                                    }
                                    else
                                    {
                                        firstCol = EnumString.Text(testID);
                                    }
                                    break;
                                case 2:
                                    ResultStatus status = testBrief.GetTestStatus();
                                    // A status that is not set or not valid is shown as "INFO"
                                    // instead of being named. Of the valid statuses, only Fail is
                                    // drawn red.
                                    if (!EnumMapper.IsSetAndValid(status))
                                    {
                                        
                                        firstCol = firstCol="INFO";
                                    }
                                    else
                                    {
                                        firstCol = EnumString.Text(status);
                                        if (status == ResultStatus.Fail)
                                        {
                                            tbl.Cell[row, 0].OverrideDefaultTextBrush(m_redBrush);
                                        }
                                    }
                                        
                                    firstIndent = 0.1f;
                                    break;
                                case 3:
                                    firstCol = testBrief.Limit;
                                    firstIndent = 0.1f;
                                    break;
                                default:
                                    break;  // we're done with the test brief, everything is displayed
                            }
                            if (firstCol != "")
                            {
                                if (firstIndent > 0f)
                                {
                                    // Any non-zero indent becomes a fixed 0.1 inch, so the status
                                    // and limit rows sit slightly right of the test name.
                                    tbl.Cell[row, 0].SetIndent(0.1f, ReportUnits.Inches);
                                }
                                tbl.Cell[row, 0].SetText(firstCol);
                            }

                            //For ANSI records
                            if (MultiFiberConfig != null)
                            {
                                multiFiberNum++;
                                if (multiFiberNum > 12)
                                {
                                    multiFiberNum = 1;
                                }
                                multiFiberNumStr = multiFiberNum.ToString();
                                if (MultiFiberConfig.FiberNotTested(multiFiberNum))
                                {
                                    tbl.Cell[row, 1].SetText(multiFiberNum.ToString());
                                    continue; //no need to setup the rest since they are no MEASs
                                }
                            }

                            // Maybe it's two lines, first two MEAS, second LIMIT.  Or could be all on one line.
                            bool notLength = false;
                            string measDesc = "";
                            // Loss rows with a fiber number are padded so the text lines up.
                            // Numbers below 10 get four spaces and 10 to 12 get two, which gives
                            // "9    Loss..." and "12  Loss...". The wavelength is appended rounded
                            // to whole nm, for example 1310 gives ", 1310 nm". Types not listed
                            // leave the detail cell empty.
                            switch (measurement.MeasurementType)
                            {
                                case (int)LossTest.MsmtType.Loss:
                                    if (!string.IsNullOrEmpty(multiFiberNumStr))
                                    {
                                        if (multiFiberNum < 10)
                                        {
                                            measDesc = multiFiberNumStr + "    ";
                                        }
                                        else
                                        {
                                            measDesc = multiFiberNumStr + "  ";
                                        }
                                    }
                                    measDesc += string.Format("{0} (dB)", EnumString.Text(LossTest.MsmtType.Loss));
                                    float wave = measurement.Wavelength;
                                    if (wave > 0.0001f)
                                    {
                                        measDesc += string.Format(", {0:F0} nm", wave);
                                    }
                                    break;

                                case (int)LossTest.MsmtType.Length:
                                    measDesc = string.Format("{0} ({1})", EnumString.Text(LossTest.MsmtType.Length), 
                                                                          UnitMgr.LengthUnitsString());
                                    // notLength is set true only in this length case. The measured
                                    // value and both limits then go through UnitMgr.LengthParam to
                                    // reach the display unit.
                                    notLength = true;
                                    break;

                                case (int)LossTest.MsmtType.PropDelay:
                                    measDesc = string.Format("{0} (ns)", EnumString.Text(LossTest.MsmtType.PropDelay));
                                    break;
                            }

                            if (measDesc != "")
                            {
                                tbl.Cell[row, 1].SetText(measDesc);
                            }

                            MeasParam measVal = null;
                            if (notLength)
                            {
                                measVal = UnitMgr.LengthParam(measurement.Measured);
                            }
                            else
                            {
                                measVal = measurement.Measured;
                            }
                            if (measVal != (MeasParam)null)
                            {
                                tbl.Cell[row, 2].SetText(DataString.Text(measVal, false));
                            }

                            // Only failing or warning rows get a status. Value and status are
                            // drawn red for failing and blue for warning, and column 3 gets the
                            // short text form. Passing rows leave column 3 empty.
                            ResultStatus rowStatus = measurement.Status;
                            if (EnumMapper.IsFailingOrWarning(rowStatus))
                            {
                                SolidBrush brush = (EnumMapper.IsFailing(rowStatus)) ? m_redBrush : m_blueBrush;
                                tbl.Cell[row, 2].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].SetText(EnumString.Text(rowStatus, true));
                            }

                            // A limit is written only when its column exists and the limit is
                            // present and valid.
                            if (maxColumn != -1)
                            {
                                MeasParam lim = measurement.LimitHi;
                                if (lim != (MeasParam)null && lim.IsValid)
                                {
                                    if (notLength)
                                    {
                                        lim = UnitMgr.LengthParam(lim);
                                    }
                                    tbl.Cell[row, maxColumn].SetText(DataString.Text(lim, false));
                                }
                            }
                            if (minColumn != -1)
                            {
                                MeasParam lim = measurement.LimitLo;
                                if (lim != (MeasParam)null && lim.IsValid)
                                {
                                    if (notLength)
                                    {
                                        lim = UnitMgr.LengthParam(lim);
                                    }
                                    tbl.Cell[row, minColumn].SetText(DataString.Text(lim, false));
                                }
                            }

                        }

                        // The flag is reset after the whole brief, so the next group starts with a
                        // divider.
                        isFirstRow = true;
                    }
                }


                // FC5000 ref method simple rows, no substance, simple results (Pass|Fail|Not Run)
                foreach (TestID testID in new TestID[] { TestID.MpoLossEnd1, TestID.MpoLossEnd2 })
                {
                    testBrief = brief[testID];
                    if (testBrief != null)
                    {
                        // The MPO loss test for the matching fiber end is read from the record's
                        // MPO interface.
                        IMpoLossResult lossCord = (m_testRec != null) ? m_testRec.GetMpoLossInterface() : null;
                        MpoLossTest lossTest = null;
                        if(lossCord != null)
                        {
                            lossTest= (testID == TestID.MpoLossEnd1) ?
                                        lossCord.GetMpoLossTest(FiberEnd.End1) : lossCord.GetMpoLossTest(FiberEnd.End2);
                        }

                        // The worst-loss entries are grouped by wavelength. Each distinct
                        // wavelength becomes one row.
                        Dictionary<float, List<MpoLossTest.WorstLossDataPerWavelength>> wavelengthFilteredWorstLossDataList = new Dictionary<float, List<MpoLossTest.WorstLossDataPerWavelength>>();
                        foreach (MpoLossTest.WorstLossDataPerWavelength worstLoss in lossTest.WorstLossDataPerWavelengthList)
                        {
                            if (!wavelengthFilteredWorstLossDataList.ContainsKey(worstLoss.Wavelength))
                            {
                                wavelengthFilteredWorstLossDataList[worstLoss.Wavelength] = new List<MpoLossTest.WorstLossDataPerWavelength>();
                            }
                            wavelengthFilteredWorstLossDataList[worstLoss.Wavelength].Add(worstLoss);
                        }

                        // Sorting the keys gives ascending wavelength rows, for example 850 nm
                        // before 1300 nm, whatever order the entries had.
                        List<float> sortedKeys = new List<float>(wavelengthFilteredWorstLossDataList.Keys);
                        sortedKeys.Sort();

                        int numMsmtsOfType = 0;

                        foreach (float wavelenth in sortedKeys)
                        {
                            var wavelentWorstLossValueList = wavelengthFilteredWorstLossDataList[wavelenth];
                            List<MpoLossTest.WorstLossDataPerWavelength> allValidLossList = new List<MpoLossTest.WorstLossDataPerWavelength>();
                            foreach (MpoLossTest.WorstLossDataPerWavelength eachLoss in wavelentWorstLossValueList)
                            {
                                // Entries whose limit and margin are both exactly 0 are left out
                                // of the valid list. Only the remaining entries feed the value,
                                // status and limit of the row.
                                if (eachLoss.LimitValue != 0 || eachLoss.Margin != 0)
                                {
                                    allValidLossList.Add(eachLoss);
                                }
                            }

                            numMsmtsOfType++;
                            int row = tbl.NewRow();
                            if (isFirstRow)
                            {
                                if (isFirstTable == false)
                                {
                                    tbl.Row[row - 1].SetBottomMargin(0.03f, ReportUnits.Inches);        // Separate tables a bit from each other
                                    tbl.Row[row - 1].SetLineBorder(m_blackDashedPen, false, true);
                                }
                                isFirstTable = false;
                                tbl.Row[row].SetTopMargin(0.03f, ReportUnits.Inches);
                                isFirstRow = false;
                            }

                            string firstCol = "";
                            float firstIndent = 0f;
                            // In this section only the first two rows get first-column text: the
                            // test name and then the status. There is no limit-name row.
                            switch (numMsmtsOfType)
                            {
                                case 1:
                                    if (testID == TestID.MpoLossEnd1 && testBrief.TestType == TestID.MultimodeLimit)
                                    {
                                        // Fix the name for multimode using a "simple" limit for TIA491 verification.
                                        firstCol = EnumString.Text(TestID.MultimodeLimit);
                                    }
                                    else
                                    {
                                        firstCol = EnumString.Text(testID);
                                    }
                                    break;
                                case 2:
                                    // "INFO" replaces a status when the record's overall status is
                                    // not set or not valid, or when the test limit is exactly "TRC
                                    // Limit". Otherwise the loss test's overall status is shown,
                                    // red on Fail.
                                    if (!EnumMapper.IsSetAndValid(((RecordMetaData)metaData).Status) || ((RecordMetaData)metaData).TestLimit == @"TRC Limit")
                                    {
                                        // report only.  No status for TRC limit
                                        firstCol = "INFO";                                        
                                    }
                                    else
                                    {
                                        ResultStatus status = lossTest.GetOverallStatus();
                                        firstCol = EnumString.Text(status);
                                        if (status == ResultStatus.Fail)
                                        {
                                            tbl.Cell[row, 0].OverrideDefaultTextBrush(m_redBrush);
                                        }
                                    }
                                    
                                    firstIndent = 0.1f;
                                    break;
                                default:
                                    break;  // we're done with the test brief, everything is displayed
                            }
                            if (firstCol != "")
                            {
                                if (firstIndent > 0f)
                                {
                                    tbl.Cell[row, 0].SetIndent(0.1f, ReportUnits.Inches);
                                }
                                tbl.Cell[row, 0].SetText(firstCol);
                            }

                            // The detail reads as loss in dB plus the wavelength in whole nm, with
                            // no fiber number prefix.
                            string measDesc = string.Format("{0} (dB), {1:F0} nm", EnumString.Text(LossTest.MsmtType.Loss), wavelenth);
                            tbl.Cell[row, 1].SetText(measDesc);

                            // The shown value is the largest LossValue of the valid entries, built
                            // as a 2-decimal dB value. For example, losses 0.5, 1.2 and 0.8 show
                            // 1.2. If any entry is broken, the loop stops and "OPEN" is shown
                            // instead of a number.
                            double highestLoss = allValidLossList[0].LossValue;

                            bool isFiberBroken = false;
                            foreach (MpoLossTest.WorstLossDataPerWavelength loss in allValidLossList)
                            {
                                if (loss.IsFiberBroken)
                                {
                                    isFiberBroken = true;
                                    break;
                                }
                                else if (loss.LossValue > highestLoss)
                                {
                                    highestLoss = loss.LossValue;
                                }
                            }
                            if (isFiberBroken)
                            {
                                tbl.Cell[row, 2].SetText("OPEN");
                            }
                            else
                            {
                                MeasParam measVal = new MeasParam();
                                measVal.Value = highestLoss;
                                measVal.Units = MeasUnits.Db;
                                measVal.Precision = 2;                                
                                tbl.Cell[row, 2].SetText(DataString.Text(measVal, false));
                            }

                            bool isAnyFail = false;
                            foreach (MpoLossTest.WorstLossDataPerWavelength loss in allValidLossList)
                            {
                                if (loss.Status == ResultStatus.Fail)
                                {
                                    isAnyFail = true;
                                    break;
                                }
                            }
                            // Any failing fiber fails the row. Otherwise Pass is used,
                            // which is neither failing nor warning, so the status cell stays
                            // empty.
                            ResultStatus rowStatus =  isAnyFail ? ResultStatus.Fail : ResultStatus.Pass;
                            if (EnumMapper.IsFailingOrWarning(rowStatus))
                            {
                                SolidBrush brush = (EnumMapper.IsFailing(rowStatus)) ? m_redBrush : m_blueBrush;
                                tbl.Cell[row, 2].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].SetText(EnumString.Text(rowStatus, true));
                            }

                            if (maxColumn != -1)
                            {
                                // The maximum limit comes from the first valid entry, again as a
                                // 2-decimal dB value.
                                MpoLossTest.WorstLossDataPerWavelength limitLossData = allValidLossList[0]; //simply take the first one since all loss has the same limit values
                                if(limitLossData != null)
                                {
                                    MeasParam measVal = new MeasParam();
                                    measVal.Value = limitLossData.LimitValue;
                                    measVal.Units = MeasUnits.Db;
                                    measVal.Precision = 2;
                                    tbl.Cell[row, maxColumn].SetText(DataString.Text(measVal, false));
                                }
                            }

                            SingleMeasurement limLossMeasuremnet = lossTest.GetLossMsmt(1, 0); //just pick value that was used to get loss limit values engineered for a specific connector count test
                            if (minColumn != -1)
                            {
                                if (limLossMeasuremnet != null)
                                {
                                    tbl.Cell[row, minColumn].SetText(DataString.Text(limLossMeasuremnet.LimitLo, false));
                                }
                            }

                        }

                        // The length row puts the limit name in the first column, indented with
                        // three spaces of text rather than SetIndent. The length, its status and
                        // its maximum limit are converted to the display unit like the other
                        // lengths.
                        if(lossTest.HasLength == true)
                        {
                            numMsmtsOfType++;
                            int row = tbl.NewRow();

                            tbl.Cell[row, 0].SetText("   " + testBrief.Limit);   //Limit         
                            string measDesc = string.Format("{0} ({1})", EnumString.Text(LossTest.MsmtType.Length),
                                                                          UnitMgr.LengthUnitsString());
                            tbl.Cell[row, 1].SetText(measDesc);

                            // Note: MeasParam.Measured is always meters, so we need to convert for feet measurement
                            SingleMeasurement lenghthLossMeasuremnet = lossTest.LengthMeasurement;
                            if (lenghthLossMeasuremnet != null  && lenghthLossMeasuremnet.Measured != (MeasParam)null)
                            {
                                MeasParam measVal = UnitMgr.LengthParam(lenghthLossMeasuremnet.Measured);
                                if (measVal != (MeasParam)null)
                                {
                                    tbl.Cell[row, 2].SetText(DataString.Text(measVal, false));
                                }
                            }

                            if (lenghthLossMeasuremnet != null && EnumMapper.IsFailingOrWarning(lenghthLossMeasuremnet.Status) )
                            {
                                SolidBrush brush = (EnumMapper.IsFailing(lenghthLossMeasuremnet.Status)) ? m_redBrush : m_blueBrush;
                                tbl.Cell[row, 2].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].SetText(EnumString.Text(lenghthLossMeasuremnet.Status, true));
                            }

                            if (maxColumn != -1 && lenghthLossMeasuremnet != null)
                            {
                                MeasParam lim = lenghthLossMeasuremnet.LimitHi;
                                if (lim != (MeasParam)null && lim.IsValid)
                                {
                                    lim = UnitMgr.LengthParam(lim);
                                    tbl.Cell[row, maxColumn].SetText(DataString.Text(lim, false));
                                }
                            }                           
                        }

                        // The propagation delay row has no first-column text. Its value and limit
                        // are shown in ns as stored, with no unit conversion.
                        if (lossTest.PropDelay != null)
                        {
                            numMsmtsOfType++;
                            int row = tbl.NewRow();

                            string measDesc = string.Format("{0} (ns)", EnumString.Text(LossTest.MsmtType.PropDelay));
                            tbl.Cell[row, 1].SetText(measDesc);

                            SingleMeasurement propDelayMeasuremnet = lossTest.PropDelay;
                            if (propDelayMeasuremnet != null && propDelayMeasuremnet.Measured != (MeasParam)null)
                            {
                                tbl.Cell[row, 2].SetText(DataString.Text(propDelayMeasuremnet.Measured, false));
                            }

                            if (propDelayMeasuremnet != null && EnumMapper.IsFailingOrWarning(propDelayMeasuremnet.Status))
                            {
                                SolidBrush brush = (EnumMapper.IsFailing(propDelayMeasuremnet.Status)) ? m_redBrush : m_blueBrush;
                                tbl.Cell[row, 2].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].SetText(EnumString.Text(propDelayMeasuremnet.Status, true));
                            }

                            if (maxColumn != -1 && propDelayMeasuremnet != null)
                            {
                                MeasParam lim = propDelayMeasuremnet.LimitHi;
                                if (lim != (MeasParam)null && lim.IsValid)
                                {                                    
                                    tbl.Cell[row, maxColumn].SetText(DataString.Text(lim, false));
                                }
                            }
                        }
                        // The flag is reset so that the next brief or section starts with a
                        // divider.
                        isFirstRow = true;
                    }
                }

                bool isFinalOTDRmsmts = false;

                // FC5000 OTDR rows, more complex, results W|F, two msmts, maybe many event locations, resolution, summaries
                List<string> cautions = new List<string>();
                List<string> warnings = new List<string>();

                // The span flag is passed to the OTDR text lookups, so section names and
                // measurement names can be worded for a span test.
                bool isOTDRspan = metaData.IsOtdrSpan;

                // OTDR dynamic rows
                TestID[] testIDs = new TestID[] { TestID.OTDR_Length, TestID.OtdrEnd1, TestID.OtdrEnd2, TestID.OTDR_WDRL };

                SingleMeasurement unusualEventMeasurement = null;
                int unusualEventDistance = 0;

                // Only the first of the first two sections is output; the last two only when neither of those exists
                for (int sectionCounter = 0; sectionCounter < 4; sectionCounter++)
                {
                    testBrief = brief[testIDs[sectionCounter]];
                    if (testBrief != null)
                    {
                        // The first of OTDR_Length or OtdrEnd1 that has a brief claims the
                        // section, and every later section is skipped. If section 0 exists, 1 to 3
                        // are dropped. If only 1 exists, 2 and 3 are dropped. Only when neither
                        // exists are OtdrEnd2 and OTDR_WDRL both output.
                        if (isFinalOTDRmsmts == false && (sectionCounter == 0 || sectionCounter == 1))
                        {
                            isFinalOTDRmsmts = true;
                        }
                        else if (isFinalOTDRmsmts)
                        {
                            continue;
                        }

                        // status holds this section's overall status. Row 2 refreshes it, and it
                        // later decides whether an unusual-event warning goes to the failure list
                        // or to the caution list.
                        ResultStatus status = testBrief.GetTestStatus();

                        ResultStatus otdrStrip = ResultStatus.Invalid;

                        int numMsmtsOfType = 0;

                        // Multiple measurements per test brief are one brief row & multiple meas rows
                        foreach (SingleMeasurement measurement in testBrief.WorstMeasurements)
                        {
                            numMsmtsOfType++;
                            int row = tbl.NewRow();
                            if (isFirstRow)
                            {
                                if (isFirstTable == false)
                                {
                                    tbl.Row[row - 1].SetBottomMargin(0.03f, ReportUnits.Inches);        // Separate tables a bit from each other
                                    tbl.Row[row - 1].SetLineBorder(m_blackDashedPen, false, true);
                                }
                                isFirstTable = false;
                                tbl.Row[row].SetTopMargin(0.03f, ReportUnits.Inches);
                                isFirstRow = false;
                            }

                            string firstCol = "";
                            float firstIndent = 0f;
                            // This uses the same name, status and limit scheme as the loss rows.
                            // Here Warning is also drawn blue in the first column, and the indent
                            // uses firstIndent instead of a fixed value.
                            switch (numMsmtsOfType)
                            {
                                case 1:
                                    firstCol = EnumString.OtdrText(testIDs[sectionCounter], isOTDRspan);

                                    break;
                                case 2:
                                    status = testBrief.GetTestStatus();
                                    firstCol = EnumString.Text(status);
                                    if (status == ResultStatus.Fail)
                                    {
                                        tbl.Cell[row, 0].OverrideDefaultTextBrush(m_redBrush);
                                    }
                                    else if (status == ResultStatus.Warning)
                                    {
                                        tbl.Cell[row, 0].OverrideDefaultTextBrush(m_blueBrush);
                                    }
                                    firstIndent = 0.1f;
                                    break;
                                case 3:
                                    firstCol = testBrief.Limit;
                                    firstIndent = 0.1f;
                                    break;
                                default:
                                    break;  // we're done with the test brief, everything is displayed
                            }
                            if (firstCol != "")
                            {
                                if (firstIndent > 0f)
                                {
                                    tbl.Cell[row, 0].SetIndent(firstIndent, ReportUnits.Inches);
                                }

                                tbl.Cell[row, 0].SetText(firstCol);
                            }

                            // Maybe it's two lines, first two MEAS, second LIMIT.  Or could be all on one line.
                            bool notLength = false;
                            string measDesc = "";
                            // Loss, overall loss, reflectance and ORL rows show the measurement's
                            // own unit and an optional wavelength. The length row shows the
                            // display length unit and sets notLength for conversion.
                            switch (measurement.MeasurementType)
                            {
                                case (int)OtdrTest.OtdrMsmtType.LossEvent:
                                case (int)OtdrTest.OtdrMsmtType.LossOverall:
                                case (int)OtdrTest.OtdrMsmtType.Reflectance:
                                case (int)OtdrTest.OtdrMsmtType.Orl:
                                    OtdrTest.OtdrMsmtType otdrMsmtType = (OtdrTest.OtdrMsmtType)measurement.MeasurementType;
                                    measDesc = string.Format("{0} ({1})", EnumString.Text(otdrMsmtType, isOTDRspan), EnumString.Text(measurement.Units));
                                    float wave = measurement.Wavelength;
                                    if (wave > 0.0001f)
                                    {
                                        measDesc += string.Format(", {0:F0} nm", wave);
                                    }
                                    break;

                                case (int)OtdrTest.OtdrMsmtType.Length:
                                    measDesc = string.Format("{0} ({1})", EnumString.Text(OtdrTest.OtdrMsmtType.Length, isOTDRspan), 
                                                                          UnitMgr.LengthUnitsString());
                                    notLength = true;
                                    break;
                            }

                            if (measDesc != "")
                            {
                                tbl.Cell[row, 1].SetText(measDesc);
                            }

                            MeasParam measVal = null;
                            if (notLength)
                            {
                                measVal = UnitMgr.LengthParam(measurement.Measured);
                            }
                            else
                            {
                                measVal = measurement.Measured;
                            }
                            if (measVal != (MeasParam)null)
                            {
                                tbl.Cell[row, 2].SetText(DataString.Text(measVal, false));
                            }

                            ResultStatus rowStatus = measurement.Status;
                            if (rowStatus < otdrStrip)
                            {
                                otdrStrip = rowStatus;
                            }
                            if (EnumMapper.IsFailingOrWarning(rowStatus))
                            {
                                SolidBrush brush = (EnumMapper.IsFailing(rowStatus)) ? m_redBrush : m_blueBrush;
                                tbl.Cell[row, 2].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].OverrideDefaultTextBrush(brush);
                                tbl.Cell[row, 3].SetText(EnumString.Text(rowStatus, true));
                            }

                            if (maxColumn != -1)
                            {
                                MeasParam lim = measurement.LimitHi;
                                if (lim != (MeasParam)null && lim.IsValid)
                                {
                                    if (notLength)
                                    {
                                        lim = UnitMgr.LengthParam(lim);
                                    }
                                    tbl.Cell[row, maxColumn].SetText(DataString.Text(lim, false));
                                }
                            }
                            if (minColumn != -1)
                            {
                                MeasParam lim = measurement.LimitLo;
                                if (lim != (MeasParam)null && lim.IsValid)
                                {
                                    if (notLength)
                                    {
                                        lim = UnitMgr.LengthParam(lim);
                                    }
                                    tbl.Cell[row, minColumn].SetText(DataString.Text(lim, false));
                                }
                            }
                        }

                        // OTDR warnings for the fiber end of this section
                        IOtdrResult otdrResult = (m_testRec != null) ? m_testRec.GetOtdrInterface() : null;
                        // Warnings are collected only for the fiber-end sections. Section 1 reads
                        // End1, and sections 2 and 3 both read End2. The OTDR_Length section adds
                        // none.
                        if (sectionCounter > 0 && otdrResult != null)
                        {
                            OtdrTest otdrTest = (sectionCounter == 1) ? otdrResult.GetOtdrTest(FiberEnd.End1) : otdrResult.GetOtdrTest(FiberEnd.End2);
                            if (otdrTest != null && otdrTest.GetWarningCount() > 0)
                            {
                                string warningStr = "";

                                // Failing warnings go to the failure list with the fail label, and
                                // all others go to the caution list. The IndexOf checks add each
                                // text only once, so a warning reported by both ends appears a
                                // single time.
                                for(int i =0; i < otdrTest.GetWarningCount(); i++)
                                {
                                    if(otdrTest.IsFailWarning(i))
                                    {
                                        warningStr = Txt.FAIL_PNT + @": " + EnumString.Text(otdrTest.GetWarning(i));
                                        if (warnings.IndexOf(warningStr) == -1)
                                        {
                                            warnings.Add(warningStr);
                                        }
                                    }
                                    else
                                    {
                                        warningStr = Txt.CAPWARN_PNT + @": " + EnumString.Text(otdrTest.GetWarning(i));
                                        if (cautions.IndexOf(warningStr) == -1)
                                        {
                                            cautions.Add(warningStr);
                                        }
                                    }
                                }
                            }
                            else if(otdrTest != null)
                            {
                                // Special fail cases that don't result in traditional OTDR warnings
                                OtdrTest.OtdrWarnings otdrWarning = (otdrTest != null) ? otdrTest.GetWarning(0) : OtdrTest.OtdrWarnings.NotSet;

                                // When a test has no standard warnings, unusual events are
                                // evaluated instead. A resulting warning goes to the failure list
                                // when this section's status is Fail and to the caution list
                                // otherwise. These additions do not check for duplicates.
                                otdrTest.EvaluateForUnusualEventFailures(out unusualEventMeasurement, out otdrWarning, out unusualEventDistance);
                                if (otdrWarning != OtdrTest.OtdrWarnings.NotSet)
                                {
                                    if(status == ResultStatus.Fail)
                                    {
                                        warnings.Add(Txt.FAIL_PNT + @": " + EnumString.Text(otdrWarning));
                                    }
                                    else
                                    {
                                        cautions.Add(Txt.CAPWARN_PNT + @": " + EnumString.Text(otdrWarning));
                                    }
                                }
                            }
                        }
                        isFirstRow = true;
                    }
                }

                // End1's image brief is preferred, and End2's is used only when End1 has none.
                // Only the first worst measurement is shown.
                TestID testID15 = TestID.ImageEnd1;
                testBrief = brief[testID15];
                if (testBrief == null)
                {
                    testID15 = TestID.ImageEnd2;
                    testBrief = brief[testID15];
                }
                if (testBrief != null)
                {
                    SingleMeasurement measurement = testBrief.WorstMeasurements[0];
                    if (measurement != null)
                    {
                        int row = tbl.NewRow();

                        if (isFirstRow)
                        {
                            if (isFirstTable == false)
                            {
                                tbl.Row[row - 1].SetBottomMargin(0.03f, ReportUnits.Inches);        // Separate tables a bit from each other
                                tbl.Row[row - 1].SetLineBorder(m_blackDashedPen, false, true);
                            }
                            isFirstTable = false;
                            tbl.Row[row].SetTopMargin(0.03f, ReportUnits.Inches);
                            isFirstRow = false;
                        }

                        // The length comes from Measured. If that gives nothing, the MeasValue
                        // parameter is tried, and either way it is converted to the display unit.
                        // The detail label follows the feet or meters choice.
                        MeasParam measVal = UnitMgr.LengthParam(measurement.Measured);
                        if (measVal == (MeasParam)null)
                        {
                            measVal = UnitMgr.LengthParam(measurement.GetParam(SingleMeasurement.ParamID.MeasValue) as MeasParam);
                        }
                        tbl.Cell[row, 0].SetText(EnumString.Text(testID15));
                        tbl.Cell[row, 1].SetText((UnitMgr.LengthOptionIsFeet()) ? Txt.LENGTH_PARENS_FT : Txt.LENGTH_PARENS_M);
                        tbl.Cell[row, 2].SetText(DataString.Text(measVal, false));
                    }
                }

                // Connection check and quality grade status for both ends
                foreach (TestID testID in new TestID[] { TestID.ConnectionCheck_End1, TestID.ConnectionCheck_End2,
                                                         TestID.IECStandardizedQualityGrade_End1, TestID.IECStandardizedQualityGrade_End2 })
                {
                    testBrief = brief[testID];
                    if (testBrief != null)
                    {
                        // New row so we don't have to watch if we get here multiple time or not
                        int row = tbl.NewRow();

                        if (isFirstRow)
                        {
                            if (isFirstTable == false)
                            {
                                tbl.Row[row - 1].SetBottomMargin(0.03f, ReportUnits.Inches);        // Separate tables a bit from each other
                                tbl.Row[row - 1].SetLineBorder(m_blackDashedPen, false, true);
                            }
                            isFirstTable = false;
                            tbl.Row[row].SetTopMargin(0.03f, ReportUnits.Inches);
                            isFirstRow = false;
                        }

                        tbl.Cell[row, 0].SetText(EnumString.Text(testID));
                        tbl.Cell[row, 1].SetText(TextLib.Txt.STATUS); 

                        ResultStatus status = testBrief.GetTestStatus();
                        tbl.Cell[row, 2].SetText(EnumString.Text(status));
                        if (EnumMapper.IsFailingOrWarning(status))
                        {
                            SolidBrush brush = (EnumMapper.IsFailing(status)) ? m_redBrush : m_blueBrush;
                            tbl.Cell[row, 2].OverrideDefaultTextBrush(brush);
                        }

                        // A warning on the image test of the matching end is added to the red
                        // failure list shown at the bottom of the table.
                        IFiberImageResult fiberImageResult = (m_testRec != null) ? m_testRec.GetFiberImageInterface() : null;
                        // The End1 IDs in this list read the End1 image test. The End2 IDs
                        // read End2's.
                        FiberImageTest imgTest = (fiberImageResult != null) ? fiberImageResult.GetImageTest((testID == TestID.ConnectionCheck_End1 || testID == TestID.IECStandardizedQualityGrade_End1) ? FiberEnd.End1 : FiberEnd.End2) : null;
                        if (imgTest != null && imgTest.Warning != FiberImageTest.WarningType.NotSet)
                        {
                            warnings.Add(EnumString.Text(imgTest.Warning));
                        }
                    }
                }

                // Fiber to port section - MM has three resolution levels, SM only two
                foreach (TestID testID in new TestID[] { TestID.LossEnd1, TestID.LossEnd2 })
                {
                    testBrief = brief[testID];
                    if (testBrief != null)
                    {
                        int numMsmtsOfType = 0;
                        foreach (SingleMeasurement measurement in testBrief.WorstMeasurements)
                        {
                            numMsmtsOfType++;

                            int row = tbl.NewRow();
                            if (isFirstRow)
                            {
                                if (isFirstTable == false)
                                {
                                    tbl.Row[row - 1].SetBottomMargin(0.03f, ReportUnits.Inches);        // Separate tables a bit from each other
                                    tbl.Row[row - 1].SetLineBorder(m_blackDashedPen, false, true);
                                }
                                isFirstTable = false;
                                tbl.Row[row].SetTopMargin(0.03f, ReportUnits.Inches);
                                isFirstRow = false;
                            }

                            // Again convert/add units if needed
                            SingleMeasurement resolution = UnitMgr.PowerMeasurement(measurement);

                            if (resolution != (SingleMeasurement)null)
                            {
                                if (numMsmtsOfType == 1)
                                {
                                    tbl.Cell[row, 0].SetText(string.Format("{0} ({1})", EnumString.Text(testID), EnumString.Text(resolution.Units)));
                                }
                                // Fiber numbering continues from the counter used by the multimode
                                // and singlemode rows, wrapping after 12 in the same way. A fiber
                                // not tested shows only its number.
                                if (MultiFiberConfig != null)
                                {
                                    multiFiberNum++;
                                    if (multiFiberNum > 12)
                                    {
                                        multiFiberNum = 1;
                                    }
                                    multiFiberNumStr = multiFiberNum.ToString();
                                    if(MultiFiberConfig.FiberNotTested(multiFiberNum))
                                    {
                                        tbl.Cell[row, 1].SetText(multiFiberNum.ToString());
                                        continue; //no need to setup the rest since they are no MEASs
                                    }
                                }
                                float wave = resolution.Wavelength;
                                // The detail shows the padded fiber number, if any, then the
                                // wavelength in whole nm. A zero wavelength leaves the detail
                                // empty.
                                if(wave > 0.0001f)
                                {
                                    string measDesc = "";
                                    if (!string.IsNullOrEmpty(multiFiberNumStr))
                                    {
                                        if (multiFiberNum < 10)
                                        {
                                            measDesc = multiFiberNumStr + "    " ;
                                        }
                                        else
                                        {
                                            measDesc = multiFiberNumStr + "  ";
                                        }
                                    }
                                    measDesc += string.Format("{0:F0} nm", wave);     // MM is two, SM is one, puts wavelenth so we know which one

                                    tbl.Cell[row, 1].SetText(measDesc);
                                }

                                tbl.Cell[row, 2].SetText(DataString.Text(resolution.Measured, false));
                            }
                        }
                    }
                }

                // Rows shown as not applicable
                foreach (TestID testID in new TestID[] { TestID.OtdrFiberType, TestID.LossThreshold, TestID.PropDelay })
                {                    
                    testBrief = brief[testID];
                    if (testBrief != null)                  
                    {
                        int row = tbl.NewRow();
                        if (isFirstRow)
                        {
                            if (isFirstTable == false)
                            {
                                tbl.Row[row - 1].SetBottomMargin(0.03f, ReportUnits.Inches);        // Separate tables a bit from each other
                                tbl.Row[row - 1].SetLineBorder(m_blackDashedPen, false, true);
                            }
                            isFirstTable = false;
                            tbl.Row[row].SetTopMargin(0.03f, ReportUnits.Inches);
                            isFirstRow = false;
                        }
                        tbl.Cell[row, 0].SetText(EnumString.Text(testID));
                        tbl.Cell[row, 1].SetText(Txt.NOT_APPLICABLE_PNT); 
                        tbl.Cell[row, 2].SetText(Txt.NOT_APPLICABLE_PNT); 
                    }
                }

                // Output the warning and caution text if we have any
                if (warnings.Count > 0)
                {
                    for (int i = 0; i < warnings.Count; i++)
                    {
                        int row = tbl.NewRow();
                        tbl.Row[row].MergeCells(0, 3);
                        tbl.Cell[row, 0].OverrideDefaultTextBrush(m_redBrush);
                        tbl.Cell[row, 0].SetText(warnings[i]);
                    }
                }
                if (cautions.Count > 0)
                {
                    for (int i = 0; i < cautions.Count; i++)
                    {
                        int row = tbl.NewRow();
                        tbl.Row[row].MergeCells(0, 3);
                        tbl.Cell[row, 0].OverrideDefaultTextBrush(m_blueBrush);
                        tbl.Cell[row, 0].SetText(cautions[i]);
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Move the element in list
        /// </summary>
        /// <param name="list"></param>
        /// <param name="oldIndex"></param>
        /// <param name="newIndex"></param>
        /// <returns></returns>
        public List<TesterDataInfo> Move(List<TesterDataInfo> list, int oldIndex, int newIndex)
        {
            // Because the item is removed before it is inserted, newIndex counts positions in the
            // shortened list. For example, moving index 0 to 4 in [a,b,c,d,e,f] gives
            // [b,c,d,e,a,f]. The same list instance is changed and returned. Indexes out of range
            // make List throw ArgumentOutOfRangeException.
            TesterDataInfo move = list[oldIndex];
            list.RemoveAt(oldIndex);
            list.Insert(newIndex, move);
            return list;
        }

        public bool StatusBrush(string status)
        {
            // Returns false only for "fail" in any letter case, and true for every other text. A
            // null status throws.
            return status.ToLower() != "fail";
        }
        /// <summary>
        /// Convert String like "10.0 meters" to "10.0"
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string ToNumericOnly(string input)
        {
            // Every character that is not a digit or a dot is removed, so "10.0 meters" becomes
            // "10.0". Signs and separators go too: "-3.5 V" becomes "3.5" and "1,234.5" becomes
            // "1234.5".
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[^.0-9]");
            return rgx.Replace(input, string.Empty);
        }

        /// <summary>
        /// Load LinkIQ Summary testRecord
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="rptGenRes"></param>
        private void LoadLinkIqTable(ReportTable tbl, ref ReportGenerator.RptGenResult rptGenRes)
        {
            using (Log.StartContext(string.Format("Loading summary table with copper record")))
            {
                // A null table returns before rptGenRes is set, leaving whatever value the caller
                // passed in.
                if (tbl == null)
                {
                    Log.ErrMsg("missing table object");
                    return;
                }

                rptGenRes = ReportGenerator.RptGenResult.OK;
                if (m_testRec == null)
                {
                    Log.ErrMsg("missing record");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return;
                }
                
                ResultBrief brief = m_testRec.GetBrief();
                // Each brief can add rows in three groups, in this order: cable summary rows,
                // switch rows, and telco or passive PoE rows. A brief can contribute to more than
                // one group.
                foreach (TestBrief testBrief in brief)
                {
                    if(testBrief != null && testBrief.cableTest != null && testBrief.cableTest.lstTesterData != null && testBrief.cableTest.lstTesterData.Count > 0)
                    {                        
                        // Move reorders a copy of the record's tester-data list, so the stored
                        // list keeps its order. The entry at index 0 moves to index 4, or to the
                        // end of a shorter list.
                        var arrayValue = Move(new List<TesterDataInfo>(testBrief.cableTest.lstTesterData), 0, Math.Min(4, testBrief.cableTest.lstTesterData.Count - 1));

                        // Only summary entries become rows, and their labels are compared without
                        // regard to case. A row is created before the label checks, so a summary
                        // entry with any other label leaves an empty row.
                        foreach (TesterDataInfo testerData in arrayValue.ToArray())
                        {
                            if (testerData.IsSummary)
                            {
                                int row = tbl.NewRow();
                                if (testerData.Label.ToLower() == "Length".ToLower())
                                {
                                    // The unit label follows the length format setting: feet text
                                    // when set to feet, "m" otherwise.
                                    string unit = MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET ? Txt.FT : "m";
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_LENGTH + " (" + unit + ")");
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                    // Each pair length drops the last two characters of its text
                                    // before Convert.ToDecimal, so "25.0 m" becomes 25.0. Text
                                    // that is empty or equals the end-not-found text counts as
                                    // zero. Convert.ToDecimal parses with the current culture.
                                    decimal col12 = !string.IsNullOrEmpty(testBrief.cableTest.GetTesterInfomation("Pair12", true))
                                        && testBrief.cableTest.GetTesterInfomation("Pair12", true) != Txt.ARROYO_END_NOT_FOUND
                                        ? Convert.ToDecimal(testBrief.cableTest.GetTesterInfomation("Pair12", true).Remove(testBrief.cableTest.GetTesterInfomation("Pair12", true).Length - 2, 2)) : decimal.Zero;
                                    decimal col36 = !string.IsNullOrEmpty(testBrief.cableTest.GetTesterInfomation("Pair36", true))
                                        && testBrief.cableTest.GetTesterInfomation("Pair36", true) != Txt.ARROYO_END_NOT_FOUND
                                        ? Convert.ToDecimal(testBrief.cableTest.GetTesterInfomation("Pair36", true).Remove(testBrief.cableTest.GetTesterInfomation("Pair36", true).Length - 2, 2)) : decimal.Zero;
                                    decimal col45 = !string.IsNullOrEmpty(testBrief.cableTest.GetTesterInfomation("Pair45", true))
                                        && testBrief.cableTest.GetTesterInfomation("Pair45", true) != Txt.ARROYO_END_NOT_FOUND
                                        ? Convert.ToDecimal(testBrief.cableTest.GetTesterInfomation("Pair45", true).Remove(testBrief.cableTest.GetTesterInfomation("Pair45", true).Length - 2, 2)) : decimal.Zero;
                                    decimal col78 = !string.IsNullOrEmpty(testBrief.cableTest.GetTesterInfomation("Pair78", true))
                                        && testBrief.cableTest.GetTesterInfomation("Pair78", true) != Txt.ARROYO_END_NOT_FOUND
                                        ? Convert.ToDecimal(testBrief.cableTest.GetTesterInfomation("Pair78", true).Remove(testBrief.cableTest.GetTesterInfomation("Pair78", true).Length - 2, 2)) : decimal.Zero;

                                    decimal[] arrayPair = new decimal[] { };

                                    tbl.Cell[row, 1].SetText(string.Empty);

                                    int cmpkey = 0;
                                    var metaData = (m_testRec != null) ? m_testRec.GetMetaData() : null;
                                    if (metaData != null)
                                    {
                                        // Limits containing "10base" or "100base" compare only
                                        // pairs 1,2 and 3,6. Other limits, and records without
                                        // metadata, compare all four pairs.
                                        if (metaData.TestLimit.ToLower().Contains("10base")
                                            || metaData.TestLimit.ToLower().Contains("100base"))
                                        {
                                            arrayPair = new decimal[] { col12, col36 };
                                        }
                                        else
                                            arrayPair = new decimal[] { col12, col36, col45, col78 };
                                    }
                                    else
                                        arrayPair = new decimal[] { col12, col36, col45, col78 };

                                    // cmpkey ends at the first pair holding the lowest value,
                                    // because only a strictly smaller value moves it. The switch
                                    // then writes that pair's label, overwriting the label set for
                                    // equal values. For example, [25.0, 24.8, 24.8, 26.0] picks
                                    // index 1, pair 3,6, and a pair counted as zero always wins.
                                    decimal lowestLength = arrayPair[0];

                                    for (int i = 0; i < arrayPair.Length; i++)
                                    {
                                        if (arrayPair[i] < lowestLength)
                                        {
                                            cmpkey = i;
                                            lowestLength = arrayPair[i];
                                        }
                                        else if (lowestLength == arrayPair[i])
                                        {
                                            tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR12);
                                            tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                        }
                                    }

                                    switch (cmpkey)
                                    {
                                        case 0:
                                            tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR12);
                                            tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                            break;

                                        case 1:
                                            tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR36);
                                            tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                            break;

                                        case 2:
                                            tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR45);
                                            tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                            break;

                                        case 3:
                                            tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR78);
                                            tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                            break;
                                    }

                                    // The status of the length row is always the not-applicable
                                    // text in black.
                                    tbl.Cell[row, 2].SetText(Txt.NOT_APPLICABLE_PNT);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                    tbl.Cell[row, 2].OverrideDefaultTextBrush(m_blackTextBrush);

                                    // The length and number formats from settings are stored on
                                    // the record's cable test before reading, so the value text
                                    // below comes in the user's format. ToNumericOnly then removes
                                    // its unit text.
                                    testBrief.cableTest.LengthFormat = MySettings.LengthFormat;
                                    testBrief.cableTest.NumberFormat = MySettings.NumberFormat;
                                    tbl.Cell[row, 3].SetText(ToNumericOnly(testBrief.cableTest.GetTesterInfomation(testerData.Label, true).ToString()));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                }
                                else if (testerData.Label.ToLower() == "wire map")
                                {
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_WIREMAP);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                    tbl.Cell[row, 2].SetText(testBrief.cableTest.GetTesterInfomation(testerData.Label, true).ToUpper());
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                    // Red is used only when the raw text equals Txt.FAIL exactly.
                                    // The comparison is case-sensitive, even though the cell shows
                                    // the text in upper case.
                                    if (testBrief.cableTest.GetTesterInfomation(testerData.Label, true) == TextLib.Txt.FAIL)
                                    {
                                        tbl.Cell[row, 2].OverrideDefaultTextBrush(m_redBrush);
                                    }
                                    else
                                    {
                                        tbl.Cell[row, 2].OverrideDefaultTextBrush(m_blackTextBrush);
                                    }
                                }
                                else if (testerData.Label.ToLower() == "data rate")
                                {
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_DATARATES);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                    // The data rate row puts the rate text in the detail column
                                    // and the data rate result, upper-cased, in the status column.
                                    tbl.Cell[row, 1].SetText(testBrief.cableTest.GetTesterInfomation("Rate", true));
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                    tbl.Cell[row, 2].SetText(testBrief.cableTest.GetTesterInfomation(testerData.Label, true).ToUpper());
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                    if (testBrief.cableTest.GetTesterInfomation(testerData.Label, true) == TextLib.Txt.FAIL)
                                    {
                                        tbl.Cell[row, 2].OverrideDefaultTextBrush(m_redBrush);
                                    }
                                    else
                                    {
                                        tbl.Cell[row, 2].OverrideDefaultTextBrush(m_blackTextBrush);
                                    }
                                }
                            }
                        }
                    }

                    // A switch PoE test with tester data always adds exactly two rows, switch name
                    // and VLAN ID, with the value in column 3 and empty detail and status.
                    if (testBrief != null && testBrief.switchPoETest != null && testBrief.switchPoETest.lstTesterData != null)
                    {
                        testBrief.switchPoETest.NumberFormat = MySettings.NumberFormat;
                        for (int i = 0; i <= 1; i++)
                        {
                            int row = tbl.NewRow();
                            if (i == 0)
                            {
                                tbl.Cell[row, 0].SetText(Txt.ARROYO_SWITCH_NAMELABEL);
                                tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                tbl.Cell[row, 3].SetText(testBrief.switchPoETest.GetTesterInfomation("Switch Name"));
                                tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                            }
                            else
                            {
                                tbl.Cell[row, 0].SetText(Txt.ARROYO_VLAN);
                                tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                tbl.Cell[row, 3].SetText(testBrief.switchPoETest.GetTesterInfomation("VLAN ID"));
                                tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                            }
                        }
                    }

                    if (testBrief != null && testBrief.telcoPassivePoeTest != null && testBrief.telcoPassivePoeTest.lstTesterData != null)
                    {
                        foreach (TesterDataInfo testerData in testBrief.telcoPassivePoeTest.lstTesterData.ToArray())
                        {
                            // For each summary entry, only the first non-empty kind among Telco,
                            // Passive PoE and Unexpected Voltage is drawn. Telco adds five rows:
                            // wire map plus four pairs. Passive PoE adds three and unexpected
                            // voltage adds one, each with INFO as status. If none is present, the
                            // row is left empty.
                            if (testerData.IsSummary)
                            {
                                testBrief.telcoPassivePoeTest.NumberFormat = MySettings.NumberFormat;
                                int row = tbl.NewRow();
                                if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Telco")))
                                {
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_TELCO_LABEL);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(Txt.ARROYO_WIREMAP);
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("wireColor"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    row = tbl.NewRow();
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_TELCO_LABEL);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR + string.Empty.PadLeft(2) + "1,2 ");
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair12"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    row = tbl.NewRow();
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_TELCO_LABEL);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR + string.Empty.PadLeft(2) + "3,6 ");
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair36"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    row = tbl.NewRow();
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_TELCO_LABEL);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR + string.Empty.PadLeft(2) + "4,5 ");
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair45"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    row = tbl.NewRow();
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_TELCO_LABEL);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(Txt.ARROYO_PAIR + string.Empty.PadLeft(2) + "7,8 ");
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair78"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                }
                                else if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Passive PoE")))
                                {
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_PASSIVE_POE);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(Txt.ARROYO_WIREMAP);
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("wireColor"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    row = tbl.NewRow();
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_PASSIVE_POE);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(Txt.ARROYO_POWER_PAIR + string.Empty.PadLeft(2) + "1,2 " + string.Empty.PadLeft(1) + "-" + string.Empty.PadLeft(1) + "3,6 ");
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("pair12topair36"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    row = tbl.NewRow();
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_PASSIVE_POE);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(Txt.ARROYO_POWER_PAIR + string.Empty.PadLeft(2) + "4,5 " + string.Empty.PadLeft(1) + "-" + string.Empty.PadLeft(1) + "7,8 ");
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("pair45topair78"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                }
                                else if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Unexpected Voltage")))
                                {
                                    string posVal = testBrief.telcoPassivePoeTest.GetTesterInfomation("positive");
                                    string negVal = testBrief.telcoPassivePoeTest.GetTesterInfomation("negative");
                                    // The detail cell of the voltage row joins both values with a
                                    // comma, for example "1,2" when they are 1 and 2.
                                    string posNeg = posVal + "," + negVal;
                                    tbl.Cell[row, 0].SetText(Txt.ARROYO_UNEXPECTED_VOLTAGE);
                                    tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 1].SetText(posNeg);
                                    tbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 2].SetText(Txt.INFO);
                                    tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                                    tbl.Cell[row, 3].SetText(testBrief.telcoPassivePoeTest.GetTesterInfomation("voltage"));
                                    tbl.Cell[row, 3].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                                }
                            }
                        }
                    }
                }

                return;
            }
        }
    }
}
