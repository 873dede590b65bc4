/*
 * Builds the text-report strips for a switch test: one ping and network strip, one
 * advertised-speeds strip, and PoE strips for single, dual A and dual B results. Every section
 * method follows the same path. It checks the test record's metadata, opens a horizontal strip,
 * adds a bordered table with Courier columns, fills it by looking up named keys on
 * testBrief.switchPoETest, and returns FinishTopHorzStrip(true). The table is filled by
 * alternating label calls and value calls to AddDataToTable. LoadDataToTable fills the status and
 * four ping-result cells of one ping target row.
 */
using System;

namespace LinkWare
{
    /// <summary>
    /// Class for creating text based reports for Switch test details.
    /// </summary>
    public partial class RepGenAutotest : ReportGenerator
    {
        /// <summary>
        /// Shows the ping and network details of a switch test on the text report.
        /// </summary>
        /// <returns>Information if the report was generated successfully.</returns>
        private RptGenResult AddSwitchPingdetails(TesterInterfaceBase.TestBrief testBrief)
        {
            // The using declaration keeps the log context open until the method returns, so every
            // message logged while this section is built falls under that context.
            using var logger = TesterInterfaceBase.Log.StartContext("Generating text Pingdetails");

            // Without metadata the section is skipped and PartFailed is returned, so the caller
            // gets a partial failure rather than an abort.
            if (m_testRec.GetMetaData() == null)
            {
                TesterInterfaceBase.Log.ErrMsg("missing Swtich result");
                return RptGenResult.PartFailed;
            }

            // StartHorzStrip receives genResult by reference and may change it, but this method
            // does not read it again.
            var genResult = RptGenResult.OK;
            // When the strip cannot be started, the table is skipped and control goes straight to
            // FinishTopHorzStrip.
            if (StartHorzStrip(ref genResult))
            {
                m_page.SetOpenStripBackground(m_borderBrush);    // make box to hold result/notes below

                var rep = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                // A null table returns Aborted at once, and in that case FinishTopHorzStrip is not
                // called for the strip that was opened.
                if (rep == null) return RptGenResult.Aborted;
                rep.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

                // columns widths for the text used
                for (int k = 0; k <= 6; ++k)
                {
                    // Seven columns: column 0 is 2.5 in, column 1 is 0.75 in, column 2 is 2 in,
                    // and columns 3 to 6 are 1.6 in each, giving 11.65 in in total. The RTT grid
                    // below uses all seven, writing status in column 2 and the four ping results
                    // in columns 3 to 6.
                    rep.NewColumn(k == 0 ? 2.5f : k == 1 ? 0.75f : k == 2 ? 2f : 1.6f, ReportUnits.Inches);
                    rep.Column[k].DefaultTextFont = m_courier;
                }

                // Header rows come first: a blank spacer, the ping status heading in column 0,
                // then the items/setting header pair with the setting in column 2.
                AddDataToTable(rep, "", true);
                AddDataToTable(rep, TextLib.Txt.PINGSTATUS, true, 0);
                AddDataToTable(rep, TextLib.Txt.ARROYO_ITEMS);
                AddDataToTable(rep, TextLib.Txt.ARROYO_SETTING, false, 2);

                var Ipv4MyIp = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4MyIP");

                // The whole IPv4 block depends on the tester's own IPv4 address. When that value
                // is null or empty, none of the IPv4 rows (mask, DHCP server, timings, lease) are
                // written.
                if (!string.IsNullOrEmpty(Ipv4MyIp))
                {
                    AddDataToTable(rep, TextLib.Txt.ARROYO_IPV4_NETWORK);
                    // Each setting is written as an indented label followed by its value in column
                    // 2, so the two calls always come as a pair.
                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_MY_IP);
                    AddDataToTable(rep, Ipv4MyIp, false, 2);

                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_SUBNET_MASK);
                    AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("netwokIpv4SubNetMask"), false, 2);

                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_DHCP_SERVER);
                    AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("netwokIpv4DhcpIp"), false, 2);

                    // The offer and acknowledge times are labeled with the millisecond suffix and
                    // printed as the tester reported them, with no conversion.
                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_OFFER_TIME + TextLib.Txt.MS);
                    var Ipv4OfferTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4OfferTime");
                    AddDataToTable(rep, !string.IsNullOrEmpty(Ipv4OfferTime) ? Ipv4OfferTime : Ipv4OfferTime, false, 2);
                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_ACK_TIME + TextLib.Txt.MS);
                    var Ipv4AckTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4AckTime");
                    AddDataToTable(rep, !string.IsNullOrEmpty(Ipv4AckTime) ? Ipv4AckTime : Ipv4AckTime, false, 2);
                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_LEASE_TIME);
                    var Ipv4LeaseTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4LeaseTime");

                    // Only the lease time goes through TimeUnitsConverstion before display; the
                    // other timings stay raw strings.
                    AddDataToTable(rep, TesterInterfaceBase.SwitchPoETest.TimeUnitsConverstion(Ipv4LeaseTime), false, 2);

                }

                // If the count is missing or is not a number, TryParse leaves ipv6Count at 0 and
                // the whole IPv6 block is skipped. A negative count skips it too.
                int.TryParse(testBrief.switchPoETest.GetTesterInfomation("ipv6NetCount"), out var ipv6Count);
                if (ipv6Count > 0)
                {
                    AddDataToTable(rep, TextLib.Txt.ARROYO_IPV6_NETWORK);
                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_MY_IP);

                    // With ipv6Count = 3, the first address goes on the "My IP" label's row.
                    // Addresses 2 and 3 each get an empty label call first, so they stack under
                    // the first one in column 2.
                    for (int i = 0; i < ipv6Count; i++)
                    {
                        var netwokIpv6MyIP = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6MyIP" + i.ToString());
                        if (i != 0)
                        {
                            AddDataToTable(rep, "");
                        }
                        AddDataToTable(rep, netwokIpv6MyIP, false, 2);
                    }

                    // Unlike IPv4, the IPv6 block has no subnet mask row. Its DHCP server key uses
                    // an underscore ("netwokIpv6_DhcpIp").
                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_DHCP_SERVER);
                    AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("netwokIpv6_DhcpIp"), false, 2);

                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_OFFER_TIME + TextLib.Txt.MS);
                    var Ipv6OfferTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6OfferTime");
                    AddDataToTable(rep, !string.IsNullOrEmpty(Ipv6OfferTime) ? Ipv6OfferTime : Ipv6OfferTime, false, 2);
                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_ACK_TIME + TextLib.Txt.MS);
                    var Ipv6AckTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6AckTime");
                    AddDataToTable(rep, !string.IsNullOrEmpty(Ipv6AckTime) ? Ipv6AckTime : Ipv6AckTime, false, 2);
                    AddDataToTable(rep, "  " + TextLib.Txt.ARROYO_LEASE_TIME);
                    var Ipv6LeaseTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6LeaseTime");

                    AddDataToTable(rep, TesterInterfaceBase.SwitchPoETest.TimeUnitsConverstion(Ipv6LeaseTime), false, 2);

                }

                // Starts the round-trip-time grid: a heading and a spacer, then column titles for
                // IP address (0), status (2) and the four ping attempts (3 to 6). These match the
                // columns that LoadDataToTable fills.
                AddDataToTable(rep, TextLib.Txt.RTT + TextLib.Txt.MS, true, 4);
                AddDataToTable(rep, "", true, 4);
                AddDataToTable(rep, TextLib.Txt.IP_ADDR, false, 0);
                AddDataToTable(rep, TextLib.Txt.STATUS, false, 2);
                AddDataToTable(rep, TextLib.Txt.ARROYO_FIRST, false, 3);
                AddDataToTable(rep, TextLib.Txt.ARROYO_SECOND, false, 4);
                AddDataToTable(rep, TextLib.Txt.ARROYO_THIRD, false, 5);
                AddDataToTable(rep, TextLib.Txt.ARROYO_FOUR, false, 6);

                // A target row is added only when its IP value is present. The label is the
                // address followed by " - " and the target's name, and LoadDataToTable then fills
                // the rest of that row.
                string strIpVal = testBrief.switchPoETest.GetTesterInfomation("deviceIp");
                if (!string.IsNullOrEmpty(strIpVal))
                {
                    AddDataToTable(rep, strIpVal + " - " + TextLib.Txt.ARROYO_DEVICE);
                    // The order of the keys matters: index 0 is the response-count/status key and
                    // indexes 1 to 4 are the first to fourth ping results, in the order
                    // LoadDataToTable reads them.
                    string[] rttTarget = { "TargetNoofResponse", "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour" };
                    LoadDataToTable(testBrief, rttTarget, rep);
                }

                // strIpVal is reused for the IPv4 gateway, then the IPv6 gateway. Each is checked
                // for null or empty on its own, so any of the three target rows can be missing
                // independently.
                strIpVal = string.Empty;
                strIpVal = testBrief.switchPoETest.GetTesterInfomation("gatewayIpv4");
                if (!string.IsNullOrEmpty(strIpVal))
                {
                    AddDataToTable(rep, strIpVal + " - " + TextLib.Txt.ARROYO_IPV4_GATEWAY);
                    string[] rttTarget = { "Gatewy_Ipv4_No_ofResponse", "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four" };
                    LoadDataToTable(testBrief, rttTarget, rep);
                }

                strIpVal = string.Empty;
                strIpVal = testBrief.switchPoETest.GetTesterInfomation("gatewayIpv6");
                if (!string.IsNullOrEmpty(strIpVal))
                {
                    AddDataToTable(rep, strIpVal + " - " + TextLib.Txt.ARROYO_IPV6_GATEWAY);
                    string[] rttTarget = { "Gateway_Ipv6_No_ofResponse", "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four" };
                    LoadDataToTable(testBrief, rttTarget, rep);
                }

                // DNS servers are numbered from 0 in the keys but from 1 in the label. For
                // example, i = 0 reads "ipv4DdnsIp0" and "rttIpv4DnsFirst0", and the label ends
                // with DNS 1. A count that does not parse gives 0 rows. No emptiness check is made
                // on the address here.
                int.TryParse(testBrief.switchPoETest.GetTesterInfomation("dnsCount"), out var count);
                for (int i = 0; i < count; i++)
                {
                    AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("ipv4DdnsIp" + i.ToString()) + " - " + TextLib.Txt.ARROYO_IPV4_DNS + (i + 1).ToString());
                    string[] rttTarget = { "ipv4DnsNoofResponse" + i.ToString(), "rttIpv4DnsFirst" + i.ToString(), "rttIpv4DnsSecond" + i.ToString(), "rttIpv4DnsThird" + i.ToString(), "rttIpv4DnsFour" + i.ToString() };
                    LoadDataToTable(testBrief, rttTarget, rep);
                }
                // IPv6 DNS rows use the same key layout as IPv4. Each one also triggers the
                // page-label rows that LoadDataToTable adds for keys starting with
                // "rttIpv6DnsFirst".
                int.TryParse(testBrief.switchPoETest.GetTesterInfomation("ipv6DnsCount"), out var count1);
                for (int i = 0; i < count1; i++)
                {
                    AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("ipv6DnsIp" + i.ToString()) + " - " + TextLib.Txt.ARROYO_IPV6_DNS + (i + 1).ToString());
                    string[] rttTarget = { "ipv6DnsNoofResponse" + i.ToString(), "rttIpv6DnsFirst" + i.ToString(), "rttIpv6DnsSecond" + i.ToString(), "rttIpv6DnsThird" + i.ToString(), "rttIpv6DnsFour" + i.ToString() };
                    LoadDataToTable(testBrief, rttTarget, rep);
                }
            }

            // Reached both when the table was filled and when StartHorzStrip returned false. Only
            // the early returns above bypass it.
            return FinishTopHorzStrip(true);
        }

        /// <summary>
        /// Completes one ping-target row that the caller has already started with its IP label.
        /// rttTarget must have at least five entries: a status key followed by four result keys.
        /// </summary>
        private void LoadDataToTable(TesterInterfaceBase.TestBrief testBrief, string[] rttTarget, ReportTable tbl)
        {
            string strstatus = testBrief.switchPoETest.GetTesterInfomation(rttTarget[0]);
            // Only a status value exactly equal to "4" prints GOOD. Any other value, including an
            // empty one, prints ERROR in column 2.
            AddDataToTable(tbl, strstatus == "4" ? TextLib.Txt.GOOD : TextLib.Txt.ERROR, false, 2);

            // Each result is lowercased before GetLocalizedPingResult maps it to display text, so
            // the lookup does not depend on the tester's letter case.
            string str3 = testBrief.switchPoETest.GetTesterInfomation(rttTarget[1]).ToLower();
            string str5 = testBrief.switchPoETest.GetTesterInfomation(rttTarget[2]).ToLower();
            string str6 = testBrief.switchPoETest.GetTesterInfomation(rttTarget[3]).ToLower();
            string str7 = testBrief.switchPoETest.GetTesterInfomation(rttTarget[4]).ToLower();
            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(str3), false, 3);
            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(str5), false, 4);
            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(str6), false, 5);
            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(str7), false, 6);

            // The check removes the last character of the first-result key and compares the rest.
            // "rttIpv6DnsFirst0" becomes "rttIpv6DnsFirst" and matches. "rttIpv6DnsFirst10"
            // becomes "rttIpv6DnsFirst1" and does not, so only indexes 0 to 9 match. On a match, a
            // blank row and a "page N" row are added using m_pageNumber.
            if (rttTarget[1].Substring(0, rttTarget[1].Length - 1).Equals("rttIpv6DnsFirst"))
            {
                AddDataToTable(tbl, "", true);
                AddDataToTable(tbl, string.Format("{0} {1}", TextLib.Txt.PAGE, m_pageNumber), true, 0);
            }
        }

        /// <summary>
        /// Shows a given switch test details on the text report.
        /// </summary>
        /// <returns>Information if the report was generated successfully.</returns>
        private RptGenResult AddSwtichTextSpeeds(TesterInterfaceBase.TestBrief testBrief)
        {
            // Uses the same guard, strip and table sequence as the ping section, but with three
            // equal 2.5 in columns for a 7.5 in table.
            using var logger = TesterInterfaceBase.Log.StartContext("Generating text Advertised Speeds");

            if (m_testRec.GetMetaData() == null)
            {
                TesterInterfaceBase.Log.ErrMsg("missing Switch result");
                return RptGenResult.PartFailed;
            }

            var genResult = RptGenResult.OK;
            if (StartHorzStrip(ref genResult))
            {
                m_page.SetOpenStripBackground(m_borderBrush);    // make box to hold result/notes below

                var rep = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                if (rep == null) return RptGenResult.Aborted;

                // columns widths for the text used
                for (int k = 0; k <= 2; ++k)
                {
                    rep.NewColumn(2.5f, ReportUnits.Inches);
                    rep.Column[k].DefaultTextFont = m_courier;
                }

                AddDataToTable(rep, "", true);
                AddDataToTable(rep, TextLib.Txt.ARROYO_ADVERTISED_SPEEDS, true);
                // The duplex heading sits in column 2, above the full/half text written for each
                // speed below.
                AddDataToTable(rep, TextLib.Txt.ARROYO_DUPLEX, false, 2);

                // The padding width depends on the current UI language and is placed in front of
                // each column-2 value. Simplified and Traditional Chinese get three spaces,
                // Japanese five, Korean one, and every other language none.
                string indent = TxtLang.Lang.ChineseS == TxtLang.Language ? "   "
                                : TxtLang.Lang.ChineseT == TxtLang.Language ? "   "
                                : TxtLang.Lang.Japanese == TxtLang.Language ? "     "
                                : TxtLang.Lang.Korean == TxtLang.Language ? " "
                                : "";

                AddDataToTable(rep, TextLib.Txt.ARROYO_10GBASE_T, true);
                // A flag counts as set when its text lowercases to "true". The full-duplex part is
                // FULL plus ", " (the " ".PadRight(1) is one space) when set, and "-, " when not.
                // The 10G, 5G and 2.5G rows have no half-duplex key, so their second part stays
                // empty.
                var resultText = testBrief.switchPoETest.GetTesterInfomation("std10GBaseTFull").ToLower() == "true" ? TextLib.Txt.ARROYO_FULL + "," + " ".PadRight(1) : "-, ";
                var devinedText = string.Empty;
                AddDataToTable(rep, indent + resultText + devinedText, false, 2);

                AddDataToTable(rep, TextLib.Txt.ARROYO_5GBASE_T, true);
                resultText = testBrief.switchPoETest.GetTesterInfomation("std5GBaseTFull").ToLower() == "true" ? TextLib.Txt.ARROYO_FULL + "," + " ".PadRight(1) : "-, ";
                devinedText = string.Empty;
                AddDataToTable(rep, indent + resultText + devinedText, false, 2);

                AddDataToTable(rep, TextLib.Txt.ARROYO_2P5GBASE_T, true);
                resultText = testBrief.switchPoETest.GetTesterInfomation("std2p5GBaseTFull").ToLower() == "true" ? TextLib.Txt.ARROYO_FULL + "," + " ".PadRight(1) : "-, ";
                devinedText = string.Empty;
                AddDataToTable(rep, indent + resultText + devinedText, false, 2);

                AddDataToTable(rep, TextLib.Txt.ARROYO_1000BASE_T, true);
                resultText = testBrief.switchPoETest.GetTesterInfomation("std1000BaseTFull").ToLower() == "true" ? TextLib.Txt.ARROYO_FULL + "," + " ".PadRight(1) : "-, ";
                // From 1000BASE-T down, a half-duplex flag is also read. With full "True" and half
                // "false" the cell reads indent + FULL + ", " + "-".
                devinedText = testBrief.switchPoETest.GetTesterInfomation("std1000BaseTHalf").ToLower() == "true" ? TextLib.Txt.ARROYO_HALF : "-";
                AddDataToTable(rep, indent + resultText + devinedText, false, 2);

                AddDataToTable(rep, TextLib.Txt.ARROYO_100BASE_TX, true);
                resultText = testBrief.switchPoETest.GetTesterInfomation("std100BaseTxFull").ToLower() == "true" ? TextLib.Txt.ARROYO_FULL + "," + " ".PadRight(1) : " -, ";
                devinedText = testBrief.switchPoETest.GetTesterInfomation("std100BaseTxHalf").ToLower() == "true" ? TextLib.Txt.ARROYO_HALF : "-";
                AddDataToTable(rep, indent + resultText + devinedText, false, 2);

                AddDataToTable(rep, TextLib.Txt.ARROYO_10BASE_T, true);
                resultText = testBrief.switchPoETest.GetTesterInfomation("std10BaseTFull").ToLower() == "true" ? TextLib.Txt.ARROYO_FULL + "," + " ".PadRight(1) : "-, ";
                devinedText = testBrief.switchPoETest.GetTesterInfomation("std10BaseTHalf").ToLower() == "true" ? TextLib.Txt.ARROYO_HALF : "-";
                AddDataToTable(rep, indent + resultText + devinedText, false, 2);




            }

            // Returns the strip result in the same way as the ping section, after an empty or
            // filled table.
            return FinishTopHorzStrip(true);
        }

        /// <summary>
        /// Shows a given switch test details on the text report.
        /// </summary>
        /// <returns>Information if the report was generated successfully.</returns>
        private RptGenResult AddSwtichTextPoe(TesterInterfaceBase.TestBrief testBrief)
        {
            // Lays out the single-signature PoE results. Each row pairs a value from a key without
            // "Sw" (written with true, first) and a matching "Sw" value in column 2 with the
            // language indent.
            using var logger = TesterInterfaceBase.Log.StartContext("Generating text PoE");

            if (m_testRec.GetMetaData() == null)
            {
                TesterInterfaceBase.Log.ErrMsg("missing Swtich result");
                return RptGenResult.PartFailed;
            }

            var genResult = RptGenResult.OK;
            if (StartHorzStrip(ref genResult))
            {
                m_page.SetOpenStripBackground(m_borderBrush);    // make box to hold result/notes below

                var rep = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                if (rep == null) return RptGenResult.Aborted;

                // columns widths for the text used
                for (int k = 0; k <= 2; ++k)
                {
                    rep.NewColumn(2.5f, ReportUnits.Inches);
                    rep.Column[k].DefaultTextFont = m_courier;
                }

                // Same language-dependent padding as in the speeds section, used before every
                // column-2 value in this table.
                string indent = TxtLang.Lang.ChineseS == TxtLang.Language ? "   "
                                : TxtLang.Lang.ChineseT == TxtLang.Language ? "   "
                                : TxtLang.Lang.Japanese == TxtLang.Language ? "     "
                                : TxtLang.Lang.Korean == TxtLang.Language ? " "
                                : "";
                AddDataToTable(rep, "", true);
                AddDataToTable(rep, TextLib.Txt.ARROYO_POE, true);

                AddDataToTable(rep, TextLib.Txt.ARROYO_SINGLE, true);
                // The status row has the single-mode label first, then the "statusSingle" value in
                // column 2.
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("statusSingle"), false, 2);
                AddDataToTable(rep, TextLib.Txt.ARROYO_HW_CLASS + " ".PadRight(1) + testBrief.switchPoETest.GetTesterInfomation("hwClassIdSingle"), true);
                // The "Protocol" key has no mode suffix, so the single, dual A and dual B sections
                // all print the same protocol value before their own negotiated class.
                var protocolAtSingle = testBrief.switchPoETest.GetTesterInfomation("Protocol");
                AddDataToTable(rep, indent + protocolAtSingle + " " + TextLib.Txt.ARROYO_SWNEGOTIATEDCLASS + ": " + testBrief.switchPoETest.GetTesterInfomation("SWClassIdSingle"), false, 2);

                AddDataToTable(rep, TextLib.Txt.ARROYO_STATUS + ": " + testBrief.switchPoETest.GetTesterInfomation("hwStatusSingle"), true);
                AddDataToTable(rep, indent + TextLib.Txt.ARROYO_STATUS + ": " + testBrief.switchPoETest.GetTesterInfomation("SWStatusSingle"), false, 2);

                // Each measurement is built as value, short unit and label. The unit comes from a
                // separate key and is shortened by GetShortUnit, and the column-2 side uses the
                // "Sw" keys for both value and unit.
                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("watsAtPd") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("watsAtUnit")) + " ".PadRight(1) + TextLib.Txt.ARROYO_AT_PD_LABLE, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("watsAtPdSw") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("watsAtUnitSw")) + " ".PadRight(1) + TextLib.Txt.ARROYO_AT_PD_LABLE, false, 2);

                // Voltage under load and minimum voltage follow the same value, unit and label
                // pattern as the power row above, with the non-"Sw" and "Sw" key pairs.
                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoad") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnit")) + " ".PadRight(1) + TextLib.Txt.ARROYO_UNDERLOAD, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSw") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitSw")) + " ".PadRight(1) + TextLib.Txt.ARROYO_UNDERLOAD, false, 2);

                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("voltsminimum") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnit")) + " ".PadRight(1) + TextLib.Txt.ARROYO_MINIMUM, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("voltsminimumSw") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitSw")) + " ".PadRight(1) + TextLib.Txt.ARROYO_MINIMUM, false, 2);


            }

            return FinishTopHorzStrip(true);
        }

        /// <summary>
        /// Shows a given switch test details on the text report.
        /// </summary>
        /// <returns>Information if the report was generated successfully.</returns>
        private RptGenResult AddSwtichTextDualA(TesterInterfaceBase.TestBrief testBrief)
        {
            // Dual A version of the PoE table. Every key carries a "DualA" suffix except
            // "Protocol", which is shared with the other PoE sections.
            using var logger = TesterInterfaceBase.Log.StartContext("Generating text Dual A");

            if (m_testRec.GetMetaData() == null)
            {
                TesterInterfaceBase.Log.ErrMsg("missing Swtich result");
                return RptGenResult.PartFailed;
            }

            var genResult = RptGenResult.OK;
            if (StartHorzStrip(ref genResult))
            {
                m_page.SetOpenStripBackground(m_borderBrush);    // make box to hold result/notes below

                var rep = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                if (rep == null) return RptGenResult.Aborted;

                // columns widths for the text used
                for (int k = 0; k <= 2; ++k)
                {
                    rep.NewColumn(2.5f, ReportUnits.Inches);
                    rep.Column[k].DefaultTextFont = m_courier;
                }

                string indent = TxtLang.Lang.ChineseS == TxtLang.Language ? "   "
                                : TxtLang.Lang.ChineseT == TxtLang.Language ? "   "
                                : TxtLang.Lang.Japanese == TxtLang.Language ? "     "
                                : TxtLang.Lang.Korean == TxtLang.Language ? " "
                                : "";

                AddDataToTable(rep, "", true);
                // There is no separate mode label row here as in the single section. The dual A
                // heading row is followed directly by the status value in column 2.
                AddDataToTable(rep, TextLib.Txt.ARROYO_DUALALABEL, true);


                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("statusDualA"), false, 2);
                AddDataToTable(rep, TextLib.Txt.ARROYO_HW_CLASS + " ".PadRight(1) + testBrief.switchPoETest.GetTesterInfomation("hwClassIdDualA"), true);
                // The protocol text comes from the same unsuffixed key as in the single section,
                // while the negotiated class is read from "SWClassIdDualA".
                var protocolAtDualA = testBrief.switchPoETest.GetTesterInfomation("Protocol");
                AddDataToTable(rep, indent + protocolAtDualA + " " + TextLib.Txt.ARROYO_SWNEGOTIATEDCLASS + ": " + testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualA"), false, 2);

                AddDataToTable(rep, TextLib.Txt.ARROYO_STATUS + ": " + testBrief.switchPoETest.GetTesterInfomation("hwStatusDualA"), true);
                AddDataToTable(rep, indent + TextLib.Txt.ARROYO_STATUS + ": " + testBrief.switchPoETest.GetTesterInfomation("SWStatusDualA"), false, 2);

                // The power, load-voltage and minimum-voltage rows mirror the single section, with
                // "DualA" added to each value and unit key.
                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("watsAtPdDualA") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("watsAtUnitDualA")) + " ".PadRight(1) + TextLib.Txt.ARROYO_AT_PD_LABLE, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("watsAtPdSwDualA") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("watsAtUnitSwDualA")) + " ".PadRight(1) + TextLib.Txt.ARROYO_AT_PD_LABLE, false, 2);

                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadDualA") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitDualA")) + " ".PadRight(1) + TextLib.Txt.ARROYO_UNDERLOAD, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSwDualA") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitSwDualA")) + " ".PadRight(1) + TextLib.Txt.ARROYO_UNDERLOAD, false, 2);

                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("voltsminimumDualA") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitDualA")) + " ".PadRight(1) + TextLib.Txt.ARROYO_MINIMUM, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("voltsminimumSwDualA") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitSwDualA")) + " ".PadRight(1) + TextLib.Txt.ARROYO_MINIMUM, false, 2);


            }

            return FinishTopHorzStrip(true);
        }

        /// <summary>
        /// Shows a given switch test details on the text report.
        /// </summary>
        /// <returns>Information if the report was generated successfully.</returns>
        private RptGenResult AddSwtichTextDualB(TesterInterfaceBase.TestBrief testBrief)
        {
            // Dual B version of the PoE table, identical in layout to dual A but reading keys with
            // a "DualB" suffix, apart from the shared "Protocol" key.
            using var logger = TesterInterfaceBase.Log.StartContext("Generating text Dual B");

            if (m_testRec.GetMetaData() == null)
            {
                TesterInterfaceBase.Log.ErrMsg("missing Swtich result");
                return RptGenResult.PartFailed;
            }

            var genResult = RptGenResult.OK;
            if (StartHorzStrip(ref genResult))
            {
                m_page.SetOpenStripBackground(m_borderBrush);    // make box to hold result/notes below

                var rep = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                if (rep == null) return RptGenResult.Aborted;

                // columns widths for the text used
                for (int k = 0; k <= 2; ++k)
                {
                    rep.NewColumn(2.5f, ReportUnits.Inches);
                    rep.Column[k].DefaultTextFont = m_courier;
                }

                string indent = TxtLang.Lang.ChineseS == TxtLang.Language ? "   "
                                : TxtLang.Lang.ChineseT == TxtLang.Language ? "   "
                                : TxtLang.Lang.Japanese == TxtLang.Language ? "     "
                                : TxtLang.Lang.Korean == TxtLang.Language ? " "
                                : "";

                AddDataToTable(rep, "", true);
                AddDataToTable(rep, TextLib.Txt.ARROYO_DUALBLABEL, true);

                // The status value goes straight under the dual B heading in column 2, with no
                // mode label row.
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("statusDualB"), false, 2);
                AddDataToTable(rep, TextLib.Txt.ARROYO_HW_CLASS + " ".PadRight(1) + testBrief.switchPoETest.GetTesterInfomation("hwClassIdDualB"), true);
                var protocolAtDualB = testBrief.switchPoETest.GetTesterInfomation("Protocol");
                AddDataToTable(rep, indent + protocolAtDualB + " " + TextLib.Txt.ARROYO_SWNEGOTIATEDCLASS + ": " + testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualB"), false, 2);

                AddDataToTable(rep, TextLib.Txt.ARROYO_STATUS + ": " + testBrief.switchPoETest.GetTesterInfomation("hwStatusDualB"), true);
                AddDataToTable(rep, indent + TextLib.Txt.ARROYO_STATUS + ": " + testBrief.switchPoETest.GetTesterInfomation("SWStatusDualB"), false, 2);

                // The measurement rows read "DualB"-suffixed value and unit keys, and GetShortUnit
                // shortens each unit as in the other PoE sections.
                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("watsAtPdDualB") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("watsAtUnitDualB")) + " ".PadRight(1) + TextLib.Txt.ARROYO_AT_PD_LABLE, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("watsAtPdSwDualB") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("watsAtUnitSwDualB")) + " ".PadRight(1) + TextLib.Txt.ARROYO_AT_PD_LABLE, false, 2);

                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadDualB") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitDualB")) + " ".PadRight(1) + TextLib.Txt.ARROYO_UNDERLOAD, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSwDualB") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitSwDualB")) + " ".PadRight(1) + TextLib.Txt.ARROYO_UNDERLOAD, false, 2);

                AddDataToTable(rep, testBrief.switchPoETest.GetTesterInfomation("voltsminimumDualB") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitDualB")) + " ".PadRight(1) + TextLib.Txt.ARROYO_MINIMUM, true);
                AddDataToTable(rep, indent + testBrief.switchPoETest.GetTesterInfomation("voltsminimumSwDualB") + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitSwDualB")) + " ".PadRight(1) + TextLib.Txt.ARROYO_MINIMUM, false, 2);

            }

            // Closes the dual B strip with FinishTopHorzStrip(true), reached whether or not
            // StartHorzStrip succeeded, as in the other sections.
            return FinishTopHorzStrip(true);
        }
    }
}
