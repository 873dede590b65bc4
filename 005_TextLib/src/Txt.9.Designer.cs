namespace TextLib {
    public partial class Txt {
        
        public static string SEARCHING_RECORD_OF {
            get {
                return ResourceManager.GetString("SEARCHING_RECORD_OF", resourceCulture);
            }
        }
        
        public static string SECONDS {
            get {
                return ResourceManager.GetString("SECONDS", resourceCulture);
            }
        }
        
        public static string SEE_NOTE_NUMBER {
            get {
                return ResourceManager.GetString("SEE_NOTE_NUMBER", resourceCulture);
            }
        }
        
        public static string SEL_DEF_DIR {
            get {
                return ResourceManager.GetString("SEL_DEF_DIR", resourceCulture);
            }
        }
        
        public static string SEL_HL_ITEMS {
            get {
                return ResourceManager.GetString("SEL_HL_ITEMS", resourceCulture);
            }
        }
        
        public static string SEL_ID_LIST {
            get {
                return ResourceManager.GetString("SEL_ID_LIST", resourceCulture);
            }
        }
        
        public static string SEL_LIST_ITEM_TOEDIT {
            get {
                return ResourceManager.GetString("SEL_LIST_ITEM_TOEDIT", resourceCulture);
            }
        }
        
        public static string SEL_LIST_ITEMS {
            get {
                return ResourceManager.GetString("SEL_LIST_ITEMS", resourceCulture);
            }
        }
        
        public static string SEL_MMC {
            get {
                return ResourceManager.GetString("SEL_MMC", resourceCulture);
            }
        }
        
        public static string SEL_OF_FOLDER {
            get {
                return ResourceManager.GetString("SEL_OF_FOLDER", resourceCulture);
            }
        }
        
        public static string SEL_PROJECT_TO_IMPORT {
            get {
                return ResourceManager.GetString("SEL_PROJECT_TO_IMPORT", resourceCulture);
            }
        }
        
        public static string SEL_PROJECT_TO_UPLOAD {
            get {
                return ResourceManager.GetString("SEL_PROJECT_TO_UPLOAD", resourceCulture);
            }
        }
        
        public static string SEL_REP {
            get {
                return ResourceManager.GetString("SEL_REP", resourceCulture);
            }
        }
        
        public static string SEL_TESTER {
            get {
                return ResourceManager.GetString("SEL_TESTER", resourceCulture);
            }
        }
        
        public static string SEL_TESTER_DESC {
            get {
                return ResourceManager.GetString("SEL_TESTER_DESC", resourceCulture);
            }
        }
        
        public static string SEL_TREE {
            get {
                return ResourceManager.GetString("SEL_TREE", resourceCulture);
            }
        }
        
        public static string SEL_XML_FOLDER {
            get {
                return ResourceManager.GetString("SEL_XML_FOLDER", resourceCulture);
            }
        }
        
        public static string SELECT_ALL {
            get {
                return ResourceManager.GetString("SELECT_ALL", resourceCulture);
            }
        }
        
        public static string SELECT_ALL_LIST_ITEMS {
            get {
                return ResourceManager.GetString("SELECT_ALL_LIST_ITEMS", resourceCulture);
            }
        }
        
        public static string SELECT_CLOUD_ACCOUNT {
            get {
                return ResourceManager.GetString("SELECT_CLOUD_ACCOUNT", resourceCulture);
            }
        }
        
        public static string SELECT_COUNT {
            get {
                return ResourceManager.GetString("SELECT_COUNT", resourceCulture);
            }
        }
        
        public static string SELECT_DATE {
            get {
                return ResourceManager.GetString("SELECT_DATE", resourceCulture);
            }
        }
        
        public static string SELECT_EVENT_LOCATION {
            get {
                return ResourceManager.GetString("SELECT_EVENT_LOCATION", resourceCulture);
            }
        }
        
        public static string SELECT_FILE {
            get {
                return ResourceManager.GetString("SELECT_FILE", resourceCulture);
            }
        }
        
        public static string SELECT_FOLDER {
            get {
                return ResourceManager.GetString("SELECT_FOLDER", resourceCulture);
            }
        }
        
        public static string SELECT_FOLDER2 {
            get {
                return ResourceManager.GetString("SELECT_FOLDER2", resourceCulture);
            }
        }
        
        public static string SELECT_IMPORT_LOCATION {
            get {
                return ResourceManager.GetString("SELECT_IMPORT_LOCATION", resourceCulture);
            }
        }
        
        public static string SELECT_ITEMS {
            get {
                return ResourceManager.GetString("SELECT_ITEMS", resourceCulture);
            }
        }
        
        public static string SELECT_MERGE {
            get {
                return ResourceManager.GetString("SELECT_MERGE", resourceCulture);
            }
        }
        
        public static string SELECT_NEW {
            get {
                return ResourceManager.GetString("SELECT_NEW", resourceCulture);
            }
        }
        
        public static string SELECT_ORG {
            get {
                return ResourceManager.GetString("SELECT_ORG", resourceCulture);
            }
        }
        
        public static string SELECT_TRACE_FIBER {
            get {
                return ResourceManager.GetString("SELECT_TRACE_FIBER", resourceCulture);
            }
        }
        
        public static string SELECT_TRACE_FIBER2 {
            get {
                return ResourceManager.GetString("SELECT_TRACE_FIBER2", resourceCulture);
            }
        }
        
        public static string SELECT_TREE_ITEM {
            get {
                return ResourceManager.GetString("SELECT_TREE_ITEM", resourceCulture);
            }
        }
        
        public static string SELECT_USB_DRIVE {
            get {
                return ResourceManager.GetString("SELECT_USB_DRIVE", resourceCulture);
            }
        }
        
        public static string SEP_DATA_FILES {
            get {
                return ResourceManager.GetString("SEP_DATA_FILES", resourceCulture);
            }
        }
        
        public static string SEQUENCE {
            get {
                return ResourceManager.GetString("SEQUENCE", resourceCulture);
            }
        }
        
        public static string SER_OPTIONS {
            get {
                return ResourceManager.GetString("SER_OPTIONS", resourceCulture);
            }
        }
        
        public static string SERIAL_ERROR {
            get {
                return ResourceManager.GetString("SERIAL_ERROR", resourceCulture);
            }
        }
        
        public static string SERIAL_NUMBER {
            get {
                return ResourceManager.GetString("SERIAL_NUMBER", resourceCulture);
            }
        }
        
        public static string SERIAL_NUMBER_LABEL {
            get {
                return ResourceManager.GetString("SERIAL_NUMBER_LABEL", resourceCulture);
            }
        }
        
        public static string SERIAL_PORT {
            get {
                return ResourceManager.GetString("SERIAL_PORT", resourceCulture);
            }
        }
        
        public static string SERIAL_TIMEOUT {
            get {
                return ResourceManager.GetString("SERIAL_TIMEOUT", resourceCulture);
            }
        }
        
        public static string SERVER {
            get {
                return ResourceManager.GetString("SERVER", resourceCulture);
            }
        }
        
        public static string SERVICE_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("SERVICE_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string SERVICE_NOT_FOUND {
            get {
                return ResourceManager.GetString("SERVICE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string SERVICE_NOT_RESPONDING {
            get {
                return ResourceManager.GetString("SERVICE_NOT_RESPONDING", resourceCulture);
            }
        }
        
        public static string SERVICE_PROBLEM {
            get {
                return ResourceManager.GetString("SERVICE_PROBLEM", resourceCulture);
            }
        }
        
        public static string SERVICE_REC {
            get {
                return ResourceManager.GetString("SERVICE_REC", resourceCulture);
            }
        }
        
        public static string SERVICE_REQ_FAIL_NOT_REGD {
            get {
                return ResourceManager.GetString("SERVICE_REQ_FAIL_NOT_REGD", resourceCulture);
            }
        }
        
        public static string SERVICE_REQUEST_FAIL {
            get {
                return ResourceManager.GetString("SERVICE_REQUEST_FAIL", resourceCulture);
            }
        }
        
        public static string SET {
            get {
                return ResourceManager.GetString("SET", resourceCulture);
            }
        }
        
        public static string SET_AS_REF {
            get {
                return ResourceManager.GetString("SET_AS_REF", resourceCulture);
            }
        }
        
        public static string SET_COMPARE_REF {
            get {
                return ResourceManager.GetString("SET_COMPARE_REF", resourceCulture);
            }
        }
        
        public static string SET_CURSOR {
            get {
                return ResourceManager.GetString("SET_CURSOR", resourceCulture);
            }
        }
        
        public static string SET_CURSOR_AT_MOUSE {
            get {
                return ResourceManager.GetString("SET_CURSOR_AT_MOUSE", resourceCulture);
            }
        }
        
        public static string SET_ITEM {
            get {
                return ResourceManager.GetString("SET_ITEM", resourceCulture);
            }
        }
        
        public static string SET_MARK {
            get {
                return ResourceManager.GetString("SET_MARK", resourceCulture);
            }
        }
        
        public static string SET_MARK_AT_MOUSE {
            get {
                return ResourceManager.GetString("SET_MARK_AT_MOUSE", resourceCulture);
            }
        }
        
        public static string SET_MARKER1_AT_MOUSE {
            get {
                return ResourceManager.GetString("SET_MARKER1_AT_MOUSE", resourceCulture);
            }
        }
        
        public static string SET_MARKER2_AT_MOUSE {
            get {
                return ResourceManager.GetString("SET_MARKER2_AT_MOUSE", resourceCulture);
            }
        }
        
        public static string SET_REF_TRACE {
            get {
                return ResourceManager.GetString("SET_REF_TRACE", resourceCulture);
            }
        }
        
        public static string SET_SCALE_DEFAULT {
            get {
                return ResourceManager.GetString("SET_SCALE_DEFAULT", resourceCulture);
            }
        }
        
        public static string SET_SPAN_START_TO_EVENT {
            get {
                return ResourceManager.GetString("SET_SPAN_START_TO_EVENT", resourceCulture);
            }
        }
        
        public static string SET_SPAN_STOP_TO_EVENT {
            get {
                return ResourceManager.GetString("SET_SPAN_STOP_TO_EVENT", resourceCulture);
            }
        }
        
        public static string SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS", resourceCulture);
            }
        }
        
        public static string SETUP {
            get {
                return ResourceManager.GetString("SETUP", resourceCulture);
            }
        }
        
        public static string SETUP_FAULT_ANOM_THRESHOLD_LABEL_PNT {
            get {
                return ResourceManager.GetString("SETUP_FAULT_ANOM_THRESHOLD_LABEL_PNT", resourceCulture);
            }
        }
        
        public static string SETUPS_TFS {
            get {
                return ResourceManager.GetString("SETUPS_TFS", resourceCulture);
            }
        }
        
        public static string SETUPS_ULU {
            get {
                return ResourceManager.GetString("SETUPS_ULU", resourceCulture);
            }
        }
        
        public static string SHIELD_AB {
            get {
                return ResourceManager.GetString("SHIELD_AB", resourceCulture);
            }
        }
        
        public static string SHIELD_TEST_LABEL_PNT {
            get {
                return ResourceManager.GetString("SHIELD_TEST_LABEL_PNT", resourceCulture);
            }
        }
        
        public static string SHIELD_TST {
            get {
                return ResourceManager.GetString("SHIELD_TST", resourceCulture);
            }
        }
        
        public static string SHIFT_DOWN {
            get {
                return ResourceManager.GetString("SHIFT_DOWN", resourceCulture);
            }
        }
        
        public static string SHIFT_HORZ {
            get {
                return ResourceManager.GetString("SHIFT_HORZ", resourceCulture);
            }
        }
        
        public static string SHIFT_UP {
            get {
                return ResourceManager.GetString("SHIFT_UP", resourceCulture);
            }
        }
        
        public static string SHIFT_VERT {
            get {
                return ResourceManager.GetString("SHIFT_VERT", resourceCulture);
            }
        }
        
        public static string SHORT_CHAR {
            get {
                return ResourceManager.GetString("SHORT_CHAR", resourceCulture);
            }
        }
        
        public static string SHOW_1300 {
            get {
                return ResourceManager.GetString("SHOW_1300", resourceCulture);
            }
        }
        
        public static string SHOW_1300_ONLY {
            get {
                return ResourceManager.GetString("SHOW_1300_ONLY", resourceCulture);
            }
        }
        
        public static string SHOW_1310 {
            get {
                return ResourceManager.GetString("SHOW_1310", resourceCulture);
            }
        }
        
        public static string SHOW_1310_ONLY {
            get {
                return ResourceManager.GetString("SHOW_1310_ONLY", resourceCulture);
            }
        }
        
        public static string SHOW_1550 {
            get {
                return ResourceManager.GetString("SHOW_1550", resourceCulture);
            }
        }
        
        public static string SHOW_1550_ONLY {
            get {
                return ResourceManager.GetString("SHOW_1550_ONLY", resourceCulture);
            }
        }
        
        public static string SHOW_850 {
            get {
                return ResourceManager.GetString("SHOW_850", resourceCulture);
            }
        }
        
        public static string SHOW_850_ONLY {
            get {
                return ResourceManager.GetString("SHOW_850_ONLY", resourceCulture);
            }
        }
        
        public static string SHOW_BOTH_ENDS {
            get {
                return ResourceManager.GetString("SHOW_BOTH_ENDS", resourceCulture);
            }
        }
        
        public static string SHOW_BOTH_WLS {
            get {
                return ResourceManager.GetString("SHOW_BOTH_WLS", resourceCulture);
            }
        }
        
        public static string SHOW_END_IMG {
            get {
                return ResourceManager.GetString("SHOW_END_IMG", resourceCulture);
            }
        }
        
        public static string SHOW_END1_ONLY {
            get {
                return ResourceManager.GetString("SHOW_END1_ONLY", resourceCulture);
            }
        }
        
        public static string SHOW_END2_ONLY {
            get {
                return ResourceManager.GetString("SHOW_END2_ONLY", resourceCulture);
            }
        }
        
        public static string SHOW_EVENT_MAP {
            get {
                return ResourceManager.GetString("SHOW_EVENT_MAP", resourceCulture);
            }
        }
        
        public static string SHOW_LIMIT_BUDGET_CALCS {
            get {
                return ResourceManager.GetString("SHOW_LIMIT_BUDGET_CALCS", resourceCulture);
            }
        }
        
        public static string SHOW_MULTIMODE {
            get {
                return ResourceManager.GetString("SHOW_MULTIMODE", resourceCulture);
            }
        }
        
        public static string SHOW_NEXT_MSMT {
            get {
                return ResourceManager.GetString("SHOW_NEXT_MSMT", resourceCulture);
            }
        }
        
        public static string SHOW_NONACTIVE {
            get {
                return ResourceManager.GetString("SHOW_NONACTIVE", resourceCulture);
            }
        }
        
        public static string SHOW_PIN {
            get {
                return ResourceManager.GetString("SHOW_PIN", resourceCulture);
            }
        }
        
        public static string SHOW_PTS_VALUES {
            get {
                return ResourceManager.GetString("SHOW_PTS_VALUES", resourceCulture);
            }
        }
        
        public static string SHOW_RINGS {
            get {
                return ResourceManager.GetString("SHOW_RINGS", resourceCulture);
            }
        }
        
        public static string SHOW_SEL_TRACES {
            get {
                return ResourceManager.GetString("SHOW_SEL_TRACES", resourceCulture);
            }
        }
        
        public static string SHOW_SINGLEMODE {
            get {
                return ResourceManager.GetString("SHOW_SINGLEMODE", resourceCulture);
            }
        }
        
        public static string SHOW_TOOL_TIPS {
            get {
                return ResourceManager.GetString("SHOW_TOOL_TIPS", resourceCulture);
            }
        }
        
        public static string SIGN_IN {
            get {
                return ResourceManager.GetString("SIGN_IN", resourceCulture);
            }
        }
        
        public static string SIGN_IN_REGISTER {
            get {
                return ResourceManager.GetString("SIGN_IN_REGISTER", resourceCulture);
            }
        }
        
        public static string SIGN_IN_UPDATE {
            get {
                return ResourceManager.GetString("SIGN_IN_UPDATE", resourceCulture);
            }
        }
        
        public static string SIGN_OUT {
            get {
                return ResourceManager.GetString("SIGN_OUT", resourceCulture);
            }
        }
        
        public static string SIGNOUT_WARN {
            get {
                return ResourceManager.GetString("SIGNOUT_WARN", resourceCulture);
            }
        }
        
        public static string SIGNUP {
            get {
                return ResourceManager.GetString("SIGNUP", resourceCulture);
            }
        }
        
        public static string SIMPLIFIBER_COMM_ERROR {
            get {
                return ResourceManager.GetString("SIMPLIFIBER_COMM_ERROR", resourceCulture);
            }
        }
        
        public static string SIMPLIFIBER_UTILITIES {
            get {
                return ResourceManager.GetString("SIMPLIFIBER_UTILITIES", resourceCulture);
            }
        }
        
        public static string SINGLEMODE {
            get {
                return ResourceManager.GetString("SINGLEMODE", resourceCulture);
            }
        }
        
        public static string SITE {
            get {
                return ResourceManager.GetString("SITE", resourceCulture);
            }
        }
        
        public static string SITE_ID {
            get {
                return ResourceManager.GetString("SITE_ID", resourceCulture);
            }
        }
        
        public static string SITE_NAME_LABEL_PNT {
            get {
                return ResourceManager.GetString("SITE_NAME_LABEL_PNT", resourceCulture);
            }
        }
        
        public static string SITE_PROP {
            get {
                return ResourceManager.GetString("SITE_PROP", resourceCulture);
            }
        }
        
        public static string SITE_REC {
            get {
                return ResourceManager.GetString("SITE_REC", resourceCulture);
            }
        }
        
        public static string SK_RETRY {
            get {
                return ResourceManager.GetString("SK_RETRY", resourceCulture);
            }
        }
        
        public static string SK_VIEW_PNT {
            get {
                return ResourceManager.GetString("SK_VIEW_PNT", resourceCulture);
            }
        }
        
        public static string SKIP_ALL {
            get {
                return ResourceManager.GetString("SKIP_ALL", resourceCulture);
            }
        }
        
        public static string SKIP_THIS {
            get {
                return ResourceManager.GetString("SKIP_THIS", resourceCulture);
            }
        }
        
        public static string SKIPPED_COUNT {
            get {
                return ResourceManager.GetString("SKIPPED_COUNT", resourceCulture);
            }
        }
        
        public static string SLOW {
            get {
                return ResourceManager.GetString("SLOW", resourceCulture);
            }
        }
        
        public static string SM_1310END1 {
            get {
                return ResourceManager.GetString("SM_1310END1", resourceCulture);
            }
        }
        
        public static string SM_1310END2 {
            get {
                return ResourceManager.GetString("SM_1310END2", resourceCulture);
            }
        }
        
        public static string SM_1550END1 {
            get {
                return ResourceManager.GetString("SM_1550END1", resourceCulture);
            }
        }
        
        public static string SM_1550END2 {
            get {
                return ResourceManager.GetString("SM_1550END2", resourceCulture);
            }
        }
        
        public static string SM_SUMMARY {
            get {
                return ResourceManager.GetString("SM_SUMMARY", resourceCulture);
            }
        }
        
        public static string SMART_REM_LC {
            get {
                return ResourceManager.GetString("SMART_REM_LC", resourceCulture);
            }
        }
        
        public static string SNMP_RD {
            get {
                return ResourceManager.GetString("SNMP_RD", resourceCulture);
            }
        }
        
        public static string SNMP_TRAP {
            get {
                return ResourceManager.GetString("SNMP_TRAP", resourceCulture);
            }
        }
        
        public static string SNMP_TRAP_ADVISORY {
            get {
                return ResourceManager.GetString("SNMP_TRAP_ADVISORY", resourceCulture);
            }
        }
        
        public static string SNMP_TRAP_COMM {
            get {
                return ResourceManager.GetString("SNMP_TRAP_COMM", resourceCulture);
            }
        }
        
        public static string SNMP_TRAP_CRITICAL {
            get {
                return ResourceManager.GetString("SNMP_TRAP_CRITICAL", resourceCulture);
            }
        }
        
        public static string SNMP_TRAP_MAJOR {
            get {
                return ResourceManager.GetString("SNMP_TRAP_MAJOR", resourceCulture);
            }
        }
        
        public static string SNMP_TRAP_MINOR {
            get {
                return ResourceManager.GetString("SNMP_TRAP_MINOR", resourceCulture);
            }
        }
        
        public static string SNMP_TRAP_TYPES {
            get {
                return ResourceManager.GetString("SNMP_TRAP_TYPES", resourceCulture);
            }
        }
        
        public static string SNMP_TRAP_VER {
            get {
                return ResourceManager.GetString("SNMP_TRAP_VER", resourceCulture);
            }
        }
        
        public static string SNMP_WR {
            get {
                return ResourceManager.GetString("SNMP_WR", resourceCulture);
            }
        }
        
        public static string SOME_NOT_EXPORTED {
            get {
                return ResourceManager.GetString("SOME_NOT_EXPORTED", resourceCulture);
            }
        }
        
        public static string SOME_TRACES_NOT_VIEWABLE {
            get {
                return ResourceManager.GetString("SOME_TRACES_NOT_VIEWABLE", resourceCulture);
            }
        }
        
        public static string SOMETHING_WENT_WRONG {
            get {
                return ResourceManager.GetString("SOMETHING_WENT_WRONG", resourceCulture);
            }
        }
        
        public static string SORTING_REC_LIST {
            get {
                return ResourceManager.GetString("SORTING_REC_LIST", resourceCulture);
            }
        }
        
        public static string SPAN_ATTN_COEF {
            get {
                return ResourceManager.GetString("SPAN_ATTN_COEF", resourceCulture);
            }
        }
        
        public static string SPAN_EVENTS {
            get {
                return ResourceManager.GetString("SPAN_EVENTS", resourceCulture);
            }
        }
        
        public static string SPAN_IS_INVALID {
            get {
                return ResourceManager.GetString("SPAN_IS_INVALID", resourceCulture);
            }
        }
        
        public static string SPAN_LENGTH {
            get {
                return ResourceManager.GetString("SPAN_LENGTH", resourceCulture);
            }
        }
        
        public static string SPAN_LOSS {
            get {
                return ResourceManager.GetString("SPAN_LOSS", resourceCulture);
            }
        }
        
        public static string SPAN_MUST_BE_SEGMENT {
            get {
                return ResourceManager.GetString("SPAN_MUST_BE_SEGMENT", resourceCulture);
            }
        }
        
        public static string SPAN_RESULTS {
            get {
                return ResourceManager.GetString("SPAN_RESULTS", resourceCulture);
            }
        }
        
        public static string SPAN_START {
            get {
                return ResourceManager.GetString("SPAN_START", resourceCulture);
            }
        }
        
        public static string SPAN_START_FORMATTED {
            get {
                return ResourceManager.GetString("SPAN_START_FORMATTED", resourceCulture);
            }
        }
        
        public static string SPAN_START_NO_BACKSCATTER {
            get {
                return ResourceManager.GetString("SPAN_START_NO_BACKSCATTER", resourceCulture);
            }
        }
        
        public static string SPAN_STOP {
            get {
                return ResourceManager.GetString("SPAN_STOP", resourceCulture);
            }
        }
        
        public static string SPAN_STOP_FORMATTED {
            get {
                return ResourceManager.GetString("SPAN_STOP_FORMATTED", resourceCulture);
            }
        }
        
        public static string SPAN_STOP_NO_BACKSCATTER {
            get {
                return ResourceManager.GetString("SPAN_STOP_NO_BACKSCATTER", resourceCulture);
            }
        }
        
        public static string SPAN_TESTED_ON_TESTER {
            get {
                return ResourceManager.GetString("SPAN_TESTED_ON_TESTER", resourceCulture);
            }
        }
        
        public static string SPEC_FILE {
            get {
                return ResourceManager.GetString("SPEC_FILE", resourceCulture);
            }
        }
        
        public static string SPLICE_LOSS {
            get {
                return ResourceManager.GetString("SPLICE_LOSS", resourceCulture);
            }
        }
        
        public static string SPLICES_FMT {
            get {
                return ResourceManager.GetString("SPLICES_FMT", resourceCulture);
            }
        }
        
        public static string SPLIT_PAIRS_LABEL_PNT {
            get {
                return ResourceManager.GetString("SPLIT_PAIRS_LABEL_PNT", resourceCulture);
            }
        }
        
        public static string SPLITTER_NUMBER {
            get {
                return ResourceManager.GetString("SPLITTER_NUMBER", resourceCulture);
            }
        }
        
        public static string SPLITTER_RATIO {
            get {
                return ResourceManager.GetString("SPLITTER_RATIO", resourceCulture);
            }
        }
        
        public static string SPLITTER_SETTINGS {
            get {
                return ResourceManager.GetString("SPLITTER_SETTINGS", resourceCulture);
            }
        }
        
        public static string SPLITTERS_NOT_FOUND {
            get {
                return ResourceManager.GetString("SPLITTERS_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string SR {
            get {
                return ResourceManager.GetString("SR", resourceCulture);
            }
        }
        
        public static string ST_OR_SC {
            get {
                return ResourceManager.GetString("ST_OR_SC", resourceCulture);
            }
        }
        
        public static string STANDARD {
            get {
                return ResourceManager.GetString("STANDARD", resourceCulture);
            }
        }
        
        public static string START {
            get {
                return ResourceManager.GetString("START", resourceCulture);
            }
        }
        
        public static string START_ID {
            get {
                return ResourceManager.GetString("START_ID", resourceCulture);
            }
        }
        
        public static string STARTING_GROUP_TRACE {
            get {
                return ResourceManager.GetString("STARTING_GROUP_TRACE", resourceCulture);
            }
        }
        
        public static string STATE {
            get {
                return ResourceManager.GetString("STATE", resourceCulture);
            }
        }
        
        public static string STATIC {
            get {
                return ResourceManager.GetString("STATIC", resourceCulture);
            }
        }
        
        public static string STATS {
            get {
                return ResourceManager.GetString("STATS", resourceCulture);
            }
        }
        
        public static string STATS_ADMIN_NEEDED {
            get {
                return ResourceManager.GetString("STATS_ADMIN_NEEDED", resourceCulture);
            }
        }
        
        public static string STATS_DEMO {
            get {
                return ResourceManager.GetString("STATS_DEMO", resourceCulture);
            }
        }
        
        public static string STATS_DEMO_INTRO {
            get {
                return ResourceManager.GetString("STATS_DEMO_INTRO", resourceCulture);
            }
        }
        
        public static string STATS_DEMO_LIMIT {
            get {
                return ResourceManager.GetString("STATS_DEMO_LIMIT", resourceCulture);
            }
        }
        
        public static string STATS_DEMO2 {
            get {
                return ResourceManager.GetString("STATS_DEMO2", resourceCulture);
            }
        }
        
        public static string STATS_DEMOWARN {
            get {
                return ResourceManager.GetString("STATS_DEMOWARN", resourceCulture);
            }
        }
        
        public static string STATS_ENABLED {
            get {
                return ResourceManager.GetString("STATS_ENABLED", resourceCulture);
            }
        }
        
        public static string STATS_FREE {
            get {
                return ResourceManager.GetString("STATS_FREE", resourceCulture);
            }
        }
        
        public static string STATS_FREE_EXPIRE {
            get {
                return ResourceManager.GetString("STATS_FREE_EXPIRE", resourceCulture);
            }
        }
        
        public static string STATS_FREE_LAUNCH {
            get {
                return ResourceManager.GetString("STATS_FREE_LAUNCH", resourceCulture);
            }
        }
        
        public static string STATS_KEYCODE_ENABLE1 {
            get {
                return ResourceManager.GetString("STATS_KEYCODE_ENABLE1", resourceCulture);
            }
        }
        
        public static string STATS_KEYCODE_ENABLE2 {
            get {
                return ResourceManager.GetString("STATS_KEYCODE_ENABLE2", resourceCulture);
            }
        }
        
        public static string STATS_NOTINSTALLED {
            get {
                return ResourceManager.GetString("STATS_NOTINSTALLED", resourceCulture);
            }
        }
        
        public static string STATS_RUNNING {
            get {
                return ResourceManager.GetString("STATS_RUNNING", resourceCulture);
            }
        }
        
        public static string STATS_TIMELIMITED {
            get {
                return ResourceManager.GetString("STATS_TIMELIMITED", resourceCulture);
            }
        }
        
        public static string STATUS {
            get {
                return ResourceManager.GetString("STATUS", resourceCulture);
            }
        }
        
        public static string STD_BMAP {
            get {
                return ResourceManager.GetString("STD_BMAP", resourceCulture);
            }
        }
        
        public static string STD_DEV {
            get {
                return ResourceManager.GetString("STD_DEV", resourceCulture);
            }
        }
        
        public static string STD_SRC_WARN {
            get {
                return ResourceManager.GetString("STD_SRC_WARN", resourceCulture);
            }
        }
        
        public static string STD_UPDATE_SRC_FL {
            get {
                return ResourceManager.GetString("STD_UPDATE_SRC_FL", resourceCulture);
            }
        }
        
        public static string STOP {
            get {
                return ResourceManager.GetString("STOP", resourceCulture);
            }
        }
        
        public static string STOP_IMPORT {
            get {
                return ResourceManager.GetString("STOP_IMPORT", resourceCulture);
            }
        }
        
        public static string STOPPED {
            get {
                return ResourceManager.GetString("STOPPED", resourceCulture);
            }
        }
        
        public static string STOPPED_IMPORT {
            get {
                return ResourceManager.GetString("STOPPED_IMPORT", resourceCulture);
            }
        }
        
        public static string STOPPED_IMPORT_SUMMS {
            get {
                return ResourceManager.GetString("STOPPED_IMPORT_SUMMS", resourceCulture);
            }
        }
        
        public static string STOREPLOT {
            get {
                return ResourceManager.GetString("STOREPLOT", resourceCulture);
            }
        }
        
        public static string STRAIGHT {
            get {
                return ResourceManager.GetString("STRAIGHT", resourceCulture);
            }
        }
        
        public static string SUB_MASK {
            get {
                return ResourceManager.GetString("SUB_MASK", resourceCulture);
            }
        }
        
        public static string SUCCESS {
            get {
                return ResourceManager.GetString("SUCCESS", resourceCulture);
            }
        }
        
        public static string SUCCESS_LOGIN {
            get {
                return ResourceManager.GetString("SUCCESS_LOGIN", resourceCulture);
            }
        }
        
        public static string SUM_FONT_SZ {
            get {
                return ResourceManager.GetString("SUM_FONT_SZ", resourceCulture);
            }
        }
        
        public static string SUM_ITEMS {
            get {
                return ResourceManager.GetString("SUM_ITEMS", resourceCulture);
            }
        }
        
        public static string SUM_LITEMS {
            get {
                return ResourceManager.GetString("SUM_LITEMS", resourceCulture);
            }
        }
        
        public static string SUM_STAR {
            get {
                return ResourceManager.GetString("SUM_STAR", resourceCulture);
            }
        }
        
        public static string SUMMARY {
            get {
                return ResourceManager.GetString("SUMMARY", resourceCulture);
            }
        }
        
        public static string SUMMARY_IMP_SOME {
            get {
                return ResourceManager.GetString("SUMMARY_IMP_SOME", resourceCulture);
            }
        }
        
        public static string SUP_SPEEDS {
            get {
                return ResourceManager.GetString("SUP_SPEEDS", resourceCulture);
            }
        }
        
        public static string SW_UPDATE {
            get {
                return ResourceManager.GetString("SW_UPDATE", resourceCulture);
            }
        }
        
        public static string SW_UPDATE_CONNECTED {
            get {
                return ResourceManager.GetString("SW_UPDATE_CONNECTED", resourceCulture);
            }
        }
        
        public static string SW_UPDATE_SRC_FL {
            get {
                return ResourceManager.GetString("SW_UPDATE_SRC_FL", resourceCulture);
            }
        }
        
        public static string SW_UPDATE_WARN_43K {
            get {
                return ResourceManager.GetString("SW_UPDATE_WARN_43K", resourceCulture);
            }
        }
        
        public static string SW_UPDATE_WARN1 {
            get {
                return ResourceManager.GetString("SW_UPDATE_WARN1", resourceCulture);
            }
        }
        
        public static string SW_UPDATE_WARN2 {
            get {
                return ResourceManager.GetString("SW_UPDATE_WARN2", resourceCulture);
            }
        }
        
        public static string SW_UPTODATE {
            get {
                return ResourceManager.GetString("SW_UPTODATE", resourceCulture);
            }
        }
        
        public static string SW_VER_AVAIL {
            get {
                return ResourceManager.GetString("SW_VER_AVAIL", resourceCulture);
            }
        }
        
        public static string SW_VER_AVAIL2 {
            get {
                return ResourceManager.GetString("SW_VER_AVAIL2", resourceCulture);
            }
        }
    }
}
