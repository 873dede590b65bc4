/*
 * Exposes localized text as static string properties. Each property passes its own fixed key and
 * the class's resourceCulture to ResourceManager.GetString on every read. Nothing is cached, so a
 * change to resourceCulture, or to the thread's UI culture when resourceCulture is null, is seen
 * by the next read. ResourceManager and resourceCulture are the only state the getters share. No
 * getter reads another or depends on the order in which they are called.
 */
namespace TextLib {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Txt {
        
        /// <summary>
        /// The key literal is the only link to the resource entry; the property name plays no part
        /// in the lookup. Renaming the property is harmless. Editing the literal points the getter
        /// at another entry, or makes it return null if no entry has that key.
        /// </summary>
        public static string LIST_HEADROOM {
            get {
                // When resourceCulture is null, GetString uses the current thread's
                // CurrentUICulture instead. Either way it walks the parent cultures and returns
                // the first match. For example, de-AT is tried first, then de, then the neutral
                // resources.
                return ResourceManager.GetString("LIST_HEADROOM", resourceCulture);
            }
        }

        /// <summary>
        /// Each read is a separate GetString call that returns whatever the chosen resource set
        /// holds. A caller that needs the text several times can keep the result rather than read
        /// the property again.
        /// </summary>
        public static string LIST_ITEMS {
            get {
                return ResourceManager.GetString("LIST_ITEMS", resourceCulture);
            }
        }

        public static string LIST_SITE {
            get {
                return ResourceManager.GetString("LIST_SITE", resourceCulture);
            }
        }

        /// <summary>
        /// GetString returns null when this key is absent from the matched culture and from every
        /// fallback. Concatenating that result with + then gives empty text, while reading a member
        /// such as Length on it throws NullReferenceException.
        /// </summary>
        public static string LIST_SUMMARY {
            get {
                return ResourceManager.GetString("LIST_SUMMARY", resourceCulture);
            }
        }

        /// <summary>
        /// LL_METHOD_A, LL_METHOD_A1, LL_METHOD_A2 and LL_METHOD_A3 are four separate keys. The
        /// trailing digit is part of the literal, not an index, so no key is built from another. A
        /// missing LL_METHOD_A3 entry does not fall back to LL_METHOD_A.
        /// </summary>
        public static string LL_METHOD_A {
            get {
                return ResourceManager.GetString("LL_METHOD_A", resourceCulture);
            }
        }

        public static string LL_METHOD_A1 {
            get {
                return ResourceManager.GetString("LL_METHOD_A1", resourceCulture);
            }
        }

        public static string LL_METHOD_A2 {
            get {
                return ResourceManager.GetString("LL_METHOD_A2", resourceCulture);
            }
        }

        public static string LL_METHOD_A3 {
            get {
                return ResourceManager.GetString("LL_METHOD_A3", resourceCulture);
            }
        }

        public static string LL_METHOD_B {
            get {
                return ResourceManager.GetString("LL_METHOD_B", resourceCulture);
            }
        }

        public static string LL_METHOD_C {
            get {
                return ResourceManager.GetString("LL_METHOD_C", resourceCulture);
            }
        }

        public static string LL_METHOD_J1 {
            get {
                return ResourceManager.GetString("LL_METHOD_J1", resourceCulture);
            }
        }

        /// <summary>
        /// LL_METHOD_J1_M starts with the same text as LL_METHOD_J1 but is matched as a whole
        /// string. The lookup does no prefix matching, so the two entries can be translated or
        /// removed independently of each other.
        /// </summary>
        public static string LL_METHOD_J1_M {
            get {
                return ResourceManager.GetString("LL_METHOD_J1_M", resourceCulture);
            }
        }

        public static string LL_METHOD_J2 {
            get {
                return ResourceManager.GetString("LL_METHOD_J2", resourceCulture);
            }
        }

        public static string LL_METHOD_J3 {
            get {
                return ResourceManager.GetString("LL_METHOD_J3", resourceCulture);
            }
        }

        /// <summary>
        /// Every getter here takes no arguments and has no setter. The text can only be changed in
        /// the resource files, not at run time through this class.
        /// </summary>
        public static string LLDP {
            get {
                return ResourceManager.GetString("LLDP", resourceCulture);
            }
        }

        public static string LNXT_CHOICE_PNT {
            get {
                return ResourceManager.GetString("LNXT_CHOICE_PNT", resourceCulture);
            }
        }

        /// <summary>
        /// A missing key does not make a getter throw. GetString can still throw
        /// MissingManifestResourceException when no usable resource set is found for the culture or
        /// for the neutral fallback.
        /// </summary>
        public static string LOAD_BMP {
            get {
                return ResourceManager.GetString("LOAD_BMP", resourceCulture);
            }
        }

        public static string LOAD_SUM_INFO {
            get {
                return ResourceManager.GetString("LOAD_SUM_INFO", resourceCulture);
            }
        }

        public static string LOCATE_NODE {
            get {
                return ResourceManager.GetString("LOCATE_NODE", resourceCulture);
            }
        }

