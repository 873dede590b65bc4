using System;
using System.Collections;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    /// <summary>Result trace from some network tests</summary>
    public class PlotData : IEnumerable
    {
        //********************************
        //      class variables
        //********************************
        /// <summary>Type of network test</summary>
        protected TestID m_testType;

        /// <summary>List of the series that makes up the trace</summary>
        protected List<SeriesMeasurement> m_series;

        //********************************
        //      properties
        //********************************
        /// <summary>Type of network test.</summary>
        public TestID TestType { get => m_testType; set => m_testType = value; }

        /// <summary>X axis measurement units.</summary>
        public MeasUnits XUnits
        {
            get
            {
                // Axis units are taken from the first series only; the other series are assumed to
                // share them.
                if (m_series.Count > 0 && m_series[0] != null)
                {
                    return m_series[0].XAxisUnits;
                }

                return MeasUnits.NotSet;
            }
        }

        /// <summary>Y axis measurement units.</summary>
        public MeasUnits YUnits
        {
            get
            {
                if (m_series.Count > 0 && m_series[0] != null)
                {
                    return m_series[0].YAxisUnits;
                }

                return MeasUnits.NotSet;
            }
        }

        //********************************
        //      public methods
        //********************************
        /// <summary>Create an empty PlotData object</summary>
        public PlotData()
        {
            m_testType = TestID.NotSet;
            m_series = new List<SeriesMeasurement>(2);
        }

        /// <summary>Create an empty PlotData object and set the Test Type this plot is associated with</summary>
        /// <param name="testType">Network test this plot is associated with</param>
        public PlotData(TestID testType)
        {
            m_testType = testType;
            m_series = new List<SeriesMeasurement>(2);
        }

        /// <summary>Create an empty PlotData object and preallocate storage for the series list to the specified size</summary>
        /// <param name="testType">Network test this plot is associated with</param>
        /// <param name="capacity">Number of series expected in this plot.</param>
        public PlotData(TestID testType, int capacity)
        {
            m_testType = testType;

            // Negative capacities fall back to the default List size instead of throwing.
            if (capacity >= 0)
            {
                m_series = new List<SeriesMeasurement>(capacity);
            }
            else { m_series = new List<SeriesMeasurement>(); }
        }

        /// <summary>Copy constructor.</summary>
        public PlotData(PlotData copy)
        {
            m_series = new List<SeriesMeasurement>(2);
            if (copy != null)
            {
                // The list is copied, so adding a series to either object does not change the other.
                // The series objects in it are shared. A null copy leaves an empty list.
                m_series = new List<SeriesMeasurement>(copy.m_series);
                m_testType = copy.m_testType;
            }
        }

        /// <summary>Adds a measurement series to this plot.</summary>
        /// <param name="series">The measurement series being added.</param>
        public virtual void AddSeries(SeriesMeasurement series)
        {
            m_series.Add(series);
        }

        /// <summary>The number of series in this plot.</summary>
        public int Count { get => m_series.Count; }

        /// <summary>Returns a series measurement by index.</summary>
        /// <param name="index">The index of the measurement series to return.</param>
        /// <returns>The measurement series at the specified index, if found, or null if the index is out of range.</returns>
        public SeriesMeasurement this[int index]
        {
            get
            {
                // Out of range indices return null rather than throwing.
                if (index >= 0 && index < m_series.Count)
                {
                    return m_series[index];
                }

                return null;
            }
        }

        /// <summary>Retrieve a series measurement, if it exists, by a collection of matching paramaters (i.e. search query).</summary>
        /// <param name="key">Search query that defines the series to look for.</param>
        /// <returns>The measurement series if it exists, otherwise null.</returns>
        public SeriesMeasurement this[ParamCollection key]
        {
            get { return FindSeries(key); }
        }

        /// <inheritdoc cref="IEnumerable.GetEnumerator" />
        public IEnumerator GetEnumerator()
        {
            foreach (SeriesMeasurement series in m_series)
            {
                // Null series are skipped when enumerating, but Count and the indexer still
                // include them.
                if (series != null) { yield return series; }
            }
        }

        /// <summary>Returns the measurement series that matches the specific search query (e.g. collection of paramaters)</summary>
        /// <param name="key">The search query to look for.</param>
        /// <returns>The series that matches, if found, otherwise <c>null</c>.</returns>
        protected SeriesMeasurement FindSeries(ParamCollection key)
        {
            foreach (SeriesMeasurement series in m_series)
            {
                // Returns the first series whose params match. Null series in the list would throw
                // here, and an empty or null key never matches.
                if (series.Params.Matches(key)) { return series; }
            }

            return null;
        }

        /// <summary>Returns the minimum X axis value of all series in this trace.</summary>
        /// <returns>The minimum X axis value between all of the series in this trace.</returns>
        public virtual double GetMinX()
        {
            // Nullable so the first series seeds the minimum; with no series the result is 0, not
            // infinity.
            double? min = null;
            foreach (SeriesMeasurement series in m_series)
            {
                if (min == null) { min = series.MinimumX; }
                else if (series.MinimumX < min) { min = series.MinimumX; }
            }

            // The same seeding pattern holds in all four extent methods: an empty plot gives 0.
            return min.GetValueOrDefault();
        }

        /// <summary>Returns the maximum X axis value of all series in this trace.</summary>
        /// <returns>The maximum X axis value between all of the series in this trace.</returns>
        public virtual double GetMaxX()
        {
            double? max = null;
            foreach (SeriesMeasurement series in m_series)
            {
                if (max == null) { max = series.MaximumX; }
                else if (series.MaximumX > max) { max = series.MaximumX; }
            }

            return max.GetValueOrDefault();
        }

        /// <summary>Returns the minimum Y axis value of all series in this trace.</summary>
        /// <returns>The minimum Y axis value between all of the series in this trace.</returns>
        public virtual double GetMinY()
        {
            double? min = null;
            foreach (SeriesMeasurement series in m_series)
            {
                if (min == null) { min = series.MinimumY; }
                else if (series.MinimumY < min) { min = series.MinimumY; }
            }

            return min.GetValueOrDefault();
        }

        /// <summary>Returns the maximum Y axis value of all series in this trace.</summary>
        /// <returns>The maximum Y axis value between all of the series in this trace.</returns>
        public virtual double GetMaxY()
        {
            double? max = null;
            foreach (SeriesMeasurement series in m_series)
            {
                if (max == null) { max = series.MaximumY; }
                else if (series.MaximumY > max) { max = series.MaximumY; }
            }

            return max.GetValueOrDefault();
        }


    }   // end of class PlotData
}   // end of namespace TesterInterfaceBase
