/*
 * Computes length, loss and attenuation coefficient for a stretch of an OTDR trace, either between
 * two markers (Analyze) or between the launch/port and tail/end events (AnalyzeFullTrace). Both
 * entry points reset the cached values to NaN and create a fresh OtdrOverallResults. Loss comes
 * from estimating the backscatter level at each end from the event table and subtracting the far
 * level from the near one. The coefficient weights each event's measured coefficient by the
 * distance it covers. The results stay in private fields and are read through the properties until
 * the next analysis call; before any call they hold null results and zeros. A second, trace-based
 * path (dead zone detection and best-fit slopes over RegionData index ranges) fits slopes to trace
 * points instead of using event values.
 */
using System;

namespace TesterInterfaceBase
{
    // This class calculates various measurements from a set of OTDR events along with a trace
    public class OtdrTraceSegmentAnalyzer
    {
        /// <summary>
        /// Loss, coefficient and length from the latest analysis call; NaN whenever that step could
        /// not be computed.
        /// </summary>
        private double m_loss;
        private double m_attnCoeff;
        private double m_length;
        private OtdrOverallResults m_overallResults;
        /// <summary>
        /// Taken from the event table on each analysis; drives InMeters, which picks display
        /// precision and the unit-dependent thresholds below.
        /// </summary>
        private MeasUnits m_lengthUnits;

        public OtdrTraceSegmentAnalyzer()
        {
            // Defaults to meters so InMeters has a value before any analysis.
            m_lengthUnits = MeasUnits.Meters;
        }

        public bool InMeters
        {
            get { return (m_lengthUnits == MeasUnits.Meters); }
        }

        /// <summary>
        /// Measures between two markers given in either order. If either marker lies outside the
        /// trace's X range, the values stay NaN and OverallResults stays empty.
        /// </summary>
        public void Analyze(SeriesMeasurement trace, OtdrEventTable et, MeasParam firstMarkerX, MeasParam secondMarkerX)
        {
            m_length = double.NaN;
            m_loss = double.NaN;
            m_attnCoeff = double.NaN;
            m_lengthUnits = et.IsInMeters ? MeasUnits.Meters : MeasUnits.Feet;
            m_overallResults = new OtdrOverallResults();

            // ignore the marker locations if they are not on the trace.
            if (!IsOnTrace(firstMarkerX, trace) || !IsOnTrace(secondMarkerX, trace))
            {
                return;
            }

            // The smaller marker becomes the start. For example, markers 1200 and 300 give start
            // 300 and stop 1200, and equal markers give zero length.
            double dStart = (firstMarkerX <= secondMarkerX) ? firstMarkerX.Value : secondMarkerX.Value;
            double dStop  = (firstMarkerX <= secondMarkerX) ? secondMarkerX.Value : firstMarkerX.Value;
            if(dStart < 0)
            {
                dStart = 0;
            }
            MeasParam eofMsmt = et != null ? et.EndOfFiber : null;
            double endOfFiberX = (eofMsmt != null) ? eofMsmt.Value : double.NaN;
            // With end of fiber at 1000, a stop of 1200 becomes 1000, so the example above yields
            // length 700.
            if(!double.IsNaN(endOfFiberX) && (dStop > endOfFiberX)) // cap stop marker to end of fiber
            {
                dStop = endOfFiberX;
            }

            // Length is rounded to 2 decimals before it is stored.
            m_length = MeasParam.ConvertPrecision(dStop - dStart, 2);

            // The markers are rewrapped in the event table's location units so that the
            // backscatter and coefficient searches compare like with like against event locations.
            MeasParam start = new MeasParam(0, dStart, et.LocationUnits, 2);
            MeasParam stop = new MeasParam(0, dStop, et.LocationUnits, 2);
            MeasParam loss = CalculateLossFromEvents(et, start, stop, trace);
            m_loss = (loss != null) ? loss.Value : double.NaN;
            m_attnCoeff = CalculateAttenuationCoefficentFromEvents(et, start, stop);

            // Length is shown with 1 decimal in meters and 0 in feet.
            m_overallResults.Length = new MeasParam(0, m_length, m_lengthUnits, InMeters ? 1 : 0);
            m_overallResults.Loss = loss;
            // Here the coefficient is labelled dB/km, as AnalyzeFullTrace labels the same
            // calculation.
            m_overallResults.AttnCoeff = new MeasParam(0, m_attnCoeff, MeasUnits.DbPerKm, 2);
        }

