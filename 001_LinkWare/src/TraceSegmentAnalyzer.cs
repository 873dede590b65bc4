using System;

namespace LinkWare {
    /// <summary>
    /// Measures the trace between two markers: length, loss between fitted levels, and attenuation
    /// per kilometre or kilo-foot from slopes outside dead zones.
    /// </summary>
    public class TraceSegmentAnalyzer {
        double m_loss;
        double m_attnCoeff;
        double m_length;

        public TraceSegmentAnalyzer() {}

        public void Analyze(TesterInterfaceBase.SeriesMeasurement trace, 
                            TesterInterfaceBase.OtdrEventTable et,
                            double firstMarkerX,
                            double secondMarkerX) {
            // Results are reset first so a rejected marker leaves NaN rather than an earlier
            // result.
            m_length = double.NaN;
            m_loss = double.NaN;
            m_attnCoeff = double.NaN;

            // Both markers must lie within the trace's X range. A null trace or NaN marker is
            // rejected.
            if (!IsOnTrace(firstMarkerX, trace) || !IsOnTrace(secondMarkerX, trace)) return;

            // Markers may arrive in either order; the smaller X is the start.
            double startX = firstMarkerX <= secondMarkerX ? firstMarkerX : secondMarkerX;
            double stopX = firstMarkerX <= secondMarkerX ? secondMarkerX : firstMarkerX;

            m_length = TesterInterfaceBase.MeasParam.ConvertPrecision(stopX - startX, 2);

            int idx1 = trace.GetIndexFromX(firstMarkerX <= secondMarkerX ? firstMarkerX : secondMarkerX);
            int idx2 = trace.GetIndexFromX(firstMarkerX <= secondMarkerX ? secondMarkerX : firstMarkerX);

            // The start level minus the stop level, so a falling trace gives positive loss.
            m_loss = CalculateLoss(idx1, idx2, trace); 
            m_attnCoeff = CalculateAttenuationCoefficent(idx1, idx2, et, trace);
        }

        public double Length {
            get { return m_length; }
        }
        public double Loss {
            get { return m_loss; }
        }
        public double AttenuationCoefficient {
            get { return m_attnCoeff; }
        }

        bool IsOnTrace(double x, TesterInterfaceBase.SeriesMeasurement trace) {
            if (trace != null && !double.IsNaN(x)) {
                double minX = trace.GetX(0);
                double maxX = trace.GetX(trace.Count - 1);
                if (x >= minX && x <= maxX) {
                    return true;
                }
            }
            return false;
        }

        double CalculateLoss(int traceIndex1, int traceIndex2, TesterInterfaceBase.SeriesMeasurement trace)
        {
            double y1 = CalculateAverageY(traceIndex1, trace);
            double y2 = CalculateAverageY(traceIndex2, trace);
            return y1 - y2;
        }

        /// <summary>
        /// Sums fitted line deltas over the good regions between consecutive events, leaving out
        /// the dead zones that follow each event.
        /// </summary>
        public double CalculateAttenuationCoefficent(int  traceIdxMarker1, int traceIdxMarker2, TesterInterfaceBase.OtdrEventTable et, TesterInterfaceBase.SeriesMeasurement trace) {
            double slopeLimit = DeadZoneMinSlope;
            int slopesPoints = IncrementalSlopePointCount(trace);
         
            double rise = 0d,
                run = 0d;

            int idx1 = 0;
            int idx2 = 0;
            int idx = idx1;
            int size = trace.Count - 1;

            // With fewer than two events, i stays -1 and spans run from idx1 to the trace end.
            int i = et != null && et.Count > 1 ? 0 : -1;
            // The loop stops after passing the second marker, when events run out, or after 1000
            // passes.
            for (int iter = 0; traceIdxMarker2 >= idx1 && (et == null || et.Count <= 1 || i < et.Count) && iter < 1000; iter++) {
                idx = (i != -1) ? trace.GetIndexFromX(UnitMgr.LengthValue((double)et[i].Location)) : idx1;
                // Each span runs from event i to event i+1, or to the trace end for the last
                // event.
                size = (i != -1 && i < (et.Count - 1)) ? trace.GetIndexFromX(UnitMgr.LengthValue((double)et[i + 1].Location)) : trace.Count - 1;
                RegionData deadRegion = FindDeadZone(trace, idx, size, slopesPoints, slopeLimit);
                // The good region runs from idx1 up to just before the dead zone, or to the span
                // end when there is no dead zone.
                idx2 = (deadRegion != null) ? (deadRegion.FirstIndex - 1) : size;
                RegionData goodRegion = new RegionData(idx1, idx2);
                int lastIndexInZone = ((deadRegion != null) ? deadRegion.LastIndex : goodRegion.LastIndex);
                // Regions wholly before the first marker add nothing.
                if (traceIdxMarker1 >= lastIndexInZone) {
                } else if (deadRegion != null && deadRegion.HitTest(traceIdxMarker1) && deadRegion.HitTest(traceIdxMarker2)) {
                    break;
                } else {
                    TesterInterfaceBase.LineParams lpSpans = null;

                    // The fit is clipped to whichever markers fall inside the good region.
                    if (goodRegion.HitTest(traceIdxMarker1)) {
                        if (goodRegion.HitTest(traceIdxMarker2)) {
                            lpSpans = CalculateSlope(goodRegion, traceIdxMarker1, traceIdxMarker2, trace);
                        } else {
                            lpSpans = CalculateSlope(goodRegion, traceIdxMarker1, goodRegion.LastIndex, trace);
                        }
                    } else if (goodRegion.HitTest(traceIdxMarker2)) {
                        lpSpans = CalculateSlope(goodRegion, goodRegion.FirstIndex, traceIdxMarker2, trace);
                    } else {
                        lpSpans = CalculateSlope(goodRegion, goodRegion.FirstIndex, goodRegion.LastIndex, trace);
                    }

                    if (lpSpans != null) {
                        rise += lpSpans.DeltaX;
                        run += lpSpans.DeltaY;
                    }
                }
                if (lastIndexInZone >= (trace.Count - 1)) {
                    break; //we're done
                } else {
                    idx1 = lastIndexInZone + 1;
                    if (i != -1) {
                        i++;
                    }
                }
            }
            if (rise == 0 && run == 0) {
                return double.NaN;
            }
            // Example: summed DeltaY -0.35 over DeltaX 1000 m gives -0.00035 per metre. Multiplied
            // by 1000 this is -0.35, returned as 0.35 per km.
            double c1 = run / rise;

            //at this point the value is UNITS/METER
            if (UnitMgr.LengthOptionIsFeet()) {
                c1 *= TesterInterfaceBase.MeasUnitConverter.M2F;
            }
            c1 *= 1000;
            return -c1;
        }

