/*
 * Stores one scalar measurement per pair for a copper test and picks the single measurement that
 * sums it up. The pair table from TwistedPairs fixes both the number of slots and their order, and
 * GetMeasurementIndex maps a pair to its slot for every add and lookup. GenerateBrief chooses the
 * summary through GetWorstMarginMeasurement, or through GetShortestLength for copper length tests,
 * and wraps it in a one-entry brief.
 */
using System.Runtime.CompilerServices;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Scalar measurement (each pair has a single par value)
    /// </summary>
    public class ScalarTest : ResultTest
    {
        private PairID[] m_pairID;                  // pairs for this test
        private TwistedPairLabels m_pairLabels;
        SingleMeasurement[] m_pairMsmts;
        bool m_coax;

        /// <param name="coax">coax length marker</param>
        public ScalarTest(TestIDScalar testType, bool coax) :
            base((TestID) testType)
        {
            // When the test type has no pair table, m_pairMsmts stays null, and the adds and
            // lookups that check it then do nothing or return null.
            m_pairID = TwistedPairs.GetPairIDTable((TestID)testType, coax);
            m_coax = coax;
            if (m_pairID != null)
            {
                m_pairMsmts = new SingleMeasurement[m_pairID.Length];
            }
            m_pairLabels = new TwistedPairLabels((TestID)testType);
        }

        public TestIDScalar TestTypeScalar
        {
            get { return (TestIDScalar)TestType; }
        }
        public PairID[] Pairs
        {
            get { return m_pairID;}
            // The setter only swaps the table used by GetMeasurementIndex; m_pairMsmts keeps the
            // length and contents it already had.
            set { m_pairID = value; }
        }
        public TwistedPairLabels PairText
        {
            get { return m_pairLabels;}
            set { m_pairLabels = value;}
        }
        public MeasUnits Units
        {
            get 
            {
                // Units come from the first slot only, so they stay NotSet until the first pair in
                // the table has a measurement, even if other pairs already do.
                SingleMeasurement sm = m_pairMsmts == null ? null : m_pairMsmts[0];
                {
                    if (sm == null)
                    {
                        return MeasUnits.NotSet;
                    }
                    return sm.Units;
                }
            }
        }
        /// <summary>
        /// Returns index into master pair table
        /// </summary>
        /// <returns>-1 if invalid pair</returns>
        public int GetMeasurementIndex(PairID pair)
        {
            if (m_pairID != null)
            {
                for (int i = 0; i < m_pairID.Length; ++i)
                {
                    if (m_pairID[i] == pair)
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
            // Measurements whose pair is unset or absent from this test's table are dropped
            // without notice; a second measurement for the same pair replaces the first.
            if (sm != null)
            {
                PairID pair = sm.Pair;
                if (pair != PairID.NotSet)
                {
                    int index = GetMeasurementIndex(pair);
                    if (m_pairMsmts != null && index >= 0 && index < m_pairMsmts.Length)
                    {
                        m_pairMsmts[index] = sm;
                    }
                }
            }
        }
        /// <summary>
        /// Gets measurement at passed index
        /// </summary>
        /// <param name="pairIdx">index into master pair table</param>
        public SingleMeasurement GetMeasurement(int pairIdx)
        {
            // An out-of-range index, including the -1 from a failed pair lookup, yields null
            // rather than an exception.
            if (m_pairMsmts != null && pairIdx >= 0 && pairIdx < m_pairMsmts.Length)
            {
                return m_pairMsmts[pairIdx];
            }
            return null;
        }
        /// <summary>
        /// Gets measurement for passed pair
        /// </summary>
        /// <returns>null on error</returns>
        public SingleMeasurement GetMeasurement(PairID pair)
        {
            return GetMeasurement(GetMeasurementIndex(pair));
        }

        /// <summary>
        /// Gets measurement with the worst margin
        /// </summary>
        /// <returns>null if not computed limit, short/open or can't compute margin</returns>
        public SingleMeasurement GetWorstMarginMeasurement()
        {
            // Scans the slots in table order and skips empty ones. After the first candidate, a
            // measurement with a limit replaces the candidate when its margin compares lower, and
            // one without a limit replaces it when its value compares greater. For limitless
            // values of 10, 12 and 11, the 12 is returned.
            SingleMeasurement worst = null;
            if (m_pairMsmts != null)
            {
                foreach (SingleMeasurement sm in m_pairMsmts)
                {
                    if (sm != null)
                    {
                        // The first non-null entry is taken as the starting candidate; an Open
                        // or NoReflection reading there is returned at once.
                        if (worst == null)
                        {
                            worst = sm;
                            if (sm.Measured != null &&
                                (sm.Measured.Qualify == MeasParam.ValueQualify.Open ||
                                 sm.Measured.Qualify == MeasParam.ValueQualify.NoReflection))
                            {
                                return sm;
                            }
                        }
                        else
                        {
                            MeasParam measParam = sm.Measured;
                            if (measParam != null)
                            {
                                // An Open or NoReflection reading ends the search at once and is
                                // returned whatever the other pairs hold.
                                if (measParam.Qualify == MeasParam.ValueQualify.Open ||
                                    measParam.Qualify == MeasParam.ValueQualify.NoReflection)
                                {
                                    return sm;
                                }
                            }
                            // The choice between comparing margins and comparing values depends
                            // only on the newer measurement's Limit, not on the current
                            // candidate's.
                            if (sm.Limit != null)
                            {
                                if (sm.IsMarginLessThan(worst))
                                {
                                    worst = sm;
                                }
                            }
                            else if (sm.IsValueGreaterThan(worst))
                            {
                                worst = sm;
                            }
                        }
                    }
                }
            }
            return worst;
        }
        /// <summary>
        /// Gets measurement with shortest length
        /// </summary>
        public SingleMeasurement GetShortestLength()
        {
            // Keeps the smallest value seen, but once a candidate exists, a copper-length PairAvg
            // entry wins outright and stops the scan: pair lengths 30, 28, 29 and 31 with an
            // average of 29.5 return the average.
            SingleMeasurement worst = null;
            if (m_pairMsmts != null)
            {
                foreach (SingleMeasurement sm in m_pairMsmts)
                {
                    if (sm != null)
                    {
                        // The first non-null slot is taken without the PairAvg check. In the
                        // length table PairAvg is last, so it reaches that check whenever any
                        // other pair has a value.
                        if (worst == null)
                        {
                            worst = sm;
                        }
                        else
                        {
                            if (sm.TestType == TestID.LengthCopper && sm.Pair == PairID.PairAvg)
                            {
                                // go with avg pair
                                worst = sm;
                                break;
                            }
                            else if (sm.IsValueLessThan(worst))
                            {
                                worst = sm;
                            }
                        }
                    }
                }
            }
            return worst;
        }

        /// <summary>
        /// Returns the high limit of the first slot in table order that has one, or null when no
        /// slot does.
        /// </summary>
        public MeasParam LimitHi
        {
            get
            {
                foreach(SingleMeasurement sm in m_pairMsmts)
                {
                    if (sm != null && sm.LimitHi != null)
                    {
                        return sm.LimitHi;
                    }
                }
                return null;
            }
        }
        public MeasParam LimitLo
        {
            get
            {
                foreach (SingleMeasurement sm in m_pairMsmts)
                {
                    if (sm != null && sm.LimitLo != null)
                    {
                        return sm.LimitLo;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The worst-margin search always runs first; for LengthCopper its result is then discarded
        /// in favour of the shortest length. When no measurement is found, the brief is null rather
        /// than empty.
        /// </summary>
        protected override TestBrief GenerateBrief()
        {
            SingleMeasurement st = GetWorstMarginMeasurement();
            if (m_testType == TestID.LengthCopper)
            {
                st = GetShortestLength();
            }
            if (st != null)
            {
                TestBrief brief = new TestBrief(m_testType, 1);
                brief.WorstMeasurements.Add(st);
                return brief;
            }
            return null;
        }
    }
}
