namespace TextLib {
    public partial class Txt {
        
        public static string FULL_SCALE {
            get {
                return ResourceManager.GetString("FULL_SCALE", resourceCulture);
            }
        }

        public static string FULL_SIZE_IMG {
            get {
                return ResourceManager.GetString("FULL_SIZE_IMG", resourceCulture);
            }
        }

        public static string FULL_SIZE_PLOT {
            get {
                return ResourceManager.GetString("FULL_SIZE_PLOT", resourceCulture);
            }
        }

        public static string FULL_WIDTH {
            get {
                return ResourceManager.GetString("FULL_WIDTH", resourceCulture);
            }
        }

        public static string GAINER {
            get {
                return ResourceManager.GetString("GAINER", resourceCulture);
            }
        }

        public static string GATEWAY {
            get {
                return ResourceManager.GetString("GATEWAY", resourceCulture);
            }
        }

        public static string GENERAL {
            get {
                return ResourceManager.GetString("GENERAL", resourceCulture);
            }
        }

        public static string GENERATE_BIDIR {
            get {
                return ResourceManager.GetString("GENERATE_BIDIR", resourceCulture);
            }
        }

        public static string GENERATE_BIDIR_DESC {
            get {
                return ResourceManager.GetString("GENERATE_BIDIR_DESC", resourceCulture);
            }
        }

        public static string GENERATING_REPORTS {
            get {
                return ResourceManager.GetString("GENERATING_REPORTS", resourceCulture);
            }
        }

        public static string GOLD_ACTIVATION_IN_PROCESS {
            get {
                return ResourceManager.GetString("GOLD_ACTIVATION_IN_PROCESS", resourceCulture);
            }
        }

        public static string GOLD_EXPIRATION {
            get {
                return ResourceManager.GetString("GOLD_EXPIRATION", resourceCulture);
            }
        }

        public static string GOLD_EXPIRATION_WITH_DAYS {
            get {
                return ResourceManager.GetString("GOLD_EXPIRATION_WITH_DAYS", resourceCulture);
            }
        }

        public static string GOLD_EXPIRE_WARN {
            get {
                return ResourceManager.GetString("GOLD_EXPIRE_WARN", resourceCulture);
            }
        }

        public static string GOLD_EXPIRED {
            get {
                return ResourceManager.GetString("GOLD_EXPIRED", resourceCulture);
            }
        }

        public static string GOLD_IS_ACTIVATED {
            get {
                return ResourceManager.GetString("GOLD_IS_ACTIVATED", resourceCulture);
            }
        }

        public static string GOLD_RENEWED {
            get {
                return ResourceManager.GetString("GOLD_RENEWED", resourceCulture);
            }
        }

        public static string GOLD_SUPPORT {
            get {
                return ResourceManager.GetString("GOLD_SUPPORT", resourceCulture);
            }
        }

        public static string GOOD {
            get {
                return ResourceManager.GetString("GOOD", resourceCulture);
            }
        }

        public static string GRADED_FIBER_IMAGES {
            get {
                return ResourceManager.GetString("GRADED_FIBER_IMAGES", resourceCulture);
            }
        }

        public static string GRAPH {
            get {
                return ResourceManager.GetString("GRAPH", resourceCulture);
            }
        }

        public static string GRAPH_ONLY {
            get {
                return ResourceManager.GetString("GRAPH_ONLY", resourceCulture);
            }
        }

        public static string GRAPH_RPTS {
            get {
                return ResourceManager.GetString("GRAPH_RPTS", resourceCulture);
            }
        }

        public static string GROUP_SIZE {
            get {
                return ResourceManager.GetString("GROUP_SIZE", resourceCulture);
            }
        }

        public static string GRP_NUM {
            get {
                return ResourceManager.GetString("GRP_NUM", resourceCulture);
            }
        }

        public static string HALF_DUPLEX {
            get {
                return ResourceManager.GetString("HALF_DUPLEX", resourceCulture);
            }
        }

        public static string HALF_SCALE {
            get {
                return ResourceManager.GetString("HALF_SCALE", resourceCulture);
            }
        }

