namespace TextLib {
    public partial class Txt {
        
        public static string MNEXT_PAIR {
            get {
                return ResourceManager.GetString("MNEXT_PAIR", resourceCulture);
            }
        }
        
        public static string MNEXT_PAIRS {
            get {
                return ResourceManager.GetString("MNEXT_PAIRS", resourceCulture);
            }
        }
        
        public static string MNOTES {
            get {
                return ResourceManager.GetString("MNOTES", resourceCulture);
            }
        }
        
        public static string MOBILE_DEVICE {
            get {
                return ResourceManager.GetString("MOBILE_DEVICE", resourceCulture);
            }
        }
        
        public static string MOD_LIMITS {
            get {
                return ResourceManager.GetString("MOD_LIMITS", resourceCulture);
            }
        }
        
        public static string MODAL_BW {
            get {
                return ResourceManager.GetString("MODAL_BW", resourceCulture);
            }
        }
        
        public static string MODEL {
            get {
                return ResourceManager.GetString("MODEL", resourceCulture);
            }
        }
        
        public static string MODIFIED_OUTSIDE_LINKWARE {
            get {
                return ResourceManager.GetString("MODIFIED_OUTSIDE_LINKWARE", resourceCulture);
            }
        }
        
        public static string MODIFY_EVENT_ACTIVE_FIBER {
            get {
                return ResourceManager.GetString("MODIFY_EVENT_ACTIVE_FIBER", resourceCulture);
            }
        }
        
        public static string MODIFY_EVENT_DISPLAYED_FIBERS {
            get {
                return ResourceManager.GetString("MODIFY_EVENT_DISPLAYED_FIBERS", resourceCulture);
            }
        }
        
        public static string MODIFYING {
            get {
                return ResourceManager.GetString("MODIFYING", resourceCulture);
            }
        }
        
        public static string MODULE {
            get {
                return ResourceManager.GetString("MODULE", resourceCulture);
            }
        }
        
        public static string MONE_PAGE {
            get {
                return ResourceManager.GetString("MONE_PAGE", resourceCulture);
            }
        }
        
        public static string MOPEN_DOTS {
            get {
                return ResourceManager.GetString("MOPEN_DOTS", resourceCulture);
            }
        }
        
        public static string MOPTIONS {
            get {
                return ResourceManager.GetString("MOPTIONS", resourceCulture);
            }
        }
        
        public static string MOUSE {
            get {
                return ResourceManager.GetString("MOUSE", resourceCulture);
            }
        }
        
        public static string MOUSE_ACT_TRACE {
            get {
                return ResourceManager.GetString("MOUSE_ACT_TRACE", resourceCulture);
            }
        }
        
        public static string MOUSE_CURSOR {
            get {
                return ResourceManager.GetString("MOUSE_CURSOR", resourceCulture);
            }
        }
        
        public static string MOVE_IT_DOWN {
            get {
                return ResourceManager.GetString("MOVE_IT_DOWN", resourceCulture);
            }
        }
        
        public static string MOVE_IT_UP {
            get {
                return ResourceManager.GetString("MOVE_IT_UP", resourceCulture);
            }
        }
        
        public static string MOVING {
            get {
                return ResourceManager.GetString("MOVING", resourceCulture);
            }
        }
        
        public static string MPAIR {
            get {
                return ResourceManager.GetString("MPAIR", resourceCulture);
            }
        }
        
        public static string MPAIRS {
            get {
                return ResourceManager.GetString("MPAIRS", resourceCulture);
            }
        }
        
        public static string MPASTE {
            get {
                return ResourceManager.GetString("MPASTE", resourceCulture);
            }
        }
        
        public static string MPLCAL {
            get {
                return ResourceManager.GetString("MPLCAL", resourceCulture);
            }
        }
        
        public static string MPO {
            get {
                return ResourceManager.GetString("MPO", resourceCulture);
            }
        }
        
        public static string MPO_CASSETTE_COUNT {
            get {
                return ResourceManager.GetString("MPO_CASSETTE_COUNT", resourceCulture);
            }
        }
        
        public static string MPO_FIBER_NUMBER_LABEL {
            get {
                return ResourceManager.GetString("MPO_FIBER_NUMBER_LABEL", resourceCulture);
            }
        }
        
