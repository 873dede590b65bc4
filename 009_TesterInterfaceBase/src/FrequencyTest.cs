using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Single from/to frequency measurement test
    /// </summary>
    public class FrequencyTest : ResultTest
    {
        /// <summary>
        /// One slot per entry of m_pairIDs, in the same order, so a pair's index in m_pairIDs is
        /// also its index here.
        /// </summary>
        FreqTestPairMsmts[] m_pairMsmtSets;		// measurements table
        PairID[] m_pairIDs;						// master pair table
        TwistedPairLabels m_pairLabels;			// figure label text
        bool m_coax;                // COAX type tdr/tdx

        /// <param name="testType">frequency test type</param>
        /// <param name="coax">coax tdr/tdx</param>
        public FrequencyTest(TestIDFrequency testType, bool coax) :
            base((TestID)testType)
        {
            // The table comes from a shared static array, so it must not be modified here.
            m_pairIDs = TwistedPairs.GetPairIDTable((TestID)testType, coax);
            m_coax = coax;
            // Test types with no pair table leave both arrays null; every member that reads them
            // has to allow for that.
            if (m_pairIDs != null)
            {
                m_pairMsmtSets = new FreqTestPairMsmts[m_pairIDs.Length];
            }
            // Labels are always built from the non-coax table, whatever the coax flag says.
            m_pairLabels = new TwistedPairLabels((TestID)testType);
        }

        public TestIDFrequency TestTypeFrequency
        {
            get { return (TestIDFrequency)TestType; }
        }
        public PairID[] Pairs
        {
            get 
            {
                // Hands back an empty array rather than null so callers can loop over the pairs
                // without checking.
                if (m_pairIDs == null)
                {
                    return new PairID[] { };
                }
                return m_pairIDs; 
            }
        }
        public TwistedPairLabels PairText
        {
            get { return m_pairLabels;}
            set { m_pairLabels = value;}
        }
        /// <summary>
        /// Returns index into master pair table
        /// </summary>
        /// <returns>-1 if invalid pair</returns>
        public int GetMeasurementIndex(PairID pair)
        {
            // Linear search; the tables hold at most 12 entries.
            if (m_pairIDs != null)
            {
                for (int i = 0; i < m_pairIDs.Length; ++i)
                {
                    if (m_pairIDs[i] == pair)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Add passed scalar measurement to this test
        /// </summary>
        public void AddMeasurement(SingleMeasurement sm)
        {
            if (sm == null)
            {
                return;
            }
            PairID pair = sm.Pair;
            int index = GetMeasurementIndex(pair);
            // A pair that is not in this test's table is dropped silently rather than reported.
            if (index == -1)
            {
                return;
            }
            // The end and the worst-margin flag choose which slot inside the pair's set gets the
            // measurement.
            CopperEnd end = sm.CopperEnd;
            bool isWorst = sm.IsWorstMarginSpecified;
            // store for later
            m_pairMsmtSets[index].SetMeasurement(sm, end, isWorst);
        }

        /// <summary>
        /// Get measurement for passed pair
        /// </summary>
        /// <returns>null if error</returns>
        public SingleMeasurement GetMeasurement(PairID pair, CopperEnd end, bool worstMargin)
        {
            int index = GetMeasurementIndex(pair);
            // The index check also covers the -1 that comes back for an unknown pair.
            if (m_pairMsmtSets != null && index >= 0 && index < m_pairMsmtSets.Length)
            {
                return m_pairMsmtSets[index].GetMeasurement(end, worstMargin);
            }
            return null;
        }

        /// <summary>
        /// Get obverall pass/fail status for pair
        /// </summary>
        /// <returns>ResultStatus.NotSet on error</returns>
        public ResultStatus GetStatus(PairID pair, CopperEnd end)
        {
            int index = GetMeasurementIndex(pair);
            if (m_pairMsmtSets != null && index >= 0 && index < m_pairMsmtSets.Length)
            {
                return m_pairMsmtSets[index].GetStatus(end);
            }
            return ResultStatus.NotSet;
        }

        /// <summary>
        /// Get worst margin at all pairs/ends
        /// </summary>
        /// <returns>null if there are no good marignes</returns>
        public SingleMeasurement GetWorstMarginMeasurement()
        {
            SingleMeasurement worst = null;
            foreach (FreqTestPairMsmts msmtSet in m_pairMsmtSets ?? new FreqTestPairMsmts[0])
            {
                SingleMeasurement sm = msmtSet.WorstMarginMeasurement;
                if (sm != null)
                {
                    if (worst == null || sm.IsMarginLessThan(worst))
                    {
                        worst = sm;
                    }
                }
            }
            return worst;
        }

        /// <summary>
        /// Get worst margin at specified end
        /// </summary>
        /// <param name="worstMargin">true for margin, false for value</param>
        /// <returns>null if can't compute</returns>
        public SingleMeasurement GetWorstMeasurement(CopperEnd end, bool worstMargin)
        {
            SingleMeasurement worstPass = null;
            SingleMeasurement worstFail = null;
            SingleMeasurement worst;
            for (int i = 0; m_pairMsmtSets != null && i < m_pairMsmtSets.Length; ++i)
            {
                SingleMeasurement sm = m_pairMsmtSets[i].GetMeasurement(end, worstMargin);
                if (sm != null && sm.Measured != null && sm.Measured.Qualify == MeasParam.ValueQualify.Good)
                {
                    // The first Good reading seeds the candidate. After that, a margin comparison
                    // replaces it only when the margin is smaller, and a value comparison replaces
                    // it according to the test's direction.
                    if (worstPass == null || (worstMargin && sm.IsMarginLessThan(worstPass)))
                    {
                        worstPass = sm;
                    }
                    else if (!worstMargin)
                    {
                        if (TestType == TestID.InsertionLoss)
                        {
                            // IL is "higher is worse" unlike most tests
                            if (sm.IsValueGreaterThan(worstPass))
                            {
                                worstPass = sm;
                            }
                        }
                        else if (sm.IsValueLessThan(worstPass))
                        {
                            // most tests are "lower is worse"
                            worstPass = sm;
                        }
                    }
                    // Only readings whose status is set and valid are considered for the failing
                    // candidate.
                    if (EnumMapper.IsSetAndValid(sm.Status))
                    {
                        if (worstFail == null || (worstMargin && sm.IsMarginLessThan(worstFail)))
                        {
                            worstFail = sm;
                        }
                        else if (!worstMargin)
                        {
                            if (TestType == TestID.InsertionLoss)
                            {
                                // IL is "higher is worse" unlike most tests
                                if (sm.IsValueGreaterThan(worstFail))
                                {
                                    worstFail = sm;
                                }
                            }
                            else if (sm.IsValueLessThan(worstFail))
                            {
                                // most tests are "lower is worse"
                                worstFail = sm;
                            }
                        }
                    }
                }
            }
            // Returns null when no pair at this end has a Good reading.
            if (worstFail != null)
            {
                worst = worstFail;
            }
            else
            {
                worst = worstPass;
            }
            return worst;
        }

        /// <summary>
        /// Is there at least one remote-end measurement?
        /// </summary>
        public bool HasRemoteMeasurement
        {
            get
            {
                foreach (FreqTestPairMsmts msmtSet in m_pairMsmtSets ?? new FreqTestPairMsmts[0])
                {
                    if (msmtSet.HasRemoteMeasurement)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        protected override TestBrief GenerateBrief()
        {
            TestBrief brief = new TestBrief();
            brief.TestType = m_testType;
            // Insertion loss reports a single worst reading from the main end only.
            if (m_testType == TestID.InsertionLoss)
            {
                // "Higher value is worse" for IL vs lower value is worse for expected,
                // at least in the near (frequency) range.
                SingleMeasurement worstMsmt;
                // A failing test picks its worst reading by margin; any other status picks it by
                // raw value.
                bool worstValue = EnumMapper.IsFailing(m_status);

                // main ends have higher bar, so try that first
                worstMsmt = GetWorstMeasurement(CopperEnd.Main, worstValue);
                // Falls back to the other criterion so that the brief still gets an entry when the
                // first criterion finds nothing.
                if (worstMsmt == null)
                {
                    // try the other criterion
                    worstMsmt = GetWorstMeasurement(CopperEnd.Main, !worstValue);
                }
                if (worstMsmt != null)
                {
                    // This changes the status of the stored measurement itself, not of a copy of
                    // it.
                    if (worstMsmt.Status == ResultStatus.NotSet && m_status != ResultStatus.NotSet)
                    {
                        // use test-level status for true IL value
                        worstMsmt.Status = m_status;
                    }
                    brief.WorstMeasurements.Add(worstMsmt);
                }
            }
            else
            {
                // Other test types add up to four readings, in this order: main by margin, main by
                // value, remote by margin, remote by value. Any of them that is null is skipped.
                for (int e = 0; e < 2; ++e)
                {
                    CopperEnd end = e == 0 ? CopperEnd.Main : CopperEnd.Remote;
                    foreach (bool worstMargin in new bool[]{true, false})
                    {
                        SingleMeasurement sm = GetWorstMeasurement(end, worstMargin);
                        if (sm != null)
                        {
                            brief.WorstMeasurements.Add(sm);
                        }
                    }
                }
            }
            return brief;
        }
    }
}
