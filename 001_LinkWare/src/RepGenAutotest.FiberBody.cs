/*
 * Builds the fiber-test part of an autotest report by working through a queue of numeric section
 * ids. Each id is drawn in graphical or text form, depending on the fiber format setting.
 * ReportBodyFiber peeks each id and passes it to a section writer. It then dequeues as many ids as
 * the writer's integer result says; a result of zero ends the loop and leaves the id queued, so a
 * later call retries it. AddTestTitle, FiberTestHdrTop and FiberTestHdrSide lay out title, status,
 * limit, date, operator and tester rows in report tables; the OTDR bidirectional-average writer
 * and the real-time trace writer call FiberTestHdrTop before adding their own strip. Strips are
 * opened with StartHorzStrip and closed with FinishTopHorzStrip, and outcomes are built up in
 * RptGenResult values passed by reference.
 */
using System;
using System.Linq;
using System.Collections.Concurrent; 
using System.Drawing;
using System.Drawing.Imaging; 
using System.Windows.Forms;
using System.Diagnostics;
using TextLib;
using System.Reflection;
using Log = TesterInterfaceBase.Log;
using LwDataDate = TesterInterfaceBase.LwDataDate;
using TesterInterfaceBase;

namespace LinkWare
{
    public partial class RepGenAutotest:ReportGenerator
    {
        /// <summary>
        /// Works through the section queue and returns the combined result. Each writer returns an
        /// int N. If N &gt; 0, N ids are dequeued and the loop goes on; for example, 2 removes the
        /// current id and the id after it. If N is 0, the id stays at the head of the queue and the
        /// loop ends, so calling this method again retries that section. Full-page OTDR plots and
        /// the MPO body (515) return straight from inside the loop.
        /// </summary>
        private ReportGenerator.RptGenResult ReportBodyFiber()
        {
            // Number of queue entries to remove after the current section. It starts at zero and
            // keeps its value from one iteration to the next.
            int sectionRes = 0;
            // Stays true until a section in this call returns a nonzero count, so it marks the
            // first section handled by this call. The too-big check and the full-page OTDR plots
            // depend on it.
            bool otdrPageHeaderDone = true;

            // Cleared when a section returns zero, which ends the loop with that section still
            // queued.
            bool doSections = true;
            bool graphicalFiberRpt = (m_fiberFmt == FiberFormat.Graphical);
            ReportGenerator.RptGenResult rptGenRes = ReportGenerator.RptGenResult.OK;
            // Each writer sets its own status here through ref, and the value is folded into
            // rptGenRes after every section. It is not reset between sections.
            ReportGenerator.RptGenResult subTestRes = ReportGenerator.RptGenResult.OK;

            while (doSections && (m_sections.Count > 0))
            {
                // The id is peeked, not dequeued, because it is removed only after the writer
                // reports how many entries it consumed.
                int curSection = m_sections.Peek();
                using (Log.StartContext("Fiber Section"))
                {
                    try
                    {
                        switch (curSection)
                        {
                            case 33:
                                Log.AddContextDetail("EventMap", "Section");
                                // Text reports have no event map, so this section is consumed by
                                // returning 1 and nothing is drawn.
                                sectionRes = graphicalFiberRpt ? AddEventMap(otdrPageHeaderDone, ref subTestRes) : 1;
                                break;
                            case 26:
                                Log.AddContextDetail("Otdr Bidir Avg","Section");
                                // Graphical and text writers for the same section both return the
                                // dequeue count and report status through subTestRes.
                                sectionRes = graphicalFiberRpt ? AddOtdrBidirAvgTableGraphical(ref subTestRes) : AddOtdrBidirAvgTableText(ref subTestRes);
                                break;
                            case 42:
                                Log.AddContextDetail("Otdr Bidir. Avg","Section");
                                sectionRes = graphicalFiberRpt ? AddOtdrGraphical(TesterInterfaceBase.FiberEnd.BidirAvg, otdrPageHeaderDone, ref subTestRes) : AddOtdrText(TesterInterfaceBase.TestIDFiber.OtdrBidirAvg, otdrPageHeaderDone, ref subTestRes);
                                break;
                            case 24:
                                Log.AddContextDetail("Otdr End1", "Section");
                                sectionRes = graphicalFiberRpt ? AddOtdrGraphical(TesterInterfaceBase.FiberEnd.End1, otdrPageHeaderDone, ref subTestRes) : AddOtdrText(TesterInterfaceBase.TestIDFiber.OtdrEnd1, otdrPageHeaderDone, ref subTestRes);
                                break;
                            case 25:
                                Log.AddContextDetail("Otdr End2","Section");
                                sectionRes = graphicalFiberRpt ? AddOtdrGraphical(TesterInterfaceBase.FiberEnd.End2, otdrPageHeaderDone, ref subTestRes) : AddOtdrText(TesterInterfaceBase.TestIDFiber.OtdrEnd2, otdrPageHeaderDone, ref subTestRes);
                                break;
                            case 27:
                                Log.AddContextDetail("ChannelMap", "Section");
                                sectionRes = graphicalFiberRpt ? AddChannelMapGraphical(ref subTestRes) : AddChannelMapText(ref subTestRes);
                                break;
                            case 32:
                                Log.AddContextDetail("FaultMap", "Section");
                                sectionRes = graphicalFiberRpt ? AddFaultMapGraphical(otdrPageHeaderDone, ref subTestRes) : AddFaultMapText(otdrPageHeaderDone, ref subTestRes);
                                break;
                            case 28:
                            case 29:
                                if (curSection == 28)
                                {
                                    Log.AddContextDetail("Image End1", "Section");
                                }
                                else
                                {
                                    Log.AddContextDetail("Image End2", "Section");
                                }
                                // Both image ids use the same graphical writer when images are
                                // enabled. Otherwise the text writer is called with the
                                // end-specific test id, and that includes graphical reports with
                                // images turned off.
                                sectionRes = (graphicalFiberRpt && MySettings.FiberShowImages) ? AddEndfaceImages(ref subTestRes) :
                                            ((curSection == 28) ? AddEndfaceImagesText(TesterInterfaceBase.TestID.ImageEnd1, ref subTestRes) : AddEndfaceImagesText(TesterInterfaceBase.TestID.ImageEnd2, ref subTestRes));
                                break;
                            case 20:
                                Log.AddContextDetail("Loss End1", "Section");
                                sectionRes = graphicalFiberRpt ? AddLossLength(TesterInterfaceBase.TestID.LossEnd1, ref subTestRes) : 
                                                                   AddLossLengthText(TesterInterfaceBase.TestID.LossEnd1, ref subTestRes);
                                break;
                            case 21:
                                Log.AddContextDetail("Loss End2", "Section");
                                sectionRes = graphicalFiberRpt ? AddLossLength(TesterInterfaceBase.TestID.LossEnd2, ref subTestRes) :
                                                                    AddLossLengthText(TesterInterfaceBase.TestID.LossEnd2, ref subTestRes); 
                                break;
                            case 61:
                                Log.AddContextDetail("MpoLoss End1", "Section");
                                sectionRes = graphicalFiberRpt ? AddMpoLossLength(TesterInterfaceBase.TestID.MpoLossEnd1, ref subTestRes) :
                                                                    AddMpoLossLengthText(TesterInterfaceBase.TestID.MpoLossEnd1, ref subTestRes);
                                break;
                            case 62:
                                Log.AddContextDetail(" MpoLoss End2", "Section");
                                sectionRes = graphicalFiberRpt ? AddMpoLossLength(TesterInterfaceBase.TestID.MpoLossEnd2, ref subTestRes) :
                                                                    AddMpoLossLengthText(TesterInterfaceBase.TestID.MpoLossEnd2, ref subTestRes);
                                break;
                            case 508:
                                Log.AddContextDetail("Compliant Network Standards", "Section");
                                // The compliance writers take the format flag as an argument
                                // instead of being picked as a graphical/text pair.
                                sectionRes = AddCompliantFibNetStds(ref subTestRes, graphicalFiberRpt);
                                break;
                            case 509:
                                Log.AddContextDetail("Compliant MPO Network Standards", "Section");
                                // Ids 509 and 510 share one writer and differ only in the MPO end
                                // passed in.
                                sectionRes = AddCompliantMpoFibNetStds(ref subTestRes, graphicalFiberRpt, TesterInterfaceBase.TestID.MpoLossEnd1);
                                break;
                            case 510:
                                Log.AddContextDetail("Compliant MPO Network Standards", "Section");
                                sectionRes = AddCompliantMpoFibNetStds(ref subTestRes, graphicalFiberRpt, TesterInterfaceBase.TestID.MpoLossEnd2);
                                break;
                            case 22:
                                 Log.AddContextDetail("Power End1", "Section");
                                 sectionRes = graphicalFiberRpt ? AddPower(TesterInterfaceBase.TestID.PowerEnd1, ref subTestRes) : AddPowerText(TesterInterfaceBase.TestID.PowerEnd1, ref subTestRes); 
                                break;
                            case 23:
                                Log.AddContextDetail("Power End2", "Section");
                                sectionRes = graphicalFiberRpt ? AddPower(TesterInterfaceBase.TestID.PowerEnd2, ref subTestRes) : AddPowerText(TesterInterfaceBase.TestID.PowerEnd2, ref subTestRes); 
                                break;
                            case 515:
                                // AddBodyFiberMPO returns a positive value on success. That value
                                // maps to rc 0, which dequeues 515 and returns 0 cast as the
                                // result. A non-positive value returns 1 cast as the result and
                                // leaves 515 queued. Neither path reaches the result accounting
                                // after the switch.
                                int rc = ((AddBodyFiberMPO() > 0) ? 0 : 1);
                                if (rc == 0)
                                {
                                    m_sections.Dequeue();
                                }
                                return (ReportGenerator.RptGenResult)rc;
                            case 30:
                                Log.AddContextDetail("RTT End1","Section");
                                sectionRes = graphicalFiberRpt ? AddRealTimeTraceGraphical(TesterInterfaceBase.FiberEnd.End1, ref subTestRes) : AddRealTimeTraceText(TesterInterfaceBase.TestIDFiber.RealTimeTraceEnd1, ref subTestRes); 
                                break;
                            case 31:
                                Log.AddContextDetail("RTT End2","Section");
                                sectionRes = graphicalFiberRpt ? AddRealTimeTraceGraphical(TesterInterfaceBase.FiberEnd.End2, ref subTestRes) : AddRealTimeTraceText(TesterInterfaceBase.TestIDFiber.RealTimeTraceEnd2, ref subTestRes); 
                                break;
                            case 18:
                                Log.AddContextDetail("Fiber Network Test", "Section");
                                sectionRes = AddNetworkTest(ref subTestRes);
                                break;
                            case 500:
                            case 501:
                            case 502:
                            case 503:
                            case 504:
                            case 505:
                            case 506:
                            case 507:
                            case 511:
                            case 512:
                            case 513:
                            case 514:
                                // A full-page plot is drawn only when it is the first section
                                // handled in this call. Otherwise the id stays queued and the
                                // result so far is returned, so the plot begins the next call. In
                                // text format the id is dequeued without drawing anything.
                                Log.AddContextDetail("Full Page Otdr Plot","Section");
                                if (otdrPageHeaderDone)
                                {
                                    if (graphicalFiberRpt)
                                    {
                                        rptGenRes = AddFullPageOtdrPlot((FiberExtraSections)curSection);
                                    }
                                    m_sections.Dequeue();
                                }
                                return rptGenRes;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from any writer is logged, and the section is then skipped
                        // with a count of 1, so one failing section does not stop the rest of the
                        // queue.
                        Log.ErrMsg("Exception: " + ex.Message);
                        // Ids below 500 are recorded as a part failure, and ids of 500 and above
                        // as a page failure.
                        if (curSection < 500)
                        {
                            subTestRes = ReportGenerator.RptGenResult.PartFailed;
                        }
                        else
                        {
                            subTestRes = ReportGenerator.RptGenResult.PageFailed;
                        }
                        sectionRes = 1;
                    }

                    rptGenRes = rptGenRes.Update(subTestRes);
                    // A zero count from the first section of this call means the section did not
                    // fit even with nothing placed before it in this call. Retrying would give the
                    // same result if nothing is left to continue: no next OTDR event index, no
                    // bottom event-map or fault-map index above zero, and no test header already
                    // shown. In that case the section is logged as too big, marked PartFailed and
                    // skipped with count 1, so it is not retried without end.
                    if (otdrPageHeaderDone && sectionRes == 0)
                    {
                        if ((m_otdrReportState == null || m_otdrReportState.NextEventIndex == -1) && m_bottomEventMapIdx <= 0 && m_bottomFaultMapIdx <= 0 && (m_otdrReportState == null || !m_otdrReportState.TestHeaderDisplayed))
                        {
                            Log.ErrMsg(string.Format("Report section {0} is too big to fit on one complete page", curSection));
                            rptGenRes = rptGenRes.Update(ReportGenerator.RptGenResult.PartFailed);
                            sectionRes = 1;
                        }
                    }
                    else
                    {
                        // Reached whenever the count is nonzero, or when the first section has
                        // already passed. From then on no section counts as the first in this
                        // call.
                        otdrPageHeaderDone = false;
                    }

                    // A zero count stops the loop here, and the id stays at the head of the queue.
                    doSections = (sectionRes > 0);
                    // Removes the current id plus any following ids the writer consumed.
                    for (; sectionRes > 0; sectionRes--)
                    {
                        m_sections.Dequeue();
                    }
                }
            }

            // Reached when the queue is empty or a section returned zero.
            return rptGenRes;
        }

        /// <summary>
        /// Adds a one-row strip. Column 0 holds the test type name in the biggest bold font, with
        /// an optional suffix. Unless ignoreStatus is set, column 1 holds the graded status.
        /// Returns the FinishTopHorzStrip result, or false when no table can be created. A null
        /// brief records PartFailed and returns true, so callers go on without a title.
        /// </summary>
        private Boolean AddTestTitle(TesterInterfaceBase.TestBrief testBrief, ref ReportGenerator.RptGenResult rptGenRes, float spacingToNextStrip,
                                                ReportUnits units, string extraTitleText = "", Boolean ignoreStatus = false)
        {
            using (Log.StartContext("Generating fiber test title for report"))
            {
                if (testBrief == null)
                {
                    Log.ErrMsg("missing test brief");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return true;
                }

                Log.AddContextDetail(EnumString.Text(testBrief.TestType), "TestType");
                Boolean ok = true;
                // If the strip cannot be started, nothing is drawn and ok stays true.
                if (StartHorzStrip(spacingToNextStrip, units, ref rptGenRes))
                {
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                    {
                        return false;
                    }

                    tbl.DefaultTextFont = m_arialBiggestBold;
                    tbl.NewColumn();
                    tbl.NewColumn();

                    // A 0.1 inch left margin on column 1 separates the status from the title.
                    tbl.Column[1].SetLeftMargin(0.1f, ReportUnits.Inches);

                    tbl.NewRow();
                    string titleText = EnumString.Text(testBrief.TestType);
                    if (!string.IsNullOrEmpty(extraTitleText))
                    {
                        // The suffix is joined directly to the type name with no separator added,
                        // so any spacing must be in extraTitleText.
                        titleText += extraTitleText;
                    }
                    tbl.Cell[0, 0].SetText(titleText);

                    if (!ignoreStatus)
                    {
                        TesterInterfaceBase.ResultStatus testStatus = testBrief.GetTestStatus();
                        // A NotSet status leaves the status cell empty.
                        if ((testStatus != TesterInterfaceBase.ResultStatus.NotSet) && (testStatus != TesterInterfaceBase.ResultStatus.NotSet))
                        {
                            // Fail and FailStar are drawn in red and Warning in blue. Every other
                            // status uses the table's default brush.
                            if ((testStatus == TesterInterfaceBase.ResultStatus.Fail) || (testStatus == TesterInterfaceBase.ResultStatus.FailStar))
                            {
                                tbl.Cell[0, 1].OverrideDefaultTextBrush(m_redBrush);
                            }
                            else if (testStatus == TesterInterfaceBase.ResultStatus.Warning)
                            {
                                tbl.Cell[0, 1].OverrideDefaultTextBrush(m_blueBrush);
                            }

                            tbl.Cell[0, 1].SetText(EnumString.Text(testStatus));
                        }
                    }

                    ok = FinishTopHorzStrip(false, ref rptGenRes);
                }

                return ok;
            }
        }

        //This is The Header Used In The First Column When Printing Actual FiberOptic Tests
        private ReportTable FiberTestHdrSide(FiberTestHeaderArgs args, Boolean fixedColWidth = true, ReportTable tbl = null, Boolean showLimitIfBlank = true)
        {
            // Builds the side header for a test, either in a new one-column table or added to the
            // end of the given tbl. Returns null when args, its brief or a new table is missing;
            // otherwise returns the table, which the caller places.
            if (args == null || args.Brief == null)
            {
                return null;
            }

            int rowIdx = 0;
            if (tbl == null)
            {
                tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (tbl == null)
                {
                    return null;
                }
                // Top vertical alignment is set only for non-text output.
                if (!TextOutputType)
                {
                    tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;
                }
                // In fixed mode the column is 2.2 inches wide; otherwise the table sizes it.
                if (fixedColWidth)
                {
                    tbl.NewColumn(2.2f, ReportUnits.Inches);
                }
                else
                {
                    tbl.NewColumn();
                }

                tbl.Column[0].DefaultTextFont = m_arialSmall;

                // Every column except the first gets a 0.1 inch left margin.
                if (!args.IsFirstColumn)
                {
                    tbl.Column[0].SetLeftMargin(0.1f, ReportUnits.Inches);
                }
            }
            else
            {
                // When adding to an existing table, an empty row first separates this header from
                // the content above it.
                tbl.NewRow();
            }
 
            rowIdx = tbl.NewRow();
            // MPO loss tests for either end use a different title block and leave out the date row
            // further down.
            bool Tier2 = args.Brief != null && (args.Brief.TestType == TesterInterfaceBase.TestID.MpoLossEnd1 ||
                                            args.Brief.TestType == TesterInterfaceBase.TestID.MpoLossEnd2);

            if (Tier2)
            {
                // For MPO tests the first row holds fixed test-name text. The second row joins the
                // loss, length and polarity statuses, each followed by "/ ".
                tbl.Cell[rowIdx, 0].OverrideDefaultFont(m_arialSmallBold);
                tbl.Cell[rowIdx, 0].SetText(Txt.ST_TEST_NAME);
                rowIdx = tbl.NewRow();
                tbl.Cell[rowIdx, 0].OverrideDefaultFont(m_arialSmallBold);
                tbl.Cell[rowIdx, 0].SetText(args.GetLossStatus() + "/ " + args.GetLengthStatus() +"/ "+ args.GetPolarityStatus());
            }
            else
            {
                // SmallerTitleFont uses the bold font for both the title and the status. Otherwise
                // the title uses the biggest bold font and the status the big bold font.
                if (args.SmallerTitleFont)
                {
                    tbl.Cell[rowIdx, 0].OverrideDefaultFont(m_arialBold);
                }
                else
                {
                    tbl.Cell[rowIdx, 0].OverrideDefaultFont(m_arialBiggestBold);
                }
                tbl.Cell[rowIdx, 0].SetText(EnumString.Text(args.Brief.TestType));
                // A status row is added when a status is set or the test is not graded. Fail text
                // is red and warning text is blue.
                if (args.IsStatusSet || args.StatusIsNotGraded)
                {
                    rowIdx = tbl.NewRow();
                    if (args.SmallerTitleFont)
                    {
                        tbl.Cell[rowIdx, 0].OverrideDefaultFont(m_arialBold);
                    }
                    else
                    {
                        tbl.Cell[rowIdx, 0].OverrideDefaultFont(m_arialBigBold);
                    }

                    if (args.IsStatusFail)
                    {
                        tbl.Cell[rowIdx, 0].OverrideDefaultTextBrush(m_redBrush);
                    }
                    else if (args.IsStatusWarning)
                    {
                        tbl.Cell[rowIdx, 0].OverrideDefaultTextBrush(m_blueBrush);
                    }

                    tbl.Cell[rowIdx, 0].SetText(args.StatusText);
                }
            }

            // When metadata is not to be shown, the header stops after the title and status rows.
            if (!args.ShowMetaData())
            {
                return tbl;
            }

            string limitText = args.GetLimit();
            // When showLimitIfBlank is true, the limit rows appear even if the limit text is
            // empty. When it is false, they appear only if there is limit text. The version row
            // then shows the version or the not-applicable text.
            if (showLimitIfBlank || !string.IsNullOrEmpty(limitText))
            {
                rowIdx = tbl.NewRow();
                tbl.Cell[rowIdx, 0].SetText(string.Format("{0}: {1}", Txt.TEST_LIMIT, limitText));
                string limitVer = args.GetLimitVersion();
                rowIdx = tbl.NewRow();
                if (!string.IsNullOrEmpty(limitVer))
                {

                    tbl.Cell[rowIdx, 0].SetText(string.Format("{0} {1}", Txt.TEST_LIMIT_VER, limitVer));

                }
                else
                {
                    tbl.Cell[rowIdx, 0].SetText(string.Format("{0} {1}", Txt.TEST_LIMIT_VER, Txt.NOT_APPLICABLE_PNT));
                }
            }

            if (!Tier2)
            {
                DateTime testTime = args.GetTestDate();
                // An unset test time prints the date label followed by an empty value.
                string testTimeStr = (testTime == LwDataDate.DateTimeNotSet) ? "" : LWDate.DateTimeString(testTime);
                rowIdx = tbl.NewRow();
                tbl.Cell[rowIdx, 0].SetText(string.Format("{0} {1}", Txt.DATE_TIME_LABEL, testTimeStr));
            }

            string operatorStr = args.GetOperator();
            // The operator row is added only when an operator name is present.
            if (!string.IsNullOrEmpty(operatorStr))
            {
                rowIdx = tbl.NewRow();
                tbl.Cell[rowIdx, 0].SetText(string.Format("{0}: {1}", Txt.OPERATOR, operatorStr));
            }

            // rowIdx is moved past the last row added, then passed by reference to
            // reportTesterInfo, which adds tester rows from that point.
            rowIdx++;
            //If more than 1 tester not being used show tester info, 
            //or all testers are being used and this test uses more than 1
            for (int endIdx = 1; endIdx <= 2; endIdx++)
            {
                // For each end (1 and 2), ShowTester decides whether tester info is listed, and
                // ShowModule decides whether the serial number is included.
                if (args.ShowTester(endIdx))
                {
                    bool showSerialNum = args.ShowModule(endIdx);
                    DataString.reportTesterInfo(ref tbl, ref rowIdx, args.Brief.MetaData, false, Indent, 0, TextOutputType, endIdx, showSerialNum);
                }
            }

            // Custom parameters with an empty value are skipped. A parameter without a prompt is
            // written as its value alone; otherwise it is written as "prompt: value".
            for (int i = 0; i < args.CustomParamCount; ++i)
            {

                string paramPrompt = args.GetCustomParamName(i);  
                string paramValue = args.GetCustomParamValue(i);  
                if (!string.IsNullOrEmpty(paramValue))
                {
                    rowIdx = tbl.NewRow();
                    if (!string.IsNullOrEmpty(paramPrompt))
                    {
                        tbl.Cell[rowIdx, 0].SetText(string.Format("{0}: {1}", paramPrompt, paramValue));
                    }
                    else
                    {
                        tbl.Cell[rowIdx, 0].SetText(paramValue);
                    }
                }
            }

            // Manual entry adds an empty row, then a row with an asterisked note.
            if (args.ManualEntry)
            {
                rowIdx = tbl.NewRow();
                rowIdx = tbl.NewRow();
                tbl.Cell[rowIdx, 0].SetText(string.Format("* {0}", Txt.MANUAL_ENTRY));
            }

            return tbl;
        }

        //This is The Header Used When Printing Actual Fiber Optic Tests
        private Boolean FiberTestHdrTop(TesterInterfaceBase.TestBrief testBrief, Boolean showLimit, ref ReportGenerator.RptGenResult rptGenResult)
        {
            // Adds the title strip, then a detail strip holding limit, date, operator and tester
            // info in a three-column table. rptGenResult is set to OK first, so the value the
            // caller passed in is replaced. Returns false when the title or detail strip cannot be
            // finished. A null brief records PartFailed and returns true.
            using (Log.StartContext("Generating Fiber test header above test detail"))
            {
                rptGenResult = ReportGenerator.RptGenResult.OK;
                if (testBrief == null)
                {
                    Log.ErrMsg("Missing test brief");
                    rptGenResult = ReportGenerator.RptGenResult.PartFailed;
                    return true;
                }

                // The title is added with zero spacing to the next strip, so the detail strip
                // follows it directly.
                if (!AddTestTitle(testBrief, ref rptGenResult, 0.0f, ReportUnits.ReportPageUnits))
                {
                    return false;
                }

                Boolean ok = true;
                if (StartHorzStrip(ref rptGenResult))
                {
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                    {
                        return false;
                    }

                    tbl.DefaultTextFont = m_arialSmall;
                    if (!TextOutputType)
                    {
                        tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;
                    }
                    tbl.NewColumn();
                    tbl.NewColumn();
                    // Columns 1 and 2 start 0.5 inch to the right, and column 1 is at most 2.6
                    // inches wide.
                    tbl.Column[1].SetLeftMargin(0.5f, ReportUnits.Inches);
                    tbl.Column[1].SetColWidthRange(0.0f, 2.6f, ReportUnits.Inches);
                    tbl.NewColumn();
                    tbl.Column[2].SetLeftMargin(0.5f, ReportUnits.Inches);

                    Int32 colIdx = 0;
                    Int32 rowIdx = 0; 
                    TesterInterfaceBase.TestMetaData  metaData = testBrief.MetaData; 
                    // setValueInCell moves colIdx forward, so the limit name and the limit version
                    // sit side by side on row 0. colIdx is then reset for the next row. A missing
                    // name or version is written as an empty string.
                    if (showLimit)
                    {
                        string limitName = (metaData != null && metaData.LimitName != null) ? metaData.LimitName : "";
                        DataString.setValueInCell(ref tbl, ref colIdx, rowIdx, Txt.TEST_LIMIT, limitName, labelSeparator: ":");
                        string limitVersion = (metaData != null && metaData.LimitVersion != null) ? metaData.LimitVersion : "";
                        DataString.setValueInCell(ref tbl, ref colIdx, rowIdx, Txt.TEST_LIMIT_VER, limitVersion);
                        rowIdx++;
                        colIdx = 0; 
                    }

                    DateTime testTime = testBrief.TestTime;
                    string testTimeStr = (testTime == LwDataDate.DateTimeNotSet) ? "" : LWDate.DateTimeString(testTime);
                    // The date goes on row 1 when limits are shown and on row 0 otherwise. An
                    // unset time is written as an empty string.
                    DataString.setValueInCell(ref tbl, ref colIdx, rowIdx, Txt.DATE_TIME_LABEL, testTimeStr);

                    // The operator gets its own row only when metadata exists.
                    if (metaData != null)
                    {
                        colIdx = 0;
                        rowIdx++;
                        DataString.setOptionalInCell(ref tbl, ref colIdx, rowIdx, Txt.OPERATOR, metaData.OperatorName);
                    }

                    // Tester info is requested for both ends, 1 and 2.
                    for (int testerIndex = 1; testerIndex <= 2; ++testerIndex)
                    {
                        DataString.reportTesterInfo(ref tbl, ref colIdx, metaData, false, Indent, 0, true, testerIndex);
                    }

 
                    ok = FinishTopHorzStrip(false, ref rptGenResult);
                    if (!ok)
                    {
                        // Only the detail strip is removed here; the title strip finished earlier
                        // by AddTestTitle stays on the page.
                        m_page.RemoveLastStrip();
                    }
                }

                return ok;
            }
        }

        /// <summary>
        /// Writes the test header and a bordered table that compares End1, End2 and
        /// bidirectional-average loss for the overall loss and for each event, for one or two
        /// wavelengths. Returns 1 when it finishes, or when data is missing (the section is skipped
        /// and marked PartFailed). Returns 0 when the header or table strip did not fit, so
        /// ReportBodyFiber retries the section.
        /// </summary>
        private Int32 AddOtdrBidirAvgTableGraphical(ref ReportGenerator.RptGenResult result)
        {
            TesterInterfaceBase.IOtdrResult otdrResult = m_testRec as TesterInterfaceBase.IOtdrResult;
            if (otdrResult == null)
            {
                Log.ErrMsg("expected otdr result is missing");
                result = ReportGenerator.RptGenResult.PartFailed;
                return 1;
            }
            TesterInterfaceBase.OtdrBidirAvgTest avgTable = otdrResult.GetOtdrBidirAvgTable();
            if (avgTable == null)
            {
                Log.ErrMsg("can not retrieve OTDR bidir avg test from TestRecord"); 
                result = ReportGenerator.RptGenResult.PartFailed;
                return 1;
            }

            TesterInterfaceBase.ResultBrief brief = m_testRec.GetBrief();
            // A missing brief or a missing OtdrBidirAvg entry both give a null header.
            TesterInterfaceBase.TestBrief testHeader = (brief != null) ? brief[TesterInterfaceBase.TestID.OtdrBidirAvg] : null;
            if (testHeader == null)
            {
                Log.ErrMsg("missing otdr brief...can not generate test header");
                result = ReportGenerator.RptGenResult.PartFailed;
                return 1;
            }

            // Limits are not shown in this header. A false result returns 0 and leaves the section
            // queued.
            if (!FiberTestHdrTop(testHeader, false, ref result))
            {
                return 0;
            }


            Boolean ok = true;
            ReportGenerator.RptGenResult subTestResults = ReportGenerator.RptGenResult.OK;
            // The table strip has its own result variable, which is merged into result only at the
            // end.
            if (StartHorzStrip(0.1f, ReportUnits.Inches, ref subTestResults))
            {
                Int32 wavelengthCount = avgTable.GetWavelengthCount();

                ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (tbl == null)
                {
                    return 0;
                }
                tbl.DefaultBorders(m_borderPen, true, true, true);
                tbl.DefaultTextFont = m_arialSmall;
                tbl.DefaultCellMargins(0.05f, 0.0f, ReportUnits.Inches);

                // First column is data labels
                Int32 col = tbl.NewColumn(1.0f, ReportUnits.Inches);
                // Column 0 holds the labels and is 1.0 inch wide. Each wavelength then gets five
                // right-aligned columns: End1, End2, Avg, Limit and Status, at 0.46 inch each with
                // 0.56 inch for Status. So there are 11 columns for two wavelengths and 6
                // otherwise.
                Int32 endCol = tbl.NewColumn(0.46f, ReportUnits.Inches);
                tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                endCol = tbl.NewColumn(0.46f, ReportUnits.Inches);
                tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                endCol = tbl.NewColumn(0.46f, ReportUnits.Inches);
                tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                endCol = tbl.NewColumn(0.46f, ReportUnits.Inches);
                tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                endCol = tbl.NewColumn(0.56f, ReportUnits.Inches);
                tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                if (wavelengthCount == 2)
                {
                    endCol = tbl.NewColumn(0.46f, ReportUnits.Inches);
                    tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    endCol = tbl.NewColumn(0.46f, ReportUnits.Inches);
                    tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    endCol = tbl.NewColumn(0.46f, ReportUnits.Inches);
                    tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    endCol = tbl.NewColumn(0.46f, ReportUnits.Inches);
                    tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    endCol = tbl.NewColumn(0.56f, ReportUnits.Inches);
                    tbl.Column[endCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                }

                Int32 rowIdx = tbl.NewRow();
                // In the first row, cells 1 to 5 are merged and centered to hold the first
                // wavelength. "(n=...)" with four decimals is appended only when the index of
                // refraction is above zero.
                tbl.Row[rowIdx].MergeCells(1, 5);
                tbl.Cell[rowIdx, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                String wavelengthText = DataString.Text(avgTable.GetWavelength(0), 0, TesterInterfaceBase.MeasUnits.Nm);
                Single nOfR = avgTable.GetIndexOfRefraction(0);
                String nOfRText = nOfR > 0.0f ? DataString.Text(nOfR, 4) : "";
                if (!string.IsNullOrEmpty(nOfRText))
                {
                    tbl.Cell[rowIdx, 1].SetText(string.Format("{0} (n={1})", wavelengthText, nOfRText));
                }
                else
                {
                    tbl.Cell[rowIdx, 1].SetText(wavelengthText);
                }
                if (wavelengthCount == 2)
                {
                    // Cells 6 to 10 hold the second wavelength label in the same way.
                    tbl.Row[rowIdx].MergeCells(6, 5);
                    tbl.Cell[rowIdx, 6].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                    String wavelengthText2 = DataString.Text(avgTable.GetWavelength(1), 0, TesterInterfaceBase.MeasUnits.Nm);
                    Single nOfR2 = avgTable.GetIndexOfRefraction(1);
                    String nOfRText2 = nOfR2 > 0.0f ? DataString.Text(nOfR2, 4) : "";
                    if (!string.IsNullOrEmpty(nOfRText2))
                    {
                        tbl.Cell[rowIdx, 6].SetText(string.Format("{0} (n={1})", wavelengthText2, nOfRText2));
                    }
                    else
                    {
                        tbl.Cell[rowIdx, 6].SetText(wavelengthText2);
                    }
                }

                rowIdx = tbl.NewRow();
                tbl.Cell[rowIdx, 0].SetText(Txt.NAME);
                tbl.Cell[rowIdx, 1].SetText(Txt.END1);
                tbl.Cell[rowIdx, 2].SetText(Txt.END2);
                tbl.Cell[rowIdx, 3].SetText(Txt.AVG);
                tbl.Cell[rowIdx, 4].SetText(Txt.LIMIT_PNT);
                tbl.Cell[rowIdx, 5].SetText(Txt.STATUS);
                if (wavelengthCount == 2)
                {
                    tbl.Cell[rowIdx, 6].SetText(Txt.END1);
                    tbl.Cell[rowIdx, 7].SetText(Txt.END2);
                    tbl.Cell[rowIdx, 8].SetText(Txt.AVG);
                    tbl.Cell[rowIdx, 9].SetText(Txt.LIMIT_PNT);
                    tbl.Cell[rowIdx, 10].SetText(Txt.STATUS);
                }

                rowIdx = tbl.NewRow();
                tbl.Cell[rowIdx, 0].SetText(Txt.LOSS_OVERALL + " (" + EnumString.Text(TesterInterfaceBase.MeasUnits.Db) + ")");

                for(int wavelengthIdx = 0; wavelengthIdx < wavelengthCount; ++wavelengthIdx)
                {
                    // Limit and status come only from the average measurement, and a failing
                    // status is drawn in red. A null measurement leaves its cells empty.
                    int wavelengthOffset = (wavelengthIdx == 0) ? 1 : 6;  // wavelength 1 data starts in col 1, 2nd wavelength data col 6

                    TesterInterfaceBase.SingleMeasurement end1LossMeas = avgTable.GetOverallLossEnd1(wavelengthIdx);
                    TesterInterfaceBase.SingleMeasurement end2LossMeas = avgTable.GetOverallLossEnd2(wavelengthIdx);
                    TesterInterfaceBase.SingleMeasurement avgLossMeas = avgTable.GetOverallLossAvg(wavelengthIdx);

                    if (end1LossMeas != null)
                    {
                        tbl.Cell[rowIdx, wavelengthOffset].SetText(DataString.Text(end1LossMeas.Measured, false));
                    }

                    if (end2LossMeas != null)
                    {
                        tbl.Cell[rowIdx, wavelengthOffset + 1].SetText(DataString.Text(end2LossMeas.Measured, false));
                    }

                    if (avgLossMeas != null)
                    {
                        tbl.Cell[rowIdx, wavelengthOffset + 2].SetText(DataString.Text(avgLossMeas.Measured, false));
                        tbl.Cell[rowIdx, wavelengthOffset + 3].SetText(DataString.Text(avgLossMeas.Limit, false));
                        if (TesterInterfaceBase.EnumMapper.IsFailing(avgLossMeas.Status))
                        {
                            tbl.Cell[rowIdx, wavelengthOffset + 4].OverrideDefaultTextBrush(m_redBrush);
                        }
                        tbl.Cell[rowIdx, wavelengthOffset + 4].SetText(EnumString.Text(avgLossMeas.Status));
                    }
                }

                // Skip a row
                rowIdx = tbl.NewRow();

                // EVENT LOSS section

                rowIdx = tbl.NewRow();
                tbl.Cell[rowIdx, 0].SetText(Txt.EVENT_LOSS + " " + EnumString.Text(TesterInterfaceBase.MeasUnits.Db));

                // One flag per wavelength. It is set when the event just written is followed, at
                // the next lower index, by a patch-cord event; the next row then shares that row's
                // average, limit and status instead of writing its own.
                Boolean[] patchCordEventResults = new Boolean[2];

                Int32 listIdx = avgTable.EventCount;
                for (int eventIndex = 0; eventIndex < avgTable.EventCount; eventIndex++)
                {
                    // Events are printed from last to first: with EventCount 4, actualIndex runs
                    // 3, 2, 1, 0. An event without a location gets no row.
                    int actualIndex = (listIdx - 1 - eventIndex);
                    TesterInterfaceBase.MeasParam locationParam = avgTable.GetEventLocation(actualIndex);
                    if (locationParam == null)
                    {
                        continue;
                    }
                    rowIdx = tbl.NewRow();
                    tbl.Cell[rowIdx, 0].SetText(String.Format("   {0}", DataString.Text(UnitMgr.LengthParam(locationParam), true)));

                    for(Int32 wavelengthIdx = 0; wavelengthIdx < wavelengthCount; ++wavelengthIdx)
                    {
                        Int32 wavelengthOffset = (wavelengthIdx == 0) ? 1 : 6;

                        TesterInterfaceBase.SingleMeasurement end1Loss = avgTable.GetEnd1LossMsmt(actualIndex, wavelengthIdx);
                        TesterInterfaceBase.SingleMeasurement end2Loss = avgTable.GetEnd2LossMsmt(actualIndex, wavelengthIdx);
                        TesterInterfaceBase.SingleMeasurement avgLoss = avgTable.GetBidirAvgLossMsmt(actualIndex, wavelengthIdx);

                        if (end1Loss != null)
                        {
                            tbl.Cell[rowIdx, wavelengthOffset].SetText(DataString.Text(end1Loss.Measured, false));
                        }
                        if (end2Loss != null)
                        {
                            tbl.Cell[rowIdx, wavelengthOffset + 1].SetText(DataString.Text(end2Loss.Measured, false));
                        }
                        if (avgLoss != null)
                        {
                            if (!patchCordEventResults[wavelengthIdx])
                            {
                                tbl.Cell[rowIdx, wavelengthOffset + 2].SetText(DataString.Text(avgLoss.Measured, false));
                                tbl.Cell[rowIdx, wavelengthOffset + 3].SetText(DataString.Text(avgLoss.Limit, false));
                                if (TesterInterfaceBase.EnumMapper.IsFailing(avgLoss.Status))
                                {
                                    tbl.Cell[rowIdx, wavelengthOffset + 4].OverrideDefaultTextBrush(m_redBrush);
                                }
                                tbl.Cell[rowIdx, wavelengthOffset + 4].SetText(EnumString.Text(avgLoss.Status));
                                // After writing the average, the code checks whether the event at
                                // the next lower index is a patch-cord event for this wavelength.
                                patchCordEventResults[wavelengthIdx] = 
                                    avgTable.IsPatchCordEvent((actualIndex - 1), wavelengthIdx);
                            }
                            else
                            {
                                // The Avg, Limit and Status cells of the previous row are merged
                                // down over two rows, so the pair shows one result. The flag is
                                // then cleared so the row after writes its own values. For
                                // example, if event 2 is a patch-cord event, the row for event 3
                                // writes the values and the row for event 2 merges into them.
                                tbl.MergeCellsVertically(wavelengthOffset + 2, rowIdx - 1, 2);
                                tbl.MergeCellsVertically(wavelengthOffset + 3, rowIdx - 1, 2);
                                tbl.MergeCellsVertically(wavelengthOffset + 4, rowIdx - 1, 2);
                                patchCordEventResults[wavelengthIdx] = false;
                            }

                        }
                    }
                }

                // Text is fitted to the fixed column widths before the strip is closed.
                tbl.AutoTextFit();

                ok = FinishTopHorzStrip(false, ref subTestResults);
                if (!ok)
                {
                    m_page.RemoveLastStrip();
                }
            }

            // The table strip's status is combined with the status from the header call.
            result = result.Update(subTestResults);

            // Returning 0 keeps the section queued; returning 1 lets it be dequeued.
            if (!ok)
            {
                return 0;
            }

            return 1;
        }


        /// <summary>
        /// Writes the header and the plots of a real-time OTDR trace for one end. Returns 1 after
        /// success, or when data is missing (marked PartFailed). Returns 0 when the header or the
        /// plot strip did not fit, so the section is retried.
        /// </summary>
        private Int32 AddRealTimeTraceGraphical(TesterInterfaceBase.FiberEnd end, ref ReportGenerator.RptGenResult result)
        {
            using (Log.StartContext("Generating Real Time OTDR Section"))
            {
                Log.AddContextDetail(((end == TesterInterfaceBase.FiberEnd.End1) ? "End1" : "End2"), "End");

                TesterInterfaceBase.IOtdrResult otdrResult = m_testRec as TesterInterfaceBase.IOtdrResult;
                if (otdrResult == null)
                {
                    Log.ErrMsg("expected rtt result is missing");
                    result = ReportGenerator.RptGenResult.PartFailed; 
                    return 1;
                }

                // Real Time Trace*** 
                TesterInterfaceBase.OtdrTest rttTest = null;
                Boolean otherEndTest = false;
                rttTest = otdrResult.GetRealTimeOtdrTest(end); 
                // When End1 is printed and an End2 trace also exists, the plot strip is spaced 0.1
                // inch instead of 0.3 inch.
                if (end == TesterInterfaceBase.FiberEnd.End1)
                {
                    if (otdrResult.HasRealTimeOtdrTest(TesterInterfaceBase.FiberEnd.End2))
                    {
                        otherEndTest = true;
                    }
                }

                if (rttTest == null)
                {
                    Log.ErrMsg("rtt test object is missing");
                    result = ReportGenerator.RptGenResult.PartFailed;
                    return 1;
                }
                TesterInterfaceBase.TestBrief testHeader = rttTest.Brief;
                if (testHeader == null)
                {
                    Log.ErrMsg("missing rtt brief...can not generate test header");
                    result = ReportGenerator.RptGenResult.PartFailed;
                    return 1;
                }

                // Print Test Title
                if (!FiberTestHdrTop(testHeader, false, ref result))
                {
                    return 0;
                }


                // Show Plots Section
                ReportGenerator.RptGenResult subTestResults = ReportGenerator.RptGenResult.OK;
                Boolean ok = true;
                if (StartHorzStrip(otherEndTest ? 0.1f : 0.3f, ReportUnits.Inches, ref subTestResults))
                {
                    // The plot data for this end is laid out horizontally inside the strip that
                    // was just started.
                    TesterInterfaceBase.OtdrPlotData otdrPlots = otdrResult.GetRealTimeOtdrPlotData(end);
                    OtdrPlotsHorizontal(otdrPlots);
                    ok = FinishTopHorzStrip(false, ref subTestResults);
                    if (!ok)
                    {
                        // Two strips are taken off the page here, whereas the bidirectional table
                        // writer removes one. Then 0 is returned so the section is retried.
                        m_page.RemoveLastStrip();
                        m_page.RemoveLastStrip();
                    }
                }
                // The plot strip's status is merged into the status from the header call.
                result = result.Update(subTestResults);

                return (ok ? 1 : 0);
            }
        }
    }
}
