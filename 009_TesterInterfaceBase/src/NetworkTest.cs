using System;
using System.Collections.Generic;
using System.Net;

namespace TesterInterfaceBase
{

    /// <summary>Results of a network test.</summary>
    public class NetworkTest : ResultTest
    {
        //*************************************
        //      Structure definitions
        //*************************************
        /// <summary>Connection speeds</summary>
        public enum Speed
        {
            /// <summary>Not set</summary>
            None = 0,   // NS_NO = 0,
            /// <summary>10 Mbps speed</summary>
            Speed10,    // NS_10,
            /// <summary>100 Mbps speed</summary>
            Speed100,   // NS_100,
            /// <summary>1000 Mbps speed</summary>
            Speed1000   // NS_1000
        }

        /// <summary>Connection status or benchmark.</summary>
        public enum ConnectStatus
        {
            /// <summary>Not applicable</summary>
            NA = 0,     // NS_NA, NS_NONE = 0,
            /// <summary>Half Duplex</summary>
            HalfDuplex, // NS_HALF, 
            /// <summary>Full Duplex</summary>
            FullDuplex, // NS_FULL
            /// <summary>Both half and full</summary>
            BothDuplex  // NS_BOTH
        }

        /// <summary>Media Dependent Interface/Interconnect (MDI) status</summary>
        public enum MDI
        {
            /// <summary>Not applicable</summary>
            NA = 0,     // NS_NA
            /// <summary>Straight MDI</summary>
            Straight,   // NS_STRAIGHT
            /// <summary>MDIX or MDI Crossover</summary>
            Crossover   // NS_CROSSOVER
        }

        /// <summary>Polarity status</summary>
        public enum Polar
        {
            /// <summary>Not applicable</summary>
            NA = 0,     // NS_NA
            /// <summary>Normal polarity</summary>
            Normal,     // NS_NORMAL
            /// <summary>Reversed polarity</summary>
            Reversed    // NS_REVERSED
        }

        /// <summary>Power over Ethernet (PoE) status</summary>
        public enum PoeStat
        {
            /// <summary>Not tested</summary>
            NotTested = 0,  // NS_NOT_TESTED = 0, 
            /// <summary>PoE Power in Pass</summary>
            PowerGood,      // NS_POWER_GOOD,
            /// <summary>PoE Power in Fail</summary>
            PowerBad,       // NS_POWER_BAD,
            /// <summary>Unable to connect to PoE</summary>
            NotFound        // NS_NOT_FOUND
        }

        /// <summary>Power over Ethernet (PoE) Pairs</summary>
        public enum PoePrs
        {
            /// <summary>No Pairs</summary>
            None = 0,  // NS_NO_PAIRS = 0, 
            /// <summary>Pairs 1,2,3,6</summary>
            Pairs12_36,// NS_12_36,
            /// <summary>Pairs 4,5,7,8</summary>
            Pairs45_78 // NS_45_78,
        }

        /// <summary>IP Address Status</summary>
        public enum IP_Assignment
        {
            /// <summary>DHCP IP address</summary>
            DHCP = 0,  // IP_DHCP = 0,
            /// <summary>Static IP address</summary>
            Static     // IP_STATIC
        }

        /// <summary>DHCP Status</summary>
        public enum DHCPStatus
        {
            /// <summary>Not Applicable</summary>
            NA = 0,     // DHCP_NA,
            /// <summary>DHCP Test Passed</summary>
            Pass,       // DHCP_PASS,
            /// <summary>DHCP Test Timed Out</summary>
            Timeout,    // DHCP_TIMEOUT,
            /// <summary>No DHCP IP Address Assigned</summary>
            NoAddress,  // DHCP_NO_ADDRESS
        }

        //*************************************
        //      Class variable definitions
        //*************************************
        private bool m_fiber;

        private Speed m_connectSpeed;
        private ConnectStatus m_connectStatus;
        private ConnectStatus m_connStat10;
        private ConnectStatus m_connStat100;
        private ConnectStatus m_connStat1000;

        private MDI m_mdi;
        private Polar m_polarity;
        private PoeStat m_poeStatus;
        private PoePrs m_poePairs;
        private IP_Assignment m_ipAssign;
        private DHCPStatus m_dhcpStatus;

        private IPAddress m_ip;   //DWORD m_ipAddr;
        private IPAddress m_mask; //DWORD m_maskAddr;

        private List<PingTest> m_pingTests;

        //*************************************
        //      Property definitions
        //*************************************
        /// <summary>If <c>True</c> the connection used fiber, otherwise <c>False</c>.</summary>
        public bool Fiber { get => m_fiber; set => m_fiber = value; }

        /// <summary>Measured connection speed</summary>
        public Speed ConnectionSpeed { get => m_connectSpeed; set => m_connectSpeed = value; }

        /// <summary>Measured connection status</summary>
        public ConnectStatus ConnectionStatus { get => m_connectStatus; set => m_connectStatus = value; }