        /// <summary>
        /// LOCATION, LOCATION_COPY and LOCATION_ORIGINAL are read through three independent
        /// GetString calls. Reading all three costs three lookups, because no getter builds on
        /// another's result.
        /// </summary>
        public static string LOCATION {
            get {
                return ResourceManager.GetString("LOCATION", resourceCulture);
            }
        }

        public static string LOCATION_COPY {
            get {
                return ResourceManager.GetString("LOCATION_COPY", resourceCulture);
            }
        }

        public static string LOCATION_ORIGINAL {
            get {
                return ResourceManager.GetString("LOCATION_ORIGINAL", resourceCulture);
            }
        }

        public static string LOCKOUT_ATTEMPTS {
            get {
                return ResourceManager.GetString("LOCKOUT_ATTEMPTS", resourceCulture);
            }
        }

        /// <summary>
        /// LOCKOUT_REATTEMPTS differs from LOCKOUT_ATTEMPTS only by two letters in the key. Both
        /// are separate entries, so a literal typed with or without those letters fetches a
        /// different message rather than failing.
        /// </summary>
        public static string LOCKOUT_REATTEMPTS {
            get {
                return ResourceManager.GetString("LOCKOUT_REATTEMPTS", resourceCulture);
            }
        }

        public static string LOG_FILES {
            get {
                return ResourceManager.GetString("LOG_FILES", resourceCulture);
            }
        }

        public static string LOGIN {
            get {
                return ResourceManager.GetString("LOGIN", resourceCulture);
            }
        }

        public static string LOGIN_FAILED {
            get {
                return ResourceManager.GetString("LOGIN_FAILED", resourceCulture);
            }
        }

        public static string LOGOUT {
            get {
                return ResourceManager.GetString("LOGOUT", resourceCulture);
            }
        }

        public static string LOLIM {
            get {
                return ResourceManager.GetString("LOLIM", resourceCulture);
            }
        }

        /// <summary>
        /// The entry is returned exactly as stored. Any placeholders it holds are not filled in
        /// here, so a caller that needs a finished message must format the result itself.
        /// </summary>
        public static string LOMARGIN {
            get {
                return ResourceManager.GetString("LOMARGIN", resourceCulture);
            }
        }

        public static string LOOPBACK {
            get {
                return ResourceManager.GetString("LOOPBACK", resourceCulture);
            }
        }

        public static string LOSS_BUDGET {
            get {
                return ResourceManager.GetString("LOSS_BUDGET", resourceCulture);
            }
        }

        public static string LOSS_IO {
            get {
                return ResourceManager.GetString("LOSS_IO", resourceCulture);
            }
        }

        public static string LOSS_LENGTH {
            get {
                return ResourceManager.GetString("LOSS_LENGTH", resourceCulture);
            }
        }

        public static string LOSS_LIM_BUDGET_DETAIL {
            get {
                return ResourceManager.GetString("LOSS_LIM_BUDGET_DETAIL", resourceCulture);
            }
        }

        /// <summary>
        /// LOSS_LIMIT_1300, LOSS_LIMIT_1310, LOSS_LIMIT_1550 and LOSS_LIMIT_850 differ only in
        /// their digits. Those digits are literal key text and are never parsed. A one-digit slip
        /// in a literal silently returns a neighbouring entry instead of null.
        /// </summary>
        public static string LOSS_LIMIT_1300 {
            get {
                return ResourceManager.GetString("LOSS_LIMIT_1300", resourceCulture);
            }
        }

        public static string LOSS_LIMIT_1310 {
            get {
                return ResourceManager.GetString("LOSS_LIMIT_1310", resourceCulture);
            }
        }

        public static string LOSS_LIMIT_1550 {
            get {
                return ResourceManager.GetString("LOSS_LIMIT_1550", resourceCulture);
            }
        }

        /// <summary>
        /// LOSS_LIMIT_850 comes after LOSS_LIMIT_1550 because the properties follow string order,
        /// where the character 8 sorts after 1. Declaration order has no effect on lookup.
        /// </summary>
        public static string LOSS_LIMIT_850 {
            get {
                return ResourceManager.GetString("LOSS_LIMIT_850", resourceCulture);
            }
        }

        public static string LOSS_MARGIN {
            get {
                return ResourceManager.GetString("LOSS_MARGIN", resourceCulture);
            }
        }

        public static string LOSS_MR {
            get {
                return ResourceManager.GetString("LOSS_MR", resourceCulture);
            }
        }

        public static string LOSS_NONREFLECT {
            get {
                return ResourceManager.GetString("LOSS_NONREFLECT", resourceCulture);
            }
        }

        /// <summary>
        /// LOSS_IO and LOSS_OI use the same letters in opposite order and are distinct entries.
        /// Swapping the two literals compiles and runs without error but shows the other text.
        /// </summary>
        public static string LOSS_OI {
            get {
                return ResourceManager.GetString("LOSS_OI", resourceCulture);
            }
        }

        public static string LOSS_OVERALL {
            get {
                return ResourceManager.GetString("LOSS_OVERALL", resourceCulture);
            }
        }

