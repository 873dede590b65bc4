/*
 * Holds the string, char and double constants used across the program: keys under which test
 * results are stored and looked up, display labels and captions, status words, unit symbols, and
 * text for CSV and text reports. Because they are const, each value is compiled into every
 * assembly that uses it, so changing a value here reaches those assemblies only after they are
 * rebuilt. Several names share one value, and many values differ only in letter case, a space or a
 * hyphen. Where comparisons are ordinal, the exact constant used decides whether two texts match.
 */
namespace TesterInterfaceBase
{
    /// <summary>
    /// Every member is const, so members are read through the type name, for example
    /// Constant.PASS_STATUS; creating an instance adds nothing.
    /// </summary>
    public class Constant
    {
        #region POE
        /// <summary>
        /// Display spellings of the six twisted-pair rates. The same rates appear again under three
        /// other spellings: duplex-specific keys with a lower-case "std" prefix, keys with a
        /// capitalised "Std" prefix, and the lower-case TENBASE/HUNDREDBASE fragments. Nothing in
        /// this class maps one spelling to another.
        /// </summary>
        public const string STD10BASE_T = "10BASE-T";
        public const string STD100BASE_TX = "100BASE-TX";
        public const string STD1000BASE_T = "1000BASE-T";
        public const string STD2P5GBASE_T = "2.5GBASE-T";
        public const string STD5GBASE_T = "5GBASE-T";
        public const string STD10GBASE_T = "10GBASE-T";
        /// <summary>
        /// Lower-case status words. The same statuses also exist as "Pass"/"Fail" (ST_PASS,
        /// ST_FAIL) and "INFO" (INFOSTATUS), and an ordinal comparison treats "pass" and "Pass" as
        /// different.
        /// </summary>
        public const string FAIL_STATUS = "fail";
        public const string PASS_STATUS = "pass";
        public const string INFO_STATUS = "info";
        public const string NVP = "NVP";
        public const string WIREMAP = "Wire Map";
        /// <summary>
        /// Failure reason keys use mixed case ("Next", "Wiremap") that differs from the display
        /// text WIREMAP ("Wire Map"), so the key and the label cannot stand in for each other.
        /// </summary>
        public const string CABLE_FAILUREREASON_SPLITPAIR = "SplitPair";
        public const string CABLE_FAILUREREASON_IL = "IL";
        public const string CABLE_FAILUREREASON_NEXT = "Next";
        public const string CABLE_FAILUREREASON_SKEW = "Skew";
        public const string CABLE_FAILUREREASON_RL = "RL";
        public const string CABLE_FAILUREREASON_WIREMAP = "Wiremap";
        /// <summary>
        /// RATE holds "Rate", the same value as TESTLIMIT_CABLE, so the two names compare equal
        /// wherever either is used.
        /// </summary>
        public const string RATE = "Rate";
        /// <summary>
        /// Per-pair keys. Appending UNIT or NUMBER to a pair key gives the related keys: "Pair12" +
        /// "Unit" is PAIR12UNIT, and "Pair12" + "Number" is PAIR_NUMBER_12.
        /// </summary>
        public const string PAIR12 = "Pair12";
        public const string PAIR36 = "Pair36";
        public const string PAIR45 = "Pair45";
        public const string PAIR78 = "Pair78";
        public const string PAIR12UNIT = "Pair12Unit";
        public const string PAIR36UNIT = "Pair36Unit";
        public const string PAIR45UNIT = "Pair45Unit";
        public const string PAIR78UNIT = "Pair78Unit";
        public const string UNITLESS = "Unitless";
        /// <summary>
        /// Per-duplex rate keys start with a lower-case "std", unlike the STD10BASET group below,
        /// which starts with "Std". An ordinal prefix test against STD ("Std") matches only that
        /// other group.
        /// </summary>
        public const string STD10BASE_T_FULL = "std10BaseTFull";
        public const string STD10BASE_T_HALF = "std10BaseTHalf";
        public const string STD100BASE_TX_FULL = "std100BaseTxFull";
        public const string STD100BASE_TX_HALF = "std100BaseTxHalf";
        public const string STD1000BASE_T_FULL = "std1000BaseTFull";
        public const string STD1000BASE_T_HALF = "std1000BaseTHalf";
        public const string STD2P5GBASE_T_FULL = "std2p5GBaseTFull";
        public const string STD2P5GBASE_T_HALF = "std2p5GBaseTHalf";
        public const string STD5GBASE_T_FULL = "std5GBaseTFull";
        public const string STD5GBASE_T_HALF = "std5GBaseTHalf";
        public const string STD10GBASE_T_FULL = "std10GBaseTFull";
        public const string STD10GBASE_T_HALF = "std10GBaseTHalf";
        public const string PHY_MAX_SUPPORTED_SPEED = "phyMaxSupportedSpeed";
        public const string CONNECTED_SPEED = "connectedSpeed";
        public const string CONNECTED_DUPLEX = "connectedDuplex";
        public const string SWITCH = "Switch";
        public const string PORT_ID = "portid";
        public const string VLAN = "VLAN";
        /// <summary>
        /// PoE result keys come in three sets (single, dual A, dual B). Each set has status, pair
        /// graphic, class, power-at-PD and two voltage keys, plus software counterparts that end in
        /// "Sw". Hardware class keys begin with lower-case "hw" and software class keys with
        /// upper-case "SW".
        /// </summary>
        public const string STATUS_SINGLE = "statusSingle";
        public const string POEPAIRS_SVG_SINGLE = "poePairsSvgSingle";
        public const string HW_CLASSID_SINGLE = "hwClassIdSingle";
        public const string WAT_AT_PD = "watsAtPd";
        public const string VOLTS_MINIMUM = "voltsminimum";
        public const string VOLTS_UNDERLOAD = "voltsUnderLoad";
        public const string SW_CLASSID_SINGLE = "SWClassIdSingle";
        public const string WATS_AT_PD_SW = "watsAtPdSw";
        public const string VOLTS_MINIMUM_SW = "voltsminimumSw";
        public const string VOLTS_UNDERLOAD_SW = "voltsUnderLoadSw";
        public const string STATUS_DUALA = "statusDualA";
        public const string POEPAIRS_SVG_DUALA = "poePairsSvgDualA";
        public const string HW_CLASSID_DUALA = "hwClassIdDualA";
        public const string WATS_AT_PD_DUALA = "watsAtPdDualA";
        public const string VOLTS_MINIMUMDUALA = "voltsminimumDualA";
        public const string VOLTS_UNDERLOAD_DUALA = "voltsUnderLoadDualA";
        public const string SW_CLASSID_DUALA = "SWClassIdDualA";
        public const string WATS_AT_PD_SW_DUALA = "watsAtPdSwDualA";
        public const string VOLTS_MINIMUM_SW_DUALA = "voltsminimumSwDualA";
        public const string VOLTS_UNDERLOAD_SW_DUALA = "voltsUnderLoadSwDualA";
        public const string STATUS_DUALB = "statusDualB";
        public const string POEPAIRS_SVG_DUALB = "poePairsSvgDualB";
        public const string HW_CLASSID_DUALB = "hwClassIdDualB";
        public const string WATS_AT_PD_DUALB = "watsAtPdDualB";
        public const string VOLTS_MINIMUM_DUALB = "voltsminimumDualB";
        public const string VOLTS_UNDERLOAD_DUALB = "voltsUnderLoadDualB";
        public const string SW_CLASSID_DUALB = "SWClassIdDualB";
        public const string WATS_AT_PD_SW_DUALB = "watsAtPdSwDualB";
        public const string VOLTS_MINIMUM_SW_DUALB = "voltsminimumSwDualB";
        public const string VOLTS_UNDERLOAD_SW_DUALB = "voltsUnderLoadSwDualB";
        /// <summary>
        /// Lower-case keys with no separators, unlike the display pair labels such as PAIR_1_2
        /// ("Pair 1,2").
        /// </summary>
        public const string PAIR12_TO_PAIR36 = "pair12topair36";
        public const string PAIR45_TO_PAIR78 = "pair45topair78";
        public const string VOLTAGE = "voltage";
        public const string POSITIVE = "positive";
        public const string NEGATIVE = "negative";
        /// <summary>
        /// This key contains a space, unlike the camel-case keys around it, so it must be matched
        /// exactly as written.
        /// </summary>
        public const string SERIAL_NUMBER = "Serial Number";
        public const string SW_VERSION = "sw_version";
        /// <summary>
        /// Rate keys with a capitalised "Std" prefix. Each begins with the value of STD, so a
        /// prefix test with STD selects this group.
        /// </summary>
        public const string STD10BASET = "Std10BaseT";
        public const string STD100BASETX = "Std100BaseTX";
        public const string STD1000BASET = "Std1000BaseT";
        public const string STD2P5GBASET = "Std2p5GBaseT";
        public const string STD5GBASET = "Std5GBaseT";
        public const string STD10GBASET = "Std10GBaseT";
        public const string MEDIA_TYPE = "Twisted Pair";
        /// <summary>
        /// These test-limit names contain a slash, so they cannot be used unchanged as file names.
        /// </summary>
        public const string TESTLIMIT_SWITCH_POE = "Switch/PoE";
        public const string TESTLIMIT_TELCO_PASSIVE = "Telco/Passive PoE";
        public const string TESTLIMIT_CABLE = "Rate";
        public const string STAUS_OVERALL = "statusOverall";
        #endregion