        public static string MPO_LL {
            get {
                return ResourceManager.GetString("MPO_LL", resourceCulture);
            }
        }
        
        public static string MPO_SUMMARY {
            get {
                return ResourceManager.GetString("MPO_SUMMARY", resourceCulture);
            }
        }
        
        public static string MPO_ULL {
            get {
                return ResourceManager.GetString("MPO_ULL", resourceCulture);
            }
        }
        
        public static string MPOLOSS_MR {
            get {
                return ResourceManager.GetString("MPOLOSS_MR", resourceCulture);
            }
        }
        
        public static string MPOLOSS_RM {
            get {
                return ResourceManager.GetString("MPOLOSS_RM", resourceCulture);
            }
        }
        
        public static string MPREV_PAGE {
            get {
                return ResourceManager.GetString("MPREV_PAGE", resourceCulture);
            }
        }
        
        public static string MPREVIOUS {
            get {
                return ResourceManager.GetString("MPREVIOUS", resourceCulture);
            }
        }
        
        public static string MPRINT {
            get {
                return ResourceManager.GetString("MPRINT", resourceCulture);
            }
        }
        
        public static string MPRINT_PREVIEW {
            get {
                return ResourceManager.GetString("MPRINT_PREVIEW", resourceCulture);
            }
        }
        
        public static string MPRINT_SETUP_DOTS {
            get {
                return ResourceManager.GetString("MPRINT_SETUP_DOTS", resourceCulture);
            }
        }
        
        public static string MPRINTING_DOTS {
            get {
                return ResourceManager.GetString("MPRINTING_DOTS", resourceCulture);
            }
        }
        
        public static string MPRODUCT_SUPPORT {
            get {
                return ResourceManager.GetString("MPRODUCT_SUPPORT", resourceCulture);
            }
        }
        
        public static string MPROPERTIES {
            get {
                return ResourceManager.GetString("MPROPERTIES", resourceCulture);
            }
        }
        
        public static string MQPLOT_TYPE {
            get {
                return ResourceManager.GetString("MQPLOT_TYPE", resourceCulture);
            }
        }
        
        public static string MQSORT_DOTS {
            get {
                return ResourceManager.GetString("MQSORT_DOTS", resourceCulture);
            }
        }
        
        public static string MQUICK_PLOT {
            get {
                return ResourceManager.GetString("MQUICK_PLOT", resourceCulture);
            }
        }
        
        public static string MR {
            get {
                return ResourceManager.GetString("MR", resourceCulture);
            }
        }
        
        public static string MRANGE {
            get {
                return ResourceManager.GetString("MRANGE", resourceCulture);
            }
        }
        
        public static string MREAD_CUST {
            get {
                return ResourceManager.GetString("MREAD_CUST", resourceCulture);
            }
        }
        
        public static string MRECERT {
            get {
                return ResourceManager.GetString("MRECERT", resourceCulture);
            }
        }
        
        public static string MREFRESH {
            get {
                return ResourceManager.GetString("MREFRESH", resourceCulture);
            }
        }
        
        public static string MREGISTRATION {
            get {
                return ResourceManager.GetString("MREGISTRATION", resourceCulture);
            }
        }
        
        public static string MREPLACE_DOTS {
            get {
                return ResourceManager.GetString("MREPLACE_DOTS", resourceCulture);
            }
        }
        
        public static string MREPORT {
            get {
                return ResourceManager.GetString("MREPORT", resourceCulture);
            }
        }
        
        public static string MREPS_DOTS {
            get {
                return ResourceManager.GetString("MREPS_DOTS", resourceCulture);
            }
        }
        
        public static string MS {
            get {
                return ResourceManager.GetString("MS", resourceCulture);
            }
        }
        
        public static string MSAVE {
            get {
                return ResourceManager.GetString("MSAVE", resourceCulture);
            }
        }
        
        public static string MSAVE_AS {
            get {
                return ResourceManager.GetString("MSAVE_AS", resourceCulture);
            }
        }
        
        public static string MSAVE_AS_PDF {
            get {
                return ResourceManager.GetString("MSAVE_AS_PDF", resourceCulture);
            }
        }
        
