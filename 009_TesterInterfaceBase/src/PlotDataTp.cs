/*
 * Holds plot data for a twisted-pair test: one measured curve per pair plus optional limit curves,
 * with the pair table and labels taken from the test type. Measured curves go into the base class
 * series storage and are found again by pair through a parameter search. Limit curves live in a
 * separate list that is searched by hand. The Y-range overrides merge both, so limit lines stay
 * inside the plot bounds.
 */
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class PlotDataTp : PlotData
    {
        private CopperEnd m_end;
        private List<SeriesMeasurementLimit> m_limits;
        private PairID[] m_pairID;
        private TwistedPairLabels m_pairText;
        /// <summary>
        /// True only for Tdr and Tdx, whose X values are times; every other test type is plotted
        /// against frequency.
        /// </summary>
        private bool m_timeBased;
        private bool m_coax;
        private bool m_568A;

        /// <summary>
        /// Limit curve(s). Can be null if not compute-limit.
        /// </summary>
        public List<SeriesMeasurementLimit> LimitCurves
        {
            get { return m_limits; }
        }

        /// <summary>
        /// Is this plot X-axis as frequency or time?
        /// </summary>
        public bool TimeBased
        {
            get { return m_timeBased; }
        }

        public CopperEnd End
        {
            get { return m_end; }
            set { m_end = value; }
        }
        public PairID[] Pairs
        {
            get { return m_pairID; }
        }
        public TwistedPairLabels PairText
        {
            get { return m_pairText; }
            set { m_pairText = value; }
        }
        public bool Coax
        {
            get { return m_coax; }
        }
        /// <summary>
        /// t-shirt map
        /// </summary>
        public bool Map568A
        {
            get { return m_568A; }
            set { m_568A = value; }
        }

        /// <summary>
        /// The base receives the pair count from the same table stored in m_pairID, or 0 when the
        /// test type has no table.
        /// </summary>
        public PlotDataTp(TestID testType, CopperEnd end, bool coax) :
            base(testType, TwistedPairs.GetPairCount(testType, coax))
        {
            m_end = end;
            m_timeBased = testType == TestID.Tdr || testType == TestID.Tdx;
            m_coax = coax;
            m_pairID = TwistedPairs.GetPairIDTable(testType, coax);
            m_pairText = new TwistedPairLabels(testType);
            m_limits = new List<SeriesMeasurementLimit>();
        }

        /// <summary>
        /// Widens the base maximum to cover every non-empty limit curve: curves peaking at 40 with
        /// a limit reaching 55 give 55. Null or empty limits are skipped, so they never pull the
        /// range.
        /// </summary>
        public override double GetMaxY()
        {
            double max = base.GetMaxY();
            foreach (SeriesMeasurementLimit limit in m_limits)
            {
                if (limit != null && limit.Count > 0)
                {
                    if (limit.MaximumY > max)
                    {
                        max = limit.MaximumY;
                    }
                }
            }
            return max;
        }
        /// <summary>
        /// Mirror of GetMaxY for the lower bound: a limit dipping to -5 under curves that bottom
        /// out at 0 gives -5.
        /// </summary>
        public override double GetMinY()
        {
            double min = base.GetMinY();
            foreach (SeriesMeasurementLimit limit in m_limits)
            {
                if (limit != null && limit.Count > 0)
                {
                    if (limit.MinimumY < min)
                    {
                        min = limit.MinimumY;
                    }
                }
            }
            return min;
        }
        /// <param name="data">rl/tdr data</param>
        /// <param name="xVals">frequency or time vals</param>
        public void AddPairCurve(double[] data, double []xVals, PairID pairID)
        {
            // Missing arrays or an unset pair are ignored without notice, so no series is stored
            // without a pair to look it up by.
            if (data != null && xVals != null && pairID != PairID.NotSet)
            {
                SeriesMeasurement msmt = new SeriesMeasurement(m_testType, data, xVals);
                msmt.Pair = pairID;
                AddSeries(msmt);
            }
        }
        public SeriesMeasurement GetPairCurve(PairID pair)
        {
            // Looks the series up through a parameter collection whose entry 1 holds the pair's
            // integer value; the base FindSeries does the matching.
            ParamCollection search = new ParamCollection();
            search.SetValue(1, (int)pair);
            return FindSeries(search);
        }
        /// <summary>
        /// A limit added without a pair is stored under NotSet, which is also GetLimitCurve's
        /// default, so the two calls match up. When several limits share a pair, GetLimitCurve
        /// returns the first one added.
        /// </summary>
        public void AddLimitCurve(double[] data, double[] xVals, PairID pair = PairID.NotSet)
        {
            if (data != null && xVals != null)
            {
                SeriesMeasurementLimit limit = new SeriesMeasurementLimit(m_testType, data, xVals, null);
                limit.Pair = pair;
                m_limits.Add(limit);
            }
        }
        public SeriesMeasurementLimit GetLimitCurve(PairID pair = PairID.NotSet)
        {
            // must do mnaual search since limit adds no pair param
            foreach (SeriesMeasurementLimit limit in m_limits)
            {
                if (limit.Pair == pair)
                {
                    return limit;
                }
            }
            return null;
        }
    }
}