        #region WifiAnalyzer
        /// <summary>
        /// Wi-Fi analyser keys and labels. COUNTRY_CODE and ELROY_COUNTRY_CODE are different keys
        /// for country-code data and do not compare equal.
        /// </summary>
        public const string WI_FI = "Wi-Fi";
        public const string WIFI_CONNECT = "Wi-Fi Connect";
        public const string MAX_ROUND_TRIP_TIME = "MaxRoundTripTime";
        public const string BSSID = "bssid";
        public const string NETWORKS = "Networks";
        public const string COUNTRY_CODE = "Country Code";
        public const string ELROY_COUNTRY_CODE = "Wi-Fi Country Code";
        public const string WIFI_TYPE = "Wi-Fi Type";
        public const string SECURITY_TYPE = "Security Type";
        public const string BAND = "Band";
        public const string PRIMARY_CHANNEL = "Primary Channel";
        public const string CHANNEL_BANDWIDTH = "Channel Bandwidth";
        public const string CHANNEL_RANGE = "Channel Range";
        public const string NOTE = "Note";
        public const string POE_ENABLED = "poeEnabled";
        public const string PING_ENABLED = "pingTestEnabled";
        public const string PING_TARGET_IP_ADDRESS = "pingTargetIPAddress";
        public const string UNIT_IPV4_ADDRESS = "unitIPV4Addres";
        /// <summary>
        /// The value holds a space after the slash and mixes "TX" with "Rx"; matching it needs that
        /// exact text.
        /// </summary>
        public const string TX_RX = "TX/ Rx";
        public const string REGION = "region";
        public const string IPV4_CONNECTIONTYPE = "ipv4contype";
        public const string IPV6_CONNECTIONTYPE = "ipv6contype";
        public const string SIGNAL_STRENGTH_GRAPH = "signalStrengthGraph";
        public const string TX_RATE = "txRate";
        public const string RX_RATE = "rxRate";
        #endregion