        public static string MSAVE_DOTS {
            get {
                return ResourceManager.GetString("MSAVE_DOTS", resourceCulture);
            }
        }
        
        public static string MSCREENDUMP {
            get {
                return ResourceManager.GetString("MSCREENDUMP", resourceCulture);
            }
        }
        
        public static string MSEARCH_DOTS {
            get {
                return ResourceManager.GetString("MSEARCH_DOTS", resourceCulture);
            }
        }
        
        public static string MSELECT_ALL {
            get {
                return ResourceManager.GetString("MSELECT_ALL", resourceCulture);
            }
        }
        
        public static string MSELECT_NONE {
            get {
                return ResourceManager.GetString("MSELECT_NONE", resourceCulture);
            }
        }
        
        public static string MSER_PORT_DOTS {
            get {
                return ResourceManager.GetString("MSER_PORT_DOTS", resourceCulture);
            }
        }
        
        public static string MSETUP {
            get {
                return ResourceManager.GetString("MSETUP", resourceCulture);
            }
        }
        
        public static string MSHIFT_LEFT {
            get {
                return ResourceManager.GetString("MSHIFT_LEFT", resourceCulture);
            }
        }
        
        public static string MSHIFT_RIGHT {
            get {
                return ResourceManager.GetString("MSHIFT_RIGHT", resourceCulture);
            }
        }
        
        public static string MSHOW_LIST {
            get {
                return ResourceManager.GetString("MSHOW_LIST", resourceCulture);
            }
        }
        
        public static string MSINGLE_EDIT_DOTS {
            get {
                return ResourceManager.GetString("MSINGLE_EDIT_DOTS", resourceCulture);
            }
        }
        
        public static string MSTATUSBAR {
            get {
                return ResourceManager.GetString("MSTATUSBAR", resourceCulture);
            }
        }
        
        public static string MSUMS_DOTS {
            get {
                return ResourceManager.GetString("MSUMS_DOTS", resourceCulture);
            }
        }
        
        public static string MSW_UPDATE {
            get {
                return ResourceManager.GetString("MSW_UPDATE", resourceCulture);
            }
        }
        
        public static string MTILE {
            get {
                return ResourceManager.GetString("MTILE", resourceCulture);
            }
        }
        
        public static string MTODSP {
            get {
                return ResourceManager.GetString("MTODSP", resourceCulture);
            }
        }
        
        public static string MTOOLBAR {
            get {
                return ResourceManager.GetString("MTOOLBAR", resourceCulture);
            }
        }
        
        public static string MTOOLBAR_TXT {
            get {
                return ResourceManager.GetString("MTOOLBAR_TXT", resourceCulture);
            }
        }
        
        public static string MTRANS_SETUPS {
            get {
                return ResourceManager.GetString("MTRANS_SETUPS", resourceCulture);
            }
        }
        
        public static string MTWO_PAGE {
            get {
                return ResourceManager.GetString("MTWO_PAGE", resourceCulture);
            }
        }
        
        public static string MULTI_REP_DOTS {
            get {
                return ResourceManager.GetString("MULTI_REP_DOTS", resourceCulture);
            }
        }
        
        public static string MULTI_TRACE_MODE {
            get {
                return ResourceManager.GetString("MULTI_TRACE_MODE", resourceCulture);
            }
        }
        
        public static string MULTIMODE {
            get {
                return ResourceManager.GetString("MULTIMODE", resourceCulture);
            }
        }
        
        public static string MULTIPLIER {
            get {
                return ResourceManager.GetString("MULTIPLIER", resourceCulture);
            }
        }
        
        public static string MUSING_HELP {
            get {
                return ResourceManager.GetString("MUSING_HELP", resourceCulture);
            }
        }
        
        public static string MUST_ENTER_VALUE {
            get {
                return ResourceManager.GetString("MUST_ENTER_VALUE", resourceCulture);
            }
        }
        
        public static string MUST_SEL {
            get {
                return ResourceManager.GetString("MUST_SEL", resourceCulture);
            }
        }
        
        public static string MUST_UPDATE_REMOTE {
            get {
                return ResourceManager.GetString("MUST_UPDATE_REMOTE", resourceCulture);
            }
        }
        