        /// <summary>
        /// Measures from the launch (or port) event to the tail (or end) event. Both events need
        /// backscatter, otherwise all values stay NaN and OverallResults is empty. Unlike Analyze,
        /// this path has no trace-range check and does not round the length.
        /// </summary>
        public void AnalyzeFullTrace(SeriesMeasurement trace, OtdrEventTable et)
        {
            m_overallResults = new OtdrOverallResults();
            m_length = double.NaN;
            m_loss = double.NaN;
            m_attnCoeff = double.NaN;
            m_lengthUnits = et.IsInMeters ? MeasUnits.Meters : MeasUnits.Feet;
            OtdrEvent launch = et.LaunchOrPortEvent;
            OtdrEvent tail = et.TailOrEndEvent;
            if (launch != null && tail != null && launch.Backscatter != null && tail.Backscatter != null)
            {
                // Raw difference of the two event locations, in the table's location units.
                m_length = tail.Location.Value - launch.Location.Value;
                MeasParam loss = CalculateLossFromEvents(et, launch.Location, tail.Location, trace);
                m_loss = loss != null ? loss.Value : double.NaN;
                m_attnCoeff = CalculateAttenuationCoefficentFromEvents(et, launch.Location, tail.Location);

                m_overallResults.Length = new MeasParam(0, m_length, m_lengthUnits, InMeters ? 1 : 0);
                m_overallResults.Loss = loss;
                m_overallResults.AttnCoeff = new MeasParam(0, m_attnCoeff, MeasUnits.DbPerKm, 2);
            }
        }

        public OtdrOverallResults OverallResults { get { return m_overallResults; } }
        public double Length                     { get { return m_length; } }
        public double Loss                       { get { return m_loss; } }
        public double AttenuationCoefficient     { get { return m_attnCoeff; } }

        /// <summary>
        /// True when the marker lies between the trace's first and last X. All three values are
        /// rounded to the marker's precision first, so a marker that rounds onto a trace end still
        /// counts. A null trace or marker gives false.
        /// </summary>
        private bool IsOnTrace(MeasParam xMeas, SeriesMeasurement trace)
        {
            if (trace != null && xMeas != null)
            {
                MeasParam end1 = new MeasParam(0, trace.GetX(0), xMeas.Units, xMeas.Precision);
                MeasParam end2 = new MeasParam(0, trace.GetX(trace.Count - 1), xMeas.Units, xMeas.Precision);
                double dValue = xMeas.ValuePrecisionAdjusted;
                if (dValue >= end1.ValuePrecisionAdjusted && dValue <= end2.ValuePrecisionAdjusted)
                {
                    return true;
                }
            }
            return false;
        }

        #region Loss
        // calculates the loss from a trace. assumes traceIndexStart < traceIndexStop, but that check is not done
        private double CalculateLossFromTrace(int traceIndex1, int traceIndex2, SeriesMeasurement trace)
        {
            // Loss is the drop in the local fitted level between the two indices; for example,
            // levels of -20 and -27 give 7.
            double yInitial = CalculateAverageY(traceIndex1, trace);
            double yFinal   = CalculateAverageY(traceIndex2, trace);
            return yInitial - yFinal;
        }

        // calculates loss from events with near-end (loss) marker being first parameter, and far-end (loss) marker being the second
        private MeasParam CalculateLossFromEvents(OtdrEventTable et, MeasParam start, MeasParam stop, SeriesMeasurement trace)
        {
            // Without a trace the noise floor is NaN, which turns off the below-noise
            // qualification in both searches.
            double noiseFloor = trace != null ? trace.NoiseFloorDb : double.NaN;
            MeasParam loss1 = FindNearEndBackscatter(et, start, noiseFloor);
            MeasParam loss2 = FindFarEndBackscatter(et, stop, noiseFloor);
            // If either end is missing or invalid, the result is a default-constructed MeasParam
            // rather than null.
            if (!MeasParam.Valid(loss1) || !MeasParam.Valid(loss2))
            {
                return new MeasParam();
            }
            return loss1 - loss2;
        }

