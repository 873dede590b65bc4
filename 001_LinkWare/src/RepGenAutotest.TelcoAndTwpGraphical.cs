/*
 * Builds the graphical parts of the autotest report: the Telco, passive PoE and unexpected-voltage
 * tables, the Ethernet cable and switch sections, the Wi-Fi graphs, and the TWP copper media
 * pages, all laid out as strips on m_page. A section opens a strip with StartHorzStrip or
 * StartVertStrip and fills it with tables, images, graph writers or wiremap drawings. It then
 * closes the strip with a Finish call, and that RptGenResult is merged into the running result
 * through Update. The Load methods choose a sub-section from the TestBrief, and
 * GraphicalTwpMediaTests walks the whole copper page. m_wiremapImage is shared:
 * GraphicalTwpMediaTests fills it and AddGraphicalWiremapRow reads it later in the same pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TesterInterfaceBase;
using WireMapTest = TesterInterfaceBase.WireMapTest;
using DataLog = TesterInterfaceBase.Log;
using SummaryType = TesterInterfaceBase.RecordSummary;


namespace LinkWare
{
    /// <summary>
    /// A subclass of ReportGenerator that is specialized to produce a report for the autotest.
    /// </summary>
    public partial class RepGenAutotest : ReportGenerator
    {
        #region Telco info graphcial

        /// <summary>
        /// Draws the Telco voltage table: a six-column table with a title row, a blank row, a
        /// pair/voltage header, and one row per wire pair. It returns PartFailed without drawing
        /// when the record has no metadata, and Aborted when the page cannot create a table.
        /// Otherwise the result comes from closing the strip.
        /// </summary>
        private RptGenResult AddTelcoInfoTelcoTestGraphical(TestBrief testBrief)
        {
            using (Log.StartContext("Generating text Telco"))
            {
                if (m_testRec.GetMetaData() == null)
                {
                    Log.ErrMsg("missing Telco result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult result = RptGenResult.OK;
                if (StartHorzStrip(ref result))
                {
                    // The table lives inside the strip just opened, so it must be created after
                    // StartHorzStrip succeeds and before FinishTopHorzStrip closes the strip.
                    ReportTable rt = m_page.NewTable(ReportPageStrip.Corner.TopLeft);

                    if (rt == null)
                        return RptGenResult.Aborted;

                    rt.DefaultBorders(m_borderPen, true, false, false);
                    rt.DefaultTextFont = m_arialSmall;
                    rt.DefaultCellMargins(0.05f, 0.025f, ReportUnits.Inches);
                    rt.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

                    // The bound is inclusive, so six columns (indexes 0 to 5) are created, each
                    // with a 0.2 inch right margin and the small Arial font.
                    for (int ii = 0; ii <= 5; ++ii)
                    {
                        rt.NewColumn();
                        rt.Column[ii].SetRightMargin(0.2f, ReportUnits.Inches);
                        rt.Column[ii].DefaultTextFont = m_arialSmall;
                    }

                    AddDataToTable(rt, TextLib.Txt.ARROYO_TELCO_SYSTEM, true);
                    AddDataToTable(rt, string.Empty, true);
                    // string.Empty.PadLeft(2) is two spaces, so the pair header is indented to
                    // line up with the indented pair labels added below it.
                    AddDataToTable(rt, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_PAIR, true);
                    AddDataToTable(rt, TextLib.Txt.ARROYO_VOLTAGE_LABEL, false, 2);
                    // Applies the border pen to the row indexed by row, setting the header rows
                    // apart from the pair value rows that follow.
                    rt.Row[row].SetLineBorder(m_borderPen, false, true);
                    string[] Labels;
                    string[] Values;
                    // Labels and Values are parallel arrays: index x pairs a displayed pair label
                    // with the tester-info key whose voltage is shown beside it, e.g. index 1
                    // pairs the 3-6 label with "Pair36".
                    Labels = new string[] { TextLib.Txt.ARROYO_1_2, TextLib.Txt.ARROYO_3_6, TextLib.Txt.ARROYO_4_5, TextLib.Txt.ARROYO_7_8 };
                    Values = new string[] { "Pair12", "Pair36", "Pair45", "Pair78" };
                    // Runs once per label, four times here; Values must be at least as long as
                    // Labels, because FillTelcoValues indexes both with the same counter.
                    for (int x = 0; x <= Labels.Count() - 1; x++)
                    {
                        FillTelcoValues(x, Labels, Values, rt,testBrief);
                    }
                    // Recomputes text fit after all pair rows are in, so column widths account for
                    // the widest label and value.
                    rt.AutoTextFit();
                }
                //draw an empty strip to keep a gap under the row.
                return FinishTopHorzStrip(true);
            }
        }




        /// <summary>
        /// Adds one pair row to tbl: the label at index rowcount, indented by two spaces, then the
        /// tester's voltage for the matching key in Values. For example, rowcount 0 shows the 1-2
        /// label beside GetTesterInfomation("Pair12"), with any "V" removed. It refits the table
        /// text after each pair, and the caller refits again when all pairs are done.
        /// </summary>
        public void FillTelcoValues(int rowcount, string[] Labels, string[] Values, ReportTable tbl, TestBrief testBrief)
        {
            AddDataToTable(tbl, string.Empty.PadLeft(2) + Labels[rowcount], true);
            // 'V'.ToString().ToUpper() is just "V", so every uppercase V in the tester string is
            // removed. For example, "48.0V" becomes "48.0", because the header already shows the
            // voltage label.
            AddDataToTable(tbl, testBrief.telcoPassivePoeTest.GetTesterInfomation(Values[rowcount]).Replace('V'.ToString().ToUpper(), string.Empty), false, 2);
            tbl.AutoTextFit();
        }

        #endregion

        #region Passive info graphical

        /// <summary>
        /// Draws the passive PoE table in a seven-column layout. It shows two voltages: one
        /// measured between pairs 1-2 and 3-6, and one between pairs 4-5 and 7-8. Each voltage sits
        /// between the two pair labels it relates. The early returns match the Telco table:
        /// PartFailed with no metadata, Aborted with no table.
        /// </summary>
        private RptGenResult AddPassiveInfoTelcoTestGraphical(TestBrief testBrief)
        {
            using (Log.StartContext("Generating text PassivePoE"))
            {
                if (m_testRec.GetMetaData() == null)
                {
                    Log.ErrMsg("missing Passive result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult result = RptGenResult.OK;
                if (StartHorzStrip(ref result))
                {
                    ReportTable rt = m_page.NewTable(ReportPageStrip.Corner.TopLeft);

                    if (rt == null)
                        return RptGenResult.Aborted;

                    rt.DefaultBorders(m_borderPen, true, false, false);
                    rt.DefaultTextFont = m_arialSmall;
                    rt.DefaultCellMargins(0.05f, 0.025f, ReportUnits.Inches);
                    rt.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

                    // Inclusive bound: seven columns, indexes 0 to 6.
                    for (int ii = 0; ii <= 6; ++ii)
                    {
                        rt.NewColumn();
                        rt.Column[ii].SetRightMargin(0.2f, ReportUnits.Inches);
                        rt.Column[ii].DefaultTextFont = m_arialSmall;
                    }

                    AddDataToTable(rt, string.Empty.PadLeft(1) + TextLib.Txt.ARROYO_PASSIVE_POE, true);
                    AddDataToTable(rt, string.Empty, true);
                    AddDataToTable(rt, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_PAIR, true);
                    AddDataToTable(rt, TextLib.Txt.ARROYO_VOLTAGE_LABEL, false, 2);
                    // Borders the header row (the row indexed by row) off from the voltage rows.
                    rt.Row[row].SetLineBorder(m_borderPen, false, true);
                    AddDataToTable(rt, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_1_2, true);
                    // Reads the voltage under the "pair12topair36" key and strips uppercase V
                    // characters before it is placed between the 1-2 and 3-6 labels.
                    AddDataToTable(rt, testBrief.telcoPassivePoeTest.GetTesterInfomation("pair12topair36").Replace("V", string.Empty), true,2);
                    AddDataToTable(rt, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_3_6, true);
                    // Borders the row indexed by row after the first pair group, separating the
                    // 1-2/3-6 group from the 4-5/7-8 group.
                    rt.Row[row].SetLineBorder(m_borderPen, false, true);
                    AddDataToTable(rt, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_4_5, true);
                    // Same as the first group, but with the "pair45topair78" key.
                    AddDataToTable(rt, testBrief.telcoPassivePoeTest.GetTesterInfomation("pair45topair78").Replace("V", string.Empty), true,2);
                    AddDataToTable(rt, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_7_8, true);
                    rt.AutoTextFit();
                }
                //draw an empty strip to keep a gap under the row.
                return FinishTopHorzStrip(true);
            }
        }
        #endregion

        #region Unexpected info graphical

        /// <summary>
        /// Draws the unexpected-voltage table: a title, a header, and a single row naming the
        /// positive and negative conductors with the measured voltage. It uses the same
        /// PartFailed/Aborted early returns as the other Telco-tab tables.
        /// </summary>
        private RptGenResult AddUnexpectedVoltageInfoTelcoTestGraphical(TestBrief testBrief)
        {
            using (Log.StartContext("Generating text UnexpectedVoltage"))
            {
                if (m_testRec.GetMetaData() == null)
                {
                    Log.ErrMsg("missing UnexpectedVoltage result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult result = RptGenResult.OK;
                if (StartHorzStrip(ref result))
                {
                    ReportTable rt = m_page.NewTable(ReportPageStrip.Corner.TopLeft);

                    if (rt == null)
                        return RptGenResult.Aborted;

                    rt.DefaultBorders(m_borderPen, true, false, false);
                    rt.DefaultTextFont = m_arialSmall;
                    rt.DefaultCellMargins(0.05f, 0.025f, ReportUnits.Inches);
                    rt.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

                    // Inclusive bound: five columns, indexes 0 to 4.
                    for (int ii = 0; ii <= 4; ++ii)
                    {
                        rt.NewColumn();
                        rt.Column[ii].SetRightMargin(0.2f, ReportUnits.Inches);
                        rt.Column[ii].DefaultTextFont = m_arialSmall;
                    }

                    AddDataToTable(rt, string.Empty.PadLeft(1) + TextLib.Txt.ARROYO_UNEXPECTED_VOLTAGE, true);
                    AddDataToTable(rt, string.Empty, true);
                    AddDataToTable(rt, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_PAIR, true);
                    AddDataToTable(rt, TextLib.Txt.ARROYO_VOLTAGE_LABEL, false, 2);
                    rt.Row[row].SetLineBorder(m_borderPen, false, true);
                    // Joins the "positive" and "negative" tester values with a comma after a
                    // two-space indent. For example, "1" and "3" give "  1,3".
                    AddDataToTable(rt, string.Empty.PadLeft(2) + testBrief.telcoPassivePoeTest.GetTesterInfomation("positive") + "," + testBrief.telcoPassivePoeTest.GetTesterInfomation("negative"), true);
                    // The "voltage" value has uppercase V characters removed, so "12V" is shown as
                    // "12".
                    AddDataToTable(rt, testBrief.telcoPassivePoeTest.GetTesterInfomation("voltage").Replace("V", string.Empty), false,2);
                }
                //draw an empty strip to keep a gap under the row.
                return FinishTopHorzStrip(true);
            }
        }
        #endregion

        #region Ethernet graphical

        /// <summary>
        /// Generate the report on the right-hand portion of the Ethernet tab.
        /// </summary>
        private RptGenResult LoadCableTestDetails(TestBrief testBrief, RptGenResult result)
        {
            // rptResult first collects any failure from StartHorzStrip. It is then replaced by the
            // data-rate section's result before being merged into the caller's result.
            RptGenResult rptResult = RptGenResult.OK;
            // A non-null brief with no cable test stops the section with PartFailed before any
            // strip is opened.
            if (testBrief != null && testBrief.cableTest == null)
            {
                Log.ErrMsg("missing Cable result");
                return RptGenResult.PartFailed;
            }


            // 0.3 inches is the height passed to StartHorzStrip for the strip that holds the
            // wiremap and close-up.
            float secHeight = 0.3f;
            if (StartHorzStrip(secHeight, ReportUnits.Inches, ref rptResult))
            {
                // A horizontal container places its child elements side by side, so the close-up
                // table, the wiremap and the spacer table share one strip.
                ReportElementVerticalContainer hc = m_page.NewHorizontalContainer(ReportPageStrip.Corner.TopLeft);

                ReportTable closeUp = hc.NewTable(ReportPageStrip.Corner.TopRight);

                // The report type decides the form of the wiremap: CopperText draws it as table
                // text, CopperGraphical draws it as an image inside a vertical container. Any
                // other type leaves the wiremap out.
                if (m_autoTestRptType == AutoTestReportType.CopperText)
                {
                    ReportTable pdfContent1 = hc.NewTable(ReportPageStrip.Corner.TopLeft);
                    WireMapText(pdfContent1, testBrief);  // Cable Test - Left - Wire map as simple text
                }
                else if (m_autoTestRptType == AutoTestReportType.CopperGraphical)
                {
                    ReportElementVerticalContainer pdfContent1 = hc.NewVerticalContainer(ReportPageStrip.Corner.TopLeft);
                    WireMapPdf(pdfContent1, testBrief);  // Cable Test - Left - Wire map as image
                }


                // A one-column table holding a single empty cell, with small margins and centred
                // vertical alignment.
                ReportTable pdfContent2 = hc.NewTable(ReportPageStrip.Corner.TopLeft);
                pdfContent2.DefaultTextFont = m_arialSmall;
                pdfContent2.DefaultCellMargins(0.01f, 0.01f, ReportUnits.Inches);
                pdfContent2.DefaultVertAlign = ReportTableRow.VerticalAlign.Center;
                int centerColumn = pdfContent2.NewColumn();
                pdfContent2.Column[centerColumn].SetRightMargin(0.1f, ReportUnits.Inches);
                pdfContent2.Column[centerColumn].DefaultTextFont = m_arialSmall;
                AddDataToTable(pdfContent2, string.Empty, true);

                // The close-up table was created before the wiremap content but is filled only
                // now. The elements already exist in the container, so the fill order does not
                // change their placement.
                CableTestLengthTableForReport(closeUp, testBrief);  // Cable Test - Close up

                // Closes the strip opened at 0.3 inches; its result is not kept here.
                FinishTopHorzStrip(true);
            }

            // The data-rate details are drawn in their own sections after the wiremap strip is
            // closed. Their result is what gets merged with the caller's result.
            rptResult = AddCableTestDataRateGraphicalInfo(testBrief);  // Cable Test - Right

            return result.Update(rptResult);
        }
        #endregion

        #region Switch graphical

        /// <summary>
        /// Graphical Switch test report on right-hand portion of the Switch tab.
        /// </summary>
        private RptGenResult LoadSwitchTestDetails(TestBrief testBrief, RptGenResult result)
        {
            // rptResult receives the outcome of each StartHorzStrip call and is merged into the
            // caller's result at the end.
            RptGenResult rptResult = RptGenResult.OK;
            // A non-null brief that lacks a switch PoE test ends the section with PartFailed
            // before anything is drawn.
            if (testBrief != null && testBrief.switchPoETest == null)
            {
                Log.ErrMsg("missing Switch result");
                return RptGenResult.PartFailed;
            }
            // Sets the number format from user settings before any switch values are read, so
            // every figure drawn below uses that format.
            testBrief.switchPoETest.NumberFormat = MySettings.NumberFormat;

            float secHeight = 0.3f;
            // The first strip holds the speeds table in the top-right corner of a horizontal
            // container.
            if (StartHorzStrip(secHeight, ReportUnits.Inches, ref rptResult))
            {
                ReportElementVerticalContainer hc = m_page.NewHorizontalContainer(ReportPageStrip.Corner.TopLeft);

                ReportTable pdfContent2 = hc.NewTable(ReportPageStrip.Corner.TopRight);
                AddSpeedsInfoSwitchTestGraphical(pdfContent2, testBrief);
                pdfContent2.AutoTextFit();
                FinishTopHorzStrip(true);
            }

            // The second strip holds the switch information table, which sits at the container's
            // top-left.
            if (StartHorzStrip(secHeight, ReportUnits.Inches, ref rptResult))
            {
                ReportElementVerticalContainer chContainer1 = m_page.NewHorizontalContainer(ReportPageStrip.Corner.TopLeft);

                ReportTable pdfContent1 = chContainer1.NewTable(ReportPageStrip.Corner.TopRight);

                ReportTable pdfContent2 = chContainer1.NewTable(ReportPageStrip.Corner.TopLeft);

                AddSwitchInfoSwitchTestGraphical(pdfContent2, testBrief);

                pdfContent2.AutoTextFit();
                FinishTopHorzStrip(true);
            }
            return result.Update(rptResult);
        }

        /// <summary>
        /// Write a note containing the switch and port descriptions at the bottom of the left half of the report page.
        /// </summary>
        private void AddSwitchPortNote(TestBrief testBrief)
        {
            // The result of StartHorzStrip is kept only locally, because this method returns
            // nothing to its caller.
            RptGenResult result = RptGenResult.OK;
            if (StartHorzStrip(ref result))
            {
                // Switch and port descriptions may span several lines; splitting on '\n' turns
                // each line into its own table row below.
                string swStr = testBrief.switchPoETest.GetTesterInfomation("Switch Description");
                string[] swLines = swStr.Split('\n');

                string portStr = testBrief.switchPoETest.GetTesterInfomation("Port Description");
                string[] portLines = portStr.Split('\n');

                // The note table sits inside a vertical container anchored at the bottom-left
                // corner of the strip.
                ReportTable rt = m_page.NewVerticalContainer(ReportPageStrip.Corner.BottomLeft).NewTable(ReportPageStrip.Corner.TopLeft);
                rt.DefaultCellMargins(0.0f, 0.025f, ReportUnits.Inches);
                rt.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

                int ii = 1;
                // A single 7-inch column holds every note line.
                rt.NewColumn(7.0f, ReportUnits.Inches);

                // totaltexts counts the lines from both descriptions and decides the font size.
                int totaltexts = 0;

                if (portLines != null)
                {
                    totaltexts = portLines.Length + 0;
                }
                if (swLines != null)
                {
                    totaltexts = totaltexts + swLines.Length;
                }

                // The small font is used only when there are fewer than 12 lines and fewer than
                // 4000 characters in all. For example, 5 switch lines plus 4 port lines (9) keep
                // the small font, while 8 plus 5 (13) switch to the extra-small font.
                if (((totaltexts < 12)) && ((swStr + portStr).Length < 4000))
                {
                    rt.Column[0].DefaultTextFont = m_arialSmall;
                }
                else
                {
                    rt.Column[0].DefaultTextFont = m_arialExtraSmall;
                }

                // With several lines, only the first gets the "Note 1: " prefix and the rest
                // follow unprefixed, e.g. {"A","B"} gives rows "Note 1: A" and "B". A single line
                // is written whole with the prefix.
                if (swLines.Length > 1)
                {
                    foreach (string line in swLines.ToList())
                    {
                        AddDataToTable(rt, (ii == 1 ? TextLib.Txt.NOTE + " 1: " + line : line), true);
                        ii++;
                    }
                }
                else
                {
                    AddDataToTable(rt, (TextLib.Txt.NOTE + " 1: " + swStr), true);
                }

                // Resets the counter so the first port line, rather than a later one, gets the
                // "Note 2: " prefix. The empty row added next separates the two notes.
                ii = 1;
                AddDataToTable(rt, string.Empty, true);

                // Same first-line-prefix rule as the switch note, using "Note 2: ".
                if (portLines.Length > 1)
                {
                    foreach (string line in portLines.ToList())
                    {
                        AddDataToTable(rt, (ii == 1 ? TextLib.Txt.NOTE + " 2: " + line : line), true);
                        ii++;
                    }
                }
                else
                {
                    AddDataToTable(rt, (TextLib.Txt.NOTE + " 2: " + portStr), true);
                }
                // Refits the text after every note row is added, so the chosen font and the 7-inch
                // column decide the wrapping.
                rt.AutoTextFit();
            }
        }

        #endregion

        #region Telco graphical

        /// <summary>
        /// Graphical Telco test report on left portion of telco tab "Telco,PassivePoE,Unexpected Voltage".
        /// </summary>
        private RptGenResult LoadTelcoTestDetails(TestBrief testBrief, RptGenResult result)
        {
            RptGenResult rptResult = RptGenResult.OK;
            // A non-null brief without a Telco/PassivePoE test returns PartFailed before any table
            // is drawn.
            if (testBrief != null && testBrief.telcoPassivePoeTest == null)
            {
                Log.ErrMsg("missing Telco result");
                return RptGenResult.PartFailed;
            }

            // Applies the user's number format before any tester values are read by the three
            // table builders.
            testBrief.telcoPassivePoeTest.NumberFormat = MySettings.NumberFormat;

            // Only one table is drawn, chosen by priority. A non-empty "Telco" value selects the
            // Telco table; otherwise a non-empty "Passive PoE" value selects the passive table;
            // otherwise the unexpected-voltage table is used. For example, an empty Telco value
            // with a non-empty Passive PoE value draws only the passive table.
            if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Telco")))
            {
                rptResult = AddTelcoInfoTelcoTestGraphical(testBrief);
            }
            else if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Passive PoE")))
            {
                rptResult = AddPassiveInfoTelcoTestGraphical(testBrief);
            }
            else
            {
                rptResult = AddUnexpectedVoltageInfoTelcoTestGraphical(testBrief);
            }
            // The chosen table's result is merged with the caller's running result.
            return result.Update(rptResult);
        }
        #endregion

        #region TWP graphical

        /// <summary>
        /// This generates the part of the copper report for displaying the standard set of
        /// copper results in a graphical format, when the TWP tester is chosen.
        /// </summary>
        private RptGenResult GraphicalTwpMediaTests()
        {
            using (Log.StartContext("Generating report for TWP media tests"))
            {
                ResultBrief resultBrief;

                RecordMetaData metaInfo = m_testRec.GetMetaData();
                // Cleared first, so that AddGraphicalWiremapRow, which runs later in this pass,
                // sees only an image produced for this record.
                m_wiremapImage = null;
                ICopperResult copperRes = m_testRec.GetCopperInterface();
                resultBrief = m_testRec.GetBrief();
                if (resultBrief == null)
                {
                    Log.ErrMsg("Result briefs missing");
                    return RptGenResult.PartFailed;
                }

                RptGenResult result = RptGenResult.OK;
                WireMapTest wiremapRes = null;
                // imageWiremap becomes true only when a non-empty bitmap was obtained. It later
                // decides whether the first plot row is the graphical wiremap row or the row
                // chosen by MySettings.CopperRow1.
                bool imageWiremap = false;

                // The vertical strip holds the left-hand text column: the wiremap (text form
                // only), pair data, frequency test results and the compliant network standards
                // list.
                if (StartVertStrip(ref result))
                {
                    // The wiremap test is displayed by showing the enhanced image, if available,
                    // otherwise the basic text form is drawn.
                    wiremapRes = (copperRes == null ? null : copperRes.GetWireMapTest());
                    TestBrief wireBrief = resultBrief == null ? null : resultBrief[TestID.WireMap];

                    if ((wiremapRes != null) && (MySettings.CopperEnhancedWiremap))
                    {
                        // The wiremap test is given the length unit, metre flag and multi-error
                        // text before the bitmap is requested, so the rendered image uses the
                        // user's length setting.
                        wiremapRes.LengthUnit = UnitMgr.LengthOptionIsFeet() ? TextLib.Txt.FT : "m";
                        wiremapRes.Meters = UnitMgr.LengthOptionIsMeters();
                        wiremapRes.MultiError = TextLib.Txt.MAP_MULTI_ERR;
                        m_wiremapImage = (copperRes == null ? null : copperRes.GetWireMapBitmap(wiremapRes));
                        // A null or zero-length byte array counts as no image, and the text
                        // wiremap is drawn instead.
                        if ((m_wiremapImage != null) && (m_wiremapImage.Length != 0))
                        {
                            imageWiremap = true;
                        }
                    }

                    if (!imageWiremap)
                    {
                        var wmText = copperRes == null ? null : copperRes.GetWireMapText();
                        ResultStatus wiremapStatus = (wireBrief == null ? ResultStatus.NotSet : wireBrief.GetTestStatus());
                        // With no wiremap test there is no adapter, so neither adapter branch is taken.
                        var adapterID = wiremapRes?.Brief.Tester1.ModelID;

                        // OmniScanner, OmniScanner2 and OmniScannerLt share the Omni layout;
                        // PentaScanner and PentaScannerPlus share the Penta layout.
                        bool isOmnnia = (adapterID == TesterModel.OmniScanner
                            || adapterID == TesterModel.OmniScanner2
                            || adapterID == TesterModel.OmniScannerLt);

                        bool isPenta = (adapterID == TesterModel.PentaScanner || adapterID == TesterModel.PentaScannerPlus);

                        if (isOmnnia || isPenta)
                        {
                            // A two-line Omni/Penta wiremap is rebuilt as three lines: a column
                            // header, a line labelled with the model, and a "Rem.:" line. Wiremap
                            // text with any other line count is passed on unchanged.
                            if (wmText.Count == 2)
                            {
                                string modelLine = isOmnnia ? "OMNI:" : "Penta:";
                                // The CJK languages use narrower padding. For example, English
                                // pads the empty first field to 7 spaces, right-aligns the
                                // expected title in 8 characters and the actual title in 11. The
                                // CJK layout uses 5, 6 and 8.
                                string hdr = string.Format(
                                    (TxtLang.Language == TxtLang.Lang.ChineseS
                                    || TxtLang.Language == TxtLang.Lang.ChineseT
                                    || TxtLang.Language == TxtLang.Lang.Japanese
                                    || TxtLang.Language == TxtLang.Lang.Korean) ? "{0,5} {1,6}{2,8}" : "{0,7} {1,8}{2,11}"
                                    , string.Empty
                                    , TextLib.Txt.OMNI_EXPECTED
                                    , TextLib.Txt.OMNI_ACTUAL);

                                List<string> newWmTexts = new List<string>(3){hdr};

                                // "{0,7}" right-aligns the label in 7 characters, so "OMNI:" is
                                // preceded by two spaces. The Replace runs on the whole line, but
                                // none of the labels "OMNI:", "Penta:" or "Rem.:" contains an
                                // uppercase S, so only wiremap characters change.
                                hdr = string.Format("{0,7} {1}\r\n", modelLine, wmText[0]);
                                hdr = hdr.Replace("S", TextLib.Txt.SHIELD_AB);
                                newWmTexts.Add(hdr);

                                hdr = string.Format("{0,7} {1}\r\n", "Rem.:", wmText[1]);
                                hdr = hdr.Replace("S", TextLib.Txt.SHIELD_AB);
                                newWmTexts.Add(hdr);

                                wmText = newWmTexts;
                            }
                        }
                        else if (wmText != null && wmText.Count == 3)
                        {
                            wmText[0] = wmText[0].Replace("S", TextLib.Txt.SHIELD_AB);
                            wmText[1] = wmText[1].Replace("s", TextLib.Txt.SHORT_CHAR);
                            wmText[1] = wmText[1].Replace("o", TextLib.Txt.OPEN_CHAR);
                            wmText[2] = wmText[2].Replace("S", TextLib.Txt.SHIELD_AB);
                            wmText[2] = wmText[2].Replace("9", TextLib.Txt.SHIELD_AB);

                        }
                        // Draws the text wiremap from the possibly rewritten lines and from the
                        // status taken from the wiremap brief, or NotSet when there is none.
                        WiremapTextNew(wiremapRes, wiremapStatus, wmText);
                    }
                    AddPairData(resultBrief, copperRes);
                    AddFrequencyTests(resultBrief, copperRes);
                    AddCompliantNetStdList();

                    // The left-strip result replaces the running result; the plot sections below
                    // merge into it through Update.
                    result = FinishLeftVertStrip();
                }
                // Now add the test configuration drawing
                RptGenResult subResult = RptGenResult.OK;
                // The tester configuration drawing needs both platform metadata and a wiremap
                // test, so it is skipped when either is missing.
                if ((metaInfo != null) & (wiremapRes != null))
                {
                    subResult = AddTesterConfigDrawing(metaInfo.Platform, copperRes, wiremapRes);
                    result = result.Update(subResult);
                }

                // When the wiremap was drawn as an image, the first plot row becomes the image
                // plus a near-end NEXT plot. Otherwise the first row follows the CopperRow1
                // setting.
                if (imageWiremap)
                {
                    subResult = AddGraphicalWiremapRow(copperRes);
                    result = result.Update(subResult);
                }
                else
                {
                    subResult = AddCopperPlotRow(MySettings.CopperRow1, copperRes);
                    result = result.Update(subResult);
                }

                // Rows 2 to 5 always come from settings, each row holding the main and remote
                // plots of one test type (see AddCopperPlotRow).
                subResult = AddCopperPlotRow(MySettings.CopperRow2, copperRes);
                result = result.Update(subResult);
                subResult = AddCopperPlotRow(MySettings.CopperRow3, copperRes);
                result = result.Update(subResult);
                subResult = AddCopperPlotRow(MySettings.CopperRow4, copperRes);
                result = result.Update(subResult);
                subResult = AddCopperPlotRow(MySettings.CopperRow5, copperRes);
                result = result.Update(subResult);

                // Footnotes are added last, so they sit below all plot rows.
                subResult = AddCopperMiscTextAtBottom(copperRes);
                result = result.Update(subResult);

                return result;
            }
        }

        /// <summary>
        /// This generates the "Copper Extra" report for the TWP tester.
        /// </summary>
        private RptGenResult GraphicalTwpMediaExtraTests()
        {
            using (Log.StartContext("Generating report for TWP media extra tests"))
            {
                ResultBrief resultBrief;
                RecordMetaData metaInfo = m_testRec.GetMetaData();
                ICopperResult copperRes = m_testRec.GetCopperInterface();
                resultBrief = m_testRec.GetBrief();
                if (resultBrief == null)
                {
                    Log.ErrMsg("Result briefs missing");
                    return RptGenResult.PartFailed;
                }

                RptGenResult result = RptGenResult.OK;
                // The left vertical strip lists the extra frequency test results; the five plot
                // rows below are fixed rather than taken from settings.
                if (StartVertStrip(ref result))
                {
                    AddFrequencyExtraTests(resultBrief, copperRes);
                    result = FinishLeftVertStrip();
                }
                // Each call draws one row with the main-end and remote-end plot of the named test,
                // in the order insertion loss, FEXT noise, ACR-F, PSNEXT and return loss.
                RptGenResult subResult = AddCopperPlotTest(TestID.InsertionLoss, copperRes);
                result = result.Update(subResult);

                subResult = AddCopperPlotTest(TestID.NoiseFar, copperRes);
                result = result.Update(subResult);

                subResult = AddCopperPlotTest(TestID.AcrF, copperRes);
                result = result.Update(subResult);

                subResult = AddCopperPlotTest(TestID.PsNext, copperRes);
                result = result.Update(subResult);

                subResult = AddCopperPlotTest(TestID.ReturnLoss, copperRes);
                result = result.Update(subResult);

                subResult = AddCopperMiscTextAtBottom(copperRes);
                result = result.Update(subResult);

                return result;
            }
        }

        /// <summary>
        /// Adds a bottom strip of footnotes: a noise warning when the copper result reports noise,
        /// and a margin warning when m_star is set. With neither, lines is 0 and no strip is
        /// opened, so the result stays OK.
        /// </summary>
        private RptGenResult AddCopperMiscTextAtBottom(ICopperResult copperRes)
        {
            using (Log.StartContext("Adding text at bottom of report"))
            {
                bool hasNoiseFlag = (copperRes == null ? false : copperRes.HasNoise());
                // Counts the footnote rows needed, from 0 to 2.
                int lines = (hasNoiseFlag ? 1 : 0) + (m_star ? 1 : 0);
                RptGenResult result = RptGenResult.OK;
                //only add this text strip if needed.

                if ((lines > 0) && StartHorzStrip(ref result))
                {
                    ReportTable rt = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                    if (rt == null)
                        return RptGenResult.Aborted;
                    rt.DefaultTextFont = m_arialSmall;

                    rt.NewColumn();
                    int rowNo = 0;

                    // The noise row always comes before the margin row when both are present.
                    if (hasNoiseFlag)
                    {
                        rowNo = rt.NewRow();
                        rt.Cell[rowNo, 0].SetText(string.Format("* {0}  {1}", TextLib.Txt.NOISE_WARN_1_PNT, TextLib.Txt.NOISE_WARN_2_PNT));
                    }
                    if (m_star)
                    {
                        rowNo = rt.NewRow();
                        rt.Cell[rowNo, 0].SetText(TextLib.Txt.MARGIN_WARN_PNT);
                    }
                    // This strip is closed with FinishBottomHorzStrip, unlike the plot rows, which
                    // use FinishTopHorzStrip.
                    result = FinishBottomHorzStrip(true);
                }
                return result;
            }
        }

        /// <summary>
        /// Draws the first copper plot row when an image wiremap is available: the wiremap drawing
        /// on the left and a near-end NEXT plot beside it. With no copper result, nothing is drawn
        /// and OK is returned.
        /// </summary>
        private RptGenResult AddGraphicalWiremapRow(ICopperResult copperRes)
        {
            using (Log.StartContext("Adding Graphical Wiremap to report"))
            {
                RptGenResult result = RptGenResult.OK;
                if ((copperRes != null) && StartHorzStrip(ref result))
                {
                    WireMapTest wiremapRes = copperRes.GetWireMapTest();
                    ReportWiremap gph = m_page.NewWireMapDrawing(ReportPageStrip.Corner.TopLeft);
                    // The wiremap drawing gets its test, image bytes and a 1.75 × 1.3 inch size
                    // only when the page created it and the image saved by GraphicalTwpMediaTests
                    // is non-empty. The NEXT plot is added either way.
                    if ((gph != null) && (m_wiremapImage != null) && (m_wiremapImage.Length != 0))
                    {
                        gph.Test = wiremapRes;
                        gph.ImageData = m_wiremapImage;
                        gph.SetSize(new System.Drawing.SizeF(1.75f, 1.3f), ReportUnits.Inches);
                    }
                    AddCopperPlot(TestID.Next, CopperEnd.Main, copperRes);
                    result = FinishTopHorzStrip(true);
                }
                return result;
            }

        }

        /// <summary>
        /// Adds a page-wide strip holding the TX/RX line legend image, scaled to 0.5 inches high.
        /// If the strip cannot be started, its result is returned without drawing.
        /// </summary>
        public RptGenResult AddGraphLegendRow()
        {
            using (Log.StartContext("Adding Graph Legend to report"))
            {
                RptGenResult result = RptGenResult.OK;
                if (!StartHorzStrip(ref result)) return result;

                // Graph legend text
                m_page.SetOpenStripToSpanPage();
                float usableWidth = m_page.AvailableWidth();

                Image legendImg = GenerateLegendImage();
                if (legendImg != null)
                {
                    ReportImage ri = m_page.NewImage(legendImg, ReportPageStrip.Corner.TopLeft);
                    if (ri != null)
                    {
                        ri.SetHeight(0.5f, ReportUnits.Inches);
                        ri.Name = "GraphLegend";
                    }
                }
                return FinishTopHorzStrip(true);
            }
        }

        /// <summary>
        /// Draws a 200 × 60 pixel white bitmap with a red 4-pixel line labelled TX at y = 20 and a
        /// blue line labelled RX at y = 40; each label starts at x = 90. The Graphics object is
        /// disposed here, but the Bitmap is returned to the caller.
        /// </summary>
        private System.Drawing.Image GenerateLegendImage()
        {
            int imgWidth = 200;
            int imgHeight = 60;

            Bitmap img = new Bitmap(imgWidth, imgHeight);

            using (Graphics g = Graphics.FromImage(img))
            {
                g.Clear(Color.White);
                // Anti-aliasing smooths the thick lines and text before the bitmap is scaled to
                // its 0.5 inch report height.
                g.SmoothingMode = SmoothingMode.AntiAlias;

                using (Font font = new Font("Arial", 10, FontStyle.Bold))
                using (Pen txPen = new Pen(Color.Red, 4))
                {
                    g.DrawLine(txPen, 20, 20, 80, 20);
                    g.DrawString(TextLib.Txt.ELROY_TX, font, Brushes.Black, 90, 10);
                }

                using (Font font = new Font("Arial", 10, FontStyle.Bold))
                using (Pen rxPen = new Pen(Color.Blue, 4))
                {
                    g.DrawLine(rxPen, 20, 40, 80, 40);
                    g.DrawString(TextLib.Txt.ELROY_RX, font, Brushes.Black, 90, 30);
                }
            }

            return img;
        }

        private RptGenResult AddSignalStrengthGraphToReport()
        {
            using (Log.StartContext("Adding Signal Strength graph to report"))
            {
                RptGenResult result = RptGenResult.OK;
                if (StartHorzStrip(ref result))
                {
                   
                    // The first test brief in the record's metadata is the one used for the Wi-Fi
                    // sections.
                    ResultBrief resultBrief = m_testRec.GetMetaData().Brief;
                    TestBrief testBrief = resultBrief == null ? null : resultBrief[0];
                    
                    ReportGraphWriter gw = m_page.NewGraphWriter(ReportPageStrip.Corner.TopLeft);
                    // vData is null when there is no brief or no Wi-Fi connect test.
                    var vData = testBrief?.wifiConnectTest?.lstTesterData?.Find(item => item.Label == "signalStrengthGraph");
                    if (gw != null)
                    {

                        // The graph is sized to 5.05 × 3.0 inches before GraphConfig sets it up
                        // for the Wi-Fi detail tab and the shared graphing tools are attached.
                        gw.SetSize(new SizeF(5.05f, 3.0f), ReportUnits.Inches);

                        GraphConfig.SetupForWiFiDetailTab(gw, resultBrief, m_testRec);
                        gw.GraphingTools = m_graphTools;
                    }
                    result = FinishTopHorzStrip(true);
                }
                return result;
            }
        }

        /// <summary>
        /// Adds a 5.05 × 3.0 inch Wi-Fi TX/RX graph in its own strip, configured by GraphConfig
        /// from the record's brief. If the page cannot create a graph writer, an empty strip is
        /// still closed.
        /// </summary>
        private RptGenResult AddTxRxGraphToReport()
        {
            using (Log.StartContext("Adding TxRx graph to report"))
            {
                RptGenResult result = RptGenResult.OK;
                if (StartHorzStrip(ref result))
                {
                    ResultBrief resultBrief = m_testRec.GetMetaData().Brief;
                    TestBrief testBrief = resultBrief == null ? null : resultBrief[0];
                    
                    ReportGraphWriter gw = m_page.NewGraphWriter(ReportPageStrip.Corner.TopLeft);
                    if (gw != null)
                    {
                        gw.SetSize(new SizeF(5.05f, 3.0f), ReportUnits.Inches);

                        GraphConfig.SetupForWiFiTxRxDetailTab(gw, resultBrief, m_testRec);
                        gw.GraphingTools = m_graphTools;
                    }
                    result = FinishTopHorzStrip(true);
                }
                return result;
            }
        }
        /// <summary>
        /// Adds two planned copper plots to the report page as one row.
        /// </summary>
        private RptGenResult AddCopperPlotRow(int plotType, ICopperResult copperRes)
        {
            using (Log.StartContext("Adding a row of two copper plots"))
            {
                RptGenResult result = RptGenResult.OK;
                // Needs both copper data and a page; otherwise the row is logged and reported as
                // PartFailed without opening a strip.
                if ((copperRes != null) && (m_page != null))
                {
                    TestID testType = TestID.NotSet;
                    // Maps the numeric plot-row setting to a test: 0 WireMap, 1 ACR-F, 2 PSACR-N,
                    // 3 delay skew, 4 PSANEXT near, 5 length difference, 6 propagation delay, 7
                    // PSACR near. Any other value leaves NotSet and fails the row. For example, a
                    // setting of 3 draws the delay skew plots for the main and remote ends.
                    switch (plotType)
                    {
                        case 1: testType = TestID.AcrF; break;
                        case 5: testType = TestID.LengthDiff; break;
                        case 2: testType = TestID.PsAcrN; break;
                        case 3: testType = TestID.DelaySkew; break;
                        case 4: testType = TestID.PsanextNear; break;
                        case 6: testType = TestID.PropDelay; break;
                        case 7: testType = TestID.PsachrNear; break;
                        case 0: testType = TestID.WireMap; break;
                    }

                    if (testType == TestID.NotSet)
                    {
                        Log.ErrMsg("Plot test type not specified");
                        return RptGenResult.PartFailed;
                    }

                    // The 0.05 value is passed to StartHorzStrip as a height in inches.
                    if (StartHorzStrip(0.05f, ReportUnits.Inches, ref result))
                    {
                        // A wiremap "plot" is paired with the near-end combo plot, because a
                        // wiremap has no Remote variant.
                        if (testType == TestID.WireMap)
                        {
                            AddCopperPlot(testType, CopperEnd.Main, copperRes);
                            AddCopperPlot(TestID.Next, CopperEnd.Main, copperRes);
                        }
                        else
                        {
                            AddCopperPlot(testType, CopperEnd.Main, copperRes);
                            AddCopperPlot(testType, CopperEnd.Remote, copperRes);
                        }
                        result = FinishTopHorzStrip(true);
                    }

                }
                else
                {
                    Log.ErrMsg("missing data or missing page object");
                    result = RptGenResult.PartFailed;
                }
                return result;
            }
        }
        /// <summary>
        /// Draws one row of two plots for a given test ID rather than a setting number. It uses the
        /// same pairing rules as AddCopperPlotRow: WireMap with the main-end NEXT plot, any other
        /// test with its main and remote plots. NotSet and missing data or page give PartFailed.
        /// </summary>
        private RptGenResult AddCopperPlotTest(TestID testType, ICopperResult copperRes)
        {
            using (Log.StartContext("Adding a row of two copper plots"))
            {
                RptGenResult result = RptGenResult.OK;
                if ((copperRes != null) && (m_page != null))
                {              
                    if (testType == TestID.NotSet)
                    {
                        Log.ErrMsg("Plot test type not specified");
                        return RptGenResult.PartFailed;
                    }

                    if (StartHorzStrip(0.05f, ReportUnits.Inches, ref result))
                    {
                        if (testType == TestID.WireMap)
                        {
                            AddCopperPlot(testType, CopperEnd.Main, copperRes);
                            AddCopperPlot(TestID.Next, CopperEnd.Main, copperRes);
                        }
                        else
                        {
                            AddCopperPlot(testType, CopperEnd.Main, copperRes);
                            AddCopperPlot(testType, CopperEnd.Remote, copperRes);
                        }
                        result = FinishTopHorzStrip(true);
                    }

                }
                else
                {
                    Log.ErrMsg("missing data or missing page object");
                    result = RptGenResult.PartFailed;
                }
                return result;
            }
        }


        #endregion
    }
}
