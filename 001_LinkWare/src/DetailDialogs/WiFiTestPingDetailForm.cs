/*
 * Shows the ping and network results of a Wi-Fi connect test held in a TestRecord, reading every
 * value from the first TestBrief's wifiConnectTest by string key through GetTesterInfomation. When
 * the form loads, UpdateRecord fills lvPinginfo with one row per pinged address (device, IPv4
 * gateway, IPv6 gateway, then each DNS server) and fills dataGridViewNetwork with IPv4 and IPv6
 * address settings. Localize then sets the header text. Selecting a row in lvPinginfo maps that
 * row's name column back to a set of five keys, and lvRTT is refilled with four ping results plus
 * a received/sent summary and the packet size.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare.DetailDialogs
{
    /// <summary>
    /// Dialog whose content is built once from m_testRecord during Load; the lists are not
    /// refreshed if the record changes afterwards.
    /// </summary>
    public class WiFiTestPingDetailForm : Form
    {
        /// <summary>
        /// Source of every displayed value; stays null when the parameterless constructor is used,
        /// in which case the form shows its empty layout.
        /// </summary>
        private TestRecord m_testRecord;
        private IContainer components;
        private ListView lvPing;
        private ColumnHeader hdrAddr;
        private ColumnHeader hdrStatus;
        private ColumnHeader hdrName;
        /// <summary>
        /// One row per pinged address with address, status and name; the name in column 2 is the
        /// only link SelectedPingInfo has back to the keys of that address.
        /// </summary>
        private ListView lvPinginfo;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label lblwifireceived;
        /// <summary>
        /// Always holds four rows, one per ping attempt, for whichever address was last chosen.
        /// </summary>
        private ListView lvRTT;
        private ColumnHeader columnPing;
        private ColumnHeader columnTime;
        private GroupPanel gpPing;
        private PanelEx panelEx1;
        private Label lblSizeValue;
        private GroupPanel gpNetwork;
        private Panel panelPingBytes;
        private Label lblRTT;
        private DataGridView dataGridViewNetwork;
        private DataGridViewTextBoxColumn colNetworkItems;
        private DataGridViewTextBoxColumn colNetworkSettings;


        /// <summary>
        /// Leaves m_testRecord null, so UpdateRecord returns at once and no rows are ever added.
        /// </summary>
        public WiFiTestPingDetailForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The record is stored here and only read in the Load handler, so it is in place before
        /// any data is read.
        /// </summary>
        public WiFiTestPingDetailForm(TestRecord testRecord)
        {
            this.m_testRecord = testRecord;
            this.InitializeComponent();
        }

        /// <summary>
        /// Rows are filled before Localize runs; Localize changes only header and caption text, so
        /// it leaves the filled rows untouched.
        /// </summary>
        private void WifiTestPingDetail_Load(object sender, EventArgs e)
        {
            UpdateRecord();
            Localize();
        }

        /// <summary>
        /// Reads only brief[0]. It stops silently when the record, the brief or its wifiConnectTest
        /// is missing, or when the pingTestEnabled value is not "true" in any letter case
        /// (bool.TryParse yields false for missing or other text).
        /// </summary>
        private void UpdateRecord()
        {
            if (this.m_testRecord == null)
            {
                return;
            }

            ResultBrief brief = this.m_testRecord != null ? this.m_testRecord.GetBrief() : null;
            TestBrief brief2 = (brief != null) ? brief[0] : null;
            if (brief2 == null || brief2.wifiConnectTest == null)
            {
                return;
            }
            // Set before any value is read from the test, so that values formatted by it follow
            // the user's number format setting.
            brief2.wifiConnectTest.NumberFormat = MySettings.NumberFormat;

            bool pingTestEnabled;
            bool.TryParse(brief2.wifiConnectTest.GetTesterInfomation("pingTestEnabled"), out pingTestEnabled);

            if (brief2.wifiConnectTest != null && pingTestEnabled)
            {
                UpdateWifiPingInfo(brief2);
                UpdateWifiNetworkInfo(brief2);
            }
        }

        /// <summary>
        /// Builds lvPinginfo in a fixed order: device, IPv4 gateway, IPv6 gateway, IPv4 DNS
        /// servers, then IPv6 DNS servers. lvItemCount must equal the index of the row
        /// LoadWifiPingInfo is about to add, which holds because the list starts empty and the
        /// counter is raised after every add.
        /// </summary>
        private void UpdateWifiPingInfo(TestBrief testBrief)
        {
            int lvItemCount = 0;

            bool pingTestEnabled;
            bool.TryParse(testBrief.wifiConnectTest.GetTesterInfomation("pingTestEnabled"), out pingTestEnabled);

            if (!pingTestEnabled)
            {
                gpPing.Enabled = false;
                gpNetwork.Enabled = false;
                return;
            }

            gpPing.Visible = true;
            gpNetwork.Visible = true;

            string targetIp = testBrief.wifiConnectTest.GetTesterInfomation("deviceIp");

            if (!string.IsNullOrEmpty(targetIp))
            {
                LoadWifiPingInfo(testBrief, targetIp, lvItemCount, "deviceFirstError", "TargetNoofResponse", Txt.ARROYO_DEVICE);

                ++lvItemCount;

                // Selecting row 0 lets lvPinginfo_SelectedIndexChanged fill lvRTT. The gateway
                // blocks repeat this so that row 0 is still selected when there is no device
                // address.
                lvPinginfo.Items[0].Selected = true;
            }

            string ipv4Gateway = testBrief.wifiConnectTest.GetTesterInfomation("gatewayIpv4");

            if (!string.IsNullOrEmpty(ipv4Gateway))
            {
                LoadWifiPingInfo(testBrief, ipv4Gateway, lvItemCount, "gatewayIpv4FirstError", "Gatewy_Ipv4_No_ofResponse", Txt.ARROYO_IPV4_GATEWAY);

                ++lvItemCount;

                lvPinginfo.Items[0].Selected = true;
            }

            string ipv6Gateway = testBrief.wifiConnectTest.GetTesterInfomation("gatewayIpv6");

            if (!string.IsNullOrEmpty(ipv6Gateway))
            {
                LoadWifiPingInfo(testBrief, ipv6Gateway, lvItemCount, "gatewayIpv6FirstError", "Gateway_Ipv6_No_ofResponse", Txt.ARROYO_IPV6_GATEWAY);

                ++lvItemCount;

                lvPinginfo.Items[0].Selected = true;
            }

            int ipv4DnsCount; 

            // A missing or non-numeric count leaves 0, so no DNS rows are added.
            int.TryParse(testBrief.wifiConnectTest.GetTesterInfomation("dnsCount"), out ipv4DnsCount);

            for (int i = 0; i < ipv4DnsCount; i++)
            {
                string ipv4Dns = testBrief.wifiConnectTest.GetTesterInfomation("ipv4DdnsIp" + i);

                // Names are numbered from 1 while keys are numbered from 0. For example, i = 0
                // gives keys "dnsIpv4FirstError0" and "ipv4DnsNoofResponse0" and the name
                // ARROYO_IPV4_DNS + "1". SelectedPingInfo takes the last character back and
                // subtracts 1 to recover the 0.
                LoadWifiPingInfo(testBrief, ipv4Dns, lvItemCount, "dnsIpv4FirstError" + i, "ipv4DnsNoofResponse" + i, Txt.ARROYO_IPV4_DNS + (i+1));

                ++lvItemCount;
            }

            int ipv6DnsCount; 

            int.TryParse(testBrief.wifiConnectTest.GetTesterInfomation("ipv6DnsCount"), out ipv6DnsCount);

            for (int j = 0; j < ipv6DnsCount; j++)
            {
                string ipv6Dns = testBrief.wifiConnectTest.GetTesterInfomation("ipv6DnsIp" + j);

                LoadWifiPingInfo(testBrief, ipv6Dns, lvItemCount, "dnsIpv6FirstError" + j, "ipv6DnsNoofResponse" + j, Txt.ARROYO_IPV6_DNS + (j + 1));

                ++lvItemCount;
            }




            // Fills lvRTT for the first address present, in the order device, IPv4 gateway, IPv6
            // gateway. When only DNS servers exist, lvRTT is filled only through row selection. In
            // each key array, indexes 0 to 3 are the four ping results and index 4 is the response
            // count.
            if(targetIp != null && targetIp != "")
            {
                string[] PoeSingleStatus = new string[] { "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour", "TargetNoofResponse" };

                UpdatewifiRoundTripInfo(testBrief, PoeSingleStatus);
            }

            else if(ipv4Gateway != null && ipv4Gateway != "")
            {
                string[] PoeSingleStatus = new string[] { "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four", "Gatewy_Ipv4_No_ofResponse" };

                UpdatewifiRoundTripInfo(testBrief, PoeSingleStatus);
            }

            else if (ipv6Gateway != null && ipv6Gateway != "")
            {
                string[] PoeSingleStatus = new string[] { "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four", "Gateway_Ipv6_No_ofResponse" };

                UpdatewifiRoundTripInfo(testBrief, PoeSingleStatus);
            }
        }

        /// <summary>
        /// Clears lvRTT and rebuilds its four rows from the keys in PoeSingleStatus. received and
        /// sent are counted only when the response count is positive, so the placeholder path
        /// always ends in the sent == 0 branch. For example, if IsPingReturned is true for three
        /// results and IsPingSent is true for all four, the label shows 3 of 4.
        /// </summary>
        private void UpdatewifiRoundTripInfo(TestBrief testBrief, string[] PoeSingleStatus)
        {
            int received = 0;
            int sent = 0;

            lvRTT.Items.Clear();

            int pingCount;
            // A missing or non-numeric count leaves pingCount at 0, which gives four "-" rows and
            // a 0/0 summary.
            int.TryParse(testBrief.wifiConnectTest.GetTesterInfomation(PoeSingleStatus[4]).ToLower(), out pingCount);

            if (pingCount <= 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    ListViewItem lvItem = lvRTT.Items.Add((i + 1).ToString());
                    lvItem.SubItems.Add("-");
                }
            }
            else
            {
                ListViewItem lvItem = lvRTT.Items.Add("1");

                string fPingResult = testBrief.wifiConnectTest.GetTesterInfomation(PoeSingleStatus[0]).ToLower();
                lvItem.SubItems.Add(WifiConnectTest.GetLocalizedPingResult(fPingResult));

                SetRoundTripForeColorForWifi(lvItem, fPingResult);

                if (WifiConnectTest.IsPingReturned(fPingResult))
                {
                    ++received;
                }

                if (WifiConnectTest.IsPingSent(fPingResult))
                {
                    ++sent;
                }

                lvItem = lvRTT.Items.Add("2");

                string sPingResult = testBrief.wifiConnectTest.GetTesterInfomation(PoeSingleStatus[1]).ToLower();
                lvItem.SubItems.Add(WifiConnectTest.GetLocalizedPingResult(sPingResult));

                SetRoundTripForeColorForWifi(lvItem, sPingResult);

                if (WifiConnectTest.IsPingReturned(sPingResult))
                {
                    ++received;
                }

                if (WifiConnectTest.IsPingSent(sPingResult))
                {
                    ++sent;
                }

                lvItem = lvRTT.Items.Add("3");

                string tPingResult = testBrief.wifiConnectTest.GetTesterInfomation(PoeSingleStatus[2]).ToLower();
                lvItem.SubItems.Add(WifiConnectTest.GetLocalizedPingResult(tPingResult));

                SetRoundTripForeColorForWifi(lvItem, tPingResult);

                if (WifiConnectTest.IsPingReturned(tPingResult))
                {
                    ++received;
                }

                if (WifiConnectTest.IsPingSent(tPingResult))
                {
                    ++sent;
                }

                lvItem = lvRTT.Items.Add("4");

                string fourPingResult = testBrief.wifiConnectTest.GetTesterInfomation(PoeSingleStatus[3]).ToLower();
                lvItem.SubItems.Add(WifiConnectTest.GetLocalizedPingResult(fourPingResult));

                SetRoundTripForeColorForWifi(lvItem, fourPingResult);

                if (WifiConnectTest.IsPingReturned(fourPingResult))
                {
                    ++received;
                }

                if (WifiConnectTest.IsPingSent(fourPingResult))
                {
                    ++sent;
                }
            }

            // With nothing sent, the packet size is shown as "-" rather than the stored size.
            if (sent == 0)
            {
                lblwifireceived.Text = string.Format(Txt.RECV, "0", "0");
                lblSizeValue.Text = "- " + Txt.BYTES2;

                return;
            }

            lblwifireceived.Text = string.Format(Txt.RECV, received, sent);
            lblSizeValue.Text = testBrief.wifiConnectTest.GetTesterInfomation("packetSize") + " " + Txt.BYTES2;
        }

        /// <summary>
        /// Only a result that IsPingReturned accepts gets the pass color; every other result,
        /// including empty text, gets the fail color.
        /// </summary>
        private void SetRoundTripForeColorForWifi(ListViewItem lvItem, string pingResult)
        {
            if (WifiConnectTest.IsPingReturned(pingResult))
            {
                lvItem.ForeColor = StatusColor.RedBlueBlack(ResultStatus.Pass);
            }
            else
            {
                lvItem.ForeColor = StatusColor.RedBlueBlack(ResultStatus.Fail);
            }
        }

        /// <summary>
        /// Appends a row for ipAddress, then adds the status and name sub-items to the row at
        /// lvitemcount, which must be that same new row. int.Parse throws on a response count that
        /// is present but not numeric.
        /// </summary>
        private void LoadWifiPingInfo(TestBrief testBrief, String ipAddress, int lvitemcount, string firstErrorPath, string pingCountPath, string pingName)
        {
            lvPinginfo.Items.Add(ipAddress);

            string result;
            Color foreColor;

            int responseCount = 0;
            string ReponseCountString = testBrief.wifiConnectTest.GetTesterInfomation(pingCountPath);
            if(!string.IsNullOrEmpty(ReponseCountString))
            {
                responseCount = int.Parse(ReponseCountString);
            }
            
            string firstError = testBrief.wifiConnectTest.GetTesterInfomation(firstErrorPath).ToLower();
            // An empty firstError means no error was recorded. It shows "-" when there were no
            // responses and GOOD otherwise, both in the pass color. The listed known errors are
            // shown localized, and any other text shows Txt.ERROR; both of these use the fail
            // color.
            switch (firstError)
            {
                case "":
                    if (responseCount == 0)
                    {
                        result = "-";
                        foreColor = StatusColor.RedBlueBlack(ResultStatus.Pass);
                    }
                    else
                    {
                        result = Txt.GOOD;
                        foreColor = StatusColor.RedBlueBlack(ResultStatus.Pass);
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
                    result = WifiConnectTest.GetLocalizedPingResult(firstError);
                    foreColor = StatusColor.RedBlueBlack(ResultStatus.Fail);
                    break;

                default:
                    result = Txt.ERROR;
                    foreColor = StatusColor.RedBlueBlack(ResultStatus.Fail);
                    break;
            }

            lvPinginfo.Items[lvitemcount].SubItems.Add(result);
            lvPinginfo.Items[lvitemcount].ForeColor = foreColor;

            lvPinginfo.Items[lvitemcount].SubItems.Add(pingName);
        }

        /// <summary>
        /// Item rows are indented with two spaces, header rows fill only the first cell, and most
        /// missing values show "-". The IPv4 block is added only when this tester's own IPv4
        /// address is present, and it ends with an empty separator row.
        /// </summary>
        private void UpdateWifiNetworkInfo(TestBrief testBrief)
        {
            string myIPv4 = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4MyIP");
            if (!string.IsNullOrEmpty(myIPv4))
            {
                dataGridViewNetwork.Rows.Add(Txt.ARROYO_IPV4_NETWORK);
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_MY_IP, !string.IsNullOrEmpty(myIPv4) ? myIPv4 : "-");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_SUBNET_MASK, testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4SubNetMask"));

                string dhcpIpv4 = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4DhcpIp");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_DHCP_SERVER, !string.IsNullOrEmpty(dhcpIpv4) ? dhcpIpv4 : "-");

                string offerTime = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4OfferTime");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_OFFER_TIME + Txt.MS, !string.IsNullOrEmpty(offerTime) ? offerTime : "-");

                string ackTime = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4AckTime");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_ACK_TIME + Txt.MS, !string.IsNullOrEmpty(ackTime) ? ackTime : "-");

                string leaseTime = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv4LeaseTime");
                dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_LEASE_TIME, SwitchPoETest.TimeUnitsConverstion(leaseTime));

                dataGridViewNetwork.Rows.Add(string.Empty);
            }

            // Convert.ToInt32 throws on non-numeric text, while a missing count skips the IPv6
            // block entirely.
            string IPv6NetCount = testBrief.wifiConnectTest.GetTesterInfomation("ipv6NetCount");

            if(!string.IsNullOrEmpty(IPv6NetCount))
            {
                int IPv6NetCount1 = Convert.ToInt32(IPv6NetCount);

                if(IPv6NetCount1 > 0)
                {
                    dataGridViewNetwork.Rows.Add(Txt.ARROYO_IPV6_NETWORK);

                    string strIPv6MyIP = string.Empty;
                    // Joins all addresses into one cell separated by newlines, so a count of 2
                    // gives "first\nsecond". The grid's wrap mode and AllCells row sizing show
                    // them on separate lines.
                    for (int i = 0; i < IPv6NetCount1; i++)
                    {
                        if(i == 0)
                        {
                            strIPv6MyIP = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6MyIP" + i);
                        }
                        else
                        {
                            strIPv6MyIP = strIPv6MyIP + "\n" + testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6MyIP" + i);
                        }
                    }

                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_MY_IP, strIPv6MyIP);

                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_DHCP_SERVER, testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6_DhcpIp"));

                    string offerTime = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6OfferTime");
                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_OFFER_TIME + Txt.MS, !string.IsNullOrEmpty(offerTime) ? offerTime : "-");

                    string ackTime = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6AckTime");
                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_ACK_TIME + Txt.MS, !string.IsNullOrEmpty(ackTime) ? ackTime : "-");

                    string leaseTime = testBrief.wifiConnectTest.GetTesterInfomation("netwokIpv6LeaseTime");
                    dataGridViewNetwork.Rows.Add(string.Empty.PadLeft(2) + Txt.ARROYO_LEASE_TIME, SwitchPoETest.TimeUnitsConverstion(leaseTime));
                }
            }
        }

        /// <summary>
        /// Replaces the designer's fixed English captions with localized text from Txt; hdrAddr,
        /// hdrStatus and hdrName are the columns of lvPing.
        /// </summary>
        private void Localize()
        {
            gpPing.Text = Txt.PING_TESTS;
            hdrAddr.Text = Txt.IP_ADDR;
            hdrStatus.Text = Txt.STATUS;
            hdrName.Text = Txt.IP_NAME;
            lblRTT.Text = Txt.RTT + " (ms)";

            columnHeader1.Text = Txt.IP_ADDR;
            columnHeader2.Text = Txt.ARROYO_STATUS;
            columnHeader3.Text = Txt.PING_LIST;

            columnPing.Text = Txt.PING_TESTS;
            columnTime.Text = Txt.RTT;
            gpPing.Text = Txt.PING_TESTS;

            gpNetwork.Text = Txt.NETTEST;

            // DataGridviewのカラム名を変更
            colNetworkItems.HeaderText = Txt.ARROYO_ITEMS;
            colNetworkSettings.HeaderText = Txt.VALUE;
        }
        /// <summary>
        /// Passes the name column (SubItems[2]) of the selected row. When the selection is cleared,
        /// the empty string makes SelectedPingInfo do nothing, so lvRTT keeps its last content.
        /// </summary>
        private void lvPinginfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedPingInfo(lvPinginfo.SelectedItems.Count > 0 ? lvPinginfo.SelectedItems[0].SubItems[2].Text : string.Empty);
        }
        /// <summary>
        /// Maps a row name back to its key set. DNS names are tested first by dropping the last
        /// character and comparing the rest with the DNS prefix. Gateways must match exactly, and
        /// any other name falls back to the device keys. For example, ARROYO_IPV6_DNS + "2" gives
        /// index 1, so the keys become "rttIpv6DnsFirst1" through "rttIpv6DnsFour1" and
        /// "ipv6DnsNoofResponse1".
        /// </summary>
        private void SelectedPingInfo(string indexText)
        {
            ResultBrief brief = this.m_testRecord != null ? this.m_testRecord.GetBrief() : null;
            TestBrief testBrief = (brief != null) ? brief[0] : null;

            string[] PoeSingleStatus = new string[] { "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour", "TargetNoofResponse" };
            string[] PoeSingleStatusIpv4GetWay = new string[] { "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four", "Gatewy_Ipv4_No_ofResponse" };
            string[] PoeSingleStatusIpv6GetWay = new string[] { "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four", "Gateway_Ipv6_No_ofResponse" };

            if (!string.IsNullOrEmpty(indexText))
            {
                if (indexText.Substring(0, (indexText.Length - 1)).Equals(Txt.ARROYO_IPV4_DNS))
                {
                    // Only the single last character is read as the number, so this matches names
                    // built with counts 1 through 9.
                    int indexStart = int.Parse(indexText.Substring((indexText.Length - 1), 1)) - 1;
                    string[] PoeSingleStatus1 = new string[] { "rttIpv4DnsFirst" + indexStart, "rttIpv4DnsSecond" + indexStart, "rttIpv4DnsThird" + indexStart, "rttIpv4DnsFour" + indexStart, "ipv4DnsNoofResponse" + indexStart };
                    UpdatewifiRoundTripInfo(testBrief, PoeSingleStatus1);
                    return;
                }
                if (indexText.Substring(0, (indexText.Length - 1)).Equals(Txt.ARROYO_IPV6_DNS))
                {
                    int indexStart1 = int.Parse(indexText.Substring((indexText.Length - 1), 1)) - 1;
                    string[] PoeSingleStatus2 = new string[] { "rttIpv6DnsFirst" + indexStart1, "rttIpv6DnsSecond" + indexStart1, "rttIpv6DnsThird" + indexStart1, "rttIpv6DnsFour" + indexStart1, "ipv6DnsNoofResponse" + indexStart1 };
                    UpdatewifiRoundTripInfo(testBrief, PoeSingleStatus2);
                    return;
                }
                if (indexText.Equals(Txt.ARROYO_IPV4_GATEWAY))
                {
                    UpdatewifiRoundTripInfo(testBrief, PoeSingleStatusIpv4GetWay);
                    return;
                }
                if(indexText.Equals(Txt.ARROYO_IPV6_GATEWAY))
                {
                    UpdatewifiRoundTripInfo(testBrief, PoeSingleStatusIpv6GetWay);
                    return;
                }
                UpdatewifiRoundTripInfo(testBrief, PoeSingleStatus);
            }
        }

        /// <summary>
        /// Disposes the components container when it exists, then lets the base Form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the Load and lvPinginfo SelectedIndexChanged
        /// handlers that start all data filling. In gpPing, lblRTT, lvRTT, lblwifireceived and
        /// panelPingBytes are docked to the bottom, and lvPinginfo fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.lvPing = new ListView();
            this.hdrAddr = new ColumnHeader();
            this.hdrStatus = new ColumnHeader();
            this.hdrName = new ColumnHeader();
            this.lvPinginfo = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.lblwifireceived = new Label();
            this.lvRTT = new ListView();
            this.columnPing = new ColumnHeader();
            this.columnTime = new ColumnHeader();
            this.gpPing = new GroupPanel();
            this.lblRTT = new Label();
            this.panelPingBytes = new Panel();
            this.lblSizeValue = new Label();
            this.panelEx1 = new PanelEx();
            this.gpNetwork = new GroupPanel();
            this.dataGridViewNetwork = new DataGridView();
            this.colNetworkItems = new DataGridViewTextBoxColumn();
            this.colNetworkSettings = new DataGridViewTextBoxColumn();
            this.gpPing.SuspendLayout();
            this.panelPingBytes.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.gpNetwork.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewNetwork).BeginInit();
            this.SuspendLayout();
            // 
            // lvPing
            // 
            this.lvPing.Columns.AddRange(new ColumnHeader[] { this.hdrAddr, this.hdrStatus, this.hdrName });
            this.lvPing.FullRowSelect = true;
            this.lvPing.HideSelection = false;
            this.lvPing.Location = new Point(4, 23);
            this.lvPing.Margin = new Padding(4, 5, 4, 5);
            this.lvPing.MultiSelect = false;
            this.lvPing.Name = "lvPing";
            this.lvPing.ShowItemToolTips = true;
            this.lvPing.Size = new Size(454, 184);
            this.lvPing.TabIndex = 0;
            this.lvPing.UseCompatibleStateImageBehavior = false;
            this.lvPing.View = View.Details;
            // 
            // hdrAddr
            // 
            this.hdrAddr.Text = "addresss";
            this.hdrAddr.Width = 97;
            // 
            // hdrStatus
            // 
            this.hdrStatus.Text = "status";
            this.hdrStatus.Width = 67;
            // 
            // hdrName
            // 
            this.hdrName.Text = "name";
            this.hdrName.Width = 134;
            // 
            // lvPinginfo
            // 
            this.lvPinginfo.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.lvPinginfo.Dock = DockStyle.Fill;
            this.lvPinginfo.FullRowSelect = true;
            this.lvPinginfo.HideSelection = false;
            this.lvPinginfo.Location = new Point(7, 6);
            this.lvPinginfo.Margin = new Padding(4);
            this.lvPinginfo.MultiSelect = false;
            this.lvPinginfo.Name = "lvPinginfo";
            this.lvPinginfo.ShowItemToolTips = true;
            this.lvPinginfo.Size = new Size(488, 259);
            this.lvPinginfo.TabIndex = 38;
            this.lvPinginfo.UseCompatibleStateImageBehavior = false;
            this.lvPinginfo.View = View.Details;
            this.lvPinginfo.SelectedIndexChanged += new EventHandler(this.lvPinginfo_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "IP Address";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Status";
            this.columnHeader2.Width = 81;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "IP Name";
            this.columnHeader3.Width = 160;
            // 
            // lblwifireceived
            // 
            this.lblwifireceived.BackColor = Color.Transparent;
            this.lblwifireceived.Dock = DockStyle.Bottom;
            this.lblwifireceived.Location = new Point(7, 457);
            this.lblwifireceived.Margin = new Padding(4);
            this.lblwifireceived.Name = "lblwifireceived";
            this.lblwifireceived.Padding = new Padding(0, 5, 0, 0);
            this.lblwifireceived.Size = new Size(488, 40);
            this.lblwifireceived.TabIndex = 47;
            // 
            // lvRTT
            // 
            this.lvRTT.Columns.AddRange(new ColumnHeader[] { this.columnPing, this.columnTime });
            this.lvRTT.Dock = DockStyle.Bottom;
            this.lvRTT.FullRowSelect = true;
            this.lvRTT.HideSelection = false;
            this.lvRTT.Location = new Point(7, 292);
            this.lvRTT.Margin = new Padding(4);
            this.lvRTT.MultiSelect = false;
            this.lvRTT.Name = "lvRTT";
            this.lvRTT.ShowItemToolTips = true;
            this.lvRTT.Size = new Size(488, 165);
            this.lvRTT.TabIndex = 48;
            this.lvRTT.UseCompatibleStateImageBehavior = false;
            this.lvRTT.View = View.Details;
            // 
            // columnPing
            // 
            this.columnPing.Text = "Ping";
            this.columnPing.Width = 69;
            // 
            // columnTime
            // 
            this.columnTime.Text = "Time";
            this.columnTime.Width = 288;
            // 
            // gpPing
            // 
            this.gpPing.CanvasColor = SystemColors.Control;
            this.gpPing.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpPing.Controls.Add(this.lvPinginfo);
            this.gpPing.Controls.Add(this.lblRTT);
            this.gpPing.Controls.Add(this.lvRTT);
            this.gpPing.Controls.Add(this.lblwifireceived);
            this.gpPing.Controls.Add(this.panelPingBytes);
            this.gpPing.Location = new Point(11, 15);
            this.gpPing.Margin = new Padding(4);
            this.gpPing.Name = "gpPing";
            this.gpPing.Padding = new Padding(7, 6, 7, 6);
            this.gpPing.Size = new Size(508, 544);
            this.gpPing.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpPing.Style.BackColorGradientAngle = 90;
            this.gpPing.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpPing.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpPing.Style.BorderBottomWidth = 1;
            this.gpPing.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpPing.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpPing.Style.BorderLeftWidth = 1;
            this.gpPing.Style.BorderRight = eStyleBorderType.Solid;
            this.gpPing.Style.BorderRightWidth = 1;
            this.gpPing.Style.BorderTop = eStyleBorderType.Solid;
            this.gpPing.Style.BorderTopWidth = 1;
            this.gpPing.Style.Class = "";
            this.gpPing.Style.CornerDiameter = 4;
            this.gpPing.Style.CornerType = eCornerType.Rounded;
            this.gpPing.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpPing.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpPing.StyleMouseDown.Class = "";
            this.gpPing.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpPing.StyleMouseOver.Class = "";
            this.gpPing.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpPing.TabIndex = 1;
            this.gpPing.Text = "Ping Tests";
            // 
            // lblRTT
            // 
            this.lblRTT.AutoSize = true;
            this.lblRTT.BackColor = Color.Transparent;
            this.lblRTT.Dock = DockStyle.Bottom;
            this.lblRTT.Location = new Point(7, 265);
            this.lblRTT.Margin = new Padding(4, 0, 4, 0);
            this.lblRTT.Name = "lblRTT";
            this.lblRTT.Padding = new Padding(0, 6, 0, 4);
            this.lblRTT.Size = new Size(132, 27);
            this.lblRTT.TabIndex = 50;
            this.lblRTT.Text = "Round trip time(ms)";
            // 
            // panelPingBytes
            // 
            this.panelPingBytes.Controls.Add(this.lblSizeValue);
            this.panelPingBytes.Dock = DockStyle.Bottom;
            this.panelPingBytes.Location = new Point(7, 497);
            this.panelPingBytes.Name = "panelPingBytes";
            this.panelPingBytes.Size = new Size(488, 18);
            this.panelPingBytes.TabIndex = 49;
            // 
            // lblSizeValue
            // 
            this.lblSizeValue.BackColor = Color.Transparent;
            this.lblSizeValue.Dock = DockStyle.Fill;
            this.lblSizeValue.Location = new Point(0, 0);
            this.lblSizeValue.Name = "lblSizeValue";
            this.lblSizeValue.Size = new Size(488, 18);
            this.lblSizeValue.TabIndex = 40;
            this.lblSizeValue.Text = "0.0";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.gpPing);
            this.panelEx1.Controls.Add(this.gpNetwork);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Margin = new Padding(4);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new Padding(7, 6, 7, 6);
            this.panelEx1.Size = new Size(1103, 647);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
            this.panelEx1.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 10;
            // 
            // gpNetwork
            // 
            this.gpNetwork.AllowDrop = true;
            this.gpNetwork.BackColor = Color.Transparent;
            this.gpNetwork.CanvasColor = SystemColors.Control;
            this.gpNetwork.ColorSchemeStyle = eDotNetBarStyle.Windows7;
            this.gpNetwork.Controls.Add(this.dataGridViewNetwork);
            this.gpNetwork.Location = new Point(527, 15);
            this.gpNetwork.Margin = new Padding(4);
            this.gpNetwork.Name = "gpNetwork";
            this.gpNetwork.Padding = new Padding(7, 6, 7, 6);
            this.gpNetwork.Size = new Size(469, 544);
            this.gpNetwork.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpNetwork.Style.BackColorGradientAngle = 90;
            this.gpNetwork.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpNetwork.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpNetwork.Style.BorderBottomWidth = 1;
            this.gpNetwork.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpNetwork.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpNetwork.Style.BorderLeftWidth = 1;
            this.gpNetwork.Style.BorderRight = eStyleBorderType.Solid;
            this.gpNetwork.Style.BorderRightWidth = 1;
            this.gpNetwork.Style.BorderTop = eStyleBorderType.Solid;
            this.gpNetwork.Style.BorderTopWidth = 1;
            this.gpNetwork.Style.Class = "";
            this.gpNetwork.Style.CornerDiameter = 4;
            this.gpNetwork.Style.CornerType = eCornerType.Rounded;
            this.gpNetwork.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpNetwork.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpNetwork.StyleMouseDown.Class = "";
            this.gpNetwork.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpNetwork.StyleMouseOver.Class = "";
            this.gpNetwork.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpNetwork.TabIndex = 1;
            this.gpNetwork.TabStop = true;
            this.gpNetwork.Text = "Network";
            // 
            // dataGridViewNetwork
            // 
            this.dataGridViewNetwork.AllowUserToAddRows = false;
            this.dataGridViewNetwork.AllowUserToDeleteRows = false;
            this.dataGridViewNetwork.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewNetwork.BackgroundColor = SystemColors.Window;
            this.dataGridViewNetwork.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridViewNetwork.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridViewNetwork.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewNetwork.Columns.AddRange(new DataGridViewColumn[] { this.colNetworkItems, this.colNetworkSettings });
            cellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Window;
            cellStyle.SelectionForeColor = SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewNetwork.DefaultCellStyle = cellStyle;
            this.dataGridViewNetwork.Dock = DockStyle.Fill;
            this.dataGridViewNetwork.GridColor = Color.FromArgb(208, 215, 229);
            this.dataGridViewNetwork.Location = new Point(7, 6);
            this.dataGridViewNetwork.Margin = new Padding(4);
            this.dataGridViewNetwork.MultiSelect = false;
            this.dataGridViewNetwork.Name = "dataGridViewNetwork";
            this.dataGridViewNetwork.ReadOnly = true;
            this.dataGridViewNetwork.RowHeadersVisible = false;
            this.dataGridViewNetwork.RowHeadersWidth = 51;
            this.dataGridViewNetwork.RowTemplate.Resizable = DataGridViewTriState.True;
            this.dataGridViewNetwork.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewNetwork.Size = new Size(449, 509);
            this.dataGridViewNetwork.TabIndex = 3;
            // 
            // colNetworkItems
            // 
            this.colNetworkItems.HeaderText = "Items";
            this.colNetworkItems.MinimumWidth = 6;
            this.colNetworkItems.Name = "colNetworkItems";
            this.colNetworkItems.ReadOnly = true;
            this.colNetworkItems.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colNetworkItems.Width = 125;
            // 
            // colNetworkSettings
            // 
            this.colNetworkSettings.HeaderText = "Settings";
            this.colNetworkSettings.MinimumWidth = 6;
            this.colNetworkSettings.Name = "colNetworkSettings";
            this.colNetworkSettings.ReadOnly = true;
            this.colNetworkSettings.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colNetworkSettings.Width = 250;
            // 
            // WiFiTestPingDetailForm
            // 
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1103, 647);
            this.Controls.Add(this.panelEx1);
            this.Margin = new Padding(4);
            this.Name = "WiFiTestPingDetailForm";
            this.Text = "Ping Tests";
            this.Load += new EventHandler(this.WifiTestPingDetail_Load);
            this.gpPing.ResumeLayout(false);
            this.gpPing.PerformLayout();
            this.panelPingBytes.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.gpNetwork.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridViewNetwork).EndInit();
            this.ResumeLayout(false);
        }
    }
}