        /// <summary>
        /// Estimates the backscatter level at the start marker. It takes the first event at or
        /// after the marker and extrapolates that event's backscatter back to the marker along its
        /// measured coefficient. If that event is hidden, it walks backward to the nearest visible
        /// event and uses its level, marked UnderRange. Failing that, it uses the nearest hidden
        /// event whose backscatter is not questionable, or a bulkhead at table index 0.
        /// </summary>
        private MeasParam FindNearEndBackscatter(OtdrEventTable et, MeasParam start, double noiseFloor)
        {
            if (MeasParam.Invalid(start) || et == null)
            {
                return null;
            }
            MeasParam loss = null;
            OtdrEvent nextEvent = et.FindEventAtOrAfter(start);
            if(nextEvent != null && nextEvent.Type == OtdrEvent.EventType.Bulkhead)
            {
                // Steps over a bulkhead by searching again from 0.01 past its location.
                nextEvent = et.FindNextEvent(nextEvent.Location.Value + 0.01f);
            }
            if (nextEvent == null)
            {
                return null;
            }
            if(!nextEvent.IsHidden)
            {
                loss = CalculateBackscatterAtLocation(start, nextEvent);
            }
            else // hidden events do not have fiber outside the event
            {
                OtdrEvent prevEvent = nextEvent;
                // Fallback candidate: the nearest hidden event with backscatter that is not
                // questionable, starting with nextEvent itself.
                OtdrEvent goodEvent = nextEvent.BackscatterIsQuestionable ? null : nextEvent;
                // The walk stops at the first visible earlier event, or once prevEvent fails
                // ValidLocation.
                while(OtdrEvent.ValidLocation(prevEvent))
                {
                    prevEvent = et.FindPreviousEvent(prevEvent.Location.Value);
                    if(prevEvent != null)
                    {
                        if(!prevEvent.IsHidden)
                        {
                           // A visible earlier event supplies its level directly, without
                           // extrapolation to the marker, qualified UnderRange.
                           loss = prevEvent.Backscatter.Clone() as MeasParam;
                           loss.Qualify = MeasParam.ValueQualify.UnderRange;
                           break;
                        }
                        else if(goodEvent == null && !prevEvent.BackscatterIsQuestionable)
                        {
                            goodEvent = prevEvent;
                        }
                    }
                }
                if(loss == null && goodEvent != null)
                {
                    // Only the original event is extrapolated to the marker. An earlier hidden
                    // event's level is used as it stands and flagged UnderRange.
                    if(goodEvent == nextEvent)
                    {
                        loss = CalculateBackscatterAtLocation(start, goodEvent); // nextEvent
                    }
                    else
                    {
                        loss = goodEvent.Backscatter.Clone() as MeasParam;
                        loss.Qualify = MeasParam.ValueQualify.UnderRange;
                    }
                }
                // Last resort: extrapolate from a bulkhead at table index 0.
                if (loss == null && et[0] != null && et[0].Type == OtdrEvent.EventType.Bulkhead) // bulkhead has no fiber before it
                {
                    loss = CalculateBackscatterAtLocation(start, et[0]);
                }
            }
            // Any level below the trace noise floor is flagged UnderRange, which replaces whatever
            // qualifier it had.
            if (loss != null && !double.IsNaN(noiseFloor) && loss.Value < noiseFloor)
            {
                loss.Qualify = MeasParam.ValueQualify.UnderRange;  // loss is below the noise floor
            }
            return loss;
        }

