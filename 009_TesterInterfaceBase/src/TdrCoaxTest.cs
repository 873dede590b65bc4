/*
 * Wraps a single TDR measurement set through Measurement; the brief holds just that measurement,
 * or is null while none has been set.
 */
namespace TesterInterfaceBase
{
    public class TdrCoaxTest : ResultTest
    {
        SingleMeasurement m_msmt;
        public TdrCoaxTest()
            : base(TestID.Tdr)
        {
        }

        public SingleMeasurement Measurement
        {
            get { return m_msmt; }
            set { m_msmt = value; }
        }

        protected override TestBrief GenerateBrief()
        {
            if (m_msmt != null)
            {
                TestBrief brief = new TestBrief(m_testType, 1);
                brief.WorstMeasurements.Add(m_msmt);
                return brief;
            }
            return null;
        }
    }
}