        public static string LOSS_PNT {
            get {
                return ResourceManager.GetString("LOSS_PNT", resourceCulture);
            }
        }

        public static string LOSS_REFLECTIVE {
            get {
                return ResourceManager.GetString("LOSS_REFLECTIVE", resourceCulture);
            }
        }

        /// <summary>
        /// LOSS_RM mirrors LOSS_MR in the same way. Only the exact literal decides which stored
        /// string comes back.
        /// </summary>
        public static string LOSS_RM {
            get {
                return ResourceManager.GetString("LOSS_RM", resourceCulture);
            }
        }

        public static string LOSS_SETUP {
            get {
                return ResourceManager.GetString("LOSS_SETUP", resourceCulture);
            }
        }

        public static string LOSS_THRESH {
            get {
                return ResourceManager.GetString("LOSS_THRESH", resourceCulture);
            }
        }

        public static string LOSS_VALUE {
            get {
                return ResourceManager.GetString("LOSS_VALUE", resourceCulture);
            }
        }

        public static string LW_BUSY {
            get {
                return ResourceManager.GetString("LW_BUSY", resourceCulture);
            }
        }

        /// <summary>
        /// Keys with an underscore after the leading M, such as M_ALIGN_TRACES, are different
        /// literals from keys like MCLOSE where the M runs straight into the rest. A literal
        /// written without the underscore would not find this entry.
        /// </summary>
        public static string M_ALIGN_TRACES {
            get {
                return ResourceManager.GetString("M_ALIGN_TRACES", resourceCulture);
            }
        }

        public static string M_EVENTS {
            get {
                return ResourceManager.GetString("M_EVENTS", resourceCulture);
            }
        }

        /// <summary>
        /// This property sits among the M_ keys instead of next to MERGED_INCONSISTENT_END, but its
        /// position in the class has no effect. Its literal contains MERGED_INCONSISTENT_END as a
        /// prefix and is still matched as a separate, whole key.
        /// </summary>
        public static string MERGED_INCONSISTENT_ENDFACE {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_ENDFACE", resourceCulture);
            }
        }

        public static string M_GRIDLINES_HORZ {
            get {
                return ResourceManager.GetString("M_GRIDLINES_HORZ", resourceCulture);
            }
        }

        public static string M_GRIDLINES_VERT {
            get {
                return ResourceManager.GetString("M_GRIDLINES_VERT", resourceCulture);
            }
        }

        public static string M_HORZ_ZOOM {
            get {
                return ResourceManager.GetString("M_HORZ_ZOOM", resourceCulture);
            }
        }

        public static string M_NEW_TRACES {
            get {
                return ResourceManager.GetString("M_NEW_TRACES", resourceCulture);
            }
        }

        public static string M_OTDR_TRACE_VIEWER {
            get {
                return ResourceManager.GetString("M_OTDR_TRACE_VIEWER", resourceCulture);
            }
        }

        public static string M_SHIFT_TRACE {
            get {
                return ResourceManager.GetString("M_SHIFT_TRACE", resourceCulture);
            }
        }

        public static string M_STACK_TRACES {
            get {
                return ResourceManager.GetString("M_STACK_TRACES", resourceCulture);
            }
        }

        public static string M_TRACE {
            get {
                return ResourceManager.GetString("M_TRACE", resourceCulture);
            }
        }

        public static string M_VERT_ZOOM {
            get {
                return ResourceManager.GetString("M_VERT_ZOOM", resourceCulture);
            }
        }

        public static string M_ZOOM_CUSTOM {
            get {
                return ResourceManager.GetString("M_ZOOM_CUSTOM", resourceCulture);
            }
        }

        public static string MA_UPDATE {
            get {
                return ResourceManager.GetString("MA_UPDATE", resourceCulture);
            }
        }

        public static string MABOUT_FCM {
            get {
                return ResourceManager.GetString("MABOUT_FCM", resourceCulture);
            }
        }

        public static string MAC_ADDRESS {
            get {
                return ResourceManager.GetString("MAC_ADDRESS", resourceCulture);
            }
        }

        public static string MACROBEND_DETECTION {
            get {
                return ResourceManager.GetString("MACROBEND_DETECTION", resourceCulture);
            }
        }

        public static string MACROBEND_THRESHOLDS {
            get {
                return ResourceManager.GetString("MACROBEND_THRESHOLDS", resourceCulture);
            }
        }

        public static string MAGNIFICATION {
            get {
                return ResourceManager.GetString("MAGNIFICATION", resourceCulture);
            }
        }

        /// <summary>
        /// The 250X and 400X suffixes are plain key text. Nothing here reads a number from them,
        /// and each entry resolves on its own.
        /// </summary>
        public static string MAGNIFICATION_250X {
            get {
                return ResourceManager.GetString("MAGNIFICATION_250X", resourceCulture);
            }
        }

        public static string MAGNIFICATION_400X {
            get {
                return ResourceManager.GetString("MAGNIFICATION_400X", resourceCulture);
            }
        }

