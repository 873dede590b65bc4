using System;
using System.Linq;
using ZedGraph;
using System.Drawing;
using System.Drawing.Drawing2D;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Wraps one ZedGraph LineItem together with its source series and header. The curve points are
    /// rebuilt from the series whenever an offset changes them.
    /// </summary>
    public class GraphTrace
    {
        #region Members
        /// <summary>
        /// AKA  (graphZed.GraphPane.CurveList[0])
        /// </summary>
        private LineItem m_graphCurveZed;
        /// <summary>
        /// Container for the data that will be used to create the graph
        /// </summary>
        private SeriesMeasurement m_data;
        /// <summary>
        /// Trace properties identifying the name/pair/length etc. of this curve
        /// </summary>
        private GraphTraceHeader m_traceHdr;

        /// <summary>
        /// Default color
        /// </summary>
        private bool m_useDefaultColor;

        /// <summary>
        /// Indicates whether or not the trace name should be shown within the ZedGraph item
        /// </summary>
        private bool m_showName;
        #endregion

        #region Constructors
        /// <summary>
        /// Blank Constructor
        /// </summary>
        public GraphTrace()
        {
            // A trace made with the blank constructor has no series, so the getters return NaN, 0
            // or false, and GetDataRectangle throws.
            m_graphCurveZed = new LineItem(String.Empty);
            m_graphCurveZed.Symbol.Type = SymbolType.None;
            m_graphCurveZed.Line.Width = 1.5f;

            m_useDefaultColor = true;
            m_showName = true;
            m_traceHdr = new GraphTraceHeader();
        }
        
        /// <summary>
        /// Instantiates a new GraphCurve Object
        /// </summary>
        /// <param name="sm">Collection of values for PLOT(X) vs Y</param>
        /// <param name="clr">Color of the trace (default is wavelength multicolor set)</param>
        /// <param name="name">Name of the trace</param>
        public GraphTrace(SeriesMeasurement sm, Color clr, string name)
        {
            m_data = sm;


            // A null series still produces a curve with no points, so a trace without data can
            // still be added to a pane.
            if (sm != null)
            {
                m_graphCurveZed = new LineItem(name, sm.XValues, sm.YValues, clr, SymbolType.None);
            }
            else
            {
                m_graphCurveZed = new LineItem(name);
                m_graphCurveZed.Color = clr;
                m_graphCurveZed.Symbol.Type = SymbolType.None;
            }
            m_graphCurveZed.Line.Width = 1.5f;

            m_useDefaultColor = false;
            m_showName = true;
            m_traceHdr = new GraphTraceHeader();
            m_traceHdr.Name = name;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the contianed Zedgraph Item/Curve
        /// </summary>
        public LineItem Curve
        {
            get { return m_graphCurveZed; }
        }

        /// <summary>
        /// Set/Gets the name of the local set
        /// </summary>
        public string Name
        {
            get { return m_traceHdr.Name; }
            set
            {
                m_traceHdr.Name = value;
                // The header always keeps the real name. The legend label is blanked only while
                // ShowName is false.
                m_graphCurveZed.Label.Text = m_showName ? value : "";
            }
        }

        /// <summary>
        /// Whether or not to show the Trace name inthe legend
        /// </summary>
        public bool ShowName
        {
            get { return m_showName; }
            set
            {
                m_showName = value;
                m_graphCurveZed.Label.Text = m_showName ? m_traceHdr.Name : "";
            }
        }
        /// <summary>
        /// </summary>
        /// <returns>Whether or not this trace was flipped</returns>
        public bool IsFlipped
        {
            get { return m_data != null && m_data.Flipped; }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Changes the data used by this graphtrace
        /// </summary>
        /// <param name="sm">New data to use for this trace</param>
        public void SetData(SeriesMeasurement sm)
        {
            if (sm != null)
            {
                m_data = sm;
                // A null series is ignored, so the trace keeps its previous data.
                m_graphCurveZed.Points = new PointPairList(sm.XValues, sm.YValues);
            }
        }

        public void SetData(PointPairList pointPairList)
        {
            if (pointPairList != null)
            {
                // Only the curve points are replaced here. m_data, the offsets and the min and max
                // getters still describe the previous series.
                m_graphCurveZed.Points = pointPairList;
            }
        }


        /// <summary>
        /// </summary>
        /// <returns>Series data </returns>
        public SeriesMeasurement GetData()
        {
            return m_data;
        }
        /// <summary>
        /// </summary>
        /// <returns>Minimum value from data AND offset if any. Returns NaN if no data.</returns>
        public double GetMinX()
        {
            if (m_data != null)
                return m_data.MinimumX;
            return double.NaN;
        }

        /// <summary>
        /// </summary>
        /// <returns>Maximum value from data AND offset, if any  Returns NaN if no data.</returns>
        public double GetMaxX()
        {
            if (m_data != null)
                return m_data.MaximumX;
            return double.NaN;
        }

        public AxisRectangle GetDataRectangle()
        {
            // The X bounds go through the null-checked getters, but the Y bounds read m_data
            // directly, so this requires data to be present.
            double xMin = GetMinX();
            double xMax = GetMaxX();
            double yMin = m_data.MinimumY;
            double yMax = m_data.MaximumY;

            return new AxisRectangle(xMin, xMax, yMin, yMax);
        }

        /// <summary>
        /// </summary>
        /// <param name="x"></param>
        /// <returns>Y value for the X value specified </returns>
        public double GetY(double x)
        {
            if (m_data != null)
            {
                // An exact match on an end value uses the stored end sample instead of
                // interpolating, so the endpoints return their raw values.
                if (x == m_data.MinimumX)
                {
                    return m_data.GetY(0);
                }
                else if (x == m_data.MaximumX)
                {
                    return m_data.GetY(m_data.Count - 1);
                }
                else
                {
                    return m_data.InterpolateYFromX(x);
                }
            }
            return double.NaN;
        }
        /// <summary>
        /// Overrides the default color
        /// </summary>
        public Color PenColor
        {
            get { return m_graphCurveZed.Color; }
            set
            {
                m_graphCurveZed.Color = value;
                // Setting a color explicitly clears the default-color flag. UseDefaultPenColor has
                // to be set again to restore it.
                m_useDefaultColor = false;
            }
        }

        /// <summary>
        /// Indicates if this trace uses the default pen color
        /// </summary>
        public bool UseDefaultPenColor
        {
            get { return m_useDefaultColor; }
            set { m_useDefaultColor = value; }
        }
        /// <summary>
        /// Pen style (dotted, solid, dashdot etc.)
        /// </summary>
        public DashStyle PenStyle
        {
            get { return m_graphCurveZed.Line.Style; }
            set { m_graphCurveZed.Line.Style = value; }
        }

        /// <summary>
        /// Sets/Gets whether or not this trace is visible
        /// </summary>
        public bool Visible
        {
            get { return m_graphCurveZed.IsVisible; }
            set
            {
                m_graphCurveZed.IsVisible = value;
                // The legend label is hidden together with the line, so an invisible trace does
                // not leave a legend entry behind.
                m_graphCurveZed.Label.IsVisible = value;
            }
        }

        /// <summary>
        /// Returnst a reference to the set's trace header
        /// </summary>
        public GraphTraceHeader Header { get { return m_traceHdr; } }

        /// <summary>
        /// Changes the Y for the trace by an offset
        /// </summary>
        /// <param name="offset">The amount of the shift in raw units (db or whatever)</param>
        /// <param name="absolute">True = Make this local group the specified offset, false = relative to the plot already</param>
        public void OffsetVertical(double offset, bool absolute)
        {
            if (m_data != null)
            {
                bool changed = m_data.OffsetYValues(offset, absolute);
                
                // The curve points are rebuilt only when the series reports a change, which avoids
                // replacing the ZedGraph point list without need.
                if (changed)
                {
                    m_graphCurveZed.Points = new PointPairList(m_data.XValues, m_data.YValues);
                }
            }
        }

        /// <summary>
        /// Like OfffsetVertical, but shift in X
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="absolute"></param>
        public void OffsetHorizontal(double offset, bool absolute)
        {
            if (m_data != null)
            {
                bool changed = m_data.OffsetXValues(offset, absolute);

                if (changed)
                {
                    m_graphCurveZed.Points = new PointPairList(m_data.XValues, m_data.YValues);
                }
            }
        }

        /// <summary>
        /// Determines if this Trace is modified by an offset (x or y)
        /// </summary>
        /// <returns></returns>
        public bool IsOffset()
        {
            // Compares exactly against 0.0, so any nonzero offset, however small, counts as
            // offset.
            return (OffsetX != 0.0 || OffsetY != 0.0);
        }

        /// <summary>
        /// The X offset applied to this trace
        /// </summary>
        public double OffsetX { get { if (m_data == null) return 0.0; return m_data.OffsetX; } }

        /// <summary>
        /// The Y offset applied to this trace
        /// </summary>
        public double OffsetY { get { if (m_data == null) return 0.0; return m_data.OffsetY; } }

        /// <summary>
        /// Restores X and Y offset values to zero
        /// </summary>
        public void ClearOffsets()
        {
            // Both offsets are set in absolute mode, so the series returns to zero offset instead
            // of being shifted again.
            OffsetVertical(0.0, true);
            OffsetHorizontal(0.0, true);
        }

        /// <summary>
        /// </summary>
        /// <returns>The vertical range of the testdata (Max Y-Min Y)</returns>
        public double RangeY
        {
            get { if (m_data == null) return 0.0; return m_data.RangeY; }
        }
        /// <summary>
        /// </summary>
        /// <param name="searchCriteria">Search criteria (-1 for pairs/lengthnamematching means ignore that parameter)</param>
        /// <returns>Whether this trace matches the given search criteria</returns>
        public bool Matches(GraphTraceHeader searchCriteria)
        {
            return searchCriteria != null && m_traceHdr != null && m_traceHdr.Matches(searchCriteria);
        }

        /// <summary>
        /// </summary>
        /// <returns>True if the reference patch cord was used for it's acquisition</returns>
        public bool HasLaunchFiber
        {
            get { if (m_data == null)return false; return m_data.HasLaunchFiber; }
        }

        /// <summary>
        /// </summary>
        /// <returns>The length of the receive fiber that was used for acquisition</returns>
        public double ReceiveFiberMeters
        {
            get { if (m_data == null)return 0.0; return m_data.ReceiveFiberMeters; }
        }
        /// <summary>
        /// </summary>
        /// <returns>The noise floor of the (OTDR) measurement, if any. Returns NaN if nonapplicable</returns>
        public float NoiseFloorDb
        {
            get
            {
                if (m_data == null)
                    return float.NaN;
                return m_data.NoiseFloorDb;
            }
        }

        #endregion
    }
}
