/*
 * Builds the text-mode fiber sections of an autotest report: MPO loss/length, power, OTDR setup
 * and the fiber test header, plus small helpers that add label/value items to header data. Each
 * section method reads results from m_testRec and lays them out on m_page as horizontal strips,
 * each holding one ReportTable; a strip is opened with StartHorzStrip or m_page.StartStrip and
 * closed with FinishTopHorzStrip or m_page.FinishStrip before the next one starts. Outcome travels
 * two ways: a return value (1/0 for the Add methods, true/false for the others) and a RptGenResult
 * passed by ref, which the section methods reset to OK on entry and later raise with Update or set
 * to PartFailed when data is missing. When a table is too tall, strips already placed for that
 * section are removed so the page keeps no partial section. Multi-fiber results are checked first
 * and take precedence over single-fiber results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TextLib;
using TesterInterfaceBase;

namespace LinkWare
{
    public partial class RepGenAutotest: ReportGenerator
    {
        /// <summary>
        /// Writes the MPO loss/length section for one fiber end. A missing brief or missing
        /// single-fiber test object returns 1 with rptGenRes set to PartFailed. A failed header, a
        /// failed table creation in the single-fiber path, or a table that does not fit returns 0.
        /// </summary>
        private int AddMpoLossLengthText(TestID testType, ref RptGenResult rptGenRes)
        {
            // Reset so the result reflects only this section; later steps can only raise it
            // through Update or by setting PartFailed.
            rptGenRes = RptGenResult.OK;

            // Get the test brief for master
            ResultBrief testBrief = m_testRec.GetBrief();
            // If the record has no brief, testBrief is null and the null-conditional yields null
            // here too. If there is no brief for this test ID, the MPO_LINK brief is used instead.
            // For example, MpoLossEnd2 with only an MPO_LINK brief still gets a header.
            TestBrief brief = testBrief?[testType];
            if (brief == null)
            {
                brief = testBrief?[TestID.MPO_LINK];
                if (brief == null)
                {
                    Log.ErrMsg("missing brief");
                    rptGenRes = RptGenResult.PartFailed;
                    return 1;
                }
            }

            // Show test header information - Test Date, Time
            if (!TestHeaderFiberText(brief, true, ref rptGenRes))
            {
                return 0;
            }

            // Get the result record information
            IMpoLossResult mpoLossRec = m_testRec.GetMpoLossInterface();
            // Only MpoLossEnd1 selects the A end. Every other test ID, not just MpoLossEnd2, selects
            // the B end.
            FiberEnd fiberEnd = (testType == TestID.MpoLossEnd1) ? FiberEnd.End1 : FiberEnd.End2;
            // Both lookups can yield null. Because multiTest is tested first, a record that offers
            // both is reported as multi-fiber and test is ignored.
            MpoLossTest test = mpoLossRec != null ? mpoLossRec.GetMpoLossTest(fiberEnd) : null;
            MultiFiberTest multiTest = mpoLossRec?.GetMultiTest(fiberEnd);

            bool success = true;
            RptGenResult res = RptGenResult.OK;

            // The multi-fiber path writes to rptGenRes directly, so res stays OK and the merge at
            // the end has no effect on this path.
            if (multiTest != null)
            {
                // Multi fiber results
                if (StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes))
                {
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                    if (tbl == null)
                    {
                        return 1;
                    }
                    tbl.NewColumn(6f, ReportUnits.Inches);
                    tbl.Column[0].DefaultTextFont = m_arialSmall;
                    // Row n always exists. Polarity moves the reference date to a fresh row only
                    // when polarity is shown. With neither polarity nor reference date, one empty
                    // row is left.
                    int n = tbl.NewRow();
                    if (multiTest.TestPolarity != Polarity.None)
                    {
                        tbl.Cell[n, 0].SetText(String.Format("{0} {1}", Txt.POLARITY, EnumString.Text(multiTest.TestPolarity)));
                        n = tbl.NewRow();
                    }

                    DateTime refDate = multiTest.ReferenceDate;
                    if (refDate != LwDataDate.DateTimeNotSet)
                    {
                        tbl.Row[n].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                        tbl.Cell[n, 0].SetText(String.Format("{0}: {1}", Txt.REFERENCE_DATE, LWDate.DateTimeString(refDate)));
                    }

                    // Per-fiber tables are drawn only after the header strip is closed. Their
                    // outcome becomes this method's return value.
                    success = FinishTopHorzStrip(false, ref rptGenRes);
                    if (success)
                    {
                        success = MultiFiberResults(multiTest, ref rptGenRes, false);
                    }
                }
            }
            else
            {
                if (test == null)
                {
                    Log.ErrMsg("missing test object");
                    rptGenRes = RptGenResult.PartFailed;
                    return 1;
                }

                // rowsTaken is the spacing before the strip in character rows. The fit check below
                // reuses it, reserving rowsTaken + 1 character heights.
                int rowsTaken = 1;
                if (StartHorzStrip(rowsTaken, ReportUnits.Characters, ref res))
                {
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                    if (tbl == null)
                    {
                        return 0;
                    }
                    // Three columns: a label column, then two right-aligned value columns, the
                    // first of which keeps a 2-character gap to its right. col ends up holding the
                    // third column's index.
                    int col = tbl.NewColumn();
                    col = tbl.NewColumn();
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    tbl.Column[col].SetRightMargin(2f, ReportUnits.Characters);
                    col = tbl.NewColumn();
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                    // Fill MPO Loss Length table
                    FillMpoLossResultTable(tbl, test, true);

                    // Check the vertical fit
                    float dy = m_page.GetUsableRect().Size.Height;
                    float ysp = m_page.ConvertY(rowsTaken + 1, ReportUnits.Characters);
                    dy -= ysp;

                    if (tbl.GetHeight() > dy)
                    {
                        // Didn't fit
                        success = false;
                        // Drops the strip in progress and the last finished strip, which in this
                        // flow is the header written by TestHeaderFiberText. The page is then left
                        // with no half-written section.
                        m_page.RemoveCurrentStrip();
                        m_page.RemoveLastStrip();
                        // res is merged here because returning skips the merge at the end of the
                        // method.
                        rptGenRes = rptGenRes.Update(res);
                        return 0;
                    }

                    // Only TooWide is acted on. It is recorded as FitProblems and the section
                    // carries on; other Fit results are not checked.
                    if (m_page.FinishStrip(ReportPage.Side.Top, true, true) == ReportPage.Fit.TooWide)
                    {
                        rptGenRes = rptGenRes.Update(RptGenResult.FitProblems);
                    }

                    // Second row for constant termination and reference table
                    m_page.StartStrip(ReportPageStrip.Orientation.Horizontal);
                    rowsTaken = 3;
                    m_page.SetSpacingToNextStrip(rowsTaken, ReportUnits.Characters);

                    tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                    if (tbl == null)
                    {
                        return 0;
                    }
                    // Two columns filled left to right. col counts the cells used in the current
                    // row.
                    col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(3f, ReportUnits.Characters);
                    col = tbl.NewColumn();
                    int row = tbl.NewRow();

                    // Each group below writes its cells and then starts a new row only if col > 0,
                    // so a group with nothing to show leaves no blank row. Example: with no
                    // reference date and method None, col stays 0 and the adapters reuse this row.
                    col = 0;
                    DateTime refDate = test.ReferenceDate;
                    if (refDate != LwDataDate.DateTimeNotSet)
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.REFERENCE_DATE, LWDate.DateTimeString(refDate)));
                        col++;
                    }

                    if (test.TestMethod != MpoLossTest.Method.None)
                    {
                        tbl.Cell[row, col].SetText(EnumString.Text(test.TestMethod));
                        col++;
                    }

                    if (col > 0)
                    {
                        row = tbl.NewRow();
                        col = 0;
                    }

                    int iVal = test.Adapters;
                    // Adapter count is shown only for non-Systimax tests and only when it is not
                    // negative. Splices below use the same negative-means-hidden rule without the
                    // Systimax check.
                    if (!test.IsSystimax && iVal > -1)
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0} {1}", Txt.NUMADAPT_PNT, iVal));
                        col++;
                    }

                    iVal = test.Splices;
                    if (iVal > -1)
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0} {1}", Txt.NUMSPLICES_PNT, iVal));
                        col++;
                    }

                    if (col > 0)
                    {
                        row = tbl.NewRow();
                        col = 0;
                    }

                    // Jumper type has priority. Connector type is shown only when the jumper type
                    // is empty and the test is not Systimax.
                    string sVal = test.JumperType;
                    if (!String.IsNullOrEmpty(sVal))
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.JUMPER_TYPE, sVal));
                        col++;
                    }
                    else
                    {
                        sVal = test.ConnectorType;
                        if (!String.IsNullOrEmpty(sVal) && !test.IsSystimax)
                        {
                            tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.CONNECTOR_TYPE, sVal));
                            col++;
                        }
                    }

                    // Jumper lengths fill the remaining cells two per row, wrapping when col
                    // reaches 2. Example: jumper type at column 0 and three lengths put length 1
                    // at column 1, then lengths 2 and 3 on the next row. Labels count from 1 and
                    // carry the length-unit suffix.
                    string units = String.Format("({0})", UnitMgr.LengthUnitsString());
                    for (int i = 0; i < test.JumperLength.Count; i++)
                    {
                        if (col == 2)
                        {
                            row = tbl.NewRow();
                            col = 0;
                        }

                        // The stored length passes through UnitMgr.LengthParam, the same unit
                        // manager that supplies the units label above.
                        string jval = DataString.Text(UnitMgr.LengthParam(test.JumperLength[i]), false);
                        tbl.Cell[row, col].SetText(string.Format("{0}{1} {2}: {3}", Txt.JUMPER_LEN, i + 1, units, jval));
                        col++;
                    }

                    if (col > 0)
                    {
                        row = tbl.NewRow();
                        col = 0;
                    }

                    // Polarity and the ST/SC connector count (Systimax only, when above zero)
                    // share one row.
                    if (test.TestPolarity != Polarity.None)
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0} {1}", Txt.POLARITY, EnumString.Text(test.TestPolarity)));
                        col++;
                    }

                    if (test.IsSystimax && test.NumStScConnectors > 0)
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.ST_OR_SC, test.NumStScConnectors));
                        col++;
                    }

                    if (col > 0)
                    {
                        row = tbl.NewRow();
                        col = 0;
                    }

                    // Systimax connector counts are laid out in pairs: LC and MPO, then their
                    // low-loss counts, then their ultra-low-loss counts. Each count is shown only
                    // when above zero, and a pair row is only closed if something was written.
                    if (test.IsSystimax)
                    {
                        if (test.IsSystimax && test.NumLcConnectors > 0)
                        {
                            tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.LC, test.NumLcConnectors));
                            col++;
                        }
                        if (test.IsSystimax && test.NumMpoConnectors > 0)
                        {
                            tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.MPO, test.NumMpoConnectors));
                            col++;
                        }

                        if (col > 0)
                        {
                            row = tbl.NewRow();
                            col = 0;
                        }

                        if (test.IsSystimax && test.NumLcLowLossConnectors > 0)
                        {
                            tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.LC_LL, test.NumLcLowLossConnectors));
                            col++;
                        }

                        if (test.IsSystimax && test.NumMpoLowLossConnectors > 0)
                        {
                            tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.MPO_LL, test.NumMpoLowLossConnectors));
                            col++;
                        }

                        if (col > 0)
                        {
                            row = tbl.NewRow();
                            col = 0;
                        }

                        if (test.IsSystimax && test.NumLcUltraLowLossConnectors > 0)
                        {
                            tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.LC_ULL, test.NumLcUltraLowLossConnectors));
                            col++;
                        }

                        if (test.IsSystimax && test.NumMpoUltraLowLossConnectors > 0)
                        {
                            tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.MPO_ULL, test.NumMpoUltraLowLossConnectors));
                            col++;
                        }

                        if (col > 0)
                        {
                            row = tbl.NewRow();
                            col = 0;
                        }
                    }

                    // Check the vertical fit
                    dy = m_page.GetUsableRect().Size.Height;
                    ysp = m_page.ConvertY(rowsTaken + 1, ReportUnits.Characters);
                    dy -= ysp;

                    if (tbl.GetHeight() > dy)
                    {
                        // Didn't fit
                        success = false;
                        // Three removals: the strip in progress, the first table strip finished
                        // above, and the header strip. success becomes false, so the method
                        // returns 0 after merging res.
                        m_page.RemoveCurrentStrip();
                        m_page.RemoveLastStrip();
                        m_page.RemoveLastStrip();
                    }
                    else
                    {
                        // Terminate the header strip
                        FinishTopHorzStrip(true, ref res);
                    }
                }
            }

            // Merges the single-fiber strip results. In the multi-fiber path res is still OK here.
            rptGenRes = rptGenRes.Update(res);
            return success ? 1 : 0;
        }

        /// <summary>
        /// Draws multi-fiber results in pairs, with one strip and one six-column table per pair.
        /// Columns 0–2 hold fiber i+1 and columns 3–5 hold fiber i+2, so 12 fibers give 6 strips
        /// labelled 1&amp;2 through 11&amp;12. Returns false at the first failed strip; strips
        /// already finished stay on the page. rptGenRes is not reset here.
        /// </summary>
        private bool MultiFiberResultsText(MultiFiberTest test, ref RptGenResult rptGenRes)
        {
            if (test == null)
            {
                return false;
            }

            int fiberCount = test.FiberCount;
            bool isLossTest = test.IsLoss;
            int measCount = test.WavelenCount;
            for (int i = 0; i < fiberCount; i += 2)
            {
                if (!StartHorzStrip(0.1f, ReportUnits.Inches, ref rptGenRes))
                {
                    return false;
                }

                ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                if (tbl == null)
                {
                    return false;
                }

                tbl.DefaultCellMargins(0.05f, 0f, ReportUnits.Inches);
                tbl.DefaultTextFont = m_arialSmall;

                // Each fiber gets 1.45 + 0.7 + 0.7 = 2.85 inches: a label column and two
                // right-aligned value columns. The second value column has a small left margin.
                tbl.NewColumn(1.45f, ReportUnits.Inches);
                tbl.NewColumn(0.7f, ReportUnits.Inches);
                tbl.Column[1].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                tbl.NewColumn(0.7f, ReportUnits.Inches);
                tbl.Column[2].SetLeftMargin(0.07f, ReportUnits.Inches);
                tbl.Column[2].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                tbl.NewColumn(1.45f, ReportUnits.Inches);
                tbl.NewColumn(0.7f, ReportUnits.Inches);
                tbl.Column[4].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                tbl.NewColumn(0.7f, ReportUnits.Inches);
                tbl.Column[5].SetLeftMargin(0.07f, ReportUnits.Inches);
                tbl.Column[5].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                SingleMeasurement[] msmts1 = new SingleMeasurement[2];
                SingleMeasurement[] msmts2 = new SingleMeasurement[2];

                // Slot 0 of each array holds GetMsmt(..., false). Slot 1 holds GetMsmt(..., true)
                // only when the test has more than one wavelength; otherwise it stays null.
                msmts1[0] = test.GetMsmt(i, false);
                msmts2[0] = test.GetMsmt(i + 1, false);
                if (measCount > 1)
                {
                    msmts1[1] = test.GetMsmt(i, true);
                    msmts2[1] = test.GetMsmt(i + 1, true);
                }

                FillMultiResultTableText(tbl, msmts1, msmts2, isLossTest, i + 1);

                // Adds a trailing empty row after the pair's rows.
                tbl.NewRow();
                if (!FinishTopHorzStrip(false, ref rptGenRes))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills a two-fiber table: fiber one in columns 0–2 and fiber two in columns 3–5. Labels
        /// go in each fiber's first column, the first wavelength's values in the next column and
        /// the second wavelength's values in the last. Each array must have two slots, as the
        /// caller creates them.
        /// </summary>
        private void FillMultiResultTableText(ReportTable tbl, SingleMeasurement[] msmts1, SingleMeasurement[] msmts2, bool isLoss, int fiber)
        {
            if (tbl == null)
            {
                return;
            }

            // A sample measurement is taken from the first non-null slot of either fiber. It is
            // used only to decide haveLimit for every cell. If all four slots are null, nothing is
            // written.
            SingleMeasurement msmt = msmts1 != null ? (msmts1[0] != null ? msmts1[0] : msmts1[1]) : null;
            if (msmt == null)
            {
                msmt = msmts2 != null ? (msmts2[0] != null ? msmts2[0] : msmts2[1]) : null;
            }

            if (msmt == null)
            {
                return;
            }

            int row = 0;
            bool haveLimit = false;
            if (isLoss)
            {
                haveLimit = (msmt.LimitHi != null);
            }

            // didHeader stays true until one fiber has produced rows. That fiber creates rows with
            // NewRow as it goes; the other fiber restarts at row 0 and writes into the rows
            // already made. If fiber one has no data, fiber two creates the rows.
            int headerRow = row + 1;
            bool didHeader = true;
            for (int i = 0; i < 2; i++)
            {
                bool isFirstCol = true;
                SingleMeasurement[] pmsmt = (i == 0) ? msmts1 : msmts2;
                if (pmsmt != null && (pmsmt[0] != null || pmsmt[1] != null))
                {
                    int col = (i == 0) ? 0 : 3;
                    for (int wlNum = 0; wlNum < 2; wlNum++)
                    {
                        if (pmsmt[wlNum] != null)
                        {
                            float wavelen = pmsmt[wlNum].Wavelength;
                            // A zero wavelength is skipped entirely. If that is slot 0, the fiber
                            // name cell is never written, since the name is tied to wlNum 0.
                            if (wavelen == 0f)
                            {
                                continue;
                            }

                            int wcol = (i == 0) ? 0 : 3;
                            // The first shown wavelength goes to col+1 and writes the row labels.
                            // The second goes to col+2 and rewinds to headerRow so its values line
                            // up beside the first.
                            if (isFirstCol)
                            {
                                wcol++;
                                row = didHeader ? tbl.NewRow() : 0;
                                headerRow = row;
                            }
                            else
                            {
                                wcol += 2;
                                row = headerRow;
                            }

                            if (wlNum == 0)
                            {
                                int fiberNum = (i == 0) ? fiber : (fiber + 1);
                                tbl.Cell[row, col].SetText(Txt.FIBER + " " + fiberNum.ToString());
                            }

                            tbl.Cell[row, wcol].SetText(DataString.Text((double)wavelen, 0, MeasUnits.Nm));
                            // Loss layout with a limit, from the wavelength row r: status at r+1,
                            // loss at r+2, limit at r+3, margin at r+4, a blank row at r+5 and
                            // reference at r+6. Without a limit, the blank and reference rows move
                            // up to r+3 and r+4. Power uses only r and r+1.
                            if (isLoss)
                            {
                                row++;
                                if (isFirstCol)
                                {
                                    if (didHeader)
                                        tbl.NewRow();
                                    tbl.Cell[row, col].SetText(Txt.RESULT_PNT);
                                }

                                ResultStatus stat = pmsmt[wlNum].Status;
                                // A failing status is drawn with the red brush.
                                if (stat == ResultStatus.Fail)
                                {
                                    tbl.Cell[row, wcol].OverrideDefaultTextBrush(m_redBrush);
                                }

                                tbl.Cell[row, wcol].SetText(EnumString.Text(stat));
                            }

                            row++;
                            MeasUnits units = UnitMgr.PowerUnits();
                            MeasParam resultVal = pmsmt[wlNum].Measured;
                            
                            // Power values are converted to the current power units. If
                            // ConvertMeasurement returns null, a null value is passed on for
                            // display.
                            if (!isLoss)
                            {
                                //try convet to current units and re-fetch result.
                                SingleMeasurement converted = PowerTest.ConvertMeasurement (pmsmt[wlNum], units);
                                resultVal = (converted != null) ? converted.Measured : null;
                            }

                            if (isFirstCol)
                            {
                                if (didHeader)
                                {
                                    tbl.NewRow();
                                }

                                // The loss label is fixed to dB. The power label names whatever
                                // units UnitMgr currently reports.
                                string resultLabel = "";
                                if (isLoss)
                                {
                                    resultLabel = (Txt.LOSS_PNT + " (dB)");
                                }
                                else
                                {
                                    resultLabel = Txt.POWER_PNT + " (" + EnumString.Text(units) + ")";
                                }

                                tbl.Cell[row, col].SetText(resultLabel);
                            }

                            tbl.Cell[row, wcol].SetText(DataString.Text(resultVal, false));
                            if (isLoss)
                            {
                                if (haveLimit)
                                {
                                    row++;
                                    if (isFirstCol)
                                    {
                                        if (didHeader)
                                            tbl.NewRow();
                                        tbl.Cell[row, col].SetText(String.Format("{0} {1}", Txt.LIMIT_PNT, Txt.PARENS_DB));
                                    }

                                    MeasParam param = pmsmt[wlNum].LimitHi;
                                    tbl.Cell[row, wcol].SetText(DataString.Text(param, false));
                                    row++;
                                    if (isFirstCol)
                                    {
                                        if (didHeader)
                                            tbl.NewRow();
                                        tbl.Cell[row, col].SetText(String.Format("{0} {1}", Txt.MARGIN_PNT, Txt.PARENS_DB));
                                    }

                                    param = pmsmt[wlNum].MarginHi;
                                    tbl.Cell[row, wcol].SetText(DataString.Text(param, false));
                                }

                                row++;
                                // Keeps an empty row between the loss/limit block and the
                                // reference row.
                                if (isFirstCol && didHeader)
                                    tbl.NewRow();

                                row++;
                                if (isFirstCol)
                                {
                                    if (didHeader)
                                        tbl.NewRow();
                                    tbl.Cell[row, col].SetText(String.Format("{0} ({1})", Txt.REFERENCE_PNT, Txt.DBM));
                                }

                                MeasParam reference = pmsmt[wlNum].LossReference;
                                tbl.Cell[row, wcol].SetText(DataString.Text(reference, false));
                            }

                            isFirstCol = false;
                        }
                    }

                    // After the first fiber with any data, later fibers reuse its rows instead of
                    // adding new ones.
                    didHeader = false;
                }
            }
        }

        /// <summary>
        /// Writes the power section for PowerEnd1 or PowerEnd2. Any other test ID is logged and
        /// returns 1 with rptGenRes left at OK. A missing brief or missing power result returns 1
        /// with PartFailed.
        /// </summary>
        private int AddPowerText(TestID testType, ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating fiber power text report"))
            {
                rptGenRes = RptGenResult.OK;
                if (testType != TestID.PowerEnd1 && testType != TestID.PowerEnd2)
                {
                    Log.ErrMsg(String.Format("Invalid power test type: {0}", testType));
                    return 1;
                }

                // Get the test brief for master
                ResultBrief testBrief = m_testRec?.GetBrief();
                TestBrief brief = testBrief?[testType];

                if (brief == null)
                {
                    Log.ErrMsg("missing test brief");
                    rptGenRes = RptGenResult.PartFailed;
                    return 1;
                }

                // Show test header information - Test Date, Time
                if (!TestHeaderFiberText(brief, false, ref rptGenRes))
                {
                    return 0;
                }

                // Get the result record information
                IFiberResult fiberResultRec = m_testRec as IFiberResult;
                FiberEnd fiberEnd = (testType == TestID.PowerEnd1) ? FiberEnd.End1 : FiberEnd.End2;
                PowerTest test = (fiberResultRec) != null ? fiberResultRec.GetPowerTest(fiberEnd) : null;
                MultiFiberTest multiTest = fiberResultRec?.GetMultiTest(fiberEnd);

                RptGenResult res = RptGenResult.OK;
                bool success = true;
                // The multi-fiber path mirrors the MPO section but lists only polarity in its
                // header strip.
                if (multiTest != null)
                {
                    // Multi fiber results
                    if (StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes))
                    {
                        ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                        if (tbl == null)
                        {
                            return 1;
                        }
                        tbl.NewColumn(6f, ReportUnits.Inches);
                        tbl.Column[0].DefaultTextFont = m_arialSmall;
                        int n = tbl.NewRow();
                        if (multiTest.TestPolarity != Polarity.None)
                        {
                            tbl.Cell[n, 0].SetText(String.Format("{0} {1}", Txt.POLARITY, EnumString.Text(multiTest.TestPolarity)));
                            n = tbl.NewRow();
                        }
                        success = FinishTopHorzStrip(false, ref rptGenRes);
                        if (success)
                        {
                            success = MultiFiberResults(multiTest, ref rptGenRes, false);
                        }
                    }
                }
                else
                {
                    if (test == null)
                    {
                        Log.ErrMsg("missing power test result");
                        rptGenRes = RptGenResult.PartFailed;
                        return 1;
                    }

                    // The single-fiber path uses a three-column table with 3 character rows of
                    // spacing. Unlike the MPO section, it has no vertical fit check. If closing
                    // the strip fails, the last strip is removed and 0 is returned.
                    if (StartHorzStrip(3f, ReportUnits.Characters, ref res))
                    {
                        ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                        if (tbl == null)
                        {
                            return 0;
                        }
                        int col = tbl.NewColumn();
                        tbl.Column[col].SetRightMargin(2f, ReportUnits.Characters);
                        col = tbl.NewColumn();
                        tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                        tbl.Column[col].SetRightMargin(2f, ReportUnits.Characters);
                        col = tbl.NewColumn();
                        tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                        FillPowerTable(tbl, test);
                        success = FinishTopHorzStrip(false, ref res);
                        if (!success)
                        {
                            m_page.RemoveLastStrip();
                        }
                    }

                    // Only this branch merges res. The multi-fiber branch writes to rptGenRes
                    // directly.
                    rptGenRes = rptGenRes.Update(res);
                }

                return success ? 1 : 0;
            }
        }

#region Otdr text report methods
        /// <summary>
        /// Writes the OTDR setup block: compensation details and cable counts in a two-column
        /// table. A null otdrTest returns true with PartFailed so callers carry on. False comes
        /// only from a failed table creation or a failed strip close. If StartHorzStrip fails,
        /// success stays true.
        /// </summary>
        private bool OtdrTextTestSetup(OtdrTest otdrTest, ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating otdr test setup"))
            {
                rptGenRes = RptGenResult.OK;
                if (otdrTest == null)
                {
                    Log.ErrMsg("OtdrTest argument is null");
                    rptGenRes = RptGenResult.PartFailed;
                    return true;
                }

                bool success = true;
                if (StartHorzStrip(1f, ReportUnits.Characters, ref rptGenRes))
                {
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                    if (tbl == null)
                    {
                        return false;
                    }
                    tbl.DefaultTextFont = m_arialSmall;
                    int col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(3f, ReportUnits.Characters);
                    col = tbl.NewColumn();

                    int row = tbl.NewRow();

                    col = 0;

                    // otdr test reference test length or fiber
                    tbl.Cell[row, col].SetText(DataString.OtdrCompTypeText(otdrTest));
                    col++;

                    // Each later item uses the same two-step advance. Row is computed from the old
                    // col before col flips: writing in column 1 opens a new row and returns to
                    // column 0, while writing in column 0 moves to column 1. Example: the type at
                    // (0,0) and launch fiber at (0,1) put the launch length at (1,0) and the tail
                    // length at (1,1).
                    if (otdrTest.CompensationType != OtdrTest.Compensation.NoComp)
                    {
                        string s = DataString.OtdrLaunchFiberTypeText(otdrTest, true);
                        if (s != "")
                        {
                            tbl.Cell[row, col].SetText(s);
                            row = col == 1 ? tbl.NewRow() : row;
                            col = col == 1 ? 0 : 1;
                        }

                        s = DataString.OtdrLaunchLengthText(otdrTest, true, true);
                        if (!String.IsNullOrEmpty(s))
                        {
                            tbl.Cell[row, col].SetText(s);
                            row = col == 1 ? tbl.NewRow() : row;
                            col = col == 1 ? 0 : 1;
                        }

                        s = DataString.OtdrTailLengthText(otdrTest, true, true);
                        if (!String.IsNullOrEmpty(s))
                        {
                            tbl.Cell[row, col].SetText(s);
                            row = col == 1 ? tbl.NewRow() : row;
                            col = col == 1 ? 0 : 1;
                        }

                        // compensation date
                        s = DataString.OtdrCompDateText(otdrTest, true);
                        if (s != "")
                        {
                            tbl.Cell[row, col].SetText(String.Format(s));
                            row = col == 1 ? tbl.NewRow() : row;
                            col = col == 1 ? 0 : 1;
                        }
                    }

                    // Retrieve the otdrTest.CableInfo data.
                    Cable cable = otdrTest.CableInfo;
                    if (cable != null)
                    {
                        // Cable counts are shown when zero or above. Negative values are left out.
                        // TEST_CONNECTORS and MPO_CASSETTE_COUNT are used as format strings that
                        // take the count.
                        if (cable.Adapters >= 0)
                        {
                            tbl.Cell[row, col].SetText(Txt.NUMADAPT_PNT + cable.Adapters.ToString());
                            row = col == 1 ? tbl.NewRow() : row;
                            col = col == 1 ? 0 : 1;
                        }

                        if (cable.Splices >= 0)
                        {
                            tbl.Cell[row, col].SetText(Txt.NUMSPLICES_PNT + cable.Splices.ToString());
                            row = col == 1 ? tbl.NewRow() : row;
                            col = col == 1 ? 0 : 1;
                        }

                        if (cable.TestConnectors >= 0)
                        {
                            tbl.Cell[row, col].SetText(String.Format(Txt.TEST_CONNECTORS, cable.TestConnectors));
                            row = col == 1 ? tbl.NewRow() : row;
                            col = col == 1 ? 0 : 1;
                        }

                        if (cable.MPOCassettes >= 0)
                        {
                            tbl.Cell[row, col].SetText(String.Format(Txt.MPO_CASSETTE_COUNT, cable.MPOCassettes));
                            row = col == 1 ? tbl.NewRow() : row;
                            col = col == 1 ? 0 : 1;
                        }
                    }

                    success = FinishTopHorzStrip(false, ref rptGenRes);
                }

                return success;
            }
        }
#endregion

#region Object text report methods

        /// <summary>
        /// Writes the fiber test header: test type, status, optional limit and limit version,
        /// date/time, operator and tester info. A null brief returns true with PartFailed so
        /// callers still produce the rest of the section.
        /// </summary>
        private bool TestHeaderFiberText(TestBrief testBrief, bool showLimit, ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating fiber text header"))
            {
                rptGenRes = RptGenResult.OK;
                if (testBrief == null)
                {
                    Log.ErrMsg("missing test brief");
                    rptGenRes = RptGenResult.PartFailed;
                    return true;
                }

                bool success = true;
                if (StartHorzStrip(1f, ReportUnits.Characters, ref rptGenRes))
                {
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                    if (tbl == null)
                    {
                        return false;
                    }

                    tbl.DefaultTextFont = m_arialSmall;
                    int col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(3f, ReportUnits.Characters);
                    col = tbl.NewColumn();
                    // The middle column is capped at 2.6 inches. The third column starts 0.5 inch
                    // further right.
                    tbl.Column[col].SetColWidthRange(0f, 2.6f, ReportUnits.Inches);
                    col = tbl.NewColumn();
                    tbl.Column[col].SetLeftMargin(0.5f, ReportUnits.Inches);
                    int row = 0;
                    row = tbl.NewRow();
                    tbl.Cell[row, 0].OverrideDefaultFont(m_arialBold);
                    tbl.Cell[row, 0].SetText(EnumString.Text(testBrief.TestType));
                    // If the status is NotSet, no status row is added and the limit cells follow
                    // the test type on its row, starting at column 1. Otherwise the status takes
                    // column 0 of a new row, with the limit in column 1 and the version in column
                    // 2.
                    col = 1;
                    ResultStatus status = testBrief.GetTestStatus();
                    if (status != ResultStatus.NotSet)
                    {
                        col = 0;
                        row = tbl.NewRow();
                        tbl.Cell[row, col].OverrideDefaultFont(m_arialBold);
                        // Fail and Invalid statuses are drawn in red; other statuses keep the
                        // default brush.
                        if (status == ResultStatus.Fail || status == ResultStatus.Invalid)
                        {
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                        }
                        else if (status == ResultStatus.NotSet)
                        {
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                        }

                        tbl.Cell[row, col].SetText(EnumString.Text(status));
                        col++;
                    }

                    if (showLimit)
                    {
                        // A null limit prints the label with nothing after it. The version cell is
                        // written only when metadata exists.
                        tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.TEST_LIMIT, (testBrief.Limit == null) ? "" : testBrief.Limit));
                        col++;
                        TestMetaData meta_ = testBrief.MetaData;
                        if (meta_ != null)
                        {
                            tbl.Cell[row, col].SetText (String.Format ("{0} {1}", Txt.TEST_LIMIT_VER, meta_.LimitVersion != null ? meta_.LimitVersion : ""));
                        }
                    }

                    col = 0;
                    // Date/time and operator share a row. The operator moves to column 0 when no
                    // date is set.
                    row = tbl.NewRow();

                    // test date  and time
                    DateTime tod = testBrief.TestTime;
                    if (tod != LwDataDate.DateTimeNotSet)
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0} {1}", Txt.DATE_TIME_LABEL, LWDate.DateTimeString(tod)));
                        col++;
                    }

                    if (!string.IsNullOrEmpty(testBrief.OperatorName))
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0}: {1}", Txt.OPERATOR, testBrief.OperatorName));
                    }

                    // row is advanced by hand and passed by ref, so the tester info continues
                    // after the date row and can move row further.
                    row++;

                    // Two columns for primary and secondary information
                    for (int i = 1; i <= 2; ++i)
                        DataString.reportTesterInfo(ref tbl, ref row, testBrief.MetaData, false, Indent, 0, true, i, true);

                    success = FinishTopHorzStrip(false, ref rptGenRes);
                }

                return success;
            }
        }
#endregion
#region misc. helper functions

        /// <summary>
        /// Only the exact empty string is filtered. There is no null or "NOT-SET" check, unlike the
        /// label/value helpers below.
        /// </summary>
        internal static void AddHeaderValue(ref HdrTblData hdr, string value, int group_)
        {
            if (value != "")
            {
                hdr.AddItem(value, group_);
            }
        }

        /// <summary>
        /// Skips null, empty and the literal "NOT-SET". Otherwise it adds "label: value" to the
        /// given group; for example, label "Site" and value "A1" give "Site: A1".
        /// </summary>
        internal static void AddHeaderLabelValue(ref HdrTblData hdr, string label, string value, int group_)
        {
            if (!String.IsNullOrEmpty(value) && value != "NOT-SET")
            {
                hdr.AddItem(String.Format("{0}: {1}", label, value), group_);
            }
        }

        /// <summary>
        /// Same filter and format as the grouped overload, always placing the item in group 0.
        /// </summary>
        internal static void AddHeaderLabelValue(ref HdrTblData hdr, string label, string value)
        {
            if (!String.IsNullOrEmpty(value) && value != "NOT-SET")
            {
                hdr.AddItem(String.Format("{0}: {1}", label, value), 0);
            }
        }

        /// <summary>
        /// Same filter and "label: value" format, appended to a plain string list instead of header
        /// data.
        /// </summary>
        internal static void AddLabelValue(ref List<string> str, string label, string value)
        {
            if (!String.IsNullOrEmpty(value) && value != "NOT-SET")
            {
                str.Add(String.Format("{0}: {1}", label, value));
            }
        }

#endregion
    }
}