        /// <summary>
        /// MAIN is a complete key of its own. The MAIN_ entries below are not looked up beneath it,
        /// because ResourceManager keys are flat strings with no hierarchy.
        /// </summary>
        public static string MAIN {
            get {
                return ResourceManager.GetString("MAIN", resourceCulture);
            }
        }

        public static string MAIN_ADPT {
            get {
                return ResourceManager.GetString("MAIN_ADPT", resourceCulture);
            }
        }

        public static string MAIN_GRAPH {
            get {
                return ResourceManager.GetString("MAIN_GRAPH", resourceCulture);
            }
        }

        public static string MAIN_RESULTS_PNT {
            get {
                return ResourceManager.GetString("MAIN_RESULTS_PNT", resourceCulture);
            }
        }

        public static string MAIN_SN {
            get {
                return ResourceManager.GetString("MAIN_SN", resourceCulture);
            }
        }

        public static string MAIN_TO_REMOTE {
            get {
                return ResourceManager.GetString("MAIN_TO_REMOTE", resourceCulture);
            }
        }

        public static string MAKE_TRACE_FIXED {
            get {
                return ResourceManager.GetString("MAKE_TRACE_FIXED", resourceCulture);
            }
        }

        public static string MANUAL {
            get {
                return ResourceManager.GetString("MANUAL", resourceCulture);
            }
        }

        public static string MANUAL_ENTRY {
            get {
                return ResourceManager.GetString("MANUAL_ENTRY", resourceCulture);
            }
        }

        public static string MAP_MULTI_ERR {
            get {
                return ResourceManager.GetString("MAP_MULTI_ERR", resourceCulture);
            }
        }

        public static string MARGIN_MAX {
            get {
                return ResourceManager.GetString("MARGIN_MAX", resourceCulture);
            }
        }

        public static string MARGIN_MIN {
            get {
                return ResourceManager.GetString("MARGIN_MIN", resourceCulture);
            }
        }

        public static string MARGIN_PARENS_DB_PNT {
            get {
                return ResourceManager.GetString("MARGIN_PARENS_DB_PNT", resourceCulture);
            }
        }

        public static string MARGIN_PNT {
            get {
                return ResourceManager.GetString("MARGIN_PNT", resourceCulture);
            }
        }

        public static string MARGIN_WARN_PNT {
            get {
                return ResourceManager.GetString("MARGIN_WARN_PNT", resourceCulture);
            }
        }

        /// <summary>
        /// MARGINAL begins with the same letters as the MARGIN_ keys but is unrelated to them. The
        /// lookup needs the exact whole string.
        /// </summary>
        public static string MARGINAL {
            get {
                return ResourceManager.GetString("MARGINAL", resourceCulture);
            }
        }

        public static string MARK {
            get {
                return ResourceManager.GetString("MARK", resourceCulture);
            }
        }

        public static string MARK_CURS_ATTN_COEF {
            get {
                return ResourceManager.GetString("MARK_CURS_ATTN_COEF", resourceCulture);
            }
        }

        /// <summary>
        /// MARK_CURS_DIFF_DISP and MARK_CURSOR_DIFF share letters but are different keys. The
        /// caller selects the entry by choosing the exact property.
        /// </summary>
        public static string MARK_CURS_DIFF_DISP {
            get {
                return ResourceManager.GetString("MARK_CURS_DIFF_DISP", resourceCulture);
            }
        }

        public static string MARK_CURSOR_DIFF {
            get {
                return ResourceManager.GetString("MARK_CURSOR_DIFF", resourceCulture);
            }
        }

        public static string MARK_LOCATION {
            get {
                return ResourceManager.GetString("MARK_LOCATION", resourceCulture);
            }
        }

        public static string MARK_SEL_EVENT {
            get {
                return ResourceManager.GetString("MARK_SEL_EVENT", resourceCulture);
            }
        }

        public static string MARKERS {
            get {
                return ResourceManager.GetString("MARKERS", resourceCulture);
            }
        }

        /// <summary>
        /// The _DOTS suffix is part of the literal. The stored text, including any trailing
        /// characters it contains, is returned unchanged.
        /// </summary>
        public static string MASORT_DOTS {
            get {
                return ResourceManager.GetString("MASORT_DOTS", resourceCulture);
            }
        }

        public static string MATCH_CASE {
            get {
                return ResourceManager.GetString("MATCH_CASE", resourceCulture);
            }
        }

        public static string MATCH_DSP {
            get {
                return ResourceManager.GetString("MATCH_DSP", resourceCulture);
            }
        }

        public static string MAX {
            get {
                return ResourceManager.GetString("MAX", resourceCulture);
            }
        }

        /// <summary>
        /// Each of MAX, MAX_DB, MAX_HEADROOM and MAX_VALUE falls back on its own. For example, with
        /// resourceCulture set to de-DE and only MAX translated for de, MAX returns the de text
        /// while MAX_DB returns the neutral text.
        /// </summary>
        public static string MAX_DB {
            get {
                return ResourceManager.GetString("MAX_DB", resourceCulture);
            }
        }

        public static string MAX_HEADROOM {
            get {
                return ResourceManager.GetString("MAX_HEADROOM", resourceCulture);
            }
        }