        /// <summary>
        /// These two values differ only in the case of the first letter, so an ordinal lookup with
        /// one does not find an entry stored under the other. OVERALLSTATUS below holds the same
        /// value as OVERALLSTAUS_SWITCH.
        /// </summary>
        public const string OVERALLSTATUS_TELCO_CABLE = "overallStatus";
        public const string OVERALLSTAUS_SWITCH = "OverallStatus";
        public const string TESTSUMMARY = "Test Summary: ";
        public const string TESTREPORT_HEADER = "TEXT REPORT HEADER";


        public const string OVERALLSTATUS = "OverallStatus";
        public const string REMOTE = "Remote";
        public const string REMOTE_ID = "RemoteID";
        public const string REMOTE_TYPE = "RemoteType";
        public const string STATUS = "Status";
        public const string FAILURE_REASON = "FailureReason";
        /// <summary>
        /// Differs from FAILURE_REASON only in the case of the first letter.
        /// </summary>
        public const string FAILURE_REASON_1 = "failureReason";
        public const string FAIL_AND_REASON = "failandreason";
        public const string SPEEDS = "Speeds";
        public const string NUMBER = "Number";
        public const string RAWDATA = "RawData";
        public const string UNIT = "Unit";
        /// <summary>
        /// WIRECOLORS and WIRECOLOR hold the same value, "WireColor", while WIRE_COLOR_TELCO is
        /// "wireColor" and differs in case.
        /// </summary>
        public const string WIRECOLORS = "WireColor";

        public const string RAW = "raw";
        public const string LENGTH = "Length";

        public const string OVERALL = "Overall";
        /// <summary>
        /// The lower-case "dualA"/"dualB" here and "DualA"/"DualB" further down are separate
        /// values; DUALALABEL/DUALBLABEL carry the spaced display form.
        /// </summary>
        public const string DUALA = "dualA";
        public const string DUALB = "dualB";

        public const string SINGLE = "Single";
        /// <summary>
        /// "sw" here, "Sw" in SW_1 and the "SW" prefix of the software class keys differ only in
        /// case.
        /// </summary>
        public const string HW = "hw";
        public const string SW = "sw";

        public const string DUAL_A = "DualA";
        public const string DUAL_B = "DualB";
        public const string SW_1 = "Sw";
        public const string SHIELD_REQUIRED = "Shield Required";
        /// <summary>
        /// Voltage unit text exists in three forms: "V" here, "Volts" (VOLTS) and "volts"
        /// (VOLTS_UNIT).
        /// </summary>
        public const string VOLT_UNIT = "V";
        public const string PASS_ICON = "PassIcon";
        public const string FAIL_ICON = "FailIcon";
        public const string WARN_ICON = "WarnIcon";

        public const string DATARATES = "Data Rates:";
        public const string SELECTED = "Selected";
        public const string REASON_FOR_FAILURE = "Reason for Failure";
        /// <summary>
        /// This value and the check and circle symbols below contain non-ASCII characters. Any file
        /// or stream they are written to needs a Unicode-capable encoding, and the rendering font
        /// needs those glyphs.
        /// </summary>
        public const string DEFAULT_HEADERTEXT = "Selmetra Networks LinkWare™ PC";
        public const string WIRECOLOR = "WireColor";
        public const string SVG = "Svg";

        //  Labels / Captions
        public const string REMOTE_ID_CAPTION = "Remote ID: ";
        /// <summary>
        /// The leading and trailing spaces are part of the caption, so it can be placed between two
        /// values without adding separators.
        /// </summary>
        public const string LENGTH_CAPTION = " Length: ";
        /// <summary>
        /// PAIR ends in a space and each pair fragment below ends in a space. "Pair " + ONE_TWO
        /// gives "Pair 1,2 ", which differs from PAIR_1_2 ("Pair 1,2") by its trailing space.
        /// </summary>
        public const string PAIR = "Pair ";

        public const string ONE_TWO = "1,2 ";
        public const string THREE_SIX = "3,6 ";
        public const string FOUR_FIVE = "4,5 ";
        public const string SEVEN_EIGTH = "7,8 ";

