using System;
using System.Collections.Generic;

/// <summary>
/// Holds the min/max for all of the axises on a graph.
/// And creates tics for an axis.
/// </summary>
namespace LinkWare
{
    /// <summary>
    /// Each array is indexed by axis: slot 0 holds the X axis and slot 1 holds the Y axis.
    /// </summary>
    public class ReportGraphAxises
    {
        private double[] m_min;
        private double[] m_max;
        private List<double>[] m_tics;  // List of the tic values to display on an axis.

        private String m_xTitle;            // X axis unit title, such as "nm"
        private String m_yTitle;            // Y axis unit title, such as "dB"

        public ReportGraphAxises()
        {
            m_min = new double[] { double.NaN, double.NaN };    // NaN indicates no data limits, so use the axis limits.
            m_max = new double[] { double.NaN, double.NaN };    // NaN indicates no data limits, so use the axis limits.

            m_tics = new List<double>[]{ new List<double>(), new List<double>() };
        }

        public String XTitle
        {
            get { return m_xTitle; }
            set { m_xTitle = value; }
        }

        public String YTitle
        {
            get { return m_yTitle; }
            set { m_yTitle = value; }
        }

        /// <summary>
        /// Min value of the X axis
        /// </summary>
        public double XMin
        {
            get { return m_min[0]; }
            set { m_min[0] = value; }
        }

        /// <summary>
        /// Max value of the X axis
        /// </summary>
        public double XMax
        {
            get { return m_max[0]; }
            set { m_max[0] = value; }
        }

        /// <summary>
        /// Update the axis values to accommodate the values in the parameters.
        /// Optionally can add padding to the limits
        /// </summary>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="paddingFactorMin"></param>
        /// <param name="paddingFactorMax"></param>
        public void UpdateXAxisToData(double xMin, double xMax, double paddingFactorMin = 0, double paddingFactorMax = 0)
        {
            // Padding is applied only for factors strictly between 0 and 0.2; other factors are
            // ignored. Min padding is applied first, so max padding uses the widened range. For
            // example, 0..100 with both factors at 0.1 gives xMin -10, then a range of 110, then
            // xMax 111.
            if((paddingFactorMin > 0)&&(paddingFactorMin < .20f))    // sanity check padding.factor
            {
                double padding = (xMax - xMin) * paddingFactorMin;
                xMin -= padding;
            }

            if ((paddingFactorMax > 0) && (paddingFactorMax < .20f))    // sanity check padding.factor
            {
                double padding = (xMax-xMin) * paddingFactorMax;
                xMax += padding;
            }

            // Limits only ever widen, so each call merges with earlier data. Set XMin/XMax
            // directly to shrink them.
            if (Double.IsNaN(m_min[0])
                ||
                (xMin < m_min[0]))
            {   // less than the current x min, so use this smaller one.
                m_min[0] = xMin;
            }
            if (Double.IsNaN(m_max[0])
                ||
                (xMax > m_max[0]))
            {   // bigger than the current x max, so use this one.
                m_max[0] = xMax;
            }
        }

        /// <summary>
        /// Update the axis values to accommodate the values in the parameters.
        /// </summary>
        /// <param name="yMin"></param>
        /// <param name="yMax"></param>
        public void UpdateYAxisToData(double yMin, double yMax)
        {
            // Same widen-only merge as the X axis, but with no padding option.
            if (Double.IsNaN(m_min[1])
                        ||
                        (yMin < m_min[1]))
            {   // less than the current y min, so use this smaller one.
                m_min[1] = yMin;
            }
            if (Double.IsNaN(m_max[1])
                ||
                (yMax > m_max[1]))
            {   // bigger than the current y max, so use this one.
                m_max[1] = yMax;
            }
        }

        /// <summary>
        /// Min value of the Y axis
        /// </summary>
        public double YMin
        {
            get { return m_min[1]; }
            set { m_min[1] = value; }
        }

        /// <summary>
        /// Max value of the Y axis
        /// </summary>
        public double YMax
        {
            get { return m_max[1]; }
            set { m_max[1] = value; }
        }

        /// <summary>
        /// Tics for the X Axis
        /// </summary>
        public List<double> XTics
        {
            get { return m_tics[0]; }
            set { m_tics[0] = value; }
        }

