/*
 * Shows the ping and network results of one switch PoE test record in a dialog. On Load, Localize
 * sets the captions, then UpdateRecord takes the first TestBrief of the record. When that brief
 * carries a switchPoETest, it fills the ping target list and the network grid. Every value is read
 * by string key through GetTesterInfomation. Each ping list row holds a display name in its third
 * column. Selecting a row maps that name back to a set of keys, and UpdateRoundTripInfo redraws
 * the four round-trip rows and the received and size labels from those keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TesterInterfaceBase;
using TextLib;

namespace LinkWare.DetailDialogs
{
    public partial class SwitchPoeTestPingDetail : Form
    {
        /// <summary>
        /// Set only by the record constructor; with the parameterless constructor it stays null,
        /// UpdateRecord returns at once and the dialog shows only localized captions.
        /// </summary>
        private TestRecord m_testRecord = null;

        public SwitchPoeTestPingDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The record is only stored here; it is first read on Load, after InitializeComponent has
        /// built the controls it fills.
        /// </summary>
        public SwitchPoeTestPingDetail(TestRecord testRecord)
        {
            m_testRecord = testRecord;

            InitializeComponent();
        }

        /// <summary>
        /// Localize runs first so the texts that UpdateRecord writes into rows and labels replace
        /// the default captions rather than being overwritten by them.
        /// </summary>
        private void SwitchPoeTestSwitchDetail_Load(object sender, EventArgs e)
        {
           
            Localize();
            UpdateRecord();
        }

        /// <summary>
        /// Only brief index 0 is shown. The null-conditional chain means a record with no brief, or
        /// a brief without switchPoETest, leaves the dialog empty instead of throwing.
        /// </summary>
        private void UpdateRecord()
        {
            if (m_testRecord == null) return;

            ResultBrief resultBrief = m_testRecord?.GetBrief();
            TestBrief testBrief = resultBrief?[0];

            if (testBrief?.switchPoETest != null)
            {
                // Assigned on the shared switchPoETest before either update call, so every read in
                // both methods happens with the user's number format set.
                testBrief.switchPoETest.NumberFormat = MySettings.NumberFormat;
                UpdatePingInfo(testBrief);
                UpdateNetworkInfo(testBrief);
            }
        }

        /// <summary>
        /// Builds the grid as section header rows followed by child rows indented with two spaces:
        /// an IPv4 block when "netwokIpv4MyIP" is non-empty, then an IPv6 block when "ipv6NetCount"
        /// is a positive number. With neither, the grid stays empty.
        /// </summary>
        private void UpdateNetworkInfo(TestBrief testBrief)
        {
            string ipv4 = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4MyIP");

            if (!string.IsNullOrEmpty(ipv4))
            {
                dataGridViewNetwork.Rows.Add(TextLib.Txt.ARROYO_IPV4_NETWORK);
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_MY_IP, ipv4 != string.Empty ? ipv4 : "-");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_SUBNET_MASK, testBrief.switchPoETest.GetTesterInfomation("netwokIpv4SubNetMask"));

                string dhcpIp = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4DhcpIp");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_DHCP_SERVER, !string.IsNullOrEmpty(dhcpIp) ? dhcpIp : "-");

                string offerTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4OfferTime");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_OFFER_TIME + TextLib.Txt.MS, !string.IsNullOrEmpty(offerTime) ? offerTime : "-");

                string ackTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4AckTime");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_ACK_TIME + TextLib.Txt.MS, !string.IsNullOrEmpty(ackTime) ? ackTime : "-");

                string leaseTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4LeaseTime");
                // Lease time is passed to SwitchPoETest.TimeUnitsConverstion instead of using the
                // "-" fallback of the rows above, so an empty value is handled by that method.
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_LEASE_TIME, SwitchPoETest.TimeUnitsConverstion(leaseTime));

                // Blank row that separates the IPv4 block from a following IPv6 block.
                dataGridViewNetwork.Rows.Add(string.Empty);
            }

            string ipv6 = testBrief.switchPoETest.GetTesterInfomation("ipv6NetCount");

            if (!string.IsNullOrEmpty(ipv6))
            {
                // The key must hold an integer text here; Convert.ToInt32 throws on anything else,
                // unlike the TryParse calls used for the DNS counts.
                int count = Convert.ToInt32(ipv6);
                if (count > 0)
                {
                    dataGridViewNetwork.Rows.Add(TextLib.Txt.ARROYO_IPV6_NETWORK);

                    string ipv6_addr = string.Empty;

                    // All addresses are joined into one cell with newlines, e.g. a count of 2
                    // gives "addr0\naddr1". The grid's wrap mode and AllCells row sizing let each
                    // address show on its own line.
                    for (int i = 0; i < count; i++)
                    {
                        if (i == 0)
                        {
                            ipv6_addr = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6MyIP" + i);
                        }
                        else
                        {
                            ipv6_addr = ipv6_addr + "\n" + testBrief.switchPoETest.GetTesterInfomation("netwokIpv6MyIP" + i);
                        }
                    }
                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_MY_IP, ipv6_addr);
                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_DHCP_SERVER, testBrief.switchPoETest.GetTesterInfomation("netwokIpv6_DhcpIp"));

                    string offerTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6OfferTime");
                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_OFFER_TIME + TextLib.Txt.MS, !string.IsNullOrEmpty(offerTime) ? offerTime : "-");

                    string ackTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6AckTime");
                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_ACK_TIME + TextLib.Txt.MS, !string.IsNullOrEmpty(ackTime) ? ackTime : "-");

                    string leaseTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6LeaseTime");
                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_LEASE_TIME, SwitchPoETest.TimeUnitsConverstion(leaseTime));
                }
            }
        }

        /// <summary>
        /// Fills lvPinginfo in a fixed order: device, IPv4 gateway, IPv6 gateway, each IPv4 DNS
        /// server, then each IPv6 DNS server. lvIndex is the index of the row being added and must
        /// grow by one after every LoadPingInfo call, because LoadPingInfo writes subitems by that
        /// index.
        /// </summary>
        private void UpdatePingInfo(TestBrief testBrief)
        {
            int lvIndex = 0;

            bool isSelectedValueTrue = false;
            // A missing or unparsable "PingTest" value leaves the flag false, so both group panels
            // are disabled and no rows are added.
            bool.TryParse(testBrief.switchPoETest.GetTesterInfomation("PingTest"), out isSelectedValueTrue);

            if (!isSelectedValueTrue)
            {
                gpPing.Enabled = false;
                gpNetwork.Enabled = false;
                return;
            }
            else
            {
                gpPing.Visible = true;
                gpNetwork.Visible = true;
            }

            string unitIpAddress = testBrief.switchPoETest.GetTesterInfomation("deviceIp");
            if (!string.IsNullOrEmpty(unitIpAddress))
            {
                LoadPingInfo(testBrief, unitIpAddress, lvIndex, "deviceFirstError", "TargetNoofResponse", TextLib.Txt.ARROYO_DEVICE);
                lvIndex++;
                // Row 0 is marked selected after each of the first three blocks; the later
                // assignments keep that same first row selected.
                lvPinginfo.Items[0].Selected = true;
            }

            string ipv4GateWay = testBrief.switchPoETest.GetTesterInfomation("gatewayIpv4");
            if (!string.IsNullOrEmpty(ipv4GateWay))
            {
                LoadPingInfo(testBrief, ipv4GateWay, lvIndex, "gatewayIpv4FirstError", "Gatewy_Ipv4_No_ofResponse", TextLib.Txt.ARROYO_IPV4_GATEWAY);
                lvIndex++;
                lvPinginfo.Items[0].Selected = true;
            }

            string ipv6GateWay = testBrief.switchPoETest.GetTesterInfomation("gatewayIpv6");
            if (!string.IsNullOrEmpty(ipv6GateWay))
            {
                LoadPingInfo(testBrief, ipv6GateWay, lvIndex, "gatewayIpv6FirstError", "Gateway_Ipv6_No_ofResponse", TextLib.Txt.ARROYO_IPV6_GATEWAY);
                lvIndex++;
                lvPinginfo.Items[0].Selected = true;
            }

            int ipv4DnsCount;
            // A missing or non-numeric count parses to 0 and skips the loop. Names get a 1-based
            // suffix, e.g. the server under "ipv4DdnsIp0" is named ARROYO_IPV4_DNS + "1";
            // SelectedPingInfo turns that digit back into key index 0.
            int.TryParse(testBrief.switchPoETest.GetTesterInfomation("dnsCount"), out ipv4DnsCount);
            for (int dnscount = 0; dnscount < ipv4DnsCount; dnscount++)
            {
                string ipv4DnsAddr = testBrief.switchPoETest.GetTesterInfomation("ipv4DdnsIp" + dnscount);

                LoadPingInfo(testBrief, ipv4DnsAddr, lvIndex, "dnsIpv4FirstError" + dnscount, "ipv4DnsNoofResponse" + dnscount, TextLib.Txt.ARROYO_IPV4_DNS + (dnscount + 1).ToString());
                lvIndex++;
            }

            int ipv6DnsCount;
            int.TryParse(testBrief.switchPoETest.GetTesterInfomation("ipv6DnsCount"), out ipv6DnsCount);
            for (int dnscount = 0; dnscount < ipv6DnsCount; dnscount++)
            {
                string ipv6DnsAddr = testBrief.switchPoETest.GetTesterInfomation("ipv6DnsIp" + dnscount);

                LoadPingInfo(testBrief, ipv6DnsAddr, lvIndex, "dnsIpv6FirstError" + dnscount, "ipv6DnsNoofResponse" + dnscount, TextLib.Txt.ARROYO_IPV6_DNS + (dnscount + 1).ToString());
                lvIndex++;
            }
            // The first round-trip view follows the same priority as the list: device, else IPv4
            // gateway, else IPv6 gateway. If only DNS rows exist, no round-trip rows appear until
            // a row is selected. In each key array, indexes 0 to 3 are the four RTT keys and index
            // 4 is the response count key, the layout UpdateRoundTripInfo reads.
            if (!string.IsNullOrEmpty(unitIpAddress))
            {
                string[] PoeSingleStatus = new string[] { "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour", "TargetNoofResponse" };
                UpdateRoundTripInfo(testBrief, PoeSingleStatus);
            }
            else if (!string.IsNullOrEmpty(ipv4GateWay))
            {
                string[] PoeSingleStatus = new string[] { "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four", "Gatewy_Ipv4_No_ofResponse" };
                UpdateRoundTripInfo(testBrief, PoeSingleStatus);
            }
            else if (!string.IsNullOrEmpty(ipv6GateWay))
            {
                string[] PoeSingleStatus = new string[] { "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four", "Gateway_Ipv6_No_ofResponse" };
                UpdateRoundTripInfo(testBrief, PoeSingleStatus);
            }
        }

        /// <summary>
        /// Replaces the designer captions with TextLib strings. lblRecieved and lblSizeValue get
        /// placeholder text here, which UpdateRoundTripInfo replaces when it runs.
        /// </summary>
        private void Localize()
        {
            gpPing.Text = TextLib.Txt.PING_TESTS;

            hdrAddr.Text = TextLib.Txt.IP_ADDR;
            hdrStatus.Text = TextLib.Txt.STATUS;
            hdrName.Text = TextLib.Txt.IP_NAME;
            lblRTT.Text = TextLib.Txt.RTT + " (ms)";

            columnHeader1.Text = TextLib.Txt.IP_ADDR;
            columnHeader2.Text = TextLib.Txt.ARROYO_STATUS;
            columnHeader3.Text = TextLib.Txt.PING_LIST;

            lblRecieved.Text = TextLib.Txt.ARROYO_RECEIVED;

            columnPing.Text = TextLib.Txt.PING_TESTS;
            columnTime.Text = TextLib.Txt.RTT;

            gpPing.Text = TextLib.Txt.PING_TESTS;
            gpNetwork.Text = TextLib.Txt.NETTEST;

            lblSizeValue.Text = "0.0";

            this.colNetworkItems.HeaderText = TextLib.Txt.ARROYO_ITEMS;
            this.colNetworkSettings.HeaderText = TextLib.Txt.VALUE;
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", so the lowercase compare returns TextLib YES for
        /// true and "-" for false.
        /// </summary>
        public string ShowStatusSymbol(bool status)
        {
            if (!string.IsNullOrEmpty(status.ToString()))
            {
                if (status.ToString().ToLower() == "true")
                {
                    return TextLib.Txt.YES;
                }
                else if (status.ToString().ToLower() == "false")
                {
                    return "-";
                }
            }

            return string.Empty;
        }

        #region Ping

        /// <summary>
        /// Adds a row for ipAddress and then appends status and name subitems to row lvitemcount,
        /// which must be the index of the row just added. An empty first-error value means no
        /// error: it shows "-" when the response count is 0 and GOOD otherwise, both in the pass
        /// color. Error codes listed in the switch get localized text, any other code gets generic
        /// ERROR, and both use the fail color.
        /// </summary>
        private void LoadPingInfo(TestBrief testBrief, string ipAddress, int lvitemcount, string firstErrorPath, string pingCountPath, string pingName)
        {
            lvPinginfo.Items.Add(ipAddress);

            string pingResult;
            Color color;
            int count = 0;
            string _strcount = testBrief.switchPoETest.GetTesterInfomation(pingCountPath);

            if (!string.IsNullOrEmpty(_strcount))
            {
                // An empty count is treated as zero; a non-empty value must be an integer text,
                // since int.Parse throws on anything else.
                count = int.Parse(_strcount);
            }

            // Lowercased so the switch compares error codes regardless of their case.
            string tempResult = testBrief.switchPoETest.GetTesterInfomation(firstErrorPath).ToLower();

            switch (tempResult)
            {
                case "":
                    if (count == 0)
                    {
                        pingResult = "-";
                        color = (StatusColor.RedBlueBlack(ResultStatus.Pass));
                    }
                    else
                    {
                        pingResult = TextLib.Txt.GOOD;
                        color = (StatusColor.RedBlueBlack(ResultStatus.Pass));
                    }

                    break;
                case "destinationprohibited":
                case "destinationunknown":
                case "destinationunreachable":
                case "invalidinterface":
                case "invalidipaddress":
                case "redirect":
                case "requestfailed":
                case "requesttimedout":
                case "redirectreceived":
                case "dhcpunavailable":
                    pingResult = SwitchPoETest.GetLocalizedPingResult(tempResult);
                    color = (StatusColor.RedBlueBlack(ResultStatus.Fail));
                    break;
                default:
                    pingResult = TextLib.Txt.ERROR;
                    color = (StatusColor.RedBlueBlack(ResultStatus.Fail));
                    break;
            }

            lvPinginfo.Items[lvitemcount].SubItems.Add(pingResult);
            lvPinginfo.Items[lvitemcount].ForeColor = color;
            // The name must stay in subitem 2: the selection handler reads SubItems[2] to choose
            // the round-trip keys, so the column order address, status, name is relied on.
            lvPinginfo.Items[lvitemcount].SubItems.Add(pingName);
        }

        /// <summary>
        /// When nothing is selected, the name is empty and SelectedPingInfo does nothing, so the
        /// previous round-trip rows stay on screen.
        /// </summary>
        private void lvPinginfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            string subItemName = lvPinginfo.SelectedItems.Count > 0 ? lvPinginfo.SelectedItems[0].SubItems[2].Text : string.Empty;

            SelectedPingInfo(subItemName);
        }

        /// <summary>
        /// Always redraws exactly four rows. If the response count at key index 4 is zero or not a
        /// number, every row shows "-" and the labels read 0 of 0. Otherwise each RTT value is
        /// lowercased, localized, colored and counted: pingCount counts returned pings and
        /// pingSentCount counts sent ones. For example, four sent pings of which three returned
        /// give RECV formatted with 3 and 4.
        /// </summary>
        private void UpdateRoundTripInfo(TestBrief testBrief, string[] PoeSingleStatus)
        {
            int pingCount = 0;
            int pingSentCount = 0;

            lvRTT.Items.Clear();
            ListViewItem lvItem;

            int count;
            int.TryParse(testBrief.switchPoETest.GetTesterInfomation(PoeSingleStatus[4]).ToLower(), out count);
            if (count > 0)
            {
                lvItem = lvRTT.Items.Add(1.ToString());

                string firstitem = testBrief.switchPoETest.GetTesterInfomation(PoeSingleStatus[0]).ToLower();

                lvItem.SubItems.Add(SwitchPoETest.GetLocalizedPingResult(firstitem));
                SetRoundTripForeColor(lvItem, firstitem);

                if (SwitchPoETest.IsPingReturned(firstitem)) pingCount++;
                if (SwitchPoETest.IsPingSent(firstitem)) pingSentCount++;

                lvItem = lvRTT.Items.Add(2.ToString());

                string seconditem = testBrief.switchPoETest.GetTesterInfomation(PoeSingleStatus[1]).ToLower();

                lvItem.SubItems.Add(SwitchPoETest.GetLocalizedPingResult(seconditem));
                SetRoundTripForeColor(lvItem, seconditem);

                if (SwitchPoETest.IsPingReturned(seconditem)) pingCount++;
                if (SwitchPoETest.IsPingSent(seconditem)) pingSentCount++;

                lvItem = lvRTT.Items.Add(3.ToString());

                string thirditem = testBrief.switchPoETest.GetTesterInfomation(PoeSingleStatus[2]).ToLower();

                lvItem.SubItems.Add(SwitchPoETest.GetLocalizedPingResult(thirditem));
                SetRoundTripForeColor(lvItem, thirditem);

                if (SwitchPoETest.IsPingReturned(thirditem)) pingCount++;
                if (SwitchPoETest.IsPingSent(thirditem)) pingSentCount++;

                lvItem = lvRTT.Items.Add(4.ToString());

                string fourithem = testBrief.switchPoETest.GetTesterInfomation(PoeSingleStatus[3]).ToLower();

                lvItem.SubItems.Add(SwitchPoETest.GetLocalizedPingResult(fourithem));
                SetRoundTripForeColor(lvItem, fourithem);

                if (SwitchPoETest.IsPingReturned(fourithem)) pingCount++;
                if (SwitchPoETest.IsPingSent(fourithem)) pingSentCount++;
            }
            else
            {
                for (int pingitem = 0; pingitem < 4; pingitem++)
                {
                    lvItem = lvRTT.Items.Add((pingitem + 1).ToString());
                    lvItem.SubItems.Add("-");
                }
            }

            // The packet size is shown only when at least one ping counts as sent; otherwise the
            // size reads "-".
            if (pingSentCount == 0)
            {
                lblRecieved.Text = string.Format(TextLib.Txt.RECV, "0", "0");
                lblSizeValue.Text = "- " + TextLib.Txt.BYTES2;
            }
            else
            {
                lblRecieved.Text = string.Format(TextLib.Txt.RECV, pingCount, pingSentCount);
                lblSizeValue.Text = testBrief.switchPoETest.GetTesterInfomation("packetSize") + " " + TextLib.Txt.BYTES2;
            }
        }

        /// <summary>
        /// Any value that IsPingReturned rejects, including an empty one, gets the fail color.
        /// </summary>
        private void SetRoundTripForeColor(ListViewItem lvItem, string pingResult)
        {
            if (SwitchPoETest.IsPingReturned(pingResult))
            {
                lvItem.ForeColor = StatusColor.RedBlueBlack(ResultStatus.Pass);
            }
            else
            {
                lvItem.ForeColor = StatusColor.RedBlueBlack(ResultStatus.Fail);
            }
        }

        /// <summary>
        /// Reads the brief again from m_testRecord on every selection. A null record gives a null
        /// testBrief, which is passed on unchanged.
        /// </summary>
        private void SelectedPingInfo(string indexText)
        {
            ResultBrief resultBrief = m_testRecord?.GetBrief();
            TestBrief testBrief = resultBrief?[0];


            string[] PoeSingleStatus = new string[] { "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour", "TargetNoofResponse" };
            string[] PoeIpv4GatewySingleStatus = new string[] { "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four", "Gatewy_Ipv4_No_ofResponse" };
            string[] PoeIpv6GatewySingleStatus = new string[] { "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four", "Gateway_Ipv6_No_ofResponse" };

            if (!string.IsNullOrEmpty(indexText))
            {
                // DNS names end with the one-digit suffix added in UpdatePingInfo. The text
                // without its last character is compared with the DNS prefix, and that last digit
                // minus one is the key index. For example, a name ending in "2" gives index 1 and
                // keys "rttIpv4DnsFirst1" through "ipv4DnsNoofResponse1". Only one character is
                // read as the index.
                if (indexText.Substring(0, indexText.Length - 1).Equals(TextLib.Txt.ARROYO_IPV4_DNS))
                {
                    int selectedIndex = int.Parse(indexText.Substring(indexText.Length - 1, 1)) - 1;
                    string[] PoePingStatus = new string[] { "rttIpv4DnsFirst" + selectedIndex, "rttIpv4DnsSecond" + selectedIndex, "rttIpv4DnsThird" + selectedIndex, "rttIpv4DnsFour" + selectedIndex, "ipv4DnsNoofResponse" + selectedIndex };
                    UpdateRoundTripInfo(testBrief, PoePingStatus);
                }
                else if (indexText.Substring(0, indexText.Length - 1).Equals(TextLib.Txt.ARROYO_IPV6_DNS))
                {
                    int selectedIndex = int.Parse(indexText.Substring(indexText.Length - 1, 1)) - 1;
                    string[] PoePingStatus = new string[] { "rttIpv6DnsFirst" + selectedIndex, "rttIpv6DnsSecond" + selectedIndex, "rttIpv6DnsThird" + selectedIndex, "rttIpv6DnsFour" + selectedIndex, "ipv6DnsNoofResponse" + selectedIndex };
                    UpdateRoundTripInfo(testBrief, PoePingStatus);
                }
                else if (indexText.Equals(TextLib.Txt.ARROYO_IPV4_GATEWAY))
                {
                    UpdateRoundTripInfo(testBrief, PoeIpv4GatewySingleStatus);
                }
                else if (indexText.Equals(TextLib.Txt.ARROYO_IPV6_GATEWAY))
                {
                    UpdateRoundTripInfo(testBrief, PoeIpv6GatewySingleStatus);
                }
                else
                {
                    // Any other name, including the device name, uses the device keys.
                    UpdateRoundTripInfo(testBrief, PoeSingleStatus);
                }
            }
        }
        #endregion Ping
    }
}