        /// <summary>
        /// Length unit text appears as "m"/"ft" here, "meters" (METERS) and "Meters" (_METERS).
        /// </summary>
        public const string METER_UNIT = "m";
        public const string FEET_UNIT = "ft";
        public const string ADVERTISED_SPEEDS = "Advertised Speeds";
        public const string FULL_DUPLEX = "Full Duplex";
        public const string HALF_DUPLEX = "Half Duplex";
        /// <summary>
        /// Short duplex words without "Duplex"; FULL_DUPLEX and HALF_DUPLEX above hold the long
        /// forms.
        /// </summary>
        public const string FULL_DUPLEX_1 = "Full";
        public const string HALF_DUPLEX_1 = "Half";
        /// <summary>
        /// True value
        /// </summary>
        public const string TRUE_VALUE = "true";

        /// <summary>
        /// False value
        /// </summary>
        public const string FALSE_VALUE = "false";

        /// <summary>
        /// square root symbol
        /// </summary>
        public const string RIGHT_MARK = "√";

        /// <summary>
        /// Hyphen symbol
        /// </summary>
        public const string HYPHEN = "-";

        /// <summary>
        /// Black circle symbol
        /// </summary>
        public const string BLACK_CIRCLE = "●";

        /// <summary>
        /// white circle symbol
        /// </summary>
        public const string WHITE_CIRCLE = "○";
        /// <summary>
        /// The name ends in a lower-case "l"; C# identifiers are case-sensitive, so references must
        /// use this exact spelling.
        /// </summary>
        public const string VOLTAGE_LABEl = "Voltage (V)";
        public const string TELCO_SYSTEM = "Telco System";
        public const string NETWORK_TEST = "Networks Tests";
        public const string ITEM_VAL = "Item";
        public const string SETTING = "Setting";
        public const string PORT = "Port";
        public const string NAME = "Name";
        public const string PASSIVE_POE = "Passive PoE";
        public const string CABLE_TYPE = "CableType";
        public const string UNEXPECTED_VOLTAGE = "Unexpected Voltage";
        public const string PAIR_1_2 = "Pair 1,2";
        public const string PAIR_3_6 = "Pair 3,6";
        public const string PAIR_4_5 = "Pair 4,5";
        public const string PAIR_7_8 = "Pair 7,8";
        public const string DATARATE_LABEL = "data rate";
        public const string WIREMAP_LABLE = "wire map";
        /// <summary>
        /// SWITCH_NAMELABEL and SWITCH_NAME hold the same text, and DATARATE_CABLETEST and DATERATE
        /// both hold "Data Rate".
        /// </summary>
        public const string SWITCH_NAMELABEL = "Switch Name";
        public const string TELCO_LABEL = "Telco";
        public const string WIRE_COLOR_TELCO = "wireColor";
        public const string VOLTAGE_TELCO = "Voltage";
        public const string DATARATE_CABLETEST = "Data Rate";
        /// <summary>
        /// Upper-case display form of the status that INFO_STATUS holds in lower case.
        /// </summary>
        public const string INFOSTATUS = "INFO";
        public const string MODEL = "Model:";
        public const string SN = "S/N:";
        public const string SOFTWARE_VERSION = "Software Version:";
        public const string DATERATE = "Data Rate";
        public const string POE = "PoE";
        public const string DUALALABEL = "Dual A";
        public const string DUALBLABEL = "Dual B";
        public const string HWCLASS = "HW Class";
        public const string SWNEGOTIATEDCLASS = "SW Negotiated Class";
        public const string ATPD = "AT PD";
        public const string MINIMUM = "Minimum";
        public const string UNDERLOAD = "Under Load";
        /// <summary>
        /// Unit keys for the PoE values. For voltages, "Unit" is inserted before any "Sw", "DualA"
        /// or "DualB" suffix: VOLTS_MINIMUM_SW "voltsminimumSw" becomes "voltsminimumUnitSw". For
        /// power, "Pd" is replaced: "watsAtPd" becomes "watsAtUnit". Single keys carry no "Single"
        /// suffix.
        /// </summary>
        public const string HWATPDUNITSINGLE = "watsAtUnit";
        public const string HWMINIMUMUNITSINGLE = "voltsminimumUnit";
        public const string HWUNDERLOADUNITSINGLE = "voltsUnderLoadUnit";
        public const string SWATPDUNITUNITSINGLE = "watsAtUnitSw";
        public const string SWMINIMUMUNITSINGLE = "voltsminimumUnitSw";
        public const string SWUNDERLOADUNITSINGLE = "voltsUnderLoadUnitSw";
        public const string HWATPDUNITDUALA = "watsAtUnitDualA";
        public const string HWMINIMUMUNITDUALA = "voltsminimumUnitDualA";
        public const string HWUNDERLOADUNITDUALA = "voltsUnderLoadUnitDualA";
        public const string SWATPDUNITDUALA = "watsAtUnitSwDualA";
        public const string SWMINIMUMUNITDUALA = "voltsminimumUnitSwDualA";
        public const string SWUNDERLOADUNITDUALA = "voltsUnderLoadUnitSwDualA";
        public const string HWATPDUNITDUALB = "watsAtUnitDualB";
        public const string HWMINIMUMUNITDUALB = "voltsminimumUnitDualB";
        public const string HWUNDERLOADUNITDUALB = "voltsUnderLoadUnitDualB";
        public const string SWATPDUNITDUALB = "watsAtUnitSwDualB";
        public const string SWMINIMUMUNITDUALB = "voltsminimumUnitSwDualB";
        public const string SWUNDERLOADUNITDUALB = "voltsUnderLoadUnitSwDualB";
        /// <summary>
        /// Section captions built from POE, a spaced hyphen and the dual labels.
        /// </summary>
        public const string POESINGLE = "PoE - Single";
        public const string POEDUALA = "PoE - Dual A";
        public const string POEDUALB = "PoE - Dual B";
        /// <summary>
        /// Lower-case rate fragments. A case-insensitive substring test for "10base" matches
        /// "10BASE-T" but not "100BASE-TX", because "100base" does not contain "10base", and not
        /// "10GBASE-T", because a "g" follows "10".
        /// </summary>
        public const string TENBASE = "10base";
        public const string HUNDREDBASE = "100base";
        /// <summary>
        /// Location captions all end in a colon and a space, so a value can be appended directly.
        /// </summary>
        public const string SITE = "Site: ";
        public const string BUILDING = "Building: ";
        public const string ROOM = "Room: ";
        public const string PATCH = "Patch: ";
        public const string FLOOR = "Floor: ";
        public const string RACK = "Rack: ";
        public const string FONT = "Arial";
        public const string MAIN = "Main";
        /// <summary>
        /// TESTERTYPESORT and TESTERTYPEMODEL hold the same value, "TesterType"; TESTERTYPE differs
        /// from it by a space.
        /// </summary>
        public const string TESTERTYPE = "Tester Type";
        public const string TESTERTYPESORT = "TesterType";
        public const string PLATFORMTYPE = "PlatformType";
        /// <summary>
        /// Tester model constants mostly come in pairs: an identifier form without separators and a
        /// display form with a hyphen or space. One model has two identifier forms that differ by a
        /// space, and some models have only one constant.
        /// </summary>
        public const string DSP4300LABEL = "Dsp4300";
        public const string DSP4300VALUE = "DSP-4300";
        public const string DSP4100LABEL = "Dsp4100";
        public const string DSP4100VALUE = "DSP-4100";
        public const string DTX1800LABEL = "Dtx1800";
        public const string DTX1800LABEL2 = "Dtx 1800";
        public const string DTX1800VALUE = "DTX-1800";
        public const string DSX5000 = "Dsx5000";
        public const string DSX5000VALUE = "DSX-5000";
        public const string FM150 = "Fm150";
        public const string FM150VALUE = "FM-150";
        public const string DSX600 = "Dsx600";
        public const string DSX600VALUE = "DSX-600";
        public const string DSX800 = "Dsx8000";
        public const string DSX8000VALUE = "DSX-8000";
        public const string CERTIFIBRE = "CertiFiberPro";
        public const string CERTIFIBREVALUE = "CertiFiber Pro";
        public const string CERTIFIBREMAX = "CertiFiberMax";
        public const string CERTIFIBREMAXVALUE = "CertiFiber Max";
        public const string OPTIBIBRE = "OptiFiberPro";
        public const string OPTIFIBREVALUE = "OptiFiber Pro";
        public const string MULTIFIBRE = "MultiFiberPro";
        public const string MULTIFIBREVALUE = "MultiFiber Pro";
        public const string SIMPLIFIBRE = "SimpliFiberPro";
        public const string SIMPLIFIBREVALUE = "SimpliFiber Pro";
        public const string OMNISCANNER = "OmniSacnner2";
        public const string LINKIQDUO = "LinkIQDuo";
        public const string FI1000 = "FI-1000";
        public const string FI3000 = "FI-3000";
        public const string OMNISCANNERVALUE = "OMNIScanner2";
        /// <summary>
        /// NOTSET ("notset") and NOT_SET ("NOT-SET") differ in case and in the hyphen, so they do
        /// not compare equal.
        /// </summary>
        public const string NOTSET = "notset";
        public const string TESTERTYPEMODEL = "TesterType";