        public static string HARDWARE_PNT {
            get {
                return ResourceManager.GetString("HARDWARE_PNT", resourceCulture);
            }
        }

        public static string HAS_BACKUP {
            get {
                return ResourceManager.GetString("HAS_BACKUP", resourceCulture);
            }
        }

        public static string HDR_INFO {
            get {
                return ResourceManager.GetString("HDR_INFO", resourceCulture);
            }
        }

        public static string HDTDX {
            get {
                return ResourceManager.GetString("HDTDX", resourceCulture);
            }
        }

        public static string HEADER {
            get {
                return ResourceManager.GetString("HEADER", resourceCulture);
            }
        }

        public static string HEADROOM {
            get {
                return ResourceManager.GetString("HEADROOM", resourceCulture);
            }
        }

        public static string HELP {
            get {
                return ResourceManager.GetString("HELP", resourceCulture);
            }
        }

        public static string HIDE_1300 {
            get {
                return ResourceManager.GetString("HIDE_1300", resourceCulture);
            }
        }

        public static string HIDE_1310 {
            get {
                return ResourceManager.GetString("HIDE_1310", resourceCulture);
            }
        }

        public static string HIDE_1550 {
            get {
                return ResourceManager.GetString("HIDE_1550", resourceCulture);
            }
        }

        public static string HIDE_850 {
            get {
                return ResourceManager.GetString("HIDE_850", resourceCulture);
            }
        }

        public static string HIDE_LAUNCH {
            get {
                return ResourceManager.GetString("HIDE_LAUNCH", resourceCulture);
            }
        }

        public static string HIDE_LAUNCH_CHMAP {
            get {
                return ResourceManager.GetString("HIDE_LAUNCH_CHMAP", resourceCulture);
            }
        }

        public static string HIDE_LAUNCH_CONMAP1 {
            get {
                return ResourceManager.GetString("HIDE_LAUNCH_CONMAP1", resourceCulture);
            }
        }

        public static string HIGHLIGHT_DEFECTS {
            get {
                return ResourceManager.GetString("HIGHLIGHT_DEFECTS", resourceCulture);
            }
        }

        public static string HILIM {
            get {
                return ResourceManager.GetString("HILIM", resourceCulture);
            }
        }

        public static string HIMARGIN {
            get {
                return ResourceManager.GetString("HIMARGIN", resourceCulture);
            }
        }

        public static string HOR_LINES {
            get {
                return ResourceManager.GetString("HOR_LINES", resourceCulture);
            }
        }

        public static string HOR_REC {
            get {
                return ResourceManager.GetString("HOR_REC", resourceCulture);
            }
        }

        public static string HORIZ {
            get {
                return ResourceManager.GetString("HORIZ", resourceCulture);
            }
        }

        public static string HORZ_LINK {
            get {
                return ResourceManager.GetString("HORZ_LINK", resourceCulture);
            }
        }

        public static string HORZ_LINK_REC {
            get {
                return ResourceManager.GetString("HORZ_LINK_REC", resourceCulture);
            }
        }

        public static string HUNGARIAN {
            get {
                return ResourceManager.GetString("HUNGARIAN", resourceCulture);
            }
        }

        public static string HW_CLASS {
            get {
                return ResourceManager.GetString("HW_CLASS", resourceCulture);
            }
        }

        public static string HW_NOT_AVAIL_OR_LOCK {
            get {
                return ResourceManager.GetString("HW_NOT_AVAIL_OR_LOCK", resourceCulture);
            }
        }

        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }

        public static string ID_CHAR_RANGE {
            get {
                return ResourceManager.GetString("ID_CHAR_RANGE", resourceCulture);
            }
        }

        public static string ID_LIST_FILES {
            get {
                return ResourceManager.GetString("ID_LIST_FILES", resourceCulture);
            }
        }

        public static string ID_SEQUENCE_ERROR {
            get {
                return ResourceManager.GetString("ID_SEQUENCE_ERROR", resourceCulture);
            }
        }

        public static string IDLIST {
            get {
                return ResourceManager.GetString("IDLIST", resourceCulture);
            }
        }

