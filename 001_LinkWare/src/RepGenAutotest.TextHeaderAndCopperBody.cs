/*
 * Builds the header block and the copper body sections of an autotest report, as part of the
 * report generator class. TxtReportHeaderPage fills a two-column ReportTable: a title row with the
 * cable ID and status, then operator, date and tester detail rows. It picks those detail rows from
 * the record's test type string and reads each value by key from the first test brief.
 * HeaderTitleRowNew writes only the title row, placing the status in a column chosen from the
 * table width, report type and tester type. ReportBodyCopper takes one queued section number per
 * call from m_sections and runs the matching twisted-pair, coax or network section, or a separate
 * path for two platform values. ToNumericOnly strips a string down to digits and dots.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using TesterInterfaceBase;
using static TesterInterfaceBase.SwitchPoETest;

namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator
    {
        // page header
        private void TxtReportHeaderPage(ReportTable tbl, RecordMetaData metaData, ResultBrief brief)
        {
            // Returns without adding any row when the table, the metadata, its Brief array or the
            // first brief is missing, because every later step reads metaData and Brief[0]
            // directly.
            if ((tbl == null) || (metaData == null) || ((metaData != null) && ((metaData.Brief == null) || (metaData.Brief[0] == null))))
            {
                return;
            }

            // Only the first brief is used; the Cable, Switch and Telco branches below each take
            // their own result object from it and stop if that object is null.
            TestBrief briefCable = metaData.Brief[0];

            tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Center;

            // report title
            tbl.NewColumn(TextOutputType ? 3.5f : 3.0f, ReportUnits.Inches);
            // The first column is 3.5 inches for text output and 3.0 otherwise; the second column
            // is given the page's available width as reported by m_page.
            tbl.NewColumn(m_page.AvailableWidth(), ReportUnits.ReportPageUnits);

            // txt
            if (TextOutputType)
            {
                // Text output gives every column a right margin of 3 characters and no left
                // margin.
                for (int i = 0; i < tbl.ColumnCount; ++i)
                {
                    tbl.Column[i].SetRightMargin(3.0f, ReportUnits.Characters);
                }
            }
            else if (metaData.Platform == ResultPlatform.LinkIQ && (AutoTestReportExtension.IsGraphical(m_autoTestRptType) || m_autoTestRptType == AutoTestReportType.CopperText) || metaData.Platform == ResultPlatform.LinkIQDuo)
            {
                // Outside text output, inch margins (0.12 left, 0.15 right) are set only for the
                // first platform value when the report type is graphical or CopperText, and for
                // the second platform value with any report type; && binds tighter than ||, which
                // gives this grouping. Other platforms keep the column defaults.
                for (int i = 0; i < tbl.ColumnCount; ++i)
                {
                    tbl.Column[i].SetRightMargin(0.15f, ReportUnits.Inches);

                    tbl.Column[i].SetLeftMargin(0.12f, ReportUnits.Inches);
                }
            }

            // title
            string strTitle = metaData != null ? metaData.GetCableID() : string.Empty;

            // NotSet and Invalid are printed as they are; the
            // header prints the record status.
            ResultStatus status = metaData != null ? metaData.Status : ResultStatus.Invalid;

            if (status == ResultStatus.NotSet)
            {
                status = ResultStatus.NotSet;
            }

            if (status == ResultStatus.Invalid)
            {
                status = ResultStatus.Invalid;
            }

            // The title row gets three fonts, ordered from the biggest bold to plain Arial.
            List<Font> fonts = new List<Font>();

            fonts.Add(m_arialBiggestBold);
            fonts.Add(m_arialBigBold);
            fonts.Add(m_arial);

            // This first NewRow creates row 0, which the title and status cells address by the
            // fixed index 0.
            tbl.NewRow();

            tbl.Row[0].DefaultTextFonts = fonts;

            tbl.Cell[0, 0].SetText(string.Format("{0}: {1}", TextLib.Txt.REPORT_CABLE_ID_LABEL, strTitle));

            tbl.Cell[0, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);

            // Default status text is five spaces then the status name. The platform check below
            // replaces it with the summary label followed by either the status or a not-applicable
            // text.
            string vTstatus = string.Empty.PadLeft(5) + EnumString.Text(status);
            // The grouping here is the reverse of the margin check: the first platform value
            // matches with any report type, and the second only with a graphical or CopperText
            // report.
            if (metaData.Platform == ResultPlatform.LinkIQ || ((metaData.Platform == ResultPlatform.LinkIQDuo) && (AutoTestReportExtension.IsGraphical(m_autoTestRptType) || m_autoTestRptType == AutoTestReportType.CopperText)))
            {
                // Type is compared with the enum member's name as text, so a record type matches
                // only on exact, case-sensitive spelling. Telco and Switch records show
                // not-applicable instead of their status.
                if (metaData.Type == TestID.TelcoPassivePoe.ToString())
                {
                    vTstatus = TextLib.Txt.ARROYO_TESTSUMMARY + TextLib.Txt.NOT_APPLICABLE_PNT;
                }
                else if (metaData.Type == TestID.SwitchAndPoe.ToString())
                {
                    vTstatus = TextLib.Txt.ARROYO_TESTSUMMARY + TextLib.Txt.NOT_APPLICABLE_PNT;
                }
                else
                {
                    vTstatus = TextLib.Txt.ARROYO_TESTSUMMARY + EnumString.Text(status);
                }
            }
            tbl.Cell[0, 1].SetText(vTstatus);

            // subtitle
            int iRow = 1;
            int iCol = 0;
            string strValue = null;


            // operator
            strValue = metaData != null ? metaData.Operator : string.Empty;

            // The operator row, with the main tester model in its second column, is added only
            // when an operator name is present; otherwise neither the row nor the model appears.
            if (!string.IsNullOrEmpty(strValue))
            {
                iRow = tbl.NewRow();

                tbl.Cell[iRow, iCol].SetText(string.Format("{0}: {1}", TextLib.Txt.OPERATOR, strValue));

                //V2
                string str = metaData.Type == TestID.Cable.ToString() ? string.Empty.PadLeft(5) : string.Empty.PadLeft(8);

                // Cable records indent the model by 5 spaces and other types by 8, followed by a
                // space, the main label, a colon, a space and the model name; a null Tester1
                // leaves the cell empty.
                strValue = ((briefCable != null) && (briefCable.Tester1 != null)) ? (string.Format("{0} {1}:{2}", str, TextLib.Txt.ARROYO_MAIN, string.Empty.PadLeft(1) + EnumString.Text(briefCable.Tester1.ModelID))) : string.Empty;

                tbl.Cell[iRow, iCol + 1].SetText(strValue);
            }


            // date/time
            DateTime lwvTimeDate = metaData != null ? metaData.TestDate : LwDataDate.DateTimeNotSet;

            // The date cell keeps only its label when the test date equals the LwDataDate not-set
            // value.
            string vTimeDate = string.Empty;

            if (lwvTimeDate != LwDataDate.DateTimeNotSet)
            {
                vTimeDate = LWDate.DateTimeString(lwvTimeDate);
            }

            // The date row is always added; its second column is then filled with the serial
            // number by whichever test-type branch runs.
            iRow = tbl.NewRow();

            tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.DATE_TIME_LABEL, vTimeDate));

            //V2
            if (metaData.Type == TestID.Cable.ToString())
            {
                // Each type branch logs and returns early when the brief lacks its result object;
                // rows already added stay in the table.
                if (briefCable == null || (briefCable != null && briefCable.cableTest == null))
                {
                    Log.ErrMsg("missing Brief / Cable result");

                    return;
                }

                // Tester details are read by text key. The cable result is called with true as a
                // second argument, while the switch and telco calls below use the one-argument
                // form.
                string serialNumberString = briefCable.cableTest.GetTesterInfomation("Serial Number", true);

                string vStr = string.Empty.PadLeft(1) + serialNumberString;

                tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1}:{2}", string.Empty.PadLeft(5), TextLib.Txt.SERIAL_NUMBER, vStr));

                // NVP stays 0 when the key is absent or empty; int.Parse throws on any text that
                // is not a whole number, which ends the header.
                int NVP = 0;

                string strNVP = briefCable.cableTest.GetTesterInfomation("NVP", true);

                if (!string.IsNullOrEmpty(strNVP))
                {
                    NVP = int.Parse(strNVP);
                }

                iRow = tbl.NewRow();

                // A percent sign is appended to the NVP value as formatted by DataString.Text with
                // 0 as its second argument.
                tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.CUSTOM_NVP_LABEL, DataString.Text(NVP, 0) + "%"));

                if (TextOutputType)
                {
                    // In text output, the software-version indent depends on the UI language: 8
                    // spaces for simplified Chinese, 3 for traditional Chinese, 7 for Japanese, 6
                    // for Korean and 5 otherwise. Non-text output always uses 5.
                    if (TxtLang.Lang.ChineseS == TxtLang.Language)
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(8), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.cableTest.GetTesterInfomation("sw_version", true)));
                    }
                    else if (TxtLang.Lang.ChineseT == TxtLang.Language)
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(3), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.cableTest.GetTesterInfomation("sw_version", true)));
                    }
                    else if (TxtLang.Lang.Japanese == TxtLang.Language)
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(7), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.cableTest.GetTesterInfomation("sw_version", true)));
                    }
                    else if (TxtLang.Lang.Korean == TxtLang.Language)
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(6), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.cableTest.GetTesterInfomation("sw_version", true)));
                    }
                    else
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(5), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.cableTest.GetTesterInfomation("sw_version", true)));
                    }
                }
                else
                {
                    tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(5), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.cableTest.GetTesterInfomation("sw_version", true)));
                }

                string strShielded = "";
                // bool.Parse accepts only "True" or "False" in any case. A missing value leaves the
                // answer blank; any other value throws and aborts the header.
                string strShieldValue = briefCable.cableTest.GetTesterInfomation("Shield Required", true);
                if (string.IsNullOrEmpty(strShieldValue))
                    strShielded = "";
                else if (bool.Parse(strShieldValue))
                    strShielded = TextLib.Txt.YES;
                else
                    strShielded = TextLib.Txt.NO;
                // The shield row fills only column 0; the crossover row below merges both columns
                // into a single cell.
                iRow = tbl.NewRow();
                tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_SHIELD_REQUIRED + ":", strShielded));

                string strCrossOvered = "";
                // Parsed by the same rule as the shield value: empty leaves the answer blank, and
                // "True" or "False" in any case become yes or no.
                string strCrossoverValue = briefCable.cableTest.GetTesterInfomation("AllowCrossover", true);
                if (string.IsNullOrEmpty(strCrossoverValue))
                    strCrossOvered = "";
                else if (bool.Parse(strCrossoverValue))
                    strCrossOvered = TextLib.Txt.YES;
                else
                    strCrossOvered = TextLib.Txt.NO;
                iRow = tbl.NewRow();
                tbl.Row[iRow].MergeCells(iCol, iCol + 1);
                tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_ALLOW_CROSSOVER + ":", strCrossOvered));

                // The Cable branch ends with wire colour and test limit, each on its own row in
                // column 0, printed as read.
                string strWireColor = briefCable.cableTest.GetTesterInfomation("WireColor", true).ToString();
                iRow = tbl.NewRow();
                tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_WIRE_COLOR + ": ", strWireColor));

                string strTestLimit = briefCable.cableTest.GetTesterInfomation("testLimit", true).ToString();
                iRow = tbl.NewRow();
                tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_TESTLIMIT + ": ", strTestLimit));

            }
            else if (metaData.Type == TestID.SwitchAndPoe.ToString())
            {
                if (briefCable == null || (briefCable != null && briefCable.switchPoETest == null))
                {
                    Log.ErrMsg("missing Brief / Switch result");

                    return;
                }

                // Switch records put the serial number on the date row, with 8 spaces and a
                // colon-space separator where the Cable format uses 5 spaces and a colon.
                tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1}: {2}", string.Empty.PadLeft(8), TextLib.Txt.SERIAL_NUMBER, briefCable.switchPoETest.GetTesterInfomation("Serial Number")));

                // Highline-v2-at report adjust
                if (m_autoTestRptType == AutoTestReportType.ExportTxtReport)
                {
                    // Both report-type paths add the timeout row with the version in column 1.
                    // Only the ExportTxtReport type, and only in text output, varies the version
                    // indent by language: 11, 6, 10 or 9 spaces for simplified Chinese,
                    // traditional Chinese, Japanese and Korean, and 8 otherwise.
                    string time = briefCable.switchPoETest.GetTesterInfomation("LltpTimeOut");
                    iRow = tbl.NewRow();
                    tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_CDP_LLDP_TIMEOUT, time));

                    // the swversion ex..2.2
                    if (TextOutputType)
                    {
                        if (TxtLang.Lang.ChineseS == TxtLang.Language)
                        {
                            tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(11), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.switchPoETest.GetTesterInfomation("sw_version")));
                        }
                        else if (TxtLang.Lang.ChineseT == TxtLang.Language)
                        {
                            tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(6), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.switchPoETest.GetTesterInfomation("sw_version")));
                        }
                        else if (TxtLang.Lang.Japanese == TxtLang.Language)
                        {
                            tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(10), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.switchPoETest.GetTesterInfomation("sw_version")));
                        }
                        else if (TxtLang.Lang.Korean == TxtLang.Language)
                        {
                            tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(9), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.switchPoETest.GetTesterInfomation("sw_version")));
                        }
                        else
                        {
                            tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(8), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.switchPoETest.GetTesterInfomation("sw_version")));
                        }
                    }
                    else
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(8), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.switchPoETest.GetTesterInfomation("sw_version")));
                    }
                }
                else
                {
                    // Every report type other than ExportTxtReport uses an 8-space version indent
                    // whatever the language.
                    string time = briefCable.switchPoETest.GetTesterInfomation("LltpTimeOut");
                    iRow = tbl.NewRow();
                    tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_CDP_LLDP_TIMEOUT, time));
                    tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(8), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.switchPoETest.GetTesterInfomation("sw_version")));
                }

                // Is Enable PoE Test YES or No
                string strIsEnablePoETest = "";
                string strPoETest = briefCable.switchPoETest.GetTesterInfomation("PoeTest");
                // bool.Parse is applied with no empty check: "True" or "False" in any case give
                // yes or no, and any other value, empty included, throws.
                if (bool.Parse(strPoETest))
                    strIsEnablePoETest = TextLib.Txt.YES;
                else
                    strIsEnablePoETest = TextLib.Txt.NO;

                iRow = tbl.NewRow();
                tbl.Cell[iRow, iCol].SetText(string.Format("{0}{1}", TextLib.Txt.ARROYO_POE_TEST + ": ", strIsEnablePoETest));

                string strWireColor = briefCable.switchPoETest.GetTesterInfomation("WireColor").ToString();
                iRow = tbl.NewRow();
                tbl.Cell[iRow, iCol].SetText(string.Format("{0}{1}", TextLib.Txt.ARROYO_WIRE_COLOR + ": ", strWireColor));

                // New contents ping tests
                string pingTestValue = briefCable.switchPoETest.GetTesterInfomation("PingTest");
                string testResult2 = string.Empty;
                // An empty ping value leaves the answer blank rather than No.
                if (!string.IsNullOrEmpty(pingTestValue))
                {
                    if (bool.Parse(pingTestValue)) testResult2 = TextLib.Txt.YES;
                    else testResult2 = TextLib.Txt.NO;
                }
                iRow = tbl.NewRow();
                tbl.Cell[iRow, iCol].SetText(string.Format("{0}{1}", TextLib.Txt.PING_TESTS + ": ", testResult2));

                // IPD Connection Type:
                string ipv4Type = briefCable.switchPoETest.GetTesterInfomation("connectionTypeIPv4");
                iRow = tbl.NewRow();
                // IPv4 and IPv6 connection types share one row, IPv4 in column 0 and IPv6 in
                // column 1, each localized by GetLocalizedIPConnectionType.
                tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_IPV4 + ": ", GetLocalizedIPConnectionType(ipv4Type)));

                string ipv6Type = briefCable.switchPoETest.GetTesterInfomation("connectionTypeIPv6");
                tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(8), TextLib.Txt.ARROYO_IPV6 + ": ", GetLocalizedIPConnectionType(ipv6Type)));


                // itr remembers the connection-type row, so the IPv6 static details can be written
                // into column 1 of the four rows created after it.
                int itr = iRow;

                // Only a type equal to "STATIC", compared after upper-casing, adds address
                // details.
                if (ipv4Type != null && ipv4Type.ToUpper()?.Equals("STATIC") == true)
                {
                    string strIPv4 = briefCable.switchPoETest.GetTesterInfomation("IPv4");

                    // Static IPv4 adds four rows: address, gateway, DNS server and netmask prefix
                    // length, each indented by 2 spaces in column 0.
                    iRow = tbl.NewRow();

                    tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(2), TextLib.Txt.IP_ADDR + ": ", strIPv4));

                    string gatewayIPv4 = briefCable.switchPoETest.GetTesterInfomation("settings_gatewayIPv4");

                    iRow = tbl.NewRow();

                    tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(2), TextLib.Txt.GATEWAY + ": ", gatewayIPv4));

                    string nameserverIPv4 = briefCable.switchPoETest.GetTesterInfomation("nameserverIPv4");

                    iRow = tbl.NewRow();

                    tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(2), TextLib.Txt.DNS_SERVER + ": ", nameserverIPv4));

                    //4
                    string netmaskPrefixLengthIPv4 = briefCable.switchPoETest.GetTesterInfomation("netmaskPrefixLengthIPv4");

                    iRow = tbl.NewRow();

                    tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(2), TextLib.Txt.NETMASK_PREFIX_LENGTH + ": ", netmaskPrefixLengthIPv4));
                }
                else
                {
                    // Set the spacing to 4 lines
                    for (int i = 0; i < 4; i++)
                    {
                        // When IPv4 is not static, four empty rows are still created. The rows the
                        // IPv6 details write into, itr+1 through itr+4, therefore exist in both
                        // cases.
                        iRow = tbl.NewRow();
                        tbl.Cell[iRow, iCol].SetText(string.Empty);
                    }
                }

                if (ipv6Type != null && ipv6Type.ToUpper()?.Equals("STATIC") == true)
                {
                    // itr first moves to the row after the connection types, then advances after
                    // each write. With the type row at index 5, the address goes to row 6, gateway
                    // 7, DNS 8 and netmask 9.
                    itr++;

                    string strIPv6 = briefCable.switchPoETest.GetTesterInfomation("IPv6");

                    tbl.Cell[itr++, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(11), TextLib.Txt.IP_ADDR + ": ", strIPv6));

                    string gatewayIPv6 = briefCable.switchPoETest.GetTesterInfomation("settings_gatewayIPv6");

                    tbl.Cell[itr++, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(11), TextLib.Txt.GATEWAY + ": ", gatewayIPv6));

                    string nameserverIPv6 = briefCable.switchPoETest.GetTesterInfomation("nameserverIPv6");

                    // This format has no space after the padding, so its 12 spaces line up with
                    // the 11 spaces plus separator used on the other IPv6 rows.
                    tbl.Cell[itr++, iCol + 1].SetText(string.Format("{0}{1} {2}", string.Empty.PadLeft(12), TextLib.Txt.DNS_SERVER + ": ", nameserverIPv6));

                    //4
                    string netmaskPrefixLengthIPv6 = briefCable.switchPoETest.GetTesterInfomation("netmaskPrefixLengthIPv6");

                    tbl.Cell[itr++, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(11), TextLib.Txt.NETMASK_PREFIX_LENGTH + ": ", netmaskPrefixLengthIPv6));
                }
            }
            else if (metaData.Type == TestID.TelcoPassivePoe.ToString())
            {
                if (briefCable == null || (briefCable != null && briefCable.telcoPassivePoeTest == null))
                {
                    Log.ErrMsg("missing Brief / Telco result");

                    return;
                }

                // Telco records also put the serial number on the date row, with 8 spaces and a
                // colon-space separator.
                tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1}: {2}", string.Empty.PadLeft(8), TextLib.Txt.SERIAL_NUMBER, briefCable.telcoPassivePoeTest.GetTesterInfomation("Serial Number")));

                // The row after the date holds wire colour in column 0 and the version in column
                // 1.
                iRow = tbl.NewRow();

                string strWireColor = briefCable.telcoPassivePoeTest.GetTesterInfomation("WireColor").ToString();
                tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_WIRE_COLOR + ": ", strWireColor));

                // Second column Ver Rom
                if (TextOutputType)
                {
                    // In text output the version indent is 11 spaces for both Chinese variants, 10
                    // for Japanese, 9 for Korean and 8 otherwise; non-text output uses 8.
                    if (TxtLang.Lang.ChineseS == TxtLang.Language)
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(11), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.telcoPassivePoeTest.GetTesterInfomation("sw_version")));
                    }
                    else if (TxtLang.Lang.ChineseT == TxtLang.Language)
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(11), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.telcoPassivePoeTest.GetTesterInfomation("sw_version")));
                    }
                    else if (TxtLang.Lang.Japanese == TxtLang.Language)
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(10), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.telcoPassivePoeTest.GetTesterInfomation("sw_version")));
                    }
                    else if (TxtLang.Lang.Korean == TxtLang.Language)
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(9), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.telcoPassivePoeTest.GetTesterInfomation("sw_version")));
                    }
                    else
                    {
                        tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(8), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.telcoPassivePoeTest.GetTesterInfomation("sw_version")));
                    }
                }
                else
                {
                    tbl.Cell[iRow, iCol + 1].SetText(string.Format("{0} {1} {2}", string.Empty.PadLeft(8), TextLib.Txt.VER_ROM_LABEL_PNT, briefCable.telcoPassivePoeTest.GetTesterInfomation("sw_version")));
                }

                // Third row TestLimit
                iRow = tbl.NewRow();
                // The telco test limit is upper-cased, while the Cable branch prints its limit as
                // read.
                string strTestLimit = briefCable.telcoPassivePoeTest.GetTesterInfomation("testLimit").ToUpper();
                tbl.Cell[iRow, iCol].SetText(string.Format("{0} {1}", TextLib.Txt.ARROYO_TESTLIMIT + ": ", strTestLimit));
            }
        }

        /// <summary>
        /// Writes only row 0 of a report table: the cable ID on the left and the record status in a
        /// right-aligned cell. It sets up no columns and adds no detail rows, so the caller must
        /// already have created the table's columns.
        /// </summary>
        private void HeaderTitleRowNew(ReportTable tbl, RecordMetaData metaData)
        {
            if (tbl == null)
            {
                return;
            }

            int numberOfColsInTbl = tbl.ColumnCount;

            bool mini = (m_autoTestRptType == AutoTestReportType.CopperMini);

            // isGraph is false for CopperMini even if IsGraphical counts that type as graphical.
            bool isGraph = ((!mini) && AutoTestReportExtension.IsGraphical(m_autoTestRptType));

            // colNum: a 2-column table or a CopperMini report puts the status in column 1, unless
            // the tester type is one of the two strings tested here, which use column 2; any other
            // table width uses column 2. A 3-column graphical table, for example, gives column 2.
            int colNum = ((numberOfColsInTbl == 2 || mini) ? (metaData.TesterType != "Dsx5000" && metaData.TesterType != "Dsx600" ? 1 : 2) : 2);

            // Left side of the report is the Identity
            string strTitle = (metaData != null ? metaData.GetCableID() : "");

            // Status, to be Right side of Title
            ResultStatus status = metaData != null ? metaData.Status : ResultStatus.Invalid;

            if (status == ResultStatus.NotSet)
            {
                status = ResultStatus.NotSet;
            }

            if (status == ResultStatus.Invalid)
            {
                status = ResultStatus.Invalid;
            }

            string _status = "";

            // Graphical layouts put the test-summary label before the status; others print the
            // status name alone.
            if (isGraph)
            {
                _status = string.Format("{0} {1}", TextLib.Txt.TEST_SUMMARY_LABEL, EnumString.Text(status));
            }
            else
            {
                _status = EnumString.Text(status);
            }

            // Six fonts are given to the title row, from the biggest bold down to tiny.
            List<Font> fonts = new List<Font>(6);

            fonts.Add(m_arialBiggestBold);

            fonts.Add(m_arialBigBold);

            fonts.Add(m_arial);

            fonts.Add(m_arialSmallerBold);

            fonts.Add(m_arialExtraSmallBold);

            fonts.Add(m_arialTiny);

            tbl.NewRow();

            tbl.Row[0].DefaultTextFonts = fonts;

            // The title row's lower-case fallback for text that does not fit is switched off.
            tbl.Row[0].UseLowerCaseIfNoFit = false;
            // Only a 3-column graphical table merges row 0 across columns 0 to 2; colNum is 2 in
            // that case.
            if (numberOfColsInTbl == 3 && isGraph)
            {
                tbl.Row[0].MergeCells(0, 2);
            }

            // Left Col - title, id, etc.
            tbl.Cell[0, 0].TruncateMiddle = true;

            tbl.Cell[0, 0].SetText(string.Format("{0}: {1}", TextLib.Txt.REPORT_CABLE_ID_LABEL, strTitle));

            if (!isGraph)
            {
                // Text layouts colour the status: NotSet is green, and Invalid or Fail is red.
                // Graphical layouts keep the default brush.
                if (status == ResultStatus.NotSet)
                {
                    tbl.Cell[0, colNum].OverrideDefaultTextBrush(m_greenBrush);
                }
                else if (status == ResultStatus.Invalid || status == ResultStatus.Fail)
                {
                    tbl.Cell[0, colNum].OverrideDefaultTextBrush(m_redBrush);
                }
                else if (status == ResultStatus.Fail && !mini)
                {
                    tbl.Cell[0, colNum].OverrideDefaultTextBrush(m_blueBrush);
                }
            }

            // right side
            tbl.Cell[0, colNum].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);

            // The status goes into colNum, the same cell whose brush and alignment were set above.
            tbl.Cell[0, colNum].SetText(_status);
        }

        /// <summary>
        /// Produces one report section per call. Each call dequeues one section number from
        /// m_sections, so the caller must call it once per queued entry. A null or empty queue
        /// returns OK without output.
        /// </summary>
        private ReportGenerator.RptGenResult ReportBodyCopper()
        {
            // Start from no error
            ReportGenerator.RptGenResult rptResult = ReportGenerator.RptGenResult.OK;
            if ((m_mediaType == MediaType.TwistedPair) || (m_mediaType == MediaType.Coax))
            {
                bool copperGraphical = (m_copperFmt == CopperFormat.Graphical);

                if (m_sections != null)
                {
                    if (m_sections.Count > 0)
                    {
                        // Values that match no case leave the result OK and write nothing. Case 3
                        // is listed before case 2, which does not affect a switch.
                        int testType = (int)m_sections.Dequeue();
                        switch (testType)
                        {
                            case 0:    // section queued first: wire map and NEXT
                                {
                                    if (copperGraphical)
                                    {
                                        rptResult = GraphicalTwpMediaTests();
                                    }
                                    else
                                    {
                                        rptResult = TextTwpMediaTests();
                                    }

                                    break;
                                }

                            case 1:    // extra twisted pair tests: length and delay
                                {
                                    if (copperGraphical)
                                    {
                                        rptResult = GraphicalTwpMediaExtraTests();
                                    }
                                    else
                                    {
                                        rptResult = TextTwpMediaExtraTests();
                                    }

                                    break;
                                }

                            case 3:    // network tests
                                {
                                    // AddNetworkTest may set rptResult through ref; a return value
                                    // of 0 replaces it with FitProblems.
                                    if (AddNetworkTest(ref rptResult) == 0)
                                    {
                                        rptResult = ReportGenerator.RptGenResult.FitProblems;
                                    }

                                    break;
                                }

                            case 2:    // coax length and delay
                                {
                                    // The coax section receives the format flag itself instead of
                                    // being chosen here.
                                    rptResult = CoaxMediaTests(copperGraphical);
                                    break;
                                }
                        }

                    }
                }
            }

            //V2 addd other type report
            else if (((m_mediaType == MediaType.NotSet) &&
               (((RecordSummary)m_testRec.GetMetaData()).Platform == ResultPlatform.LinkIQ)) ||
                (((RecordSummary)m_testRec.GetMetaData()).Platform == ResultPlatform.LinkIQDuo))
            {
                // Reached when the media type is neither twisted pair nor coax, and either it is
                // NotSet on the first platform value or the platform is the second value.
                // rptResult is not updated on this path, so it returns OK.
                if (MySettings.IsExportText)
                {
                    TextLinkIQTest();
                }
                else
                {
                    // All three CopperFormat values listed run the same graphical call; any other
                    // value writes nothing.
                    switch (m_copperFmt)
                    {
                        case CopperFormat.Text:
                        case CopperFormat.Graphical:
                        case CopperFormat.TextAndGraph:
                            {
                                GraphicalCopperLinkIQTest();
                                break;
                            }
                    }
                }
            }

            return rptResult;
        }

        #region V2

        /// <summary>
        /// Removes every character except the digits 0-9 and '.', so "v2.2b" becomes "2.2". Signs,
        /// commas and spaces are dropped too, and a null input makes Regex.Replace throw.
        /// </summary>
        public string ToNumericOnly(string input)
        {
            Regex regex = new Regex("[^.0-9]");
            return regex.Replace(input, string.Empty);
        }
        #endregion

    }


}
