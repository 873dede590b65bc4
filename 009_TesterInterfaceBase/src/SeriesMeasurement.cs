/*
 * Holds a trace as parallel X and Y arrays plus a parameter collection keyed by ParamID, and
 * provides lookup, interpolation, averaging, offsetting, flipping, segmenting and point reduction
 * over it. The usable length m_count is the shorter of the two arrays. UpdateCount recomputes it
 * whenever an array is replaced, and CalculateMinMaxY refreshes the cached Y extremes at the same
 * time. In-place rewrites such as offsets and negation adjust the cached extremes and offsets
 * directly instead of rescanning. X lookups go through GetIndexFromX, a stepping search that
 * expects X to rise with index and treats values within 0.0001 as equal; interpolation, averaging
 * and both segment builders depend on it. Named properties such as Pair, Wavelength and the OTDR
 * span read and write entries in the parameter collection.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class SeriesMeasurement
    {
        /// <summary>
        /// Keys into the parameter collection, passed as int. Values follow declaration order from
        /// 0, so inserting or reordering members changes the key of every later parameter.
        /// </summary>
        public enum ParamID
        {
            NotSet = 0,
            PairID,
            Wavelength,
            HasLaunchFiber,
            ReceiveFiberLocation,
            NoiseFloorDb,
            XUnits,
            YUnits,

            OtdrUserOffset,
            OtdrEndMarker,
            OtdrPulseWidth,
            OtdrDataSpacing,
            OtdrCountPerPulse,
            OtdrBackscatterCoef,
            OtdrAvgeraging,
            OtdrAcqRange,
            OtdrNoiseFloor,
            OtdrLossThresh,
            OtdrReflectThresh,
            OtdrEndThresh,
            OtdrSpanStart,
            OtdrSpanStop
        }

        /// <summary>
        /// X values within 0.0001 of each other count as the same point in ValuesAreEqual,
        /// GreaterThan and the index search.
        /// </summary>
        private const float EPSILONX = 0.0001f;
        /// <summary>
        /// Y offset changes smaller than this are not applied to the points, and the same slack is
        /// added to the slope and density tests in ReduceTracePoints.
        /// </summary>
        private const float EPSILONY = 0.0001f;
        /// <summary>
        /// Tolerance for DoublesEqual, which is used only by the point-reduction code.
        /// </summary>
        private const float SMALL_DOUBLE_CHECK = 0.00001f;
        private const float LOWEST_POSSIBLE_RECEIVER_FIBER_METERS = 0.001f;
        /// <summary>
        /// The minimum scan starts at +1e9 and the maximum scan at -1e9, so any ordinary first
        /// point replaces both; if no point moves them, both fall back to 0.
        /// </summary>
        private const double ARBITRARY_MINIMUM_Y_THRESHOLD = 1e9;
        private const double ARBITRARY_MAXIMUM_Y_THRESHOLD = -1e9;

        private TestID m_testType;
        private ParamCollection m_params;

        /// <summary>
        /// Arrays may be longer than m_count; indexes at or above m_count are treated as out of
        /// range by GetX and GetY.
        /// </summary>
        private double[] m_yPoints;
        private double[] m_xPoints;

        private int m_count;

        private double m_minY;
        private double m_maxY;

        /// <summary>
        /// Total offsets already added into the arrays, so a later offset call only applies the
        /// difference.
        /// </summary>
        private double m_offsetX;
        private double m_offsetY;

        private bool m_flipped;

        private bool m_reduced;

        private void Reset()
        {
            m_testType = TestID.NotSet;
            m_params = new ParamCollection();

            // One-element arrays rather than null, so reads of element 0 work before any points
            // are set.
            m_yPoints = new double[1];
            m_xPoints = new double[1];

            m_count = 1; // Yes 1 to allow that "virtual" point at 0/0 to be handled, but values represent "no data"
            m_minY = 0.0;
            m_maxY = 0.0;

            m_offsetX = 0.0;
            m_offsetY = 0.0;
        }

        public SeriesMeasurement()
        {
            Reset();
        }

        public SeriesMeasurement(TestID testType)
        {
            Reset();
            m_testType = testType;
        }

        /// <summary>
        /// A null array keeps the one-element default. Count becomes the shorter length, so 100 Y
        /// values with 98 X values give Count 98.
        /// </summary>
        public SeriesMeasurement(TestID testType, double[] yPts, double[] xPts)
        {
            Reset();
            m_testType = testType;
            if (yPts != null)
                m_yPoints = yPts;
            if (xPts != null)
                m_xPoints = xPts;

            UpdateCount();
            CalculateMinMaxY();
        }

        public SeriesMeasurement(TestID testType, double[] yPts, double[] xPts, ParamCollection paramCollection)
            : this(testType, yPts, xPts)
        {
            // Replaces the fresh collection made by Reset with the caller's collection itself,
            // which is how segments end up sharing parameters with their source.
            m_params = paramCollection;
        }

        /// <summary>
        /// Null is ignored. New points are treated as unshifted, so the stored Y offset returns to
        /// 0.
        /// </summary>
        public void SetYPoints(double[] yPts)
        {
            if (null != yPts)
            {
                m_yPoints = yPts;
                m_offsetY = 0.0;
                UpdateCount();
                CalculateMinMaxY();
            }
        }

        /// <summary>
        /// Min and max Y are recomputed here too, because a new X length can change Count and
        /// therefore which Y values are scanned.
        /// </summary>
        public void SetXPoints(double[] xPts)
        {
            if (null != xPts)
            {
                m_xPoints = xPts;
                m_offsetX = 0.0;
                UpdateCount();
                CalculateMinMaxY();
            }
        }

        /// <summary>
        /// With absolute true the total offset becomes the argument; otherwise the argument is
        /// added to the current total. Only the difference is added to each X; for example, a
        /// current offset of 2 with an absolute 5 adds 3. The stored total changes even when the
        /// difference is within tolerance and the points stay untouched, in which case the method
        /// returns false.
        /// </summary>
        public bool OffsetXValues(double offset, bool absolute)
        {
            if (m_xPoints == null)
                return false; // can't do it...

            double newOffsetX = (absolute) ? offset : m_offsetX + offset;
            double deltaOffsetX = newOffsetX - m_offsetX;

            m_offsetX = newOffsetX;

            if (deltaOffsetX > EPSILONX || deltaOffsetX < -EPSILONX)
            {
                for (int i=0; i < m_xPoints.Length; i++)
                    m_xPoints[i] += deltaOffsetX;

                return true;
            }
            else
                return false;   // no need to do anything (we basically already have the offset we're asking for)
        }

        /// <summary>
        /// Same as OffsetXValues but for Y. A uniform shift keeps the order of values, so min and
        /// max move by the same delta instead of being rescanned.
        /// </summary>
        public bool OffsetYValues(double offset, bool absolute)
        {
            if (m_yPoints == null)
                return false; // can't do it...

            double newOffsetY = (absolute) ? offset : m_offsetY + offset;
            double deltaOffsetY = newOffsetY - m_offsetY;

            m_offsetY = newOffsetY;

            if (deltaOffsetY > EPSILONY || deltaOffsetY < -EPSILONY)
            {
                for (int i = 0; i < m_yPoints.Length; i++)
                {
                    m_yPoints[i] += deltaOffsetY;
                }
                m_minY += deltaOffsetY;
                m_maxY += deltaOffsetY;

                return true;
            }
            else
                return false;   // no need to do anything (we basically already have the offset we're asking for)
        }

        /// <summary>
        /// Negation swaps the roles of the extremes: min -3 and max 5 become min -5 and max 3. The
        /// offset is negated as well, so the next offset call computes its delta against the
        /// negated data.
        /// </summary>
        public void NegateYValues()
        {
            double minY = (-1.0) * m_maxY;
            double maxY = (-1.0) * m_minY;

            m_minY = minY;
            m_maxY = maxY;

            m_offsetY *= -1.0;

            for (int i = 0; i < m_yPoints.Length; i++)
                m_yPoints[i] *= -1.0; // negate
        }


        public TestID TestType
        {
            get { return m_testType; }
            set { m_testType = value; }
        }

        public double[] YValues
        {
            get { return m_yPoints; }
        }

        public double[] XValues
        {
            get { return m_xPoints; }
        }

        public ParamCollection Params
        {
            get { return m_params; }
        }

        public int Count
        {
            get
            {
                return m_count;
            }
        }

        public bool Flipped
        {
            get { return m_flipped; }
        }

        public bool Reduced
        {
            get { return m_reduced; }
        }

        public double FirstX
        {
            get
            {
                // Goes through GetX, so an empty series gives NaN rather than an exception.
                return GetX(0);
            }
        }

        public double LastX
        {
            get 
            {
                // With Count 0 this index is -1, which GetX turns into NaN.
                int idx = m_count - 1;
                return GetX(idx);
            }
        }

        /// <summary>
        /// Sets the count without comparing it to the array lengths; the next SetXPoints,
        /// SetYPoints or ReduceTracePoints recomputes it from the arrays.
        /// </summary>
        public void ForceCount(int count)
        {
            m_count = count;
        }

        public double GetX(int i)
        {
            // Out-of-range indexes return NaN instead of throwing, and callers rely on that to
            // detect running past either end.
            if (i >= m_count || i < 0)
                return Double.NaN;

            return m_xPoints[i];
        }

        public double GetY(int i)
        {
            if (i >= m_count || i < 0)
                return Double.NaN;

            return m_yPoints[i];
        }

        public PointDouble GetPoint(int i)
        {
            return new PointDouble { X = GetX(i), Y = GetY(i) };
        }

        public double DeltaXPerPoint
        {
            get
            {
                // One point or fewer, including the reset state, has no spacing. Only the first
                // two X values are used, so this assumes even spacing.
                if (m_count <= 1)
                    return Double.NaN;

                return m_xPoints[1] - m_xPoints[0];
            }
        }

        /// <summary>
        /// idx is the last point at or below x, so interpolation runs toward the next point. For
        /// example, with X 0,10,20 and Y 1,3,5, x=15 gives idx 1, slope (5-3)/10=0.2 and
        /// y=3+0.2*5=4. Past the last X, nextIdx is out of range and the NaN from GetX and GetY
        /// makes the result NaN.
        /// </summary>
        public double InterpolateYFromX(double x)
        {
            int idx = GetIndexFromX(x);
            if (idx == -1)
                return Double.NaN;

            if (ValuesAreEqual(x, GetX(idx)))
                return GetY(idx);

            int nextIdx = idx + 1;

            double x1 = GetX(idx);
            double x2 = GetX(nextIdx);
            double y1 = GetY(idx);
            double y2 = GetY(nextIdx);
            // Two points at the same X would divide by zero, so their Y values are averaged
            // instead.
            if (x1 == x2)
                return (y1 + y2) / 2.0;

            double slope = (y2 - y1) / (x2 - x1);
            double y = y1 + slope * (x - x1);
            return y;
        }

        /// <summary>
        /// Starts with a step of half the count and advances from index 0 while the landing point
        /// is still below x, then halves the step and continues from the index reached. It stops on
        /// an exact match within tolerance or after the step-1 pass. For X 0..9 and x=6.5, steps 5,
        /// 2 and 1 reach 5, 5 and 6, so it returns 6. When Count is at least 2 it returns -1 if x
        /// lies below the first X; with Count 1 the loop never runs and 0 is returned.
        /// </summary>
        public int GetIndexFromX(double x)
        {
            if (Double.IsNaN(x) || m_count <= 0)
                return -1;

            int step = m_count / 2;
            bool isAtX = false;
            int idx = 0;

            while (step > 0)
            {
                idx = StepIndexUpToX(idx, step, x, ref isAtX);
                if (isAtX == true || step == 1)
                    break;
                // Else we didn't finish, so cut the step in half, and keep trying
                step = step / 2;
            }

            return idx;
        }

        // Private helper
        private int StepIndexUpToX(int i, int iStep, double x, ref bool isAtX)
        {
            isAtX = false;

            if (i < 0 || i >= m_count || GreaterThan(m_xPoints[i], x))
                return -1;

            if (ValuesAreEqual(x, m_xPoints[i]))
            {
                isAtX = true;
                return i;
            }

            while ((i + iStep) < m_count)
            {
                double v = m_xPoints[i + iStep];

                // Stops before landing beyond x - tolerance. A landing inside the tolerance band
                // counts as a hit and is taken.
                if (v >= (x - EPSILONX))
                {
                    if (v <= (x + EPSILONX))
                    {
                        // We hit the X!.
                        i += iStep; // So it's exactly where we want to be
                        isAtX = true; // and we're done this step
                    }
                    break; // going further would pass the X
                }

                i += iStep; // We still can go further ahead, so do and keep going
            }

            return i;
        }

        // Private helper
        private bool ValuesAreEqual(double x1, double x2)
        {
            return (x1 >= (x2 - EPSILONX) && x1 <= (x2 + EPSILONX)); // handle floating point rounding
        }

        public bool GreaterThan(double x, double xCompareTo)
        {
            // A value within 0.0001 above the other does not count as greater.
            return x > (xCompareTo + EPSILONX);
        }

        /// <summary>
        /// Averages Y over a window around the index found for x, dropping NaN values. The window
        /// runs from index - ptsToAvg/2 to start + ptsToAvg inclusive; with Count 100, index 50 and
        /// 4 points that is Y[48..52]. Near the end the window is pulled back, so with Count 10,
        /// index 9 and 4 points it becomes Y[5..9]. Indexes that fall below 0 give NaN from GetY
        /// and are skipped. The result is NaN if x is NaN, ptsToAvg is not positive, x precedes the
        /// data, or no Y in the window is a number.
        /// </summary>
        public double AverageY(double x, int ptsToAvg)
        {
            if (!Double.IsNaN(x) && ptsToAvg > 0)
            {
                // don't allow more point than we have point...
                if (ptsToAvg > m_count)
                    ptsToAvg = m_count;

                int i = GetIndexFromX(x);
                if (i >= 0)
                {
                    int startIdx = i - (ptsToAvg / 2);
                    if (startIdx < 0)
                        startIdx = 0;
                    int endIdx = startIdx + ptsToAvg;
                    if (endIdx >= m_count)
                    {
                        endIdx = m_count - 1;
                        startIdx = endIdx - ptsToAvg;
                    }

                    int nValid = 0;
                    double sum = 0;
                    for (int count = startIdx; count <= endIdx; count++)
                    {
                        double y = GetY(count);
                        if (!Double.IsNaN(y))
                        {
                            nValid++;
                            sum += y;
                        }
                    }

                    if (nValid > 0)
                        return sum / nValid;
                }
            }

            return Double.NaN;
        }

        public double MinimumX
        {
            get
            {
                // Reads the first element rather than scanning, so this is the minimum only when X
                // ascends.
                return m_xPoints[0];
            }
        }

        public double MaximumX
        {
            get
            {
                // Indexes the array directly, so unlike LastX an empty series throws here instead
                // of returning NaN.
                return m_xPoints[m_count - 1];
            }
        }

        public double MinimumY
        {
            get
            {
                // Cached value from CalculateMinMaxY, updated by the offset and negate methods; it
                // is not rescanned on read.
                return m_minY;
            }
        }

        public double MaximumY
        {
            get
            {
                return m_maxY;
            }
        }

        public double RangeY
        {
            get
            {
                return m_maxY - m_minY;
            }
        }

        public double OffsetX
        {
            get { return m_offsetX; }
            set { m_offsetX = value; }
        }

        public virtual double OffsetY
        {
            get { return m_offsetY; }
            set { m_offsetY = value; }
        }

        public PairID Pair
        {
            get
            {
                // Stored as an int. A value that is not a defined PairID reads back as NotSet.
                int pairId = m_params.GetValue((int)ParamID.PairID, 0);
                if (Enum.IsDefined(typeof(PairID), pairId))
                    return (PairID)pairId;
                else
                    return PairID.NotSet;
            }
            set
            {
                m_params.SetValue((int)ParamID.PairID, (int)value);
            }
        }

        public float Wavelength
        {
            get { return m_params.GetValue((int)ParamID.Wavelength, 0.0f); }
            set { m_params.SetValue((int)ParamID.Wavelength, value); }
        }

        public bool HasLaunchFiber
        {
            get { return m_params.GetValue((int)ParamID.HasLaunchFiber, false); }
            set { m_params.SetValue((int)ParamID.HasLaunchFiber, value); }
        }

        /// <summary>
        /// Any value below 0.001 m, including the default of 0, reports false.
        /// </summary>
        public bool HasTailFiber
        {
            // We'll "assume" that a value near 0 indicates no tail fiber
            get { return ReceiveFiberMeters >= LOWEST_POSSIBLE_RECEIVER_FIBER_METERS; }
        }

        public float ReceiveFiberMeters
        {
            get { return m_params.GetValue((int)ParamID.ReceiveFiberLocation, 0.0f); }
            set { m_params.SetValue((int)ParamID.ReceiveFiberLocation, value); }
        }

        public double OtdrSpanStartX
        {
            get { return m_params.GetValue((int)ParamID.OtdrSpanStart, Double.NaN); }
            // Besides the value, the setter also stores the current X-axis units, the number 3 and
            // a Good quality flag.
            set { m_params.SetValue((int)ParamID.OtdrSpanStart, value, XAxisUnits, 3, MeasParam.ValueQualify.Good); }
        }

        public double OtdrSpanStopX
        {
            get { return m_params.GetValue((int)ParamID.OtdrSpanStop, Double.NaN); }
            set { m_params.SetValue((int)ParamID.OtdrSpanStop, value, XAxisUnits, 3, MeasParam.ValueQualify.Good); }
        }

        public bool HasOtdrSpan
        {
            get
            {
                // A span exists only when both ends read as numbers; either one reading as NaN
                // means there is no span.
                return !Double.IsNaN(OtdrSpanStartX) && !Double.IsNaN(OtdrSpanStopX);
            }
        }

        // Noise Floor (For Reflectometry)
        public float NoiseFloorDb
        {
            get { return m_params.GetValue((int)ParamID.NoiseFloorDb, Single.NaN); }
            set { m_params.SetValue((int)ParamID.NoiseFloorDb, value); }
        }

        public MeasUnits XAxisUnits
        {
            // Cast back from int with no check that the value is defined, unlike Pair.
            get { return (MeasUnits)m_params.GetValue((int)ParamID.XUnits, 0); }
            set { m_params.SetValue((int)ParamID.XUnits, (int)value); }
        }

        public MeasUnits YAxisUnits
        {
            get { return (MeasUnits)m_params.GetValue((int)ParamID.YUnits, 0); }
            set { m_params.SetValue((int)ParamID.YUnits, (int)value); }
        }

        /// <summary>
        /// Clamps the requested range to the first and last X, then snaps each end to the last
        /// point at or below it. For X 0,10..100 and a request of 15..55, the indexes are 1 and 5
        /// and the segment holds X 10..50. The result is null when either index is -1 or the start
        /// is not before the end. The new series shares this instance's parameter collection.
        /// </summary>
        public SeriesMeasurement CreateSegment(double segmentStartX, double segmentStopX)
        {
            if(m_xPoints != null && segmentStartX < m_xPoints[0])
            {
                segmentStartX = m_xPoints[0];
            }
            if (m_xPoints != null && segmentStopX > m_xPoints[m_count - 1])
            {
                segmentStopX = m_xPoints[m_count - 1];
            }

            int startIdx = GetIndexFromX(segmentStartX);
            int endIdx = GetIndexFromX(segmentStopX);
            if (startIdx < 0 || endIdx < 0 || startIdx >= endIdx)
                return null;

            int arraySize = endIdx - startIdx + 1;
            double[] tempXPts = new double[arraySize];
            double[] tempYPts = new double[arraySize];
            Array.Copy(m_xPoints, startIdx, tempXPts, 0, arraySize);
            Array.Copy(m_yPoints, startIdx, tempYPts, 0, arraySize);

            return new SeriesMeasurement(m_testType, tempYPts, tempXPts, m_params);
        }

        /// <summary>
        /// Returns null for a null or empty list. Only split values strictly inside the X range
        /// become end indexes. The last index is added and the list is sorted, and each segment
        /// runs from the previous end index to the next one inclusive, so neighbours share their
        /// boundary point. For X 0..10 with splits at 3 and 7, the segments are [0..3], [3..7] and
        /// [7..10]. A repeated index yields a one-point segment.
        /// </summary>
        public List<SeriesMeasurement> ParseIntoSegments(List<double> parseXValues)
        {
            if (parseXValues == null || parseXValues.Count == 0)
                return null;

            List<SeriesMeasurement> segments = new List<SeriesMeasurement>(parseXValues.Count + 1);
            List<int> endIndexes = new List<int>(parseXValues.Count);

            // Loop through all the parseXValues and figure out the end indexes
            foreach (double p in parseXValues)
            {
                if (p > m_xPoints[0] && p < m_xPoints[m_count - 1])
                {
                    int idx = GetIndexFromX(p);
                    if (idx != -1)
                    {
                        endIndexes.Add(idx);
                    }
                }
            }

            // add the final index
            if (endIndexes.Count == 0 || endIndexes[endIndexes.Count - 1] < (m_count - 1))
                endIndexes.Add(m_count - 1);

            endIndexes.Sort();
            int startIdx = 0;

            // Loop the indexes, 
            foreach (int endIdx in endIndexes)
            {
                int arraySize = endIdx - startIdx + 1;
                double[] tempXPts = new double[arraySize];
                double[] tempYPts = new double[arraySize];
                Array.Copy(m_xPoints, startIdx, tempXPts, 0, arraySize);
                Array.Copy(m_yPoints, startIdx, tempYPts, 0, arraySize);
                SeriesMeasurement measurement = new SeriesMeasurement(m_testType, tempYPts, tempXPts, m_params);
                segments.Add(measurement);
                startIdx = endIdx;
            }

            return segments;
        }

        /// <summary>
        /// Scans only the first m_count values. NaN compares false both ways, so it never becomes
        /// min or max; an empty scan leaves both at 0.
        /// </summary>
        private void CalculateMinMaxY()
        {
            double min = ARBITRARY_MINIMUM_Y_THRESHOLD;
            double max = ARBITRARY_MAXIMUM_Y_THRESHOLD;
            for (int i = 0; i < m_count; i++)
            {
                if (m_yPoints[i] < min)
                    min = m_yPoints[i];
                if (m_yPoints[i] > max)
                    max = m_yPoints[i];
            }
            m_minY = ((min < ARBITRARY_MINIMUM_Y_THRESHOLD) ? min : 0.0);
            m_maxY = ((max > ARBITRARY_MAXIMUM_Y_THRESHOLD) ? max : 0.0);
        }

        /// <summary>
        /// Reverses the point order and mirrors each X about xZero. With X 0,10,20 and xZero 20 the
        /// result is X 0,10,20 again, with the Y values reversed. Only the first m_count points are
        /// kept. Count, the cached Y extremes and the offsets are left as they were.
        /// </summary>
        public void Flip(double xZero)
        {
            double[] temX = new double[m_count];
            double[] temY = new double[m_count];
            int i = 0;
            for (int x = m_count - 1; x >= 0; x--)
            {
                temX[i] = xZero - m_xPoints[x];
                temY[i] = m_yPoints[x];
                i++;
            }

            m_xPoints = temX;
            m_yPoints = temY;
            m_flipped = true;
        }

        /// <summary>
        /// Replaces the trace with a subset of its points that keeps its visible shape. It always
        /// keeps the first point and keeps points where Y jumps by more than a tenth of the Y range
        /// or drifts that far from the last tracked level. It also keeps points where the slope
        /// departs from a reference slope, the extremes seen over long skipped runs, and the last
        /// ten points. Afterwards the arrays are swapped in, Count and min/max are recomputed and
        /// Reduced is set.
        /// </summary>
        public void ReduceTracePoints()
        {
            // Buffers get four spare slots beyond Count and are trimmed to the number of points
            // kept at the end.
            double[] xPtsReduced = new double[Count + 4];
            double[] yPtsReduced = new double[Count + 4];

            int ptCnt = 0;

            // First and Last pts must be in!
            int counter = 0;
            double areaDensity = 0.0;
            double minDensity = 0.0;
            double avgSlopeDiff = 0.0;
            double rangeY = RangeY;
            PointDouble pt0Ref, ptCurr, ptPrev, ptMin, ptMax;

            // Guesstimates based on the time it took to tune
            areaDensity = 500.0;
            // A Y change larger than a tenth of the range forces a point; for a 30 dB range that
            // threshold is 3.
            minDensity = rangeY / 10.0;
            // Allowed slope change before a spike is assumed: the average range-over-span slope
            // divided by 60. A 30 dB range over X 0..6000 gives 30/6000/60, about 0.0000833.
            avgSlopeDiff = rangeY / (MaximumX - MinimumX) / (60.0);

            pt0Ref = GetPoint(0);
            ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, pt0Ref, ptCnt);

            ptPrev = ptMin = ptMax = pt0Ref;

            // Reference slope from point 0 to point 5, used only when more than five points exist
            // and those X values differ; otherwise it is 1.0.
            double slope = 1.0;
            if (Count > 5
                && (GetX(5) - GetX(0)) != 0)
                slope = (GetY(5) - GetY(0)) / (GetX(5) - GetX(0));

            // Longest run of skipped points before a long-skip check: Count/500 + 1, at least 5.
            // 20000 points give 41, while 1000 points give 3, which is raised to 5.
            int maxNotAdded = (int)(Count / areaDensity) + 1;
            if (maxNotAdded < 5)
                maxNotAdded = 5;

            int countSkipped = 1;
            double prevSlope;
            bool addPt = false;
            bool bruteForcePossibleSpike = true;
            bool searchingSpike = false;
            bool searchingChange = false;
            bool maxNoAdd = false;
            bool maxXAdd = false;
            double interSlope;
            // Y level of the last point kept for a level change. Slow drift that adds up beyond
            // minDensity forces a point even when neighbours are close.
            double y0ReducedPts = GetY(0);
            
            // Stops ten points short because every pass looks ten points ahead; the cleanup loop
            // below handles that tail.
            for (counter = 1; counter < (Count - 10); counter++)
            {
                ptCurr = GetPoint(counter);
                if (ptCurr.Y > ptMax.Y)
                    ptMax = ptCurr;
                else if (ptCurr.Y < ptMin.Y)
                    ptMin = ptCurr;

                // Applies when counter is a multiple of maxNotAdded and Y still matches the
                // tracked level within 0.00001, so long flat stretches keep periodic anchors.
                if ((counter % maxNotAdded) == 0
                    && DoublesEqual(ptCurr.Y, y0ReducedPts))
                {
                    // Add the point to guarantee nothing off screen
                    ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptCurr, ptCnt);
                }

                PointDouble ptNext1 = GetPoint(counter + 10);
                // Slope from the last kept point to the point ten ahead, compared against the
                // reference slope.
                prevSlope = (ptNext1.Y - ptPrev.Y) / (ptNext1.X - ptPrev.X);
                if (bruteForcePossibleSpike)
                {
                    // A departure from the reference slope beyond avgSlopeDiff, or slopes of
                    // opposite sign beyond EPSILONY, keeps the previous point and clears the
                    // brute-force flag until the next point is kept.
                    if ((prevSlope > slope && (prevSlope - slope) > avgSlopeDiff + EPSILONY)
                        || (prevSlope < slope && (slope - prevSlope) > avgSlopeDiff + EPSILONY)
                        || (prevSlope > EPSILONY && slope < -EPSILONY)
                        || (prevSlope < -EPSILONY && slope > EPSILONY))
                    {
                        // Worst can happen, peek not surrounded, turned off brute force
                        bruteForcePossibleSpike = false;

                        if (counter > 0)
                            ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, GetPoint(counter - 1), ptCnt);
                    }

                }

                PointDouble ptBefore = GetPoint(counter - 1);
                // Only one branch runs per point, in this order: the point right after a jump, a
                // pending long-skip keep, a neighbour jump, level drift, then the long-skip
                // checks.
                if (maxXAdd)
                {
                    addPt = true;
                    maxXAdd = false;
                }
                // On max, then min missing, add the max
                else if (maxNoAdd && !bruteForcePossibleSpike)
                    addPt = true;
                else if ((ptCurr.Y - ptBefore.Y > minDensity + EPSILONY)
                    || (ptBefore.Y - ptCurr.Y > minDensity + EPSILONY))
                {
                    // Just add the point when far away enough
                    y0ReducedPts = ptCurr.Y;
                    addPt = true;
                    ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptBefore, ptCnt);
                    // Also keeps the point before the jump and marks the next point for keeping,
                    // so a sharp step keeps the points before, at and after it.
                    maxXAdd = true;
                }
                else if ((ptCurr.Y - y0ReducedPts > minDensity + EPSILONY)
                    || (y0ReducedPts - ptCurr.Y > minDensity + EPSILONY))
                {
                    // Create a way to keep the "old" value that keeps travelling
                    y0ReducedPts = ptCurr.Y;
                    ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptCurr, ptCnt);

                }
                else if (countSkipped >= maxNotAdded && !bruteForcePossibleSpike)
                {
                    // Points not added yet are getting too close together
                    addPt = true;
                    searchingChange = searchingSpike = false;
                    if (!DoublesEqual(ptMax.X, ptCurr.X)
                        && !DoublesEqual(ptMax.X, ptPrev.X))
                    {
                        // In case we missed a point somehow
                        interSlope = ptPrev.Y + prevSlope * (ptMax.X - ptPrev.X);
                        if (ptMax.Y - interSlope > minDensity)
                            searchingSpike = true;
                    }
                    
                    if (!DoublesEqual(ptMin.X, ptCurr.X)
                        && !DoublesEqual(ptMin.X, ptPrev.X))
                    {
                        // In case we missed a point somehow
                        interSlope = ptPrev.Y + prevSlope * (ptMin.X - ptPrev.X);
                        if (interSlope - ptMin.Y > minDensity)
                            searchingChange = true;
                    }

                    if (searchingSpike & searchingChange)
                    {
                        if (ptMin.X < ptMax.X)
                        {
                            ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptMin, ptCnt);
                            ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptMax, ptCnt);
                        }
                        else
                        {
                            ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptMax, ptCnt);
                            ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptMin, ptCnt);
                        }
                    }
                    else if (searchingSpike)
                        ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptMax, ptCnt);
                    else if (searchingChange)
                        ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptMin, ptCnt);
                }
                else if (countSkipped >= maxNotAdded && bruteForcePossibleSpike)
                {
                    // Begin looking for the "deep dive in the jitter"
                    countSkipped = 1;
                    maxNoAdd = true;
                }

                // Add point if one was required
                if (addPt)
                {
                    // Keeping a point resets the tracking: max, min and previous all become this
                    // point, the skip count restarts at 1 after the increment below, and the
                    // reference slope is recomputed toward the point ten ahead.
                    ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptCurr, ptCnt);

                    addPt = false;
                    bruteForcePossibleSpike = true;
                    ptMax = ptMin = ptCurr;
                    ptPrev = ptCurr;

                    countSkipped = 0;

                    slope = (ptNext1.Y - ptCurr.Y) / (ptNext1.X - ptCurr.X);

                    maxNoAdd = false;
                }

                countSkipped++;
            }

            // After first pass, just do final cleanup pass making sure we didn't screw anything up
            for (; counter < Count; counter++)
            {
                // Runs from where the main loop stopped. With 11 or fewer points the main loop
                // does no passes, so every point from index 1 on is kept here unless its Y is NaN.
                ptCurr = GetPoint(counter);
                if (!Double.IsNaN(ptCurr.Y))
                    ptCnt = AddToReducedPoints(xPtsReduced, yPtsReduced, ptCurr, ptCnt);
            }

            Array.Resize(ref xPtsReduced, ptCnt);
            Array.Resize(ref yPtsReduced, ptCnt);

            m_xPoints = xPtsReduced;
            m_yPoints = yPtsReduced;

            UpdateCount();
            CalculateMinMaxY();

            m_reduced = true;
        }


        /// <summary>
        /// Count follows the shorter array, so mismatched lengths never let GetX or GetY read past
        /// either array.
        /// </summary>
        private void UpdateCount()
        {
            m_count = ((m_yPoints.Length < m_xPoints.Length)
                ? m_yPoints.Length
                : m_xPoints.Length);
        }

        /// <summary>
        /// Skips a point whose X matches the last kept X within 0.00001, so no X repeats. Returns
        /// the new count, which callers must assign back.
        /// </summary>
        private int AddToReducedPoints(double[] xPtsReduced, double[] yPtsReduced, PointDouble pt, int pt_cnt)
        {
            // Avoid the same repeat X
            if (pt_cnt == 0 || !DoublesEqual(xPtsReduced[pt_cnt - 1], pt.X))
            {
                xPtsReduced[pt_cnt] = pt.X;
                yPtsReduced[pt_cnt] = pt.Y;
                pt_cnt++; // move to the next
            }
            return pt_cnt;
        }

        private bool DoublesEqual(double f1, double f2)
        {
            return (f1 >= (f2 - SMALL_DOUBLE_CHECK) 
                && f1 <= (f2 + SMALL_DOUBLE_CHECK));
        }
    }
}
