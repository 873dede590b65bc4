using Newtonsoft.Json;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Brief-only test of type EventMapBidirAvg; holds a single event map table built from one or
    /// both fibre ends.
    /// </summary>
    public class EventMapTest : ResultTest
    {
        private EventMapTable m_eventMapTable;
        private SortedWavelengthList m_wavelengths;

        public EventMapTest()
            : base(TestID.EventMapBidirAvg)
        {
        }

        public EventMapTest(EventMapTable emTblEnd1, EventMapTable emTblEnd2)
            : base(TestID.EventMapBidirAvg)
        {
            SetEventMapTable(emTblEnd1, emTblEnd2);
        }

        public void SetEventMapTable(EventMapTable emTblEnd1, EventMapTable emTblEnd2)
        {
            // Either table may be null.  If end1 is null and end2 is not, convert
            // end2 to a unidirectional table.  If both tables are non-null, merge
            // end2 into end1.
            m_eventMapTable = emTblEnd1 != null ? emTblEnd1.Clone() : null;
            // When only end 2 is given, its clone becomes the table as it stands and no wavelength
            // delegate is set.
            if (emTblEnd2 != null)
            {
                if (m_eventMapTable == null)
                {
                    m_eventMapTable = emTblEnd2.Clone();
                }
                else
                {
                    // In preparation for the merge, get the wavelengths (in each end's 
                    // event map table).  Then set a delegate in both end event map tables 
                    // that will return the wavelength for a specified wavelength index.
                    // This delegate is necessary to get the wavelengths in the correct
                    // order that they were tested.  Fixes CXSW00336024
                    m_wavelengths = new SortedWavelengthList();
                    // Both ends feed one sorted list, so a wavelength tested at only one end still
                    // gets an index both tables agree on.
                    m_eventMapTable.GetWavelengths(m_wavelengths);
                    emTblEnd2.GetWavelengths(m_wavelengths);  // Collect wavelengths from end 2.
                    OtdrTest.WavelengthByIndex del = new OtdrTest.WavelengthByIndex(GetWavelengthByIndex);
                    // The same delegate goes to both tables so that during Merge an index maps to
                    // the same wavelength on either side.
                    m_eventMapTable.SetGetWavelengthDelegate(del);
                    emTblEnd2.SetGetWavelengthDelegate(del);
                    // Merge runs on the clone of end 1, but end 2 is the caller's own table and
                    // keeps the delegate set above.
                    m_eventMapTable.Merge(emTblEnd2);
                }
            }
        }

        private float GetWavelengthByIndex(int wlIdx)
        {
            // Returns 0 before any merge has built the list, or for an index outside it.
            return m_wavelengths != null ? m_wavelengths.GetWavelength(wlIdx) : 0;
        }

        public EventMapTable Table
        {
            get
            {
                return m_eventMapTable;
            }
        }

        /// <summary>
        /// So the OTDR will at least send something to Link-Ware TBD.  We don't
        /// currently use the brief for the event map table.
        /// </summary>
        /// <returns></returns>
        protected override TestBrief GenerateBrief()
        {
            TestBrief brief = new TestBrief(TestID.EventMapBidirAvg, 1);
            if( m_eventMapTable != null )
            {
                SingleMeasurement sm = new SingleMeasurement();
                // The table's fibre length object is used directly, so setting Id here also
                // changes it inside the table.
                MeasParam param = m_eventMapTable.FiberLength;
                param.Id = 1;
                sm.AddParam(param);
                // With no table the brief still goes out, but with no measurements.
                sm.MeasurementType = 2;
                brief.WorstMeasurements.Add(sm);
            }
            return brief;
        }
    }
}