        public static string MUTILITIES {
            get {
                return ResourceManager.GetString("MUTILITIES", resourceCulture);
            }
        }
        
        public static string MVERSION {
            get {
                return ResourceManager.GetString("MVERSION", resourceCulture);
            }
        }
        
        public static string MVERTICAL {
            get {
                return ResourceManager.GetString("MVERTICAL", resourceCulture);
            }
        }
        
        public static string MVIEW {
            get {
                return ResourceManager.GetString("MVIEW", resourceCulture);
            }
        }
        
        public static string MWINDOWS {
            get {
                return ResourceManager.GetString("MWINDOWS", resourceCulture);
            }
        }
        
        public static string MWORSTMARGIN {
            get {
                return ResourceManager.GetString("MWORSTMARGIN", resourceCulture);
            }
        }
        
        public static string MWORSTPAIR {
            get {
                return ResourceManager.GetString("MWORSTPAIR", resourceCulture);
            }
        }
        
        public static string MWRITE_CBL {
            get {
                return ResourceManager.GetString("MWRITE_CBL", resourceCulture);
            }
        }
        
        public static string MWRITE_CUST {
            get {
                return ResourceManager.GetString("MWRITE_CUST", resourceCulture);
            }
        }
        
        public static string MWRITE_SPEC {
            get {
                return ResourceManager.GetString("MWRITE_SPEC", resourceCulture);
            }
        }
        
        public static string MZOOM {
            get {
                return ResourceManager.GetString("MZOOM", resourceCulture);
            }
        }
        
        public static string MZOOM_IN {
            get {
                return ResourceManager.GetString("MZOOM_IN", resourceCulture);
            }
        }
        
        public static string MZOOM_OUT {
            get {
                return ResourceManager.GetString("MZOOM_OUT", resourceCulture);
            }
        }
        
        public static string MZOOM_PLOT {
            get {
                return ResourceManager.GetString("MZOOM_PLOT", resourceCulture);
            }
        }
        
        public static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }
        
        public static string NAME_EXISTS {
            get {
                return ResourceManager.GetString("NAME_EXISTS", resourceCulture);
            }
        }
        
        public static string NAMESERVER_ADDRESS {
            get {
                return ResourceManager.GetString("NAMESERVER_ADDRESS", resourceCulture);
            }
        }
        
        public static string NEAR_SN {
            get {
                return ResourceManager.GetString("NEAR_SN", resourceCulture);
            }
        }
        
        public static string NEARE_SH_SN {
            get {
                return ResourceManager.GetString("NEARE_SH_SN", resourceCulture);
            }
        }
        
        public static string NET_STD {
            get {
                return ResourceManager.GetString("NET_STD", resourceCulture);
            }
        }
        
        public static string NET_TESTS {
            get {
                return ResourceManager.GetString("NET_TESTS", resourceCulture);
            }
        }
        
        public static string NETMASK_PREFIX_LENGTH {
            get {
                return ResourceManager.GetString("NETMASK_PREFIX_LENGTH", resourceCulture);
            }
        }
        
        public static string NETT_CAT_NAME {
            get {
                return ResourceManager.GetString("NETT_CAT_NAME", resourceCulture);
            }
        }
        
        public static string NETTEST {
            get {
                return ResourceManager.GetString("NETTEST", resourceCulture);
            }
        }
        
        public static string NETWORK_DESC {
            get {
                return ResourceManager.GetString("NETWORK_DESC", resourceCulture);
            }
        }
        
        public static string NETWORK_INVALID {
            get {
                return ResourceManager.GetString("NETWORK_INVALID", resourceCulture);
            }
        }
        
        public static string NETWORK_STDS {
            get {
                return ResourceManager.GetString("NETWORK_STDS", resourceCulture);
            }
        }
        
        public static string NETWORK_TITLE {
            get {
                return ResourceManager.GetString("NETWORK_TITLE", resourceCulture);
            }
        }
        
        public static string NETWORK_USE_IP {
            get {
                return ResourceManager.GetString("NETWORK_USE_IP", resourceCulture);
            }
        }
        
        public static string NEW_FOLDER {
            get {
                return ResourceManager.GetString("NEW_FOLDER", resourceCulture);
            }
        }
        
