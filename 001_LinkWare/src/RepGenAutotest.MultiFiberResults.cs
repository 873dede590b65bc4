/*
 * Builds report tables for multi-fiber test results: a worst-case MPO loss summary with optional
 * propagation delay, length and polarity, a per-fiber loss or power table, and network-standard
 * compliance tables. MultiFiberResults opens a horizontal strip with StartHorzStrip, creates a
 * table on m_page, fills it through FillMultiFiberTable and closes the strip with
 * FinishTopHorzStrip; every strip-based method follows that same Start, NewTable, fill, Finish
 * order. The methods share m_page, m_testRec, the Arial fonts, m_redBrush and m_borderPen, and
 * report strip failures through the rptGenRes value passed by ref. Both compliance methods lay
 * standards out three per row and footnote the standard at maxMbsIndex with an asterisk.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Printing;

using TesterInterfaceBase;
using LinkWareData;

namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator
    {
        /// <summary>
        /// Appends rows to an existing table: column 0 holds labels, column 1 the values of the
        /// first wavelength shown and column 2 those of the second. NewRow returns the index of the
        /// row it adds, and nextRow tracks the row being written. Nothing is added when the table
        /// or the test is null.
        /// </summary>
        private void FillMpoLossResultTable(ReportTable tbl, MpoLossTest test, bool showLength)
        {
            if (tbl == null || test == null)
                return;
            int i = tbl.NewRow();
            // A table with no columns yet still gets its title row merged across 4 cells.
            int nCol = tbl.ColumnCount > 0 ? tbl.ColumnCount : 4;
            tbl.Row[i].MergeCells(0, nCol);
            tbl.Cell[i, 0].OverrideDefaultFont(m_arialBigBold);
            tbl.Cell[i, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
            tbl.Cell[i, 0].SetText(TextLib.Txt.WORST_CASE);
            tbl.Row[i].SetBottomMargin(0.08f, ReportUnits.Inches);
            // nextRow stays 0 when length is not shown; refPwrRow starts from it but is reset once
            // the first wavelength header row is created.
            int nextRow = 0;

            if (showLength)
            {
                // The three parallel arrays are indexed by i02: index 0 is propagation delay and
                // index 1 is length.
                var plist = new SingleMeasurement[] { test.PropDelay, test.LengthMeasurement };
                var colHdr = new string[]
                {
                    string.Format("{0} {1}", TextLib.Txt.PROPAGATION_DELAY_PNT, TextLib.Txt.NS_PARENS),
                    string.Format("{0} ({1})", TextLib.Txt.LEN_CHOICE_PNT, UnitMgr.LengthUnitsString())
                };
                // Only the length can carry the manual-entry asterisk and footnote; delay is never
                // flagged.
                var manualEntry = new bool[] { false, test.LengthManuallyEntered };
                // Ends true when the last printed measurement had no limit row, so one extra blank
                // row is added after the loop.
                bool first = false;

                for (int i02 = 0; i02 < 2; i02++)
                {
                    if (plist[i02] != null)
                    {
                        // Length is converted to the user's length units with UnitMgr.LengthParam
                        // before formatting, while delay is printed as measured. An empty string
                        // skips the measurement along with its limit and footnote rows.
                        string s = DataString.Text(
                            ((i02 == 0) ? plist[i02].Measured : UnitMgr.LengthParam(plist[i02].Measured)), false);
                        if (!string.IsNullOrEmpty(s))
                        {
                            nextRow = tbl.NewRow();
                            tbl.Cell[nextRow, 0].SetText(colHdr[i02]);
                            if (manualEntry[i02])
                                s += " *";
                            tbl.Cell[nextRow, 1].SetText(s);
                            // Only the length row gets a status in column 2; a Fail status is
                            // drawn with m_redBrush and right aligned like other statuses.
                            if (i02 == 1)
                            {
                                switch (plist[i02].Status)
                                {
                                    case ResultStatus.NotSet:
                                        // NotSet is printed as an upper-case
                                        // NA, not as its own name.
                                        tbl.Cell[nextRow, 2].SetText(string.Format(" {0}", EnumString.Text(ResultStatus.NotSet).ToUpperInvariant()));
                                        break;
                                    default:
                                        {
                                            tbl.Cell[nextRow, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                                            ResultStatus stat = plist[i02].Status;
                                            if (stat == ResultStatus.Fail)
                                            {
                                                tbl.Cell[nextRow, 2].OverrideDefaultTextBrush(m_redBrush);
                                            }
                                            tbl.Cell[nextRow, 2].SetText(string.Format(" {0}", EnumString.Text(stat)));
                                        }
                                        break;
                                }
                            }
                            first = true;
                            // The limit goes on its own row just below the value, indented by
                            // three spaces; a length limit is converted to user units the same way
                            // as the value.
                            MeasParam limit = plist[i02].Limit;
                            if (limit != null)
                            {
                                if (i02 == 1)
                                    limit = UnitMgr.LengthParam(limit);
                                nextRow = tbl.NewRow();
                                tbl.Cell[nextRow, 0].SetText(
                                    string.Format("   {0} ({1})", string.Format(TextLib.Txt.LIMIT_PNT), UnitMgr.LengthUnitsString()));
                                tbl.Cell[nextRow, 1].SetText(
                                    string.Format(DataString.Text(limit, false)));
                                first = false;
                            }
                            // Footnote row explaining the asterisk appended to a manually entered
                            // length.
                            if (manualEntry[i02])
                            {
                                nextRow = tbl.NewRow();
                                tbl.Cell[nextRow, 0].SetText(string.Format("   * {0}", TextLib.Txt.MANUAL_ENTRY));
                            }
                        }
                    }
                } //For each measurement

                //Second column header in loss table is blank, if length related measurements shown
                if (first)
                    tbl.NewRow();
            } //Loss and show length

            tbl.NewRow(); //Blank line

            bool showLimitLo = false;
            bool showLimitHi = false;
            // Sets the flags that decide whether max/min limit and margin rows appear below; the
            // same first argument, 1, is used for GetLossMsmt.
            test.CheckLossLimitInfo(1, ref showLimitHi, ref showLimitLo);

            //Get 0=vis, 1=1300 measurement set
            SingleMeasurement[] loss = new SingleMeasurement[2];
            loss[0] = test.GetLossMsmt(1, 0);
            loss[1] = test.GetLossMsmt(1, 1);

            // The first wavelength with a nonzero value creates each row with NewRow and labels
            // column 0; a later wavelength walks back over those rows from refPwrRow and fills
            // column 2, so both passes must step nextRow in the same order.
            bool first02 = true;
            // Holds the index of the wavelength header row, the row from which both wavelength
            // columns start.
            int refPwrRow = nextRow + 1;

            //Wavelength Headers
            for (int wlIdx = 0; wlIdx < 2; wlIdx++)
            {
                if (loss[wlIdx] != null)
                {
                    float wavelen = loss[wlIdx].Wavelength;
                    // A wavelength of 0 counts as absent: the entry is skipped and does not use up
                    // the first column.
                    if (wavelen != 0.0f)
                    {
                        int s4wlCol = 0;
                        if (first02)
                        {
                            s4wlCol = 1;
                            nextRow = tbl.NewRow();
                            refPwrRow = nextRow;
                        }
                        else
                        {
                            s4wlCol = 2;
                            nextRow = refPwrRow;
                        }
                        tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(wavelen, 0, MeasUnits.Nm));
                        // The header row already exists here, either just created or reused from
                        // the first pass, so nextRow can simply step past it.
                        nextRow++; //advance passed wavelength header

                        if (first02)
                        {
                            tbl.NewRow(); //result/status header row
                            tbl.Cell[nextRow, 0].SetText(TextLib.Txt.RESULT_PNT);
                        }

                        //Create overall pass / fail result for this wavelength based on worst case data for this wavelength
                        var worstCases = test.WorstLossDataPerWavelengthList.Where(d => d.Wavelength == wavelen);
                        var statusList = worstCases.Select(d => d.Status).ToList();
                        // Any Fail makes the whole wavelength Fail. Otherwise any Unknown gives
                        // NA, and only then Pass. An empty list gives Pass, and the rows after the
                        // loss label are then skipped.
                        var wavelengthStatus = statusList.Contains(ResultStatus.Fail) ? ResultStatus.Fail :
                                (statusList.Contains(ResultStatus.NotSet) ? ResultStatus.NotSet : ResultStatus.Pass);
                        if (wavelengthStatus == ResultStatus.Fail)
                        {
                            tbl.Cell[nextRow, s4wlCol].OverrideDefaultTextBrush(m_redBrush);
                        }
                        tbl.Cell[nextRow, s4wlCol].SetText(EnumString.Text(wavelengthStatus));
                        nextRow++; //skip past wavelength result row

                        if (first02)
                        {
                            tbl.NewRow();
                            tbl.Cell[nextRow, 0].SetText(
                                string.Format("{0} {1}", TextLib.Txt.LOSS_PNT, TextLib.Txt.PARENS_DB));
                        }

                        // With no worst-case data for this wavelength its remaining rows are skipped.
                        // If it was the first wavelength shown, the next one builds its own rows.
                        if (!worstCases.Any())
                        {
                            continue;
                        }

                        // A broken fiber anywhere at this wavelength replaces the loss value with
                        // the Open label and makes the margin print as "--".
                        bool anyFibersBroken = worstCases.Any(d => d.IsFiberBroken);
                        if (anyFibersBroken)
                        {
                            tbl.Cell[nextRow, s4wlCol].SetText(TextLib.Txt.OPEN_PNT);
                        }
                        else
                        {
                            // Entries whose limit, margin and loss are all zero are treated as
                            // empty. For losses 0.8 and 1.2 plus one all-zero entry, the cell
                            // shows 1.20; if only empty entries remain, it shows 0.
                            var validCases = worstCases.Where(d => d.LimitValue != 0 || d.Margin != 0 || d.LossValue != 0);
                            double worstLoss = double.NaN;
                            if (validCases.Any())
                            {
                                worstLoss = validCases.Max(d => d.LossValue);
                            }
                            else
                            {
                                worstLoss = 0;
                            }
                            tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(worstLoss, 2));
                        }


                        //Get limit value which is the same for all cases at this wavelength (unless it was loaded from an old database that didn't save it)
                        var limitValue = worstCases.FirstOrDefault(d => d.LimitValue > 0)?.LimitValue ?? 0; 

                        // With a high limit in use, the labels become Max variants when a low
                        // limit is also shown and plain Limit/Margin otherwise; only the first
                        // wavelength pass adds and labels the rows.
                        if (showLimitHi)
                        {
                            nextRow++;
                            if (first02)
                            {
                                tbl.NewRow();
                                tbl.Cell[nextRow, 0].SetText(
                                    (showLimitLo ? TextLib.Txt.LIMIT_MAX : TextLib.Txt.LIMIT_PNT) + " " + TextLib.Txt.PARENS_DB);
                            }
                            if (limitValue >= 0)
                            {
                                var limit = new MeasParam(0, limitValue, MeasUnits.Db, 2);
                                tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(limit, false));
                            }
                            else
                            {
                                tbl.Cell[nextRow, s4wlCol].SetText("--");
                            }

                            nextRow++;
                            if (first02)
                            {
                                tbl.NewRow();
                                tbl.Cell[nextRow, 0].SetText(
                                    (showLimitLo ? TextLib.Txt.MARGIN_MAX : TextLib.Txt.MARGIN_PNT) + " " + TextLib.Txt.PARENS_DB);
                            }

                            // The margin shown is the smallest nonzero, finite margin. For margins
                            // 0.5, -0.3, 0 and infinity, the result is -0.30; with none left it is
                            // 0.
                            var realMargins = worstCases.Where(d => d.Margin != 0 && !double.IsInfinity(d.Margin)).Select(d => d.Margin);
                            double margin = realMargins.Any() ? realMargins.Min() : 0;
                            if (anyFibersBroken || double.IsNaN(margin))
                            {
                                tbl.Cell[nextRow, s4wlCol].SetText("--");
                            }
                            else
                            {
                                tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(margin, 2));
                            }
                        }
                        else
                        {
                            // Without the high-limit flag, the plain limit and margin rows are
                            // still written, calling NewRow and labelling column 0 on every
                            // wavelength pass.
                            nextRow++;
                            tbl.NewRow();
                            tbl.Cell[nextRow, 0].SetText(string.Format("{0} {1}", TextLib.Txt.LIMIT_PNT, TextLib.Txt.PARENS_DB));
                            if (limitValue >= 0)
                            {
                                var limit = new MeasParam(0, limitValue, MeasUnits.Db, 2);
                                tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(limit, false));
                            }
                            else
                            {
                                tbl.Cell[nextRow, s4wlCol].SetText("--");
                            }

                            nextRow++;
                            tbl.NewRow();
                            tbl.Cell[nextRow, 0].SetText(string.Format("{0} {1}", TextLib.Txt.MARGIN_PNT, TextLib.Txt.PARENS_DB));

                            var realMargins = worstCases.Where(d => d.Margin != 0 && !double.IsInfinity(d.Margin)).Select(d => d.Margin);                           
                            double margin = realMargins.Any() ? realMargins.Min() : 0;
                            if (anyFibersBroken || Double.IsNaN(margin))
                            {
                                tbl.Cell[nextRow, s4wlCol].SetText("--");
                            }
                            else
                            {
                                tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(margin, 2));
                            }
                        }


                        // Unlike the high limit, the low limit and low margin come from the
                        // wavelength's loss measurement, not from the worst-case list.
                        if (showLimitLo)
                        {
                            nextRow++;
                            if (first02)
                            {
                                tbl.NewRow();
                                tbl.Cell[nextRow, 0].SetText(
                                    TextLib.Txt.LIMIT_MIN + " " + TextLib.Txt.PARENS_DB);
                            }
                            tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(loss[wlIdx].LimitLo, false));

                            nextRow++;
                            if (first02)
                            {
                                tbl.NewRow();
                                tbl.Cell[nextRow, 0].SetText(
                                    TextLib.Txt.MARGIN_MIN + " " + TextLib.Txt.PARENS_DB);
                            }
                            tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(loss[wlIdx].MarginLo, false));
                        }

                        nextRow++;
                        if (first02)
                        {
                            tbl.NewRow();
                            tbl.Cell[nextRow, 0].SetText(
                                string.Format("{0} ({1})", TextLib.Txt.REFERENCE_PNT, TextLib.Txt.DBM));
                        }

                        // Reference power comes from the entry with the highest loss among those
                        // with a nonzero limit or loss. OrderByDescending is stable, so on a tie
                        // the earlier entry wins. With losses 0.4 and 1.1, the reference of the
                        // 1.1 entry is printed; with no such entry, 0.00 is printed.
                        var validLosses = worstCases.Where(d => d.LimitValue != 0 || d.LossValue != 0);
                        var lossOfWorstFiber = validLosses.Any() ? 
                            validLosses.OrderByDescending(d => d.LossValue).FirstOrDefault() : null;
                        if (lossOfWorstFiber != null)
                        {
                            tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text((double)lossOfWorstFiber.ReferencePower, 2));
                        }
                        else
                        {
                            tbl.Cell[nextRow, s4wlCol].SetText(DataString.Text(0d, 2));
                        }

                        // From here on, later wavelengths reuse the rows created above instead of
                        // adding new ones.
                        first02 = false;
                    }
                }
            } //For each wavelength

            tbl.NewRow();

            //Polarity results
            int polRow = tbl.NewRow();
            // The two polarity rows are appended after a blank row, whether or not any wavelength
            // was printed.
            tbl.Cell[polRow, 0].SetText(TextLib.Txt.EXPECTED_POLARITY);
            tbl.Cell[polRow, 1].SetText(EnumString.Text(test.ExpectedPolarity));
            polRow = tbl.NewRow();
            tbl.Cell[polRow, 0].SetText(TextLib.Txt.POLARITY);
            // test is already known to be non-null here. NotSet is only a fallback value.
            ResultStatus polStatus = test?.PolarityStatus ?? ResultStatus.NotSet;
            // The polarity status is upper-cased, and a Fail is drawn in red in column 2.
            string polStatString = EnumString.Text(polStatus).ToUpperInvariant();
            if (polStatus == ResultStatus.NotSet)
            {
                polStatString = EnumString.Text(ResultStatus.NotSet).ToUpperInvariant();
            }
            if (polStatus == ResultStatus.Fail)
            {
                tbl.Cell[polRow, 2].OverrideDefaultTextBrush(m_redBrush);
            }
            tbl.Cell[polRow, 1].SetText(EnumString.Text(test.MeasuredPolarity));
            tbl.Cell[polRow, 2].SetText(polStatString);
        }

        /// <summary>
        /// Returns false when test is null or when any strip or table step fails, and true after
        /// the multi-fiber table strip is finished. For loss tests whose record metadata has a
        /// length, a one-cell length strip, labeled as a manual entry, comes first.
        /// </summary>
        private bool MultiFiberResults(MultiFiberTest test, ref RptGenResult rptGenRes, bool outlineTable)
        {
            if (test == null)
                return false;

            //Show length for loss measurement
            if (test.IsLoss)
            {
                RecordMetaData meta = m_testRec != null ? m_testRec.GetMetaData() : null;
                // NaN marks a missing length; it stays NaN when there is no test record or no
                // metadata, and the length strip is then skipped.
                double length = double.NaN;

                if (meta != null)
                {
                    // Picks the metadata length in meters or feet according to the current length
                    // unit option, so no conversion is needed.
                    length = UnitMgr.LengthOptionIsMeters() ? meta.LengthMeters : meta.LengthFeet;
                }

                if (!double.IsNaN(length))
                {
                    if (!StartHorzStrip(0.1f, ReportUnits.Inches, ref rptGenRes))
                    {
                        return false;
                    }

                    ReportTable lenTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (lenTable == null)
                    {
                        return false;
                    }
                    lenTable.DefaultCellMargins(0.0f, 0.1f, ReportUnits.Inches);

                    // One column and one row are added, which is why the text goes into cell [0,
                    // 0].
                    int tIdx = lenTable.NewColumn();
                    tIdx = lenTable.NewRow();
                    string val = string.Format("{0}: {1} ({2})",
                        TextLib.Txt.LEN_CHOICE_PNT,
                        UnitMgr.LengthString(length, UnitMgr.LengthOptionIsMeters(), true),
                            TextLib.Txt.MANUAL_ENTRY);
                    lenTable.Cell[0, 0].SetText(val);

                    if (!FinishTopHorzStrip(false, ref rptGenRes))
                    {
                        return false;
                    }
                }
            }

            if (!StartHorzStrip(0.1f, ReportUnits.Inches, ref rptGenRes))
            {
                return false;
            }

            ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
            if (tbl == null)
                return false;
            tbl.DefaultCellMargins(0.1f, 0.0f, ReportUnits.Inches);
            // Borders are drawn with m_borderPen only when the caller asks for an outlined table.
            if (outlineTable)
            {
                tbl.DefaultBorders(m_borderPen, true, false, false);
            }
            tbl.DefaultTextFont = m_arialSmall;
            // FillMultiFiberTable is static, so the fail brush and border pen are passed in
            // explicitly rather than read from instance fields.
            FillMultiFiberTable(test, tbl, m_redBrush, m_borderPen);

            if (!FinishTopHorzStrip(false, ref rptGenRes))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds all columns first, then the header rows, then one row per fiber and wavelength.
        /// With one wavelength and both limits in use, the columns are fiber, status, loss, limit
        /// min, limit max, margin and reference (7 in all). Non-loss tests get fiber, an optional
        /// wavelength column and power. Returns without changes when test or tbl is null.
        /// </summary>
        public static void FillMultiFiberTable(MultiFiberTest test, ReportTable tbl, Brush failBrush, Pen borderPen)
        {
            if (test == null || tbl == null)
                return;

            bool limitUsed = false;
            bool limitLoUsed = false;
            test.CheckLossLimitInfo(ref limitUsed, ref limitLoUsed);
            // Column 0 holds the fiber label; a wavelength column is added only when the test has
            // more than one wavelength.
            int colIdx = tbl.NewColumn();
            if (test.WavelenCount > 1)
                colIdx = tbl.NewColumn();
            // The status column keeps the default alignment, while the numeric loss columns that
            // follow are right aligned.
            if (test.IsLoss)
            {
                //Loss columns should be right aligned
                colIdx = tbl.NewColumn();
                // The base of 2 covers the loss and reference columns; each limit in use adds one
                // column, and any limit adds one more for the margin.
                int colIdxMax = 2;
                //Has either: limit and/or limit lo columns and/or margin column
                if (limitUsed)
                    colIdxMax += 1;
                if (limitLoUsed)
                    colIdxMax += 1;
                if (limitUsed || limitLoUsed)
                    colIdxMax += 1;

                for (int i = 0; i < colIdxMax; i++)
                {
                    colIdx = tbl.NewColumn();
                    tbl.Column[colIdx].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                }
            }
            else
            {
                colIdx = tbl.NewColumn();
                tbl.Column[colIdx].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
            }

            //Headers
            int rowIdx = tbl.NewRow();
            // With several wavelengths, one header row carries the Wavelength title and the column
            // titles between border lines.
            if (test.WavelenCount > 1)
                tbl.Row[rowIdx].SetLineBorder(borderPen, true, true);
            tbl.Row[rowIdx].SetTopMargin(0.05f, ReportUnits.Inches);
            tbl.Row[rowIdx].SetBottomMargin(0.03f, ReportUnits.Inches);
            colIdx = 1; //Fiber name/number column is next
            if (test.WavelenCount > 1)
            {
                tbl.Cell[rowIdx, colIdx++].SetText(TextLib.Txt.WAVELENGTH);
            }
            else
            {
                // With a single wavelength, its value sits in a row of its own above the column
                // titles: over the loss column (2) for loss tests and over the power column (1)
                // otherwise.
                if (test.IsLoss)
                    tbl.Cell[rowIdx, 2].SetText(string.Format("{0} nm", (int)test.GetWavelength(0)));
                else
                    tbl.Cell[rowIdx, 1].SetText(string.Format("{0} nm", (int)test.GetWavelength(0)));
                rowIdx = tbl.NewRow();
            }
            if (test.IsLoss)
            {
                tbl.Cell[rowIdx, colIdx++].SetText(TextLib.Txt.STATUS);
                tbl.Cell[rowIdx, colIdx++].SetText(string.Format("{0} (dB)", TextLib.Txt.LOSS_PNT));
                if (limitLoUsed)
                    tbl.Cell[rowIdx, colIdx++].SetText(string.Format("{0} (dB)", TextLib.Txt.LIMIT_MIN));
                if (limitUsed && !limitLoUsed)
                    tbl.Cell[rowIdx, colIdx++].SetText(string.Format("{0} (dB)", TextLib.Txt.LIMIT_PNT));
                else if (limitUsed & limitLoUsed)
                    tbl.Cell[rowIdx, colIdx++].SetText(string.Format("{0} (dB)", TextLib.Txt.LIMIT_MAX));

                if (limitLoUsed || limitUsed)
                    tbl.Cell[rowIdx, colIdx++].SetText(string.Format("{0} (dB)", TextLib.Txt.MARGIN_PNT));
                tbl.Cell[rowIdx, colIdx].SetText(string.Format("{0} ({1})", TextLib.Txt.REFERENCE_PNT, TextLib.Txt.DBM));
            }
            else
            {
                tbl.Cell[rowIdx, colIdx].SetText(string.Format("{0} ({1})",
                    TextLib.Txt.POWER_PNT, UnitMgr.PowerUnitsString()));
            }

            // Each fiber is labeled with the FIBER text followed by its 1-based number. wIdx 0
            // asks GetMsmt for the first wavelength and wIdx 1 for the second.
            for (int fIdx = 0; fIdx < test.FiberCount; fIdx++)
            {
                rowIdx = tbl.NewRow();
                tbl.Row[rowIdx].SetTopMargin(0.03f, ReportUnits.Inches);
                tbl.Cell[rowIdx, 0].SetText(string.Format("{0}{1}", TextLib.Txt.FIBER, fIdx + 1));
                bool first = false;
                bool firstRowWithField = false;
                for (int wIdx = 0; wIdx < 2; wIdx++)
                {
                    SingleMeasurement msmt = test.GetMsmt(fIdx, (wIdx == 1));
                    if (msmt != null)
                    {
                        // The second wavelength gets a new bordered row only when the first one
                        // was present; otherwise it is written into the fiber's own row.
                        if (wIdx == 0)
                        {
                            first = true;
                        }
                        else if (first)
                        {
                            rowIdx = tbl.NewRow();
                            tbl.Row[rowIdx].SetLineBorder(borderPen, false, true);
                        }
                        colIdx = 1;
                        if (test.WavelenCount > 1)
                        {
                            float wavelen = msmt.Wavelength;
                            if (wavelen > 0)
                                tbl.Cell[rowIdx, colIdx++].SetText(string.Format("{0} nm", (int)wavelen));
                        }

                        if (test.IsLoss)
                        {
                            // A failed loss measurement turns the whole row red, but only when a
                            // fail brush is supplied.
                            if (msmt.Status == ResultStatus.Fail && failBrush != null)
                            {
                                tbl.Row[rowIdx].DefaultTextBrush = failBrush;
                            }
                            tbl.Cell[rowIdx, colIdx++].SetText(EnumString.Text(msmt.Status));
                            tbl.Cell[rowIdx, colIdx++].SetText(DataString.Text(msmt.Measured, false));
                            if (limitLoUsed)
                                tbl.Cell[rowIdx, colIdx++].SetText(DataString.Text(msmt.LimitLo, false));
                            if (limitUsed)
                                tbl.Cell[rowIdx, colIdx++].SetText(DataString.Text(msmt.LimitHi, false));
                            if (limitLoUsed || limitUsed)
                                tbl.Cell[rowIdx, colIdx++].SetText(DataString.Text(msmt.Margin, false));
                            tbl.Cell[rowIdx, colIdx++].SetText(DataString.Text(msmt.LossReference, false));
                        }
                        else
                        {
                            tbl.Cell[rowIdx, colIdx].SetText(DataString.Text(msmt.Measured, false));
                        }
                    }
                }
                // When the first wavelength is missing in a multi-wavelength test, an empty
                // bordered row is added after the fiber's row.
                if (!first && !firstRowWithField && test.WavelenCount > 1)
                {
                    rowIdx = tbl.NewRow();
                    tbl.Row[rowIdx].SetBottomMargin(0.03f, ReportUnits.Inches);
                    tbl.Row[rowIdx].SetLineBorder(borderPen, false, true);
                }
            }
            // The bottom margin goes on the last row written, which is the header row when
            // FiberCount is 0.
            tbl.Row[rowIdx].SetBottomMargin(0.05f, ReportUnits.Inches);
        }

        /// <summary>
        /// Returns 0 when no MPO loss table is generated or when the standards strip cannot be
        /// completed, and 1 otherwise; all logging goes into a context that is disposed when the
        /// method exits. The loss table comes first, then an optional three-column table of
        /// compliant network standards.
        /// </summary>
        protected virtual int AddCompliantMpoFibNetStds(ref RptGenResult rptGenRes, bool graphicalFmt, TesterInterfaceBase.TestID testType)
        {
            using(var subCtx = TesterInterfaceBase.Log.StartContext("Generating MPO Loss table and network standards"))
            {
                rptGenRes = RptGenResult.OK;

                // Get the MPO loss table
                var mpoLossRes = m_testRec.GetMpoLossInterface();
                m_testRec?.GetBrief();

                // Any test type other than MpoLossEnd1 reads the End2 side.
                TesterInterfaceBase.FiberEnd fiberSide = TesterInterfaceBase.FiberEnd.End2;
                if (testType == TesterInterfaceBase.TestID.MpoLossEnd2)
                {
                    fiberSide = TesterInterfaceBase.FiberEnd.End2;
                }
                else if (testType == TesterInterfaceBase.TestID.MpoLossEnd1)
                {
                    fiberSide = TesterInterfaceBase.FiberEnd.End1;
                }

                MpoLossTest mpoLossTest = null;
                if (mpoLossRes != null)
                {
                    mpoLossTest = mpoLossRes.GetMpoLossTest(fiberSide);
                }

                bool mpoLossTableAdded = false;
                if (mpoLossTest != null)
                {
                    mpoLossTableAdded = GenerateMpoLossTable(mpoLossTest, fiberSide, ref rptGenRes);
                }

                // Without a loss table, standards are not shown at all.
                if (!mpoLossTableAdded)
                {
                    return 0;
                }

                // A compliance list is fetched only for the two MPO loss test IDs; any other type
                // takes the no-standards branch below.
                FiComplianceList reCertCompList = null;
                if (testType == TesterInterfaceBase.TestID.MpoLossEnd2)
                {
                    reCertCompList = ReCertMgr.GetMpoFiComplianceList(m_testRec, TesterInterfaceBase.FiberEnd.End2);
                }

                if (testType == TesterInterfaceBase.TestID.MpoLossEnd1)
                {
                    reCertCompList = ReCertMgr.GetMpoFiComplianceList(m_testRec, TesterInterfaceBase.FiberEnd.End1);
                }

                if (reCertCompList != null && reCertCompList.stdList != null && reCertCompList.stdList.Count > 0)
                {
                    TesterInterfaceBase.Log.AddContextDetail("Generating network standards", reCertCompList.stdList.Count.ToString());
                    // Need a new strip to flush out the prior one
                    float padStrip = 0.3f;
                    if (this.StartHorzStrip(padStrip, ReportUnits.Inches, ref rptGenRes))
                    {
                        // Create ReportTable
                        var compTbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                        if (compTbl == null)
                        {
                            return 0;
                        }

                        compTbl.DefaultTextFont = m_arialSmall;
                        // Three columns, with a 0.2 inch right margin after the first two.
                        for (int i = 0; i < 3; i++)
                        {
                            int tIdx = compTbl.NewColumn();
                            if (i < 2)
                                compTbl.Column[tIdx].SetRightMargin(0.2f, ReportUnits.Inches);
                        }
                        int rowIdx = compTbl.NewRow();
                        int colIdx = 0;
                        compTbl.Cell[rowIdx, colIdx].SetText(TextLib.Txt.NET_STD);
                        rowIdx = compTbl.NewRow();
                        // Standards fill three columns per row. Empty entries are skipped without
                        // taking a column, so 7 entries with one empty fill two rows of three.
                        for (int i = 0; i < reCertCompList.stdList.Count; i++)
                        {
                            if (colIdx == 3)
                            {
                                rowIdx = compTbl.NewRow();
                                colIdx = 0;
                            }

                            string stdCell = reCertCompList.stdList[i];
                            if (!string.IsNullOrEmpty(stdCell))
                            {
                                // The standard at maxMbsIndex gets an asterisk; a negative index
                                // marks none.
                                if (reCertCompList.maxMbsIndex >= 0 && i == reCertCompList.maxMbsIndex)
                                {
                                    stdCell += "*";
                                }
                                compTbl.Cell[rowIdx, colIdx].SetText(stdCell);
                                colIdx++;
                            }
                        }
                        // The footnote needs a positive maxMbs. A blank spacer row comes first,
                        // then a row merged over all three columns.
                        if (reCertCompList.maxMbs > 0)
                        {
                            int tIdx = compTbl.NewRow();

                            rowIdx = compTbl.NewRow();

                            compTbl.Row[rowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                            compTbl.Row[rowIdx].MergeCells(0, 3); // spans across 3 columns

                            // Footer text stays empty when the core type is NotSet, and no
                            // footnote text is written then.
                            string footerText = "";
                            if (reCertCompList.coreType != FiberCoreType.NotSet)
                                if (reCertCompList.coreType == FiberCoreType.Singlemode)
                                    footerText = TextLib.Txt.FIB_APP_SM;
                                else
                                    footerText = TextLib.Txt.FIB_APP_MM;

                            if (!string.IsNullOrEmpty(footerText))
                            {
                                // The core-type template is filled with maxMbs as its argument.
                                string appName = string.Format(footerText, reCertCompList.maxMbs);
                                compTbl.Cell[rowIdx, 0].SetText(string.Format("* {0}", appName));
                            }
                        }

                        if (!FinishTopHorzStrip(false, ref rptGenRes))
                        {
                            return 0;
                        }

                        // An empty strip fills the remaining page height minus 0.1 inch; its own
                        // result is not checked.
                        float availHeight = m_page.AvailableHeight();
                        if (availHeight > 0.1f)
                        {
                            StartHorzStrip(availHeight - m_page.ConvertY(0.1f, ReportUnits.Inches), ReportUnits.ReportPageUnits, ref rptGenRes);
                            FinishTopHorzStrip(false, ref rptGenRes);
                        }

                        return 1;
                    }
                    else
                    {
                        return mpoLossTableAdded ? 1 : 0;
                    }
                }
                else
                {
                    TesterInterfaceBase.Log.AddContextDetail("No network standards to display", "MPO Loss table only");
                    if (mpoLossTableAdded)
                    {
                        float availHeight = m_page.AvailableHeight();
                        if (availHeight > 0.1f)
                        {
                            StartHorzStrip(availHeight - m_page.ConvertY(0.1f, ReportUnits.Inches), ReportUnits.ReportPageUnits, ref rptGenRes);
                            FinishTopHorzStrip(false, ref rptGenRes);
                        }

                        return 1;
                    }
                    else
                    {
                        return mpoLossTableAdded ? 1 : 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns 1 when there is no compliance list or the table was placed, and 0 when table
        /// creation fails or strip finishing reports false. Uses the same three-per-row layout and
        /// footnote as the MPO version, but with 0.2 inch padding.
        /// </summary>
        protected virtual int AddCompliantFibNetStds(ref RptGenResult rptGenRes, bool graphicalFmt)
        {
            rptGenRes = RptGenResult.OK;

            FiComplianceList reCertCompList = ReCertMgr.GetFiComplianceList(m_testRec);

            // ok stays true when there is nothing to show, so an empty or missing list still
            // returns 1.
            bool ok = true;
            if (reCertCompList != null && reCertCompList.stdList != null && reCertCompList.stdList.Count > 0)
            {
                float padStrip = 0.2f;
                if (StartHorzStrip(padStrip, ReportUnits.Inches, ref rptGenRes))
                {
                    ReportTable compTbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (compTbl == null)
                    {
                        return 0;
                    }
                    compTbl.DefaultTextFont = m_arialSmall;
                    for (int i = 0; i < 3; i++)
                    {
                        int tIdx = compTbl.NewColumn();
                        if (i < 2)
                            compTbl.Column[tIdx].SetRightMargin(0.2f, ReportUnits.Inches);
                    }
                    int rowIdx = compTbl.NewRow();
                    int colIdx = 0;
                    compTbl.Cell[rowIdx, colIdx].SetText(TextLib.Txt.NET_STD);
                    rowIdx = compTbl.NewRow();
                    for (int i = 0; i < reCertCompList.stdList.Count; i++)
                    {
                        if (colIdx == 3)
                        {
                            rowIdx = compTbl.NewRow();
                            colIdx = 0;
                        }

                        string stdCell = reCertCompList.stdList[i];
                        if (!string.IsNullOrEmpty(stdCell))
                        {
                            if (reCertCompList.maxMbsIndex >= 0 && i == reCertCompList.maxMbsIndex)
                            {
                                stdCell += "*";
                            }
                            compTbl.Cell[rowIdx, colIdx].SetText(stdCell);
                            colIdx++;
                        }
                    }
                    if (reCertCompList.maxMbs > 0)
                    {
                        int tIdx = compTbl.NewRow();

                        rowIdx = compTbl.NewRow();

                        compTbl.Row[rowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                        compTbl.Row[rowIdx].MergeCells(0, 3); // spans across 3 columns

                        string footerText = "";
                        if (reCertCompList.coreType != FiberCoreType.NotSet)
                            if (reCertCompList.coreType == FiberCoreType.Singlemode)
                                footerText = TextLib.Txt.FIB_APP_SM;
                            else
                                footerText = TextLib.Txt.FIB_APP_MM;

                        if (!string.IsNullOrEmpty(footerText))
                        {
                            string appName = string.Format(footerText, reCertCompList.maxMbs);
                            compTbl.Cell[rowIdx, 0].SetText(string.Format("* {0}", appName));
                        }
                    }

                    //Separate strip for graphical version
                    if (graphicalFmt)
                    {
                        // In graphical format the table gets its own strip, and the result of
                        // finishing that strip decides the return value.
                        ok = FinishTopHorzStrip(false, ref rptGenRes);
                    }
                    else
                    {
                        //Text only, can't use separate strip, 
                        //if standard list is too big, get rid of standard list and try again,
                        float curHeight = m_page.GetUsableRect().Size.Height;
                        // The usable height is reduced by the strip padding and one character of
                        // spacing before the table height is compared with it.
                        curHeight -= m_page.ConvertY(padStrip, ReportUnits.Inches);
                        //By eye: In worst case, header needs 1.7 lines, end txt needs 1.3 lines,
                        //Either we can finish inside one line, or we will need at least 4 more
                        //so, take 1 characer of padding after w/ normal standards
                        curHeight -= m_page.ConvertY(1f, ReportUnits.Characters);
                        //If the table doesn't fit on one page, remove and retry
                        if (compTbl.GetHeight() > curHeight)
                        {
                            // Removing the strip takes the whole standards table off the page, and
                            // the method then returns 0.
                            m_page.RemoveCurrentStrip();
                            ok = false;
                        }
                        else
                        {
                            FinishTopHorzStrip(true, ref rptGenRes);
                            ok = true;
                        }
                    }
                }
            }

            if (!ok)
            {
                return 0;
            }

            return 1;
        }
    }
}
