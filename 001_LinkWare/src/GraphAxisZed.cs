using System;
using System.Linq;
using ZedGraph;

namespace LinkWare
{
    /// <summary>
    /// Defines an "axis vector".  This class is a thin wrapper for the ZedGraph's
    /// base "Axis" class
    /// </summary>
    public class GraphAxisZed : IGraphAxis
    {
        #region Members
        /// <summary>
        /// Zedwrapped default axis
        /// </summary>
        private Axis m_axisZed;

        /// <summary>
        /// Internal storage for the title and whether title info will be shown
        /// </summary>
        private string m_title;
        private bool m_showTitle;

        /// <summary>
        /// Holds the minmum value displayed on the axis
        /// </summary>
        private double m_min;

        /// <summary>
        /// Holds the level of precision to display on the axis (units and scale)
        /// </summary>
        private int m_precision;

        /// <summary>
        /// Holds the major linear step value (takes the place of the logarithmic major step
        /// when the scale allows for one or the other )
        /// </summary>
        private double m_majorStepLinear;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor using default axis from ZedGraph control
        /// </summary>
        /// <param name="zedAxis"></param>
        public GraphAxisZed(Axis zedAxis)
        {
            // The title starts out shown, so the Title setter writes straight through to the
            // ZedGraph axis until ShowTitle turns it off.
            m_showTitle = true;
            m_title = "";
            m_axisZed = zedAxis;
            if (m_axisZed == null)
            {
                // With no axis supplied, a standalone XAxis is created, so IsXAxis is true and
                // IsYAxis is false for that instance.
                m_axisZed = new XAxis();
            }
            // Grace is set to zero so ZedGraph does not pad the scale past Min and Max. The gaps
            // are set so the title and labels sit close to the axis.
            m_axisZed.Title.Gap = -0.2f;
            m_axisZed.Scale.LabelGap = 0.0f;
            m_axisZed.Scale.MinGrace = 0.0;
            m_axisZed.Scale.MaxGrace = 0.0;
        }

        #endregion

        #region Properties
        public string Title
        {
            get { return m_title; }
            set
            {
                m_title = value;

                // While the title is hidden, the new text is only stored here. ShowTitle applies
                // it to the axis later.
                if (m_showTitle)
                {
                    m_axisZed.Title.Text = value;
                }
            }
        }
        public double Min
        {
            get { return m_axisZed.Scale.Min; }
            set
            {
                m_axisZed.Scale.Min = value;
                // Save value so it can be used if we toggle to/from LOG scale
                // NOTE: LOG base 10 scale can't have minimum of zero
                m_min = value;
            }
        }
        public double Max
        {
            get { return m_axisZed.Scale.Max; }
            set { m_axisZed.Scale.Max = value; }
        }
        /// <summary>
        /// Range reads the live ZedGraph scale, so in log mode it uses the forced minimum of 1.
        /// </summary>
        public double Range { get { return this.Max - this.Min; } }
        public double MajorStep
        {
            get { return m_axisZed.Scale.MajorStep; }
            set { m_axisZed.Scale.MajorStep = value; }
        }
        public double MinorStep
        {
            get { return m_axisZed.Scale.MinorStep; }
            set { m_axisZed.Scale.MinorStep = value; }
        }
        /// <summary>
        /// The Major Linear step (taken into account when the major 
        /// logarithmic step isn't viable) 
        /// </summary>
        public double MajorStepLinear
        {
            get { return m_majorStepLinear; }
            set { m_majorStepLinear = value; }
        }
        public bool MinAuto
        {
            get { return m_axisZed.Scale.MinAuto; }
            set { m_axisZed.Scale.MinAuto = value; }
        }
        public bool MaxAuto
        {
            get { return m_axisZed.Scale.MaxAuto; }
            set { m_axisZed.Scale.MaxAuto = value; }
        }
        public bool AutoGrid
        {
            get { return m_axisZed.Scale.MajorStepAuto; }
            set
            {
                m_axisZed.Scale.MajorStepAuto = value;
                m_axisZed.Scale.MinorStepAuto = value;
            }
        }
        public int Precision
        {
            get { return m_precision; }
            set { m_precision = value; }
        }
        public float TitlePointSize
        {
            set { m_axisZed.Title.FontSpec.Size = value; }
        }
        public float TicLabelPointSize
        {
            set { m_axisZed.Scale.FontSpec.Size = value; }
        }
        public bool ShowTitle
        {
            set
            {
                m_showTitle = value;

                m_axisZed.Title.Text = m_showTitle ? m_title : "";
            }
        }
        public bool ShowMajorGridLine
        {
            get { return m_axisZed.MajorGrid.IsVisible; }
            set { m_axisZed.MajorGrid.IsVisible = value; }
        }
        public bool ShowMinorGridLine
        {
            get { return m_axisZed.MinorGrid.IsVisible; }
            set { m_axisZed.MinorGrid.IsVisible = value; }
        }
        public bool ShowMajorTicMarks
        {
            get { return m_axisZed.MajorTic.IsOutside || m_axisZed.MajorTic.IsInside || m_axisZed.MajorTic.IsOpposite; }
            set
            {
                m_axisZed.MajorTic.IsOutside = value;
                m_axisZed.MajorTic.IsInside = value;
                m_axisZed.MajorTic.IsOpposite = value;
            }
        }
        /// <summary>
        /// The minor tic-mark property reads and sets the same MinorGrid flag as the minor
        /// grid-line property.
        /// </summary>
        public bool ShowMinorTicMarks
        {
            get { return m_axisZed.MinorGrid.IsVisible; }
            set
            {
                m_axisZed.MinorGrid.IsVisible = value;
                // Hiding minor marks also turns off every minor tic placement. Showing them again
                // does not turn those placements back on.
                if (!value)
                {
                    m_axisZed.MinorTic.IsInside = false;
                    m_axisZed.MinorTic.IsOutside = false;
                    m_axisZed.MinorTic.IsOpposite = false;
                }
            }
        }
        public bool IsXAxis { get { return m_axisZed is XAxis; } } // True if axis is X-axis, False if Y-axis
        public bool IsYAxis { get { return m_axisZed is YAxis; } } // True if axis is Y-axis, False if X-axis
        /// <summary>
        /// Toggles the scale between logarithmic and linear
        /// </summary>
        public bool Log
        {
            get { return m_axisZed.Type == AxisType.Log; }    // True if Log, otherwise linear
            set
            {
                {
                    // Set Log scale if true
                    m_axisZed.Type = value ? AxisType.Log : AxisType.Linear;

                    // Only an X axis has its minimum changed on a type switch. A Y axis keeps
                    // whatever minimum it had.
                    if (IsXAxis)
                    {
                        // The log minimum is fixed at 1, because a base-10 log scale cannot start
                        // at zero or below.
                        if (value)
                        {
                            // When changing to log scale, can't have minimum of zero
                            m_axisZed.Scale.Min = 1;
                        }
                        else
                        {
                            // When restoring to linear scale, restore original minimum value
                            m_axisZed.Scale.Min = m_min;
                        }
                    }
                }
            }
        }