        public static string IDLIST_BUILD_SEQUENCE {
            get {
                return ResourceManager.GetString("IDLIST_BUILD_SEQUENCE", resourceCulture);
            }
        }

        public static string IDLIST_CLEARIDLIST {
            get {
                return ResourceManager.GetString("IDLIST_CLEARIDLIST", resourceCulture);
            }
        }

        public static string IDLIST_DELETEID {
            get {
                return ResourceManager.GetString("IDLIST_DELETEID", resourceCulture);
            }
        }

        public static string IDLIST_DSP {
            get {
                return ResourceManager.GetString("IDLIST_DSP", resourceCulture);
            }
        }

        public static string IDLIST_DSP_MODIFIED {
            get {
                return ResourceManager.GetString("IDLIST_DSP_MODIFIED", resourceCulture);
            }
        }

        public static string IDLIST_ENTERID {
            get {
                return ResourceManager.GetString("IDLIST_ENTERID", resourceCulture);
            }
        }

        public static string IDLIST_ERR_CANT_SEQUENCE {
            get {
                return ResourceManager.GetString("IDLIST_ERR_CANT_SEQUENCE", resourceCulture);
            }
        }

        public static string IDLIST_ERR_CHAR_MISMATCH {
            get {
                return ResourceManager.GetString("IDLIST_ERR_CHAR_MISMATCH", resourceCulture);
            }
        }

        public static string IDLIST_ERR_DUPLICATE_ID {
            get {
                return ResourceManager.GetString("IDLIST_ERR_DUPLICATE_ID", resourceCulture);
            }
        }

        public static string IDLIST_ERR_ILLEGAL_CHAR {
            get {
                return ResourceManager.GetString("IDLIST_ERR_ILLEGAL_CHAR", resourceCulture);
            }
        }

        public static string IDLIST_ERR_MAX_IDS_EXCEEDED {
            get {
                return ResourceManager.GetString("IDLIST_ERR_MAX_IDS_EXCEEDED", resourceCulture);
            }
        }

        public static string IDLIST_ERR_SIZE_MISMATCH {
            get {
                return ResourceManager.GetString("IDLIST_ERR_SIZE_MISMATCH", resourceCulture);
            }
        }

        public static string IDLIST_FILENAME_TOO_LONG {
            get {
                return ResourceManager.GetString("IDLIST_FILENAME_TOO_LONG", resourceCulture);
            }
        }

        public static string IDLIST_INSTRUCTIONS1 {
            get {
                return ResourceManager.GetString("IDLIST_INSTRUCTIONS1", resourceCulture);
            }
        }

        public static string IDLIST_INSTRUCTIONS2 {
            get {
                return ResourceManager.GetString("IDLIST_INSTRUCTIONS2", resourceCulture);
            }
        }

        public static string IDLIST_INSTRUCTIONS3 {
            get {
                return ResourceManager.GetString("IDLIST_INSTRUCTIONS3", resourceCulture);
            }
        }

        public static string IDLIST_INVALID_SEQ_COUNT {
            get {
                return ResourceManager.GetString("IDLIST_INVALID_SEQ_COUNT", resourceCulture);
            }
        }

        public static string IDLIST_LIST_DUPLICATE {
            get {
                return ResourceManager.GetString("IDLIST_LIST_DUPLICATE", resourceCulture);
            }
        }

        public static string IDLIST_LIST_FULL {
            get {
                return ResourceManager.GetString("IDLIST_LIST_FULL", resourceCulture);
            }
        }

        public static string IDLIST_LIST_MODIFIED_WARN {
            get {
                return ResourceManager.GetString("IDLIST_LIST_MODIFIED_WARN", resourceCulture);
            }
        }

        public static string IDLIST_MENU {
            get {
                return ResourceManager.GetString("IDLIST_MENU", resourceCulture);
            }
        }

        public static string IDLIST_OF {
            get {
                return ResourceManager.GetString("IDLIST_OF", resourceCulture);
            }
        }

        public static string IDLIST_OPENIDLIST {
            get {
                return ResourceManager.GetString("IDLIST_OPENIDLIST", resourceCulture);
            }
        }

