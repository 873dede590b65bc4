namespace TextLib {
    public partial class Txt {
        
        public static string OMNI_PLCAL_COMM {
            get {
                return ResourceManager.GetString("OMNI_PLCAL_COMM", resourceCulture);
            }
        }
        
        public static string OMNI_PLCAL_SETUP {
            get {
                return ResourceManager.GetString("OMNI_PLCAL_SETUP", resourceCulture);
            }
        }
        
        public static string OMNI_PLCAL_SETUP_FAIL {
            get {
                return ResourceManager.GetString("OMNI_PLCAL_SETUP_FAIL", resourceCulture);
            }
        }
        
        public static string OMNI_PLCAL_START {
            get {
                return ResourceManager.GetString("OMNI_PLCAL_START", resourceCulture);
            }
        }
        
        public static string OMNI_PLCAL_WRITE {
            get {
                return ResourceManager.GetString("OMNI_PLCAL_WRITE", resourceCulture);
            }
        }
        
        public static string OMNI_REMOTE {
            get {
                return ResourceManager.GetString("OMNI_REMOTE", resourceCulture);
            }
        }
        
        public static string OMNI_REMOTE_EXE_ERROR {
            get {
                return ResourceManager.GetString("OMNI_REMOTE_EXE_ERROR", resourceCulture);
            }
        }
        
        public static string OMNI_REQ_SW {
            get {
                return ResourceManager.GetString("OMNI_REQ_SW", resourceCulture);
            }
        }
        
        public static string OMNI_UTILITIES {
            get {
                return ResourceManager.GetString("OMNI_UTILITIES", resourceCulture);
            }
        }
        
        public static string OMNI_WORST_VAL_RESULTS {
            get {
                return ResourceManager.GetString("OMNI_WORST_VAL_RESULTS", resourceCulture);
            }
        }
        
        public static string ON_EVENT {
            get {
                return ResourceManager.GetString("ON_EVENT", resourceCulture);
            }
        }
        
        public static string OPEN_CHAR {
            get {
                return ResourceManager.GetString("OPEN_CHAR", resourceCulture);
            }
        }
        
        public static string OPEN_DETAIL_CSV {
            get {
                return ResourceManager.GetString("OPEN_DETAIL_CSV", resourceCulture);
            }
        }
        
        public static string OPEN_DSETUP {
            get {
                return ResourceManager.GetString("OPEN_DSETUP", resourceCulture);
            }
        }
        
        public static string OPEN_MMC {
            get {
                return ResourceManager.GetString("OPEN_MMC", resourceCulture);
            }
        }
        
        public static string OPEN_PNT {
            get {
                return ResourceManager.GetString("OPEN_PNT", resourceCulture);
            }
        }
        
        public static string OPENED_PROJ {
            get {
                return ResourceManager.GetString("OPENED_PROJ", resourceCulture);
            }
        }
        
        public static string OPENING_FILE {
            get {
                return ResourceManager.GetString("OPENING_FILE", resourceCulture);
            }
        }
        
        public static string OPERATOR {
            get {
                return ResourceManager.GetString("OPERATOR", resourceCulture);
            }
        }
        
        public static string OPERATOR_NAME_LABEL_PNT {
            get {
                return ResourceManager.GetString("OPERATOR_NAME_LABEL_PNT", resourceCulture);
            }
        }
        
        public static string OPTI_FARE_FIBER_SN {
            get {
                return ResourceManager.GetString("OPTI_FARE_FIBER_SN", resourceCulture);
            }
        }
        
        public static string OPTI_NEARE_FIBER_SN {
            get {
                return ResourceManager.GetString("OPTI_NEARE_FIBER_SN", resourceCulture);
            }
        }
        
        public static string OPTION_ENABLE {
            get {
                return ResourceManager.GetString("OPTION_ENABLE", resourceCulture);
            }
        }
        
        public static string ORGANIZATION {
            get {
                return ResourceManager.GetString("ORGANIZATION", resourceCulture);
            }
        }
        
        public static string ORL {
            get {
                return ResourceManager.GetString("ORL", resourceCulture);
            }
        }
        
        public static string ORL_OVERALL {
            get {
                return ResourceManager.GetString("ORL_OVERALL", resourceCulture);
            }
        }
        
        public static string OTDR {
            get {
                return ResourceManager.GetString("OTDR", resourceCulture);
            }
        }
        
        public static string OTDR_BI_AVG {
            get {
                return ResourceManager.GetString("OTDR_BI_AVG", resourceCulture);
            }
        }
        
        public static string OTDR_BIDI_AVG_SPAN {
            get {
                return ResourceManager.GetString("OTDR_BIDI_AVG_SPAN", resourceCulture);
            }
        }
        
        public static string OTDR_BIDIR {
            get {
                return ResourceManager.GetString("OTDR_BIDIR", resourceCulture);
            }
        }
        
        public static string OTDR_BIDIR_AVG_FAILED {
            get {
                return ResourceManager.GetString("OTDR_BIDIR_AVG_FAILED", resourceCulture);
            }
        }
        
        public static string OTDR_BIDIR_AVG_LAUNCH_ONLY {
            get {
                return ResourceManager.GetString("OTDR_BIDIR_AVG_LAUNCH_ONLY", resourceCulture);
            }
        }
        
        public static string OTDR_BIDIR_AVG_MISMATCH_LEN {
            get {
                return ResourceManager.GetString("OTDR_BIDIR_AVG_MISMATCH_LEN", resourceCulture);
            }
        }
        
        public static string OTDR_BIDIR_AVG_MISMATCH_WLS {
            get {
                return ResourceManager.GetString("OTDR_BIDIR_AVG_MISMATCH_WLS", resourceCulture);
            }
        }
        
        public static string OTDR_END1 {
            get {
                return ResourceManager.GetString("OTDR_END1", resourceCulture);
            }
        }
        
        public static string OTDR_END1_2 {
            get {
                return ResourceManager.GetString("OTDR_END1_2", resourceCulture);
            }
        }
        
        public static string OTDR_END1_SPAN {
            get {
                return ResourceManager.GetString("OTDR_END1_SPAN", resourceCulture);
            }
        }
        
        public static string OTDR_END2 {
            get {
                return ResourceManager.GetString("OTDR_END2", resourceCulture);
            }
        }
        
        public static string OTDR_END2_1 {
            get {
                return ResourceManager.GetString("OTDR_END2_1", resourceCulture);
            }
        }
        
        public static string OTDR_END2_NOEND {
            get {
                return ResourceManager.GetString("OTDR_END2_NOEND", resourceCulture);
            }
        }
        
        public static string OTDR_END2_SPAN {
            get {
                return ResourceManager.GetString("OTDR_END2_SPAN", resourceCulture);
            }
        }
        
        public static string OTDR_EVENT_MOD_OPTION_ENDS {
            get {
                return ResourceManager.GetString("OTDR_EVENT_MOD_OPTION_ENDS", resourceCulture);
            }
        }
        
        public static string OTDR_EVENT_MOD_OPTION_FIBERS {
            get {
                return ResourceManager.GetString("OTDR_EVENT_MOD_OPTION_FIBERS", resourceCulture);
            }
        }
        
        public static string OTDR_EVENT_MOD_OPTION_TOLERANCE {
            get {
                return ResourceManager.GetString("OTDR_EVENT_MOD_OPTION_TOLERANCE", resourceCulture);
            }
        }
        
        public static string OTDR_EVENT_MOD_OPTION_WAVELENGTHS {
            get {
                return ResourceManager.GetString("OTDR_EVENT_MOD_OPTION_WAVELENGTHS", resourceCulture);
            }
        }
        
        public static string OTDR_EVT_DETAIL {
            get {
                return ResourceManager.GetString("OTDR_EVT_DETAIL", resourceCulture);
            }
        }
        
        public static string OTDR_PORT {
            get {
                return ResourceManager.GetString("OTDR_PORT", resourceCulture);
            }
        }
        
        public static string OTDR_PORT_QUALITY {
            get {
                return ResourceManager.GetString("OTDR_PORT_QUALITY", resourceCulture);
            }
        }
        
        public static string OTDR_SETTING {
            get {
                return ResourceManager.GetString("OTDR_SETTING", resourceCulture);
            }
        }
        
        public static string OTDR_SPAN {
            get {
                return ResourceManager.GetString("OTDR_SPAN", resourceCulture);
            }
        }
        
        public static string OTDR_SUMMARY {
            get {
                return ResourceManager.GetString("OTDR_SUMMARY", resourceCulture);
            }
        }
        
        public static string OTDR_TRACE_VIEWER {
            get {
                return ResourceManager.GetString("OTDR_TRACE_VIEWER", resourceCulture);
            }
        }
        
        public static string OTDR_TYPE_AUTO {
            get {
                return ResourceManager.GetString("OTDR_TYPE_AUTO", resourceCulture);
            }
        }
        
        public static string OTDR_TYPE_DATA_CENTER {
            get {
                return ResourceManager.GetString("OTDR_TYPE_DATA_CENTER", resourceCulture);
            }
        }
        
        public static string OTDR_TYPE_MANUAL {
            get {
                return ResourceManager.GetString("OTDR_TYPE_MANUAL", resourceCulture);
            }
        }
        
        public static string OTDR_TYPE_PON_AUTO {
            get {
                return ResourceManager.GetString("OTDR_TYPE_PON_AUTO", resourceCulture);
            }
        }
        
        public static string OTDR_TYPE_PON_MANUAL {
            get {
                return ResourceManager.GetString("OTDR_TYPE_PON_MANUAL", resourceCulture);
            }
        }
        
        public static string OTDR_TYPE_SMARTLOOP_AUTO {
            get {
                return ResourceManager.GetString("OTDR_TYPE_SMARTLOOP_AUTO", resourceCulture);
            }
        }
        
        public static string OTDR_TYPE_SMARTLOOP_MANUAL {
            get {
                return ResourceManager.GetString("OTDR_TYPE_SMARTLOOP_MANUAL", resourceCulture);
            }
        }
        
        public static string OTDR_WARN_DAMAGING_REFL {
            get {
                return ResourceManager.GetString("OTDR_WARN_DAMAGING_REFL", resourceCulture);
            }
        }
        
        public static string OUT_TO_IN {
            get {
                return ResourceManager.GetString("OUT_TO_IN", resourceCulture);
            }
        }
        
        public static string OUTER_DARK_FIBERS {
            get {
                return ResourceManager.GetString("OUTER_DARK_FIBERS", resourceCulture);
            }
        }
        
        public static string OUTLET_ID {
            get {
                return ResourceManager.GetString("OUTLET_ID", resourceCulture);
            }
        }
        
        public static string OUTLET_LOC {
            get {
                return ResourceManager.GetString("OUTLET_LOC", resourceCulture);
            }
        }
        
        public static string OUTLET_TYPE {
            get {
                return ResourceManager.GetString("OUTLET_TYPE", resourceCulture);
            }
        }
        
        public static string OVER_RANGE {
            get {
                return ResourceManager.GetString("OVER_RANGE", resourceCulture);
            }
        }
        
        public static string OVERALL_RES {
            get {
                return ResourceManager.GetString("OVERALL_RES", resourceCulture);
            }
        }
        
        public static string OVERWRITE_FILE {
            get {
                return ResourceManager.GetString("OVERWRITE_FILE", resourceCulture);
            }
        }
        
        public static string OVERWRITE_FILES {
            get {
                return ResourceManager.GetString("OVERWRITE_FILES", resourceCulture);
            }
        }
        
        public static string OVERWRITE_WARN {
            get {
                return ResourceManager.GetString("OVERWRITE_WARN", resourceCulture);
            }
        }
        
        public static string PAGE {
            get {
                return ResourceManager.GetString("PAGE", resourceCulture);
            }
        }
        
        public static string PAGE_COUNT {
            get {
                return ResourceManager.GetString("PAGE_COUNT", resourceCulture);
            }
        }
        
        public static string PAGE_SETUP {
            get {
                return ResourceManager.GetString("PAGE_SETUP", resourceCulture);
            }
        }
        
        public static string PAIR_PNT {
            get {
                return ResourceManager.GetString("PAIR_PNT", resourceCulture);
            }
        }
        
        public static string PAIRS_PNT {
            get {
                return ResourceManager.GetString("PAIRS_PNT", resourceCulture);
            }
        }
        
        public static string PARENS_DB {
            get {
                return ResourceManager.GetString("PARENS_DB", resourceCulture);
            }
        }
        
        public static string PARENS_FT {
            get {
                return ResourceManager.GetString("PARENS_FT", resourceCulture);
            }
        }
        
        public static string PARENS_METERS {
            get {
                return ResourceManager.GetString("PARENS_METERS", resourceCulture);
            }
        }
        
        public static string PARENS_OHMS {
            get {
                return ResourceManager.GetString("PARENS_OHMS", resourceCulture);
            }
        }
        
        public static string PARSE_DEFINE {
            get {
                return ResourceManager.GetString("PARSE_DEFINE", resourceCulture);
            }
        }
        
        public static string PARSE_METHOD {
            get {
                return ResourceManager.GetString("PARSE_METHOD", resourceCulture);
            }
        }
        
        public static string PARSE_USE_DEL {
            get {
                return ResourceManager.GetString("PARSE_USE_DEL", resourceCulture);
            }
        }
        
        public static string PASS {
            get {
                return ResourceManager.GetString("PASS", resourceCulture);
            }
        }
        
        public static string PASS_ACCEPTABLE {
            get {
                return ResourceManager.GetString("PASS_ACCEPTABLE", resourceCulture);
            }
        }
        
        public static string PASS_ACCEPTABLE_PNT {
            get {
                return ResourceManager.GetString("PASS_ACCEPTABLE_PNT", resourceCulture);
            }
        }
        
        public static string PASS_PNT {
            get {
                return ResourceManager.GetString("PASS_PNT", resourceCulture);
            }
        }
        
        public static string PASSWORD {
            get {
                return ResourceManager.GetString("PASSWORD", resourceCulture);
            }
        }
        
        public static string PASTE_INFO {
            get {
                return ResourceManager.GetString("PASTE_INFO", resourceCulture);
            }
        }
        
        public static string PATCH {
            get {
                return ResourceManager.GetString("PATCH", resourceCulture);
            }
        }
        
        public static string PATCH_DEVICE_TYPE {
            get {
                return ResourceManager.GetString("PATCH_DEVICE_TYPE", resourceCulture);
            }
        }
        
        public static string PATCH_ID {
            get {
                return ResourceManager.GetString("PATCH_ID", resourceCulture);
            }
        }
        
        public static string PATCH_PORT_NUM {
            get {
                return ResourceManager.GetString("PATCH_PORT_NUM", resourceCulture);
            }
        }
        
        public static string PATCH_POSITION {
            get {
                return ResourceManager.GetString("PATCH_POSITION", resourceCulture);
            }
        }
        
        public static string PATCH_PROP {
            get {
                return ResourceManager.GetString("PATCH_PROP", resourceCulture);
            }
        }
        
        public static string PATH_INVALID {
            get {
                return ResourceManager.GetString("PATH_INVALID", resourceCulture);
            }
        }
        
        public static string PATHWAY {
            get {
                return ResourceManager.GetString("PATHWAY", resourceCulture);
            }
        }
        
        public static string PDF_CANT_GENERATE {
            get {
                return ResourceManager.GetString("PDF_CANT_GENERATE", resourceCulture);
            }
        }
        
        public static string PDF_MAX_IRPTS {
            get {
                return ResourceManager.GetString("PDF_MAX_IRPTS", resourceCulture);
            }
        }
        
        public static string PDF_MAXRPTS {
            get {
                return ResourceManager.GetString("PDF_MAXRPTS", resourceCulture);
            }
        }
        
        public static string PDF_REG_NOW {
            get {
                return ResourceManager.GetString("PDF_REG_NOW", resourceCulture);
            }
        }
        
        public static string PENTA_COMM_ERROR {
            get {
                return ResourceManager.GetString("PENTA_COMM_ERROR", resourceCulture);
            }
        }
        
        public static string PENTA_CYCLE_POWER {
            get {
                return ResourceManager.GetString("PENTA_CYCLE_POWER", resourceCulture);
            }
        }
        
        public static string PENTASCANNER_UTILITIES {
            get {
                return ResourceManager.GetString("PENTASCANNER_UTILITIES", resourceCulture);
            }
        }
        
        public static string PERCENT {
            get {
                return ResourceManager.GetString("PERCENT", resourceCulture);
            }
        }
        
        public static string PIN_CODE {
            get {
                return ResourceManager.GetString("PIN_CODE", resourceCulture);
            }
        }
        
        public static string PIN_REV {
            get {
                return ResourceManager.GetString("PIN_REV", resourceCulture);
            }
        }
        
        public static string PIN_VALIDATIONMSG {
            get {
                return ResourceManager.GetString("PIN_VALIDATIONMSG", resourceCulture);
            }
        }
        
        public static string PING_DATA {
            get {
                return ResourceManager.GetString("PING_DATA", resourceCulture);
            }
        }
        
        public static string PING_LIST {
            get {
                return ResourceManager.GetString("PING_LIST", resourceCulture);
            }
        }
        
        public static string PING_TESTS {
            get {
                return ResourceManager.GetString("PING_TESTS", resourceCulture);
            }
        }
        
        public static string PINGSTATUS {
            get {
                return ResourceManager.GetString("PINGSTATUS", resourceCulture);
            }
        }
        
        public static string PKG_VERSION {
            get {
                return ResourceManager.GetString("PKG_VERSION", resourceCulture);
            }
        }
        
        public static string PL_ALL_DONE {
            get {
                return ResourceManager.GetString("PL_ALL_DONE", resourceCulture);
            }
        }
        
        public static string PL_CAL_LABEL {
            get {
                return ResourceManager.GetString("PL_CAL_LABEL", resourceCulture);
            }
        }
        
        public static string PL_CAL_START {
            get {
                return ResourceManager.GetString("PL_CAL_START", resourceCulture);
            }
        }
        
        public static string PL_CAL_START_U {
            get {
                return ResourceManager.GetString("PL_CAL_START_U", resourceCulture);
            }
        }
        
        public static string PL_CHK_LIA {
            get {
                return ResourceManager.GetString("PL_CHK_LIA", resourceCulture);
            }
        }
        
        public static string PL_CHK_LIA_U {
            get {
                return ResourceManager.GetString("PL_CHK_LIA_U", resourceCulture);
            }
        }
        
        public static string PL_CONNECT_LOAD {
            get {
                return ResourceManager.GetString("PL_CONNECT_LOAD", resourceCulture);
            }
        }
        
        public static string PL_CONNECT_LOAD_U {
            get {
                return ResourceManager.GetString("PL_CONNECT_LOAD_U", resourceCulture);
            }
        }
        
        public static string PL_CONNECT_OPEN {
            get {
                return ResourceManager.GetString("PL_CONNECT_OPEN", resourceCulture);
            }
        }
        
        public static string PL_CONNECT_OPEN_U {
            get {
                return ResourceManager.GetString("PL_CONNECT_OPEN_U", resourceCulture);
            }
        }
        
        public static string PL_CONNECT_SHORT {
            get {
                return ResourceManager.GetString("PL_CONNECT_SHORT", resourceCulture);
            }
        }
        
        public static string PL_CONNECT_SHORT_U {
            get {
                return ResourceManager.GetString("PL_CONNECT_SHORT_U", resourceCulture);
            }
        }
        
        public static string PL_ERROR_LIA {
            get {
                return ResourceManager.GetString("PL_ERROR_LIA", resourceCulture);
            }
        }
        
        public static string PL_ERROR_LIA_U {
            get {
                return ResourceManager.GetString("PL_ERROR_LIA_U", resourceCulture);
            }
        }
        
        public static string PL_ERROR_LOAD {
            get {
                return ResourceManager.GetString("PL_ERROR_LOAD", resourceCulture);
            }
        }
        
        public static string PL_ERROR_LOAD_U {
            get {
                return ResourceManager.GetString("PL_ERROR_LOAD_U", resourceCulture);
            }
        }
        
        public static string PL_ERROR_OPEN {
            get {
                return ResourceManager.GetString("PL_ERROR_OPEN", resourceCulture);
            }
        }
        
        public static string PL_ERROR_OPEN_U {
            get {
                return ResourceManager.GetString("PL_ERROR_OPEN_U", resourceCulture);
            }
        }
        
        public static string PL_ERROR_SHORT {
            get {
                return ResourceManager.GetString("PL_ERROR_SHORT", resourceCulture);
            }
        }
        
        public static string PL_ERROR_SHORT_U {
            get {
                return ResourceManager.GetString("PL_ERROR_SHORT_U", resourceCulture);
            }
        }
        
        public static string PL_ERROR_WRITE_LIA {
            get {
                return ResourceManager.GetString("PL_ERROR_WRITE_LIA", resourceCulture);
            }
        }
        
        public static string PL_ERROR_WRITE_LIA_U {
            get {
                return ResourceManager.GetString("PL_ERROR_WRITE_LIA_U", resourceCulture);
            }
        }
        
        public static string PL_MAIN_DONE {
            get {
                return ResourceManager.GetString("PL_MAIN_DONE", resourceCulture);
            }
        }
        
        public static string PL_MAIN_DONE_U {
            get {
                return ResourceManager.GetString("PL_MAIN_DONE_U", resourceCulture);
            }
        }
        
        public static string PL_STBY_LOADCAL {
            get {
                return ResourceManager.GetString("PL_STBY_LOADCAL", resourceCulture);
            }
        }
        
        public static string PL_STBY_OPENCAL {
            get {
                return ResourceManager.GetString("PL_STBY_OPENCAL", resourceCulture);
            }
        }
        
        public static string PL_STBY_SHORTCAL {
            get {
                return ResourceManager.GetString("PL_STBY_SHORTCAL", resourceCulture);
            }
        }
        
        public static string PLCAL_RESTART {
            get {
                return ResourceManager.GetString("PLCAL_RESTART", resourceCulture);
            }
        }
        
        public static string PLEASE_START_OVER {
            get {
                return ResourceManager.GetString("PLEASE_START_OVER", resourceCulture);
            }
        }
        
        public static string PLOT {
            get {
                return ResourceManager.GetString("PLOT", resourceCulture);
            }
        }
        
        public static string PLOT_NEG_AXIS {
            get {
                return ResourceManager.GetString("PLOT_NEG_AXIS", resourceCulture);
            }
        }
        
        public static string PLOT_SEL_DESC {
            get {
                return ResourceManager.GetString("PLOT_SEL_DESC", resourceCulture);
            }
        }
        
        public static string PLOT_SELECTION {
            get {
                return ResourceManager.GetString("PLOT_SELECTION", resourceCulture);
            }
        }
        
        public static string PLOTDATA {
            get {
                return ResourceManager.GetString("PLOTDATA", resourceCulture);
            }
        }
        
        public static string POE {
            get {
                return ResourceManager.GetString("POE", resourceCulture);
            }
        }
        
        public static string POE_NOT_FOUND {
            get {
                return ResourceManager.GetString("POE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string POE_PAIRS {
            get {
                return ResourceManager.GetString("POE_PAIRS", resourceCulture);
            }
        }
        
        public static string POE_POWER {
            get {
                return ResourceManager.GetString("POE_POWER", resourceCulture);
            }
        }
        
        public static string POE_STATUS {
            get {
                return ResourceManager.GetString("POE_STATUS", resourceCulture);
            }
        }
        
        public static string POE_SUPPLY {
            get {
                return ResourceManager.GetString("POE_SUPPLY", resourceCulture);
            }
        }
        
        public static string POGO_FIBER_METER {
            get {
                return ResourceManager.GetString("POGO_FIBER_METER", resourceCulture);
            }
        }
        
        public static string POLARITY {
            get {
                return ResourceManager.GetString("POLARITY", resourceCulture);
            }
        }
        
        public static string TRC_TEST_CNT {
            get {
                return ResourceManager.GetString("TRC_TEST_CNT", resourceCulture);
            }
        }
        
        public static string TIMER_COUNT {
            get {
                return ResourceManager.GetString("TIMER_COUNT", resourceCulture);
            }
        }
        
        public static string EXPECTED_POLARITY {
            get {
                return ResourceManager.GetString("EXPECTED_POLARITY", resourceCulture);
            }
        }
        
        public static string WORST_CASE {
            get {
                return ResourceManager.GetString("WORST_CASE", resourceCulture);
            }
        }
        
        public static string POOR {
            get {
                return ResourceManager.GetString("POOR", resourceCulture);
            }
        }
        
        public static string PORT {
            get {
                return ResourceManager.GetString("PORT", resourceCulture);
            }
        }
        
        public static string PORT_NUM {
            get {
                return ResourceManager.GetString("PORT_NUM", resourceCulture);
            }
        }
        
        public static string PORT_OPEN {
            get {
                return ResourceManager.GetString("PORT_OPEN", resourceCulture);
            }
        }
        
        public static string PORT_QUALITY {
            get {
                return ResourceManager.GetString("PORT_QUALITY", resourceCulture);
            }
        }
        
        public static string POS_FIRST_CH {
            get {
                return ResourceManager.GetString("POS_FIRST_CH", resourceCulture);
            }
        }
        
        public static string POST_MERIDIEM {
            get {
                return ResourceManager.GetString("POST_MERIDIEM", resourceCulture);
            }
        }
        
        public static string POW_DOWN_TIMEOUT {
            get {
                return ResourceManager.GetString("POW_DOWN_TIMEOUT", resourceCulture);
            }
        }
        
        public static string POW_LINE_FREQ {
            get {
                return ResourceManager.GetString("POW_LINE_FREQ", resourceCulture);
            }
        }
        
        public static string POWER_END1 {
            get {
                return ResourceManager.GetString("POWER_END1", resourceCulture);
            }
        }
        
        public static string POWER_END2 {
            get {
                return ResourceManager.GetString("POWER_END2", resourceCulture);
            }
        }
        
        public static string POWER_METER {
            get {
                return ResourceManager.GetString("POWER_METER", resourceCulture);
            }
        }
        
        public static string POWER_METER1 {
            get {
                return ResourceManager.GetString("POWER_METER1", resourceCulture);
            }
        }
        
        public static string POWER_METER2 {
            get {
                return ResourceManager.GetString("POWER_METER2", resourceCulture);
            }
        }
        
        public static string POWER_PNT {
            get {
                return ResourceManager.GetString("POWER_PNT", resourceCulture);
            }
        }
        
        public static string POWER_UNIT_OPTIONS {
            get {
                return ResourceManager.GetString("POWER_UNIT_OPTIONS", resourceCulture);
            }
        }
        
        public static string POWER_UNITS {
            get {
                return ResourceManager.GetString("POWER_UNITS", resourceCulture);
            }
        }
        
        public static string PRESS_RECALL_POGO {
            get {
                return ResourceManager.GetString("PRESS_RECALL_POGO", resourceCulture);
            }
        }
        
        public static string PREV_FIBER {
            get {
                return ResourceManager.GetString("PREV_FIBER", resourceCulture);
            }
        }
        
        public static string PREV_GROUP {
            get {
                return ResourceManager.GetString("PREV_GROUP", resourceCulture);
            }
        }
        
        public static string PREV_IMPORTED {
            get {
                return ResourceManager.GetString("PREV_IMPORTED", resourceCulture);
            }
        }
        
        public static string PREVIOUSLY_MERGED {
            get {
                return ResourceManager.GetString("PREVIOUSLY_MERGED", resourceCulture);
            }
        }
        
        public static string PRINT_CALDATE {
            get {
                return ResourceManager.GetString("PRINT_CALDATE", resourceCulture);
            }
        }
        
        public static string PRINT_DTX_NETWORK_TEST {
            get {
                return ResourceManager.GetString("PRINT_DTX_NETWORK_TEST", resourceCulture);
            }
        }
        
        public static string PRINT_MANY_PAGE_WARNING {
            get {
                return ResourceManager.GetString("PRINT_MANY_PAGE_WARNING", resourceCulture);
            }
        }
        
        public static string PRINT_OPTS {
            get {
                return ResourceManager.GetString("PRINT_OPTS", resourceCulture);
            }
        }
        
        public static string PRINT_PROGRESS_FAIL {
            get {
                return ResourceManager.GetString("PRINT_PROGRESS_FAIL", resourceCulture);
            }
        }
        
        public static string PRINTED {
            get {
                return ResourceManager.GetString("PRINTED", resourceCulture);
            }
        }
        
        public static string PRINTING_PAGE {
            get {
                return ResourceManager.GetString("PRINTING_PAGE", resourceCulture);
            }
        }
        
        public static string PRIVACY_STATEMENT {
            get {
                return ResourceManager.GetString("PRIVACY_STATEMENT", resourceCulture);
            }
        }
        
        public static string PROC_DATA_N_SAVE {
            get {
                return ResourceManager.GetString("PROC_DATA_N_SAVE", resourceCulture);
            }
        }
        
        public static string PROCESSED {
            get {
                return ResourceManager.GetString("PROCESSED", resourceCulture);
            }
        }
        
        public static string PRODUCT {
            get {
                return ResourceManager.GetString("PRODUCT", resourceCulture);
            }
        }
        
        public static string PRODUCT_IS_NOT_REGISTERED {
            get {
                return ResourceManager.GetString("PRODUCT_IS_NOT_REGISTERED", resourceCulture);
            }
        }
        
        public static string PRODUCT_IS_REGISTERED {
            get {
                return ResourceManager.GetString("PRODUCT_IS_REGISTERED", resourceCulture);
            }
        }
        
        public static string PRODUCT_ISUNAVAILABLE {
            get {
                return ResourceManager.GetString("PRODUCT_ISUNAVAILABLE", resourceCulture);
            }
        }
        
        public static string PRODUCT_NOT_ALL_REGISTERED {
            get {
                return ResourceManager.GetString("PRODUCT_NOT_ALL_REGISTERED", resourceCulture);
            }
        }
        
        public static string PRODUCT_REGISTER_FAILED {
            get {
                return ResourceManager.GetString("PRODUCT_REGISTER_FAILED", resourceCulture);
            }
        }
        
        public static string PRODUCT_REGISTER_UPTODATE {
            get {
                return ResourceManager.GetString("PRODUCT_REGISTER_UPTODATE", resourceCulture);
            }
        }
        
        public static string PRODUCT_UNAVAILABLE {
            get {
                return ResourceManager.GetString("PRODUCT_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string PROJ_AGE_FILTER {
            get {
                return ResourceManager.GetString("PROJ_AGE_FILTER", resourceCulture);
            }
        }
        
        public static string PROJ_FOLDER_DATA_BAD {
            get {
                return ResourceManager.GetString("PROJ_FOLDER_DATA_BAD", resourceCulture);
            }
        }
        
        public static string PROJ_FOLDER_TOO_NEW {
            get {
                return ResourceManager.GetString("PROJ_FOLDER_TOO_NEW", resourceCulture);
            }
        }
        
        public static string PROJ_OPTS {
            get {
                return ResourceManager.GetString("PROJ_OPTS", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_CUSTOM_VALS {
            get {
                return ResourceManager.GetString("PROJ_SETUP_CUSTOM_VALS", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_EXISTS {
            get {
                return ResourceManager.GetString("PROJ_SETUP_EXISTS", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_EXISTS_ON_USB {
            get {
                return ResourceManager.GetString("PROJ_SETUP_EXISTS_ON_USB", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_INSUFFICIENT_MEMORY {
            get {
                return ResourceManager.GetString("PROJ_SETUP_INSUFFICIENT_MEMORY", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_READ_FAILURE {
            get {
                return ResourceManager.GetString("PROJ_SETUP_READ_FAILURE", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_READ_FROM_TESTER {
            get {
                return ResourceManager.GetString("PROJ_SETUP_READ_FROM_TESTER", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_SOURCE {
            get {
                return ResourceManager.GetString("PROJ_SETUP_SOURCE", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_UPLOAD_FAILURE {
            get {
                return ResourceManager.GetString("PROJ_SETUP_UPLOAD_FAILURE", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_USE_EXIST_FILE {
            get {
                return ResourceManager.GetString("PROJ_SETUP_USE_EXIST_FILE", resourceCulture);
            }
        }
        
        public static string PROJ_SETUP_WRITE_FAILURE {
            get {
                return ResourceManager.GetString("PROJ_SETUP_WRITE_FAILURE", resourceCulture);
            }
        }
    }
}
