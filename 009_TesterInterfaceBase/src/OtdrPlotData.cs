using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Class to store plot and span information for OTDR tests. plot and span information is
    /// stored as a TestChart (including the chart series).
    /// </summary>
    public class OtdrPlotData : PlotData
    {
        /// <summary>
        /// Series positions follow this sorted wavelength list, one series per wavelength.
        /// </summary>
        private SortedWavelengthList m_wavelengths;
        private List<SeriesMeasurement> m_seriesBellcore; // Bellcore data is stored only as series (with span info links)

        public OtdrPlotData()
            : this(TestIDFiber.NotSet)
        {
        }

        public OtdrPlotData(TestIDFiber testType)
            : base((TestID)testType, 2) // 2 is typically the initial number of series stored.
        {
            m_wavelengths = new SortedWavelengthList();
        }

        /// <summary>
        /// The series list of plotData is copied (its series are shared); the given wavelength
        /// list is shared, not copied.
        /// </summary>
        public OtdrPlotData(PlotData plotData, SortedWavelengthList wlList)
            : base(plotData)
        {
            m_wavelengths = wlList;
        }

        /// <summary>
        /// Gets the index of the input wavelength if it is contained in the list of wavelengths.
        /// </summary>
        /// <param name="wavelength">float wavelength value in nm</param>
        /// <returns>integer index of the wavelength or -1 if not found.</returns>
        public int GetWavelengthIndex(float wavelength)
        {
            return m_wavelengths.GetWavelengthIndex(wavelength);
        }

        /// <summary>
        /// Gets the wavelength at the wavelength index
        /// </summary>
        /// <param name="wlIdx">integer wavelength index</param>
        /// <returns>float wavelength or throws an exception if the index is outside the valid range</returns>
        public float GetWavelength(int wlIdx)
        {
            return m_wavelengths.GetWavelength(wlIdx);
        }

        /// <summary>
        /// Add a chart series for a wavelength.  If this wavelength already has a series,
        /// then the new series will replace the existing series.  If the wavelength (or series) 
        /// was not already in this plot data then the series is added at the position of its
        /// wavelength in the sorted list of wavelengths.
        /// </summary>
        /// <param name="series">SeriesMeasurement series to add to this plot data.</param>
        public override void AddSeries(SeriesMeasurement series)
        {
            // A zero wavelength is rejected, which also keeps the sorted list free of zero
            // entries.
            if(series == null || series.Wavelength == 0) { // OTDR wavelength are never zero.
                return;
            }
            int wlIdx = m_wavelengths.GetWavelengthIndex(series.Wavelength);
            if(wlIdx != -1) {
                m_series[wlIdx] = series; // Replace an existing series
            } else {
                wlIdx = m_wavelengths.AddWavelength(series.Wavelength);
                // Only an index equal to or below the count is stored. A larger index registers
                // the wavelength but drops the series.
                if(wlIdx == m_series.Count) {
                    m_series.Add(series);
                } else if(wlIdx < m_series.Count) {
                    m_series.Insert(wlIdx, series);
                }
            }
        }

        /// <summary>
        /// Add Bellcore series to this OTDR plot data.  This is used by the Loss tester iOLM and iOLM2 OTDR
        /// tests only and bellcore series are not added to the plot but rather to this other plot data obj.
        /// </summary>
        /// <param name="series"></param>
        public void AddSeriesBellcore(SeriesMeasurement series)
        {
            if(series == null || series.Wavelength == 0) {
                return;
            }
            if(m_seriesBellcore == null)
                m_seriesBellcore = new List<SeriesMeasurement>();
            // No de-duplication. A second series for the same wavelength is added, but lookup
            // returns only the first.
            m_seriesBellcore.Add(series);
        }

        public SeriesMeasurement GetSeriesBellcore(float wavelength)
        {
            int len = m_seriesBellcore != null ? m_seriesBellcore.Count : 0;
            int iWavelength = (int)wavelength;
            for(int i = 0; i < len; ++i) {
                // Wavelengths are compared as whole nanometres, so 1310.4 matches 1310.
                if((int)m_seriesBellcore[i].Wavelength == iWavelength)
                    return m_seriesBellcore[i];
            }
            return null;
        }

        /// <summary>
        /// Find the minimum x-value for all the series in this plot data.  This is not 
        /// necessarily this could be from different series.
        /// </summary>
        /// <returns>double. NaN if no series or no valid x-values.</returns>
        public double Xmin
        {
            get
            {
                double min = double.NaN;
                foreach(SeriesMeasurement c in m_series) {
                    // The first series seeds the minimum. Null entries are not skipped here.
                    if(double.IsNaN(min) || c.MinimumX < min) {
                        min = c.MinimumX;
                    }
                }
                return min;
            }
        }

        /// <summary>
        /// Find the maximum x-value for all the series in this plot data.  This is not 
        /// necessarily this could be from different series.
        /// </summary>
        /// <returns>double. NaN if no series or no valid x-values.</returns>
        public double Xmax
        {
            get
            {
                double max = double.NaN;
                foreach(SeriesMeasurement c in m_series) {
                    if(double.IsNaN(max) || c.MaximumX > max) {
                        max = c.MaximumX;
                    }
                }
                return max;
            }
        }

        /// <summary>
        /// Launch fiber and span flags are read from the first series only, which assumes all
        /// series share them.
        /// </summary>
        public bool HasLaunchFiber { get { return m_series != null && m_series.Count > 0 ? m_series[0].HasLaunchFiber : false; } }

        /// <summary>
        /// The small threshold treats near-zero receive lengths as no tail fiber.
        /// </summary>
        public bool HasTailFiber { get { return TailLocation > 0.0001f; } }
        public double TailLocation
        {
            // Returns the first positive receive-fiber length in wavelength order, or 0 when none
            // is found.
            get {
                if(m_series != null) {
                    foreach(SeriesMeasurement s in m_series) {
                        if(s != null && s.ReceiveFiberMeters > 0)
                            return s.ReceiveFiberMeters;
                    }
                }
                return 0;
            }
        }

        public bool IsSpan { get { return m_series != null && m_series.Count > 0 ? m_series[0].HasOtdrSpan : false; } }

        /// <summary>
        /// Set the span start and stop values for all series that are part of this span.
        /// This is generally only used for the Controller.
        /// </summary>
        /// <param name="xStart"></param>
        /// <param name="xEnd"></param>
        public void SetSpanValues(double xStart, double xEnd)
        {
            foreach(SeriesMeasurement s in m_series)
            {
                s.OtdrSpanStartX = xStart;
                s.OtdrSpanStopX = xEnd;
            }
        }

        /// <summary>
        /// NaN when the data is not a span or has no series.
        /// </summary>
        public double SpanStart { get { return IsSpan ? m_series[0].OtdrSpanStartX : double.NaN; } }
        public double SpanStop { get { return IsSpan ? m_series[0].OtdrSpanStopX : double.NaN; } }
    }
}