        #endregion

        #region Functions

        public void SetFreqX(bool printing)
        {
            // Setting Min through the property also records it in m_min, which the Log toggle
            // later restores.
            Min = 0;
            Precision = 3;
            Title = "MHz";
            if (!printing)
            {
                // Use min = 0, max is overridden to preferred setting.
                // pick size for max value
                // NOTE: cannot use CurrentTestParameters.FrequencyMHz as pt block in database may not currently be displayed!
                if (Max < 101)
                {
                    MajorStep = 20;
                    MinorStep = 5;
                }
                else if (Max < 151)
                {
                    MajorStep = 25;
                    MinorStep = 5;
                }
                else if (Max < 351)
                {
                    MajorStep = 50;
                    MinorStep = 10;
                }
                else
                {
                    MajorStep = 100;
                    MinorStep = 20;
                }
            }
        }

        public void SetTimeX(bool printing)
        {
            Min = 0;
            Precision = 2;
            Title = UnitMgr.LengthOptionIsMeters() ? "m" : TextLib.Txt.FT;
        }

        public void SetFreqY(bool printing)
        {
            // The cast truncates toward zero. Max=47 becomes 50, and a Max already at 50 still
            // goes up to 60.
            int maxValueInt = (int)(Max / 10);
            Max = (maxValueInt + 1) * 10;
            // Only show negative Y range if original min y value was negative
            if (Min < 0)
            {
                // Truncating a negative value rounds toward zero, so subtracting one step pushes
                // the minimum further out. Min=-23 becomes -30, and -20 also becomes -30.
                int minValueInt = (int)(Min / 10);
                Min = (minValueInt - 1) * 10;
            }
            else
            {
                Min = 0;
            }

            Precision = 1;
            Title = "dB";

            if (!printing)
            {
                // The step choice uses Max after rounding, so any Max of 70 or more gets the
                // coarser 20 and 5 steps.
                if (Max > 61)
                {
                    MajorStep = 20;
                    MinorStep = 5;
                }
                else
                {
                    MajorStep = 10;
                    MinorStep = 2;
                }
            }
        }

        public void SetTimeY(bool printing)
        {
            // The Y range is fixed at -50 to 50 regardless of the data, and the printing flag is
            // ignored.
            Max = 50;
            Min = -50;
            Precision = 2;
        }
        #endregion
    }
}