        public const string FLOAT_DATATYPE = "Float";
        /// <summary>
        /// Internal status words, all lower case and without separators, distinct from the plain
        /// pass/fail/info words.
        /// </summary>
        public const string STATUS_PASSOTHER = "passother";
        public const string STATUS_FAILOTHER = "failother";
        public const string STATUS_INITIALVALUE = "initialvalue";
        public const string STATUS_ABOVESELECTEDRATE = "aboveselectedrate";
        public const string VOLTS = "Volts";
        public const string PAIRS = "Pairs";
        public const string POWER_PAIR = "Power Pair";
        public const string POSITIVE_LABEL = "Positive";
        public const string NEGATIVE_LABEL = "Negative";
        public const string METERS = "meters";
        public const string WATTS = "watts";
        /// <summary>
        /// Column or sort keys for length in each unit, alongside status and sort keys.
        /// </summary>
        public const string LENGTHM = "LengthM";
        public const string LENGTHF = "LengthF";
        public const string TESTSTATUS = "TestStatus";
        public const string STATUSSORT = "StatusSort";

        /// <summary>
        /// The value begins with a slash. Joining it to a base that already ends in a slash gives a
        /// doubled slash.
        /// </summary>
        public const string LOPEZ_LinkIQ_SW_UPDATE = "/v1/updates/linkiq";
        public const string ALLOW_CROSSOVER = "AllowCrossover";
        public const string LLDP_TIMEOUT = "LltpTimeOut";
        /// <summary>
        /// Network setting keys. STATIC and AUTO are upper case, while SPACE_IPV4/SPACE_IPV6 write
        /// the family as "IPv4"/"IPv6" and IPV4/IPV6 below write it as "IPV4"/"IPV6".
        /// </summary>
        public const string CONNECTION_TYPE_IPv4 = "connectionTypeIPv4";
        public const string SPACE_IPV4 = "IPv4";
        public const string SPACE_IPV6 = "IPv6";
        public const string CONNECTION_TYPE_IPv6 = "connectionTypeIPv6";
        public const string SETTINGS_GATEWAYIPv4 = "settings_gatewayIPv4";
        public const string SETTINGS_GATEWAYIPv6 = "settings_gatewayIPv6";
        public const string NAME_SERVER_IPv4 = "nameserverIPv4";
        public const string NAME_SERVER_IPv6 = "nameserverIPv6";
        public const string NETMASK_PREFIX_IPv4 = "netmaskPrefixLengthIPv4";
        public const string STATIC = "STATIC";
        public const string AUTO = "AUTO";
        public const string NETMASK_PREFIX_IPv6 = "netmaskPrefixLengthIPv6";
        public const string POE_TEST = "PoeTest";
        public const string PING_TEST = "PingTest";