        public static string NEW_FORMAT {
            get {
                return ResourceManager.GetString("NEW_FORMAT", resourceCulture);
            }
        }
        
        public static string NEW_PROJ {
            get {
                return ResourceManager.GetString("NEW_PROJ", resourceCulture);
            }
        }
        
        public static string NEWER_VERSION_REQUIRED {
            get {
                return ResourceManager.GetString("NEWER_VERSION_REQUIRED", resourceCulture);
            }
        }
        
        public static string NEXT_EVENT {
            get {
                return ResourceManager.GetString("NEXT_EVENT", resourceCulture);
            }
        }
        
        public static string NEXT_FIBER {
            get {
                return ResourceManager.GetString("NEXT_FIBER", resourceCulture);
            }
        }
        
        public static string NEXT_GROUP {
            get {
                return ResourceManager.GetString("NEXT_GROUP", resourceCulture);
            }
        }
        
        public static string NEXT_MARGIN_TITLE_PNT {
            get {
                return ResourceManager.GetString("NEXT_MARGIN_TITLE_PNT", resourceCulture);
            }
        }
        
        public static string NEXT_MTITLE {
            get {
                return ResourceManager.GetString("NEXT_MTITLE", resourceCulture);
            }
        }
        
        public static string NEXT_PARENS_DB {
            get {
                return ResourceManager.GetString("NEXT_PARENS_DB", resourceCulture);
            }
        }
        