        // this method is called when the far-end marker is being placed - similar to above, so make all changes there also
        private MeasParam FindFarEndBackscatter(OtdrEventTable et, MeasParam stop, double noiseFloor)
        {
            if (MeasParam.Invalid(stop) || et == null)
            {
                return null;
            }

            // Clamps stop to the end of fiber, so the AnalyzeFullTrace path gets the same cap that
            // Analyze applies itself.
            MeasParam endOfFiber = et.EndOfFiber;
            if(MeasParam.Valid(endOfFiber) && stop > endOfFiber) // cap stop marker to end of fiber
            {
                stop = endOfFiber.Clone() as MeasParam;
            }

            MeasParam loss = null;
            OtdrEvent nextEvent = et.FindEventAtOrAfter(stop);
            if (nextEvent != null && nextEvent.Type == OtdrEvent.EventType.Bulkhead)
            {
                nextEvent = et.FindNextEvent(nextEvent.Location.Value + 0.01f);
            }
            if (nextEvent == null)
            {
                return null;
            }
            // Keeps the first event found, because nextEvent becomes the cursor of the forward
            // walk below.
            OtdrEvent evtNotUsed = nextEvent;
            if (!nextEvent.IsHidden)
            {
                loss = CalculateBackscatterAtLocation(stop, nextEvent);
            }
            else // hidden events do not have fiber outside the event
            {
                OtdrEvent goodEvent = nextEvent.BackscatterIsQuestionable ? null : nextEvent;
                // Mirrors the near-end search but walks forward. The nearest visible later event
                // supplies the level, qualified OverRange.
                while (OtdrEvent.ValidLocation(nextEvent))
                {
                    nextEvent = et.FindNextEvent(nextEvent.Location.Value);
                    if (nextEvent != null)
                    {
                        if (!nextEvent.IsHidden)
                        {
                            loss = nextEvent.Backscatter.Clone() as MeasParam;
                            loss.Qualify = MeasParam.ValueQualify.OverRange;
                            break;
                        }
                        else if (goodEvent == null && !nextEvent.BackscatterIsQuestionable)
                        {
                            goodEvent = nextEvent;
                        }
                    }
                }
                if (loss == null && goodEvent != null)
                {
                    // Only the original event is extrapolated to stop. A later hidden fallback is
                    // used as it stands, qualified UnderRange.
                    if (goodEvent == evtNotUsed)
                    {
                        loss = CalculateBackscatterAtLocation(stop, goodEvent);
                    }
                    else
                    {
                        loss = goodEvent.Backscatter.Clone() as MeasParam;
                        loss.Qualify = MeasParam.ValueQualify.UnderRange;
                    }
                }
            }
            // At the far end, a level below the floor is flagged OverRange instead of UnderRange.
            if (loss != null && !double.IsNaN(noiseFloor) && loss.Value < noiseFloor)
            {
                loss.Qualify = MeasParam.ValueQualify.OverRange; // loss is lower than noise floor - include noise floor
            }
            return loss;
        }

        /// <summary>
        /// Extrapolates an event's backscatter to a location: backscatter + coefficient × (event
        /// location − location) × 0.001. For example, an event at 2000 with -30 dB and coefficient
        /// 0.35 gives about -30 + 0.35 × 1500 × 0.001 = -29.475 dB at 500. Returns null for an
        /// invalid location or an event without valid backscatter or measured coefficient.
        /// Questionable backscatter carries through as Questionable.
        /// </summary>
        private MeasParam CalculateBackscatterAtLocation(MeasParam location, OtdrEvent nextEvent)
        {
            if (MeasParam.Invalid(location) || !OtdrEvent.ValidLocation(nextEvent))
            {
                return null;
            }
            double dx = nextEvent.Location.Value - location.Value;
            
            if (!MeasParam.Valid(nextEvent.Backscatter) ||
                nextEvent.AttenCoeff == null ||
                !MeasParam.Valid(nextEvent.AttenCoeff.Measured))
            {
                return null;
            }

            double backscatter = nextEvent.Backscatter.Value + ((nextEvent.AttenCoeff.Measured.Value * dx) * 0.001f);
            MeasParam.ValueQualify qualify = nextEvent.BackscatterIsQuestionable ? MeasParam.ValueQualify.Questionable : MeasParam.ValueQualify.Good;
            return new MeasParam(0, backscatter, MeasUnits.Db, qualify, 2);
        }
        #endregion Loss

