/*
 * Builds the text-layout report sections for copper frequency tests and for cable, switch/PoE and
 * telco test records, as part of the RepGenAutotest report generator. Most section builders follow
 * the same order: StartHorzStrip opens a strip on m_page, NewTable adds a table at its top-left
 * corner, columns are defined, rows are filled, and FinishTopHorzStrip closes the strip and
 * supplies the returned RptGenResult. TextLinkIQTest reads the record's metadata Type string and
 * calls the matching cable, switch or telco builders, merging their results with Update. The
 * builders share class state: m_page, m_testRec, MySettings, the brushes and fonts, and the m_star
 * flag that the frequency table sets when a measurement has a star status.
 */
using System;

using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator {
#region Result Creation

        /// <summary>
        /// Renders one table of per-pair frequency test results, with worst-margin and worst-value
        /// groups for the main and remote ends. When extra is true it lists the five alternate
        /// crosstalk tests instead of the default near/far-end set, and emits nothing (returning
        /// OK) if none of them is present. A null copperRes logs an error and returns PartFailed.
        /// </summary>
        private RptGenResult AddTextTwpFrequencyTests(ICopperResult copperRes, bool extra) {
            using (Log.StartContext("Generating Twp frequency tests text report")) {
                if (copperRes == null) {
                    Log.ErrMsg("missing copper result");
                    return RptGenResult.PartFailed;
                }

                // This check runs before any strip is opened, so an extra report with none of
                // these tests adds no empty strip to the page.
                if (extra && !copperRes.HasFrequencyTest(TestIDFrequency.AlPxTalk)
                    && !copperRes.HasFrequencyTest(TestIDFrequency.AlPxTalkPL)
                    && !copperRes.HasFrequencyTest(TestIDFrequency.ResPxTalkPL)
                    && !copperRes.HasFrequencyTest(TestIDFrequency.ResNxTalkPL)
                    && !copperRes.HasFrequencyTest(TestIDFrequency.OtsPxTalk)
                    ) {
                    return RptGenResult.OK;
                }

                RptGenResult res = RptGenResult.OK;

                // Start a table for a horizontally-aligned strip          
                if (!StartHorzStrip(ref res))
                    return res;

                // A null table returns Aborted straight away, without calling FinishTopHorzStrip.
                ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (tbl == null)
                    return RptGenResult.Aborted;

                #region Setup table columns

                int col;

                // Column 0 holds the pair label (up to 10 characters) and carries a character
                // border.
                col = tbl.NewColumn();
                tbl.Column[col].SetColWidthRange( 0, 10, ReportUnits.Characters);
                tbl.Column[col].SetRightMargin(   1, ReportUnits.Characters);
                tbl.Column[col].SetCharBorder(m_arial, m_blackTextBrush, false, true);

                // Four groups of four columns follow: a right-aligned value, a left-aligned 1–3
                // character status, a frequency and a limit. The group's last column gets the
                // border. With column 0 this gives 1 + 4×4 = 17 columns, which is the span merged
                // for each test's title row. Group order matches the meas array: main worst
                // margin, main worst value, remote worst margin, remote worst value.
                for (int i = 0; i < 4; i += 1) {
                    col = tbl.NewColumn();
                    tbl.Column[col].SetColWidthRange(0, 7, ReportUnits.Characters);
                    tbl.Column[col].SetRightMargin(1, ReportUnits.Characters);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    col = tbl.NewColumn();
                    tbl.Column[col].SetColWidthRange(1, 3, ReportUnits.Characters);
                    tbl.Column[col].SetRightMargin(1, ReportUnits.Characters);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                    col = tbl.NewColumn();
                    tbl.Column[col].SetColWidthRange(0, 7, ReportUnits.Characters);
                    tbl.Column[col].SetRightMargin(1, ReportUnits.Characters);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    col = tbl.NewColumn();
                    tbl.Column[col].SetColWidthRange(0, 7, ReportUnits.Characters);
                    tbl.Column[col].SetRightMargin(1, ReportUnits.Characters);
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    tbl.Column[col].SetCharBorder(m_arial, m_blackTextBrush, false, true);
                }
                #endregion

                int row, span;

                // First header row: two cells, each merged across 8 columns starting at column 1.
                // Columns 1–8 cover the main end and columns 9–16 the remote end.
                row = tbl.NewRow();
                col = 1;
                span = 8;
                String[] mp_wp = { Txt.MAIN_RESULTS_PNT, Txt.REM_RESULTS_PNT };
                for (int i = 0; i < 2; i += 1) {
                    tbl.Row[row].MergeCells(col, span);
                    tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                    tbl.Cell[row, col].SetText(mp_wp[i]);
                    col += span;
                }

                // Second header row: four cells of 4 columns each, one per group. Each alternates
                // the worst-margin caption and the worst-value caption.
                row = tbl.NewRow();
                col = 1;
                span = 4;
                String[] wmwp_mlml = { Txt.WORST_MARGIN, Txt.WORST_VALUE, Txt.WORST_MARGIN, Txt.WORST_VALUE };
                for (int i = 0; i < 4; i += 1) {
                    tbl.Row[row].MergeCells(col, span);
                    tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                    tbl.Cell[row, col].SetText(wmwp_mlml[i]);
                    col += span;
                }

                // Two header rows are allocated together. In each group the caption row gets the
                // margin, frequency and limit captions, and row_2 gets their units underneath.
                row = tbl.NewRow();
                int row_2 = tbl.NewRow();

                col = 1;
                span = 2;
                for (int i = 0; i < 4; i += 1) {
                    // The margin caption is merged over the value and status columns, so col
                    // advances by 2, then 1 for frequency, then 1 for limit: 4 per group.
                    tbl.Row[row].MergeCells(col, span);
                    tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);

                    tbl.Cell[row, col].SetText(Txt.MARGIN_PNT);
                    tbl.Cell[row_2, col].SetText(Txt.PARENS_DB);

                    col += 2;

                    tbl.Cell[row, col].SetText(Txt.FREQUENCY);//Frequency
                    tbl.Cell[row_2, col].SetText(Txt.MHZ);
                    col += 1;

                    tbl.Cell[row, col].SetText(Txt.LIMIT_PNT);
                    tbl.Cell[row_2, col].SetText(Txt.PARENS_DB);
                    col += 1;
                }
                // Default test order. Tests the record does not contain are skipped in the loop
                // below.
                TestIDFrequency[] freq_tests = { 
                    TestIDFrequency.PairXpNear, TestIDFrequency.Pair12XNear, TestIDFrequency.Pair36XNear, 
                    TestIDFrequency.Pair45XNear, TestIDFrequency.Pair78XNear, 
                    TestIDFrequency.PairXpFext, TestIDFrequency.Pair12XFext};

                if (extra) {
                    freq_tests = new TestIDFrequency[] { 
                    TestIDFrequency.AlPxTalk,
                    TestIDFrequency.AlPxTalkPL,
                    TestIDFrequency.ResPxTalkPL,
                    TestIDFrequency.ResNxTalkPL,
                    TestIDFrequency.OtsPxTalk
                    };
                }
                // Each present test gets a bold title row merged across all 17 columns, followed
                // by one row per pair.
                foreach (TestIDFrequency test_id in freq_tests) {
                    FrequencyTest test_res = copperRes.GetFrequencyTest(test_id);
                    if (test_res == null)
                        continue;

                    row = tbl.NewRow();
                    col = 0;
                    tbl.Row[row].MergeCells(col, 17);
                    tbl.Cell[row, col].OverrideDefaultFont(m_arialBold);
                    String name = EnumString.Text(test_id);
                    // A failing test's title gets its status text appended and is drawn in red.
                    // Asterisks are removed from the combined title.
                    if (EnumMapper.IsFailing(test_res.Status)) {
                        name += String.Format(" {0}", EnumString.Text(test_res.Status));
                        name = name.Replace("*", "");
                        tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                    }
                    tbl.Cell[row, col].SetText(name);

                    // Falls back to the default labels for this test id when the record carries no
                    // pair labels of its own.
                    TwistedPairLabels pair_labels = copperRes.GetPairLabels((TestID)test_id);
                    if (pair_labels == null) {
                        pair_labels = new TwistedPairLabels((TestID)test_id);
                    }

                    String text;
                    // The pair iterator is driven by the test id. Every pair starts a new row with
                    // its label in column 0.
                    foreach (PairID pair_id in new TwistedPairIterator((TestID)test_id, false)) {
                        col = 0;
                        row = tbl.NewRow();

                        tbl.Cell[row, col].SetText(pair_labels[pair_id]);
                        col += 1;

                        // The order here must match the column groups set up above: main/true,
                        // main/false, remote/true, remote/false.
                        SingleMeasurement[] meas = new SingleMeasurement[] {
                            test_res.GetMeasurement(pair_id, CopperEnd.Main, true),
                            test_res.GetMeasurement(pair_id, CopperEnd.Main, false),
                            test_res.GetMeasurement(pair_id, CopperEnd.Remote, true),
                            test_res.GetMeasurement(pair_id, CopperEnd.Remote, false)
                        };

                        // Set once any measurement so far in this row has a specified worst
                        // margin. After that, later measurements in the row that lack one have
                        // their status text blanked. Example: meas[0] specified and meas[1] not
                        // gives meas[1] an empty status cell. In the reverse order, both keep
                        // their text.
                        bool worstMarginSpecified = false;
                        foreach (SingleMeasurement meter in meas) {
                            // A missing measurement still advances col by the group's 4 columns,
                            // which keeps the later groups under their headers.
                            if (meter == null) {
                                col += 4;
                                continue;
                            }

                            if (!worstMarginSpecified && meter.IsWorstMarginSpecified)
                                worstMarginSpecified = true;

                            bool isFail = EnumMapper.IsFailing(meter.Status);
                            bool isWarn = (meter.Status == ResultStatus.Warning);
                            bool isStar = EnumMapper.IsStarStatus(meter.Status);

                            // m_star is class-level state. It is only ever set to true here, never
                            // cleared.
                            if (isStar)
                                m_star = true;

                            // Failing measurements colour the value and status cells red, warnings
                            // colour them blue, and other cells keep the default brush.
                            if (isFail) {
                                tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                                tbl.Cell[row, col + 1].OverrideDefaultTextBrush(m_redBrush);
                            }
                            else if (isWarn) {
                                tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                                tbl.Cell[row, col + 1].OverrideDefaultTextBrush(m_blueBrush);

                            }

                            MeasParam margin = meter.Margin;
                            if (margin != null) {
                                // A margin that could not be measured is shown as the
                                // not-applicable text instead of a number.
                                if (margin.Qualify == MeasParam.ValueQualify.CantMeasure) {
                                    tbl.Cell[row, col].SetText(Txt.NOT_APPLICABLE_PNT);
                                }
                                else {
                                    tbl.Cell[row, col].SetText(DataString.Text(margin, false));
                                }
                            }

                            // Status text rules: a star-only status shows "* ". A failure or
                            // warning replaces that with the status text, prefixed by a space when
                            // it is not a star status. Example: a non-star fail gives " " + status
                            // text, and a star warning gives just the status text.
                            text = isStar ? "* " : "";
                            if (isFail || isWarn) {
                                text = EnumString.Text(meter.Status, true);
                                if (!isStar)
                                    text = " " + text;
                            }
                            if (!meter.IsWorstMarginSpecified && worstMarginSpecified)
                                text = "";

                            if (!String.IsNullOrEmpty(text))
                                tbl.Cell[row, col + 1].SetText(text);

                            // The frequency is written with one decimal, and only when it is a
                            // positive number. NaN and zero leave the cell blank.
                            float freq = meter.Frequency;
                            if (!Single.IsNaN(freq) && freq > 0.0)
                                tbl.Cell[row, col + 2].SetText(DataString.Text(freq, 1));

                            MeasParam limit = meter.Limit;
                            if (limit != null)
                                tbl.Cell[row, col + 3].SetText(DataString.Text(limit, false));

                            col += 4;
                        }
                    }
                }
                // The strip's finish result replaces whatever res held.
                res = FinishTopHorzStrip(true);
                return res;
            } // using (Log.StartContext)
        }

        /// <summary>
        /// Defines three columns (right-aligned, plain with a 1-character right margin,
        /// right-aligned) plus a fourth only when col4Max &gt; 0. The 0.05-inch outer margins and
        /// the character border bracket the whole set. A null table adds nothing.
        /// </summary>
        private void SetupScalarTestColumns(ReportTable tbl, int col1Min, int col1Max, int col2Min,
                        int col2Max, int col3Min, int col3Max, int col4Min = 0, int col4Max = 0) {
            if (tbl == null)
                return;

            int col;
            col = tbl.NewColumn();
            tbl.Column[col].SetLeftMargin(          0.05f, ReportUnits.Inches);
            tbl.Column[col].SetColWidthRange(       col1Min, col1Max, ReportUnits.Characters);
            tbl.Column[col].HorizontalAlignment =   ReportTableColumn.HorizontalAlign.Right;

            col = tbl.NewColumn();
            tbl.Column[col].SetColWidthRange(col2Min, col2Max, ReportUnits.Characters);
            tbl.Column[col].SetRightMargin(1, ReportUnits.Characters);

            col = tbl.NewColumn();
            tbl.Column[col].SetColWidthRange(col3Min, col3Max, ReportUnits.Characters);
            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
            if (col4Max > 0) {
                col = tbl.NewColumn();
                tbl.Column[col].SetColWidthRange(col4Min, col4Max, ReportUnits.Characters);
                tbl.Column[col].SetLeftMargin(1, ReportUnits.Characters);
                tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
            }
            // col is the last column created, so the right margin and border land on the third
            // column, or on the fourth when it exists.
            tbl.Column[col].SetRightMargin(0.05f, ReportUnits.Inches);
            tbl.Column[col].SetCharBorder(m_arial, m_blackTextBrush, false, true);
        }

        /// <summary>
        /// Adds the optional location section when Show606Info is set, then builds the sections for
        /// the record's test type from the first entry of the metadata Brief. If no brief exists it
        /// returns PartFailed, even if the location section was already added. A Type matching none
        /// of the three names adds no further sections.
        /// </summary>
        private RptGenResult TextLinkIQTest() {
            using (Log.StartContext("Generating LinkIQ text report")) {
                RptGenResult res = RptGenResult.OK;
                if (MySettings.Show606Info) {
                    RptGenResult linkIQResult = AddCableTextShow606Info();
                    res = res.Update(linkIQResult);
                }
                ResultBrief IQBrifs = m_testRec.GetMetaData().Brief;

                // Only index 0 of the brief collection is used.
                TestBrief testBrif = (IQBrifs != null) ? IQBrifs[0] : null;
                if (testBrif == null) {
                    Log.ErrMsg("missing Cable result");
                    return RptGenResult.PartFailed;
                }
                // The metadata Type string is compared with the enum member names to choose the
                // branch.
                if (m_testRec.GetMetaData().Type == TestID.Cable.ToString()) {
                    RptGenResult IQResult = AddCableTextWireMap(testBrif);
                    res = res.Update(IQResult);
                    IQResult = AddCableTextLength(testBrif);
                    res = res.Update(IQResult);

                }
                else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString()) {
                    // The number format setting is copied onto the switch test data before any
                    // switch section reads from it.
                    testBrif.switchPoETest.NumberFormat = MySettings.NumberFormat;
                    RptGenResult IQResult = AddSwtichTextSwtich(testBrif);
                    res = res.Update(IQResult);
                    IQResult = AddSwtichTextSpeeds(testBrif);
                    res = res.Update(IQResult);
                    IQResult = AddSwtichTextPoe(testBrif);
                    res = res.Update(IQResult);
                    IQResult = AddSwtichTextDualA(testBrif);
                    res = res.Update(IQResult);
                    IQResult = AddSwtichTextDualB(testBrif);
                    res = res.Update(IQResult);
                    IQResult = AddSwitchPingdetails(testBrif);
                    res = res.Update(IQResult);

                }
                else if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString()) {
                    // Exactly one telco section is produced. The telco section is used if the
                    // "Telco" info is non-empty, otherwise the passive PoE section if that info is
                    // non-empty, otherwise the unexpected-voltage section.
                    RptGenResult IQResult = ReportGenerator.RptGenResult.OK;
                    testBrif.telcoPassivePoeTest.NumberFormat = MySettings.NumberFormat;
                    if (!String.IsNullOrEmpty(testBrif?.telcoPassivePoeTest?.GetTesterInfomation("Telco"))) {
                        IQResult = AddTelcoTextTelco(testBrif);
                    }
                    else if (!String.IsNullOrEmpty(testBrif?.telcoPassivePoeTest?.GetTesterInfomation("Passive PoE"))) {
                        IQResult = AddTelcoTextPassive(testBrif);
                    }
                    else {
                        IQResult = AddTelcoTextUnexpectedVoltage(testBrif);
                    }
                    res = res.Update(IQResult);
                }
                return res;

            } // using (Log.StartContext)
        }

        /// <summary>
        /// Adds the wire map, the remote ID and the failure reason as single lines in a two-column
        /// table. The first column has a 0.2-inch right margin and the second uses the courier
        /// font. Blank lines are added before and after the content.
        /// </summary>
        private RptGenResult AddCableTextWireMap(TestBrief testBrief) {
            using (Log.StartContext("Generating text wire map")) {
                if (m_testRec.GetMetaData() == null) {
                    Log.ErrMsg("missing Cable result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult res = RptGenResult.OK;

                if (StartHorzStrip(ref res)) {
                    m_page.SetOpenStripBackground(this.m_borderBrush);

                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return RptGenResult.Aborted;

                    int col;

                    col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
                    col = tbl.NewColumn();
                    tbl.Column[col].DefaultTextFont = m_courier;

                    AddDataToTable(tbl, string.Empty, true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_WIREMAP + String.Empty.PadLeft(1) + "(" + testBrief.cableTest.GetTesterInfomation("WireColor", true) + ") : " + testBrief.cableTest.GetTesterInfomation("Wire Map", true), true, 0);

                    // A missing or empty RemoteID omits the remote line entirely, and "-1" is
                    // shown as the no-remote-id text.
                    String RemoteID = testBrief.cableTest.GetTesterInfomation("RemoteID", true);
                    if (!String.IsNullOrEmpty(RemoteID)) {
                        String RemoteNum = (RemoteID == "-1") ? Txt.NOREMOTEID : RemoteID;
                        AddDataToTable(tbl, Txt.ARROYO_REMOTE_ID_CAPTION + String.Empty.PadLeft(1) + RemoteNum, true, 0);
                    }
                    AddDataToTable(tbl, string.Empty, true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_FAILURE_REASON + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("failureReason", true), true, 0);
                    AddDataToTable(tbl, string.Empty, true, 0);
                    AddDataToTable(tbl, string.Empty, true, 0);
                }
                // FinishTopHorzStrip runs whether or not StartHorzStrip succeeded, and its result
                // replaces res.
                res = FinishTopHorzStrip(true);
                return res;
            }
        }

        /// <summary>
        /// Adds site, building, floor, room, rack and patch lines from the record metadata. Each is
        /// shown as its caption plus the value.
        /// </summary>
        private RptGenResult AddCableTextShow606Info() {
            using (Log.StartContext("Generating 606Info Cable Test")) {

                if (m_testRec.GetMetaData() == null) {
                    Log.ErrMsg("missing Cable result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult res = RptGenResult.OK;

                if (StartHorzStrip(ref res)) {
                    m_page.SetOpenStripBackground(this.m_borderBrush);

                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return RptGenResult.Aborted;

                    int col;

                    col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
                    col = tbl.NewColumn();
                    tbl.Column[col].DefaultTextFont = m_courier;

                    // Since + binds tighter than ==, each test compares the full caption+value
                    // string, which amounts to checking whether the value is "NOT-SET". Example:
                    // Site "NOT-SET" prints the caption plus the NOT_SET text, and any other Site
                    // prints the caption plus Site.
                    AddDataToTable(tbl, (Txt.ARROYO_SITE + m_testRec.GetMetaData().Site == Txt.ARROYO_SITE + "NOT-SET") ? Txt.ARROYO_SITE + Txt.NOT_SET : Txt.ARROYO_SITE + m_testRec.GetMetaData().Site, true, 0);
                    AddDataToTable(tbl, (Txt.ARROYO_BUILDING + m_testRec.GetMetaData().Building == Txt.ARROYO_BUILDING + "NOT-SET") ? Txt.ARROYO_BUILDING + Txt.NOT_SET : Txt.ARROYO_BUILDING + m_testRec.GetMetaData().Building, true, 0);
                    AddDataToTable(tbl, (Txt.ARROYO_FLOOR + m_testRec.GetMetaData().Floor == Txt.ARROYO_FLOOR + "NOT-SET") ? Txt.ARROYO_FLOOR + Txt.NOT_SET : Txt.ARROYO_FLOOR + m_testRec.GetMetaData().Floor, true, 0);
                    AddDataToTable(tbl, (Txt.ARROYO_ROOM + m_testRec.GetMetaData().Room == Txt.ARROYO_ROOM + "NOT-SET") ? Txt.ARROYO_ROOM + Txt.NOT_SET : Txt.ARROYO_ROOM + m_testRec.GetMetaData().Room, true, 0);
                    AddDataToTable(tbl, (Txt.ARROYO_RACK + m_testRec.GetMetaData().Rack == Txt.ARROYO_RACK + "NOT-SET") ? Txt.ARROYO_RACK + Txt.NOT_SET : Txt.ARROYO_RACK + m_testRec.GetMetaData().Rack, true, 0);
                    AddDataToTable(tbl, (Txt.ARROYO_PATCH + m_testRec.GetMetaData().Patch == Txt.ARROYO_PATCH + "NOT-SET") ? Txt.ARROYO_PATCH + Txt.NOT_SET : Txt.ARROYO_PATCH + m_testRec.GetMetaData().Patch, true, 0);
                }
                res = FinishTopHorzStrip(true);
                return res;
            }
        }

        /// <summary>
        /// Adds the overall length followed by interleaved lines of per-pair length and
        /// per-standard rate results, all in the courier column.
        /// </summary>
        private RptGenResult AddCableTextLength(TestBrief testBrief) {
            using (Log.StartContext("Generating text Length")) {
                if (m_testRec.GetMetaData() == null) {
                    Log.ErrMsg("missing Cable result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult res = RptGenResult.OK;

                if (StartHorzStrip(ref res)) {
                    m_page.SetOpenStripBackground(this.m_borderBrush);

                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return RptGenResult.Aborted;
                    // Length and number formats are copied from the settings before any
                    // GetTesterInfomation call, so the values read below follow them.
                    testBrief.cableTest.LengthFormat = MySettings.LengthFormat;
                    testBrief.cableTest.NumberFormat = MySettings.NumberFormat;

                    int col;

                    col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
                    col = tbl.NewColumn();
                    tbl.Column[col].DefaultTextFont = m_courier;

                    // The 25-space prefix marks the data-rate lines, which are passed false and 1
                    // to AddDataToTable. The pair lines are passed true and 0, and the final rate
                    // line true and 1.
                    String pad = String.Empty.PadLeft(25);
                    String wallA = "|";
                    // The unit is shown once, in the pair header line: feet when LengthFormat is
                    // the FEET value, meters otherwise.
                    string unit = (MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET) ? Txt.ARROYO_FEET : Txt.ARROYO_METER;
                    AddDataToTable(tbl, Txt.ARROYO_LENGTH_CAPTION + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Length", true), true, 0);
                    // "Std" is removed from the rate text before it is wrapped in parentheses.
                    AddDataToTable(tbl, pad + Txt.ARROYO_DATARATE + String.Empty.PadLeft(1) + "(" + testBrief.cableTest.GetTesterInfomation("Rate", true).Replace("Std", string.Empty) + ") :", false, 1);
                    AddDataToTable(tbl, Txt.ARROYO_PAIR + String.Empty.PadLeft(1) + wallA + String.Empty.PadLeft(1) + unit, true, 0);
                    AddDataToTable(tbl, pad + Txt.ARROYO_10BASE_T + String.Empty.PadLeft(4) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Std10BaseT", true), false, 1);
                    // Pair lengths have every "m" and "ft" substring removed, because the unit
                    // already appears in the header line.
                    AddDataToTable(tbl, Txt.ARROYO_1_2 + String.Empty.PadLeft(2) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Pair12", true).Replace("m", string.Empty).Replace("ft", string.Empty), true, 0);
                    AddDataToTable(tbl, pad + Txt.ARROYO_100BASE_TX + String.Empty.PadLeft(2) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Std100BaseTX", true), false, 1);
                    AddDataToTable(tbl, Txt.ARROYO_3_6 + String.Empty.PadLeft(2) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Pair36", true).Replace("m", string.Empty).Replace("ft", string.Empty), true, 0);
                    AddDataToTable(tbl, pad + Txt.ARROYO_1000BASE_T + String.Empty.PadLeft(2) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Std1000BaseT", true), false, 1);
                    AddDataToTable(tbl, Txt.ARROYO_4_5 + String.Empty.PadLeft(2) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Pair45", true).Replace("m", string.Empty).Replace("ft", string.Empty), true, 0);
                    AddDataToTable(tbl, pad + Txt.ARROYO_2P5GBASE_T + String.Empty.PadLeft(2) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Std2p5GBaseT", true), false, 1);
                    AddDataToTable(tbl, Txt.ARROYO_7_8 + String.Empty.PadLeft(2) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Pair78", true).Replace("m", string.Empty).Replace("ft", string.Empty), true, 0);
                    AddDataToTable(tbl, pad + Txt.ARROYO_5GBASE_T + String.Empty.PadLeft(4) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Std5GBaseT", true), false, 1);
                    AddDataToTable(tbl, pad + Txt.ARROYO_10GBASE_T + String.Empty.PadLeft(3) + wallA + String.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Std10GBaseT", true), true, 1);

                }
                res = FinishTopHorzStrip(true);
                return res;
            }
        }
        /// <summary>
        /// Adds the switch block: switch name and description, port and port name, VLAN ID and
        /// name, the switch IP addresses, MAC address, protocol and connected speed. Each line is
        /// formed as caption, colon, space, value.
        /// </summary>
        private RptGenResult AddSwtichTextSwtich(TestBrief testBrief) {
            using (Log.StartContext("Generating text Swtich Body")) {
                if (m_testRec.GetMetaData() == null) {
                    Log.ErrMsg("missing Swtich result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult res = RptGenResult.OK;

                if (StartHorzStrip(ref res)) {
                    m_page.SetOpenStripBackground(this.m_borderBrush);

                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return RptGenResult.Aborted;

                    int col;

                    col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
                    col = tbl.NewColumn();
                    tbl.Column[col].DefaultTextFont = m_courier;
                    AddDataToTable(tbl, string.Empty, true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_SWITCH, true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_NAME + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("Switch Name"), true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_SWITCH_DESCRIPTION + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("Switch Description"), true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_PORT + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("portid"), true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_PORT_NAME + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("Port Description"), true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_VLAN + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("VLAN ID"), true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_VLAN_Name + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("VLAN Name"), true, 0);
                    // If SwitchIPCount fails to parse, tempint is 0 and no address lines are
                    // added. Example: a count of 2 adds "SwitchIPAddr0" with the IP caption and
                    // "SwitchIPAddr1" indented by one space without a caption.
                    int.TryParse(testBrief.switchPoETest.GetTesterInfomation("SwitchIPCount"), out int tempint);
                    for (int i = 0; i < tempint; i += 1) {
                        if (i > 0) {
                            AddDataToTable(tbl, String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("SwitchIPAddr" + i.ToString()), true, 0);
                        }
                        else {
                            AddDataToTable(tbl, Txt.IP_ADDR + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("SwitchIPAddr" + i.ToString()), true, 0);
                        }
                    }
                    AddDataToTable(tbl, Txt.ARROYO_Mac_Address + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("Mac Address"), true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_Protocol + ":" + String.Empty.PadLeft(1) + testBrief.switchPoETest.GetTesterInfomation("Protocol"), true, 0);
					// When a speed array is returned, its first two elements are joined by a space
					// on one line. A null result adds no speed line.
					String[] temp = testBrief.switchPoETest.GetConnectedSpeedString();
                    if(temp != null) {
                        AddDataToTable(tbl, temp[0] + String.Empty.PadLeft(1) + temp[1], true, 0);
                    }

                }
                // As in the other builders, this result replaces res even when the strip did not
                // start.
                res = FinishTopHorzStrip(true);
                return res;
            }
        }
#endregion Result Creation
    }
}
