/*
 * Builds the header strip at the top of an autotest record report as a bordered table, filled with
 * the cable ID, status, date, limits, operator and tester details. The record-header method opens
 * a horizontal strip on the shared page, creates a table on it and passes that table to one of
 * several layout helpers based on the report type, platform and record type. Each helper defines
 * its columns first and only then adds rows, because cells are addressed by row and column index.
 * The text-record header builds its own two-column title table with the overall status shown in
 * colour. Both header builders close their strip with a final FinishTopHorzStrip call, and its
 * result is what they return.
 */
using DevComponents.DotNetBar;
using Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using TesterInterfaceBase;
using TesterArroyo;
using TextLib;
using ZedGraph;
namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator
    {
        /// <summary>
        /// Builds the record header strip and picks one of four layouts. Fiber report types always
        /// take the fiber header, whatever the platform. Arroyo copper graphical, text and mini
        /// reports share the text-style header with LinkIQ. Only the remaining Arroyo
        /// "WifiConnect" records reach the Wi-Fi header, and everything else falls back to the
        /// copper header.
        /// </summary>
        private ReportGenerator.RptGenResult GraphicalRecordHeader()
        {

            using (Log.StartContext("Generating graphical report record header"))
            {

                // metaData may be null when there is no test record; the header is then left
                // empty.
                RecordMetaData metaData = m_testRec?.GetMetaData();
                ResultBrief    brief    = m_testRec?.GetBrief();
                ReportGenerator.RptGenResult  result   = ReportGenerator.RptGenResult.OK;

                // When the strip cannot be started, StartHorzStrip has already set result through
                // the ref argument, so that value is returned as is.
                if (!StartHorzStrip(0f, ReportUnits.ReportPageUnits, ref result))
                {
                    return result;
                }
                m_page.SetOpenStripBackground(m_borderBrush);

                // The background and the table are both applied to the strip just opened, so this
                // must follow StartHorzStrip.
                ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (table == null)
                {
                    return ReportGenerator.RptGenResult.PartFailed;
                }

                m_page.SetOpenStripMargin(0.05f, 0.05f, 0.05f, 0.05f, ReportUnits.Inches);
                var fonts = new List<Font>(3);
                fonts.Add(m_arial);
                fonts.Add(m_arialSmall);
                table.DefaultTextFonts = fonts;
                table.DefaultTruncateTripleDot = true;

                // Fiber report types are checked first and do not require metaData, so a fiber
                // header is built even when the metadata is missing.
                if (m_autoTestRptType == AutoTestReportType.FiberGraphical || m_autoTestRptType == AutoTestReportType.FiberMPOGraphical)
                {
                    GraphicalFiberPageHeader(table, metaData, brief);
                }
                else if (metaData == null)
                {
                    // With no metadata the table stays empty, but the strip is still finished
                    // below and its result is returned.
                    Log.ErrMsg("missing meta data");
                }
                else if(metaData.Platform == ResultPlatform.LinkIQ || (metaData.Platform == ResultPlatform.LinkIQDuo && (m_autoTestRptType.IsGraphical() || m_autoTestRptType == AutoTestReportType.CopperText || m_autoTestRptType== AutoTestReportType.CopperMini)))
                {
                    TxtReportHeaderPage(table, metaData, brief);
                }
                else if(metaData.Platform== ResultPlatform.LinkIQDuo && metaData.Type == "WifiConnect")
                {
                    WifiTesterInfoHeaderPage(table, metaData, brief);
                }
                else
                {
                    // Any other platform, and any LinkIQDuo record not typed "WifiConnect", gets
                    // the copper layout.
                    GraphcialCopperPageHeader(table, metaData, brief);
                }

                result = FinishTopHorzStrip(true);
                return result;
            }
        }
        /// <summary>
        /// Fills a two-column Wi-Fi header: row 0 holds the cable ID and status, row 1 the date and
        /// serial number, optional rows hold ping, version, IP and region details, and a last row
        /// holds media type and operator.
        /// </summary>
        private void WifiTesterInfoHeaderPage(ReportTable tblresult, RecordMetaData metaData, ResultBrief brief)
        {
            // Returns with the table untouched when metadata or its first brief is absent; only
            // the first brief is read afterwards.
            if (tblresult == null || metaData == null || (metaData != null && (metaData.Brief == null || metaData.Brief[0] == null)))
                return;
            TestBrief TestBrief = metaData.Brief[0];

            tblresult.DefaultVertAlign = ReportTableRow.VerticalAlign.Center;
            // Define columns
            tblresult.NewColumn(TextOutputType?4f: 4.7f, ReportUnits.Inches);  
            tblresult.NewColumn(m_page.AvailableWidth(), ReportUnits.ReportPageUnits);

            // Text output uses a three-character right margin on both columns, while the LinkIQDuo
            // Wi-Fi summary uses inch margins on both sides; other reports keep the table's
            // default margins.
            if (TextOutputType)
            {
                for (int i = 0; i < tblresult.ColumnCount; i++)
                {
                    tblresult.Column[i].SetRightMargin(3, ReportUnits.Characters);
                }
            }else if(metaData.Platform== ResultPlatform.LinkIQDuo && m_autoTestRptType == AutoTestReportType.WifiTextSummary)
            {
                for (int i = 0; i < tblresult.ColumnCount; i++)
                {
                    tblresult.Column[i].SetRightMargin(0.15f, ReportUnits.Inches);
                    tblresult.Column[i].SetLeftMargin(0.12f, ReportUnits.Inches);
                }
            }

            string cableID = metaData?.GetCableID() ?? string.Empty;
            ResultStatus testStatus = (metaData != null) ? metaData.Status : ResultStatus.NotSet;

            // Variable for bolding the cable ID
            var fonts = new List<Font>();
            fonts.Add(m_arialBigBold);
            fonts.Add(m_arial);

            // First row with Cable ID bolded
            tblresult.NewRow();
            // Row 0 uses this font list instead of the table defaults set by the caller.
            tblresult.Row[0].DefaultTextFonts=fonts;           
            tblresult.Cell[0, 0].SetText(string.Format("{0}: {1}", Txt.REPORT_CABLE_ID_LABEL, cableID));
            tblresult.Cell[0, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
            // The Wi-Fi summary report shows a not-applicable test-summary label in place of a
            // status; other reports show the status text after five padding spaces.
            if (metaData.Platform == ResultPlatform.LinkIQDuo && m_autoTestRptType == AutoTestReportType.WifiTextSummary)
            {
                tblresult.Cell[0, 1].SetText(Txt.ARROYO_TESTSUMMARY + Txt.NOT_APPLICABLE_PNT);
            }
            else {
                 tblresult.Cell[0, 1].SetText(string.Empty.PadLeft(5) + EnumString.Text(testStatus));
            }

            // Second row with Date
            int row = 1;
            int col = 0;

            // An unset test date leaves formatDate empty, so the date label is still printed with
            // no value.
            DateTime Dt = metaData?.TestDate ?? LwDataDate.DateTimeNotSet;
            string formatDate = string.Empty;

            if (Dt != LwDataDate.DateTimeNotSet)
            {
                formatDate = LWDate.DateTimeString(Dt);
            }

            // NewRow returns the index of the row it adds, so row tracks each new row directly and
            // the starting value of 1 is replaced here.
            row = tblresult.NewRow();
            tblresult.Cell[row, col].SetText(string.Format("{0} {1}", Txt.DATE_TIME_LABEL, formatDate));

            // Without a wifiConnect test, the header ends after the date row, and the serial
            // number, media type and operator rows are all skipped.
            if (TestBrief.wifiConnectTest != null)
            {
                tblresult.Cell[row, col + 1].SetText(string.Format("{0}: {1}", Txt.SERIAL_NUMBER, TestBrief?.wifiConnectTest?.GetTesterInfomation("Serial Number")));

                // The three extra rows for ping, IPv4 and IPv6 appear only when the record type
                // string equals the WifiConnect test ID name.
                if(metaData.Type == TestID.WifiConnect.ToString())
                {
                    if (TestBrief?.wifiConnectTest == null)
                    {
                        Log.ErrMsg("missing Brief / Wifi result");
                        return;
                    }
                    string pingTest =  TestBrief.wifiConnectTest?.GetTesterInfomation("pingTestEnabled");
                    bool bPingTest = false;
                    string strPingTest;
                    // Prints Yes only when the stored value parses as a boolean true (for example
                    // "True" or "true"); an empty, missing or unparsable value such as "1" prints
                    // No.
                    strPingTest = (!string.IsNullOrEmpty(pingTest) && bool.TryParse(pingTest, out bPingTest) && bPingTest)?Txt.YES:Txt.NO;

                    row = tblresult.NewRow(); 
                    tblresult.Cell[row, col].SetText(string.Format("{0}: {1}", Txt.PING_TESTS, strPingTest));
                    tblresult.Cell[row, col + 1].SetText(string.Format("{0} {1}", Txt.VER_ROM_LABEL_PNT, TestBrief?.wifiConnectTest?.GetTesterInfomation("sw_version")));

                    string ipv4conn = TestBrief.wifiConnectTest?.GetTesterInfomation("ipv4contype");
                    row = tblresult.NewRow();
                    tblresult.Cell[row, col].SetText(string.Format("{0}: {1}", Txt.ARROYO_IPV4, SwitchPoETest.GetLocalizedIPConnectionType(ipv4conn)));
                    tblresult.Cell[row, col + 1].SetText(string.Format("{0}: {1}", Txt.ELROY_COUNTRY_CODE, TestBrief?.wifiConnectTest?.GetTesterInfomation("Country Code")));

                    string ipv6conn = TestBrief.wifiConnectTest?.GetTesterInfomation("ipv6contype");
                    row = tblresult.NewRow();
                    tblresult.Cell[row, col].SetText(string.Format("{0}: {1}", Txt.ARROYO_IPV6, SwitchPoETest.GetLocalizedIPConnectionType(ipv6conn)));
                    tblresult.Cell[row, col + 1].SetText(string.Format("{0}: {1}", Txt.ELROY_REGION,  TestBrief?.wifiConnectTest?.GetTesterInfomation("region")));
                }

                // This last row always shows Wi-Fi as the media type; the operator cell is filled
                // only when an operator is recorded, otherwise it stays blank.
                row = tblresult.NewRow();
                // media type
                tblresult.Cell[row, col].SetText(string.Format("{0}: {1}", Txt.MEDIA_TYPE, Txt.ELROY_WIFI));
                string workOrder = metaData?.Operator ?? string.Empty;
                if (!String.IsNullOrEmpty(workOrder))
                {
                    tblresult.Cell[row, col + 1].SetText(string.Format("{0}: {1}", Txt.OPERATOR, workOrder));
                }
            }
        }

        /// <summary>
        /// Builds the text-report record title strip: a wide left column holds the header text and
        /// a narrow right column holds the overall status in a colour that matches it.
        /// </summary>
        private ReportGenerator.RptGenResult
            GraphicalTextRecordHeader()
            {
            using (Log.StartContext("Generating text Length"))
            {

                RecordMetaData metaData = m_testRec?.GetMetaData();
                // Unlike the graphical header, missing metadata stops here with PartFailed before
                // any strip is opened.
                if (metaData == null)
                {
                    Log.ErrMsg("missing meta data");
                    return ReportGenerator.RptGenResult.PartFailed;
                }

                ReportGenerator.RptGenResult result = ReportGenerator.RptGenResult.OK;

                // After the outer strip starts, a second horizontal strip spanning the page is
                // opened on the same page to hold the title table.
                if (StartHorzStrip(ref result) && m_page != null)
                {
                    // Start a new strip for record report header
                    m_page.StartStrip(ReportPageStrip.Orientation.Horizontal);
                    m_page.SetOpenStripToSpanPage();

                    // Create the table on the record report header strip
                    ReportTable table = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (table == null)
                    {
                        // A table that cannot be created aborts the method without finishing the
                        // strips opened above.
                        return ReportGenerator.RptGenResult.Aborted;
                    }

                    // Create columns
                    int col = table.NewColumn(5.4f, ReportUnits.Inches);
                    table.Column[col].TruncateTripleDot = true;
                    table.Column[col].SetLeftMargin(0.12f, ReportUnits.Inches);
                    col = table.NewColumn(2.1f, ReportUnits.Inches);
                    table.Column[col].TruncateTripleDot = true;
                    table.Column[col].DefaultTextFont = m_arialBiggestBold;
                    table.Column[col].SetRightMargin(0.12f, ReportUnits.Inches);

                    // Create a Title Row:  header text
                    string headerText = MySettings.CustCoText;
                    // The customer header text is used only when the custom-text setting is on;
                    // otherwise the default header text is shown.
                    if (!MySettings.UseCustText)
                        headerText = Txt.ARROYO_DEFAULT_HEADERTEXT;
                    AddDataToTable(table, headerText, true, 0);

                    // Show overall test result
                    ResultStatus result3 = metaData.Status;
                    // Warning and FailAcceptable are shown as Fail. PassStar is shown as Pass unless
                    // the pass-star setting is on.
                    if (EnumMapper.IsSetAndValid(result3))
                    {
                        // After these remaps only Pass, PassStar, Invalid, Fail and Info reach a
                        // case that writes text, and any other valid status leaves the status cell
                        // empty.
                        if (result3 == ResultStatus.Warning || result3 == ResultStatus.FailAcceptable)
                        {
                            result3 = ResultStatus.Fail;
                        }

                        if (!MySettings.SumShowPassStar && result3 == ResultStatus.PassStar)
                        {
                            result3 = ResultStatus.Pass;
                        }
                        switch (result3)
                        {
                            case ResultStatus.Pass:
                                // Pass is shown right-aligned in green as the localized pass text.
                                table.Cell[row, 1].OverrideDefaultTextBrush(m_greenBrush);
                                table.Cell[0, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                                table.Cell[0, 1].SetText(Txt.PASS);
                                table.Cell[0, 1].SetText(Txt.PASS);
                                break;
                            case ResultStatus.PassStar:
                            case ResultStatus.Warning:
                            case ResultStatus.Invalid:
                                // PassStar and Invalid are shown in blue with the enum name in
                                // upper case, so PassStar prints as "PASSSTAR" rather than a
                                // localized string.
                                table.Cell[row, 1].OverrideDefaultTextBrush(m_blueBrush);
                                table.Cell[0, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                                table.Cell[0, 1].SetText(result3.ToString().ToUpper());
                                break;
                            case ResultStatus.Fail:
                            case ResultStatus.FailAcceptable:
                                // Fail, including remapped Warning and FailAcceptable, is shown in
                                // red as the localized fail text.
                                table.Cell[row, 1].OverrideDefaultTextBrush(m_redBrush);
                                table.Cell[0, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                                table.Cell[0, 1].SetText(Txt.FAIL);
                                break;
                            case ResultStatus.Info:
                                table.Cell[row, 1].OverrideDefaultTextBrush(m_blackTextBrush);
                                table.Cell[0, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                                // An Info status is printed only for Media tests, and
                                // other tests leave the cell blank.
                                table.Cell[0, 1].SetText(metaData.Type == TestID.Media.ToString() ? result3.ToString().ToUpper() : string.Empty);
                                break;
                        }
                    }

                    // Closes the inner title strip on the top side of the page before the outer
                    // strip is finished.
                    m_page.FinishStrip(ReportPage.Side.Top, true, true);
                }

                // The outer strip is finished and its result returned even when StartHorzStrip
                // reported failure and no table was built.
                return FinishTopHorzStrip(true);
            }
        }

        /// <summary>
        /// Lays out the copper header: column 0 lists limit, limit version, date, operator,
        /// headroom, cable type and NVP, the next columns list tester 1 and tester 2 details, and
        /// text output also gets project details.
        /// </summary>
        private void GraphcialCopperPageHeader(ReportTable tbl, RecordMetaData metaData, ResultBrief brief)
        {
            if (tbl == null) return;
        
            // Define columns            
            tbl.NewColumn(3.0f, ReportUnits.Inches);     // Column 0 - test data & tester info        
            if (AutoTestReportExtension.IsGraphical(m_autoTestRptType))
                tbl.Column[0].SetLeftMargin(0.1f, ReportUnits.Inches);
            // The && binds tighter than ||, so the 2.3-inch column is added for non-text, non-mini
            // reports, and always for Dsx5000 or Dsx600 testers; when it is skipped, the
            // remaining-width column below becomes column 1.
            if (!TextOutputType && m_autoTestRptType != AutoTestReportType.CopperMini || metaData.TesterType == "Dsx5000"  || metaData.TesterType == "Dsx600")
                tbl.NewColumn(2.3f, ReportUnits.Inches); // Column 1 - header text(if normal page report)
            float size = m_page.AvailableWidth(); // Column 2 - job info (var. size if text rpt, else remaining page width)
            tbl.NewColumn(size, ReportUnits.ReportPageUnits);
            if (AutoTestReportExtension.IsGraphical(m_autoTestRptType))
                tbl.Column[2].SetRightMargin(0.1f, ReportUnits.Inches);

            // Set right margin for all columns, because I used 3" column for text report
            if (TextOutputType)
            {
                for (int i = 0; i < tbl.ColumnCount; i++)
                {
                    tbl.Column[i].SetRightMargin(3, ReportUnits.Characters);
                }
            }

            // The title row is built first so the data rows added below start at row 1.
            HeaderTitleRowNew(tbl, metaData);

            var fonts = new List<Font>(3);
            fonts.Add(m_arialBold);
            fonts.Add(m_arial);

            int row = 1;
            int col = 0;
            // A missing limit prints the label with an empty value rather than dropping the row.
            string limit = metaData?.TestLimit != null ? metaData.TestLimit : "";

            // Limit
            row = tbl.NewRow();
            tbl.Cell[row, col].OverrideDefaultFonts(fonts);
            tbl.Cell[row, col].SetText(string.Format("{0}: {1}", Txt.TEST_LIMIT, limit));

            // Limit Version
            string limitVersion = brief?.LimitsVersion != null ? brief.LimitsVersion : "";
            row = tbl.NewRow();
            tbl.Cell[row, col].SetText(string.Format("{0} {1}", Txt.TEST_LIMIT_VER, limitVersion));

            // Test Date    
            DateTime Dt = metaData?.TestDate ?? LwDataDate.DateTimeNotSet;
            string formatDate = string.Empty;
            // An unset date prints the label with an empty value, as in the Wi-Fi header.
            if (Dt != LwDataDate.DateTimeNotSet)
            {
                // SimplifiberPro results show only the date, while other platforms show the date and
                // time.
                if(metaData.Platform==ResultPlatform.SimplifiberPro)
                    formatDate = LWDate.DateOnly(Dt);
                else
                    formatDate = LWDate.DateTimeString(Dt);
            }
            row = tbl.NewRow();
            tbl.Cell[row, col].SetText(string.Format("{0} {1}", Txt.DATE_TIME_LABEL, formatDate));

            // Mini reports omit the operator row; other reports add it only when an operator is
            // recorded.
            if (m_autoTestRptType != AutoTestReportType.CopperMini)
            {
                //Operator
                string workOrder = metaData?.Operator ?? string.Empty;
                if (!String.IsNullOrEmpty(workOrder))
                {
                    row = tbl.NewRow();
                    tbl.Cell[row, col].SetText(string.Format("{0}: {1}", Txt.OPERATOR, workOrder));
                }
            }

            // Headroom
            Headroom headroom = new Headroom(m_testRec);
            // The headroom row and its bold-label fonts are added only when the computed headroom
            // text is non-empty.
            string headroomStr = headroom.GetString(true, true, true);
            if (!string.IsNullOrEmpty(headroomStr))
            {
                row = tbl.NewRow();
                tbl.Cell[row, col].OverrideDefaultFonts(fonts);
                tbl.Cell[row, col].SetText(string.Format("{0} {1}", Txt.LIST_HEADROOM, headroomStr));
            }

            // Cable Type
            string cableType = metaData?.CableType ?? string.Empty;
            if (!String.IsNullOrEmpty(cableType))
            {
                row = tbl.NewRow();
                tbl.Cell[row, col].SetText(string.Format("{0} {1}", Txt.CABLE_TYPE_LABEL_2_PNT, cableType));
            }

            // Custom NVP
            float nvp = brief?.NVP ?? 0;
            // A zero or missing NVP skips the row; a value of 69.5 would be formatted by
            // DataString.Text with precision 1 and printed before a percent sign.
            if (nvp > 0)
            {
                row = tbl.NewRow();
                string nvpString = DataString.Text(nvp, 1);
                tbl.Cell[row, col].SetText(string.Format("{0} {1}%", Txt.CUSTOM_NVP_LABEL, nvpString));
            }
            // end first colum

            //second column
            row = 1;//start from frist row
            col += 1;//second colum

            // Get Tester 1-2 info
            if (brief != null)
            {
                TestBrief testBrief = null;
                // Picks the first brief that has metadata; when none has it, testBrief is left at
                // the last entry checked, which can then fail the MetaData check inside
                // reportTesterInfo.
                for (int b = 0; b < brief.TestCount; b++)
                {
                    testBrief = brief[b];//find a valid brief to get meta data& tester info
                    if (testBrief != null && testBrief.MetaData != null)
                        break;
                }
                if (testBrief != null)
                {
                    if (testBrief.Tester1 != null)
                    {
                        // row is passed by reference and advanced by the call, so the next
                        // tester's rows follow directly below when no further column exists.
                        DataString.reportTesterInfo(ref tbl, ref row, testBrief.MetaData, true, this.Indent, col,
                            TextOutputType, 1, true);
                        // move to the next column for 2nd tester
                        if (col + 1 < tbl.ColumnCount)
                        {
                            row = 1;
                            col += 1;
                        }
                    }
                    if (testBrief.Tester2 != null)
                    {
                        DataString.reportTesterInfo(ref tbl, ref row, testBrief.MetaData, true, this.Indent, col,
                            TextOutputType, 2, true);
                    }
                }
            }
            // end second column

            if (TextOutputType)
            {
                // Project details are added only for text output, after both tester blocks have
                // been written.
                AddProjectToHeaderTable(ref tbl, metaData, brief);
            }
        }

    }
}