        public static string MAX_VALUE {
            get {
                return ResourceManager.GetString("MAX_VALUE", resourceCulture);
            }
        }

        public static string MBIT {
            get {
                return ResourceManager.GetString("MBIT", resourceCulture);
            }
        }

        public static string MCASCADE {
            get {
                return ResourceManager.GetString("MCASCADE", resourceCulture);
            }
        }

        /// <summary>
        /// These getters are static, so they are read without creating a Txt instance. Every read
        /// goes through the class's static ResourceManager property.
        /// </summary>
        public static string MCLOSE {
            get {
                return ResourceManager.GetString("MCLOSE", resourceCulture);
            }
        }

        public static string MCONTENTS {
            get {
                return ResourceManager.GetString("MCONTENTS", resourceCulture);
            }
        }

        public static string MCOPPER_GUIDE {
            get {
                return ResourceManager.GetString("MCOPPER_GUIDE", resourceCulture);
            }
        }

        public static string MCOPY {
            get {
                return ResourceManager.GetString("MCOPY", resourceCulture);
            }
        }

        public static string MCSV_DOTS {
            get {
                return ResourceManager.GetString("MCSV_DOTS", resourceCulture);
            }
        }

        public static string MCUT {
            get {
                return ResourceManager.GetString("MCUT", resourceCulture);
            }
        }

        public static string MDEL {
            get {
                return ResourceManager.GetString("MDEL", resourceCulture);
            }
        }

        public static string MDETAILED_TEST_DATA {
            get {
                return ResourceManager.GetString("MDETAILED_TEST_DATA", resourceCulture);
            }
        }

        public static string MDI_STAT {
            get {
                return ResourceManager.GetString("MDI_STAT", resourceCulture);
            }
        }

        public static string MDISPLAY_DOTS {
            get {
                return ResourceManager.GetString("MDISPLAY_DOTS", resourceCulture);
            }
        }

        /// <summary>
        /// MDSP_DOTS and MDISPLAY_DOTS are separate keys with separate entries. Changing one in a
        /// resource file leaves the other as it was.
        /// </summary>
        public static string MDSP_DOTS {
            get {
                return ResourceManager.GetString("MDSP_DOTS", resourceCulture);
            }
        }

        public static string MDSP_SETUP {
            get {
                return ResourceManager.GetString("MDSP_SETUP", resourceCulture);
            }
        }

        public static string MDSP_UTILITIES {
            get {
                return ResourceManager.GetString("MDSP_UTILITIES", resourceCulture);
            }
        }

        public static string MDUP_CLEAN {
            get {
                return ResourceManager.GetString("MDUP_CLEAN", resourceCulture);
            }
        }

        public static string MEASURED {
            get {
                return ResourceManager.GetString("MEASURED", resourceCulture);
            }
        }

        public static string MEASUREMENTS {
            get {
                return ResourceManager.GetString("MEASUREMENTS", resourceCulture);
            }
        }

        public static string MEDIA_TYPE {
            get {
                return ResourceManager.GetString("MEDIA_TYPE", resourceCulture);
            }
        }

        public static string MEDIT {
            get {
                return ResourceManager.GetString("MEDIT", resourceCulture);
            }
        }

        public static string MEDIUM {
            get {
                return ResourceManager.GetString("MEDIUM", resourceCulture);
            }
        }

        public static string MEM_CARD {
            get {
                return ResourceManager.GetString("MEM_CARD", resourceCulture);
            }
        }

        /// <summary>
        /// MERGE and the MERGE_ keys after it are unrelated flat keys. Removing the MERGE entry
        /// from the resources makes only this getter return null.
        /// </summary>
        public static string MERGE {
            get {
                return ResourceManager.GetString("MERGE", resourceCulture);
            }
        }

        public static string MERGE_ALL {
            get {
                return ResourceManager.GetString("MERGE_ALL", resourceCulture);
            }
        }

        public static string MERGE_DUPLICATE_TEST {
            get {
                return ResourceManager.GetString("MERGE_DUPLICATE_TEST", resourceCulture);
            }
        }

        public static string MERGE_ERROR {
            get {
                return ResourceManager.GetString("MERGE_ERROR", resourceCulture);
            }
        }

        public static string MERGE_ERRORS {
            get {
                return ResourceManager.GetString("MERGE_ERRORS", resourceCulture);
            }
        }

        /// <summary>
        /// MERGE_NOMERGEABLES and MERGED_NO_MERGABLE differ in prefix, underscore and spelling, and
        /// both exist as separate entries. Each literal must be kept exactly as written or its
        /// getter returns null.
        /// </summary>
        public static string MERGE_NOMERGEABLES {
            get {
                return ResourceManager.GetString("MERGE_NOMERGEABLES", resourceCulture);
            }
        }

        public static string MERGE_NOT_TWO {
            get {
                return ResourceManager.GetString("MERGE_NOT_TWO", resourceCulture);
            }
        }

        public static string MERGE_REPORT_PDF {
            get {
                return ResourceManager.GetString("MERGE_REPORT_PDF", resourceCulture);
            }
        }

