using System;
using System.Collections.Generic;
using System.Linq;
using TesterInterfaceBase;
using System.Drawing;

namespace LinkWare
{
    /// <summary>
    /// Holds all of the visual (display object) and underlying data for a limit line
    /// </summary>
    public class GraphTraceLimit
    {
        #region Members
        private SeriesMeasurementLimit m_data; // Raw data, if any
        /// <summary>
        /// Holds the line to draw for the "pass/fail" part of the limit line describing the pass fail tolerance.
        /// CAN BE NULL, check before drawing!
        /// </summary>
        private ZedGraph.LineItem m_redLimit;
        /// <summary>
        /// Holds the line to draw for the "Min/Max" part of the limit line describing the maximum tolerance attainable.
        /// CAN BE NULL, check before drawing!
        /// </summary>
        private ZedGraph.LineItem m_greyLimit;

        /// <summary>
        /// Display name of the limit line (appears in legend and lengthsummary controls)
        /// </summary>
        private string m_name;

        /// <summary>
        /// Trace line coloring (used when calculating red/grey lines)
        /// </summary>
        private Color m_color;
        /// <summary>
        /// Trace dash/dot (used when calculating red/grey lines)
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle m_dashStyle;
        /// <summary>
        /// Whether this trace is visible
        /// </summary>
        private bool m_visible;
        #endregion

        #region Properties
        /// <summary>
        /// Container of the raw plot data for the limit line
        /// </summary>
        public SeriesMeasurementLimit Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        /// <summary>
        /// The display name of the limit line
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Indicates color of the trace
        /// </summary>
        public Color PenColor
        {
            get { return m_color; }
            set { m_color = value; }
        }

        /// <summary>
        /// Indicates whether item is a dash dot etc.
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle PenStyle
        {
            get { return m_dashStyle; }
            set { m_dashStyle = value; }
        }

        /// <summary>
        /// Whether the trace is visible
        /// </summary>
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        /// <summary>
        /// Gets the pair ID of the local data
        /// </summary>
        public PairID Pair
        {
            get { return m_data != null ? m_data.Pair : PairID.Pair12; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GraphTraceLimit()
        {

        }

        /// <summary>
        /// </summary>
        /// <returns>The "pass/fail" limit</returns>
        public ZedGraph.LineItem RedLimit
        {
            get { return m_redLimit; }
        }

        /// <summary>
        /// </summary>
        /// <returns>The "min/max" limit </returns>
        public ZedGraph.LineItem GreyLimit
        {
            get { return m_greyLimit; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Generates the data for the red and gray limit lines using the valid array
        /// </summary>
        /// <param name="idList"></param>
        public void RegenerateLines(List<PairID> idList)
        {
            // When the data is null or empty, both lines keep whatever they held before, which may
            // still be null.
            if (null != m_data && m_data.Count > 0)
            {
                bool isInvalid = false;
                List<ZedGraph.PointD> grey = new List<ZedGraph.PointD>();

                // Despite the name of the call, a true entry here marks a point that is drawn in
                // grey, not red.
                bool[] valid = m_data.GetInvalidArray(idList);
                ZedGraph.PointPairList red = new ZedGraph.PointPairList();

                double prevX = double.NaN;
                double prevY = double.NaN;

                // The limit is split into a red pass/fail line and a grey line. A NaN Y value
                // makes ZedGraph break the line, so each switch ends one line and starts the other
                // at a shared point, leaving no gap.
                for (int i = 0; i < m_data.Count; ++i)
                {
                    double x = m_data.GetX(i);
                    double y = m_data.GetY(i);

                    // 'valid' can be null if PASS_FAIL is set to OFF
                    if (valid != null && i < valid.Length && valid[i]) 
                    {
                        ZedGraph.PointD pt = new ZedGraph.PointD(x, y);

                        // When switching from red to grey, the red line ends with a NaN at the
                        // previous X, and grey starts from the previous point so the two segments
                        // join.
                        if (!isInvalid && !double.IsNaN(prevX))
                        {
                            // Need to close up the transition from red line to grey line
                            red.Add(prevX, double.NaN); // Kills red line at previous point, just below/above grey
                            ZedGraph.PointD redPt = new ZedGraph.PointD(prevX, prevY); 
                            grey.Add(redPt); // Starts grey at previous point
                        }
                        isInvalid = true;
                        grey.Add(pt); // Draw grey value at this point
                    }
                    else
                    {
                        // When switching from grey to red, grey runs on to this point and is then
                        // broken with a NaN, so it does not continue under the red line.
                        if (isInvalid)
                        {
                            // Need to close up the transition from grey line to red line
                            ZedGraph.PointD greyPt = new ZedGraph.PointD(x, y);
                            grey.Add(greyPt);  // Add red point
                            greyPt = new ZedGraph.PointD(x, Double.NaN);
                            grey.Add(greyPt); // Terminate grey line at this point as we begin red here
                        }
                        isInvalid = false;
                        red.Add(x, y);
                    }
                    prevX = x;
                    prevY = y;
                }

                // Pair A is drawn in full red at 1.5 width, and any other pair in a lighter red at
                // 1.0 width.
                Color redLine =  this.Pair == PairID.Pair12 ? System.Drawing.Color.Red : 
                                                              System.Drawing.Color.FromArgb(244, 119, 125);
                float thickness =  this.Pair == PairID.Pair12 ? (float)1.5 : (float)1.0;
                      
                m_redLimit = new ZedGraph.LineItem(this.Name, red, redLine, ZedGraph.SymbolType.None);
                m_redLimit.Line.Width = thickness;   // Increase line width for limit line

                // With no grey points, m_greyLimit is left null.
                m_greyLimit = null;
                if (grey.Count > 0)
                {
                    ZedGraph.PointPairList greyPtList = new ZedGraph.PointPairList();
                    foreach (ZedGraph.PointD pt in grey)
                    {
                        greyPtList.Add(pt.X, pt.Y);
                    }
                    m_greyLimit = new ZedGraph.LineItem("", greyPtList, Color.DarkGray, ZedGraph.SymbolType.None);
                    m_greyLimit.Line.Width = thickness;   // Increase line width for limit line
                }
            }
        }
        #endregion
    }
}
