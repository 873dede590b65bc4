using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Checks span start and stop against the trace extents and end-of-fiber positions of both
    /// fiber ends, in the units chosen at construction.
    /// </summary>
    public class OtdrSpanValidator
    {
        public enum Result
        {
            Good,
            ZeroLength,
            FullTrace,
            OutOfRange
        }

        // List of Wavelengths on Fiber End1.
        List<WavelengthData> m_wavelengthDataEnd1; 

        // List of Wavelengths on Fiber End2.
        List<WavelengthData> m_wavelengthDataEnd2; 

        // Units of Measurement
        MeasUnits m_units;

        // Helper Functions Is Invalid
        public Boolean Invalid( Result res ) { return res != Result.Good; }

        // Helper Functions Is Full Trace
        public Boolean IsFullTrace( Result res ) { return res == Result.FullTrace; }

        // Helper Functions Is Good
        public Boolean IsGood( Result res ) { return res == Result.Good; }

        // OTDR Span Validator Class Constructor for Full File Span Adjustment
        public OtdrSpanValidator( OtdrTest otdrTestEnd1, OtdrPlotData plotDataEnd1,
                                  OtdrTest otdrTestEnd2, OtdrPlotData plotDataEnd2,
                                  Boolean inFeet )
        {
            m_wavelengthDataEnd1 = new List<WavelengthData>();
            m_wavelengthDataEnd2 = new List<WavelengthData>();
            // Feet conversion is applied to the plot and event data in place while parsing.
            m_units = inFeet == true ? MeasUnits.Feet : MeasUnits.Meters;

            ParseOtdrTestData( otdrTestEnd1, plotDataEnd1, FiberEnd.End1 );
            ParseOtdrTestData( otdrTestEnd2, plotDataEnd2, FiberEnd.End2 );
        }

        // OTDR Span Validator Class Constructor for Limited Files
        public OtdrSpanValidator( List<OtdrWavelengthData> otdrWavelengthDataList, OtdrPlotData plotData, FiberEnd end,
                                  Boolean inFeet )
        {
            m_wavelengthDataEnd1 = new List<WavelengthData>();
            m_wavelengthDataEnd2 = new List<WavelengthData>();
            m_units = inFeet == true ? MeasUnits.Feet : MeasUnits.Meters;

            ParseOtdrTestData( otdrWavelengthDataList, plotData, end );
        }

        // Minimum Span Start by Iterating Thru All Wavelength Fiber End Data
        public Double MinimumSpanStart( FiberEnd end ) // Start is minimum for End1
        {
            // a1 holds the traces of the given end; a2 holds the opposite end, whose positions are
            // mirrored through its end-of-fiber.
            List<WavelengthData> a1 = end == FiberEnd.End1 ? m_wavelengthDataEnd1 : m_wavelengthDataEnd2;
            List<WavelengthData> a2 = end == FiberEnd.End1 ? m_wavelengthDataEnd2 : m_wavelengthDataEnd1;

            Double minStart = Double.NaN;

            foreach( WavelengthData wld in a1 )
            {
                // Keeps the largest trace start, so the span start lies within every trace of this
                // end.
                if( double.IsNaN(minStart) || ( wld.plotData != null && wld.plotData.MinimumX > minStart ) )
                    minStart = wld.plotData.MinimumX;
            }

            foreach( WavelengthData wld in a2 )
            {
                if( wld.eventTbl != null && wld.plotData != null )
                {
                    MeasParam el = wld.eventTbl.EndOfFiber;

                    if( MeasParam.Valid( el ) )
                    {
                        Double maxX = wld.plotData.MaximumX;
                        Double dif = el.Value - maxX;

                        // Mirrors the other end's last trace point into this end's positions, e.g.
                        // end-of-fiber 1000 and last point 1200 give -200.
                        if( double.IsNaN(minStart) || dif > minStart )
                            minStart = dif;
                    }
                }
            }
            return minStart; // Returns min (NaN if both End1 and End2 data are null)
        }

        // Maximum Span Stop by Iterating Thru All Wavelength Fiber End Data
        public Double MaximumSpanStop( FiberEnd end ) // Stop is maximum for End1
        {
            List<WavelengthData> a1 = end == FiberEnd.End1 ? m_wavelengthDataEnd1 : m_wavelengthDataEnd2;
            List<WavelengthData> a2 = end == FiberEnd.End1 ? m_wavelengthDataEnd2 : m_wavelengthDataEnd1;
         
            Double maxStop = Double.NaN;

            foreach( WavelengthData wld in a1 )
            {
                // Keeps the smallest trace end, so the span stop lies within every trace of this
                // end.
                if( double.IsNaN(maxStop) || ( wld.plotData != null && wld.plotData.MaximumX < maxStop ) )
                    maxStop = wld.plotData.MaximumX;
            }

            foreach( WavelengthData wld in a2 )
            {
                if( wld.eventTbl != null && wld.plotData != null )
                {
                    MeasParam el = wld.eventTbl.EndOfFiber;

                    if( MeasParam.Valid( el ) )
                    {
                        Double minX = wld.plotData.MinimumX;
                        // Mirrors the other end's first trace point into this end's positions,
                        // e.g. end-of-fiber 1000 and first point -50 give 1050.
                        Double dif = el.Value - minX;

                        if( double.IsNaN(maxStop) || dif < maxStop )
                            maxStop = dif;
                    }
                }
            }
            return maxStop; // Returns max (NaN if both End1 and End2 data are null)
        }

        // Find Minimum Fiber End by Iterating Thru All Wavelength Fiber End Data
        public Double MinimumFiberEnd()
        {
            // Worst case one of the end keeps NaN in this case is a not valid Test File
            
            Double minFibEnd = Double.NaN;
            
            foreach( WavelengthData wld in m_wavelengthDataEnd1 )
            {
                if( wld.eventTbl != null && MeasParam.Valid( wld.eventTbl.EndOfFiber ) )
                {
                    if( double.IsNaN(minFibEnd) || wld.eventTbl.EndOfFiber.Value < minFibEnd )
                        minFibEnd = wld.eventTbl.EndOfFiber.Value;
                }
            }

            foreach( WavelengthData wld in m_wavelengthDataEnd2 )
            {
                if( wld.eventTbl != null && MeasParam.Valid( wld.eventTbl.EndOfFiber ) )
                {
                    if( double.IsNaN(minFibEnd) || wld.eventTbl.EndOfFiber.Value < minFibEnd )
                        minFibEnd = wld.eventTbl.EndOfFiber.Value;
                }
            }
            return minFibEnd;
        }

        // Autocorrect Span:
        //
        // Repositions Span Start and/or Span Stop Location When Required
        // Called by Span Editing Functionality When Span is Loaded or Span Start and/or Span Stop Change
        public Boolean AutoCorrect( MeasParam start, MeasParam stop, FiberEnd end )
        {
            // Guards Flag Validate Span Start and Span Stop in Case they must be switch
            // Called In Case of Changes in OTDR Span Start or Span Stop is Greater than the other
            // Once Switch is Complete Autocorrection Continues with at Most Switched Span
            // Return True if Autocorrection Applied, False Otherwise

            Boolean autoCorrection = false;

            // Start and stop are swapped by value, so the caller's objects keep their roles.
            if( MeasParam.Valid( start ) && MeasParam.Valid( stop ) && start > stop )
            {
                Double tmp = stop.Value;
                stop.Value = start.Value;
                start.Value = tmp;
                autoCorrection = true;
            }

            Double minStart = MinimumSpanStart( end ); // Span Start Minimal Position
            Double maxStop = MaximumSpanStop( end );  // Span Stop Maximum Position
                                                      
            // Limits are applied in order: start is raised to the minimum first and then capped at
            // the maximum, so the cap wins when the limits cross.
            if( MeasParam.Valid( start ) )
            {
                if( start.Value < minStart )
                { // Repositions Span Start in Minimal Position
                    start.Value = minStart;
                    autoCorrection = true;
                }

                if( start.Value > maxStop )
                { 
                    // Repositions Span Start in Maximum Position
                    start.Value = maxStop;
                    autoCorrection = true;
                }
            }

            if( MeasParam.Valid( stop ) ) // Same as Span Start For Span Stop
            {
                if( stop.Value < minStart )
                {
                    // Repositions Span Stop in Minimal Position
                    stop.Value = minStart;
                    autoCorrection = true;
                }

                if( stop.Value > maxStop )
                {
                    // Repositions Span Stop in Maximum Position
                    stop.Value = maxStop;
                    autoCorrection = true;
                }
            }
            return autoCorrection;
        }

        // Evaluate Span for Resultant Case
        public Result Evaluate( MeasParam start, MeasParam stop, FiberEnd end )
        {
            if( MeasParam.Invalid( start ) || MeasParam.Invalid( stop ) )
                return Result.Good;

            // In case start or stop is the wrong way, they will be swapped
            if( start > stop )
            {
                MeasParam swp = stop;
                stop  = start;
                start = swp;
            }

            // Evaluate Zero Length for a Span
            if( ( stop.Value - start.Value ) < 0.01f )
                return Result.ZeroLength;

            // At end of File or Before Zero, the Span is Out of Range
            if( stop.Value <= 0.0 )
                return Result.OutOfRange;

            List<WavelengthData> a1 = end == FiberEnd.End1 ? m_wavelengthDataEnd1 : m_wavelengthDataEnd2;
            List<WavelengthData> a2 = end == FiberEnd.End1 ? m_wavelengthDataEnd2 : m_wavelengthDataEnd1;
            
            foreach( WavelengthData wld in a1 )
            {
                // Every entry has a non-null event table, because parsing only adds entries whose
                // table is set.
                MeasParam el = wld.eventTbl.EndOfFiber; 

                if( MeasParam.Valid( el ) )
                {
                    if( start >= el ) // In 1st case the Span is Out of Range
                        return Result.OutOfRange;

                    // Starting at or before zero and reaching the end-of-fiber covers the whole
                    // trace.
                    if( start.Value <= 0 && stop >= el ) // In 2nd case it's the same as a longer Span
                        return Result.FullTrace; // In other words if longer Span is full trace
                }
            }

            foreach(WavelengthData wld in a2)
            {
                MeasParam el = wld.eventTbl.EndOfFiber; 

                if( MeasParam.Valid( el ) )
                {
                    // Positions are mirrored into the other end's coordinates; sb ends up at or
                    // above el exactly when stop is at or below zero.
                    MeasParam sb = el - stop;  // SB is better named by MaxSpanVal
                    MeasParam sa = el - start; // SA is better named by MinSpanVal

                    if( sb >= el ) // In 1st case the Span is Out of Range
                        return Result.OutOfRange;

                    // Same whole-trace test as above, measured from the other end.
                    if( sb.Value <= 0 && sa >= el ) // In 2nd case it's the same as a longer Span
                        return Result.FullTrace; // In other words if longer Span is full trace
                }
            }

            return Result.Good;
        }

        /// <summary>
        /// Null inputs or an end other than End1 or End2 leave the lists empty.
        /// </summary>
        void ParseOtdrTestData( OtdrTest test, OtdrPlotData plotData, FiberEnd end )
        {
            if( ( test == null ) ||
                ( plotData == null ) ||
                ( end != FiberEnd.End1 && end != FiberEnd.End2 ) )
                return;

            List<WavelengthData> a = end == FiberEnd.End1 ? m_wavelengthDataEnd1 : m_wavelengthDataEnd2;

            foreach( SeriesMeasurement s in plotData )
            {
                OtdrWavelengthData wld = test.GetWavelengthData( s.Wavelength );

                OtdrEventTable el = wld != null ? wld.EventTable : null;

                if( el != null )
                {
                    if( m_units == MeasUnits.Feet )
                    {
                        // Converts the shared plot and event objects in place, so callers see feet
                        // afterwards.
                        MeasUnitConverter.ToFeet( s );
                        el.ToFeet();
                    }

                    a.Add( new WavelengthData( el, s ) );
                }
            }
        }

        void ParseOtdrTestData( List<OtdrWavelengthData> otdrWavelengthDataList, 
                                OtdrPlotData plotData, FiberEnd end )
        {
            if( ( otdrWavelengthDataList == null ) || ( otdrWavelengthDataList.Count == 0 ) ||
                ( plotData == null ) || ( end != FiberEnd.End1 && end != FiberEnd.End2 ) )
                return;

            List<WavelengthData> a = end == FiberEnd.End1 ? m_wavelengthDataEnd1 : m_wavelengthDataEnd2;

            foreach( OtdrWavelengthData wld in otdrWavelengthDataList )
            {
                OtdrEventTable el = wld.EventTable;
                Int32 idx = plotData.GetWavelengthIndex( wld.Wavelength );
                // The plot series is matched by wavelength index; entries with no series are
                // skipped.
                SeriesMeasurement s = plotData[idx];

                if( el != null && s != null )
                {
                    if( m_units == MeasUnits.Feet )
                    {
                        MeasUnitConverter.ToFeet( s );
                        el.ToFeet();
                    }

                    a.Add( new WavelengthData(el, s) );
                }
            }
        }

        public class WavelengthData
        {
            public OtdrEventTable       eventTbl;
            public SeriesMeasurement    plotData;

            // Constructor for Limited Span Management Calculus Only
            public WavelengthData( OtdrEventTable et )
            {
                eventTbl = et;
            }

            // Full Wavelength Constructor for Full Span Management
            public WavelengthData( OtdrEventTable et, SeriesMeasurement plot)
            {
                eventTbl = et;
                plotData = plot;
            }

            /// <summary>
            /// Prefers the event table's wavelength, then the plot's, and 0 when neither is set.
            /// </summary>
            public Int32 Wavelength
            {
                get
                {
                    if( eventTbl == null ) 
                    {
                        if( plotData == null )
                            return 0;

                        return (int)plotData.Wavelength;
                    }
                     
                    return eventTbl.Wavelength;
                }
            }
        }

    }
}