        public const string VERSIV = "Versiv";
        /// <summary>
        /// WIREMAP_LIMIT and WIREMAPONLY differ only by the hyphen.
        /// </summary>
        public const string WIREMAP_LIMIT = "WiremapOnly";
        public const string WIREMAPONLY = "Wiremap-Only";
        public const string PAIR_NUMBER_12 = "Pair12Number";
        public const string PAIR_NUMBER_36 = "Pair36Number";
        public const string PAIR_NUMBER_45 = "Pair45Number";
        public const string PAIR_NUMBER_78 = "Pair78Number";
        public const string VERIFYBUDGET = "VERIFYBUDGET";
        /// <summary>
        /// Three zero forms exist: "0" here, "0.00" (ST_ZERO) and the double CF_ZERO. As strings,
        /// "0" and "0.00" do not compare equal even though they are numerically equal.
        /// </summary>
        public const string ZERO = "0";
        public const string VOLTS_UNIT = "volts";
        /// <summary>
        /// Common prefix of the STD10BASET group, but not of the lower-case "std" duplex keys under
        /// an ordinal test.
        /// </summary>
        public const string STD = "Std";

        /// <summary>
        /// LOCK_DENIED ends with LOCKDENIED, so a contains-test for LOCKDENIED matches both the
        /// bare reason and the full denial message.
        /// </summary>
        public const string LOCKDENIED = "Unable to lock currently";
        public const string LOCK_DENIED = "DENIED: Failed to lock UI - reason: Unable to lock currently";
        /// <summary>
        /// Separate hardware and software status keys for each PoE set, with the same "hw"
        /// lower-case and "SW" upper-case prefixes as the class keys.
        /// </summary>
        public const string HW_STATUS_SINGLE = "hwStatusSingle";
        public const string SW_STATUS_SINGLE = "SWStatusSingle";
        public const string HW_STATUS_DUALA = "hwStatusDualA";
        public const string SW_STATUS_DUALA = "SWStatusDualA";
        public const string HW_STATUS_DUALB = "hwStatusDualB";
        public const string SW_STATUS_DUALB = "SWStatusDualB";
        /// <summary>
        /// Switch discovery labels include spaces and are display text rather than camel-case keys.
        /// </summary>
        public const string PORT_DESCRIPTION = "Port Description";
        public const string SWITCH_DESCRIPTION = "Switch Description";
        public const string VLANID = "VLAN ID";
        public const string SWITCH_NAME = "Switch Name";
        public const string VLAN_NAME = "VLAN Name";
        public const string SWITCH_IPADDR_COUNT = "SwitchIPCount";
        public const string SWITCH_IPADDR = "SwitchIPAddr";
        public const string MAC_ADDRESS = "Mac Address";
        public const string PROTOCOL = "Protocol";

        public const string TESTLIMIT = "testLimit";
        public const string SHIELD_REQUIREDS = "ShieldRequired";

        /// <summary>
        /// "IPV4" here and "IPv4" in SPACE_IPV4 differ in case.
        /// </summary>
        public const string IPV4 = "IPV4";
        public const string IPV6 = "IPV6";
        public const string NAGOTIATION_CLASS = "Nagotiation_Class";
        public const string LLDP_NAGOTIATION_CLASS = "LLDP Negotiated Class";

        /// <summary>
        /// Connector end identifiers, in the same PascalCase style as the result keys.
        /// </summary>
        public const string NEARCONNECTOR = "NearConnector";
        public const string FARCONNECTOR = "FarConnector";