        #region Attenuation Coefficient
        // calculates the Attenuation Coefficent in Db/km
        private double CalculateAttenuationCoefficentFromEvents(OtdrEventTable et, MeasParam start, MeasParam stop)
        {
            if (et == null || MeasParam.Invalid(start) || MeasParam.Invalid(stop))
            {
                return double.NaN;
            }
            // Length-weighted average. Each valid event's coefficient covers the stretch from the
            // previous valid event (or start) to that event, and the last event's stretch beyond
            // stop is then subtracted. For example, with start 0, events at 1000 m (0.3) and 3000
            // m (0.2) and stop 2000: 1 km and 0.3 dB, then 2 km and 0.4 dB, minus 1 km and 0.2 dB,
            // giving 0.5 / 2 = 0.25 dB/km.
            double totalkm = 0;
            double totaldy = 0;
            int startEtIndex = et.FindEventAtOrAfterIndex(start); // the first of 2 et's to search over for each event
            int stopEtIndex  = et.FindEventAtOrAfterIndex(stop);
            // -1 means no event lies at or after that marker, so there is nothing to weight.
            if (startEtIndex == -1 || stopEtIndex == -1)
            {
                return double.NaN;
            }
            MeasParam prevLoc = start;
            for (int eIndex = startEtIndex; eIndex <= stopEtIndex; eIndex++)
            {
                // Events without a valid location or coefficient are skipped and do not move
                // prevLoc, so their stretch is counted under the next valid event.
                if (OtdrEvent.ValidLocation(et[eIndex]) && OtdrEvent.ValidAttenuationCoefficient(et[eIndex]))
                {
                    double dxKm, dy;
                    SegmentAttnCoeffComponents(out dxKm, out dy, prevLoc, et[eIndex].Location, et[eIndex].AttenCoeff.Measured.Value);
                    totalkm += dxKm;
                    totaldy += dy;
                    if (eIndex == stopEtIndex) // subtract the last segment to stop marker
                    {
                        dxKm = dy = 0;
                        SegmentAttnCoeffComponents(out dxKm, out dy, stop, et[eIndex].Location, et[eIndex].AttenCoeff.Measured.Value);
                        totalkm -= dxKm;
                        totaldy -= dy;
                    }
                    prevLoc = et[eIndex].Location;
                }
            }
            // If no event contributed, this is 0/0, which gives NaN.
            return (totaldy / totalkm);
        }

        /// <summary>
        /// Converts both locations to meters, then returns the stretch in km and the dB it adds at
        /// attnCoeff. Invalid input or a NaN coefficient yields zeros, which leave the sums
        /// unchanged.
        /// </summary>
        private void SegmentAttnCoeffComponents(out double dxKm, out double dy, MeasParam loc1, MeasParam loc2, double attnCoeff)
        {
            dxKm = dy = 0;
            if (MeasParam.Invalid(loc1) || MeasParam.Invalid(loc2) || double.IsNaN(attnCoeff))
            {
                return;
            }
            loc1 = MeasUnitConverter.ConvertLengthUnits(loc1, MeasUnits.Meters);
            loc2 = MeasUnitConverter.ConvertLengthUnits(loc2, MeasUnits.Meters);
            dxKm = 0.001 * (loc2.Value - loc1.Value);
            dy   = dxKm * attnCoeff;
        }