        /// <summary>Measured connection status at 10 Mbps speed</summary>
        public ConnectStatus ConnectionStatus10 { get => m_connStat10; set => m_connStat10 = value; }

        /// <summary>Measured connection status at 100 Mbps speed</summary>
        public ConnectStatus ConnectionStatus100 { get => m_connStat100; set => m_connStat100 = value; }

        /// <summary>Measured connection status at 1000 Mbps speed</summary>
        public ConnectStatus ConnectionStatus1000 { get => m_connStat1000; set => m_connStat1000 = value; }

        /// <summary>Media Dependent Interface status</summary>
        public MDI Mdi { get => m_mdi; set => m_mdi = value; }

        /// <summary>Cable Polarity status</summary>
        public Polar Polarity { get => m_polarity; set => m_polarity = value; }

        /// <summary>Power over Ethernet (PoE) Status</summary>
        public PoeStat PoeStatus { get => m_poeStatus; set => m_poeStatus = value; }

        /// <summary>Power over Ethernet (PoE) Pairs</summary>
        public PoePrs PoePairs { get => m_poePairs; set => m_poePairs = value; }

        /// <summary>IP Address Assignment</summary>
        public IP_Assignment IPAssignment { get => m_ipAssign; set => m_ipAssign = value; }

        /// <summary>DHCP Status</summary>
        public DHCPStatus StatusDHCP { get => m_dhcpStatus; set => m_dhcpStatus = value; }

        /// <summary>The measured IP address (if applicable)</summary>
        public IPAddress IPAddress { get => m_ip; set => m_ip = value; }

        /// <summary>The measured subnet mask.</summary>
        public IPAddress SubnetMask { get => m_mask; set => m_mask = value; }

        /// <summary>The pincon host list.</summary>
        public List<PingTest> PingTests { get => m_pingTests; }

        /// <summary>Is the host list empty?</summary>
        public bool HasPingList { get => (m_pingTests != null && m_pingTests.Count > 0); }

        //*************************************
        //      Public method definitions
        //*************************************
        /// <summary>Create a new NetworkTest results object.</summary>
        public NetworkTest() : base(TestID.Network)
        {
            // The list starts empty with room for 12 pings; it grows past that as needed.
            m_pingTests = new List<PingTest>(12);   // if we overrun this initial range, it's not a big deal
        }

        /// <inheritdoc cref="ResultTest.GenerateBrief" />
        protected override TestBrief GenerateBrief()
        {
            TestBrief b = new TestBrief(this.TestType, 1);
            // The brief for a network test always carries a NotSet status.
            b.TestStatus = ResultStatus.NotSet;

            return b;
        }

        /// <summary>Add/copy a ping test to the ping list.</summary>
        /// <param name="ping">Ping test to be added.</param>
        public void AddPing(PingTest ping)
        {
            // PingTests has no setter, so this guards only against the field being cleared some
            // other way.
            if (m_pingTests == null) { m_pingTests = new List<PingTest>(); }
            // The reference is stored, not a copy, despite the summary.
            m_pingTests.Add(ping);
        }

        /// <summary>Connection speed converted to string form.</summary>
        /// <returns>The detected connection speed as a string.</returns>
        public string SpeedString()
        {
            string result = "";
            // None and any unknown value give an empty string.
            if (m_connectSpeed == Speed.Speed10) { result = "10"; }
            else if (m_connectSpeed == Speed.Speed100) { result = "100"; }
            else if (m_connectSpeed == Speed.Speed1000) { result = "1000"; }

            return result;
        }

        /// <summary>Returns the detected full duplex capabilities as a string.</summary>
        /// <returns>The full duplex speeds detected in a string format.</returns>
        public string FullDuplex()
        {
            string result = "";

            #region 10 Mbps Capability
            // BothDuplex counts as both full and half, so it shows up in both strings.
            if (m_connStat10 == ConnectStatus.FullDuplex || m_connStat10 == ConnectStatus.BothDuplex)
            {
                result = "10";
            }
            #endregion
            #region 100 Mbps Capability
            if (m_connStat100 == ConnectStatus.FullDuplex || m_connStat100 == ConnectStatus.BothDuplex)
            {
                // Speeds are joined with "/" in ascending order, e.g. 10 full, 100 both and 1000
                // half gives "10/100".
                if (!string.IsNullOrEmpty(result)) { result += "/"; }
                result += "100";
            }
            #endregion
            #region 1000 Mbps Capability
            if (m_connStat1000 == ConnectStatus.FullDuplex || m_connStat1000 == ConnectStatus.BothDuplex)
            {
                if (!string.IsNullOrEmpty(result)) { result += "/"; }
                result += "1000";
            }
            #endregion

            return result;
        }

