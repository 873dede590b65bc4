/*
 * Lays out copper and coax autotest results on the current report page as tables and plots.
 * ReportBodyMiniNew builds a compact summary table. On most platforms it drains the queued copper
 * sections and adds one row for each test that has a worst-case measurement. LinkIQ and LinkIQ Duo
 * results get a table with the same five headings, filled by MiniReportLinkIq from the tester's
 * summary items. CoaxMediaTests writes the coax scalar table in a vertical strip and, in graphical
 * mode, adds TDR and insertion loss plots in horizontal strips of their own. The methods that
 * place tables straight on m_page open a strip first and return the result of the matching Finish
 * call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TesterInterfaceBase;
using TextLib;
using ZedGraph;

namespace LinkWare
    {
    /// <summary>
    /// Generates report based on test autotest result record
    /// </summary>
    public partial class RepGenAutotest : ReportGenerator
        {
        /// <summary>
        /// Generates the mini report body for the autotest result
        /// </summary>
        /// <param name="resultPlatform">platform the result was measured on</param>
        /// <returns>result indicating success of failure</returns>
        private ReportGenerator.RptGenResult ReportBodyMiniNew(ResultPlatform resultPlatform)
            {
            // The logging context spans the whole generation and is disposed on every return path,
            // including the early Aborted and PartFailed returns below.
            using (var ctx = Log.StartContext(@"Generating copper mini report"))

                {
                ReportGenerator.RptGenResult rslt = ReportGenerator.RptGenResult.OK;
                // StartHorzStrip reports through the ref parameter; when it refuses, whatever it
                // stored in rslt is returned unchanged and nothing is drawn.
                if (!StartHorzStrip(ref rslt))
                    return rslt;

                //= Autotest's Copper Mini Report      
                if (resultPlatform != ResultPlatform.LinkIQ && resultPlatform != ResultPlatform.LinkIQDuo)
                {
                    // Non-LinkIQ layout uses five fixed columns totalling 5.15 inches (1.85 + 0.9
                    // + 0.8 + 1.0 + 0.6). Value and margin are right aligned so the digits line
                    // up.
                    ReportTable tbl;
                    tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    // A null table means the page could not take another element, so generation
                    // stops with Aborted instead of writing into nothing.
                    if (tbl == null)
                        return ReportGenerator.RptGenResult.Aborted;
                    int colTest = tbl.NewColumn(1.85f, ReportUnits.Inches);
                    int colStatus = tbl.NewColumn(0.9f, ReportUnits.Inches);
                    int colPair = tbl.NewColumn(0.8f, ReportUnits.Inches);
                    int colValue = tbl.NewColumn(1.0f, ReportUnits.Inches);
                    tbl.Column[colValue].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    int colMargin = tbl.NewColumn(0.6f, ReportUnits.Inches);
                    tbl.Column[colMargin].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    int row = tbl.NewRow();
                    // The header row is the only row given a border line from m_borderPen, which
                    // sets the headings apart from the data rows added later.
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);
                    tbl.Cell[row, colTest].SetText(TextLib.Txt.TYPE);
                    tbl.Cell[row, colStatus].SetText(TextLib.Txt.STATUS);
                    tbl.Cell[row, colPair].SetText(TextLib.Txt.MPAIR);
                    tbl.Cell[row, colValue].SetText(TextLib.Txt.VALUE);
                    tbl.Cell[row, colMargin].SetText(TextLib.Txt.MARGIN_PNT);

                    // Every data row below is looked up in this brief, so without one the table
                    // holds only its header and the method reports PartFailed.
                    ResultBrief brief = m_testRec.GetBrief();
                    if (brief == null)
                    {
                        Log.ErrMsg(@"missing result brief");
                        return ReportGenerator.RptGenResult.PartFailed;
                    }

                    // Dequeue consumes m_sections, so each queued section is rendered once, in
                    // queue order, and the queue is empty afterwards. Values that match no case
                    // below are dropped without output.
                    while (m_sections.Count > 0)
                    {
                        CopperSections section = (CopperSections)m_sections.Dequeue();
                        switch (section)
                        {
                            case (CopperSections.MediaTwistedPairTests):
                            // Twisted pair and coax sections share this code; the coax flag only
                            // suppresses the wire map row, while the pair column text depends on
                            // m_testRec.IsCoax().
                            case (CopperSections.MediaCoaxTests):
                                {
                                    // Front end tests
                                    bool coaxTests = (section == CopperSections.MediaCoaxTests);
                                    var frontend = brief[TestID.WireMap];
                                    // The wire map row shows only a status, in red when it is
                                    // failing or a warning, and is followed by an empty spacer
                                    // row.
                                    if (frontend != null && !coaxTests)
                                        {
                                        row = tbl.NewRow();
                                        tbl.Cell[row, colTest].SetText(TextLib.Txt.WIRE_CHOICE_PNT);

                                        ResultStatus rsltFrontend = frontend.GetTestStatus();
                                        if (EnumMapper.IsFailingOrWarning(rsltFrontend))
                                            tbl.Cell[row, colStatus].OverrideDefaultTextBrush(m_redBrush);
                                        tbl.Cell[row, colStatus].SetText(EnumString.Text(rsltFrontend));
                                        tbl.NewRow();
                                        }

                                    // added records whether the previous pass wrote a row, so a
                                    // blank separator goes in before the next pass. Example: 3
                                    // scalar rows, no TDR measurement, 2 frequency rows gives one
                                    // blank row before the TDR pass and none before the frequency
                                    // pass, because the TDR pass resets the flag without adding a
                                    // row.
                                    bool added = false;
                                    // Scalar tests - including LengthDiff but no FrontEnd, Resistance or Tdr
                                    for (int sweepType = 0; sweepType < 3; sweepType++)
                                    {
                                        List<TestID> tstLst = null;
                                        // The three passes always run in the same order, which
                                        // fixes the row order: scalar tests, then the TDR entry,
                                        // then frequency tests.
                                        switch (sweepType)
                                        {
                                            case (0):                   // scalar tests (no FrontEnd)
                                                tstLst = TestRecord.GetScalarTests();
                                                break;
                                            case (1):                   // Unbalanced P2P resistance
                                                tstLst = new List<TestID>();
                                                tstLst.Add(TestID.Tdr);
                                                break;
                                            case (2):                   // frequency tests
                                                tstLst = TestRecord.GetFrequencyTests();
                                                break;
                                        }

                                        // sweepType 0: scalar tests to be displayed under wire choice
                                        // sweepType 1: unbalanced p2p tests
                                        // sweepType 2: frequency tests to be displayed under noise
                                        if (tstLst != null && tstLst.Count > 0)
                                        {
                                            // Only the second pass is treated as unbalanced; for
                                            // it the margin is never read and a status is always
                                            // shown (see calc below).
                                            bool unbalP2P = (sweepType == 1);

                                            if (added)
                                                {
                                                    added = false;
                                                    tbl.NewRow();
                                                }

                                            // display the unbalanced as a simple scalar tests not
                                            // as frequency dependent tests (even though the limits are)
                                            ICopperResult cu = m_testRec.GetCopperInterface();
                                            foreach (TestID testId in tstLst)
                                                {
                                                    var testBrief = brief[testId];
                                                    // if there is any measurement data then include the test in the report
                                                    SingleMeasurement meas = testBrief?.GetWorstMeasurement();

                                                    if (meas != null)
                                                    {
                                                        added = true;
                                                        row = tbl.NewRow();

                                                        // check the test type and get appropriate unit string
                                                        bool isDistanceTest = (testId == TestID.LengthCopper);

                                                        string testNm = EnumString.Text(testId);
                                                        if (testId == TestID.UnbalP2PRes)
                                                            testNm = TextLib.Txt.UNBALANCED_P2P_RES_SHORT;
                                                        string unitStr = isDistanceTest ? UnitMgr.LengthUnitsString() : EnumString.Text(meas.Units);

                                                        // The label cell reads as "name (unit)", with the
                                                        // unit taken from UnitMgr for length and from the
                                                        // measurement's own units otherwise.
                                                        tbl.Cell[row, colTest].SetText($@"{testNm} ({unitStr})");

                                                        // indicate what pair the result was for
                                                        string pair = "";
                                                        // The pair text depends on the record being coax,
                                                        // not on which section is being rendered.
                                                        if (m_testRec.IsCoax())
                                                            {
                                                            pair = "coax";
                                                            }
                                                        else
                                                            {
                                                            // Labels from the copper interface are preferred;
                                                            // when the interface or its labels are missing,
                                                            // TwistedPairLabels built from the test id are used.
                                                            TwistedPairLabels pairLabels = (cu != null) ? cu.GetPairLabels(testId) : null;
                                                            if (pairLabels == null)
                                                                pairLabels = new TwistedPairLabels(testId);
                                                            // meas.Pair selects the label of the pair that
                                                            // produced the worst measurement.
                                                            string mpairStr = pairLabels[meas.Pair];
                                                            pair = $@"{TextLib.Txt.PAIR_PNT} {mpairStr}";
                                                            }
                                                        tbl.Cell[row, colPair].SetText(pair);

                                                        // Output the measured value
                                                        bool ovr = false;
                                                        bool invalid = false;
                                                        // When the measured value is null the value cell
                                                        // stays empty and both ovr and invalid stay false,
                                                        // so the margin is still read below.
                                                        MeasParam measValue = isDistanceTest ? UnitMgr.LengthParam(meas.Measured) : meas.Measured;
                                                        if (measValue != null)
                                                        {
                                                            // OverRange shows as OVR, while the OverRange qualifier
                                                            // prints the value normally but suppresses the
                                                            // margin below.
                                                            if (measValue.Qualify == MeasParam.ValueQualify.OverRange)
                                                                tbl.Cell[row, colValue].SetText("OVR");
                                                            else
                                                                tbl.Cell[row, colValue].SetText(DataString.Text(measValue));

                                                            // These flags are set from the value already
                                                            // converted for length tests, and they drive both
                                                            // the margin suppression and the status rule below.
                                                            ovr = (measValue.Qualify == MeasParam.ValueQualify.OverRange);
                                                            invalid = (measValue.Qualify == MeasParam.ValueQualify.Invalid);
                                                        }

                                                        // Output the margin
                                                        bool calc = false;
                                                        MeasParam margin = null;
                                                        // The margin is read only for ordinary measurements;
                                                        // unbalanced, over-range or invalid rows leave the
                                                        // margin cell empty.
                                                        if (!unbalP2P && !ovr && !invalid)
                                                        {
                                                            // Get the margin and convert units if necessary
                                                            margin = meas.Margin;
                                                        }
                                                        else
                                                        {
                                                            // Taking this branch always forces a status cell,
                                                            // even though no margin is printed.
                                                            calc = true;
                                                        }

                                                        // if we have a margin then add it to the report
                                                        if (margin != null)
                                                        {
                                                            // The length margin is converted like the measured
                                                            // value, so both columns use the same units.
                                                            if (isDistanceTest)
                                                            {
                                                                margin = UnitMgr.LengthParam(margin);
                                                            }

                                                            // An over-range margin prints as not applicable
                                                            // instead of a number.
                                                            if (margin.Qualify == MeasParam.ValueQualify.OverRange)
                                                            {
                                                                tbl.Cell[row, colMargin].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                                                            }
                                                            else
                                                            {
                                                                tbl.Cell[row, colMargin].SetText(DataString.Text(margin));
                                                            }

                                                            // Any printed margin makes the row eligible for a
                                                            // real status.
                                                            calc = true;
                                                        }
                                                        else if (ovr || invalid)
                                                        {
                                                            calc = true;
                                                        }

                                                        // Output the status
                                                        // (and overrides for special cases were the pass/fail is not appropriate)
                                                        ResultStatus status = testBrief.GetTestStatus();
                                                        // Status is folded before display: FailAcceptable
                                                        // shows as Fail, while NotSet and PassAcceptable
                                                        // both become NotSet; other statuses pass through.
                                                        // Example: a PassAcceptable row with a margin
                                                        // therefore shows the NotSet text rather than a
                                                        // pass.
                                                        if (status == ResultStatus.FailAcceptable)
                                                        {
                                                            status = ResultStatus.Fail;
                                                        }
                                                        // everything else is treated is a non-result (or not applicable)
                                                        else if (status == ResultStatus.NotSet || status == ResultStatus.PassAcceptable)
                                                        {
                                                            status = ResultStatus.NotSet;
                                                        }

                                                        // only report status on frequency margin renderings
                                                        if (calc == true && status != ResultStatus.Info)
                                                        {
                                                            // Failing or warning statuses are drawn in red; the
                                                            // brush is set before the text, the same order the
                                                            // wire map row uses.
                                                            if (EnumMapper.IsFailingOrWarning(status))
                                                                tbl.Cell[row, colStatus].OverrideDefaultTextBrush(m_redBrush);

                                                            tbl.Cell[row, colStatus].SetText(EnumString.Text(status));
                                                        }
                                                        else
                                                        {
                                                            // Rows with an ordinary value but no margin (calc
                                                            // false), or with an Info status, show not
                                                            // applicable in the status column.
                                                            tbl.Cell[row, colStatus].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                                                        }
                                                    } // Test brief has worst measure
                                                }
                                        }
                                    }
                                }
                                break;
                            // The network section adds one fixed row whose status is always not
                            // applicable.
                            case (CopperSections.NetworkTest):
                                // Net Tests
                                row = tbl.NewRow();
                                tbl.Cell[row, colTest].SetText(TextLib.Txt.NET_TESTS);
                                tbl.Cell[row, colStatus].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                                break;
                        }
                    }
                }
                else
                {
                    // LinkIQ layout: five equal 1.4 inch columns (7 inches in all), left aligned,
                    // each with a 0.2 inch right margin and the small Arial font.
                    ReportTable tbl;
                    tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return ReportGenerator.RptGenResult.Aborted;
                    // The small font is set both as the table default and on each column below,
                    // and the cell margins and vertical centring apply to every cell.
                    tbl.DefaultTextFont = m_arialSmall;
                    tbl.DefaultCellMargins(0.05f, 0.025f, ReportUnits.Inches);
                    tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Center;

                    int colTest = tbl.NewColumn(1.4f, ReportUnits.Inches);
                    tbl.Column[colTest].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                    tbl.Column[colTest].SetRightMargin(0.2f, ReportUnits.Inches);
                    tbl.Column[colTest].DefaultTextFont = m_arialSmall;
                                        
                    int colStatus = tbl.NewColumn(1.4f, ReportUnits.Inches);
                    tbl.Column[colStatus].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                    tbl.Column[colStatus].SetRightMargin(0.2f, ReportUnits.Inches);
                    tbl.Column[colStatus].DefaultTextFont = m_arialSmall;

                    int colPair = tbl.NewColumn(1.4f, ReportUnits.Inches);
                    tbl.Column[colPair].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                    tbl.Column[colPair].SetRightMargin(0.2f, ReportUnits.Inches);
                    tbl.Column[colPair].DefaultTextFont = m_arialSmall;

                    int colValue = tbl.NewColumn(1.4f, ReportUnits.Inches);
                    tbl.Column[colValue].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                    tbl.Column[colValue].SetRightMargin(0.2f, ReportUnits.Inches);
                    tbl.Column[colValue].DefaultTextFont = m_arialSmall;

                    int colMargin = tbl.NewColumn(1.4f, ReportUnits.Inches);
                    tbl.Column[colMargin].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                    tbl.Column[colMargin].SetRightMargin(0.2f, ReportUnits.Inches);
                    tbl.Column[colMargin].DefaultTextFont = m_arialSmall;

                    int row = tbl.NewRow();
                    // The header matches the other branch, so both platforms show the same five
                    // headings.
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);
                    tbl.Cell[row, colTest].SetText(TextLib.Txt.TYPE);
                    tbl.Cell[row, colStatus].SetText(TextLib.Txt.STATUS);
                    tbl.Cell[row, colPair].SetText(TextLib.Txt.MPAIR);
                    tbl.Cell[row, colValue].SetText(TextLib.Txt.VALUE);
                    tbl.Cell[row, colMargin].SetText(TextLib.Txt.MARGIN_PNT);

                    // MiniReportLinkIq always returns OK, so only FinishTopHorzStrip decides the
                    // result of this branch.
                    MiniReportLinkIq(tbl);
                }
                
                //= Finish the content layout

                rslt = FinishTopHorzStrip(true);
                // Both branches reach this point and close the strip opened at the start; the
                // early returns above skip this call.
                return rslt;
                }
            }
        /// <summary>
        /// Adds LinkIQ rows to a table whose columns 0 to 4 are Type, Status, Pair, Value and
        /// Margin, in the order ReportBodyMiniNew created them. Each brief entry can add rows from
        /// three sources: the cable test's summary items, a switch/PoE test and a telco/passive PoE
        /// test. New rows are written through the shared row field.
        /// </summary>
        public ReportGenerator.RptGenResult MiniReportLinkIq(ReportTable tbl)
        {
            // Nothing in this method sets rslt to anything else, so it always returns OK.
            ReportGenerator.RptGenResult rslt = ReportGenerator.RptGenResult.OK;
            // This walks every entry in the result brief. A record without a brief gets no rows.
            foreach (TestBrief result in m_testRec.GetBrief() ?? new ResultBrief())
            {
                // Each source is used only when its test object and its tester data list both
                // exist.
                if (result != null && result.cableTest != null && result.cableTest.lstTesterData != null)
                {
                    // The list is iterated through an array copy, so the loop walks a snapshot of
                    // the items.
                    foreach (var item in result.cableTest.lstTesterData.ToArray())
                    {
                        // Only summary items get rows, and their labels are compared
                        // case-insensitively against length, wire map and data rate; any other
                        // summary label leaves an empty row.
                        if (item.IsSummary)
                        {
                            row = tbl.NewRow();
                            if (item.Label.ToString().ToLower() == ("Length").ToLower())
                            {
                                // The unit shown beside the length heading follows
                                // MySettings.LengthFormat: the feet text when it equals FEET, the
                                // meter text otherwise.
                                string Lenth = (MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET) ? TextLib.Txt.ARROYO_FEET : TextLib.Txt.ARROYO_METER;

                                tbl.Cell[row, 0].SetText(TextLib.Txt.ARROYO_LENGTH + " (" + Lenth + ")");
                                tbl.Cell[row, 1].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                                // Each pair length drops its last two characters before parsing,
                                // so a value such as "12.50xx" parses as 12.50. An empty value or
                                // the end-not-found text becomes 0.
                                decimal PAIR12 = (!string.IsNullOrEmpty(result.cableTest.GetTesterInfomation("Pair12", true)) && result.cableTest.GetTesterInfomation("Pair12", true) != TextLib.Txt.ARROYO_END_NOT_FOUND) ? decimal.Parse(result.cableTest.GetTesterInfomation("Pair12", true).Remove(result.cableTest.GetTesterInfomation("Pair12", true).Length - 2, 2)) : 0;
                                decimal PAIR36 = (!string.IsNullOrEmpty(result.cableTest.GetTesterInfomation("Pair36", true)) && result.cableTest.GetTesterInfomation("Pair36", true) != TextLib.Txt.ARROYO_END_NOT_FOUND) ? decimal.Parse(result.cableTest.GetTesterInfomation("Pair36", true).Remove(result.cableTest.GetTesterInfomation("Pair36", true).Length - 2, 2)) : 0;
                                decimal PAIR45 = (!string.IsNullOrEmpty(result.cableTest.GetTesterInfomation("Pair45", true)) && result.cableTest.GetTesterInfomation("Pair45", true) != TextLib.Txt.ARROYO_END_NOT_FOUND) ? decimal.Parse(result.cableTest.GetTesterInfomation("Pair45", true).Remove(result.cableTest.GetTesterInfomation("Pair45", true).Length - 2, 2)) : 0;
                                decimal PAIR78 = (!string.IsNullOrEmpty(result.cableTest.GetTesterInfomation("Pair78", true)) && result.cableTest.GetTesterInfomation("Pair78", true) != TextLib.Txt.ARROYO_END_NOT_FOUND) ? decimal.Parse(result.cableTest.GetTesterInfomation("Pair78", true).Remove(result.cableTest.GetTesterInfomation("Pair78", true).Length - 2, 2)) : 0;
                                decimal[] ArryData = new decimal[] { };
                                int i = 0;
                                tbl.Cell[row, 2].SetText("");                              
                                int min_index = 0;
                                    // The metadata's test limit decides how many pairs are
                                    // compared below.
                                    RecordMetaData metaData = (m_testRec != null) ? m_testRec.GetMetaData() : null;

                                    // Limits whose name contains 10base or 100base use only pairs
                                    // 12 and 36; all other limits, or a missing metadata record,
                                    // compare all four pairs.
                                    if (metaData != null && (metaData.TestLimit.ToLower().Contains("10base") || metaData.TestLimit.ToLower().Contains("100base")))
                                    {
                                        ArryData = new decimal[] { PAIR12, PAIR36 };
                                    }
                                    else
                                    {
                                        ArryData = new decimal[] { PAIR12, PAIR36, PAIR45, PAIR78 };

                                    }
          
                                // The minimum search keeps the first index on ties, so {30, 25,
                                // 25, 40} selects index 1, pair 36. A pair that parsed as 0 beats
                                // any positive length.
                                decimal min = ArryData[0];
           
                                for (i = 0; i < ArryData.Length; i++)
                                {
                                    if (ArryData[i] < min)
                                    {
                                        min_index = i; // minimum index
                                        min = ArryData[i];
                                    }
                                    else if (min == ArryData[i])
                                    {
                                        tbl.Cell[row, 2].SetText(TextLib.Txt.ARROYO_PAIR12);
                                    }
                                }
                                // min_index is always between 0 and 3, so this switch always
                                // rewrites the pair cell, replacing any text written during the
                                // search above.
                                switch (min_index)
                                {
                                    case 0:
                                        tbl.Cell[row, 2].SetText(TextLib.Txt.ARROYO_PAIR12);
                                        break;
                                    case 1:
                                        tbl.Cell[row, 2].SetText(TextLib.Txt.ARROYO_PAIR36);
                                        break;
                                    case 2:
                                        tbl.Cell[row, 2].SetText(TextLib.Txt.ARROYO_PAIR45);
                                        break;
                                    case 3:
                                        tbl.Cell[row, 2].SetText(TextLib.Txt.ARROYO_PAIR78);
                                        break;
                                }
                               // The user's length and number formats are copied onto the cable
                               // test before its length is read on the next line.
                               result.cableTest.LengthFormat = MySettings.LengthFormat;
                               result.cableTest.NumberFormat = MySettings.NumberFormat;
                                // The value column receives the length reading passed through
                                // ToNumericOnly, while the unit appears in the heading.
                                tbl.Cell[row, 3].SetText(ToNumericOnly(result.cableTest.GetTesterInfomation(item.Label, true).ToString()));
                            }
                            else if (item.Label.ToString().ToLower() == "wire map")
                            {
                                // For wire map the status column carries the tester's result in
                                // upper case, and the pair and value columns stay empty.
                                tbl.Cell[row, 0].SetText(TextLib.Txt.ARROYO_WIREMAP);
                                tbl.Cell[row, 1].SetText(result.cableTest.GetTesterInfomation(item.Label, true).ToUpper());
                            }
                            else if (item.Label.ToString().ToLower() == "data rate")
                            {
                                // The data rate row puts the upper-cased result in the status
                                // column and the tester's rate entry in the value column.
                                tbl.Cell[row, 0].SetText(TextLib.Txt.ARROYO_DATARATES);
                                tbl.Cell[row, 1].SetText(result.cableTest.GetTesterInfomation(item.Label, true).ToUpper());
                                tbl.Cell[row, 3].SetText(result.cableTest.GetTesterInfomation(TextLib.Txt.ARROYO_RATE, true));
                            }
                        }
                    }
                }

                // Two fixed rows, switch and then PoE, are added with not applicable statuses
                // whenever this test has a data list, whatever the list contains.
                if (result != null && result.switchPoETest != null && result.switchPoETest.lstTesterData != null)
                {
                    result.switchPoETest.NumberFormat = MySettings.NumberFormat;
                    for (int i = 0; i <= 1; i++)
                    {
                        row = tbl.NewRow();
                        if (i == 0)
                        {
                            tbl.Cell[row, 0].SetText(TextLib.Txt.ARROYO_SWITCH);
                            tbl.Cell[row, 1].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                        }
                        else
                        {
                            tbl.Cell[row, 0].SetText(TextLib.Txt.ARROYO_POE);
                            tbl.Cell[row, 1].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                        }
                    }
                }

                // Each summary item of the telco/passive PoE test adds one row.
                if (result != null && result.telcoPassivePoeTest != null && result.telcoPassivePoeTest.lstTesterData != null)
                {
                    result.telcoPassivePoeTest.NumberFormat = MySettings.NumberFormat;
                    foreach (var item in result.telcoPassivePoeTest.lstTesterData.ToArray())
                    {
                        if (item.IsSummary)
                        {
                            row = tbl.NewRow();
                            // The first non-empty reading among Telco, Passive PoE and Unexpected
                            // Voltage names the row; if all are empty, the row is left blank.
                            if (!string.IsNullOrEmpty(result?.telcoPassivePoeTest?.GetTesterInfomation("Telco")))
                            {
                                tbl.Cell[row, 0].SetText(TextLib.Txt.ARROYO_TELCO_LABEL);
                                tbl.Cell[row, 1].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                            }
                            else if (!string.IsNullOrEmpty(result?.telcoPassivePoeTest?.GetTesterInfomation("Passive PoE")))
                            {
                                tbl.Cell[row, 0].SetText(TextLib.Txt.ARROYO_PASSIVE_POE);
                                tbl.Cell[row, 1].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                            }
                            else if (!string.IsNullOrEmpty(result?.telcoPassivePoeTest?.GetTesterInfomation("Unexpected Voltage")))
                            {
                                tbl.Cell[row, 0].SetText(TextLib.Txt.ARROYO_UNEXPECTED_VOLTAGE);
                                tbl.Cell[row, 1].SetText(TextLib.Txt.NOT_APPLICABLE_PNT);
                            }
                        }
                    }
                }
            }
            // The result is always OK; rows are only added to the caller's table.
            return rslt;
        }
        /// <summary>
        /// Standalone Coax Media Tests (Pic-2-Pic Scalar tests, Incremental Insertion Loss, and TDR)
        /// </summary>
        /// <param name="graphical">true if the report should include graphical plots</param>
        /// <returns>result indicating success of failure</returns>
        private ReportGenerator.RptGenResult CoaxMediaTests(bool graphical)
        {
            // The context detail below records whether the graphical or the text format was
            // requested.
            using (var ctx = Log.StartContext(@"Generating coax report "))
            {
                Log.AddContextDetail(graphical ? @"graphical" : @"text", @"Format");

                //= first get the Copper Handle
                ReportGenerator.RptGenResult rslt = ReportGenerator.RptGenResult.OK;
                // A missing brief skips the scalar table and marks the result PartFailed, but the
                // graphical plots below are still attempted.
                ResultBrief brief = m_testRec.GetBrief();
                if (brief != null)
                {
                  //= Media Coax Report Vertical StripStop
                  if (StartVertStrip(ref rslt))
                  {
                    // A null table returns Aborted at once, so neither the scalar rows nor the
                    // plots are produced.
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return ReportGenerator.RptGenResult.Aborted;
                    //// table specifications
                    if (graphical)
                        tbl.DefaultBorders(m_borderPen, true, false, false);
                    // The name column may size itself between 2.9 and 3.3 inches, with 0.1 inch
                    // margins on both sides.
                    int colNm = tbl.NewColumn();
                    tbl.Column[colNm].SetColWidthRange(2.9f, 3.3f, ReportUnits.Inches);
                    tbl.Column[colNm].SetLeftMargin(0.1f, ReportUnits.Inches);
                    tbl.Column[colNm].SetRightMargin(0.1f, ReportUnits.Inches);

                    // The value column ranges from 1.0 to 1.6 inches and is right aligned so
                    // numbers line up.
                    int colVal = tbl.NewColumn();
                    tbl.Column[colVal].SetColWidthRange(1.0f, 1.6f, ReportUnits.Inches);
                    tbl.Column[colVal].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                    // The margin column has a fixed width of 1.1 inches.
                    int colMargin = tbl.NewColumn(1.1f, ReportUnits.Inches);
                    tbl.Column[colMargin].SetLeftMargin(0.1f, ReportUnits.Inches);

                    //// Add test values
                    string testNm = "";

                    // First get the Peak Magnitude at impedance mismatch and anomaly
                    int row = -1;
                    // The anomaly row is nested, so it only appears under an impedance row, even
                    // when the anomaly result exists on its own.
                    TestBrief testBrief = brief[TestID.Impedance];
                    if (testBrief != null)
                    {
                        row = tbl.NewRow();
                        testNm = $@"{TextLib.Txt.IMP_CHOICE_PNT} ({TextLib.Txt.OHMS})";
                        // The final argument is true only for the two rows whose unit text comes
                        // from UnitMgr.LengthUnitsString, the anomaly and length rows.
                        AddScalarTestCoax(tbl, row, testBrief, testNm, false);

                        // Maybe output the mag at the anomaly
                        TestBrief tdrBrief = brief[TestID.ImpedanceAnomalyM];
                        if (tdrBrief != null)
                        {
                            row = tbl.NewRow();
                            testNm = $@"{TextLib.Txt.ANOMALY_AT_PNT} ({UnitMgr.LengthUnitsString()})";
                            AddScalarTestCoax(tbl, row, tdrBrief, testNm, true);
                        }
                    }

                    // If there is distance from the front end test then add its row
                    testBrief = brief[TestID.LengthCopper];
                    // The length row follows the impedance rows whenever the brief holds a copper
                    // length result.
                    if (testBrief != null)
                    {
                        row = tbl.NewRow();
                        testNm = $@"{TextLib.Txt.LEN_CHOICE_PNT} ({UnitMgr.LengthUnitsString()})";
                        AddScalarTestCoax(tbl, row, testBrief, testNm, true);
                    }

                    // Propogation delay
                    testBrief = brief[TestID.PropDelay];
                    // Propagation delay is labelled in nanoseconds.
                    if (testBrief != null)
                    {
                        row = tbl.NewRow();
                        testNm = $@"{TextLib.Txt.PROP_DELAY_PNT} (ns)";
                        AddScalarTestCoax(tbl, row, testBrief, testNm);
                    }

                    // Unbalance Pair 2 Pair
                    testBrief = brief[TestID.Resistance];
                    // The resistance result is labelled in ohms.
                    if (testBrief != null)
                    {
                        row = tbl.NewRow();
                        testNm = $@"{TextLib.Txt.RES_CHOICE_PNT} ({TextLib.Txt.OHMS})";
                        AddScalarTestCoax(tbl, row, testBrief, testNm);
                    }

                    // TDR Percent Anomaly
                    testBrief = brief[TestID.Tdr];
                    // An empty row goes before the TDR percentage to separate it from the rows
                    // above.
                    if (testBrief != null)
                    {
                        tbl.NewRow();
                        row = tbl.NewRow();
                        testNm = $@"{TextLib.Txt.TDR_TITLE_PNT} (%)";
                        AddScalarTestCoax(tbl, row, testBrief, testNm);
                    }
                    

                    // The Insertion Loss (Media test)
                    testBrief = brief[TestID.InsertionLoss];
                    // Insertion loss also gets a blank separator row, and AddInsertionLossCoax
                    // adds its own rows to the same table.
                    if (testBrief != null)
                    {
                        tbl.NewRow();
                        AddInsertionLossCoax(testBrief, tbl);
                    }

                    // The strip's finish result replaces rslt, which is still OK at this point.
                    rslt = FinishLeftVertStrip();
                  }
                }
                else
                {
                    Log.ErrMsg(@"unable to generate scalar test because of missing result brief");
                    rslt = ReportGenerator.RptGenResult.PartFailed;
                }

                // if we have plot meta-info for TDR
                if (graphical)
                {
                    // Plots need the copper interface; without it the result is downgraded to
                    // PartFailed through Update instead of being overwritten.
                    ICopperResult copperInterface = m_testRec.GetCopperInterface();
                    if (copperInterface != null)
                    {
                        ReportGenerator.RptGenResult plotRslt = ReportGenerator.RptGenResult.OK;

                        // Each plot gets its own horizontal strip and is drawn only when plot data
                        // exists for the main end.
                        if (copperInterface.HasPlotData(TestID.Tdr, CopperEnd.Main))
                        {
                            if (StartHorzStrip(ref plotRslt))
                            {
                                AddCopperPlot(TestID.Tdr, CopperEnd.Main, copperInterface);
                                plotRslt = FinishTopHorzStrip(true);
                            }

                            // Update merges the plot outcome into the overall result, so a failed
                            // plot lowers the result of the table that was already drawn.
                            rslt = rslt.Update(plotRslt);
                        }

                        if (copperInterface.HasPlotData(TestID.InsertionLoss, CopperEnd.Main))
                        {
                            // plotRslt is reset so that the TDR plot's outcome does not carry into
                            // the insertion loss plot.
                            plotRslt = ReportGenerator.RptGenResult.OK;
                            if (StartHorzStrip(ref plotRslt))
                            {
                                AddCopperPlot(TestID.InsertionLoss, CopperEnd.Main, copperInterface);
                                plotRslt = FinishTopHorzStrip(true);
                            }

                            rslt = rslt.Update(plotRslt);
                        }
                    }
                    else
                    {
                        Log.ErrMsg(@"unable to generate coax graphs because of missing copper result");
                        rslt = rslt.Update(ReportGenerator.RptGenResult.PartFailed);
                    }
                }

                return rslt;
            }
            }
        /// <summary>
        /// Graphical table of the supported data rates with their status for the cable test
        /// </summary>
        /// <param name="testBrief">test brief holding the cable test</param>
        /// <returns>result indicating success of failure</returns>
        private ReportGenerator.RptGenResult AddCableTestDataRateGraphicalInfo(TestBrief testBrief)
        {
            // Builds a six-column table: a rate label, a spacer, a selected marker, the status and
            // the failure reason, plus a narrow column after them.
            using (var ctx = Log.StartContext(@"Generating graphical Data Rate"))
            {
                // Only the metadata is checked here; testBrief and its cable test are used below
                // as given.
                if ((m_testRec.GetMetaData() == null))
                {
                    Log.ErrMsg(@"missing Cable result");
                    return ReportGenerator.RptGenResult.PartFailed;
                }
                ReportGenerator.RptGenResult rslt = ReportGenerator.RptGenResult.OK;
                if (StartHorzStrip(ref rslt))
                    {
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return ReportGenerator.RptGenResult.Aborted;
                    //// table specifications
                    tbl.DefaultBorders(m_borderPen, true, false, false);

                    tbl.DefaultTextFont = m_arialSmall;
                    tbl.DefaultCellMargins(0, 0.025f, ReportUnits.Inches);
                    tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Center;
                    // Column 0 is 0.75 inches, column 1 is 1.17 inches and columns 2 to 4 are 1.6
                    // inches each; the loop indexes tbl.Column[i] right after creating it.
                    for (int i = 0; i <= 4; i++)
                    {
                        if (i <= 0)
                            tbl.NewColumn(0.75f, ReportUnits.Inches);
                        else if (i == 1)
                            tbl.NewColumn(1.17f, ReportUnits.Inches);
                        else
                            tbl.NewColumn(1.6f, ReportUnits.Inches);
                        tbl.Column[i].DefaultTextFont = m_arialSmall;
                    }
                    // A sixth, 0.39 inch column is added outside the loop without a font of its
                    // own.
                    tbl.NewColumn(0.39f, ReportUnits.Inches);                   
                    row = tbl.NewRow();
                    // The title row spans columns 0 to 4 and is indented by three spaces.
                    tbl.Row[row].MergeCells(0, 4);
                    tbl.Cell[row, 0].SetText(string.Empty.PadLeft(3) + TextLib.Txt.ARROYO_DATARATE);
                    // The heading cells go in columns 0, 2, 3 and 4, matching the columns the rate
                    // rows use.
                    AddDataToTable(tbl, string.Empty, true, 0);
                    AddDataToTable(tbl, string.Empty.PadLeft(1) + TextLib.Txt.ARROYO_RATE + string.Empty.PadLeft(1), true, 0);
                    AddDataToTable(tbl, string.Empty.PadLeft(1) + TextLib.Txt.ARROYO_SELECTED + string.Empty.PadLeft(1), false, 2);
                    AddDataToTable(tbl, string.Empty.PadLeft(1) + TextLib.Txt.ARROYO_STATUS + string.Empty.PadLeft(1), false, 3);
                    AddDataToTable(tbl, string.Empty.PadLeft(1) + TextLib.Txt.ARROYO_REASON_FOR_FAILURE + string.Empty.PadLeft(1), false, 4);
                    // The border is applied to the row index current at this point, after the
                    // heading cells were added.
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);
                    // Eight spaces push the selected-rate marker toward the middle of its column.
                    string Padding = string.Empty.PadLeft(8);
                    // The selected rate is compared with the display names in RateName, not with
                    // the keys in RateValue.
                    string selectedDataRate = testBrief.cableTest.GetTesterInfomation("Rate", true);
                    string failureReason = testBrief.cableTest.GetTesterInfomation("FailureReason", true);
                    // RateName and RateValue are parallel arrays: index i pairs a display name
                    // with the key used to look up that rate's result, six rates in all.
                    string[] RateName = new string[] { TextLib.Txt.ARROYO_10BASE_T, TextLib.Txt.ARROYO_100BASE_TX, TextLib.Txt.ARROYO_1000BASE_T, TextLib.Txt.ARROYO_2P5GBASE_T, TextLib.Txt.ARROYO_5GBASE_T, TextLib.Txt.ARROYO_10GBASE_T };
                    string[] RateValue = new string[] { "Std10BaseT", "Std100BaseTX", "Std1000BaseT", "Std2p5GBaseT", "Std5GBaseT", "Std10GBaseT" };
                    // The loop runs over every index of RateName and passes the label with one
                    // leading space, which AddCableTestDataRate trims away before comparing.
                    for (int i = 0; i <= RateName.Count() - 1; i++)
                    {
                        AddCableTestDataRate(string.Empty.PadLeft(1)+RateName[i], tbl, RateValue[i], testBrief, failureReason, selectedDataRate, Padding);
                    }
                }
                return FinishTopHorzStrip(true);
            }
        }
        /// <summary>
        /// Adds one rate row: the label in column 0, the selected marker in column 2, the
        /// upper-cased status in column 3 and the failure reason in column 4. Example: with
        /// selectedDataRate equal to the 1000BASE-T display text and that rate's status not PASS,
        /// only the 1000BASE-T row gets the marker and the red failure reason.
        /// </summary>
        public void AddCableTestDataRate(string labels, ReportTable tbl  ,  string value, TestBrief testBrief, string failureReason, string selectedDataRate,string padding)
        {
            AddDataToTable(tbl, labels, true, 0);
            string strValue = testBrief.cableTest.GetTesterInfomation(value, true);
            // The marker is placed only when the trimmed label equals the selected rate exactly.
            AddDataToTable(tbl,selectedDataRate == labels.TrimStart() ? padding+"○" : string.Empty , false, 2);
                    AddDataToTable(tbl,string.Empty.PadLeft(1)+ strValue.ToUpper() , false, 3);
                    // The failure reason shows only on the selected row and only when its status
                    // is not pass (compared case-insensitively), drawn with the red brush.
                    AddDataToTable(tbl, strValue.ToLower() != TextLib.Txt.PASS.ToLower() && selectedDataRate == labels.TrimStart() ? string.Empty.PadLeft(1)+failureReason : string.Empty, false, 4, m_redBrush);
        }
        /// <summary>
        /// Adds a wire map block to the given vertical container: a label and result table, an
        /// optional picture rendered from SVG data, and a remote id line. A null container adds
        /// nothing.
        /// </summary>
        public void WireMapPdf(ReportElementVerticalContainer vertContainer, TestBrief testBrief)
        {
            if (vertContainer != null)
            {
                // The table lives in its own horizontal container at the top left of the vertical
                // container, above the picture and the text added later.
                ReportTable wireTable = vertContainer.NewHorizontalContainer(ReportPageStrip.Corner.TopLeft)
                    .NewTable(ReportPageStrip.Corner.TopLeft);

                wireTable.DefaultTextFont = m_arialSmall;
                wireTable.DefaultVertAlign = ReportTableRow.VerticalAlign.Center;
                wireTable.NewColumn();
                // Column 0 sizes itself, and column 1 is 2 inches wide for the wire map result.
                wireTable.NewColumn(2, ReportUnits.Inches);
                // The label includes the tester's wire colour reading in parentheses.
                AddDataToTable(wireTable, TextLib.Txt.ARROYO_WIREMAP + " (" + testBrief.cableTest.GetTesterInfomation("WireColor",true) + "): ", true, 0);
                string wireMap = string.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Wire Map", true).ToUpper();
                string failureReason = testBrief.cableTest.GetTesterInfomation("failureReason", true);
                // When the failure reason equals the split pairs label, ignoring case, that label
                // is appended in upper case after a hyphen.
                if(!string.IsNullOrEmpty(failureReason) && failureReason.ToLower() == TextLib.Txt.SPLIT_PAIRS_LABEL_PNT.ToLower())
                {
                    wireMap = wireMap + "-" + TextLib.Txt.SPLIT_PAIRS_LABEL_PNT.ToUpper();
                }
                AddDataToTable(wireTable, wireMap, false, 1);
                wireTable.Column[1].SetRightMargin(0.1f, ReportUnits.Inches);
                

                // The result cell is drawn red when StatusBrush rejects the wire map value and
                // black otherwise, so the colour is set explicitly in both cases.
                if (!StatusBrush(testBrief.cableTest.GetTesterInfomation("Wire Map", true)))
                {
                    wireTable.Cell[row, 1].OverrideDefaultTextBrush(m_redBrush);
                }
                else
                {
                    wireTable.Cell[row,1].OverrideDefaultTextBrush(m_blackTextBrush);
                }


                // The picture is produced only when the tester supplied SVG text.
                string svgData = testBrief.cableTest.GetTesterInfomation("Svg", true);
                if (!string.IsNullOrEmpty(svgData))
                {               
                    // Render the vector
                    System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                    // With no XmlResolver, XmlDocument does not fetch external entities or DTDs
                    // while parsing the SVG.
                    xml.XmlResolver = null;
                    xml.LoadXml(svgData);
                    Svg.SvgDocument svg = Svg.SvgDocument.Open(xml);
                    System.Drawing.Bitmap img = svg.Draw();
                    // A null or one-pixel result from the default draw triggers a second draw at a
                    // fixed 1200 by 300 pixels.
                    if (img == null || img.Width <= 1 || img.Height <= 1)
                    {
                        img = svg.Draw(1200, 300);
                    }
                    // Add to the container
                    if (img != null)
                    {                    
                        ReportImage repImg = vertContainer.NewImage(img, ReportPageStrip.Corner.TopLeft);
                        if (repImg != null)
                        {                          
                            // The image is scaled to 3.66 inches wide before the embellishments
                            // are drawn onto its bitmap.
                            repImg.SetWidth(3.66F, ReportUnits.Inches);
                            Graphics gc = Graphics.FromImage(repImg.ImageItem);
                            if (gc != null)
                            {
                                // A single embellisher is created on first use and then reset for
                                // later images, so it is shared across calls through
                                // m_imageEmbellisher.
                                if (m_imageEmbellisher == null)
                                    m_imageEmbellisher = new ImageEmbellishmentDrawer(false, false, false);
                                else
                                    m_imageEmbellisher.Reset();
                                // The render size is set from the image just placed, so the
                                // embellishments match its pixel size.
                                m_imageEmbellisher.RenderSize = repImg.ImageItem.Size;

                                m_imageEmbellisher.Draw(gc);
                            }
                        }
                    }
                }

                //= put the remote serial number on the report as text item
                ReportText repTxt = vertContainer.NewText(false, ReportPageStrip.Corner.TopLeft);
                // The remote id line uses the same small font as the table.
                repTxt.Font = m_arialSmall;
                string remoteId = testBrief.cableTest.GetTesterInfomation("RemoteID", true);
                if (!string.IsNullOrEmpty(remoteId))
                {
                    // A remote id of "-1" is shown as the no-remote text; an empty id adds no line
                    // at all.
                    string identification = (remoteId == "-1") ? TextLib.Txt.NOREMOTEID : remoteId;
                    repTxt.AddTextRow($@"{TextLib.Txt.ARROYO_REMOTE_ID_CAPTION}{identification}");
                }               
            }
        }
    }
}
