/*
 * Lays out the MPO loss part of a test report on m_page as a run of horizontal strips, each opened
 * with StartHorzStrip and closed with FinishTopHorzStrip. AddMpoLossLength picks the fiber end
 * from the test type. It then draws either a multi-test header followed by MultiFiberResults, or a
 * single-test header with MpoLossResults followed by per-wavelength loss and reference graphs. The
 * table helpers turn an MpoLossTest's flat WavelengthLossDataList into a grid with one fiber per
 * row and a four-column block per wavelength. Fiber numbers are not read from the entries; they
 * are derived from each entry's list position, so the order of that list carries meaning. Failures
 * found here are logged and recorded in the ref RptGenResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TesterInterfaceBase;
using Log = TesterInterfaceBase.Log;
using FiberEnd = TesterInterfaceBase.FiberEnd;
using Txt = TextLib.Txt;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using SizeF = System.Drawing.SizeF;

namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator
    {
        #region Loss/Length
        /// <summary>
        /// Returns 1 when the section was handled, which includes the early exits that log an error
        /// and set PartFailed. Returns 0 only when allOk ends false after a strip or results step
        /// fails. rptGenRes starts at OK and is downgraded by the steps below.
        /// </summary>
        private int AddMpoLossLength(TestID testType, ref RptGenResult rptGenRes)
        {
            // The using block keeps the log context open across every exit path, including the
            // early returns.
            using (Log.StartContext("Generating graphical loss/length report"))
            {
                rptGenRes = RptGenResult.OK;

                // Only the two MPO loss end types are accepted; anything else is logged and
                // flagged PartFailed before anything is drawn on the page.
                if (testType != TestID.MpoLossEnd1 && testType != TestID.MpoLossEnd2)
                {
                    Log.ErrMsg($"Invalid loss/length test type specified: {testType.ToString()}");
                    rptGenRes = RptGenResult.PartFailed;
                    return 1;
                }

                // Either value may be null here; a null testBrief later skips both graph strips
                // instead of failing.
                ResultBrief brief = m_testRec?.GetBrief() as ResultBrief;
                TestBrief testBrief = brief?[testType] as TestBrief;

                var mpoLossInterface = m_testRec.GetMpoLossInterface();
                // Without the interface there is no test data for either end, so the section is
                // abandoned as a partial failure.
                if (mpoLossInterface == null)
                {
                    Log.ErrMsg("missing fiber interface");
                    rptGenRes = RptGenResult.PartFailed;
                    return 1;
                }

                // The brief's test type takes precedence over the argument. MpoLossEnd1 selects end
                // A, and every other type selects end B.
                var testEnd = (testBrief?.TestType ?? testType) == TestID.MpoLossEnd1 ? FiberEnd.End1 : FiberEnd.End2;


                // Both objects are fetched for the same end; when a multi test exists, the branch
                // below uses it and ignores the single MPO loss graphs.
                var mpoTest = mpoLossInterface?.GetMpoLossTest(testEnd);
                var multiTest = mpoLossInterface.GetMultiTest(testEnd);

                bool allOk = true;

                if (multiTest != null)
                {
                    // If this 0.2 inch strip cannot be opened, nothing is drawn for the multi test
                    // and allOk stays true, so the method still returns 1.
                    if (StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes))
                    {

                        FiberTestHeaderArgs args0 = new FiberTestHeaderArgs();
                        args0.Brief = testBrief;
                        args0.MpoTest = mpoTest;
                        args0.BriefNotToDuplicate = null;
                        args0.IsFirstColumn = true;

                        FiberTestHdrSide(args0, true, null, true);

                        // A single 4.1 inch column with a 0.2 inch left margin holds the polarity
                        // and reference date text.
                        ReportTable nameTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                        if (nameTable == null) { return 1; }

                        nameTable.NewColumn(4.1f, ReportUnits.Inches);
                        nameTable.Column[0].DefaultTextFont = m_arialSmall;
                        nameTable.Column[0].SetLeftMargin(0.2f, ReportUnits.Inches);

                        // Four blank rows come first, so the polarity text lands on the fifth row,
                        // index 4.
                        nameTable.NewRow();
                        nameTable.NewRow();
                        nameTable.NewRow();
                        nameTable.NewRow();

                        int dataRow = nameTable.NewRow();

                        // Polarity is written only when known; otherwise the fifth row stays
                        // empty.
                        if (multiTest.TestPolarity != Polarity.Unknown)
                        {
                            nameTable.Cell[dataRow, 0].SetText(string.Format("{0} {1}", Txt.POLARITY, EnumString.Text(multiTest.TestPolarity)));
                        }

                        DateTime refDate = multiTest.ReferenceDate;
                        // The reference date gets its own top-aligned row only when a date was
                        // set.
                        if (refDate != LwDataDate.DateTimeNotSet)
                        {
                            dataRow = nameTable.NewRow();
                            nameTable.Row[dataRow].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                            nameTable.Cell[dataRow, 0].SetText(String.Format("{0}: {1}",
                                Txt.REFERENCE_DATE, LWDate.DateTimeString(refDate)));
                        }

                        allOk = FinishTopHorzStrip(false, ref rptGenRes);

                        // The multi-fiber results are drawn after the header strip has been
                        // closed.
                        allOk = MultiFiberResults(multiTest, ref rptGenRes, true);
                    }
                }
                else
                {
                    // In this branch multiTest is already null, so this condition reduces to a
                    // missing single MPO loss test.
                    if (mpoTest == null && multiTest == null) { Log.ErrMsg("missing brief or loss test object"); rptGenRes = RptGenResult.PartFailed; return 1; }
                    if (StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes))
                    {
                        FiberTestHeaderArgs args0 = new FiberTestHeaderArgs();
                        args0.Brief = testBrief;
                        args0.MpoTest = mpoTest;
                        args0.BriefNotToDuplicate = null;
                        args0.IsFirstColumn = true;
                        // The header uses the same arguments as the multi-test path, so both
                        // layouts start with the same header side.
                        FiberTestHdrSide(args0, true, null, true);

                        // The single-test results are written inside the header strip before it is
                        // closed.
                        MpoLossResults(mpoTest, testEnd);

                        if (allOk)
                        {
                            allOk = FinishTopHorzStrip(false, ref rptGenRes);
                        }
                        // Create one loss graph per wavelength for the MPO loss test results.
                        if (allOk && testBrief != null)
                        {
                            // One 0.1 inch strip receives every loss graph; each graph writer is
                            // anchored at the strip's top-left corner.
                            if (StartHorzStrip(0.1f, ReportUnits.Inches, ref rptGenRes))
                            {
                                // The test for the same end is fetched again, so the graphs use
                                // the interface's current data for that end.
                                var translatedData = mpoLossInterface.GetMpoLossTest(testEnd);
                                if (translatedData != null)
                                {
                                    // Wavelengths are de-duplicated and sorted ascending, so
                                    // entries at 1300, 850 and 1300 give a graph for 850 followed
                                    // by one for 1300.
                                    List<float> wavelengths = translatedData.WavelengthLossDataList
                                        .Select(d => d.WaveLength)
                                        .Distinct()
                                        .OrderBy(wl => wl)
                                        .ToList();

                                    double yAxisMax = 0;
                                    foreach (float wl in wavelengths)
                                    {
                                        var valuesAtWavelength = translatedData.WavelengthLossDataList
                                            .Where(d => d.WaveLength == wl)
                                            .Select(d => d.LossValue)
                                            .Where(v => v > 0);

                                        var max = valuesAtWavelength.DefaultIfEmpty(0).Max();
                                        if (max > yAxisMax)
                                            yAxisMax = max;
                                    }

                                    yAxisMax = Math.Ceiling(yAxisMax + 1);
                                    if (yAxisMax < 4)
                                        yAxisMax = 4;

                                    for (int i = 0; i < wavelengths.Count; i++)
                                    {
                                        float wavelength = wavelengths[i];

                                        if (translatedData.WavelengthLossDataList.Where(d => d.WaveLength == wavelength).ToList().Count == 0)
                                            continue;

                                        // A null graph writer skips that wavelength without
                                        // affecting allOk.
                                        var graph = m_page.NewGraphWriter(ReportPageStrip.Corner.TopLeft, true);

                                        if (graph != null)
                                        {
                                            graph.GraphingTools = m_graphTools;
                                            // Every graph is 3.5 by 2.35 inches, the same size as
                                            // the reference graphs below.
                                            graph.SetSize(new SizeF(3.5f, 2.35f), ReportUnits.Inches);
                                            GraphConfig.CreateMpoLossGraph(graph, translatedData, wavelength);
                                        }
                                    }
                                }

                                FinishTopHorzStrip(false, ref rptGenRes);
                            }

                            else
                            {
                                // A strip that cannot open makes the method return 0 and also
                                // skips the reference graphs, because the next block tests allOk.
                                allOk = false;
                            }
                        }

                        // Two empty 0.2 inch strips put vertical space between the loss graphs and
                        // the reference graphs; they are added even when no graphs were drawn.
                        StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes);
                        FinishTopHorzStrip(false, ref rptGenRes);
                        StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes);
                        FinishTopHorzStrip(false, ref rptGenRes);
                        if (allOk && testBrief != null)
                        {
                            // Creates a secondary graph for the MPO loss test results.
                            if (StartHorzStrip(0.1f, ReportUnits.Inches, ref rptGenRes))
                            {
                                var translatedData = mpoLossInterface.GetMpoLossTest(testEnd);
                                if (translatedData != null)
                                {
                                    // Without OrderBy, reference graphs follow the order in which
                                    // each wavelength first appears in the list, which can differ
                                    // from the sorted loss graphs.
                                    List<float> wavelengths = translatedData.WavelengthLossDataList
                                         .Select(d => d.WaveLength)
                                         .Distinct()
                                         .ToList();

                                    for (int i = 0; i < wavelengths.Count; i++)
                                    {
                                        float wlNm = wavelengths[i];

                                        var graph = m_page.NewGraphWriter(ReportPageStrip.Corner.TopLeft, true);
                                        graph.GraphingTools = m_graphTools;
                                        graph.SetSize(new SizeF(3.5f, 2.35f), ReportUnits.Inches);

                                        // One reference graph is drawn per wavelength, at the same
                                        // size as the loss graphs.
                                        GraphConfig.CreateMpoReferenceGraph(graph, translatedData, wlNm);
                                    }
                                }

                                FinishTopHorzStrip(false, ref rptGenRes);
                            }

                            else
                            {
                                // This failure also makes the method return 0, because allOk is
                                // checked after the last strip is finished.
                                allOk = false;
                            }
                        }


                        if (allOk)
                        {
                            allOk = FinishTopHorzStrip(false, ref rptGenRes);
                        }
                    }
                }

                // A failure skips the page-filling step below.
                if (!allOk) { return 0; }

                // The sections are copied only when there are at least two, so sect[1] is always a
                // valid index below.
                int[] sect = m_sections.Count > 1 ? m_sections.ToArray() : null;
                // For this second-section value, an empty strip takes up all the remaining page
                // height except 0.1 inch. For example, with 500 page units available and 0.1 inch
                // converting to 10, the strip is 490 units tall.
                if (sect != null && sect[1] == 509)
                {
                    float availHght = m_page.AvailableHeight();
                    if (availHght > 0.1f)
                    {
                        StartHorzStrip(availHght - m_page.ConvertY(0.1f, ReportUnits.Inches), ReportUnits.ReportPageUnits, ref rptGenRes);
                        FinishTopHorzStrip(false, ref rptGenRes);
                    }
                }

                // The second section value gets the same filler strip as the one above.
                if (sect != null && sect[1] == 510)
                {
                    float availHght = m_page.AvailableHeight();
                    if (availHght > 0.1f)
                    {
                        StartHorzStrip(availHght - m_page.ConvertY(0.1f, ReportUnits.Inches), ReportUnits.ReportPageUnits, ref rptGenRes);
                        FinishTopHorzStrip(false, ref rptGenRes);
                    }
                }

                return 1;
            }
        }

        /// <summary>
        /// Used to generate a table with the MPO loss test results.
        /// </summary>
        /// <param name="mpoLossTest"> Object containing all the relevant MPO Loss data.</param>
        /// <param name="end"> End A or B where the loss data was collected</param>
        /// <param name="rptGenRes">returns the completion status of this function.</param>
        /// <returns>Returns true if the process is completed successfully; otherwise, false.</returns>
        private bool GenerateMpoLossTable(MpoLossTest mpoLossTest, FiberEnd end, ref RptGenResult rptGenRes)
        {
            // Null or empty data returns false before a strip is opened, so the page is left
            // untouched.
            if (mpoLossTest == null || mpoLossTest.WavelengthLossDataList == null || mpoLossTest.WavelengthLossDataList.Count == 0)
                return false;

            // Step 1: Get unique wavelengths
            List<float> wavelengths = mpoLossTest.WavelengthLossDataList
                .Select(d => d.WaveLength)
                .Distinct()
                .OrderBy(wl => wl)
                .ToList();

            if (wavelengths.Count == 0)
                return false;

            // The whole table sits in one 0.5 inch strip that is closed at the end.
            if (!StartHorzStrip(0.5f, ReportUnits.Inches, ref rptGenRes)) { return false; }

            // Step 2: Create report table
            ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
            if (tbl == null) { return false; }

            // Default borders and 0.05 inch cell margins apply to every cell added afterwards.
            tbl.DefaultBorders(m_borderPen, true, true, true);
            tbl.DefaultCellMargins(0.05f, 0, ReportUnits.Inches);

            // Order matters: the columns must exist before rows index them. The headers add rows 0
            // to 2, the data rows follow from row 3, and the limit row is last.
            CreateMpoTableColumns(tbl, wavelengths.Count);
            CreateMpoTableHeaders(tbl, mpoLossTest, wavelengths);
            CreateMpoTableDataRows(tbl, mpoLossTest, wavelengths);
            CreateMpoTableLimitRow(tbl, mpoLossTest, wavelengths);

            // Text fitting runs only after every cell has its text.
            tbl.AutoTextFit();

            return FinishTopHorzStrip(false, ref rptGenRes);
        }

        /// <summary>
        /// Creates the columns for the MPO Loss table.
        /// </summary>
        /// <param name="tbl">the table that is being used to generate the report.</param>
        /// <param name="wavelengthCount">the count of available wavelengths to create the columns.</param>
        private void CreateMpoTableColumns(ReportTable tbl, int wavelengthCount)
        {
            // The table text is Arial at the small size plus 2.2 points, in the regular Arial
            // style.
            Font headerFont = new Font(m_arial.FontFamily, m_arialSmall.Size + 2.2f, m_arial.Style);
            tbl.DefaultTextFont = headerFont;

            // First column = Fiber ID
            int col = tbl.NewColumn(0.8f, ReportUnits.Inches);
            // Column 0 is centered with a 5 point left margin; its 0.8 inch width holds the
            // three-digit fiber number and the media text.
            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
            tbl.Column[col].SetLeftMargin(5, ReportUnits.Points);
            tbl.Column[col].DefaultTextFont = headerFont;

            // Create columns for each wavelength: Result, Loss, Margin, Reference
            for (int i = 0; i < wavelengthCount; i++)
            {
                // Each wavelength adds a block of four columns starting at index 1 + 4i, 3.17
                // inches wide in total; with two wavelengths the table is 0.8 + 6.34 = 7.14 inches
                // wide.
                col = tbl.NewColumn(0.7f, ReportUnits.Inches);   // Result
                tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
                tbl.Column[col].DefaultTextFont = headerFont;
                
                col = tbl.NewColumn(0.78f, ReportUnits.Inches);  // Loss
                tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
                tbl.Column[col].DefaultTextFont = headerFont;
                
                col = tbl.NewColumn(0.84f, ReportUnits.Inches);  // Margin
                tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
                tbl.Column[col].DefaultTextFont = headerFont;
                
                col = tbl.NewColumn(0.85f, ReportUnits.Inches);  // Reference
                tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
                tbl.Column[col].DefaultTextFont = headerFont;
            }
        }


        /// <summary>
        /// Creates the headers in the MPO loss table for the wavelengths and the result, loss, margin and reference points.
        /// </summary>
        /// <param name="tbl">the table that is being used to generate the report.</param>
        /// <param name="mpoTest">the data for the MPO loss test.</param>
        /// <param name="wavelengths">the count of available wavelengths to create headers.</param>
        private void CreateMpoTableHeaders(ReportTable tbl, MpoLossTest mpoTest, List<float> wavelengths)
        {
            // ============================
            // Row 0: Overall TEST STATUS per wavelength
            // ============================
            int row = tbl.NewRow();
            tbl.Row[row].SetTopMargin(0.04f, ReportUnits.Inches);
            tbl.Row[row].SetBottomMargin(0.01f, ReportUnits.Inches);
            tbl.Row[row].SetLineBorder(m_borderPen, true, false);

            // First cell: Media description
            string media = EnumString.Text(mpoTest.CableInfo.Media);
            // The media description goes in column 0 of the first header row; it is later merged
            // down across all three header rows.
            tbl.Cell[row, 0].SetText(media);

            int col = 1;
            foreach (float wl in wavelengths)
            {
                // Entries are matched by the exact text of their wavelength, not by the 0.1
                // tolerance used for the data rows.
                string wlStr = wl.ToString();
                var lossEntries = mpoTest.WavelengthLossDataList
                    .Where(d => d.WaveLength.ToString() == wlStr);

                // Determine status for this wavelength
                string wlStatus = lossEntries.Any(d => d.Status == ResultStatus.Fail)
                    ? Txt.FAIL
                    : lossEntries.Any(d => d.Status == ResultStatus.Pass)
                        ? Txt.PASS
                        : Txt.INFO;

                string statusText = $"  {Txt.LOSS_PNT}: {wlStatus}";

                // Merge 4 cells starting at col
                tbl.Row[row].MergeCells(col, 4);
                tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                tbl.Cell[row, col].SetText(statusText);

                col += 4; // move to next 4-column block
            }

            // ============================
            // Row 1: Wavelength headers
            // ============================
            row = tbl.NewRow();
            tbl.Row[row].SetTopMargin(0.02f, ReportUnits.Inches);
            tbl.Row[row].SetBottomMargin(0.05f, ReportUnits.Inches);
            tbl.Row[row].SetLineBorder(m_borderPen, false, false);

            col = 1;
            foreach (float wl in wavelengths)
            {
                // The cast truncates, so 1310.0 becomes "1310 nm" and 849.9 becomes "849 nm".
                string wlHdr = $"{(int)wl} nm";
                tbl.Row[row].MergeCells(col, 4);
                tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                tbl.Cell[row, col].SetText(wlHdr);
                col += 4;
            }

            // ============================
            // Row 2: Result / Loss / Margin / Reference headers
            // ============================
            row = tbl.NewRow();
            tbl.Row[row].SetTopMargin(0.04f, ReportUnits.Inches);
            tbl.Row[row].SetBottomMargin(0.02f, ReportUnits.Inches);
            tbl.Row[row].SetLineBorder(m_borderPen, true, true);

            col = 1; // start after Fiber ID column
            // Each block gets the four sub-headers in the same order as its columns, with dB for
            // loss and margin and dBm for reference.
            for (int i = 0; i < wavelengths.Count; i++)
            {
                tbl.Cell[row, col].SetText(Txt.RESULT_PNT);
                tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                col++;

                tbl.Cell[row, col].SetText(Txt.LOSS_PNT + " (dB)");
                tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                col++;

                tbl.Cell[row, col].SetText(Txt.MARGIN_PNT + " (dB)");
                tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                col++;

                tbl.Cell[row, col].SetText(Txt.REFERENCE_PNT + " (dBm)");
                tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                col++;
            }

            // Merges column 0 over rows 0 to 2 (row is 2 here), so the media text spans the whole
            // header.
            tbl.MergeCellsVertically(0, row - 2, 3);
        }

        /// <summary>
        /// Generates and inserts data rows for the MPO loss test report table.
        /// This method identifies unique fiber IDs, sorts them, and populates the table with
        /// result, loss, margin, and reference values for each wavelength.
        /// </summary>
        /// <param name="tbl">The <see cref="ReportTable"/> instance to populate.</param>
        /// <param name="mpoTest">The <see cref="MpoLossTest"/> object containing loss measurement data.</param>
        /// <param name="wavelengths">A list of wavelengths used in the test.</param>
        private void CreateMpoTableDataRows(ReportTable tbl, MpoLossTest mpoTest, List<float> wavelengths)
        {
            // Collects each distinct fiber number derived from list position; sorting below makes
            // the row order independent of the list's grouping.
            List<int> FiberIds = new List<int>();
            foreach (var data in mpoTest.WavelengthLossDataList)
            {
                int fid = GetFiberIdFromLossData(data, mpoTest);
                if (fid > 0 && !FiberIds.Contains(fid))
                    FiberIds.Add(fid);
            }

            // Sort ascending
            FiberIds.Sort();

            // Data cells use the same size and style as the header font.
            Font dataFont = new Font(m_arial.FontFamily, m_arialSmall.Size + 2.2f, m_arial.Style);

            foreach (int fiberId in FiberIds)
            {
                int row = tbl.NewRow();
                tbl.Row[row].SetTopMargin(0.04f, ReportUnits.Inches);
                tbl.Row[row].SetBottomMargin(0.02f, ReportUnits.Inches);

                // One font per column: 1 + 4 per wavelength, for example 9 entries for two
                // wavelengths.
                var fonts = new List<Font>();
                fonts.Add(dataFont);
                for (int i = 0; i < wavelengths.Count; i++)
                {
                    fonts.Add(dataFont);
                    fonts.Add(dataFont);
                    fonts.Add(dataFont);
                    fonts.Add(dataFont);
                }
                tbl.Row[row].DefaultTextFonts = fonts;

                // First column = Fiber ID
                tbl.Cell[row, 0].SetText($"{fiberId:D3}");

                int col = 1;
                foreach (float wavelength in wavelengths)
                {
                    // Matches the wavelength within 0.1 nm and the derived fiber number; if
                    // several entries match, the first one in the list is used.
                    var valuesAtWavelength = mpoTest.WavelengthLossDataList
                        .Where(d => Math.Abs(d.WaveLength - wavelength) < 0.1f &&
                                    GetFiberIdFromLossData(d, mpoTest) == fiberId)
                        .FirstOrDefault();

                    // When a fiber has no entry at a wavelength, its four cells are left blank and
                    // col skips past them, so later wavelengths stay under their own headers.
                    if (valuesAtWavelength == null)
                    {
                        col += 4;
                    }
                    else
                    {
                        // The branch order decides the result. An entry with no limit result and a
                        // NaN loss shows INFO/Open even if it is broken. A broken entry that has a
                        // limit result shows FAIL/Open whatever its loss value.
                        if (!valuesAtWavelength.HasMaxLossLimitResult && float.IsNaN(valuesAtWavelength.LossValue))
                        {
                            tbl.Cell[row, col++].SetText(Txt.INFO);                                            // Result
                            tbl.Cell[row, col++].SetText("Open");                                              // Loss
                            tbl.Cell[row, col++].SetText("---");                                               // Margin
                            tbl.Cell[row, col++].SetText(DataString.Text(valuesAtWavelength.ReferencePower, 2)); // Reference
                        }
                        else if (valuesAtWavelength.IsFiberBroken && valuesAtWavelength.HasMaxLossLimitResult)
                        {
                            tbl.Cell[row, col++].SetText(Txt.FAIL);                                            // Result
                            tbl.Cell[row, col++].SetText("Open");                                              // Loss
                            tbl.Cell[row, col++].SetText("---");                                               // Margin
                            tbl.Cell[row, col++].SetText(DataString.Text(valuesAtWavelength.ReferencePower, 2)); // Reference
                        }
                        // Check if fiber is inactive (limit = 0, margin = 0)
                        else if (IsInactiveFiber(valuesAtWavelength))
                        {
                            tbl.Cell[row, col++].SetText(Txt.INFO);                                            // Result
                            tbl.Cell[row, col++].SetText(DataString.Text(valuesAtWavelength.LossValue, 2));    // Loss
                            tbl.Cell[row, col++].SetText("--");                                               // Margin
                            tbl.Cell[row, col++].SetText(DataString.Text(valuesAtWavelength.ReferencePower, 2)); // Reference
                        }
                        else
                        {
                            // Normal entries show the status text together with their measured
                            // loss, margin and reference power.
                            string result = GetResultText(valuesAtWavelength.Status);
                            tbl.Cell[row, col++].SetText(result);                                              // Result
                            tbl.Cell[row, col++].SetText(DataString.Text(valuesAtWavelength.LossValue, 2));    // Loss
                            tbl.Cell[row, col++].SetText(DataString.Text(valuesAtWavelength.Margin, 2));       // Margin
                            tbl.Cell[row, col++].SetText(DataString.Text(valuesAtWavelength.ReferencePower, 2)); // Reference
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Derives the fiber number from the entry's position, which holds only when each fiber has
        /// one entry per wavelength grouped together. For example, with two wavelengths and entries
        /// [f1@850, f1@1300, f2@850, f2@1300], index 3 gives 3 / 2 + 1 = 2. A fiber missing an
        /// entry shifts the number of every later entry.
        /// </summary>
        private int GetFiberIdFromLossData(MpoLossTest.WavelengthLossData lossData, MpoLossTest mpoTest)
        {
            var dataList = mpoTest.WavelengthLossDataList;
            int index = dataList.IndexOf(lossData);

            if (index >= 0)
            {
                // Distinct count of wavelengths (not each WavelengthLossData)
                int distinctWavelengths = dataList.Select(d => d.WaveLength).Distinct().Count();

                if (distinctWavelengths > 0)
                {
                    return (index / distinctWavelengths) + 1;
                }
            }

            // An entry not found in the list is counted as fiber 1.
            return 1;
        }

        private void CreateMpoTableLimitRow(ReportTable tbl, MpoLossTest mpoTest, List<float> wavelengths)
        {
            // The limit values are 0.4 points smaller than the table text.
            Font limitFont = new Font(m_arial.FontFamily, m_arialSmall.Size + 1.8f, m_arial.Style);

            int row = tbl.NewRow();
            tbl.Row[row].SetTopMargin(0.05f, ReportUnits.Inches);
            tbl.Row[row].SetBottomMargin(0.05f, ReportUnits.Inches);
            tbl.Cell[row, 0].SetText(Txt.LIMIT_PNT);
            // Only the label cell in column 0 is bold and centered.
            Font boldLimitFont = new Font(m_arial.FontFamily, m_arialSmall.Size + 1.8f, FontStyle.Bold);
            tbl.Cell[row, 0].OverrideDefaultFont(boldLimitFont);
            tbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);

            int col = 1;
            foreach (float wavelength in wavelengths)
            {
                // Each wavelength's limit spans its four-column block, whether or not a limit is
                // found.
                tbl.Row[row].MergeCells(col, 4);
                // Takes the first entry within 0.1 nm that has a positive limit; when none has one
                // the value falls back to 0 and the cell stays blank.
                float limitValue = mpoTest.WavelengthLossDataList
                    .Where(d => Math.Abs(d.WaveLength - wavelength) < 0.1f && d.Limit > 0f)
                    .FirstOrDefault()?.Limit ?? 0f;

                if (limitValue > 0f)
                {
                    // The row's default font is changed only when at least one wavelength has a
                    // limit; the value is drawn in blue and centered.
                    tbl.Row[row].DefaultTextFont = limitFont;
                    tbl.Cell[row, col].SetText(DataString.Text(limitValue, 2));
                    tbl.Cell[row, col].OverrideDefaultTextBrush(new SolidBrush(Color.Blue));
                    tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                }
                else
                {
                    tbl.Cell[row, col].SetText("");
                }
                col += 4;
            }
        }

        /// <summary>
        /// Exact float comparisons: only a limit and a margin of exactly 0, on a fiber that is not
        /// broken, count as inactive.
        /// </summary>
        private bool IsInactiveFiber(MpoLossTest.WavelengthLossData fiberData)
        {
            return fiberData.Limit == 0 && fiberData.Margin == 0 && !fiberData.IsFiberBroken;
        }

        /// <summary>
        /// The status enum is turned into report text through EnumString, the same way media and
        /// polarity are.
        /// </summary>
        private string GetResultText(ResultStatus status)
        {
            return EnumString.Text(status);
        }
        #endregion
    }
}
