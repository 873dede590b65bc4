/*
 * Writes text sections of an autotest report onto m_page: three telco/PoE voltage sections and two
 * OTDR result tables. The telco methods each open a horizontal strip, build a small table and fill
 * it row by row through AddDataToTable, which tracks the current row in the shared field row. The
 * OTDR methods can resume across pages. They keep progress in m_otdrReportState.NextEventIndex,
 * where -1 means start from the heading, and list events from the highest index down. After adding
 * rows they compare the table height with the usable page height. They return 0 when the caller
 * must call again on a new page, and 1 when the section is finished or cannot be produced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator
    {
        /// <summary>
        /// Builds the telco system section: a heading, a pair-voltage heading and one line for each
        /// of four pairs, read from testBrief.telcoPassivePoeTest. It returns PartFailed without
        /// touching the page when the metadata is missing, and Aborted if no table can be created.
        /// Otherwise it returns what FinishTopHorzStrip(true) reports.
        /// </summary>
        private RptGenResult AddTelcoTextTelco(TestBrief testBrief)
        {
            
            // The using block disposes the log context on every return path, including the early
            // ones.
            using (Log.StartContext("Generating text Telco"))
            {
              

                // This check runs before any strip is started, so a missing-metadata failure adds
                // nothing to the page.
                if (m_testRec.GetMetaData() == null)
                {
                    Log.ErrMsg("missing Cable result");
                    return RptGenResult.PartFailed;
                }

                // StartHorzStrip reports through rptGenRes, but the value returned by this method
                // comes from FinishTopHorzStrip.
                RptGenResult rptGenRes = RptGenResult.OK;

                // If no strip can be started, the table is skipped but FinishTopHorzStrip is still
                // called below.
                if (StartHorzStrip(ref rptGenRes))
                {
                    m_page.SetOpenStripBackground(m_borderBrush);

                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    // Returning here skips FinishTopHorzStrip for the strip just opened.
                    if (tbl == null)
                        return RptGenResult.Aborted;

                    int col = tbl.NewColumn();
                    // The first column gets a 0.2-inch right margin. The second column's default
                    // font is the fixed-width m_courier.
                    tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);


                    col = tbl.NewColumn();
                    tbl.Column[col].DefaultTextFont = m_courier;


                    //1st  channel
                    string spacer = "|";
                    // A blank leading row gives spacing. Empty text gets no brush override in
                    // AddDataToTable.
                    AddDataToTable(tbl, "", true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_TELCO_SYSTEM, true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_PAIR_VOLTAGE, true, 0);
                    // Each pair line is the label, two spaces, "|", one space, then the reading
                    // with every "V" character removed. For example, a reading of "48V" gives
                    // label + "  | 48".
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_1_2 + "".PadLeft(2) + spacer + "".PadLeft(1) + testBrief.telcoPassivePoeTest.GetTesterInfomation(Constant.PAIR12).Replace("V", ""), true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_3_6 + "".PadLeft(2) + spacer + "".PadLeft(1) + testBrief.telcoPassivePoeTest.GetTesterInfomation(Constant.PAIR36).Replace("V", ""), true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_4_5 + "".PadLeft(2) + spacer + "".PadLeft(1) + testBrief.telcoPassivePoeTest.GetTesterInfomation(Constant.PAIR45).Replace("V", ""), true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_7_8 + "".PadLeft(2) + spacer + "".PadLeft(1) + testBrief.telcoPassivePoeTest.GetTesterInfomation(Constant.PAIR78).Replace("V", ""), true, 0);
                }



                // This return sits inside the using block, so the log context closes after the
                // strip is finished.
                return FinishTopHorzStrip(true);
            }
        }

        /// <summary>
        /// Builds the passive PoE section with the same setup and failure results as the telco
        /// section. Instead of one value per pair, it shows two pair-to-pair readings, each placed
        /// between the labels of the two pairs it relates.
        /// </summary>
        private RptGenResult AddTelcoTextPassive(TestBrief testBrief)
        {

            using (Log.StartContext("Generating text PassivePoE"))
            {


                if (m_testRec.GetMetaData() == null)
                {
                    Log.ErrMsg("missing Cable result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult rptGenRes = RptGenResult.OK;

                if (StartHorzStrip(ref rptGenRes))
                {
                    m_page.SetOpenStripBackground(m_borderBrush);

                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return RptGenResult.Aborted;

                    int col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);


                    col = tbl.NewColumn();
                    tbl.Column[col].DefaultTextFont = m_courier;


                    //1st  channel
                    string spacer = "|";
                    AddDataToTable(tbl, "", true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_PASSIVE_POE, true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_PAIR_VOLTAGE, true, 0);
                    // A group is three rows: the first pair label ending in "|", an indented row
                    // holding the reading, then the partner pair label.
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_1_2 + "".PadLeft(2) + spacer , true, 0);
                    // Five spaces, "| ", then the reading with "V" removed, so this row sits under
                    // the label rows' separator.
                    AddDataToTable(tbl, "".PadLeft(5) + spacer + "".PadLeft(1) + testBrief.telcoPassivePoeTest.GetTesterInfomation("pair12topair36").Replace("V", ""), true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_3_6 + "".PadLeft(2) + spacer + "".PadLeft(1), true, 0);
                    // The dashed row separates the first pair group from the second.
                    AddDataToTable(tbl, "------------", true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_4_5 + "".PadLeft(2) + spacer, true, 0);
                    AddDataToTable(tbl, "".PadLeft(5) + spacer + "".PadLeft(1) + testBrief.telcoPassivePoeTest.GetTesterInfomation("pair45topair78").Replace("V", ""), true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_7_8 + "".PadLeft(2) + spacer + "".PadLeft(1), true, 0);
                }



                return FinishTopHorzStrip(true);
            }
        }

        /// <summary>
        /// Builds the unexpected-voltage section. It has the same setup and failure results as the
        /// other telco sections, but only one data line.
        /// </summary>
        private RptGenResult AddTelcoTextUnexpectedVoltage(TestBrief testBrief)
        {

            using (Log.StartContext("Generating text UnexpectedVoltage"))
            {


                if (m_testRec.GetMetaData() == null)
                {
                    Log.ErrMsg("missing Cable result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult rptGenRes = RptGenResult.OK;

                if (StartHorzStrip(ref rptGenRes))
                {
                    m_page.SetOpenStripBackground(m_borderBrush);

                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (tbl == null)
                        return RptGenResult.Aborted;

                    int col = tbl.NewColumn();
                    tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);


                    col = tbl.NewColumn();
                    tbl.Column[col].DefaultTextFont = m_courier;


                    //1st  channel
                    AddDataToTable(tbl, "", true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_UNEXPECTED_VOLTAGE, true, 0);
                    AddDataToTable(tbl, TextLib.Txt.ARROYO_PAIR_VOLTAGE, true, 0);
                    // The line joins three tester strings as "positive,negative | voltage", and
                    // "V" is removed only from the voltage. For example, "a", "b" and "30V" give
                    // "a,b | 30".
                    AddDataToTable(tbl, testBrief.telcoPassivePoeTest.GetTesterInfomation(Constant.POSITIVE) + "," + testBrief.telcoPassivePoeTest.GetTesterInfomation(Constant.NEGATIVE) + " | " + testBrief.telcoPassivePoeTest.GetTesterInfomation(Constant.VOLTAGE).Replace("V", ""), true,0);

                }



                return FinishTopHorzStrip(true);
            }
        }

        

        /// <summary>
        /// Writes data into column col of a new row (isNewRow true) or of the row held in the
        /// shared field row, then colours non-empty text. Both overloads and any caller passing
        /// isNewRow false depend on that field still pointing at a row of the same tbl.
        /// </summary>
        public void AddDataToTable(ReportTable tbl, string data, bool isNewRow = true, int col = 0)
        {
            if (isNewRow)
            {
                // The result goes into the field rather than a local, so later calls with isNewRow
                // false, and the brush overload, reach this same row.
                row = tbl.NewRow();
                tbl.Cell[row, col].SetText(data);
            }
            else
            {
                tbl.Cell[row, col].SetText(data);
            }
            // Empty text keeps the table's default brush. Non-empty text turns red when
            // StatusBrush returns false, and black otherwise.
            if (!string.IsNullOrEmpty(data))
            {
                if (!StatusBrush(data))
                {
                    tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                }
                else
                {
                    tbl.Cell[row, col].OverrideDefaultTextBrush(m_blackTextBrush);
                }
            }

        }
        /// <summary>
        /// Applies the normal text and status colouring first. A non-null brush then replaces that
        /// colour on the same cell, found through the row field. A null brush leaves the status
        /// colour in place.
        /// </summary>
        public void AddDataToTable(ReportTable tbl, string data, bool isNewRow, int col, Brush brush)
        {
            AddDataToTable(tbl, data, isNewRow, col);
            if (brush != null)
            {
                tbl.Cell[row, col].OverrideDefaultTextBrush(brush);
            }
        }




        /// <summary>
        /// Writes the bidirectional-average OTDR table. On the first page it adds a name/status
        /// strip, then a table of wavelength groups, the overall loss and the per-event losses. It
        /// returns 1 when done or when data is missing, and 0 when the caller must call again on a
        /// fresh page, with progress kept in m_otdrReportState.NextEventIndex.
        /// </summary>
        private int AddOtdrBidirAvgTableText(ref RptGenResult rptGenRes)
        {
            // Resetting to OK makes rptGenRes describe only this call. Fit results are merged in
            // with Update.
            rptGenRes = RptGenResult.OK;

            var resultBrief = m_testRec.GetBrief();
            var testBrief = resultBrief != null ? resultBrief[TestID.OtdrBidirAvgTable] : null;
            // A missing brief is reported as PartFailed and returns 1, so the caller does not
            // retry.
            if (testBrief == null)
            {
                Log.ErrMsg("missing test brief");
                rptGenRes = RptGenResult.PartFailed;
                return 1;
            }

            var fitRes = RptGenResult.OK;

            // On resumed pages (NextEventIndex of 0 or more) the name/status strip is skipped and
            // only the event table continues.
            if (m_otdrReportState.NextEventIndex == -1)     // processing 'top of page'
            {
                // One character of space is reserved above the strip. If the strip cannot start,
                // the fit result is merged and 1 is returned.
                if (!StartHorzStrip(1f, ReportUnits.Characters, ref fitRes))
                {
                    rptGenRes = rptGenRes.Update(fitRes);
                    return 1;
                }

                // test name and status
                ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                // A null table returns 0 without updating rptGenRes.
                if (tbl == null)
                    return 0;

                int col = tbl.NewColumn();
                int row = tbl.NewRow();
                tbl.Cell[row, col].OverrideDefaultFont(m_arialBold);
                tbl.Cell[row, col].SetText(EnumString.Text(TestID.OtdrBidirAvgTable));

                var status = testBrief.GetTestStatus();
                // The status row appears only for a real status. Fail is drawn red, Warning blue,
                // and anything else uses the default brush.
                if (status != ResultStatus.Invalid && status != ResultStatus.NotSet)
                {
                    col = 0;
                    row = tbl.NewRow();
                    tbl.Cell[row, col].OverrideDefaultFont(m_arialBold);
                    if (status == ResultStatus.Fail)
                        tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                    else if (status == ResultStatus.Warning)
                        tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                    tbl.Cell[row, col].SetText(EnumString.Text(status));
                }

                // End page if name / status won't fit
                bool stripFits = FinishTopHorzStrip(false, ref fitRes);
                rptGenRes = rptGenRes.Update(fitRes);
                // Returning 0 here leaves NextEventIndex at -1, so the next call starts again with
                // the name/status strip.
                if (!stripFits)
                {
                    return 0;
                }
            }

            // Data tables
            var otdrResult = m_testRec as IOtdrResult;
            var otdrBidirAvgTable = otdrResult != null ? otdrResult.GetOtdrBidirAvgTable() : null;
            // m_testRec must implement IOtdrResult and supply the table. Otherwise the call ends
            // with PartFailed and returns 1.
            if (otdrBidirAvgTable == null)
            {
                Log.ErrMsg("missing expected otdr bidir avg test");
                rptGenRes = RptGenResult.PartFailed;
                return 1;
            }

            // When NextEventIndex is already at or past EventCount, no table is built and the
            // state is reset at the end.
            if (m_otdrReportState.NextEventIndex < otdrBidirAvgTable.EventCount)
            {
                fitRes = RptGenResult.OK;
                if (!StartHorzStrip(3f, ReportUnits.Characters, ref fitRes))
                {
                    rptGenRes = rptGenRes.Update(fitRes);
                    return 1;
                }

                ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (tbl == null)
                    return 0;

                tbl.DefaultTextFont = m_arialSmall;

                // Column 0 holds labels and event locations and has a border. Each wavelength then
                // adds five right-aligned columns, the last one bordered. For example, 2
                // wavelengths give 1 + 2×5 = 11 columns.
                int col = tbl.NewColumn();
                tbl.Column[col].SetRightMargin(1f, ReportUnits.Characters);
                tbl.Column[col].SetCharBorder(m_arialSmall, m_blackTextBrush, false, true);

                var wavelengthCount = otdrBidirAvgTable.GetWavelengthCount();
                // The cap of 4 wavelengths limits the table to 21 columns.
                if (wavelengthCount > 4)        // should be 2, impose arbitrary limit just to be safe
                    wavelengthCount = 4;

                for (int i = 0; i < wavelengthCount; i++)
                {
                    col = tbl.NewColumn();
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    tbl.Column[col].SetLeftMargin(1f, ReportUnits.Characters);

                    col = tbl.NewColumn();
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    tbl.Column[col].SetLeftMargin(2f, ReportUnits.Characters);

                    col = tbl.NewColumn();
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    tbl.Column[col].SetLeftMargin(2f, ReportUnits.Characters);

                    col = tbl.NewColumn();
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    tbl.Column[col].SetLeftMargin(2f, ReportUnits.Characters);

                    col = tbl.NewColumn();
                    tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                    tbl.Column[col].SetLeftMargin(2f, ReportUnits.Characters);
                    tbl.Column[col].SetRightMargin(1f, ReportUnits.Characters);
                    tbl.Column[col].SetCharBorder(m_arialSmall, m_blackTextBrush, false, true);
                }

                // add rows

                var row = tbl.NewRow();
                col = 1;    // skip event location, leave blank for now

                // wavelength
                for (int i = 0; i < wavelengthCount; i++)
                {
                    // Each wavelength title spans its group's five columns, centred. Adding 5 to
                    // col moves to the next group, so the second title starts at column 6.
                    tbl.Row[row].MergeCells(col, 5);
                    tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);

                    var waveStr = DataString.Text(otdrBidirAvgTable.GetWavelength(i), 0, MeasUnits.Nm);
                    var iOR = otdrBidirAvgTable.GetIndexOfRefraction(i);
                    // The refraction index is appended as "(n = …)" only when it is a positive
                    // number. NaN or a value of zero or below shows only the wavelength.
                    if (!(Single.IsNaN(iOR)) && iOR > 0)
                    {
                        tbl.Cell[row, col].SetText(String.Format("{0} (n = {1})", waveStr, DataString.Text(iOR, 4)));
                    }
                    else
                    {
                        tbl.Cell[row, col].SetText(waveStr);
                    }

                    col = col + 5;
                }

                // column headers
                row = tbl.NewRow();

                col = 1;    // skip event location, leave blank for now
                // wavelength
                for (int i = 0; i < wavelengthCount; i++)
                {
                    // The five headers fill one group left to right. The post-increments leave col
                    // on the next group's first column.
                    tbl.Cell[row, col++].SetText(Txt.END1);
                    tbl.Cell[row, col++].SetText(Txt.END2);
                    tbl.Cell[row, col++].SetText(Txt.AVG);
                    tbl.Cell[row, col++].SetText(Txt.LIMIT_PNT);
                    tbl.Cell[row, col++].SetText(Txt.STATUS);
                }


                // add 'overall' rows
                var maxY = m_page.GetUsableRect().Size.Height;
                if (m_otdrReportState.NextEventIndex == -1)
                {
                    // overall loss
                    row = tbl.NewRow();
                    col = 0;
                    tbl.Cell[row, col++].SetText(string.Format("{0} ({1})", Txt.LOSS_OVERALL, EnumString.Text(MeasUnits.Db)));

                    // The array holds three values per wavelength in the order End1, End2, Avg.
                    // For 2 wavelengths that is 6 entries: w0E1, w0E2, w0Avg, w1E1, w1E2, w1Avg.
                    var otrData = new SingleMeasurement[wavelengthCount * 3];
                    var otrDataIndex = 0;
                    for (int i = 0; i < wavelengthCount; i++)
                    {
                        otrData[otrDataIndex++] = otdrBidirAvgTable.GetOverallLossEnd1(i);
                        otrData[otrDataIndex++] = otdrBidirAvgTable.GetOverallLossEnd2(i);
                        otrData[otrDataIndex++] = otdrBidirAvgTable.GetOverallLossAvg(i);
                    }

                    AddOtdrBidirAvgTblEntryText(tbl, otrData, row);

                    // If the overall row alone overflows, both this strip and the name/status
                    // strip added earlier in this call are removed. NextEventIndex stays -1, so
                    // the whole section is redone on the next page.
                    if (tbl.GetHeight() > maxY)     // no room
                    {
                        m_page.RemoveCurrentStrip();
                        m_page.RemoveLastStrip();
                        return 0;
                    }

                    // This blank row separates the overall section from the event section.
                    row = tbl.NewRow();
                }

                row = tbl.NewRow();
                // The event-loss heading is repeated on every page, including resumed ones.
                tbl.Cell[row, 0].SetText(String.Format("{0} (dB)", Txt.EVENT_LOSS));

                // loop through events
                if (m_otdrReportState.NextEventIndex == -1)
                    m_otdrReportState.NextEventIndex = otdrBidirAvgTable.EventCount;

                var pageFits = true;
                // Events are listed from the highest index down to 0. NextEventIndex holds the
                // lowest index already placed, so the loop resumes at NextEventIndex - 1. For
                // example, with 5 events and an overflow at i = 2, NextEventIndex stays 3 and the
                // next call begins at 2.
                for (int i = m_otdrReportState.NextEventIndex - 1; i >= 0; i--)
                {
                    row = tbl.NewRow();
                    MeasParam location = otdrBidirAvgTable.GetEventLocation(i);
                    location = UnitMgr.LengthParam(location);
                    tbl.Cell[row, 0].SetText("   " + DataString.Text(location, true));
                    var otrData = new SingleMeasurement[wavelengthCount * 3];
                    var otrDataIndex = 0;
                    for (int j = 0; j < wavelengthCount; j++)
                    {
                        otrData[otrDataIndex++] = otdrBidirAvgTable.GetEnd1LossMsmt(i, j);
                        otrData[otrDataIndex++] = otdrBidirAvgTable.GetEnd2LossMsmt(i, j);
                        otrData[otrDataIndex++] = otdrBidirAvgTable.GetBidirAvgLossMsmt(i, j);
                    }


                    AddOtdrBidirAvgTblEntryText(tbl, otrData, row);

                    if (tbl.GetHeight() > maxY)     // no room
                    {
                        // Each event is a single row, so removing the last row undoes just the
                        // event that did not fit. NextEventIndex is not advanced for it.
                        tbl.RemoveLastRow();
                        pageFits = false;
                        break;
                    }
                    m_otdrReportState.NextEventIndex = i;
                }

                // The strip is finished whether or not every event fit. The method returns 0 if
                // more events remain.
                fitRes = FinishTopHorzStrip(true);
                rptGenRes = rptGenRes.Update(fitRes);
                if (!pageFits)
                    return 0;

            }


            // This point is reached once every event is placed or none remained. Resetting to -1
            // makes a later call start again at the heading.
            m_otdrReportState.NextEventIndex = -1;
            return 1;
        }




        /// <summary>
        /// Writes one OTDR test's text. AddOtdrSummary runs first. FitProblems returns 0 and
        /// PartFailed or any other result returns 1. On OK, the method adds the event table, the
        /// modification notes and the warnings, each in its own strip. It returns 0 whenever a part
        /// must continue on a new page, and 1 after clearing m_otdrReportState once everything is
        /// written.
        /// </summary>
        private int AddOtdrText(TestIDFiber testType, bool topOfPage, ref RptGenResult rptGenRes)
        {
            // The strip count taken here lets an overflow when topOfPage is false remove every
            // strip added after this point.
            var stripCountBeforeAdd = m_page.PageStrips.Count;

            FiberEnd end = EnumMapper.FiberTestTypeToEnd(testType);
            IOtdrResult otdrRes;
            bool matchCriteria;
            ReportGenerator.RptGenResult addSummaryRes;
            OtdrTest otdrTest;
            RptGenResult fitRes;
            // AddOtdrSummary fills otdrTest and fitRes through out parameters. Only the OK path
            // below reads otdrTest.
            addSummaryRes = AddOtdrSummary(end, topOfPage, ref  rptGenRes, out otdrRes, out otdrTest, out matchCriteria, out fitRes);



            switch (addSummaryRes)
            {
                case RptGenResult.FitProblems:
                    return 0;


                case RptGenResult.OK:
                    // A NextEventIndex of -1 is always below the count, so a first pass draws the
                    // overall rows even when the test has zero merged events.
                    if (m_otdrReportState.NextEventIndex < otdrTest.GetMergedEventCount())
                    {
                        // Only 1 character is reserved when warnings or modified events follow,
                        // and 3 otherwise. This value also sets how much room is kept free below
                        // the table.
                        float reserveSpace = (otdrTest.GetWarningCount() > 0 || otdrTest.HasModifiedEvents) ? 1 : 3;
                        fitRes = RptGenResult.OK;
                        if (!StartHorzStrip(reserveSpace, ReportUnits.Characters, ref fitRes))
                        {
                            rptGenRes = rptGenRes.Update(fitRes);
                            return 1;
                        }

                        ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                        if (tbl == null)
                            return 0;

                        tbl.DefaultTextFont = m_arialSmall;

                        // Column 0 holds labels and column 1 holds status with a border. Each
                        // wavelength that has data then adds four columns: value, a fixed
                        // 2-character column, a third right-aligned column, and a bordered closing
                        // column.
                        int col = tbl.NewColumn();
                        col = tbl.NewColumn();
                        tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                        tbl.Column[col].SetLeftMargin(1f, ReportUnits.Characters);
                        tbl.Column[col].SetRightMargin(1f, ReportUnits.Characters);
                        tbl.Column[col].SetCharBorder(m_arialSmall, m_blackTextBrush, false, true);

                        var wavelengthCount = otdrTest.GetWavelengthCount();
                        if (wavelengthCount > 4)        // should be 2, impose arbitrary limit just to be safe
                            wavelengthCount = 4;

                        for (int i = 0; i < wavelengthCount; i++)
                        {
                            var otrWavData = otdrTest.GetWavelengthData(i);
                            // Wavelengths with null data get no columns. The same null test in the
                            // title and header loops keeps their column indices in step.
                            if (otrWavData == null)
                                continue;

                            col = tbl.NewColumn();
                            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                            tbl.Column[col].SetLeftMargin(1f, ReportUnits.Characters);

                            col = tbl.NewColumn(2.0f, ReportUnits.Characters);
                            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

                            col = tbl.NewColumn();
                            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                            tbl.Column[col].SetLeftMargin(1f, ReportUnits.Characters);

                            col = tbl.NewColumn();
                            tbl.Column[col].SetRightMargin(1f, ReportUnits.Characters);
                            tbl.Column[col].SetCharBorder(m_arialSmall, m_blackTextBrush, false, true);
                        }

                        // add rows

                        TestMetaData metaData = otdrTest.Brief != null ? otdrTest.Brief.MetaData : null;
                        if (metaData != null)
                        {
                            var cableData = metaData.CableInfo;
                        }

                        var row = tbl.NewRow();
                        // Wavelength titles start at column 2 and each spans four columns, so col
                        // advances by 4.
                        col = 2;                        // skip status and event location, leave blank for now

                        // wavelength
                        for (int i = 0; i < wavelengthCount; i++)
                        {
                            var otrWavData = otdrTest.GetWavelengthData(i);
                            if (otrWavData == null)
                                continue;

                            tbl.Row[row].MergeCells(col, 4);
                            tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                            tbl.Cell[row, col].SetText(DataString.Text(otrWavData.Wavelength, 0, MeasUnits.Nm));

                            col = col + 4;
                        }

                        // column headers
                        row = tbl.NewRow();

                        // STATUS goes in column 1. Each wavelength puts VALUE in its first column
                        // and LIMIT_PNT two columns later, so with two wavelengths the headers
                        // land in columns 2, 4, 6 and 8.
                        col = 1;

                        tbl.Cell[row, col].SetText(Txt.STATUS);
                        col++;
                        for (int i = 0; i < wavelengthCount; i++)
                        {
                            if (otdrTest.GetWavelengthData(i) == null)
                                continue;

                            tbl.Cell[row, col].SetText(Txt.VALUE);
                            col += 2;
                            tbl.Cell[row, col].SetText(Txt.LIMIT_PNT);
                            col += 2;
                        }


                        // add 'overall' rows
                        var metricFmt = "";
                        var overallLenSpan = false;
                        var overallLenMms = new List<SingleMeasurement>();
                        // Room is kept below the table for reserveSpace + 1 characters. For
                        // example, a reserveSpace of 3 leaves 4 character lines free.
                        var maxY = m_page.GetUsableRect().Size.Height;
                        var overallMsmtY = m_page.ConvertY(reserveSpace + 1, ReportUnits.Characters);
                        maxY = maxY - overallMsmtY;

                        var isSpan = otdrTest.IsSpan;
                        if (m_otdrReportState.NextEventIndex == -1)
                        {
                            // overall length, loss, atten coef, ORL
                            for (int overallIdx = 0; overallIdx < 4; overallIdx++)   // length, loss, atten coef, orl
                            {
                                switch (overallIdx)
                                {
                                    case 0:     // Overall length
                                        overallLenMms = otdrTest.HasValidOverallLength ? otdrTest.GetOverallLengtheMeasurements() : null;
                                        overallLenSpan = true;
                                        metricFmt = String.Format("{0} ({1})", EnumString.Text(OtdrTest.OtdrMsmtType.Length, isSpan), UnitMgr.LengthUnitsString());
                                        break;

                                    case 1:     // Overall loss
                                        overallLenMms = otdrTest.HasValidOverallLoss ? otdrTest.GetOverallLossMeasurements() : null;
                                        overallLenSpan = false;
                                        metricFmt = String.Format("{0} ({1})", EnumString.Text(OtdrTest.OtdrMsmtType.LossOverall, isSpan), EnumString.Text(MeasUnits.Db));
                                        break;

                                    case 2:     // Overall attenuation coefficient
                                        overallLenMms = otdrTest.HasValidAttenCoeff ? otdrTest.GetAttenCoeffMeasurements() : null;
                                        overallLenSpan = false;
                                        metricFmt = String.Format("{0} ({1})", EnumString.Text(OtdrTest.OtdrMsmtType.AttnCoeff, isSpan), EnumString.Text(MeasUnits.DbPerKm));
                                        break;

                                    case 3:     // Overall ORL
                                        overallLenMms = otdrTest.HasValidOrl ? otdrTest.GetOrlMeasurements() : null;
                                        overallLenSpan = false;
                                        metricFmt = String.Format("{0} ({1})", Txt.ORL, EnumString.Text(MeasUnits.Db));
                                        break;
                                }     // end, switch

                                if (overallLenMms != null)
                                {
                                    row = tbl.NewRow();
                                    col = 0;
                                    tbl.Cell[row, col].SetText(metricFmt);
                                    col++;

                                    // The status shown is the worst one among the non-null
                                    // measurements. A lower ResultStatus value counts as worse. If
                                    // every entry is null, NotSet is shown.
                                    var worstRes = ResultStatus.NotSet;
                                    foreach (var msmt in overallLenMms)
                                    {
                                        if (msmt != null && msmt.Status < worstRes)
                                            worstRes = msmt.Status;
                                    }
                                    if (worstRes == ResultStatus.Fail)
                                        tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                                    else if (worstRes == ResultStatus.Warning)
                                        tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                                    tbl.Cell[row, col].SetText(EnumString.Text(worstRes));

                                    AddOtdrTableEntryText(tbl, overallLenMms, row, overallLenSpan);
                                }
                            }

                            // Height is checked once, after all overall rows. When topOfPage is
                            // true, only this strip is removed and the state is kept, so the next
                            // call retries from -1.
                            if (tbl.GetHeight() > maxY)     // no room
                            {
                                m_page.RemoveCurrentStrip();

                                if (!topOfPage)
                                {
                                    // remove anything else added by a previous call (since final status reports everything or nothing)
                                    for (int i = m_page.PageStrips.Count; i > stripCountBeforeAdd; i--)
                                        m_page.RemoveLastStrip();

                                    m_otdrReportState = null;

                                }
                                return 0;
                            }
                            // This empty row separates the overall rows from the event heading.
                            tbl.NewRow();       // const spacer line

                        }

                        // Event loss/reflectance header
                        row = tbl.NewRow();
                        tbl.Cell[row, 0].SetText(isSpan ? Txt.SPAN_EVENTS : Txt.M_EVENTS);

                        var pageFits = true;

                        // loop through events
                        if (m_otdrReportState.NextEventIndex == -1)
                            m_otdrReportState.NextEventIndex = otdrTest.GetMergedEventCount();

                        // Events follow the same descending resume scheme as the bidirectional
                        // table. Null events are skipped and do not advance NextEventIndex.
                        for (int mrgEvtIdx = m_otdrReportState.NextEventIndex - 1; mrgEvtIdx >= 0; mrgEvtIdx--)
                        {
                            var mrgEvent = otdrTest.GetMergedEvent(mrgEvtIdx);
                            if (mrgEvent == null)
                                continue;

                            row = tbl.NewRow();
                            // numRowsCreated counts this event's rows so an overflow can remove
                            // exactly those. For a non-deleted event it starts at 1 for the
                            // location row, then adds one per metric row and one for the note row.
                            var numRowsCreated = 0;
                            col = 0;

                            MeasParam txtLoc = mrgEvent.Location;
                            txtLoc = UnitMgr.LengthParam(txtLoc);
                            string eventMetricFmt;
                            // A deleted event shows only "[…]" with the deleted text in place of
                            // its location and type, and gets no status or metric rows.
                            if (!mrgEvent.IsDeleted)
                            {
                                eventMetricFmt = DataString.Text(txtLoc, true);

                                eventMetricFmt += String.Format(" [{0}]", TesterInterfaceBase.EnumString.Text(mrgEvent.Type, mrgEvent.SplitterRatio));
                            }
                            else
                            {
                                eventMetricFmt = String.Format("[{0}]", Txt.DELETED);
                            }

                            tbl.Cell[row, col].SetIndent(1.0f, ReportUnits.Characters);
                            tbl.Cell[row, col].SetText(eventMetricFmt);
                            col++;

                            if (mrgEvent.IsDeleted == false)
                            {
                                numRowsCreated = 1;

                                var worstRes = mrgEvent.Status;
                                if (worstRes == ResultStatus.Fail)
                                    tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                                else if (worstRes == ResultStatus.Warning)
                                    tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                                tbl.Cell[row, col].SetText(EnumString.Text(worstRes));

                                // Up to three indented sub-rows follow: loss, reflectance and
                                // attenuation coefficient. Each appears only when its validity
                                // flag is true.
                                for (int evtMsmtIdx = 0; evtMsmtIdx < 3; evtMsmtIdx++)
                                {
                                    switch (evtMsmtIdx)
                                    {
                                        case 0:     // Event loss
                                            overallLenMms = mrgEvent.HasValidLoss ? mrgEvent.GetLossMeasurements() : null;
                                            metricFmt = String.Format("{0} ({1})", Txt.LOSS_PNT, EnumString.Text(MeasUnits.Db));
                                            break;
                                        case 1:
                                            overallLenMms = mrgEvent.HasValidReflectance ? mrgEvent.GetReflectanceMeasurements() : null;
                                            metricFmt = String.Format("{0} ({1})", Txt.REFLECT, EnumString.Text(MeasUnits.Db));
                                            break;
                                        case 2:
                                            overallLenMms = mrgEvent.HasValidAttenCoeff ? mrgEvent.GetAttenCoeffMeasurements() : null;
                                            metricFmt = String.Format("{0} ({1})", Txt.ATTN_COEFF_ABBRV, EnumString.Text(MeasUnits.DbPerKm));
                                            break;
                                    }
                                    if (overallLenMms != null)
                                    {
                                        row = tbl.NewRow();
                                        col = 0;
                                        tbl.Cell[row, col].SetIndent(4.0f, ReportUnits.Characters);
                                        tbl.Cell[row, col].SetText(metricFmt);

                                        AddOtdrTableEntryText(tbl, overallLenMms, row, false);

                                        numRowsCreated++;
                                    }
                                }
                            }

                            var writeModNoteRef = false;
                            // Each modified event, deleted or not, bumps the shared counter, and
                            // its note row shows the new count. For example, the third modified
                            // event placed shows note 3.
                            if (mrgEvent.IsModified)
                            {
                                m_otdrReportState.IncrementEventModNumber();
                                row = tbl.NewRow();
                                tbl.Cell[row, 0].SetIndent(3f, ReportUnits.Characters);
                                tbl.Cell[row, 0].SetText(string.Format("* " + Txt.SEE_NOTE_NUMBER, m_otdrReportState.EventModificationsFound));
                                numRowsCreated++;

                                writeModNoteRef = true;
                            }

                            // On overflow, this event's counted rows are removed, the note counter
                            // is rolled back so numbering stays continuous, and NextEventIndex
                            // keeps the last event that fit.
                            if (tbl.GetHeight() > maxY)     // no room
                            {
                                for (; numRowsCreated > 0; numRowsCreated--)
                                    tbl.RemoveLastRow();

                                if (writeModNoteRef)
                                    m_otdrReportState.DecrementEventModNumber();

                                pageFits = false;
                                // If no event fit on this page, -1 marks that case. The strip is
                                // then removed below instead of finished.
                                if (m_otdrReportState.NextEventIndex == otdrTest.GetMergedEventCount())
                                {
                                    m_otdrReportState.NextEventIndex = -1; // mark page full for the benefit of subsequent report strips
                                }
                                break;
                            }
                            m_otdrReportState.NextEventIndex = mrgEvtIdx;
                        }

                        // Minimum limit note
                        if (m_otdrReportState.MinLimitDisplayed)
                        {
                            tbl.NewRow();   // space

                            row = tbl.NewRow();
                            var numCols = tbl.ColumnCount;
                            // The note row spans every column of the table.
                            tbl.Row[row].MergeCells(0, numCols);
                            tbl.Cell[row, 0].SetText("* " + Txt.LIMIT_MIN);

                            if (tbl.GetHeight() > maxY)     // no room
                            {
                                m_otdrReportState.NextEventIndex--;     // dont display on this page and save for next page, if any
                            }
                        }

                        // The strip is finished unless this page placed no events. In that case
                        // the strip is removed below.
                        if (pageFits || m_otdrReportState.NextEventIndex > -1)
                        {
                            fitRes = FinishTopHorzStrip(true);
                            rptGenRes = rptGenRes.Update(fitRes);
                        }

                        if (!pageFits)
                        {
                            // event table didn't fit on a single page -- if there's an event # we have to return to it next time, if not we're done.
                            if (m_otdrReportState.NextEventIndex == -1)
                            {
                                m_page.RemoveCurrentStrip();
                                if (!topOfPage)
                                {
                                    // remove anything else added by a previous call (since final status reports everything or nothing)
                                    for (int i = m_page.PageStrips.Count; i > stripCountBeforeAdd; i--)
                                        m_page.RemoveLastStrip();

                                    m_otdrReportState = null;

                                }
                            }
                            // Any overflow returns 0 so the caller continues on the next page.
                            return 0;
                        }
                    }

                    // Event modification notes
                    if (m_otdrReportState.EventModificationsFound > 0 && !m_otdrReportState.EventModificationsDisplayed)
                    {
                        fitRes = RptGenResult.OK;
                        bool rpFit = true;
                        var warningCount = otdrTest.GetWarningCount();
                        var lineReserve = warningCount > 0 ? 1 : 3;     // Put some space before the section                    
                        // If the strip cannot start, rpFit stays true and the method continues to
                        // the warnings with the fit result merged.
                        if (StartHorzStrip(lineReserve, ReportUnits.Characters, ref fitRes))
                        {
                            ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                            if (tbl == null)
                                return 0;

                            tbl.DefaultTextFont = m_arialSmall;
                            // The notes table has one column, 80% of the usable page width wide.
                            tbl.NewColumn(m_page.GetUsableRect().Size.Width * 0.8f, ReportUnits.ReportPageUnits);
                            var r = tbl.NewRow();
                            tbl.Cell[r, 0].SetText("* " + Txt.NOTES);


                            var noteCnt = 0;
                            // Events are scanned from last to first with the same null and
                            // IsModified tests as the event loop, so note numbers match the "see
                            // note" numbers printed there.
                            for (int evtIdx = otdrTest.GetMergedEventCount() - 1; evtIdx >= 0; evtIdx--)
                            {
                                var mrgEvent = otdrTest.GetMergedEvent(evtIdx);
                                if (mrgEvent != null && mrgEvent.IsModified)
                                {
                                    noteCnt++;

                                    r = tbl.NewRow();
                                    tbl.Row[r].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                                    tbl.Cell[r, 0].SetIndent(2.0f, ReportUnits.Characters);
                                    tbl.Cell[r, 0].SetText(string.Format("{0}. {1}", noteCnt, DataString.Text(mrgEvent.Modification, mrgEvent.Location, false, DataString.EventModDisplayOption.ModDescAndNote)));
                                }
                            }
                            rpFit = FinishTopHorzStrip(false, ref fitRes);
                        }
                        rptGenRes = rptGenRes.Update(fitRes);
                        if (!rpFit) // No room; break out and start next repeat with this part
                        {
                            return 0;
                        }
                    }

                    // Warning output
                    if (otdrTest.GetWarningCount() > 0)
                    {
                        // Setting NextEventIndex to the merged count makes the test at the top of
                        // the OK case fail on a retry, so a retry after a warning overflow skips
                        // the event table.
                        m_otdrReportState.NextEventIndex = otdrTest.GetMergedEventCount();

                        fitRes = RptGenResult.OK;
                        bool rpFit = true;
                        if (StartHorzStrip(3f, ReportUnits.Characters, ref fitRes))
                        {
                            ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                            if (tbl == null)
                                return 0;

                            tbl.DefaultTextFont = m_arialSmall;
                            tbl.DefaultTextBrush = m_blueBrush;
                            tbl.NewColumn();
                            // Empty warning strings are skipped. Rows default to blue, and fail
                            // warnings get a red row with the FAIL_PNT label instead of
                            // CAPWARN_PNT.
                            for (int warnIdx = 0; warnIdx < otdrTest.GetWarningCount(); warnIdx++)
                            {
                                var warning = otdrTest.GetWarning(warnIdx);
                                string warningStr = EnumString.Text(warning);
                                if (!string.IsNullOrEmpty(warningStr))
                                {
                                    var row = tbl.NewRow();
                                    var warningType = otdrTest.IsFailWarning(warnIdx) ? Txt.FAIL_PNT : Txt.CAPWARN_PNT;
                                    tbl.Cell[row, 0].SetText(String.Format("{0}: {1}", warningType, warningStr));

                                    if (otdrTest.IsFailWarning(warnIdx))
                                        tbl.Row[row].DefaultTextBrush = m_redBrush;
                                }
                            }

                            rpFit = FinishTopHorzStrip(false, ref fitRes);
                        }
                        rptGenRes = rptGenRes.Update(fitRes);
                        if (!rpFit)
                        {
                            return 0;
                        }
                    }

                    // Every part is written, so the counters are cleared and the state object is
                    // dropped before returning 1.
                    m_otdrReportState.EventModificationsFound = 0;
                    m_otdrReportState.EventModificationsDisplayed = false;
                    m_otdrReportState.NextEventIndex = -1;
                    m_otdrReportState = null;
                    return 1;

                case RptGenResult.PartFailed:
                // PartFailed and any other summary result return 1 with nothing further added.
                default:
                    return 1;
            }
        }

    }
}