        // dead zone is the zone where steep slope because of zone affected by close reflective event
        double DeadZoneMinSlope {
            get { 
                // A window slope beyond plus or minus this value marks a dead-zone edge.
                return UnitMgr.LengthOptionIsMeters() ? 0.04f : 0.014f;
            }
        }

        int IncrementalSlopePointCount(TesterInterfaceBase.SeriesMeasurement smOtdr) {
            if (smOtdr == null) return 1;
            double dist = smOtdr.DeltaXPerPoint;
            // Example, metres at 0.5 m per point: (int)(10 + 0.5) = 10, 10 / 7 = 1, clamped to 2.
            // The result stays within 2 to 100.
            int limit = (int)(((UnitMgr.LengthOptionIsMeters()) ? 5 : 16) / dist + 0.5) / 7;
            if (limit > 100)
            {
                limit = 100;
            }
            else if (limit < 2)
            {
                limit = 2;
            }
            return limit;
        }

        double IncrementalSlope(TesterInterfaceBase.SeriesMeasurement smOtdr, int i1, int i2)
        {
            int size = i2 - i1 + 1;
            // Fewer than two points or a null trace gives NaN.
            if (size < 2 || smOtdr == null)
            {
                return double.NaN;
            }
            // Under five points, a two-point slope replaces the fit. This is NaN if either Y is
            // NaN or the two X values coincide.
            if (size < 5) {
                double x1 = smOtdr.GetX(i1);
                double x2 = smOtdr.GetX(i2);
                double y1 = smOtdr.GetY(i1);
                double y2 = smOtdr.GetY(i2);
                if(double.IsNaN(y1) || double.IsNaN(y2) || x1 == x2) {
                    return double.NaN;
                }
                return (y2 - y1) / (x2 - x1);
            }
            TesterInterfaceBase.BestFitLine lre = new TesterInterfaceBase.BestFitLine();
            lre.Calculate(smOtdr, i1, i2);
            return lre.Slope;
        }


