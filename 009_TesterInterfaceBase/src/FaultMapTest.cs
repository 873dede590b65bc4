/*
 * Wraps an event map table and turns it into a FaultMap brief. When a table is present, the brief
 * gets one measurement holding the table's fiber length, with Id 1 and measurement type 2. The
 * static helper reads that length back from the first measurement.
 */
namespace TesterInterfaceBase
{
	public class FaultMapTest : ResultTest
	{
        public FaultMapTest(EventMapTable eventMapTbl) : base(TestID.FaultMap)
		{
			m_eventMapTable = eventMapTbl;
        }

        #region public properties

        public EventMapTable Table
        {
            get { return m_eventMapTable; }
            set { m_eventMapTable = value; }
        }
        #endregion

        protected override TestBrief GenerateBrief()
        {
            TestBrief brief = new TestBrief(TestID.FaultMap, 1);
            if (m_eventMapTable != null)
            {
                SingleMeasurement sm = new SingleMeasurement();
                // The fiber length is taken from the table as it is, and its Id is set to 1 on
                // that object before it is added to the measurement.
                MeasParam mp = m_eventMapTable.FiberLength;
                mp.Id = 1;
                sm.AddParam(mp);
                sm.MeasurementType = 2;
                brief.WorstMeasurements.Add(sm);
            }
            return brief;
        }

        public static MeasParam GetLengthMeasFromBrief(TestBrief brief)
        {
            if (brief.TestType == TestID.FaultMap)
            {
                // A brief generated with a null table has no measurements, and null is returned
                // for it.
                SingleMeasurement measure = brief.WorstMeasurements.Count > 0 ? brief.WorstMeasurements[0] : null;
                if (measure != null)
                {
                    return measure.Measured;
                }
            }
            return null;
        }

        #region object members

        private EventMapTable m_eventMapTable;

		#endregion
	}
}
