/*
 * Builds the text table of scalar copper results at the top of an autotest report, as one strip on
 * m_page. It starts the strip with StartHorzStrip, creates the table, adds a pair-label column and
 * column groups through SetupScalarTestColumns, writes header rows and then one row per pair, and
 * closes with FinishTopHorzStrip, whose result is returned. When extra is false it lays out five
 * scalar groups and an insertion loss group. When extra is true it writes up to two blocks of
 * unbalanced resistance rows in the first group only. Any starred status written by the scalar
 * cell code sets the shared m_star flag, and failing or warning cells use m_redBrush or
 * m_blueBrush.
 */
using System;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator
    {
        /// <summary>
        /// Adds the text scalar test table as the top section of the report.
        /// </summary>
        /// <param name="copperRes">The copper result being reported.</param>
        private RptGenResult AddTextScalarTestsTwp(ICopperResult copperRes, bool extra)
        {
            // The using block keeps the log context open for the whole build and closes it on
            // every early return, so errors logged below are reported under this context.
            using (Log.StartContext("Generating Text scalar tests"))
            {
                // A null result gives PartFailed before any strip is started, so nothing is added
                // to the page for this section.
                if (copperRes == null)
                {
                    Log.ErrMsg("missing copper result");
                    return RptGenResult.PartFailed;
                }

                // A null from GetScalarTest is treated everywhere below as the test being absent;
                // the header layout and which rows are written depend on which of these four are
                // non-null.
                ScalarTest balRes = copperRes.GetScalarTest(TestIDScalar.Resistance);
                ScalarTest unbRes = copperRes.GetScalarTest(TestIDScalar.Impedance);
                ScalarTest unbRes2P2P = copperRes.GetScalarTest(TestIDScalar.UnbalP2PRes);
                ScalarTest unbImp2P2P = copperRes.GetScalarTest(TestIDScalar.UnbalP2PRes);

                // balRes is kept only when unbRes is also present, so every later balRes != null
                // check (the extra anomaly cell, its headers and the wider title span) means both
                // tests exist.
                if (unbRes == null)
                {
                    balRes = null;
                }

                // res is passed by reference to StartHorzStrip, which can set it to the outcome
                // the caller sees if the strip cannot start.
                RptGenResult res = RptGenResult.OK;

                // StartHorzStrip reports its own outcome through res, so res is returned unchanged
                // when the strip cannot be started.
                if (!StartHorzStrip(ref res))
                {
                    return res;
                }

                // A null table gives Aborted; the strip started above is not finished on this
                // path.
                ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (table == null)
                {
                    return RptGenResult.Aborted;
                }

                // Column 0 holds the pair labels: width between 0 and 7 characters, a 0.05 inch
                // right margin and a border drawn with m_arial and the black brush.
                int curCol = table.NewColumn();
                table.Column[curCol].SetColWidthRange(0.0f, 7.0f, ReportUnits.Characters);
                table.Column[curCol].SetRightMargin(0.05f, ReportUnits.Inches);
                table.Column[curCol].SetCharBorder(m_arial, m_blackTextBrush, false, true);

                int pairColStart = 0;
                int colsToMerge = 6;
                int colsToSpanResult = 1;
                int colsToSpanLimit = 3;
                int resultColOffset = 0;
                int limitWidthCh = 9;

                // chainColIdx is read before SetupScalarTestColumns adds the first group, and
                // header and body code use it as that group's first cell; both branches write into
                // this group.
                int chainColIdx = table.ColumnCount;
                SetupScalarTestColumns(table, pairColStart, colsToMerge, colsToSpanResult, colsToSpanLimit,
                                       resultColOffset, limitWidthCh);

                // The parameters are reassigned before each group even where they repeat, so each
                // call reads as a complete layout; each Idx variable is taken from ColumnCount
                // just before its group is added.
                if (!extra)
                {
                    pairColStart = 0;
                    colsToMerge = 5;
                    colsToSpanResult = 1;
                    colsToSpanLimit = 3;
                    resultColOffset = 0;
                    limitWidthCh = 8;

                    int p2pResIdx = table.ColumnCount;
                    SetupScalarTestColumns(table, pairColStart, colsToMerge, colsToSpanResult, colsToSpanLimit,
                                           resultColOffset, limitWidthCh);

                    pairColStart = 0;
                    colsToMerge = 5;
                    colsToSpanResult = 1;
                    colsToSpanLimit = 3;
                    resultColOffset = 0;
                    limitWidthCh = 8;

                    // The second and third groups use a limit width of 8 characters, the first and
                    // later groups use 9.
                    int p2pImpIdx = table.ColumnCount;
                    SetupScalarTestColumns(table, pairColStart, colsToMerge, colsToSpanResult, colsToSpanLimit,
                                           resultColOffset, limitWidthCh);

                    pairColStart = 0;
                    colsToMerge = 5;
                    colsToSpanResult = 1;
                    colsToSpanLimit = 3;
                    resultColOffset = 0;
                    limitWidthCh = 9;

                    int unbResIdx = table.ColumnCount;
                    SetupScalarTestColumns(table, pairColStart, colsToMerge, colsToSpanResult, colsToSpanLimit,
                                           resultColOffset, limitWidthCh);

                    pairColStart = 0;
                    colsToMerge = 5;
                    colsToSpanResult = 1;
                    colsToSpanLimit = 3;
                    resultColOffset = 0;
                    limitWidthCh = 9;

                    int unbImpIdx = table.ColumnCount;
                    // anomCharWidth is 9 only when balRes is present and 0 otherwise; the row
                    // headers and body write to unbImpIdx + 3 only in the balRes case, so this
                    // group has four cells then and three otherwise.
                    int anominusColSpan = (balRes != null ? 0 : 0);
                    int anomCharWidth = (balRes != null ? 9 : 0);
                    SetupScalarTestColumns(table, pairColStart, colsToMerge, colsToSpanResult, colsToSpanLimit,
                                           resultColOffset, limitWidthCh, anominusColSpan, anomCharWidth);

                    pairColStart = 0;
                    colsToMerge = 9;
                    colsToSpanResult = 1;
                    colsToSpanLimit = 3;
                    resultColOffset = 0;
                    limitWidthCh = 9;
                    int freqColSpan = 0;
                    // The insertion loss group passes a width of 8 for its extra cell, which the
                    // header rows use as the frequency column at fqTestIdx + 3.
                    int freqCharWidth = 8;

                    int fqTestIdx = table.ColumnCount;
                    SetupScalarTestColumns(table, pairColStart, colsToMerge, colsToSpanResult, colsToSpanLimit,
                                           resultColOffset, limitWidthCh, freqColSpan, freqCharWidth);

                    // Row one holds the group titles; each is merged over the group's value,
                    // status and limit cells and aligned left so it reads across them.
                    int rowOneIdx = table.NewRow();
                    table.Row[rowOneIdx].MergeCells(chainColIdx, 3);
                    table.Cell[rowOneIdx, chainColIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    table.Cell[rowOneIdx, chainColIdx].SetText(Txt.LEN_CHOICE_PNT);
                    table.Row[rowOneIdx].MergeCells(p2pResIdx, 3);
                    table.Cell[rowOneIdx, p2pResIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    table.Cell[rowOneIdx, p2pResIdx].SetText(Txt.PROP_DELAY_LINE1);
                    table.Row[rowOneIdx].MergeCells(p2pImpIdx, 3);
                    table.Cell[rowOneIdx, p2pImpIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    table.Cell[rowOneIdx, p2pImpIdx].SetText(Txt.DELAY_SKEW_LINE1);
                    table.Row[rowOneIdx].MergeCells(unbResIdx, 3);
                    table.Cell[rowOneIdx, unbResIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    table.Cell[rowOneIdx, unbResIdx].SetText(Txt.RES_CHOICE_PNT);

                    // When the impedance test is missing but unbRes2P2P exists, this group shows
                    // unbalanced resistance instead; the body makes the same choice through
                    // scalarTestFromFl, so the title matches the data.
                    if (unbRes2P2P != null && unbRes == null)
                    {
                        table.Row[rowOneIdx].MergeCells(unbImpIdx, 3);
                        table.Cell[rowOneIdx, unbImpIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                        table.Cell[rowOneIdx, unbImpIdx].SetText(Txt.UNBALANCED_RES_SHORT);
                    }
                    else
                    {
                        // With the anomaly cell present the title spans four cells, for example
                        // unbImpIdx through unbImpIdx + 3, otherwise three.
                        int unbImpColSpan = (balRes != null ? 4 : 3);
                        table.Row[rowOneIdx].MergeCells(unbImpIdx, unbImpColSpan);
                        table.Cell[rowOneIdx, unbImpIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                        table.Cell[rowOneIdx, unbImpIdx].SetText(Txt.IMP_CHOICE_PNT);
                    }

                    // The insertion loss title spans four cells: result, status, limit and
                    // frequency.
                    table.Row[rowOneIdx].MergeCells(fqTestIdx, 4);
                    table.Cell[rowOneIdx, fqTestIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    table.Cell[rowOneIdx, fqTestIdx].SetText(Txt.IL);

                    // Row two carries the second line of the two delay titles and the
                    // sub-headings; offset 1 in each group is the status cell and is left blank in
                    // every header row.
                    int rowTwoIdx = table.NewRow();
                    table.Row[rowTwoIdx].MergeCells(p2pResIdx, 3);
                    table.Cell[rowTwoIdx, p2pResIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    table.Cell[rowTwoIdx, p2pResIdx].SetText(Txt.PROP_DELAY_LINE2);
                    table.Row[rowTwoIdx].MergeCells(p2pImpIdx, 3);
                    table.Cell[rowTwoIdx, p2pImpIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                    table.Cell[rowTwoIdx, p2pImpIdx].SetText(Txt.DELAY_SKEW_LINE2);
                    if (balRes != null)
                    {
                        table.Cell[rowTwoIdx, unbImpIdx + 3].SetText(Txt.ANOM_PNT);
                    }
                    table.Cell[rowTwoIdx, fqTestIdx].SetText(Txt.RESULT_PNT);
                    table.Cell[rowTwoIdx, fqTestIdx + 2].SetText(Txt.LIMIT_PNT);
                    table.Cell[rowTwoIdx, fqTestIdx + 3].SetText(Txt.FREQUENCY);

                    // Row three is the units row: column 0 gets the pair heading, each group gets
                    // its unit in the value cell and the limit heading at offset 2. The length
                    // group shows the current length unit from UnitMgr.
                    int rowThreeIdx = table.NewRow();
                    table.Cell[rowThreeIdx, 0].SetText(Txt.PAIR_PNT);
                    table.Cell[rowThreeIdx, chainColIdx].SetText(String.Format("({0})", UnitMgr.LengthUnitsString()));
                    table.Cell[rowThreeIdx, chainColIdx+2].SetText(Txt.LIMIT_PNT);
                    table.Cell[rowThreeIdx, p2pResIdx].SetText("ns");
                    table.Cell[rowThreeIdx, p2pResIdx+2].SetText(Txt.LIMIT_PNT);
                    table.Cell[rowThreeIdx, p2pImpIdx].SetText("ns");
                    table.Cell[rowThreeIdx, p2pImpIdx+2].SetText(Txt.LIMIT_PNT);
                    table.Cell[rowThreeIdx, unbResIdx].SetText(Txt.OHMS);
                    table.Cell[rowThreeIdx, unbResIdx+2].SetText(Txt.LIMIT_PNT);
                    table.Cell[rowThreeIdx, unbImpIdx].SetText(Txt.OHMS);
                    table.Cell[rowThreeIdx, unbImpIdx+2].SetText(Txt.LIMIT_PNT);
                    if (balRes != null)
                    {
                        table.Cell[rowThreeIdx, unbImpIdx + 3].SetText(String.Format("({0})", UnitMgr.LengthUnitsString()));
                    }
                    table.Cell[rowThreeIdx, fqTestIdx].SetText(Txt.PARENS_DB);
                    table.Cell[rowThreeIdx, fqTestIdx+2].SetText(Txt.PARENS_DB);
                    table.Cell[rowThreeIdx, fqTestIdx+3].SetText(Txt.MHZ);

                    // Now fill in the body of the table.

                    ScalarTest chainRes = copperRes.GetScalarTest(TestIDScalar.LengthCopper);
                    ScalarTest p2pRes = copperRes.GetScalarTest(TestIDScalar.PropDelay);
                    ScalarTest pskewRes = copperRes.GetScalarTest(TestIDScalar.DelaySkew);
                    ScalarTest aFormerRes = copperRes.GetScalarTest(TestIDScalar.Aformer);

                    FrequencyTest flTestRes = copperRes.GetFrequencyTest(TestIDFrequency.InsertionLoss);
                    // scalarTestFromFl feeds the fifth scalar group; it falls back to unbRes2P2P
                    // only when the impedance test is missing, matching the title chosen for row
                    // one.
                    ScalarTest scalarTestFromFl = unbRes;
                    if (unbRes == null && unbRes2P2P != null)
                    {
                        scalarTestFromFl = unbRes2P2P;
                    }

                    // flFailure is true only when the insertion loss test exists and its status is
                    // failing; it selects which measurement GetMeasurement returns for each pair
                    // below.
                    bool flFailure = (flTestRes != null ? EnumMapper.IsFailing(flTestRes.Status) : false);
                    // shortEnough is true only when the shortest length measurement belongs to the
                    // average pair. It decides whether an average row is printed and whether
                    // per-pair length limits are suppressed.
                    SingleMeasurement chSm = (chainRes != null ? chainRes.GetShortestLength() : null);
                    bool shortEnough = (chSm != null ? chSm.Pair == PairID.PairAvg : false);

                    // Labels come from the length test when the result has them, otherwise a
                    // default set for that test is built; in both cases the average pair's label
                    // is replaced with Txt.AVG.
                    TwistedPairLabels pairLabels = copperRes.GetPairLabels(TestID.LengthCopper);
                    if (pairLabels == null)
                    {
                        pairLabels = new TwistedPairLabels(TestID.LengthCopper);
                    }

                    pairLabels.ModifyPair(PairID.PairAvg, Txt.AVG);

                    // Pairs are visited in ScalarTestPairs order; reaching the average pair when
                    // shortEnough is false ends the loop, so the average pair and any pairs after
                    // it get no row.
                    foreach (PairID pair in TwistedPairs.ScalarTestPairs())
                    {
                        if (pair == PairID.PairAvg && !shortEnough)
                        {
                            break;
                        }

                        // rowThreeIdx is reused as the index of the current body row, and curCol
                        // restarts at the label column for each pair.
                        rowThreeIdx = table.NewRow();
                        curCol = 0;
                        table.Cell[rowThreeIdx, curCol].SetText(pairLabels[pair]);
                        ++curCol;

                        // The entry order must match the order the groups were added: the length
                        // group, the next two groups, the group at unbResIdx and the group at
                        // unbImpIdx. curCol advances through the groups in that same order.
                        SingleMeasurement[] scSms =
                        {
                            chainRes?.GetMeasurement(pair),
                            p2pRes?.GetMeasurement(pair),
                            pskewRes?.GetMeasurement(pair),
                            aFormerRes?.GetMeasurement(pair),
                            scalarTestFromFl?.GetMeasurement(pair)
                        };

                        int scSmIdx = 0;
                        foreach (SingleMeasurement sm in scSms)
                        {
                            // A missing measurement is treated as Fail, so its value cell stays
                            // empty but the status cell still shows the failing text in red.
                            ResultStatus r2 = (sm != null ? sm.Status : ResultStatus.Fail);
                            MeasParam val = (sm != null ? sm.Measured : null);
                            MeasParam hi = (sm != null ? sm.LimitHi : null);
                            MeasParam lo = (sm != null ? sm.LimitLo : null);

                            if (val != null)
                            {
                                // Length values and their limits are converted with
                                // UnitMgr.LengthParam so they use the same unit as the length
                                // header; other units are written as measured.
                                if (val.Units == MeasUnits.Feet || val.Units == MeasUnits.Meters)
                                {
                                    val = UnitMgr.LengthParam(val);

                                    if (hi != null)
                                    {
                                        hi = UnitMgr.LengthParam(hi);
                                    }

                                    if (lo != null)
                                    {
                                        lo = UnitMgr.LengthParam(lo);
                                    }
                                }
                            }

                            bool displayStatus = false;

                            // Failing statuses colour the value and status cells red and warnings
                            // colour them blue; any other status keeps the default brush and shows
                            // no status text unless it is starred.
                            if (EnumMapper.IsFailing(r2))
                            {
                                table.Cell[rowThreeIdx, curCol].OverrideDefaultTextBrush(m_redBrush);
                                table.Cell[rowThreeIdx, curCol + 1].OverrideDefaultTextBrush(m_redBrush);
                                displayStatus = true;
                            }
                            else if (r2 == ResultStatus.Warning)
                            {
                                table.Cell[rowThreeIdx, curCol].OverrideDefaultTextBrush(m_blueBrush);
                                table.Cell[rowThreeIdx, curCol + 1].OverrideDefaultTextBrush(m_blueBrush);
                                displayStatus = true;
                            }

                            // The value cell is written only when formatting produced text, so a
                            // null value leaves the cell blank.
                            string s = (val != null ? DataString.Text(val, false) : "");

                            if (!String.IsNullOrEmpty(s))
                            {
                                table.Cell[rowThreeIdx, curCol].SetText(s);
                            }

                            ++curCol;
                            s = " ";

                            // m_star is set for the whole report whenever a starred status is
                            // shown here. A failing or warning status writes the text from
                            // EnumString.Text, with a leading space when it is not starred. A
                            // starred status that is neither writes just "*". Any other status
                            // leaves the cell empty.
                            bool starStat = false;
                            if (EnumMapper.IsStarStatus(r2))
                            {
                                m_star = true;
                                starStat = true;
                                s = "*";
                            }

                            s = (starStat ? "*" : " ");
                            if (displayStatus)
                            {
                                s = EnumString.Text(r2, true);
                                if (!starStat)
                                {
                                    s = " " + s;
                                }
                            }

                            if (starStat || displayStatus)
                            {
                                table.Cell[rowThreeIdx, curCol].SetText(s);
                            }

                            ++curCol;
                            // The limit cell joins low and high as "lo-hi": limits rendered as 2
                            // and 5 give "2-5", only a high limit gives "5", only a low one gives
                            // "2-", and neither leaves it empty.
                            s = "";

                            if (lo != null)
                            {
                                s = String.Format("{0}-", DataString.Text(lo, false));
                            }

                            if (hi != null)
                            {
                                s += DataString.Text(hi, false);
                            }

                            if (!String.IsNullOrEmpty(s))
                            {
                                // sm is non-null here because a non-empty limit needs lo or hi.
                                // When shortEnough, length limits appear only on the average row,
                                // not on the individual pair rows.
                                if (sm.TestType != TestID.LengthCopper || !shortEnough || sm.Pair == PairID.PairAvg)
                                {
                                    table.Cell[rowThreeIdx, curCol].SetText(s);
                                }
                            }

                            ++curCol;

                            // Only the Aformer entry, the fourth, uses a fourth cell, the anomaly
                            // column. It is stepped over even when the pair has no Aformer or
                            // balanced measurement, so later groups stay aligned.
                            if (scSmIdx++ == 3 && balRes != null)
                            {
                                // The anomaly value comes from balRes for the same pair and is
                                // always passed through UnitMgr.LengthParam, so it uses the length
                                // unit shown in its header.
                                SingleMeasurement smAFormer = balRes.GetMeasurement(pair);
                                if (smAFormer != null)
                                {
                                    val = UnitMgr.LengthParam(smAFormer.Measured);
                                    if (val != null)
                                    {
                                        table.Cell[rowThreeIdx, curCol].SetText(DataString.Text(val, false));
                                    }
                                }
                                ++curCol;
                            }
                        }
                        // loop for (INSERTION_LOSS)
                        {
                            // The first request uses flFailure as its last argument; if that
                            // returns nothing, the opposite value is tried, so a pair still shows
                            // a measurement when only the other kind exists.
                            SingleMeasurement sm = (flTestRes != null
                                ? flTestRes.GetMeasurement(pair, CopperEnd.Main, flFailure)
                                : null);
                            if (sm == null && flTestRes != null)
                            {
                                sm = flTestRes.GetMeasurement(pair, CopperEnd.Main, !flFailure);
                            }

                            // With no insertion loss measurement for the pair, the whole group
                            // stays blank and curCol is not advanced; this group is the last, so
                            // no later cells shift.
                            if (sm != null)
                            {
                                ResultStatus r2 = sm.Status;
                                MeasParam margin = sm.MarginHi;
                                MeasParam hi = sm.LimitHi;
                                float freq = sm.Frequency;

                                // Colouring follows the same red and blue rule as the scalar
                                // groups, applied to the result and status cells.
                                if (EnumMapper.IsFailing(r2))
                                {
                                    table.Cell[rowThreeIdx, curCol].OverrideDefaultTextBrush(m_redBrush);
                                    table.Cell[rowThreeIdx, curCol + 1].OverrideDefaultTextBrush(m_redBrush);
                                }
                                else if (r2 == ResultStatus.Warning)
                                {
                                    table.Cell[rowThreeIdx, curCol].OverrideDefaultTextBrush(m_blueBrush);
                                    table.Cell[rowThreeIdx, curCol + 1].OverrideDefaultTextBrush(m_blueBrush);
                                }

                                // The result cell shows the high margin, not the measured value,
                                // under the RESULT_PNT heading.
                                string s = (margin != null ? DataString.Text(margin, false) : "");

                                if (!String.IsNullOrEmpty(s))
                                {
                                    table.Cell[rowThreeIdx, curCol].SetText(s);
                                }

                                ++curCol;

                                // Unlike the scalar groups, the status cell is written even when
                                // the status is neither failing nor warning, with "*" when starred
                                // and a single space otherwise. EnumMapper.IsFailingOrWarning
                                // decides when the status text is shown.
                                bool starStat = EnumMapper.IsStarStatus(r2);
                                s = (starStat ? "*" : " ");
                                if (EnumMapper.IsFailingOrWarning(r2))
                                {
                                    s = EnumString.Text(r2, true);
                                    if (!starStat)
                                    {
                                        s = " " + s;
                                    }
                                }

                                if (!String.IsNullOrEmpty(s))
                                {
                                    table.Cell[rowThreeIdx, curCol].SetText(s);
                                }

                                ++curCol;
                                s = "";

                                // Only the high limit is written for insertion loss; no low limit
                                // is shown.
                                if (hi != null)
                                {
                                    s = DataString.Text(hi, false);
                                }

                                if (!String.IsNullOrEmpty(s))
                                {
                                    table.Cell[rowThreeIdx, curCol].SetText(s);
                                }

                                ++curCol;

                                // The frequency is written only when it is neither zero nor NaN,
                                // formatted by DataString.Text with 1 as its second argument.
                                if (freq != 0.0f && !Single.IsNaN(freq))
                                {
                                    table.Cell[rowThreeIdx, curCol].SetText(DataString.Text(freq, 1));
                                }

                                ++curCol;
                            }
                        }
                    }
                }
                else
                {
                    // The extra layout reuses only the first column group. The unbalanced
                    // resistance block is written only when both the unbRes2P2P test and the
                    // impedance test are present.
                    if (unbRes2P2P != null && unbRes != null)
                    {
                        // The first new row carries the block title merged over the group's three
                        // cells, and the next row carries the pair, ohms and limit headings.
                        int row = table.NewRow();
                        table.Row[row].MergeCells(chainColIdx, 3);
                        table.Cell[row, chainColIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                        table.Cell[row, chainColIdx].SetText(Txt.UNBALANCED_RES_SHORT);

                        row = table.NewRow();
                        table.Cell[row, 0].SetText(Txt.PAIR_PNT);
                        table.Cell[row, chainColIdx].SetText(Txt.OHMS);
                        table.Cell[row, chainColIdx + 2].SetText(Txt.LIMIT_PNT);

                        // Labels come from the unbalanced resistance test when the result has
                        // them, otherwise a default set is built; the average label is not
                        // replaced because no average row is written.
                        TwistedPairLabels pairLabels = copperRes.GetPairLabels(TestID.UnbalancedRes);
                        if (pairLabels == null)
                        {
                            pairLabels = new TwistedPairLabels(TestID.UnbalancedRes);
                        }

                        // The loop stops at the average pair, so this block never has an average
                        // row or rows for any pairs listed after it.
                        foreach (PairID pair in TwistedPairs.ScalarTestPairs())
                        {
                            if (pair == PairID.PairAvg)
                            {
                                break;
                            }

                            row = table.NewRow();
                            curCol = 0;
                            table.Cell[row, curCol++].SetText(pairLabels[pair]);
                            SingleMeasurement sm = unbRes2P2P.GetMeasurement(pair);
                            // Cells follow the scalar rule: a missing measurement shows as Fail,
                            // failing and warning colour the value and status cells, a starred
                            // status sets m_star, and limits are written as "lo-hi". Unlike the
                            // main layout, no unit conversion or anomaly cell is applied here.
                            ResultStatus r = (sm != null ? sm.Status : ResultStatus.Fail);
                            MeasParam val = (sm != null ? sm.Measured : null);
                            MeasParam hi = (sm != null ? sm.LimitHi : null);
                            MeasParam lo = (sm != null ? sm.LimitLo : null);
                            bool displayStatus = false;

                            if (EnumMapper.IsFailing(r))
                            {
                                table.Cell[row, curCol].OverrideDefaultTextBrush(m_redBrush);
                                table.Cell[row, curCol + 1].OverrideDefaultTextBrush(m_redBrush);
                                displayStatus = true;
                            }
                            else if (r == ResultStatus.Warning)
                            {
                                table.Cell[row, curCol].OverrideDefaultTextBrush(m_blueBrush);
                                table.Cell[row, curCol + 1].OverrideDefaultTextBrush(m_blueBrush);
                                displayStatus = true;
                            }

                            string s = (val != null ? DataString.Text(val, false) : "");

                            if (!String.IsNullOrEmpty(s))
                            {
                                table.Cell[row, curCol].SetText(s);
                            }

                            ++curCol;
                            s = " ";
                            bool starStat = false;

                            if (EnumMapper.IsStarStatus(r))
                            {
                                m_star = true;
                                starStat = true;
                                s = "*";
                            }

                            s = (starStat ? "*" : " ");
                            if (displayStatus)
                            {
                                s = EnumString.Text(r, true);
                                if (!starStat)
                                {
                                    s = " " + s;
                                }
                            }

                            if (starStat || displayStatus)
                            {
                                table.Cell[row, curCol].SetText(s);
                            }

                            ++curCol;
                            s = "";

                            if (lo != null)
                            {
                                s = String.Format("{0}-", DataString.Text(lo, false));
                            }

                            if (hi != null)
                            {
                                s += DataString.Text(hi, false);
                            }

                            if (!String.IsNullOrEmpty(s))
                            {
                                table.Cell[row, curCol].SetText(s);
                            }
                        }
                    }

                    // This block is appended below the first one in the same columns, with its own
                    // title and heading rows; it is written whenever unbImp2P2P is present,
                    // whether or not the first block was.
                    if (unbImp2P2P != null)
                    {
                        int row = table.NewRow();
                        table.Row[row].MergeCells(chainColIdx, 3);
                        table.Cell[row, chainColIdx].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
                        table.Cell[row, chainColIdx].SetText(Txt.UNBALANCED_P2P_RES_SHORT);
                        row = table.NewRow();
                        table.Cell[row, 0].SetText(Txt.PAIR_PNT);
                        table.Cell[row, chainColIdx].SetText(Txt.OHMS);
                        table.Cell[row, chainColIdx + 2].SetText(Txt.LIMIT_PNT);

                        // Labels come from the UnbalP2PRes test, or a default set for it when the
                        // result has none.
                        TwistedPairLabels pairLabels = copperRes.GetPairLabels(TestID.UnbalP2PRes);
                        if (pairLabels == null)
                        {
                            pairLabels = new TwistedPairLabels(TestID.UnbalP2PRes);
                        }

                        // The pairs come from GetPairIDTable(6) rather than ScalarTestPairs, and
                        // the loop again stops at the average pair, so no average row is written.
                        foreach (PairID pair in TwistedPairs.GetPairIDTable(6))
                        {
                            if (pair == PairID.PairAvg)
                            {
                                break;
                            }

                            row = table.NewRow();
                            curCol = 0;
                            table.Cell[row, curCol++].SetText(pairLabels[pair]);
                            SingleMeasurement sm = unbImp2P2P.GetMeasurement(pair);
                            // Each row is filled by the same value, status and limit rules as the
                            // block above.
                            ResultStatus r = (sm != null ? sm.Status : ResultStatus.Fail);
                            MeasParam val = (sm != null ? sm.Measured : null);
                            MeasParam hi = (sm != null ? sm.LimitHi : null);
                            MeasParam lo = (sm != null ? sm.LimitLo : null);
                            bool displayStatus = false;

                            if (EnumMapper.IsFailing(r))
                            {
                                table.Cell[row, curCol].OverrideDefaultTextBrush(m_redBrush);
                                table.Cell[row, curCol + 1].OverrideDefaultTextBrush(m_redBrush);
                                displayStatus = true;
                            }
                            else if (r == ResultStatus.Warning)
                            {
                                table.Cell[row, curCol].OverrideDefaultTextBrush(m_blueBrush);
                                table.Cell[row, curCol + 1].OverrideDefaultTextBrush(m_blueBrush);
                                displayStatus = true;
                            }

                            string s = (val != null ? DataString.Text(val, false) : "");

                            if (!String.IsNullOrEmpty(s))
                            {
                                table.Cell[row, curCol].SetText(s);
                            }

                            ++curCol;
                            s = " ";
                            bool starStat = false;

                            if (EnumMapper.IsStarStatus(r))
                            {
                                m_star = true;
                                starStat = true;
                                s = "*";
                            }

                            s = (starStat ? "*" : " ");
                            if (displayStatus)
                            {
                                s = EnumString.Text(r, true);
                                if (!starStat)
                                {
                                    s = " " + s;
                                }
                            }

                            if (starStat || displayStatus)
                            {
                                table.Cell[row, curCol].SetText(s);
                            }

                            ++curCol;
                            s = "";

                            if (lo != null)
                            {
                                s = String.Format("{0}-", DataString.Text(lo, false));
                            }

                            if (hi != null)
                            {
                                s += DataString.Text(hi, false);
                            }

                            if (!String.IsNullOrEmpty(s))
                            {
                                table.Cell[row, curCol].SetText(s);
                            }
                        }
                    }
                }

                // Finishing the strip replaces the OK set earlier, so the returned value is
                // whatever FinishTopHorzStrip reports for this section.
                res = FinishTopHorzStrip(true);
                return res;
            }
        }
    }
}