        public static string MERGE_SEARCHING {
            get {
                return ResourceManager.GetString("MERGE_SEARCHING", resourceCulture);
            }
        }

        public static string MERGE_SELECT {
            get {
                return ResourceManager.GetString("MERGE_SELECT", resourceCulture);
            }
        }

        public static string MERGE_UPDATED {
            get {
                return ResourceManager.GetString("MERGE_UPDATED", resourceCulture);
            }
        }

        public static string MERGE_WARNINGS {
            get {
                return ResourceManager.GetString("MERGE_WARNINGS", resourceCulture);
            }
        }

        public static string MERGED {
            get {
                return ResourceManager.GetString("MERGED", resourceCulture);
            }
        }

        public static string MERGED_ALREADY {
            get {
                return ResourceManager.GetString("MERGED_ALREADY", resourceCulture);
            }
        }

        public static string MERGED_COUNT {
            get {
                return ResourceManager.GetString("MERGED_COUNT", resourceCulture);
            }
        }

        /// <summary>
        /// This key differs from MERGED_DUPLICATES_EXCLUDED by a single letter. The two keys hold
        /// separate entries, and choosing between them is left to the callers.
        /// </summary>
        public static string MERGED_DUPLICATE_EXCLUDED {
            get {
                return ResourceManager.GetString("MERGED_DUPLICATE_EXCLUDED", resourceCulture);
            }
        }

        public static string MERGED_DUPLICATE_REPLACED {
            get {
                return ResourceManager.GetString("MERGED_DUPLICATE_REPLACED", resourceCulture);
            }
        }

        public static string MERGED_DUPLICATE_TEST_TYPE {
            get {
                return ResourceManager.GetString("MERGED_DUPLICATE_TEST_TYPE", resourceCulture);
            }
        }

        public static string MERGED_DUPLICATES_EXCLUDED {
            get {
                return ResourceManager.GetString("MERGED_DUPLICATES_EXCLUDED", resourceCulture);
            }
        }

        public static string MERGED_FIBERID_COUNT {
            get {
                return ResourceManager.GetString("MERGED_FIBERID_COUNT", resourceCulture);
            }
        }

