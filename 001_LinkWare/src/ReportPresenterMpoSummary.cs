/*
 * Builds the summary's title, its end type and one text line per test, all in the constructor; the
 * properties then return the stored values.
 */
using System.Collections.Generic;
using TesterInterfaceBase;

namespace LinkWare
{
    public class ReportPresenterMpoSummary
    {
        private List<string> m_testSummary;
        private string m_title;
        private string m_endType;

        public string Title
        {
            get { return m_title; }
        }

        public string EndTypeLabel
        {
            get { return TextLib.Txt.END_TYPE; }
        }

        public string EndType
        {
            get { return m_endType; }
        }

        public List<string> TestSummary
        {
            get { return m_testSummary; }
        }

        public ReportPresenterMpoSummary(List<IMpoTest> mpoTests, MpoConfig mpoConfig)
        {
            // mpoConfig must not be null; multi-fiber configurations get the MPO summary title and
            // all others get the plain one.
            m_title = mpoConfig.MultiFiber ? TextLib.Txt.MPO_SUMMARY : TextLib.Txt.SUMMARY;
            m_endType = DataString.Text(mpoConfig);

            m_testSummary = new List<string>();
            // Lines follow mpoTests order, and an empty list gives an empty summary. Three spaces
            // separate the groups, so counts of 11 and 1 read as the type, the pass label and 11,
            // then the fail label and 1.
            foreach (IMpoTest test in mpoTests)
                m_testSummary.Add(string.Format("{0}   {1} {2}   {3} {4}",
                    EnumString.Text(test.TestTypeForLabeling),
                    TextLib.Txt.PASS, test.PassCount,
                    TextLib.Txt.FAIL, test.FailCount));
        }
    }
}