        public static string IDLIST_OPTI_MODIFIED {
            get {
                return ResourceManager.GetString("IDLIST_OPTI_MODIFIED", resourceCulture);
            }
        }

        public static string IDLIST_SAVEIDLIST {
            get {
                return ResourceManager.GetString("IDLIST_SAVEIDLIST", resourceCulture);
            }
        }

        public static string IDLIST_SEQ_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("IDLIST_SEQ_INSTRUCTIONS", resourceCulture);
            }
        }

        public static string IDLIST_TFS {
            get {
                return ResourceManager.GetString("IDLIST_TFS", resourceCulture);
            }
        }

        public static string IDLIST_ULU {
            get {
                return ResourceManager.GetString("IDLIST_ULU", resourceCulture);
            }
        }

        public static string IDLIST_ULU_MODIFIED {
            get {
                return ResourceManager.GetString("IDLIST_ULU_MODIFIED", resourceCulture);
            }
        }

        public static string IGNORE_WARNINGS {
            get {
                return ResourceManager.GetString("IGNORE_WARNINGS", resourceCulture);
            }
        }

        public static string IL {
            get {
                return ResourceManager.GetString("IL", resourceCulture);
            }
        }

        public static string ILLEGAL_ADDRESS {
            get {
                return ResourceManager.GetString("ILLEGAL_ADDRESS", resourceCulture);
            }
        }

        public static string ILLEGAL_OR_CORRUPT {
            get {
                return ResourceManager.GetString("ILLEGAL_OR_CORRUPT", resourceCulture);
            }
        }

        public static string IMAGE_GRADING_BLURRY {
            get {
                return ResourceManager.GetString("IMAGE_GRADING_BLURRY", resourceCulture);
            }
        }

        public static string IMAGE_GRADING_DIRTY {
            get {
                return ResourceManager.GetString("IMAGE_GRADING_DIRTY", resourceCulture);
            }
        }

        public static string IMP_606_DEFINE {
            get {
                return ResourceManager.GetString("IMP_606_DEFINE", resourceCulture);
            }
        }

        public static string IMP_606_ERR1 {
            get {
                return ResourceManager.GetString("IMP_606_ERR1", resourceCulture);
            }
        }

        public static string IMP_606_FROM_CUR {
            get {
                return ResourceManager.GetString("IMP_606_FROM_CUR", resourceCulture);
            }
        }

        public static string IMP_606_FROM_ID {
            get {
                return ResourceManager.GetString("IMP_606_FROM_ID", resourceCulture);
            }
        }

        public static string IMP_606_FROM_REC {
            get {
                return ResourceManager.GetString("IMP_606_FROM_REC", resourceCulture);
            }
        }

        public static string IMP_606_L1 {
            get {
                return ResourceManager.GetString("IMP_606_L1", resourceCulture);
            }
        }

        public static string IMP_606_L2 {
            get {
                return ResourceManager.GetString("IMP_606_L2", resourceCulture);
            }
        }

        public static string IMP_CHOICE_PNT {
            get {
                return ResourceManager.GetString("IMP_CHOICE_PNT", resourceCulture);
            }
        }

        public static string IMP_FROM_COM {
            get {
                return ResourceManager.GetString("IMP_FROM_COM", resourceCulture);
            }
        }

        public static string IMP_FROM_L1 {
            get {
                return ResourceManager.GetString("IMP_FROM_L1", resourceCulture);
            }
        }

        public static string IMP_FROM_MMC {
            get {
                return ResourceManager.GetString("IMP_FROM_MMC", resourceCulture);
            }
        }

        public static string IMP_LABEL_PNT {
            get {
                return ResourceManager.GetString("IMP_LABEL_PNT", resourceCulture);
            }
        }

        public static string IMP_LAST_L1 {
            get {
                return ResourceManager.GetString("IMP_LAST_L1", resourceCulture);
            }
        }

        public static string IMP_LAST_L2 {
            get {
                return ResourceManager.GetString("IMP_LAST_L2", resourceCulture);
            }
        }

        public static string IMP_LAST_L3 {
            get {
                return ResourceManager.GetString("IMP_LAST_L3", resourceCulture);
            }
        }

        public static string IMP_LAST_TBD {
            get {
                return ResourceManager.GetString("IMP_LAST_TBD", resourceCulture);
            }
        }

        public static string IMP_PATH_L1 {
            get {
                return ResourceManager.GetString("IMP_PATH_L1", resourceCulture);
            }
        }

        public static string IMP_PATH_PERM {
            get {
                return ResourceManager.GetString("IMP_PATH_PERM", resourceCulture);
            }
        }

        public static string IMP_PATH_PROMPT {
            get {
                return ResourceManager.GetString("IMP_PATH_PROMPT", resourceCulture);
            }
        }

        public static string IMP_TSTR_ERR1 {
            get {
                return ResourceManager.GetString("IMP_TSTR_ERR1", resourceCulture);
            }
        }

        public static string IMP_TSTR_L1 {
            get {
                return ResourceManager.GetString("IMP_TSTR_L1", resourceCulture);
            }
        }

        public static string IMP_WELCOME_L1 {
            get {
                return ResourceManager.GetString("IMP_WELCOME_L1", resourceCulture);
            }
        }

        public static string IMP_WELCOME_L2 {
            get {
                return ResourceManager.GetString("IMP_WELCOME_L2", resourceCulture);
            }
        }

        public static string IMPORT {
            get {
                return ResourceManager.GetString("IMPORT", resourceCulture);
            }
        }

        public static string IMPORT_AGAIN_ALL {
            get {
                return ResourceManager.GetString("IMPORT_AGAIN_ALL", resourceCulture);
            }
        }

        public static string IMPORT_ALL {
            get {
                return ResourceManager.GetString("IMPORT_ALL", resourceCulture);
            }
        }

        public static string IMPORT_CLOUD {
            get {
                return ResourceManager.GetString("IMPORT_CLOUD", resourceCulture);
            }
        }

        public static string IMPORT_CONNECTED {
            get {
                return ResourceManager.GetString("IMPORT_CONNECTED", resourceCulture);
            }
        }

        public static string IMPORT_DSP {
            get {
                return ResourceManager.GetString("IMPORT_DSP", resourceCulture);
            }
        }

        public static string IMPORT_FROM_POGO {
            get {
                return ResourceManager.GetString("IMPORT_FROM_POGO", resourceCulture);
            }
        }

        public static string IMPORT_FROM_USB {
            get {
                return ResourceManager.GetString("IMPORT_FROM_USB", resourceCulture);
            }
        }

        public static string IMPORT_PROJ_SETUP {
            get {
                return ResourceManager.GetString("IMPORT_PROJ_SETUP", resourceCulture);
            }
        }

        public static string IMPORT_SEL {
            get {
                return ResourceManager.GetString("IMPORT_SEL", resourceCulture);
            }
        }

        public static string IMPORT_SELECTED {
            get {
                return ResourceManager.GetString("IMPORT_SELECTED", resourceCulture);
            }
        }

        public static string IMPORT_SKIP_ALL {
            get {
                return ResourceManager.GetString("IMPORT_SKIP_ALL", resourceCulture);
            }
        }

        public static string IMPORT_TO {
            get {
                return ResourceManager.GetString("IMPORT_TO", resourceCulture);
            }
        }

        public static string IMPORT_TO_TESTER_VALS {
            get {
                return ResourceManager.GetString("IMPORT_TO_TESTER_VALS", resourceCulture);
            }
        }

        public static string IMPORT_WIZ {
            get {
                return ResourceManager.GetString("IMPORT_WIZ", resourceCulture);
            }
        }

        public static string IMPORTED_COUNT {
            get {
                return ResourceManager.GetString("IMPORTED_COUNT", resourceCulture);
            }
        }

        public static string IMPORTED_PREV {
            get {
                return ResourceManager.GetString("IMPORTED_PREV", resourceCulture);
            }
        }

        public static string IMPORTED_SOME {
            get {
                return ResourceManager.GetString("IMPORTED_SOME", resourceCulture);
            }
        }

        public static string IMPORTING {
            get {
                return ResourceManager.GetString("IMPORTING", resourceCulture);
            }
        }

        public static string IMPORTING_FROM {
            get {
                return ResourceManager.GetString("IMPORTING_FROM", resourceCulture);
            }
        }

        public static string IMPORTING_SEL {
            get {
                return ResourceManager.GetString("IMPORTING_SEL", resourceCulture);
            }
        }

        public static string IN_TO_OUT {
            get {
                return ResourceManager.GetString("IN_TO_OUT", resourceCulture);
            }
        }

        public static string INCLUDE_C {
            get {
                return ResourceManager.GetString("INCLUDE_C", resourceCulture);
            }
        }

        public static string INCLUDE_F {
            get {
                return ResourceManager.GetString("INCLUDE_F", resourceCulture);
            }
        }

        public static string INCLUDE_LOW_LVL {
            get {
                return ResourceManager.GetString("INCLUDE_LOW_LVL", resourceCulture);
            }
        }

        public static string INCOMPATIBLE_DATE {
            get {
                return ResourceManager.GetString("INCOMPATIBLE_DATE", resourceCulture);
            }
        }

        public static string INCOMPATIBLE_TESTER_FORMAT {
            get {
                return ResourceManager.GetString("INCOMPATIBLE_TESTER_FORMAT", resourceCulture);
            }
        }

        public static string INFO {
            get {
                return ResourceManager.GetString("INFO", resourceCulture);
            }
        }

        public static string INFORMATION {
            get {
                return ResourceManager.GetString("INFORMATION", resourceCulture);
            }
        }

        public static string INNER_DARK_FIBERS {
            get {
                return ResourceManager.GetString("INNER_DARK_FIBERS", resourceCulture);
            }
        }

        public static string INSTALL {
            get {
                return ResourceManager.GetString("INSTALL", resourceCulture);
            }
        }

        public static string INSTALLATION_CODE {
            get {
                return ResourceManager.GetString("INSTALLATION_CODE", resourceCulture);
            }
        }

        public static string INSTALLED {
            get {
                return ResourceManager.GetString("INSTALLED", resourceCulture);
            }
        }

        public static string INT_MEM {
            get {
                return ResourceManager.GetString("INT_MEM", resourceCulture);
            }
        }

        public static string INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("INTERNAL_ERROR", resourceCulture);
            }
        }

        public static string INVALID_DEVICE {
            get {
                return ResourceManager.GetString("INVALID_DEVICE", resourceCulture);
            }
        }

        public static string INVALID_FLW_FORMAT {
            get {
                return ResourceManager.GetString("INVALID_FLW_FORMAT", resourceCulture);
            }
        }

        public static string INVALID_IR {
            get {
                return ResourceManager.GetString("INVALID_IR", resourceCulture);
            }
        }

        public static string INVALID_NVP {
            get {
                return ResourceManager.GetString("INVALID_NVP", resourceCulture);
            }
        }

        public static string INVALID_OFFSET {
            get {
                return ResourceManager.GetString("INVALID_OFFSET", resourceCulture);
            }
        }

        public static string INVALID_PINMSG {
            get {
                return ResourceManager.GetString("INVALID_PINMSG", resourceCulture);
            }
        }

        public static string INVALIDPINERROR {
            get {
                return ResourceManager.GetString("INVALIDPINERROR", resourceCulture);
            }
        }

        public static string IP_ADDR {
            get {
                return ResourceManager.GetString("IP_ADDR", resourceCulture);
            }
        }

        public static string IP_ASSIGN {
            get {
                return ResourceManager.GetString("IP_ASSIGN", resourceCulture);
            }
        }

        public static string IP_NAME {
            get {
                return ResourceManager.GetString("IP_NAME", resourceCulture);
            }
        }

        public static string IPV4 {
            get {
                return ResourceManager.GetString("IPV4", resourceCulture);
            }
        }

        public static string IPV6 {
            get {
                return ResourceManager.GetString("IPV6", resourceCulture);
            }
        }

        public static string IS_DUPLICATE_OF {
            get {
                return ResourceManager.GetString("IS_DUPLICATE_OF", resourceCulture);
            }
        }

        public static string JACK_NAME {
            get {
                return ResourceManager.GetString("JACK_NAME", resourceCulture);
            }
        }

        public static string JOB_FOLDER {
            get {
                return ResourceManager.GetString("JOB_FOLDER", resourceCulture);
            }
        }

        public static string JUMPER_LEN {
            get {
                return ResourceManager.GetString("JUMPER_LEN", resourceCulture);
            }
        }

        public static string JUMPER_TYPE {
            get {
                return ResourceManager.GetString("JUMPER_TYPE", resourceCulture);
            }
        }

        public static string JUMPER1 {
            get {
                return ResourceManager.GetString("JUMPER1", resourceCulture);
            }
        }

        public static string JUMPER2 {
            get {
                return ResourceManager.GetString("JUMPER2", resourceCulture);
            }
        }

        public static string JUMPER3 {
            get {
                return ResourceManager.GetString("JUMPER3", resourceCulture);
            }
        }

        public static string KB_SEC {
            get {
                return ResourceManager.GetString("KB_SEC", resourceCulture);
            }
        }

        public static string KBYTES {
            get {
                return ResourceManager.GetString("KBYTES", resourceCulture);
            }
        }

        public static string KEEP_ME_LOGGED_IN {
            get {
                return ResourceManager.GetString("KEEP_ME_LOGGED_IN", resourceCulture);
            }
        }

        public static string KEEP_RECORDS {
            get {
                return ResourceManager.GetString("KEEP_RECORDS", resourceCulture);
            }
        }

        public static string LABELING_INFO {
            get {
                return ResourceManager.GetString("LABELING_INFO", resourceCulture);
            }
        }

        public static string LAN_CABLEMETER_LC {
            get {
                return ResourceManager.GetString("LAN_CABLEMETER_LC", resourceCulture);
            }
        }

        public static string LAN_CM_REQ_SWUD {
            get {
                return ResourceManager.GetString("LAN_CM_REQ_SWUD", resourceCulture);
            }
        }

        public static string LANGUAGE {
            get {
                return ResourceManager.GetString("LANGUAGE", resourceCulture);
            }
        }

        public static string LANGUAGE_LABEL {
            get {
                return ResourceManager.GetString("LANGUAGE_LABEL", resourceCulture);
            }
        }

        public static string LARGE_PROJ_WARN {
            get {
                return ResourceManager.GetString("LARGE_PROJ_WARN", resourceCulture);
            }
        }

        public static string LARGER_IMAGE {
            get {
                return ResourceManager.GetString("LARGER_IMAGE", resourceCulture);
            }
        }

        public static string LASER {
            get {
                return ResourceManager.GetString("LASER", resourceCulture);
            }
        }

        public static string LAST_DAYS {
            get {
                return ResourceManager.GetString("LAST_DAYS", resourceCulture);
            }
        }

        public static string LAST_UPDATED_IN_CLOUD {
            get {
                return ResourceManager.GetString("LAST_UPDATED_IN_CLOUD", resourceCulture);
            }
        }

        public static string LAUNCH_COMP {
            get {
                return ResourceManager.GetString("LAUNCH_COMP", resourceCulture);
            }
        }

        public static string LAUNCH_COMP_NONE {
            get {
                return ResourceManager.GetString("LAUNCH_COMP_NONE", resourceCulture);
            }
        }

        public static string LAUNCH_COMPENSATION {
            get {
                return ResourceManager.GetString("LAUNCH_COMPENSATION", resourceCulture);
            }
        }

        public static string LAUNCH_EVENT {
            get {
                return ResourceManager.GetString("LAUNCH_EVENT", resourceCulture);
            }
        }

        public static string LAUNCH_FIBER_LEN {
            get {
                return ResourceManager.GetString("LAUNCH_FIBER_LEN", resourceCulture);
            }
        }

        public static string LAUNCH_FIBER_TAIL {
            get {
                return ResourceManager.GetString("LAUNCH_FIBER_TAIL", resourceCulture);
            }
        }

        public static string LAUNCH_LENGTH {
            get {
                return ResourceManager.GetString("LAUNCH_LENGTH", resourceCulture);
            }
        }

        public static string LAUNCH_ONLY {
            get {
                return ResourceManager.GetString("LAUNCH_ONLY", resourceCulture);
            }
        }

        public static string LAUNCH_TAIL {
            get {
                return ResourceManager.GetString("LAUNCH_TAIL", resourceCulture);
            }
        }

        public static string LAUNCH_TAIL_TYPE {
            get {
                return ResourceManager.GetString("LAUNCH_TAIL_TYPE", resourceCulture);
            }
        }

        public static string LAUNCH_TYPE {
            get {
                return ResourceManager.GetString("LAUNCH_TYPE", resourceCulture);
            }
        }

        public static string LBOX {
            get {
                return ResourceManager.GetString("LBOX", resourceCulture);
            }
        }

        public static string LC {
            get {
                return ResourceManager.GetString("LC", resourceCulture);
            }
        }

        public static string LC_LL {
            get {
                return ResourceManager.GetString("LC_LL", resourceCulture);
            }
        }

        public static string LC_ULL {
            get {
                return ResourceManager.GetString("LC_ULL", resourceCulture);
            }
        }

        public static string LEAST_SQUARES {
            get {
                return ResourceManager.GetString("LEAST_SQUARES", resourceCulture);
            }
        }

        public static string LEAVE_CONNECTED {
            get {
                return ResourceManager.GetString("LEAVE_CONNECTED", resourceCulture);
            }
        }

        public static string LED {
            get {
                return ResourceManager.GetString("LED", resourceCulture);
            }
        }

        public static string LEFT {
            get {
                return ResourceManager.GetString("LEFT", resourceCulture);
            }
        }

        public static string LEN_CHOICE_PNT {
            get {
                return ResourceManager.GetString("LEN_CHOICE_PNT", resourceCulture);
            }
        }

        public static string LENGTH_LIMIT_M {
            get {
                return ResourceManager.GetString("LENGTH_LIMIT_M", resourceCulture);
            }
        }

        public static string LENGTH_OVERALL {
            get {
                return ResourceManager.GetString("LENGTH_OVERALL", resourceCulture);
            }
        }

        public static string LENGTH_PARENS_FT {
            get {
                return ResourceManager.GetString("LENGTH_PARENS_FT", resourceCulture);
            }
        }

        public static string LENGTH_PARENS_M {
            get {
                return ResourceManager.GetString("LENGTH_PARENS_M", resourceCulture);
            }
        }

        public static string LENGTH_SEL_REPORTS {
            get {
                return ResourceManager.GetString("LENGTH_SEL_REPORTS", resourceCulture);
            }
        }

        public static string LENGTH_UNITS {
            get {
                return ResourceManager.GetString("LENGTH_UNITS", resourceCulture);
            }
        }

        public static string LICENSING {
            get {
                return ResourceManager.GetString("LICENSING", resourceCulture);
            }
        }

        public static string LIGHT_SOURCE {
            get {
                return ResourceManager.GetString("LIGHT_SOURCE", resourceCulture);
            }
        }

        public static string LIMIT_MAX {
            get {
                return ResourceManager.GetString("LIMIT_MAX", resourceCulture);
            }
        }

        public static string LIMIT_MIN {
            get {
                return ResourceManager.GetString("LIMIT_MIN", resourceCulture);
            }
        }

        public static string LIMIT_PARENS_DB_PNT {
            get {
                return ResourceManager.GetString("LIMIT_PARENS_DB_PNT", resourceCulture);
            }
        }

        public static string LIMIT_PNT {
            get {
                return ResourceManager.GetString("LIMIT_PNT", resourceCulture);
            }
        }

        public static string LINETYPE {
            get {
                return ResourceManager.GetString("LINETYPE", resourceCulture);
            }
        }

        public static string LINKS {
            get {
                return ResourceManager.GetString("LINKS", resourceCulture);
            }
        }

        public static string LINKWARE_FLW_FILE {
            get {
                return ResourceManager.GetString("LINKWARE_FLW_FILE", resourceCulture);
            }
        }

        public static string LINKWARE_LIVE_INFO {
            get {
                return ResourceManager.GetString("LINKWARE_LIVE_INFO", resourceCulture);
            }
        }
    }
}