        // calculates the Attenuation Coefficent in Db/km
        private double CalculateAttenuationCoefficent(int traceIdxMarker1, int traceIdxMarker2, OtdrEventTable et, SeriesMeasurement trace)
        {
            // Trace-based coefficient. It splits the trace into regions ending at each next event
            // and cuts each region at the dead zone found after its event. It then fits lines over
            // the part of each region that overlaps the markers, summing their ΔX and ΔY. The
            // ratio, scaled for feet when needed, multiplied by 1000 and negated, is the result.
            double minDZSlope = DeadZoneMinSlope;
            int slopePoints = IncrementalSlopePointCount(trace);

            double sumX = 0;
            double sumY = 0;

            int regionStartIdx = 0;
            int regionStopIdx  = trace.Count - 1;

            // we want to create regions between the number of events.
            int startEtIndex = (et != null && et.Count > 1) ? 0 : -1; // the first of 2 et's to search over for each event
            int finalEtIndex = -1; // we need a second index for the second et to check and prevent wrap-around from the last event to the first event

            // Besides this cap, the loop ends when the next region would start at or past the
            // trace end, when regions pass marker 2, when the events run out, or when both markers
            // sit in one dead zone.
            int maxEventCount = 1000; // safe guard against infinite loops
            int evCount = 0;
            while(traceIdxMarker2 >= regionStartIdx && ((et == null || et.Count <=1 || startEtIndex < et.Count)  && evCount++ < maxEventCount))
            {
                // if there is no event table, startEtIndex will be -1 so evaluation will skip this block and regionStopIdx will be set with regionStopIdx=smOtdr.Count-1
                int deadZoneStartIdx = (startEtIndex != -1) ? trace.GetIndexFromX((double)et[startEtIndex].Location) : regionStartIdx;
                // The region ends at the next event's trace index, or at the last point for the
                // final event or when there is no table.
                regionStopIdx  = (startEtIndex != -1 && startEtIndex < (et.Count-1)) ? trace.GetIndexFromX((double)et[startEtIndex + 1].Location) : trace.Count - 1;

                RegionData deadZoneRegion = FindDeadZone(trace, deadZoneStartIdx, regionStopIdx, slopePoints, minDZSlope);
                // The good part ends one point before the dead zone, and the next region starts
                // just after the dead zone's last index.
                finalEtIndex = deadZoneRegion != null ? (deadZoneRegion.FirstIndex - 1) : regionStopIdx; // do not go past the dead zone
                RegionData goodRegion = new RegionData(regionStartIdx, finalEtIndex);
                int nextRegionStartIdx = deadZoneRegion != null ? deadZoneRegion.LastIndex : goodRegion.LastIndex; // dead zone ending point

                // Regions whose next start is at or before marker 1 contribute nothing.
                if(traceIdxMarker1 < nextRegionStartIdx) // early exit if marker1 is in next region
                {
                    if(deadZoneRegion != null && deadZoneRegion.HitTest(traceIdxMarker1) && deadZoneRegion.HitTest(traceIdxMarker2))
                    {
                        break; // markers are both in the dead zone
                    }
                    LineParams params1 = null;
                    // Clips the fit to the overlap of region and markers: both markers inside, one
                    // inside, or the whole region otherwise.
                    if (goodRegion.HitTest(traceIdxMarker1))
                    {
                        if (goodRegion.HitTest(traceIdxMarker2))
                        {
                            params1 = CalculateSlope(goodRegion, traceIdxMarker1, traceIdxMarker2, trace);
                        }
                        else
                        {
                            params1 = CalculateSlope(goodRegion, traceIdxMarker1, goodRegion.LastIndex, trace);
                        }
                    }
                    else if (goodRegion.HitTest(traceIdxMarker2))
                    {
                        params1 = CalculateSlope(goodRegion, goodRegion.FirstIndex, traceIdxMarker2, trace);
                    }
                    else
                    {
                        params1 = CalculateSlope(goodRegion, goodRegion.FirstIndex, goodRegion.LastIndex, trace);
                    }

                    if (params1 != null)
                    {
                        sumX += params1.DeltaX;
                        sumY += params1.DeltaY;
                    }
                }
                if (nextRegionStartIdx >= (trace.Count - 1))
                {
                    break;
                }
                regionStartIdx = nextRegionStartIdx + 1;

                if(startEtIndex != -1)
                {
                    startEtIndex++;
                }
            }
            // Zero sums mean no region was fitted.
            if (sumX == 0 && sumY == 0)
            {
                return double.NaN;
            }
            double dbPerMeter = sumY / sumX;
            // change dbPerMeter into dbPerX
            if (!InMeters)
            {
                dbPerMeter *= MeasUnitConverter.M2F;
            }
            dbPerMeter *= 1000.0;
            // Negated so that a trace falling with distance gives a positive value.
            return -dbPerMeter;
        }

        #endregion Attenuation Coefficient

        // matches Laser
        private double DeadZoneMinSlope
        {
            // Half-width of the slope band FindDeadZone treats as flat; it is chosen by InMeters.
            get { return InMeters ? 0.04f : 0.014f; }
        }

        // copied from Laser
        private int IncrementalSlopePointCount(SeriesMeasurement smOtdr)
        {
            // With no trace, 1 is returned without going through the 2..100 clamp.
            if (smOtdr == null)
            {
                return 1;
            }
            double deltaX = smOtdr.DeltaXPerPoint;

            // Points per step: the number of points spanning 5 m (16 ft), rounded, then divided by
            // 7 and clamped to 2..100. For example, 0.25 m per point gives 20, and 20 / 7 = 2 in
            // integer division; 0.05 m gives 100 / 7 = 14.
            int slopePoints = ((int)(((InMeters ? 5 : 16) / deltaX) + 0.5) / 7);
            if (slopePoints > 100)
            {
                slopePoints = 100;
            }
            else if (slopePoints < 2)
            {
                slopePoints = 2;
            }
            return slopePoints;
        }