        /// <summary>
        /// Tics for the Y Axis
        /// </summary>
        public List<double> YTics
        {
            get { return m_tics[1]; }
            set { m_tics[1] = value; }
        }

        /// <summary>
        /// Create the X axis tics based upon the axis min/max.
        /// </summary>
        public void CreateXTics()
        {
            // Tics come from the limits as they stand now, so create them after all data updates.
            // A NaN or non-positive range gives an empty list.
            m_tics[0] = CreateTics(m_min[0], m_max[0]);
        }

        /// <summary>
        /// Create the Y axis tics based upon the axis min/max.
        /// </summary>
        public void CreateYTics()
        {
            m_tics[1] = CreateTics(m_min[1], m_max[1]);
        }

        /// <summary>
        /// Helper method to create tics on an axis between the axis bounds.
        /// Each axis has a list of tics.  For example, an X axis with min of 100 and max of 101
        /// would have 6 tics at {100.0, 100.2, 100.4, 100.6, 100.8, 101.0}.
        /// </summary>
        /// <param name="axisMin"></param>
        /// <param name="axisMax"></param>
        /// <returns></returns>
        private List<double> CreateTics(double axisMin, double axisMax)
        {
            List<double> axisTics = new List<double>(5);
            double axisRange = axisMax - axisMin;

            double shift = 1.0;
            // A NaN, zero or negative range skips everything and returns an empty list.
            if (axisRange > 0)
            {

                // Scales the range by powers of ten into [10, 100), and shift records the factor.
                // A range of 1 becomes 10 with shift 10, so a unit of 2 becomes 0.2, as in the
                // summary example.
                while (axisRange < 10.0)
                {
                    axisRange *= 10.0;
                    shift *= 10.0;
                }
                while (axisRange >= 100.0)
                {
                    axisRange /= 10.0;
                    shift /= 10.0;
                }
                double ticUnit = 0;
                // The unit is chosen from the scaled range so an axis gets roughly 3 to 6 tics.
                if ((axisRange >= 10.0) && (axisRange < 12.0))
                {
                    ticUnit = 2;
                }
                else if ((axisRange >= 12.0) && (axisRange < 20.0))
                {
                    ticUnit = 4;
                }
                else if ((axisRange >= 20.0) && (axisRange < 30.0))
                {
                    ticUnit = 5;
                }
                else if ((axisRange >= 30.0) && (axisRange < 60.0))
                {
                    ticUnit = 10;
                }
                else // axisRange >= 60.0
                {
                    ticUnit = 20;
                }
                ticUnit /= shift;

                // The int cast truncates toward zero, and the bump below then gives the first
                // multiple of ticUnit at or above axisMin. For min 0.5 and unit 0.2: 2.5 truncates
                // to 2, giving 0.4, bumped to 0.6. For min -0.5: -2.5 truncates to -2, giving
                // -0.4, already inside.
                double ticValue = ((int)(axisMin / ticUnit)) * ticUnit;
                if (ticValue < axisMin)
                {
                    ticValue += ticUnit;
                }
                axisTics.Add(ticValue);
                ticValue += ticUnit;
                // The small tolerance keeps a last tic equal to axisMax, which repeated addition
                // can push just past the max.
                while (ticValue <= axisMax + 0.0001f)
                {
                    axisTics.Add(ticValue);
                    ticValue += ticUnit;
                }
            }

            return axisTics;
        }

        /// <summary>
        /// Some data, such as reflectance, aren't writted as plots with negative values,
        /// so negate it to keep it "on pager"
        /// </summary>
        public void NegateYAxis()
        {
            // Reverse the axis min/max
            double min = m_max[1] * -1.0;
            // Negates and swaps the limits so min stays below max, e.g. Y -5..30 becomes -30..5.
            // Calling this twice restores the original axis.
            double max = m_min[1] * -1.0;
            m_min[1] = min;
            m_max[1] = max;

            // Negate the tic values and reorder them to min to max.
            List<double> temp = new List<double>(m_tics[1]);
            // The tics are written into mirrored slots so the negated list stays ascending, e.g.
            // {0,10,20} becomes {-20,-10,0}.
            for (int i = 0; i < m_tics[1].Count; i++)
            {
                int opposite = m_tics[1].Count - 1 - i;
                temp[opposite] = -m_tics[1][i];
            }
            m_tics[1] = temp;
        }
    }
}
