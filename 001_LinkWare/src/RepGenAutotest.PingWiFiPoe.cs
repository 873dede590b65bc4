/*
 * Renders the first test brief's switch PoE and WiFi results into report tables. These cover
 * network address settings, ping round-trip times and PoE measurements. Every value is read with
 * GetTesterInfomation on the brief's switchPoETest or wifiConnectTest using a string key, and key
 * families with a numeric suffix are walked using a count stored under another key. Each table
 * builder opens a horizontal strip, lays out fixed-width columns, then fills cells through
 * AddDataToTable, while helpers such as LoadDataToGraphTable and AddPoeDetails write more cells
 * onto the same table. Borders and red coloring address cells through the shared row field, so
 * they act on whatever line that field holds when they run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using TextLib;
using TesterInterfaceBase;
using System.Diagnostics;

namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator
    {
        #region SWITCH
        /// <summary>
        /// Builds the switch ping table in order: a title, then an IPv4 block shown only when the
        /// tester's own IPv4 address is present, then an IPv6 block shown only when ipv6NetCount
        /// parses above zero, then one RTT line per device, gateway and DNS server found. Returns
        /// PartFailed without metadata, Aborted when the table cannot be created, otherwise the
        /// result of the last FinishTopHorzStrip call.
        /// </summary>
        private RptGenResult AddPingInfoSwitchTestGraphical()
        {
            using (Log.StartContext("Generating text Ping info"))
            {
                // Without metadata there is no brief to read, so the section is reported as partly
                // failed before any strip is opened.
                if ((m_testRec.GetMetaData() == null))
                {
                    Log.ErrMsg("missing Switch result");
                    return RptGenResult.PartFailed;
                }
                RptGenResult stat = RptGenResult.OK;
                ResultBrief results = m_testRec.GetMetaData().Brief;
                // Only the first test brief is read; every later lookup in this method goes
                // through it.
                TestBrief testBrief = results?[0];

                // The table is built only when StartHorzStrip reports an open strip; that call may
                // also change stat through the ref argument.
                if (StartHorzStrip(ref stat))
                {
                    m_page.SetOpenStripLineBorder(m_borderPen, true, true, false, true);
                    ReportTable tbl = m_page.NewVerticalContainer(ReportPageStrip.Corner.BottomLeft).NewTable(ReportPageStrip.Corner.TopLeft);
                    // Returning Aborted here leaves before either FinishTopHorzStrip call at the
                    // end.
                    if (tbl == null) return RptGenResult.Aborted;

                    tbl.DefaultTextFont = m_arialSmall;
                    tbl.DefaultCellMargins(0, 0.015F, ReportUnits.Inches);
                    tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

                    // Seven columns: a 0.1 inch gutter, a 2.30 inch label column and five 0.97
                    // inch columns for status and the four RTT attempts. Total width is 0.1 + 2.30
                    // + 5 × 0.97 = 7.25 inches.
                    for (int col = 0; col <= 6; col++)
                    {
                        tbl.NewColumn((col == 0 ? 0.1f : col == 1 ? 2.30f : 0.97f), ReportUnits.Inches);
                        tbl.Column[col].DefaultTextFont = m_arialSmall;
                    }

                    // The title goes in column 1. The top border drawn next uses the row field, so
                    // it applies to whichever row that field holds after this call.
                    AddDataToTable(tbl, Txt.PINGSTATUS, true, 1);
                    tbl.Row[row].SetLineBorder(m_borderPen, true, false);
              
                    // Starts a new row explicitly and stores its index in the shared row field
                    // before the items/setting headings are written.
                    row = tbl.NewRow();
                    AddDataToTable(tbl, Txt.ARROYO_ITEMS, true, 1);
                    AddDataToTable(tbl, Txt.ARROYO_SETTING, false, 2);
                    // A bottom border under the headings separates them from the data lines below.
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);

                    // The IPv4 block depends on the tester's own address. If netwokIpv4MyIP is
                    // missing or empty, the subnet, DHCP server and timing lines are skipped too.
                    var myIp = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4MyIP");
                    if (!string.IsNullOrEmpty(myIp))
                    {
                        AddDataToTable(tbl, Txt.ARROYO_IPV4_NETWORK, true, 1);
                        // Sub-items are indented by two spaces, since "".PadLeft(2) yields exactly
                        // two spaces; labels go in column 1 and values in column 2.
                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_MY_IP, true, 1);
                        AddDataToTable(tbl, myIp, false, 2);

                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_SUBNET_MASK, true, 1);
                        var subSeting = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4SubNetMask"); 
                        AddDataToTable(tbl, subSeting, false, 2);

                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_DHCP_SERVER, true, 1);
                        var dhchIp = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4DhcpIp");
                        AddDataToTable(tbl, dhchIp, false, 2);

                        // The offer and ack labels append the millisecond unit text; the values
                        // themselves are printed as stored.
                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_OFFER_TIME + Txt.MS, true, 1);
                        var offer = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4OfferTime");
                        offer = string.IsNullOrEmpty(offer) ? offer : offer;
                        AddDataToTable(tbl, offer, false, 2);

                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_ACK_TIME + Txt.MS, true, 1);
                        var ack = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4AckTime");
                        ack = string.IsNullOrEmpty(ack) ? ack : ack;
                        AddDataToTable(tbl, ack, false, 2);

                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_LEASE_TIME, true, 1);
                        var lease = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4LeaseTime");
                        // Lease time is not printed raw; it is passed through TimeUnitsConverstion
                        // before display.
                        AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.TimeUnitsConverstion(lease), false, 2);
                    }


                    int _ipv6NetCount;
                    // TryParse leaves the count at zero when the key is missing or not numeric,
                    // and that hides the whole IPv6 block.
                    int.TryParse(testBrief.switchPoETest.GetTesterInfomation("ipv6NetCount"), out _ipv6NetCount);
                    if (_ipv6NetCount > 0)
                    {
                        AddDataToTable(tbl, Txt.ARROYO_IPV6_NETWORK, true, 1);
                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_MY_IP, true, 1);

                        // Print More than one My ip
                        for (var i = 0; i < _ipv6NetCount; i++)
                        {
                            var localIp = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6MyIP" + i.ToString());
                            // Only the first address line carries the My IP label; later addresses
                            // get an empty label so they stack under it. For a count of 3, the
                            // keys netwokIpv6MyIP0, netwokIpv6MyIP1 and netwokIpv6MyIP2 fill three
                            // lines.
                            if (i != 0)
                            {
                                AddDataToTable(tbl, string.Empty, true, 1);
                            }

                            AddDataToTable(tbl, localIp, false, 2);
                        }
                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_DHCP_SERVER, true, 1);
                        // The IPv6 DHCP key is spelled with an underscore (netwokIpv6_DhcpIp),
                        // unlike the other IPv6 keys.
                        var ipv6DhcpIp = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6_DhcpIp");
                        AddDataToTable(tbl, ipv6DhcpIp, false, 2);

                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_OFFER_TIME + Txt.MS, true, 1);
                        var ipv6offer = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6OfferTime");
                        ipv6offer = string.IsNullOrEmpty(ipv6offer) ? ipv6offer : ipv6offer;
                        AddDataToTable(tbl, ipv6offer, false, 2);

                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_ACK_TIME + Txt.MS, true, 1);
                        var ipv6ack = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6AckTime");
                        ipv6ack = string.IsNullOrEmpty(ipv6ack) ? ipv6ack : ipv6ack;
                        AddDataToTable(tbl, ipv6ack, false, 2);

                        AddDataToTable(tbl, "".PadLeft(2) + Txt.ARROYO_LEASE_TIME, true, 1);
                        var ipv6lease = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6LeaseTime");
                        AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.TimeUnitsConverstion(ipv6lease), false, 2);
                    }

                    // Empty Space before the line
                    AddDataToTable(tbl, string.Empty, true, 1);
                    // The blank line gets the RTT heading in column 4, inside the span of the four
                    // attempt columns 3 to 6. It therefore sits above the per-attempt headings on
                    // the next line.
                    tbl.Cell[row, 4].SetText(Txt.RTT + Txt.MS);

                    // These headings line up with what LoadDataToGraphTable writes: address and
                    // role in column 1, status in column 2, and the four attempts in columns 3 to
                    // 6.
                    AddDataToTable(tbl, Txt.IP_ADDR, true, 1);
                    AddDataToTable(tbl, Txt.STATUS, false, 2);
                    AddDataToTable(tbl, Txt.ARROYO_FIRST, false, 3);
                    AddDataToTable(tbl, Txt.ARROYO_SECOND, false, 4);
                    AddDataToTable(tbl, Txt.ARROYO_THIRD, false, 5);
                    AddDataToTable(tbl, Txt.ARROYO_FOUR, false, 6);
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);

                    //device
                    var deviceIp = testBrief.switchPoETest.GetTesterInfomation("deviceIp");
                    // Each target line appears only when its address key is non-empty. The key
                    // array has a fixed order: position 0, then the four RTT keys at 1 to 4, then
                    // the first-error key at 5. LoadDataToGraphTable reads positions 1 to 5.
                    if (!string.IsNullOrEmpty(deviceIp))
                    {
                        AddDataToTable(tbl, deviceIp + " - " + Txt.ARROYO_DEVICE, true, 1);
                        var _rttGraph = new string[] { "TargetNoofResponse", "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour", "deviceFirstError" };
                        LoadDataToGraphTable(testBrief, _rttGraph, tbl);
                    }
                    deviceIp = string.Empty;
                    // ipv4 gateway
                    deviceIp = testBrief.switchPoETest.GetTesterInfomation("gatewayIpv4");
                    // The IPv4 gateway uses the same layout, with its own gateway key family.
                    if (!string.IsNullOrEmpty(deviceIp))
                    {
                        AddDataToTable(tbl, deviceIp + " - " + Txt.ARROYO_IPV4_GATEWAY, true, 1);
                        var _rttGraph = new string[] { "Gatewy_Ipv4_No_ofResponse", "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four", "gatewayIpv4FirstError" };
                        LoadDataToGraphTable(testBrief, _rttGraph, tbl);
                    }
                    deviceIp = string.Empty;
                    // ipv6 gateway               
                    deviceIp = testBrief.switchPoETest.GetTesterInfomation("gatewayIpv6");
                    // The IPv6 gateway follows the same pattern, keyed on gatewayIpv6.
                    if (!string.IsNullOrEmpty(deviceIp))
                    {
                        AddDataToTable(tbl, deviceIp + " - " + Txt.ARROYO_IPV6_GATEWAY, true, 1);
                        var _rttGraph = new string[] { "Gateway_Ipv6_No_ofResponse", "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four", "gatewayIpv6FirstError" };
                        LoadDataToGraphTable(testBrief, _rttGraph, tbl);
                    }

                    //// ipv4 Dns
                    int _ipv4DnsCount;
                    // DNS servers are indexed from zero in the keys but numbered from one in the
                    // label. With dnsCount 2, ipv4DdnsIp0 is labelled with suffix 1 and
                    // ipv4DdnsIp1 with suffix 2. An unparsable count gives no lines.
                    int.TryParse(testBrief.switchPoETest.GetTesterInfomation("dnsCount"), out _ipv4DnsCount);
                    for (var i = 0; i < _ipv4DnsCount; i++)
                    {
                        // The IPv4 DNS address key family is ipv4DdnsIp, while its RTT keys use
                        // the rttIpv4Dns prefix.
                        AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("ipv4DdnsIp" + i.ToString()) + " - " + Txt.ARROYO_IPV4_DNS + (i + 1).ToString(), true, 1);
                        var _rttGraph = new string[] { "ipv4DnsNoofResponse" + i.ToString(), "rttIpv4DnsFirst" + i.ToString(), "rttIpv4DnsSecond" + i.ToString(), "rttIpv4DnsThird" + i.ToString(), "rttIpv4DnsFour" + i.ToString(), "dnsIpv4FirstError" + i.ToString() };
                        LoadDataToGraphTable(testBrief, _rttGraph, tbl);
                    }
                    ////ipv6 Dns
                    int _ipv6DnsCount;
                    // The IPv6 DNS count is read from its own key and handled the same way; a
                    // missing or non-numeric value yields zero lines.
                    int.TryParse(testBrief.switchPoETest.GetTesterInfomation("ipv6DnsCount"), out _ipv6DnsCount);
                    for (var i = 0; i < _ipv6DnsCount; i++)
                    {
                        // The address for the IPv6 DNS rows is read from the ipv6DnsIp key
                        // family, like the RTT keys below.
                        AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("ipv6DnsIp" + i.ToString()) + " - " + Txt.ARROYO_IPV6_DNS + (i + 1).ToString(), true, 1);
                        var _rttGraph = new string[] { "ipv6DnsNoofResponse" + i.ToString(), "rttIpv6DnsFirst" + i.ToString(), "rttIpv6DnsSecond" + i.ToString(), "rttIpv6DnsThird" + i.ToString(), "rttIpv6DnsFour" + i.ToString(), "dnsIpv6FirstError" + i.ToString() };
                        LoadDataToGraphTable(testBrief, _rttGraph, tbl);
                    }
                }

                // The strip is finished both before and after the port note, and both calls run
                // even when StartHorzStrip returned false. Only the second call's result is
                // returned.
                FinishTopHorzStrip(true);
                // AddSwitchPortNote receives the same first brief used to fill the table.
                AddSwitchPortNote(testBrief);
                return FinishTopHorzStrip(true);
            }

        }
        /// <summary>
        /// Builds the WiFi network table from wifiConnectTest. It runs only when a first brief
        /// exists and its pingTestEnabled value converts to true. It lists IPv4 and IPv6 address
        /// settings in a label/value layout, with no RTT lines. Returns PartFailed without
        /// metadata, Aborted when the table cannot be created, otherwise the last
        /// FinishTopHorzStrip result.
        /// </summary>
        private RptGenResult AddWifiNetworkInfo()
        {
            using (Log.StartContext("Generating text Ping info"))
            {
                if ((m_testRec.GetMetaData() == null))
                {
                    Log.ErrMsg("missing wifi result");
                    return RptGenResult.PartFailed;
                }
                RptGenResult stat = RptGenResult.OK;
                ResultBrief results = m_testRec.GetMetaData().Brief;
                TestBrief testBrief = results?[0];

                // Convert.ToBoolean returns false for a null string and throws FormatException for
                // any text other than true or false, in any letter case. A false value skips the
                // table, so only the final FinishTopHorzStrip call runs.
                if (testBrief != null && Convert.ToBoolean(testBrief.wifiConnectTest.GetTesterInfomation("pingTestEnabled")))
                {
                    if (StartHorzStrip(ref stat))
                    {
                        ReportTable tbl = m_page.NewVerticalContainer(ReportPageStrip.Corner.BottomLeft).NewTable(ReportPageStrip.Corner.TopLeft);
                        m_page.SetOpenStripLineBorder(m_borderPen, true, true, false, true);
                        
                        // Returning Aborted here leaves before either FinishTopHorzStrip call.
                        if (tbl == null) return RptGenResult.Aborted;

                        tbl.DefaultTextFont = m_arialSmall;
                        tbl.DefaultCellMargins(0, 0.03F, ReportUnits.Inches);
                        tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

                      
                        // Four columns: 2.05 inches each for columns 0 to 2 and 1 inch for column
                        // 3, 7.15 inches in total. Only columns 0 and 1 receive text below.
                        for (int col = 0; col <= 3; col++)
                        {
                            if (col == 3)
                            {
                                tbl.NewColumn(1f, ReportUnits.Inches);
                                tbl.Column[col].DefaultTextFont = m_arialSmall;
                            }
                            else
                            {
                                tbl.NewColumn(2.05f, ReportUnits.Inches);
                                tbl.Column[col].DefaultTextFont = m_arialSmall;
                            }
                        }

                        // Unlike the switch table, labels here go in column 0, indented by three
                        // spaces for headings and five for sub-items, and values go in column 1.
                        AddDataToTable(tbl, "".PadLeft(3) + Txt.NETTEST, true, 0);
                        tbl.Row[row].SetLineBorder(m_borderPen, true, false);
                        

                        row = tbl.NewRow();
                        AddDataToTable(tbl, "".PadLeft(3) + Txt.ARROYO_ITEMS, true, 0);
                        AddDataToTable(tbl, "".PadLeft(3) + Txt.VALUE, false, 1);
                        tbl.Row[row].SetLineBorder(m_borderPen, false, true);

                        var myIp = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4MyIP");
                        // Same gate as the switch table: without the tester's own IPv4 address,
                        // the whole IPv4 block is left out.
                        if (!string.IsNullOrEmpty(myIp))
                        {
                            AddDataToTable(tbl, "".PadLeft(3) + Txt.ARROYO_IPV4_NETWORK, true, 0);
                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_MY_IP, true, 0);
                            // Empty values are shown as a dash. The comparison is with
                            // string.Empty, so only an empty string is replaced, not null.
                            AddDataToTable(tbl, myIp != string.Empty ? myIp : "-", false, 1);

                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_SUBNET_MASK, true, 0);
                            var subSeting = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4SubNetMask");
                            AddDataToTable(tbl, subSeting != string.Empty ? subSeting : "-", false, 1);

                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_DHCP_SERVER, true, 0);
                            var dhchIp = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4DhcpIp");
                            AddDataToTable(tbl, dhchIp != string.Empty ? dhchIp : "-", false, 1);

                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_OFFER_TIME + Txt.MS, true, 0);
                            var offer = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4OfferTime");
                            AddDataToTable(tbl, offer != string.Empty ? offer : "-", false, 1);

                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_ACK_TIME + Txt.MS, true, 0);
                            var ack = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4AckTime");
                            AddDataToTable(tbl, ack != string.Empty ? ack : "-", false, 1);

                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_LEASE_TIME, true, 0);
                            var lease = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4LeaseTime");
                            // The SwitchPoETest TimeUnitsConverstion is used for WiFi leases too.
                            // It is called a second time to print the result when that result is
                            // non-empty.
                            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.TimeUnitsConverstion(lease) != string.Empty ? TesterInterfaceBase.SwitchPoETest.TimeUnitsConverstion(lease) : "-", false, 1);
                        }


                        int _ipv6NetCount;
                        // A missing or unparsable ipv6NetCount becomes zero and hides the IPv6
                        // block.
                        int.TryParse(testBrief.wifiConnectTest.GetTesterInfomation("ipv6NetCount"), out _ipv6NetCount);
                        if (_ipv6NetCount > 0)
                        {
                            AddDataToTable(tbl, "".PadLeft(3) + Txt.ARROYO_IPV6_NETWORK, true, 0);
                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_MY_IP, true, 0);

                            // Print More than one My ip
                            for (var i = 0; i < _ipv6NetCount; i++)
                            {
                                var localIp = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6MyIP" + i.ToString());
                                if (i != 0)
                                {
                                    // Blank labels after the first address keep extra IPv6
                                    // addresses in the value column under a single My IP label.
                                    AddDataToTable(tbl, string.Empty, true, 0);
                                }

                                AddDataToTable(tbl, localIp != string.Empty ? localIp : "-", false, 1);
                            }
                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_DHCP_SERVER, true, 0);
                            var ipv6DhcpIp = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6_DhcpIp");
                            AddDataToTable(tbl, ipv6DhcpIp != string.Empty ? ipv6DhcpIp : "-", false, 1);

                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_OFFER_TIME + Txt.MS, true, 0);
                            var ipv6offer = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6OfferTime");
                            AddDataToTable(tbl, ipv6offer != string.Empty ? ipv6offer : "-", false, 1);

                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_ACK_TIME + Txt.MS, true, 0);
                            var ipv6ack = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6AckTime");
                            AddDataToTable(tbl, ipv6ack != string.Empty ? ipv6ack : "-", false, 1);

                            AddDataToTable(tbl, "".PadLeft(5) + Txt.ARROYO_LEASE_TIME, true, 0);
                            var ipv6lease = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6LeaseTime");
                            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.TimeUnitsConverstion(ipv6lease) != string.Empty ? TesterInterfaceBase.SwitchPoETest.TimeUnitsConverstion(ipv6lease) : "-", false, 1);
                        }
                    }
                    // This call finishes the strip inside the enabled branch, and the return
                    // finishes it again. An enabled section therefore makes two calls and a
                    // disabled one makes one.
                    FinishTopHorzStrip(true);
                }
                return FinishTopHorzStrip(true);
            }
        }
        /// <summary>
        /// Fills the status cell and the four RTT cells of the current row from switchPoETest.
        /// rttGraph must hold at least six keys: positions 1 to 4 are the RTT attempts and position
        /// 5 is the first-error key. Each value is lowercased before it is localized and checked,
        /// and a cell turns red when IsPingReturned rejects its value.
        /// </summary>
        private void LoadDataToGraphTable(TestBrief testBrief, string[] rttGraph, ReportTable tbl)
        {
            string status;
            var first = testBrief.switchPoETest.GetTesterInfomation(rttGraph[1]).ToLower();
            var second = testBrief.switchPoETest.GetTesterInfomation(rttGraph[2]).ToLower();
            var third = testBrief.switchPoETest.GetTesterInfomation(rttGraph[3]).ToLower();
            var four = testBrief.switchPoETest.GetTesterInfomation(rttGraph[4]).ToLower();
            var firstError = testBrief.switchPoETest.GetTesterInfomation(rttGraph[5]).ToLower();
            // Status
            status = TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(firstError);
            AddDataToTable(tbl, status, false, 2);
            // A non-empty error turns both the address label in column 1 and the status in column
            // 2 red, but only if IsPingReturned rejects the error text.
            if (!string.IsNullOrEmpty(firstError))
            {
                GetLocalizedTestStatusforError(tbl, firstError, 1);
                GetLocalizedTestStatusforError(tbl, firstError, 2);
            }
            // First
            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(first), false, 3);
            GetLocalizedTestStatusforError(tbl, first, 3);
            // Second
            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(second), false, 4);
            GetLocalizedTestStatusforError(tbl, second, 4);
            // Third
            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(third), false, 5);
            GetLocalizedTestStatusforError(tbl, third, 5);
            // fourth
            AddDataToTable(tbl, TesterInterfaceBase.SwitchPoETest.GetLocalizedPingResult(four), false, 6);
            GetLocalizedTestStatusforError(tbl, four, 6);
        }
        /// <summary>
        /// WiFi counterpart of LoadDataToGraphTable; it reads wifiConnectTest and uses
        /// WifiConnectTest for localization and checks. The status cell differs: when there is no
        /// first error, the status comes from a response count rather than from the localized
        /// error.
        /// </summary>
        private void LoadWiFiDataToGraphTable(TestBrief testBrief, string[] rttGraph, ReportTable tbl)
        {
            string status = string.Empty;
            var first = testBrief.wifiConnectTest.GetTesterInfomation(rttGraph[1]).ToLower();
            var second = testBrief.wifiConnectTest.GetTesterInfomation(rttGraph[2]).ToLower();
            var third = testBrief.wifiConnectTest.GetTesterInfomation(rttGraph[3]).ToLower();
            var four = testBrief.wifiConnectTest.GetTesterInfomation(rttGraph[4]).ToLower();
            var firstError = testBrief.wifiConnectTest.GetTesterInfomation(rttGraph[5]).ToLower();

            // taget conenction has no rtt value
            int _targetNoofResponse = 0;
            // The response count is always read from the fixed TargetNoofResponse key, not from
            // rttGraph. int.Parse throws on a non-numeric value, while a missing or empty value
            // leaves the count at 0.
            var targetNoofResponse = testBrief.wifiConnectTest.GetTesterInfomation("TargetNoofResponse");
            if (!string.IsNullOrEmpty(targetNoofResponse))
            {
                _targetNoofResponse = int.Parse(targetNoofResponse);
            }

            // Example: an empty firstError with TargetNoofResponse "4" gives GOOD, while the same
            // with "0" or no value gives a dash.
            if(firstError == "")
            {
                if(_targetNoofResponse == 0)
                {
                    status = "-";
                }else
                {
                    status = Txt.GOOD;
                }
            }

            // A non-empty error overrides that choice with the localized error text.
            if (!string.IsNullOrEmpty(firstError))
            {
                status = TesterInterfaceBase.WifiConnectTest.GetLocalizedPingResult(firstError);
            }
            
            AddDataToTable(tbl, status, false, 2);
            if (!string.IsNullOrEmpty(firstError))
            {
                GetLocalizedWiFiTestStatusforError(tbl, firstError, 1);
                GetLocalizedWiFiTestStatusforError(tbl, firstError, 2);
            }
            // First
            AddDataToTable(tbl,TesterInterfaceBase.WifiConnectTest.GetLocalizedPingResult(first), false, 3);
            GetLocalizedWiFiTestStatusforError(tbl, first, 3);
            // Second
            AddDataToTable(tbl, TesterInterfaceBase.WifiConnectTest.GetLocalizedPingResult(second), false, 4);
            GetLocalizedWiFiTestStatusforError(tbl, second, 4);
            // Third
            AddDataToTable(tbl, TesterInterfaceBase.WifiConnectTest.GetLocalizedPingResult(third), false, 5);
            GetLocalizedWiFiTestStatusforError(tbl, third, 5);
            // fourth
            AddDataToTable(tbl, TesterInterfaceBase.WifiConnectTest.GetLocalizedPingResult(four), false, 6);
            GetLocalizedWiFiTestStatusforError(tbl, four, 6);
        }
        /// <summary>
        /// Colors one cell of the current row red when SwitchPoETest.IsPingReturned rejects the
        /// given value; otherwise the cell's brush is left unchanged. The row comes from the shared
        /// row field, so the call must follow the write it refers to.
        /// </summary>
        private void GetLocalizedTestStatusforError(ReportTable tbl, string status, int col)
        {
            if (!TesterInterfaceBase.SwitchPoETest.IsPingReturned(status))
            {
                tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
            }
        }
        /// <summary>
        /// Same check using WifiConnectTest.IsPingReturned, for WiFi results.
        /// </summary>
        private void GetLocalizedWiFiTestStatusforError(ReportTable tbl, string status, int col)
        {
            if (!TesterInterfaceBase.WifiConnectTest.IsPingReturned(status))
            {
                tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
            }
        }

        /// <summary>
        /// Adds an indent and then a PoE graphic to the given container. The graphic is SVG markup
        /// stored under the poeType key; it is parsed, drawn to a bitmap and added as an image 1.5
        /// inches wide. A new ImageEmbellishmentDrawer, kept in m_imageEmbellisher, then decorates
        /// it. When the value is empty, only the indent is added.
        /// </summary>
        private void LoadImageForPoe(ReportElementVerticalContainer horizontalContainer, TestBrief testBrief, string poeType, int padleftValue)
        {
            ReportText text_props = horizontalContainer.NewText(false, ReportPageStrip.Corner.TopLeft);
            text_props.Font = m_arialSmall;
            // Printed output reserves the indent as a width in characters. Other outputs get it as
            // a text row of padleftValue spaces; for example, 4 gives four spaces.
            if (m_outputType == ReportWriter.OutputType.Print)
            {
                text_props.SetWidth(padleftValue, ReportUnits.Characters);
            }
            else
            {
                text_props.AddTextRow("".PadLeft(padleftValue));
            }
            var value = testBrief.switchPoETest.GetTesterInfomation(poeType);
            if (!string.IsNullOrEmpty(value))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // LoadXml throws XmlException if the stored value is not well-formed XML.
                xmlDoc.LoadXml(value);
                
                var svgDocument = Svg.SvgDocument.Open(xmlDoc);
                Bitmap bitmap = svgDocument.Draw();

                // A drawing that failed, or came out 1 pixel or less in either dimension, is
                // redrawn at a fixed 1200 by 300 size.
                if (bitmap == null || bitmap.Width <= 1 || bitmap.Height <= 1)
                    bitmap = svgDocument.Draw(1200,300);

                if (bitmap != null)
                {
                    ReportImage image = horizontalContainer.NewImage(bitmap, ReportPageStrip.Corner.TopLeft);
                    if (image != null)
                    {
                        image.SetWidth(1.5f, ReportUnits.Inches);
                        // The Graphics object is taken from the report image's own item, so the
                        // embellishment is drawn onto the image just added.
                        System.Drawing.Graphics grf = System.Drawing.Graphics.FromImage(image.ImageItem);
                        if (grf != null)
                        {
                            m_imageEmbellisher = new ImageEmbellishmentDrawer(false, false, false);
                            // The drawer is sized to the image's pixel size before it draws.
                            m_imageEmbellisher.RenderSize = image.ImageItem.Size;
                            m_imageEmbellisher.Draw(grf);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the PoE table with three column groups for the single, dual A and dual B
        /// readings, each made of a label column, a middle column and a value column. Rows run:
        /// status, hardware class, four detail rows, the negotiated class with the protocol prefix,
        /// and four switch-side detail rows. Returns PartFailed without metadata, Aborted if the
        /// table cannot be created, otherwise the FinishTopHorzStrip result.
        /// </summary>
        private RptGenResult AddPoeInfoSwitchTestText()
        {
            using (Log.StartContext("Generating text PoE"))
            {
                if ((m_testRec.GetMetaData() == null))
                {
                    Log.ErrMsg("missing Switch result");
                    return RptGenResult.PartFailed;
                }

                RptGenResult stat = RptGenResult.OK;
                ResultBrief results = m_testRec.GetMetaData().Brief;
                TestBrief testBrief = results?[0];

                if (StartHorzStrip(ref stat))
                {
                    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                    if (tbl == null) return RptGenResult.Aborted;

                    tbl.DefaultBorders(m_borderPen, true, false, false);
                    tbl.DefaultTextFont = m_arialSmall;
                    tbl.DefaultCellMargins(0, 0.025F, ReportUnits.Inches);
                    tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

                    // Resixing for table
                    for (int col = 0; col <= 9; col++)
                    {
                        // Columns 0 to 9 are a 0.1 inch gutter and nine 0.75 inch columns, forming
                        // the groups 1-3, 4-6 and 7-9. An eleventh 0.27 inch column follows, for
                        // 7.12 inches in all.
                        tbl.NewColumn(col == 0 ? 0.1f : 0.75f, ReportUnits.Inches);
                        tbl.Column[col].DefaultTextFont = m_arialSmall;
                    }
                    tbl.NewColumn(0.27f, ReportUnits.Inches);

                    AddDataToTable(tbl, Txt.ARROYO_POE, true, 1);
                    // An empty-labelled row carries the group headings in columns 2, 5 and 8, the
                    // middle column of each group.
                    AddDataToTable(tbl, string.Empty, true, 1);
                    tbl.Cell[row, 2].SetText(Txt.ARROYO_SINGLE);
                    tbl.Cell[row, 5].SetText(Txt.ARROYO_DUALALABEL);
                    tbl.Cell[row, 8].SetText(Txt.ARROYO_DUALBLABEL);

                    // Heading row: column 0 gets two spaces, the item/value headings go in columns
                    // 1, 4 and 7, and the setting headings in columns 3, 6 and 9.
                    AddDataToTable(tbl, "".PadLeft(2), true, 0);
                    AddDataToTable(tbl, Txt.ARROYO_ITEM_VAL, true, 1);
                    AddDataToTable(tbl, Txt.ARROYO_SETTING, false, 3);
                    AddDataToTable(tbl, Txt.ARROYO_ITEM_VAL, false, 4);
                    AddDataToTable(tbl, Txt.ARROYO_SETTING, false, 6);
                    AddDataToTable(tbl, Txt.ARROYO_ITEM_VAL, false, 7);
                    AddDataToTable(tbl, Txt.ARROYO_SETTING, false, 9);
                    tbl.Row[row].SetLineBorder(m_borderPen, false, true);

                    AddDataToTable(tbl, Txt.ARROYO_STATUS, true, 1);
                    // The three groups' values come from keys that differ only in their Single,
                    // DualA or DualB suffix.
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("statusSingle"), false, 3);
                    AddDataToTable(tbl, Txt.ARROYO_STATUS, false, 4);
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("statusDualA"), false, 6);
                    AddDataToTable(tbl, Txt.ARROYO_STATUS, false, 7);
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("statusDualB"), false, 9);

                    AddDataToTable(tbl, Txt.ARROYO_HWCLASS, true, 1);
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("hwClassIdSingle"), false, 3);
                    AddDataToTable(tbl, Txt.ARROYO_HWCLASS, false, 4);
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("hwClassIdDualA"), false, 6);
                    AddDataToTable(tbl, Txt.ARROYO_HWCLASS, false, 7);
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("hwClassIdDualB"), false, 9);

                    // Parallel arrays: entry i of each gives one row's label, value key per group
                    // and unit key per group. For example, i = 1 reads watsAtPd with unit key
                    // watsAtUnit for single, and watsAtPdDualA with watsAtUnitDualA for dual A.
                    // The status entry has string.Empty in place of a unit key.
                    var _definedSingle = new string[] { Txt.ARROYO_STATUS, Txt.ARROYO_ATPD, Txt.ARROYO_MINIMUM, Txt.ARROYO_UNDERLOAD };
                    var _singleType = new string[] { "hwStatusSingle", "watsAtPd", "voltsminimum", "voltsUnderLoad" };
                    var _dualA = new string[] { "hwStatusDualA", "watsAtPdDualA", "voltsminimumDualA", "voltsUnderLoadDualA" };
                    var _dualB = new string[] { "hwStatusDualB", "watsAtPdDualB", "voltsminimumDualB", "voltsUnderLoadDualB" };
                    var _unitSingle = new string[] { string.Empty, "watsAtUnit", "voltsminimumUnit", "voltsUnderLoadUnit" };
                    var _unitDualA = new string[] { string.Empty, "watsAtUnitDualA", "voltsminimumUnitDualA", "voltsUnderLoadUnitDualA" };
                    var _unitDualB = new string[] { string.Empty, "watsAtUnitDualB", "voltsminimumUnitDualB", "voltsUnderLoadUnitDualB" };
                   
                    // Four rows, one per array entry; the loop bound of 3 matches the four-element
                    // arrays.
                    for (int i = 0; i <= 3; i++)
                    {
                        AddPoeDetails(tbl, testBrief, _definedSingle[i], _singleType[i], _dualA[i], _dualB[i], _unitSingle[i], _unitDualA[i], _unitDualB[i]);
                    }
                    // In each group the negotiated-class label is prefixed with the Protocol value
                    // and a space.
                    var _protocol = testBrief.switchPoETest.GetTesterInfomation("Protocol");
                    AddDataToTable(tbl, _protocol + " " + Txt.ARROYO_SWNEGOTIATEDCLASS, true, 1);
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("SWClassIdSingle"), false, 3);
                    AddDataToTable(tbl, _protocol + " " + Txt.ARROYO_SWNEGOTIATEDCLASS, false, 4);
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualA"), false, 6);
                    AddDataToTable(tbl, _protocol + " " + Txt.ARROYO_SWNEGOTIATEDCLASS, false, 7);
                    AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualB"), false, 9);

                    // The switch-side detail rows reuse the same four labels, with Sw-named keys
                    // for values and units.
                    var _switchSingle = new string[] { "SWStatusSingle", "watsAtPdSw", "voltsminimumSw", "voltsUnderLoadSw" };
                    var _switchDualA = new string[] { "SWStatusDualA", "watsAtPdSwDualA", "voltsminimumSwDualA", "voltsUnderLoadSwDualA" };
                    var _switchDualB = new string[] { "SWStatusDualB", "watsAtPdSwDualB", "voltsminimumSwDualB", "voltsUnderLoadSwDualB" };
                    var _swUnitSingle = new string[] { string.Empty, "watsAtUnitSw", "voltsminimumUnitSw", "voltsUnderLoadUnitSw" };
                    var _swUnitDualA = new string[] { string.Empty, "watsAtUnitSwDualA", "voltsminimumUnitSwDualA", "voltsUnderLoadUnitSwDualA" };
                    var _swUnitDualB = new string[] { string.Empty, "watsAtUnitSwDualB", "voltsminimumUnitSwDualB", "voltsUnderLoadUnitSwDualB" };
                    for (int i = 0; i <= 3; i++)
                    {
                        AddPoeDetails(tbl, testBrief, _definedSingle[i], _switchSingle[i], _switchDualA[i], _switchDualB[i], _swUnitSingle[i], _swUnitDualA[i], _swUnitDualB[i]);
                    }
                }
                return FinishTopHorzStrip(true);

            }
        }
        /// <summary>
        /// Writes one detail row. The label, indented by two spaces, goes in columns 1, 4 and 7,
        /// and the value plus its short unit goes in columns 3, 6 and 9. The unit text is the
        /// GetShortUnit form of the value stored under the unit key, appended with no space.
        /// Returns the same table it was given.
        /// </summary>
        private ReportTable AddPoeDetails(ReportTable tbl, TestBrief testBrief, string label, string single, string dualA, string dualB, string unitSingle, string unitDualA, string unitDualB)
        {
            AddDataToTable(tbl, "".PadLeft(2) + label, true, 1);
            AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation(single) + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation(unitSingle)), false, 3);
            AddDataToTable(tbl, "".PadLeft(2) + label, false, 4);
            AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation(dualA) + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation(unitDualA)), false, 6);
            AddDataToTable(tbl, "".PadLeft(2) + label, false, 7);
            AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation(dualB) + TesterInterfaceBase.SwitchPoETest.GetShortUnit(testBrief.switchPoETest.GetTesterInfomation(unitDualB)), false, 9);
            return tbl;
        }
        #endregion
    }
}