        /// <summary>Returns the detected half duplex capabilities as a string.</summary>
        /// <returns>The half duplex speeds detected in a string format.</returns>
        public string HalfDuplex()
        {
            string result = "";

            #region 10 Mbps Capability
            if (m_connStat10 == ConnectStatus.HalfDuplex || m_connStat10 == ConnectStatus.BothDuplex)
            {
                result = "10";
            }
            #endregion
            #region 100 Mbps Capability
            if (m_connStat100 == ConnectStatus.HalfDuplex || m_connStat100 == ConnectStatus.BothDuplex)
            {
                if (!string.IsNullOrEmpty(result)) { result += "/"; }
                result += "100";
            }
            #endregion
            #region 1000 Mbps Capability
            if (m_connStat1000 == ConnectStatus.HalfDuplex || m_connStat1000 == ConnectStatus.BothDuplex)
            {
                if (!string.IsNullOrEmpty(result)) { result += "/"; }
                result += "1000";
            }
            #endregion

            return result;
        }



    }   // end of NetworkTest class

    /// <summary>One host test, with a ping returning the min/average/max roundtrip time, or an error if the pings failed.</summary>
    public class PingTest
    {
        /// <summary>Ping test type</summary>
        public enum PingType
        {
            /// <summary>Normal host test</summary>
            Normal = 0,      // PING_NORMAL = 0, 
            /// <summary>Ping the connection gateway.</summary>
            Gateway,         // PING_GATEWAY,
            /// <summary>Ping the configured DNS server.</summary>
            DnsServer,       // PING_DNS_SERVER,
            /// <summary>Ping the configured DHCP server.</summary>
            DhcpServer       // PING_DHCP_SERVER
        }

        //*************************************
        //      Class variable definitions
        //*************************************
        private IPAddress m_addr;
        private PingType m_type;
        private string m_name;
        private DateTime m_date;

        private ResultStatus m_status;
        private int m_requests;
        private int m_replies;
        private float m_roundTripMin;
        private float m_roundTripMax;
        private float m_roundTripAvg;
        private float m_roundTripStdDev;

        //***************************************
        //          Property definitions
        //***************************************
        /// <summary>Host IP Address</summary>
        public IPAddress Address { get => m_addr; set => m_addr = value; }

        /// <summary>Descriptor of the host</summary>
        public string Name { get => m_name; set => m_name = value; }

        /// <summary>Type of this network test</summary>
        public PingType Type { get => m_type; set => m_type = value; }

        /// <summary>The date of the ping test</summary>
        public DateTime Date { get => m_date; set => m_date = value; }

        /// <summary>Status of this ping</summary>
        public ResultStatus Status { get => m_status; set => m_status = value; }

        /// <summary>Number of requests sent from host to target</summary>
        public int Requests { get => m_requests; set => m_requests = value; }

        /// <summary>Number of ping replies received by host from target</summary>
        public int Replies { get => m_replies; set => m_replies = value; }

        /// <summary>The minimum roundtrip time from the host, across the connection under test, to the target device</summary>
        public float RoundTripMin { get => m_roundTripMin; set => m_roundTripMin = value; }

        /// <summary>The maximum roundtrip time from the host, across the connection under test, to the target device</summary>
        public float RoundTripMax { get => m_roundTripMax; set => m_roundTripMax = value; }

        /// <summary>The average roundtrip time from the host, across the connection under test, to the target device</summary>
        public float RoundTripAvg { get => m_roundTripAvg; set => m_roundTripAvg = value; }

        /// <summary>The standard deviation of the roundtrip time from host to target device, across the connection under test.</summary>
        public float RoundTripStdDev { get => m_roundTripStdDev; set => m_roundTripStdDev = value; }

        //***************************************
        //       Public method definitions
        //***************************************
        /// <summary>Create a new PingTest object.</summary>
        public PingTest()
        {
            m_type = PingType.Normal;
            // Dates default to the 1970 value rather than DateTime.MinValue.
            m_date = LwDataDate.Default1970;
            m_status = ResultStatus.NotSet;
        }
        //-----------------------------------------------------------------------------
        //  PingPercentage
        //
        //! \brief Produce a ping success rate as a string.
        //
        //  Returns:
        //      Returns a formatted percentage (ex: "(100%)")
        //-----------------------------------------------------------------------------
        /// <summary>Converts the success rate from a ping test to a string.</summary>
        /// <returns>The percentage of successful pings sent/received by the host.</returns>
        /// <example>
        /// The return value will be formatted as "(calculated_value%)". For example, if 
        /// there were 4 pings sent, and 1 was lost, the value would be '(75%)'.
        /// </example>
        public string PingPercentage()
        {
            string value = "";
            // No requests gives an empty string, which avoids dividing by zero.
            if (Requests > 0)
            {
                // Integer division truncates: 2 replies out of 3 requests gives (66%).
                int percent = (Replies * 100) / Requests;
                value = "(" + percent.ToString() + "%)";
            }

            return value;
        }


    }   // end of class PingTest
}   // end of namespace TesterInterfaceBase