        /// <summary>
        /// Slope over i1..i2: a two-point difference for 2–4 points, a best-fit line for 5 or more.
        /// Fewer than 2 points, no trace, NaN Y or equal X give NaN.
        /// </summary>
        private double IncrementalSlope(SeriesMeasurement smOtdr, int i1, int i2)
        {
            int pointCount = i2 - i1 + 1;
            if (pointCount < 2 || smOtdr == null)
            {
                return double.NaN;
            }
            if (pointCount < 5)
            {
                double x1 = smOtdr.GetX(i1);
                double x2 = smOtdr.GetX(i2);
                double y1 = smOtdr.GetY(i1);
                double y2 = smOtdr.GetY(i2);
                 if (double.IsNaN(y1) || double.IsNaN(y2) || x1 == x2)
                {
                    return double.NaN;
                }
                return (y2 - y1) / (x2 - x1);
            }
            else
            {
                BestFitLine line = new BestFitLine();
                line.Calculate(smOtdr, i1, i2);
                return line.Slope;
            }
        }

        /// <summary>
        /// Scans from startIdx in steps of slopePoints, comparing each step's slope to ±minDZSlope.
        /// NotFound moves to LeadEdge on a rise or TrailEdge on a fall. LeadEdge moves to Peak when
        /// flat. Peak moves to TrailEdge on a fall, or on a rise either restarts the lead edge
        /// (near the peak) or ends (farther away). TrailEdge ends once the fall stops. Returns
        /// startIdx up to the end index, or null if no edge was seen.
        /// </summary>
        private RegionData FindDeadZone(SeriesMeasurement trace, int startIdx, int stopIdx, int slopePoints, double minDZSlope)
        {
            if (startIdx == -1)
            {
                return null;
            }
            int peakIdx = -1;
            if (stopIdx == -1)
            {
                stopIdx = trace.Count - 1;
            }
            double normalY = double.NaN;
            double peakX = double.NaN;
            double maxEventAmp = 0;
            double DZKm = 0.0;
            DeadZoneSection section = DeadZoneSection.NotFound;

            int i = startIdx;
            for (; (i + slopePoints - 1) <= stopIdx && section != DeadZoneSection.End; i += slopePoints)
            {
                int i2 = i + slopePoints - 1;
                double slope = IncrementalSlope(trace, i, i2);
                switch (section)
                {
                    case DeadZoneSection.NotFound:
                        if (slope > minDZSlope)
                        {
                            section = DeadZoneSection.LeadEdge;
                        }
                        else if (slope < -minDZSlope)
                        {
                            section = DeadZoneSection.TrailEdge;
                        }
                        else
                        {
                            // While the trace is flat, the start moves past each flat step, so the
                            // zone begins at the first steep step. normalY is the baseline for the
                            // amplitude tracking.
                            startIdx = i2 + 1;
                        }
                        normalY = trace.GetY(startIdx);
                        break;
                    case DeadZoneSection.LeadEdge:
                        if (slope < minDZSlope && slope > -minDZSlope)
                        {
                            section = DeadZoneSection.Peak;
                            peakIdx = i;
                            peakX = trace.GetX(i);
                        }
                        else if (slope <= -minDZSlope)
                        {
                            section = DeadZoneSection.TrailEdge;
                        }
                        double currY = trace.GetY(i);
                        if ((currY - normalY) > maxEventAmp)
                        {
                            maxEventAmp = (currY - normalY);
                        }
                        break;
                    case DeadZoneSection.Peak:
                        DZKm = trace.GetX(i) - peakX;
                        if (slope <= -minDZSlope)
                        {
                            section = DeadZoneSection.TrailEdge;
                        }
                        else if (slope > minDZSlope)
                        {
                            // A rise within 2 m (6 ft) of the peak counts as the same event and
                            // restarts the lead edge there. A farther rise ends the zone at the
                            // step beginning at the peak.
                            double kmStepBack = InMeters ? 2 : 6;
                            if (DZKm <= kmStepBack) // if distance from peak <= kmStepBack then start over
                            {
                                section = DeadZoneSection.LeadEdge;
                                startIdx = i;
                                peakX = trace.GetX(i);
                                DZKm = 0;
                            }
                            else
                            {
                                section = DeadZoneSection.End;
                                i = peakIdx;
                                maxEventAmp = 0;
                                DZKm = 0;
                            }
                        }
                        break;
                    case DeadZoneSection.TrailEdge:
                        if (slope > -minDZSlope)
                        {
                            section = DeadZoneSection.End;
                            double currentY = trace.GetY(i);
                        }
                        break;
                }
            }

            if (section != DeadZoneSection.NotFound)
            {
                // After an End step the loop has already advanced i, so i − 1 is that step's last
                // index. For example, with a step of 40..43, i becomes 44 and the zone ends at 43.
                int dzEndIdx = (section == DeadZoneSection.End) ? (i - 1) : ((section == DeadZoneSection.TrailEdge) ? stopIdx : (peakIdx - 1));
                return new RegionData(startIdx, dzEndIdx); // region in the waterfall of "held over" Y data that lies in the dead zone.
            }
            return null;
        }

