/*
 * Formats the header lines of an MPO image test report from test metadata, test ID, status and end
 * type. Each property builds a localized label and value string on every read. The end type is the
 * one value turned into text once, in the constructor. reportTesterInfo writes the same metadata
 * into a report table.
 */
using TesterInterfaceBase;

namespace LinkWare
{
    public class ReportPresenterMpoImageHeader
    {
        private TestMetaData m_testMeta;
        private TestID m_testID;
        private ResultStatus m_status;
        private string m_endType;

        public string TestTitle
        {
            get { return EnumString.Text(m_testID); }
        }

        public string EndType
        {
            get { return string.Format("{0}: {1}", TextLib.Txt.END_TYPE, m_endType); }
        }

        public string Status
        {
            get { return EnumString.Text(m_status); }
        }


        public string DateTme
        {
            get { return string.Format("{0} {1}", TextLib.Txt.DATE_TIME_LABEL, LWDate.DateTimeString(m_testMeta.TestTime)); }
        }

        public string TestLimit
        {
            get { return string.Format("{0}: {1}", TextLib.Txt.TEST_LIMIT, m_testMeta.LimitName); }
        }

        public string LimitsVersion
        {
            get { return string.Format("{0} {1}", TextLib.Txt.TEST_LIMIT_VER, m_testMeta.LimitVersion); }
        }

        /// <summary>
        /// Callers can use this to skip the Operator line, which would otherwise show the label
        /// with a blank value when the name is null or empty.
        /// </summary>
        public bool HasOperator
        {
            get { return !string.IsNullOrEmpty(m_testMeta.OperatorName); }
        }

        public string Operator
        {
            get { return string.Format("{0}: {1}", TextLib.Txt.OPERATOR, m_testMeta.OperatorName); }
        }

        /// <summary>
        /// testMeta is kept and read later, so it must be non-null for the date, limit and operator
        /// properties to work.
        /// </summary>
        public ReportPresenterMpoImageHeader(MpoConfig mpoConfig, TestMetaData testMeta, TestID testType, ResultStatus status)
        {
            m_testMeta = testMeta;
            m_testID = testType;
            m_status = status;
            m_endType = DataString.Text(mpoConfig);
        }

        /// <summary>
        /// Adds the tester/test data to the given report table, starting at the given row.
        /// columnStart and multiColumn control the column format, used only by summary report.
        /// </summary>
        public void reportTesterInfo(ref ReportTable tbl, int row, float indent, int columnStart = 0, bool multiColumn = false)
        {
            // row is passed to this method by value, so the rows that DataString adds do not move
            // the caller's row.
            DataString.reportTesterInfo(ref tbl, ref row, m_testMeta, false, indent, columnStart, multiColumn, 1, true);
        }
    }
}