        /// <summary>
        /// Scans windows of slopePoints: NotFound, then LeadEdge on a steep rise or TrailEdge on a
        /// steep fall, then Peak, then End. Returns null if startIdx is -1 or nothing steep is
        /// found.
        /// </summary>
        RegionData FindDeadZone(TesterInterfaceBase.SeriesMeasurement trace, int startIdx, int stopIdx, int slopePoints, double minDZSlope)
        {
            if (startIdx == -1) return null;

            int peakIdx = -1;
            if (stopIdx == -1) {
                stopIdx = trace.Count - 1;
            }
            double y_baseline = double.NaN;
            double x_peak0 = double.NaN;
            double peakMaxHeight = 0.0;
            double peakWidth = 0.0;
            DeadZoneSection section = DeadZoneSection.NotFound;
            int index = startIdx;
            while ((index + slopePoints - 1 <= stopIdx) && (section != DeadZoneSection.End))
            {
                int last = index + slopePoints - 1;
                double currentSlope = IncrementalSlope(trace, index, last);
                switch (section)
                {
                    case DeadZoneSection.NotFound:
                        if (currentSlope > minDZSlope)
                        {
                            section = DeadZoneSection.LeadEdge;
                        }
                        else
                        {
                            if (currentSlope < -minDZSlope)
                            {
                                section = DeadZoneSection.TrailEdge;
                            }
                            else
                            {
                                // While the trace is flat, the start moves past each window, so
                                // the zone begins at the first steep window.
                                startIdx = (last + 1);
                            }
                        }
                        y_baseline = trace.GetY(startIdx);
                        break;
                    case DeadZoneSection.LeadEdge:
                        if ((currentSlope < minDZSlope) && (currentSlope > -minDZSlope))
                        {
                            section = DeadZoneSection.Peak;
                            peakIdx = index;
                            x_peak0 = trace.GetX(index);
                        }
                        else if (currentSlope <= -minDZSlope)
                        {
                            section = DeadZoneSection.TrailEdge;
                        }
                        double yval = trace.GetY(index);
                        if ((yval - y_baseline) > peakMaxHeight)
                        {
                            peakMaxHeight = yval - y_baseline;
                        }
                        break;
                    case DeadZoneSection.Peak:
                        peakWidth = trace.GetX(index) - x_peak0;
                        if (currentSlope <= -minDZSlope)
                        {
                            section = DeadZoneSection.TrailEdge;
                        }
                        else if (currentSlope > minDZSlope)
                        {
                            // A new rise after a narrow peak (2 m or 6 ft at most) restarts the
                            // leading edge. After a wider peak the zone ends with the window at
                            // the peak start.
                            double max = UnitMgr.LengthOptionIsMeters() ? 2 : 6;
                            if (peakWidth <= max)
                            {
                                section = DeadZoneSection.LeadEdge;
                                startIdx = index;
                                x_peak0 = trace.GetX(index);
                                peakWidth = 0.0;
                            }
                            else
                            {
                                section = DeadZoneSection.End;
                                index = peakIdx;
                                peakMaxHeight = 0.0;
                                peakWidth = 0.0;
                            }
                        }
                        break;
                    case DeadZoneSection.TrailEdge:
                        if (currentSlope > -minDZSlope)
                        {
                            section = DeadZoneSection.End;
                            trace.GetY(index);
                        }
                        break;
                }
                index += slopePoints;
            }

            // The zone end is the last scanned window for End, stopIdx while still falling, and
            // otherwise one before the peak start.
            if (section != DeadZoneSection.NotFound) {
                int endIdx;
                if (section == DeadZoneSection.End) {
                    endIdx = index - 1;
                } else {
                    if (section == DeadZoneSection.TrailEdge) {
                        endIdx = stopIdx;
                    } else {
                        endIdx = peakIdx - 1;
                    }
                }
                return new RegionData(startIdx, endIdx);
            } else {
                return null;
            }
        }

        /// <summary>
        /// The level at i comes from a best-fit line over i-12 to i+12. Near the ends the window
        /// shifts to 24 points; a trace of 24 points or fewer uses all of it. Windows of six points
        /// or fewer use a plain mean.
        /// </summary>
        double CalculateAverageY(int i, TesterInterfaceBase.SeriesMeasurement trace)
        {
            if (trace != null && i >= 0 && i < trace.Count)
            {
                int startIdx = i - 12;
                int stopIdx = i + 12;
                if (trace.Count <= 24) {
                    startIdx = 0;
                    stopIdx = trace.Count - 1;
                } else if (startIdx < 0) {
                    startIdx = 0;
                    stopIdx = 23;
                } else if (stopIdx >= trace.Count) {
                    stopIdx = trace.Count - 1;
                    startIdx = stopIdx - 23;
                }

                if (stopIdx - startIdx > 5) {
                    TesterInterfaceBase.BestFitLine lre = new TesterInterfaceBase.BestFitLine();
                    lre.Calculate(trace, startIdx, stopIdx);
                    return lre.GetY(trace.GetX(i));
                } else {
                    double sum = 0.0;

                    for(i = startIdx; i <= stopIdx; i++)  {
                        sum += trace.GetY(i);
                    }

                    return sum / (stopIdx - startIdx + 1);
                }
            }
            return double.NaN;
        }

        TesterInterfaceBase.LineParams CalculateSlope(RegionData goodRegion, int index1, int index2, 
                                                    TesterInterfaceBase.SeriesMeasurement trace) {
            int size = index2 - index1 + 1;
            if (size < 48)
            {
                int add = 48 - size;
                index1 = (index2 - add / 2 < goodRegion.FirstIndex) ? (index1 - add / 2) : goodRegion.FirstIndex;
                index2 = (index2 + add / 2 < goodRegion.LastIndex) ? (index2 + add / 2) : goodRegion.LastIndex;
            }
            // Nine or more points get a best-fit line and two to eight a two-point slope. A single
            // point returns null and adds nothing.
            if (index2 - index1 > 7)
            {
                TesterInterfaceBase.BestFitLine lre = new TesterInterfaceBase.BestFitLine();
                lre.Calculate(trace, index1, index2);
                return lre.LineParameters;
            } else if (index2 - index1 > 0) {
                double x0 = trace.GetX(index1);
                double y0 = trace.GetY(index1);
                double x1 = trace.GetX(index2);
                double y1 = trace.GetY(index2);
                
                double slope = (x0 != x1) ? (y1 - y0) / (x1 - x0) : double.NaN;

                return new TesterInterfaceBase.LineParams(slope, x0, x1);
            }
            return null;
        }
    }
}