        /// <summary>
        /// Estimates Y at index i. It uses the window i−12..i+12, shifted to 0..23 or to the last
        /// 24 points at the trace ends, or the whole trace when it has 24 points or fewer. When the
        /// window spans more than 5 steps it evaluates a best-fit line at i's X, otherwise it
        /// plain-averages the window. For example, Count 100 and i 5 give window 0..23.
        /// </summary>
        private double CalculateAverageY(int i, SeriesMeasurement trace)
        {
            if(trace != null && i >= 0 && i < trace.Count)
            {
                int j = i - 12; // (laser) not really 13, just 1 more than we want if we need to fudge either side
                int k = i + 12; // (laser) not really 13, just 1 more than we want if we need to fudge either side
                if(trace.Count <= 24) // TraceView shows 15 ticks to either side of the marker
                {
                    j = 0;
                    k = trace.Count - 1;
                }
                else if (j < 0)
                {
                    j  = 0;
                    k  = 23;
                }
                else if (k >= trace.Count)
                {
                    k = trace.Count - 1;
                    j = trace.Count - 24;
                }
                if (k - j > 5)
                {
                    BestFitLine line = new BestFitLine();
                    line.Calculate(trace, j, k);
                    return line.GetY(trace.GetX(i));
                }
                else
                {
                    double sum = 0;
                    i = j;
                    for (; i <= k; i++)
                    {
                        sum += trace.GetY(i);
                    }
                    return sum / (k - j + 1);
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// Widens a span shorter than 48 points by half the shortfall on each side, staying inside
        /// goodRegion. It then fits a line if more than 7 steps remain, uses a two-point slope if
        /// at least one step remains, and otherwise returns null. For example, 10..19 in region
        /// 0..100: shortfall 38, 19 each side gives -9..38, clamped to 0..38.
        /// </summary>
        private LineParams CalculateSlope(RegionData goodRegion, int index1, int index2, SeriesMeasurement trace)
        {
            int hundredCount = index2 - index1 + 1;
            if (hundredCount < 48)
            {
                int hundredFudge = 48 - hundredCount;
                index1 = (index1 - (hundredFudge / 2) > goodRegion.FirstIndex) ? index1 - (hundredFudge / 2) : goodRegion.FirstIndex;
                index2 = (index2 + (hundredFudge / 2) < goodRegion.LastIndex ) ? index2 + (hundredFudge / 2) : goodRegion.LastIndex;
            }

            if (index2 - index1 > 7)
            {
                BestFitLine line = new BestFitLine();
                line.Calculate(trace, index1, index2);
                return line.LineParameters;
            }
            else if (index2 - index1 > 0)
            {
                double x1 = trace.GetX(index1);
                double y1 = trace.GetY(index1);
                double x2 = trace.GetX(index2);
                double y2 = trace.GetY(index2);
                double slope = (x1 == x2) ? double.NaN : (y2 - y1) / (x2 - x1);
                return new LineParams(slope, x1, x2);
            }
            return null;
        }

    } // end class OtdrTraceSegmentAnalyzer

    /// <summary>
    /// Inclusive index range into a trace; the parameterless constructor marks both ends -1.
    /// </summary>
    public class RegionData
    {
        public int FirstIndex;
        public int LastIndex;

        public RegionData()
        {
            FirstIndex = LastIndex = -1;
        }

        public RegionData(int firstIndex, int lastIndex)
        {
            FirstIndex = firstIndex;
            LastIndex = lastIndex;
        }

        public bool HitTest(int i)
        {
            return (i >= FirstIndex && i <= LastIndex);
        }
    }
}