        public static string NEXT_REM_CHOICE_PNT {
            get {
                return ResourceManager.GetString("NEXT_REM_CHOICE_PNT", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string NO_606_INFO {
            get {
                return ResourceManager.GetString("NO_606_INFO", resourceCulture);
            }
        }
        
        public static string NO_CHANGE {
            get {
                return ResourceManager.GetString("NO_CHANGE", resourceCulture);
            }
        }
        
        public static string NO_COPIES_FOUND {
            get {
                return ResourceManager.GetString("NO_COPIES_FOUND", resourceCulture);
            }
        }
        
        public static string NO_CUSTOM {
            get {
                return ResourceManager.GetString("NO_CUSTOM", resourceCulture);
            }
        }
        
        public static string NO_DATA {
            get {
                return ResourceManager.GetString("NO_DATA", resourceCulture);
            }
        }
        
        public static string NO_DATA_TO_PLOT {
            get {
                return ResourceManager.GetString("NO_DATA_TO_PLOT", resourceCulture);
            }
        }
        
        public static string NO_DB {
            get {
                return ResourceManager.GetString("NO_DB", resourceCulture);
            }
        }
        
        public static string NO_DUPLICATES {
            get {
                return ResourceManager.GetString("NO_DUPLICATES", resourceCulture);
            }
        }
        
        public static string NO_FIBER {
            get {
                return ResourceManager.GetString("NO_FIBER", resourceCulture);
            }
        }
        
        public static string NO_FILE_SEL {
            get {
                return ResourceManager.GetString("NO_FILE_SEL", resourceCulture);
            }
        }
        
        public static string NO_FM150_STATS {
            get {
                return ResourceManager.GetString("NO_FM150_STATS", resourceCulture);
            }
        }
        
        public static string NO_FOLDER_SEL {
            get {
                return ResourceManager.GetString("NO_FOLDER_SEL", resourceCulture);
            }
        }
        
        public static string NO_IMAGE {
            get {
                return ResourceManager.GetString("NO_IMAGE", resourceCulture);
            }
        }
        
        public static string NO_INTERNET_OR_WEB_SERVICE {
            get {
                return ResourceManager.GetString("NO_INTERNET_OR_WEB_SERVICE", resourceCulture);
            }
        }
        
        public static string NO_LIMIT_LIM {
            get {
                return ResourceManager.GetString("NO_LIMIT_LIM", resourceCulture);
            }
        }
        
        public static string NO_MDAC {
            get {
                return ResourceManager.GetString("NO_MDAC", resourceCulture);
            }
        }
        
        public static string NO_PLOT_DATA_IN_DSP {
            get {
                return ResourceManager.GetString("NO_PLOT_DATA_IN_DSP", resourceCulture);
            }
        }
        
        public static string NO_PROJECTS_ON_CLOUD {
            get {
                return ResourceManager.GetString("NO_PROJECTS_ON_CLOUD", resourceCulture);
            }
        }
        
        public static string NO_PROJECTS_ON_TESTER {
            get {
                return ResourceManager.GetString("NO_PROJECTS_ON_TESTER", resourceCulture);
            }
        }
        
        public static string NO_PROJECTS_ON_USB {
            get {
                return ResourceManager.GetString("NO_PROJECTS_ON_USB", resourceCulture);
            }
        }
        
        public static string NO_RECS_STATS {
            get {
                return ResourceManager.GetString("NO_RECS_STATS", resourceCulture);
            }
        }
        
        public static string NO_REFLECTION_PNT {
            get {
                return ResourceManager.GetString("NO_REFLECTION_PNT", resourceCulture);
            }
        }
        
        public static string NO_REPS {
            get {
                return ResourceManager.GetString("NO_REPS", resourceCulture);
            }
        }
        
        public static string NO_SIGNAL {
            get {
                return ResourceManager.GetString("NO_SIGNAL", resourceCulture);
            }
        }
        
        public static string NO_TEST_DATA {
            get {
                return ResourceManager.GetString("NO_TEST_DATA", resourceCulture);
            }
        }
        
        public static string NO_TESTS_SAVED {
            get {
                return ResourceManager.GetString("NO_TESTS_SAVED", resourceCulture);
            }
        }
        
        public static string NO_TRACES_IN_LIST {
            get {
                return ResourceManager.GetString("NO_TRACES_IN_LIST", resourceCulture);
            }
        }
        
        public static string NO_WAVELEN_TRACES {
            get {
                return ResourceManager.GetString("NO_WAVELEN_TRACES", resourceCulture);
            }
        }
        
        public static string NOISE_FLOOR {
            get {
                return ResourceManager.GetString("NOISE_FLOOR", resourceCulture);
            }
        }
        
        public static string NOISE_WARN_1_PNT {
            get {
                return ResourceManager.GetString("NOISE_WARN_1_PNT", resourceCulture);
            }
        }
        
        public static string NOISE_WARN_2_PNT {
            get {
                return ResourceManager.GetString("NOISE_WARN_2_PNT", resourceCulture);
            }
        }
        
        public static string NOISE_ZONE {
            get {
                return ResourceManager.GetString("NOISE_ZONE", resourceCulture);
            }
        }
        
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        public static string NONETEXT_PNT {
            get {
                return ResourceManager.GetString("NONETEXT_PNT", resourceCulture);
            }
        }
        
        public static string NOREMOTEID {
            get {
                return ResourceManager.GetString("NOREMOTEID", resourceCulture);
            }
        }
        
        public static string NORMAL {
            get {
                return ResourceManager.GetString("NORMAL", resourceCulture);
            }
        }
        
        public static string NOT_A_PROJ {
            get {
                return ResourceManager.GetString("NOT_A_PROJ", resourceCulture);
            }
        }
        
        public static string NOT_ALLOWED {
            get {
                return ResourceManager.GetString("NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string NOT_APPLICABLE_PNT {
            get {
                return ResourceManager.GetString("NOT_APPLICABLE_PNT", resourceCulture);
            }
        }
        
        public static string NOT_CONNECTED {
            get {
                return ResourceManager.GetString("NOT_CONNECTED", resourceCulture);
            }
        }
        
        public static string NOT_CONNECTED_TO {
            get {
                return ResourceManager.GetString("NOT_CONNECTED_TO", resourceCulture);
            }
        }
        
        public static string NOT_CONNECTED_TO_VPN {
            get {
                return ResourceManager.GetString("NOT_CONNECTED_TO_VPN", resourceCulture);
            }
        }
        
        public static string NOT_DISPLAYED {
            get {
                return ResourceManager.GetString("NOT_DISPLAYED", resourceCulture);
            }
        }
        
        public static string NOT_ENOUGH_MEMORY {
            get {
                return ResourceManager.GetString("NOT_ENOUGH_MEMORY", resourceCulture);
            }
        }
        
        public static string NOT_FOUND {
            get {
                return ResourceManager.GetString("NOT_FOUND", resourceCulture);
            }
        }
        
        public static string NOT_GRADED {
            get {
                return ResourceManager.GetString("NOT_GRADED", resourceCulture);
            }
        }
        
        public static string NOT_GRANITE {
            get {
                return ResourceManager.GetString("NOT_GRANITE", resourceCulture);
            }
        }
        
        public static string NOT_MERGABLE {
            get {
                return ResourceManager.GetString("NOT_MERGABLE", resourceCulture);
            }
        }
        
        public static string NOT_MERGED {
            get {
                return ResourceManager.GetString("NOT_MERGED", resourceCulture);
            }
        }
        
        public static string NOT_ON_DATA {
            get {
                return ResourceManager.GetString("NOT_ON_DATA", resourceCulture);
            }
        }
        
        public static string NOT_REGISTERED {
            get {
                return ResourceManager.GetString("NOT_REGISTERED", resourceCulture);
            }
        }
        
        public static string NOT_SET {
            get {
                return ResourceManager.GetString("NOT_SET", resourceCulture);
            }
        }
        
        public static string NOT_VIEWABLE_WITH_TRACE_OVERLAY_OPTONS {
            get {
                return ResourceManager.GetString("NOT_VIEWABLE_WITH_TRACE_OVERLAY_OPTONS", resourceCulture);
            }
        }
        
        public static string NOTE {
            get {
                return ResourceManager.GetString("NOTE", resourceCulture);
            }
        }
        
        public static string NOTE1 {
            get {
                return ResourceManager.GetString("NOTE1", resourceCulture);
            }
        }
        
        public static string NOTE2 {
            get {
                return ResourceManager.GetString("NOTE2", resourceCulture);
            }
        }
        
        public static string NOTE3 {
            get {
                return ResourceManager.GetString("NOTE3", resourceCulture);
            }
        }
        
        public static string NOTES {
            get {
                return ResourceManager.GetString("NOTES", resourceCulture);
            }
        }
        
        public static string NOTRACES_SETTINGS {
            get {
                return ResourceManager.GetString("NOTRACES_SETTINGS", resourceCulture);
            }
        }
        
        public static string NS_PARENS {
            get {
                return ResourceManager.GetString("NS_PARENS", resourceCulture);
            }
        }
        
        public static string NUDGE_LEFT {
            get {
                return ResourceManager.GetString("NUDGE_LEFT", resourceCulture);
            }
        }
        
        public static string NUDGE_RIGHT {
            get {
                return ResourceManager.GetString("NUDGE_RIGHT", resourceCulture);
            }
        }
        
        public static string NUM_FMT {
            get {
                return ResourceManager.GetString("NUM_FMT", resourceCulture);
            }
        }
        
        public static string NUMADAPT_PNT {
            get {
                return ResourceManager.GetString("NUMADAPT_PNT", resourceCulture);
            }
        }
        
        public static string NUMSPLICES_PNT {
            get {
                return ResourceManager.GetString("NUMSPLICES_PNT", resourceCulture);
            }
        }
        
        public static string NVP_LABLE {
            get {
                return ResourceManager.GetString("NVP_LABLE", resourceCulture);
            }
        }
        
        public static string OF_BAD_UPGRADE {
            get {
                return ResourceManager.GetString("OF_BAD_UPGRADE", resourceCulture);
            }
        }
        
        public static string OF_BAUDS {
            get {
                return ResourceManager.GetString("OF_BAUDS", resourceCulture);
            }
        }
        
        public static string OF_NO_JOB_FOLD {
            get {
                return ResourceManager.GetString("OF_NO_JOB_FOLD", resourceCulture);
            }
        }
        
        public static string OF_SETUP_FILES {
            get {
                return ResourceManager.GetString("OF_SETUP_FILES", resourceCulture);
            }
        }
        
        public static string OF_UPDATE_FILES {
            get {
                return ResourceManager.GetString("OF_UPDATE_FILES", resourceCulture);
            }
        }
        
        public static string OF_UTIL {
            get {
                return ResourceManager.GetString("OF_UTIL", resourceCulture);
            }
        }
        
        public static string OFF {
            get {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }
        
        public static string OFFSET {
            get {
                return ResourceManager.GetString("OFFSET", resourceCulture);
            }
        }
        
        public static string OFFSET_DB {
            get {
                return ResourceManager.GetString("OFFSET_DB", resourceCulture);
            }
        }
        
        public static string OFFSET_FT {
            get {
                return ResourceManager.GetString("OFFSET_FT", resourceCulture);
            }
        }
        
        public static string OFFSET_M {
            get {
                return ResourceManager.GetString("OFFSET_M", resourceCulture);
            }
        }
        
        public static string OFFSET_RANGE {
            get {
                return ResourceManager.GetString("OFFSET_RANGE", resourceCulture);
            }
        }
        
        public static string OFFSET_TRACE {
            get {
                return ResourceManager.GetString("OFFSET_TRACE", resourceCulture);
            }
        }
        
        public static string OFFSET_TRACE_DOWN {
            get {
                return ResourceManager.GetString("OFFSET_TRACE_DOWN", resourceCulture);
            }
        }
        
        public static string OFFSET_TRACE_LEFT {
            get {
                return ResourceManager.GetString("OFFSET_TRACE_LEFT", resourceCulture);
            }
        }
        
        public static string OFFSET_TRACE_RIGHT {
            get {
                return ResourceManager.GetString("OFFSET_TRACE_RIGHT", resourceCulture);
            }
        }
        
        public static string OFFSET_TRACE_UP {
            get {
                return ResourceManager.GetString("OFFSET_TRACE_UP", resourceCulture);
            }
        }
        
        public static string OHMS {
            get {
                return ResourceManager.GetString("OHMS", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OK_MSG {
            get {
                return ResourceManager.GetString("OK_MSG", resourceCulture);
            }
        }
        
        public static string OK_NAME {
            get {
                return ResourceManager.GetString("OK_NAME", resourceCulture);
            }
        }
        
        public static string OMNI_ACTUAL {
            get {
                return ResourceManager.GetString("OMNI_ACTUAL", resourceCulture);
            }
        }
        
        public static string OMNI_BANDWIDTH {
            get {
                return ResourceManager.GetString("OMNI_BANDWIDTH", resourceCulture);
            }
        }
        
        public static string OMNI_BAUDS {
            get {
                return ResourceManager.GetString("OMNI_BAUDS", resourceCulture);
            }
        }
        
        public static string OMNI_COMM_ERROR {
            get {
                return ResourceManager.GetString("OMNI_COMM_ERROR", resourceCulture);
            }
        }
        
        public static string OMNI_CONFIG_EXE_ERROR {
            get {
                return ResourceManager.GetString("OMNI_CONFIG_EXE_ERROR", resourceCulture);
            }
        }
        
        public static string OMNI_DAT_FILE {
            get {
                return ResourceManager.GetString("OMNI_DAT_FILE", resourceCulture);
            }
        }
        
        public static string OMNI_ERROR_CONFIG {
            get {
                return ResourceManager.GetString("OMNI_ERROR_CONFIG", resourceCulture);
            }
        }
        
        public static string OMNI_ERROR_REMOTE {
            get {
                return ResourceManager.GetString("OMNI_ERROR_REMOTE", resourceCulture);
            }
        }
        
        public static string OMNI_EXPECTED {
            get {
                return ResourceManager.GetString("OMNI_EXPECTED", resourceCulture);
            }
        }
        
        public static string OMNI_FARE_FIBER_SN {
            get {
                return ResourceManager.GetString("OMNI_FARE_FIBER_SN", resourceCulture);
            }
        }
        
        public static string OMNI_JUMPER_METHOD {
            get {
                return ResourceManager.GetString("OMNI_JUMPER_METHOD", resourceCulture);
            }
        }
        
        public static string OMNI_LOOPBACK_METHOD {
            get {
                return ResourceManager.GetString("OMNI_LOOPBACK_METHOD", resourceCulture);
            }
        }
        
        public static string OMNI_MMC_REC_ALERT {
            get {
                return ResourceManager.GetString("OMNI_MMC_REC_ALERT", resourceCulture);
            }
        }
        
        public static string OMNI_NEARE_FIBER_SN {
            get {
                return ResourceManager.GetString("OMNI_NEARE_FIBER_SN", resourceCulture);
            }
        }
    }
}