        /// <summary>
        /// Keys for network test results: gateway, DNS, DHCP and device addresses, and the first
        /// error recorded for each.
        /// </summary>
        public const string GATEWAY_IPV4 = "gatewayIpv4";
        public const string GATEWAY_IPV6 = "gatewayIpv6";
        public const string DNS_IP = "ipv4DdnsIp";
        public const string DHCP_IP = "dhcpIp";
        public const string DEVICE_IP = "deviceIp";
        public const string IPV6_DNS_IP = "ipv6DnsIp";
        public const string DEVICE_FIRSTERROR = "deviceFirstError";
        public const string GATEWAY_IPV4_FIRSTERROR = "gatewayIpv4FirstError";
        public const string GATEWAY_IPV6_FIRSTERROR = "gatewayIpv6FirstError";
        public const string DNS_IPV4_FIRSTERROR = "dnsIpv4FirstError";
        public const string DNS_IPV6_FIRSTERROR = "dnsIpv6FirstError";
        /// <summary>
        /// Each ping target has four round-trip-time keys (FIRST, SECOND, THIRD, FOUR) and one
        /// response-count key. These five names repeat for IPv4 gateway, IPv6 gateway, IPv4 DNS,
        /// IPv6 DNS and the target.
        /// </summary>
        public const string RTT_GATEWAY_IPV4_FIRST = "rttGatewayIpv4First";
        public const string RTT_GATEWAY_IPV4_SECOND = "rttGatewayIpv4Second";
        public const string RTT_GATEWAY_IPV4_THIRD = "rttGatewayIpv4Third";
        public const string RTT_GATEWAY_IPV4_FOUR = "rttGatewayIpv4Four";        
        public const string GATEWAY_IPV4_NO_OF_RESPONSE = "Gatewy_Ipv4_No_ofResponse";
        public const string RTT_GATEWAY_IPV6_FIRST = "rttGatewayIpv6First";
        public const string RTT_GATEWAY_IPV6_SECOND = "rttGatewayIpv6Second";
        public const string RTT_GATEWAY_IPV6_THIRD = "rttGatewayIpv6Third";
        public const string RTT_GATEWAY_IPV6_FOUR = "rttGatewayIpv6Four";
        public const string GATEWAY_IPV6_NO_OF_RESPONSE = "Gateway_Ipv6_No_ofResponse";
        public const string RTT_IPV4_DNS_FIRST = "rttIpv4DnsFirst";
        public const string RTT_IPV4_DNS_SECOND = "rttIpv4DnsSecond";
        public const string RTT_IPV4_DNS_THIRD = "rttIpv4DnsThird";
        public const string RTT_IPV4_DNS_FOUR = "rttIpv4DnsFour";        
        public const string IPV4_DNS_NO_OF_RESPONSE = "ipv4DnsNoofResponse";        
        public const string RTT_TARGET_FIRST = "rttTargetFirst";
        public const string RTT_TARGET_SECOND = "rttTargetSecond";
        public const string RTT_TARGET_THIRD = "rttTargetThird";
        public const string RTT_TARGET_FOUR = "rttTargetFour";
        public const string TARGET_NO_OF_RESPONSE = "TargetNoofResponse";
        /// <summary>
        /// DHCP lease detail keys share one prefix, with "Ipv4" or "Ipv6" after it. Some IPv6 keys
        /// use an underscore before the field name and others do not.
        /// </summary>
        public const string NET_IPV4_MYIP = "netwokIpv4MyIP";
        public const string NET_IPV4_ACKTIME = "netwokIpv4AckTime";
        public const string NET_IPV4_LEASETIME = "netwokIpv4LeaseTime";
        public const string NET_IPV4_OFFERTIME = "netwokIpv4OfferTime";
        public const string NET_IPV4_SUBNETMASK = "netwokIpv4SubNetMask";
        public const string NET_IPV4_DHCP_IP = "netwokIpv4DhcpIp";
        public const string NET_IPV6_MYIP = "netwokIpv6MyIP";
        public const string NET_IPV6_ACKTIME = "netwokIpv6AckTime";
        public const string NET_IPV6_LEASETIME = "netwokIpv6LeaseTime";
        public const string NET_IPV6_OFFERTIME = "netwokIpv6OfferTime";
        public const string NET_IPV6_SUBNETMASK = "netwokIpv6SubNetMask";
        public const string NET_IPV6_DHCP_IP = "netwokIpv6_DhcpIp";
        public const string NET_IPV6_VALID_LIFETIME = "netwokIpv6_ValidLifetime";
        public const string RTT_IPV6_DNS_FIRST = "rttIpv6DnsFirst";        
        public const string RTT_IPV6_DNS_SECOND = "rttIpv6DnsSecond";        
        public const string RTT_IPV6_DNS_THIRD = "rttIpv6DnsThird";        
        public const string RTT_IPV6_DNS_FOUR = "rttIpv6DnsFour";      
        public const string IPV6_DNS_NO_OF_RESPONSE = "ipv6DnsNoofResponse";
        public const string IPV6_DNS_COUNT = "ipv6DnsCount";
        public const string PACKET_SIZE = "packetSize";
        public const string DNS_COUNT = "dnsCount";
        public const string SWITCH_AND_POE = "SwitchAndPoe";
        public const string DEVICE_TYPE = "LinkIQ";
        public const string NOT_SET = "NOT-SET";
        /// <summary>
        /// Ping error words in lower case without separators; text from another source must be
        /// normalised the same way before it will match.
        /// </summary>
        public const string DESTINATION_PROHIBITED = "destinationprohibited";
        public const string DESTINATION_UNKNOWN = "destinationunknown";
        public const string DESTINATION_UNREACHABLE = "destinationunreachable";
        public const string INVALID_INTERFACE = "invalidinterface";
        public const string INVALID_IPADDRESS = "invalidipaddress";
        public const string REDIRECT = "redirect";
        public const string REQUEST_FAILED = "requestfailed";
        public const string REQUEST_TIMEDOUT = "requesttimedout";
        public const string REDIRECT_RECIEVED = "redirectreceived";
        public const string DHCP_UNAVAILABLE = "dhcpunavailable";
        public const string IPV6_NET_COUNT = "ipv6NetCount";
        /// <summary>
        /// Sort direction text.
        /// </summary>
        public const string DIRECTION = "Ascending";
        /// <summary>
        /// Wi-Fi warning keys that stand behind the numbered NOTE names.
        /// </summary>
        public const string NOTE1 = "WarnIllegalChannel";
        public const string NOTE2 = "WarnChannelInterference";
        public const string NOTE3 = "WarnWeakSecurity";
        public const string WIFICONNECT = "WifiConnect";
        public const string ST_DB_UNIT = "dB";        
        public const string ST_PASS = "Pass";
        public const string ST_FAIL = "Fail";
        /// <summary>
        /// Fiber result keys; the inner and outer keys share the FIBERS value as a prefix followed
        /// by a hyphen.
        /// </summary>
        public const string FIBER_OUTER = "fibers-outer";
        public const string FIBER_INNER = "fibers-inner";
        public const string FIBERS = "fibers";
        public const string ST_DBM_UNIT = "dBm";        
        /// <summary>
        /// Direction labels for the two ends; ST_ENDS equals END1 + "/" + END2, "End 1/End 2".
        /// </summary>
        public const string ST_FIBEREND1 = "M->R";
        public const string ST_FIBEREND2 = "R->M";
        public const string ST_1310 = "1310";
        public const string ST_1550 = "1550";        
        public const string ST_OPEN = "Open";
        /// <summary>
        /// Two placeholder forms that differ by one hyphen ("--" and "---"), so a comparison must
        /// use the one that was written.
        /// </summary>
        public const string ST_MARGIN = "--";
        public const string ST_BROKEN_MARGIN = "---";
        public const string ST_MIN = "min";
        public const string ST_ENDS = "End 1/End 2";        
        public const string END1 = "End 1";
        public const string END2 = "End 2";
        public const string ST_NM = "nm";
        public const string ST_UPPERLIMIT = "Upper Limit";
        public const string ST_LOWERLIMIT = "Lower Limit";        
        public const string ST_FIBER = "Fiber";
        /// <summary>
        /// Carriage return plus line feed as one string; ST_RSEP and ST_LSEP below hold the same
        /// two characters separately, for splitting.
        /// </summary>
        public const string ST_SEPT = "\r\n";
        /// <summary>
        /// Despite the name, the value is a single double-quote character, used to wrap a CSV
        /// field.
        /// </summary>
        public const string ST_SLASH = "\"";
        /// <summary>
        /// Two double quotes, the form a quote character takes inside a quoted CSV field.
        /// </summary>
        public const string ST_DSLASH = "\"\"";        
        /// <summary>
        /// An equals sign followed by a double quote.
        /// </summary>
        public const string ST_ESLASH = "=\"";
        /// <summary>
        /// Written as the first line of a CSV file, this declares ";" as the field separator to
        /// spreadsheet programs that honour it.
        /// </summary>
        public const string ST_SEP = "sep=;";
        /// <summary>
        /// Culture names. fr-FR formats decimals with a comma and en-US with a point, so numbers
        /// formatted with fr-FR contain commas.
        /// </summary>
        public const string ST_US = "en-US";
        public const string ST_ER = "fr-FR";
        /// <summary>        
        /// carriage return        
        /// </summary>
        public const char ST_RSEP = '\r';
        /// <summary>
        /// newline (line feed)  
        /// </summary>
        public const char ST_LSEP = '\n';
        /// <summary>        
        /// Default value        
        /// </summary>
        public const string ST_ZERO = "0.00";
        /// <summary>
        /// A double used for numeric zero tests; exact equality with it does not match tiny
        /// non-zero values.
        /// </summary>
        public const double CF_ZERO = 0;
        public const string INVALID_COMMAND = "Invalid Command";
        public const string LINKWARE_UTILITY = "LinkWare Utility";
        public const string CORRECTPINMSG = "Correct PIN entered";
        public const string INCORRECTPINMSG = "Incorrect PIN entered";
        /// <summary>
        /// Ends with a space, so the PIN appended after it is separated by one space:
        /// PINUNLOCKCOMMAND + "1234" gives "pinunlock 1234".
        /// </summary>
        public const string PINUNLOCKCOMMAND = "pinunlock ";
        /// <summary>
        /// File dialog filter string made of description and pattern pairs separated by "|", giving
        /// two choices: CSV files and all files.
        /// </summary>
        public const string ELROYCSVFILTER = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
        /// <summary>
        /// Unit text for signal strength, rates and time axes; ELROY_SS_UNIT holds the same value
        /// as ST_DBM_UNIT.
        /// </summary>
        public const string ELROY_SS_UNIT = "dBm";
        public const string ELROY_TXRX_UNIT = "Mbps";
        public const string ELROY_TIME_UNIT = "Time";
        public const string ELROY_GRAPH_LEGEND = "GraphLegend";
        /// <summary>
        /// DOCUMENTONLY and DOCUMENT_ONLY differ only in the case of "only".
        /// </summary>
        public const string DOCUMENTONLY = "Document Only";
        public const string DOCUMENT_ONLY = "Document only";
        public const string TRC_LIMIT = "TRC Limit";
        public const string _METERS = "Meters";
    }
}
