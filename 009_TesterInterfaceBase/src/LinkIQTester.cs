/*
 * Nested classes that describe a result record as a tree of plain data: Data holds metadata and
 * result, result holds a variantType string and variantData, and variantData groups lengths,
 * overall status, remote, speeds and wiremap. Lengths carries a state string and a Value holding
 * one entry for the overall length and one for each pair. SysInfo stands apart, holding device
 * identity and version fields with no link to Data. None of the types has logic; each only gets
 * and sets auto-properties, and with no attributes Newtonsoft.Json binds each property by its
 * name.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TesterInterfaceBase
{
    public class LinkIQTester
    {
        /// <summary>
        /// Root of the record tree; both properties stay null until set.
        /// </summary>
        public class Data
        {
            public metadata metadata { get; set; }
            public result result { get; set; }
        }

        public class SysInfo
        {
            public string boot_version { get; set; }
            public string cal_date { get; set; }
            public string cpu_id { get; set; }
            public string cpu_type { get; set; }
            public string ethernet_mac { get; set; }
            public string fpga_version { get; set; }
            /// <summary>
            /// hw_version, reg_domain and region_code are ints, unlike the other fields, which are
            /// strings, so a serializer must find numbers for them.
            /// </summary>
            public int hw_version { get; set; }
            public string m4_version { get; set; }
            public string mfg_date { get; set; }
            public string mfg_number { get; set; }
            public string model { get; set; }
            public string picA_version { get; set; }
            public string picB_version { get; set; }
            public int reg_domain { get; set; }
            public int region_code { get; set; }
            public string serial_number { get; set; }
            public string sw_info { get; set; }
            public string sw_version { get; set; }
            public string testlimit_version { get; set; }
            public string touchcontroller_version { get; set; }
            public string wifi_mac { get; set; }
        }
        public class metadata
        {
            public string operatorName { get; set; }
            public string path { get; set; }
            public string project { get; set; }
            public string status { get; set; }
            public string testId { get; set; }
            /// <summary>
            /// timestamp is a string, so no date parsing happens in these types.
            /// </summary>
            public string timestamp { get; set; }
            public string type { get; set; }
            /// <summary>
            /// uploaded is the only bool in metadata.
            /// </summary>
            public bool uploaded { get; set; }
            public string uuid { get; set; }
        }
        public class result
        {
            public string variantType { get; set; }
            public variantData variantData { get; set; }
        }
        public class variantData
        {
            public Lengths lengths { get; set; }
            public OverallStatus overallStatus { get; set; }
            public Remote remote { get; set; }
            public Speeds speeds { get; set; }
            public Wiremap wiremap { get; set; }
        }
        public class Lengths
        {
            /// <summary>
            /// The leading underscores are part of the names, so removing them would change which
            /// keys these properties bind to.
            /// </summary>
            public string _state { get; set; }
            public Value _value { get; set; }
        }

        public class OverallStatus
        {
            public string status { get; set; }
        }

        public class Remote
        {
            public int id { get; set; }
            public string type { get; set; }
        }

        public class Speeds
        {
            /// <summary>
            /// The speed results are strings, one per standard, rather than bools.
            /// </summary>
            public string failureReason { get; set; }
            public string std1000BaseT { get; set; }
            public string std100BaseTx { get; set; }
            public string std10BaseT { get; set; }
            public string std10GBaseT { get; set; }
            public string std2p5GBaseT { get; set; }
            public string std5GBaseT { get; set; }
        }

        public class Wiremap
        {
            public string status { get; set; }
            /// <summary>
            /// svg is a string and is stored as received.
            /// </summary>
            public string svg { get; set; }
        }
        /// <summary>
        /// The five properties have distinct types, but Overall and Pair12 through Pair78 declare
        /// the same members, including a property named pair78 in each.
        /// </summary>
        public class Value
        {
            public Overall overall { get; set; }
            public Pair12 pair12 { get; set; }
            public Pair36 pair36 { get; set; }
            public Pair45 pair45 { get; set; }
            public Pair78 pair78 { get; set; }
        }
        public class Overall
        {
            public string number { get; set; }
            public string rawData { get; set; }
            public string pair78 { get; set; }
        }
        public class Pair12
        {
            public string number { get; set; }
            public string rawData { get; set; }
            public string pair78 { get; set; }
        }
        public class Pair36
        {
            public string number { get; set; }
            public string rawData { get; set; }
            public string pair78 { get; set; }
        }
        public class Pair45
        {
            public string number { get; set; }
            public string rawData { get; set; }
            public string pair78 { get; set; }
        }
        public class Pair78
        {
            public string number { get; set; }
            public string rawData { get; set; }
            public string pair78 { get; set; }
        }
    }

}