        /// <summary>
        /// Each MERGED_INCONSISTENT_ getter returns one stored message. No getter here combines
        /// them, so a caller reporting several mismatches reads each property separately.
        /// </summary>
        public static string MERGED_INCONSISTENT_CORE {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_CORE", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_END {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_END", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_FIBER {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_FIBER", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_FIBER_MODE {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_FIBER_MODE", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_IR {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_IR", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_LENGTH {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_LENGTH", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_LIMIT {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_LIMIT", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_MBW {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_MBW", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_MODEL {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_MODEL", resourceCulture);
            }
        }

        public static string MERGED_INCONSISTENT_MODULE {
            get {
                return ResourceManager.GetString("MERGED_INCONSISTENT_MODULE", resourceCulture);
            }
        }

        public static string MERGED_NO_MERGABLE {
            get {
                return ResourceManager.GetString("MERGED_NO_MERGABLE", resourceCulture);
            }
        }

        /// <summary>
        /// MERGED_NO_TESTS and MERGED_NOT_TESTS differ by one letter. Each needs its own entry, and
        /// neither substitutes for the other when missing.
        /// </summary>
        public static string MERGED_NO_TESTS {
            get {
                return ResourceManager.GetString("MERGED_NO_TESTS", resourceCulture);
            }
        }

        public static string MERGED_NOT_ALL {
            get {
                return ResourceManager.GetString("MERGED_NOT_ALL", resourceCulture);
            }
        }

        /// <summary>
        /// MERGED_NOT_ALL_TESTS extends the MERGED_NOT_ALL key but is matched whole. The shorter
        /// entry is never returned in its place.
        /// </summary>
        public static string MERGED_NOT_ALL_TESTS {
            get {
                return ResourceManager.GetString("MERGED_NOT_ALL_TESTS", resourceCulture);
            }
        }

        public static string MERGED_NOT_DUPLICATE {
            get {
                return ResourceManager.GetString("MERGED_NOT_DUPLICATE", resourceCulture);
            }
        }

        public static string MERGED_NOT_TESTS {
            get {
                return ResourceManager.GetString("MERGED_NOT_TESTS", resourceCulture);
            }
        }

        public static string MERGED_OLDER_EXCLUDED {
            get {
                return ResourceManager.GetString("MERGED_OLDER_EXCLUDED", resourceCulture);
            }
        }

        /// <summary>
        /// If this entry carries format placeholders, they are left for the caller to fill. Passing
        /// it to string.Format with fewer arguments than the highest placeholder index needs throws
        /// FormatException.
        /// </summary>
        public static string MERGED_PROGRESS {
            get {
                return ResourceManager.GetString("MERGED_PROGRESS", resourceCulture);
            }
        }

        public static string MERGED_REC_EXISTS {
            get {
                return ResourceManager.GetString("MERGED_REC_EXISTS", resourceCulture);
            }
        }

        public static string MERGED_RECORDS_ALREADY {
            get {
                return ResourceManager.GetString("MERGED_RECORDS_ALREADY", resourceCulture);
            }
        }

        public static string MERGED_SOME_NOT {
            get {
                return ResourceManager.GetString("MERGED_SOME_NOT", resourceCulture);
            }
        }

        public static string MERGED_TEST_ALREADY {
            get {
                return ResourceManager.GetString("MERGED_TEST_ALREADY", resourceCulture);
            }
        }

        public static string MERGED_TESTS {
            get {
                return ResourceManager.GetString("MERGED_TESTS", resourceCulture);
            }
        }

        public static string MERGING_COMPLETE {
            get {
                return ResourceManager.GetString("MERGING_COMPLETE", resourceCulture);
            }
        }

        public static string MERGING_FIBER_ID {
            get {
                return ResourceManager.GetString("MERGING_FIBER_ID", resourceCulture);
            }
        }

        public static string MERGING_RECORDS {
            get {
                return ResourceManager.GetString("MERGING_RECORDS", resourceCulture);
            }
        }

        public static string METERS_PAREN_PNT {
            get {
                return ResourceManager.GetString("METERS_PAREN_PNT", resourceCulture);
            }
        }

        public static string MEXIT {
            get {
                return ResourceManager.GetString("MEXIT", resourceCulture);
            }
        }

        public static string MEXPORT_TO {
            get {
                return ResourceManager.GetString("MEXPORT_TO", resourceCulture);
            }
        }

        public static string MFASTPRINT {
            get {
                return ResourceManager.GetString("MFASTPRINT", resourceCulture);
            }
        }

        public static string MFILE {
            get {
                return ResourceManager.GetString("MFILE", resourceCulture);
            }
        }

        public static string MFIND {
            get {
                return ResourceManager.GetString("MFIND", resourceCulture);
            }
        }

        public static string MFIND_DOTS {
            get {
                return ResourceManager.GetString("MFIND_DOTS", resourceCulture);
            }
        }

        public static string MFIRST {
            get {
                return ResourceManager.GetString("MFIRST", resourceCulture);
            }
        }

        public static string MFROMDSP {
            get {
                return ResourceManager.GetString("MFROMDSP", resourceCulture);
            }
        }

        public static string MGET_STARTED {
            get {
                return ResourceManager.GetString("MGET_STARTED", resourceCulture);
            }
        }

        public static string MGRID {
            get {
                return ResourceManager.GetString("MGRID", resourceCulture);
            }
        }

        public static string MHELP {
            get {
                return ResourceManager.GetString("MHELP", resourceCulture);
            }
        }

        public static string MHORIZONTAL {
            get {
                return ResourceManager.GetString("MHORIZONTAL", resourceCulture);
            }
        }

        public static string MHZ {
            get {
                return ResourceManager.GetString("MHZ", resourceCulture);
            }
        }

        public static string MICROMETER {
            get {
                return ResourceManager.GetString("MICROMETER", resourceCulture);
            }
        }

        public static string MIMAGE {
            get {
                return ResourceManager.GetString("MIMAGE", resourceCulture);
            }
        }

        public static string MIMPORT_FROM {
            get {
                return ResourceManager.GetString("MIMPORT_FROM", resourceCulture);
            }
        }

        /// <summary>
        /// MIN_HEADROOM, MAX_HEADROOM and LIST_HEADROOM share a word but have no link in the
        /// lookup. Each resolves and falls back independently.
        /// </summary>
        public static string MIN {
            get {
                return ResourceManager.GetString("MIN", resourceCulture);
            }
        }

        public static string MIN_HEADROOM {
            get {
                return ResourceManager.GetString("MIN_HEADROOM", resourceCulture);
            }
        }

        public static string MINI_RPTS {
            get {
                return ResourceManager.GetString("MINI_RPTS", resourceCulture);
            }
        }

        /// <summary>
        /// MINUTE_1, MINUTE_10, MINUTE_15, MINUTE_20, MINUTE_30 and MINUTE_5 are six fixed keys
        /// whose digits are never read as numbers. Nothing here maps a count to a key, so a caller
        /// holding a count must pick the matching property itself.
        /// </summary>
        public static string MINUTE_1 {
            get {
                return ResourceManager.GetString("MINUTE_1", resourceCulture);
            }
        }

        public static string MINUTE_10 {
            get {
                return ResourceManager.GetString("MINUTE_10", resourceCulture);
            }
        }

        public static string MINUTE_15 {
            get {
                return ResourceManager.GetString("MINUTE_15", resourceCulture);
            }
        }

        public static string MINUTE_20 {
            get {
                return ResourceManager.GetString("MINUTE_20", resourceCulture);
            }
        }

        public static string MINUTE_30 {
            get {
                return ResourceManager.GetString("MINUTE_30", resourceCulture);
            }
        }

        public static string MINUTE_5 {
            get {
                return ResourceManager.GetString("MINUTE_5", resourceCulture);
            }
        }

        public static string MISSING_DATA_FILE {
            get {
                return ResourceManager.GetString("MISSING_DATA_FILE", resourceCulture);
            }
        }

        public static string MITEMS {
            get {
                return ResourceManager.GetString("MITEMS", resourceCulture);
            }
        }

        /// <summary>
        /// The MLANG_ keys are looked up with resourceCulture like every other key. The text
        /// returned for any of them depends on the active culture's resource set, not on the key's
        /// wording.
        /// </summary>
        public static string MLANG_CHINESE {
            get {
                return ResourceManager.GetString("MLANG_CHINESE", resourceCulture);
            }
        }

        public static string MLANG_CZECH {
            get {
                return ResourceManager.GetString("MLANG_CZECH", resourceCulture);
            }
        }

        public static string MLANG_ENGLISH {
            get {
                return ResourceManager.GetString("MLANG_ENGLISH", resourceCulture);
            }
        }

        public static string MLANG_FRENCH {
            get {
                return ResourceManager.GetString("MLANG_FRENCH", resourceCulture);
            }
        }

        public static string MLANG_GERMAN {
            get {
                return ResourceManager.GetString("MLANG_GERMAN", resourceCulture);
            }
        }

        public static string MLANG_ITALIAN {
            get {
                return ResourceManager.GetString("MLANG_ITALIAN", resourceCulture);
            }
        }

        public static string MLANG_JAPANESE {
            get {
                return ResourceManager.GetString("MLANG_JAPANESE", resourceCulture);
            }
        }

        public static string MLANG_KOREAN {
            get {
                return ResourceManager.GetString("MLANG_KOREAN", resourceCulture);
            }
        }

        public static string MLANG_POLISH {
            get {
                return ResourceManager.GetString("MLANG_POLISH", resourceCulture);
            }
        }

        public static string MLANG_PORTUGUESE {
            get {
                return ResourceManager.GetString("MLANG_PORTUGUESE", resourceCulture);
            }
        }

        public static string MLANG_RUSSIAN {
            get {
                return ResourceManager.GetString("MLANG_RUSSIAN", resourceCulture);
            }
        }

        /// <summary>
        /// MLANG_CHINESE, MLANG_SCHINESE and MLANG_TCHINESE are three separate entries. Translating
        /// or removing one has no effect on the other two.
        /// </summary>
        public static string MLANG_SCHINESE {
            get {
                return ResourceManager.GetString("MLANG_SCHINESE", resourceCulture);
            }
        }

        public static string MLANG_SPANISH {
            get {
                return ResourceManager.GetString("MLANG_SPANISH", resourceCulture);
            }
        }

        public static string MLANG_SWEDISH {
            get {
                return ResourceManager.GetString("MLANG_SWEDISH", resourceCulture);
            }
        }

        public static string MLANG_TCHINESE {
            get {
                return ResourceManager.GetString("MLANG_TCHINESE", resourceCulture);
            }
        }

        /// <summary>
        /// MLANGUAGE is its own key. It is not the head of the MLANG_ group, and a lookup for it
        /// never returns one of those entries.
        /// </summary>
        public static string MLANGUAGE {
            get {
                return ResourceManager.GetString("MLANGUAGE", resourceCulture);
            }
        }

        public static string MLAST {
            get {
                return ResourceManager.GetString("MLAST", resourceCulture);
            }
        }

        public static string MLIMIT {
            get {
                return ResourceManager.GetString("MLIMIT", resourceCulture);
            }
        }

        public static string MLITEMS_DOTS {
            get {
                return ResourceManager.GetString("MLITEMS_DOTS", resourceCulture);
            }
        }

        public static string MLOG_AXIS {
            get {
                return ResourceManager.GetString("MLOG_AXIS", resourceCulture);
            }
        }

        public static string MMC_SEL_REC_WARN {
            get {
                return ResourceManager.GetString("MMC_SEL_REC_WARN", resourceCulture);
            }
        }

        /// <summary>
        /// MMEM_CARD_DOTS and MEM_CARD are distinct literals. The extra leading M and the suffix
        /// make them separate entries.
        /// </summary>
        public static string MMEM_CARD_DOTS {
            get {
                return ResourceManager.GetString("MMEM_CARD_DOTS", resourceCulture);
            }
        }

        public static string MMULTI_EDIT_DOTS {
            get {
                return ResourceManager.GetString("MMULTI_EDIT_DOTS", resourceCulture);
            }
        }

        public static string MNEG_AXIS {
            get {
                return ResourceManager.GetString("MNEG_AXIS", resourceCulture);
            }
        }

        public static string MNEW {
            get {
                return ResourceManager.GetString("MNEW", resourceCulture);
            }
        }

        public static string MNEXT {
            get {
                return ResourceManager.GetString("MNEXT", resourceCulture);
            }
        }

        /// <summary>
        /// Like every getter above, this one only reads. A new entry needs both a key in the
        /// resource files and a getter whose literal equals that key exactly.
        /// </summary>
        public static string MNEXT_PAGE {
            get {
                return ResourceManager.GetString("MNEXT_PAGE", resourceCulture);
            }
        }
    }
}
