using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// The program's graph: one ZedGraph control (ZedCtrl) whose pane holds the traces, the limit
    /// lines and the markers. It is either shown as a control (SetupAsControl) or drawn into a
    /// rectangle of another surface (Draw, DrawImage).
    /// </summary>
    public class Graph
    {
        #region Members
        /// <summary>
        /// Pixel distance within which a point counts as on a marker line
        /// </summary>
        private const float MARKER_HIT_PIXELS = 4.0f;

        private ZedGraphControl m_zedCtrl;
        private GraphAxisZed m_xAxis;
        private GraphAxisZed m_yAxis;
        private List<GraphTrace> m_traces = new List<GraphTrace>();
        private List<GraphTraceLimit> m_limits = new List<GraphTraceLimit>();
        private List<GraphMarker> m_markers = new List<GraphMarker>();
        private ToolStripMenuItem m_extraMenu;
        private bool m_scroll;
        private bool m_negativeY;
        /// <summary>
        /// The axis ranges found by the last UpdateAxis: the full scale that zooming starts from
        /// </summary>
        private double[] m_unzoomed;
        #endregion

        #region Constructors
        public Graph()
        {
            m_zedCtrl = new ZedGraphControl();
            GraphPane pane = m_zedCtrl.GraphPane;
            // The control starts with placeholder titles; the callers set their own.
            pane.Title.Text = "";
            m_xAxis = new GraphAxisZed(pane.XAxis);
            m_yAxis = new GraphAxisZed(pane.YAxis);
            m_xAxis.Title = "";
            m_yAxis.Title = "";
            m_zedCtrl.ContextMenuBuilder += OnContextMenuBuilder;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The wrapped ZedGraph control
        /// </summary>
        public ZedGraphControl ZedCtrl
        {
            get { return m_zedCtrl; }
        }

        private GraphPane Pane
        {
            get { return m_zedCtrl.GraphPane; }
        }

        public GraphAxisZed XAxis
        {
            get { return m_xAxis; }
        }

        public GraphAxisZed YAxis
        {
            get { return m_yAxis; }
        }

        public string Title
        {
            get { return Pane.Title.Text; }
            set { Pane.Title.Text = value; }
        }

        public bool TitleIsBold
        {
            get { return Pane.Title.FontSpec.IsBold; }
            set { Pane.Title.FontSpec.IsBold = value; }
        }

        public float TitlePointSize
        {
            get { return Pane.Title.FontSpec.Size; }
            set { Pane.Title.FontSpec.Size = value; }
        }

        /// <summary>
        /// Gap between the title and the chart, in title font heights
        /// </summary>
        public float TitleGap
        {
            get { return Pane.TitleGap; }
            set { Pane.TitleGap = value; }
        }

        /// <summary>
        /// True keeps fonts at their point size whatever the size of the graph
        /// </summary>
        public bool FixLabelSizes
        {
            get { return !Pane.IsFontsScaled; }
            set { Pane.IsFontsScaled = !value; }
        }

        /// <summary>
        /// Margins around the pane, in points
        /// </summary>
        public float TopMargin
        {
            get { return Pane.Margin.Top; }
            set { Pane.Margin.Top = value; }
        }

        public float BottomMargin
        {
            get { return Pane.Margin.Bottom; }
            set { Pane.Margin.Bottom = value; }
        }

        public float LeftMargin
        {
            get { return Pane.Margin.Left; }
            set { Pane.Margin.Left = value; }
        }

        public float RightMargin
        {
            get { return Pane.Margin.Right; }
            set { Pane.Margin.Right = value; }
        }

        /// <summary>
        /// The rectangle the pane is drawn into
        /// </summary>
        public RectangleF GraphRect
        {
            get { return Pane.Rect; }
            set { Pane.Rect = value; }
        }

        /// <summary>
        /// Shows scroll bars on the control, so a zoomed view can be moved
        /// </summary>
        public bool Scroll
        {
            get { return m_scroll; }
            set
            {
                m_scroll = value;
                m_zedCtrl.IsShowHScrollBar = value;
                m_zedCtrl.IsShowVScrollBar = value;
                m_zedCtrl.IsAutoScrollRange = value;
            }
        }

        public bool HasTabStop
        {
            get { return m_zedCtrl.TabStop; }
            set { m_zedCtrl.TabStop = value; }
        }

        /// <summary>
        /// An item added to the control's context menu each time it opens
        /// </summary>
        public ToolStripMenuItem ExtraMenu
        {
            get { return m_extraMenu; }
            set { m_extraMenu = value; }
        }

        public int TraceCount
        {
            get { return m_traces.Count; }
        }
        #endregion

        #region Control
        /// <summary>
        /// Shows the graph as a control filling the parent.
        /// </summary>
        public void SetupAsControl(Control parent, ZedGraphControl.PointValueHandler toolTipHandler)
        {
            m_zedCtrl.Dock = DockStyle.Fill;
            if (toolTipHandler != null)
            {
                m_zedCtrl.IsShowPointValues = true;
                m_zedCtrl.PointValueEvent += toolTipHandler;
            }
            if (parent != null)
                parent.Controls.Add(m_zedCtrl);
        }

        /// <summary>
        /// The WiFi graphs are time plots with no zooming or panning.
        /// </summary>
        public void SetupAsWiFiControl(Control parent, ZedGraphControl.PointValueHandler toolTipHandler)
        {
            m_zedCtrl.IsEnableZoom = false;
            m_zedCtrl.IsEnableHPan = false;
            m_zedCtrl.IsEnableVPan = false;
            SetupAsControl(parent, toolTipHandler);
        }

        /// <summary>
        /// Places a control (e.g. a menu button) on top of the graph
        /// </summary>
        public void AddControl(Control ctrl)
        {
            m_zedCtrl.Controls.Add(ctrl);
            ctrl.BringToFront();
        }

        private void OnContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            if (m_extraMenu != null)
                menuStrip.Items.Add(m_extraMenu);
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Redraws the control
        /// </summary>
        public void DrawControl()
        {
            m_zedCtrl.Invalidate();
        }

        /// <summary>
        /// Draws the graph into rect of g. GraphRect is left at rect.
        /// </summary>
        public void Draw(Graphics g, RectangleF rect)
        {
            Pane.Rect = rect;
            Pane.AxisChange(g);
            Pane.Draw(g);
        }

        /// <summary>
        /// Renders the graph into a new bitmap of the given size and resolution
        /// </summary>
        public Image DrawImage(int width, int height, float dpi)
        {
            return Pane.GetImage(width, height, dpi);
        }
        #endregion

        #region Axes
        /// <summary>
        /// Recalculates the scales after the axes or traces changed; the result is the unzoomed
        /// scale. Markers are kept out of the range and then stretched over the new scale.
        /// </summary>
        public void UpdateAxis()
        {
            foreach (GraphMarker gm in m_markers)
                Pane.CurveList.Remove(gm.Line);
            Pane.AxisChange();
            m_unzoomed = new double[] { Pane.XAxis.Scale.Min, Pane.XAxis.Scale.Max, Pane.YAxis.Scale.Min, Pane.YAxis.Scale.Max };
            for (int i = m_markers.Count - 1; i >= 0; i--)
            {
                Pane.CurveList.Insert(0, m_markers[i].Line);
                FitMarker(m_markers[i]);
            }
        }

        public void LogX(bool log)
        {
            m_xAxis.Log = log;
            // Back on a linear scale the linear major step is restored.
            if (!log && m_xAxis.MajorStepLinear > 0)
                m_xAxis.MajorStep = m_xAxis.MajorStepLinear;
        }

        /// <summary>
        /// Shows the Y values negated (e.g. -dB). The trace and limit data and the Y axis change
        /// sign each time the setting changes.
        /// </summary>
        public void NegativeY(bool negative)
        {
            if (negative == m_negativeY)
                return;
            m_negativeY = negative;

            foreach (GraphTrace gt in m_traces)
            {
                SeriesMeasurement sm = gt.GetData();
                if (sm != null)
                {
                    sm.NegateYValues();
                    gt.SetData(sm);
                }
            }
            foreach (GraphTraceLimit limit in m_limits)
            {
                if (limit.Data != null)
                    limit.Data.NegateYValues();
            }

            double min = m_yAxis.Min;
            m_yAxis.Min = -m_yAxis.Max;
            m_yAxis.Max = -min;
            SetLimit();
        }

        /// <summary>
        /// The axis ranges as shown now (zoomed or not)
        /// </summary>
        public AxisRectangle GetZoomedAxisRectangle()
        {
            return new AxisRectangle(Pane.XAxis.Scale.Min, Pane.XAxis.Scale.Max, Pane.YAxis.Scale.Min, Pane.YAxis.Scale.Max);
        }

        /// <summary>
        /// The axis ranges of the last UpdateAxis (the current ones before any)
        /// </summary>
        public AxisRectangle GetUnzoomedAxisRectangle()
        {
            if (m_unzoomed == null)
                return GetZoomedAxisRectangle();
            return new AxisRectangle(m_unzoomed[0], m_unzoomed[1], m_unzoomed[2], m_unzoomed[3]);
        }

        /// <summary>
        /// Drops the zoom history and hands the ranges back to automatic scaling, so the next
        /// UpdateAxis fits the axes to the data again.
        /// </summary>
        public void ClearAxisZoom()
        {
            Pane.ZoomStack.Clear();
            m_xAxis.MinAuto = true;
            m_xAxis.MaxAuto = true;
            m_yAxis.MinAuto = true;
            m_yAxis.MaxAuto = true;
        }
        #endregion

        #region Traces
        public void AddTrace(GraphTrace trace)
        {
            if (trace == null || m_traces.Contains(trace))
                return;

            // Traces without a color of their own take the palette color of their position.
            if (trace.UseDefaultPenColor)
                trace.Curve.Color = GraphConfig.CopperColors[m_traces.Count % GraphConfig.CopperColors.Length];

            m_traces.Add(trace);
            Pane.CurveList.Add(trace.Curve);
        }

        public void RemoveTrace(GraphTrace trace)
        {
            if (trace != null && m_traces.Remove(trace))
                Pane.CurveList.Remove(trace.Curve);
        }

        public bool IsTraceDisplayed(GraphTrace trace)
        {
            return trace != null && m_traces.Contains(trace);
        }

        public GraphTrace GetTrace(int index)
        {
            return (index >= 0 && index < m_traces.Count) ? m_traces[index] : null;
        }

        public GraphTrace FindTrace(LineItem curve)
        {
            return m_traces.Find(gt => gt.Curve == curve);
        }

        /// <summary>
        /// Draws the trace in front of the other curves
        /// </summary>
        public void MoveTraceOnTop(GraphTrace trace)
        {
            if (trace != null)
                MoveCurveOnTop(trace.Curve);
        }

        private void MoveCurveOnTop(CurveItem curve)
        {
            if (Pane.CurveList.Remove(curve))
                Pane.CurveList.Insert(0, curve);
        }
        #endregion

        #region Limits
        public void AddLimitCurve(GraphTraceLimit limit)
        {
            if (limit == null || m_limits.Contains(limit))
                return;
            m_limits.Add(limit);
            SetLimit();
        }

        /// <summary>
        /// Rebuilds the limit lines for the pairs whose traces are visible
        /// </summary>
        public void SetLimit()
        {
            List<PairID> visiblePairs = new List<PairID>();
            foreach (GraphTrace gt in m_traces)
            {
                if (gt.Visible)
                    visiblePairs.Add(gt.Header.Pair);
            }

            foreach (GraphTraceLimit limit in m_limits)
            {
                if (limit.RedLimit != null)
                    Pane.CurveList.Remove(limit.RedLimit);
                if (limit.GreyLimit != null)
                    Pane.CurveList.Remove(limit.GreyLimit);

                limit.RegenerateLines(visiblePairs);

                if (limit.RedLimit != null)
                {
                    limit.RedLimit.Line.Style = limit.PenStyle;
                    limit.RedLimit.IsVisible = limit.Visible;
                    Pane.CurveList.Add(limit.RedLimit);
                }
                if (limit.GreyLimit != null)
                {
                    limit.GreyLimit.Line.Style = limit.PenStyle;
                    limit.GreyLimit.IsVisible = limit.Visible;
                    Pane.CurveList.Add(limit.GreyLimit);
                }
            }
        }
        #endregion

        #region Markers
        /// <summary>
        /// Adds a vertical marker at x over the Y scale. A marker of the same type is replaced.
        /// </summary>
        public GraphMarker AddGraphMarker(GraphMarker.Type type, double x, Color color, DashStyle style, bool thick)
        {
            RemoveGraphMarker(type);
            GraphMarker gm = new GraphMarker(type, x, Pane.YAxis.Scale.Max, Pane.YAxis.Scale.Min, thick);
            return AddMarker(gm, color, style);
        }

        /// <summary>
        /// Adds the horizontal noise floor marker at y over the X scale
        /// </summary>
        public GraphMarker AddGraphMarkerNoiseFloor(double y, Color color, DashStyle style)
        {
            RemoveGraphMarker(GraphMarker.Type.NoiseFloor);
            GraphMarker gm = new GraphMarker(y, Pane.XAxis.Scale.Min, Pane.XAxis.Scale.Max);
            return AddMarker(gm, color, style);
        }

        private GraphMarker AddMarker(GraphMarker gm, Color color, DashStyle style)
        {
            gm.Color = color;
            gm.LineStyle = style;
            m_markers.Add(gm);
            Pane.CurveList.Insert(0, gm.Line);
            return gm;
        }

        public void RemoveGraphMarker(GraphMarker.Type type)
        {
            GraphMarker gm = FindMarker(type);
            if (gm != null)
            {
                m_markers.Remove(gm);
                Pane.CurveList.Remove(gm.Line);
            }
        }

        public GraphMarker FindMarker(GraphMarker.Type type)
        {
            return m_markers.Find(gm => gm.MarkerType == type);
        }

        public GraphMarker FindMarker(LineItem line)
        {
            return m_markers.Find(gm => gm.Line == line);
        }

        /// <summary>
        /// The markers whose line passes within a few pixels of pt
        /// </summary>
        public List<GraphMarker> FindMarkers(Point pt)
        {
            return m_markers.FindAll(gm => PointIsOnMarker(gm, pt));
        }

        public void MoveMarkerOnTop(GraphMarker.Type type)
        {
            GraphMarker gm = FindMarker(type);
            if (gm != null)
                MoveCurveOnTop(gm.Line);
        }

        /// <summary>
        /// X of the marker, NaN without one
        /// </summary>
        public double GetMarkerX(GraphMarker.Type type)
        {
            GraphMarker gm = FindMarker(type);
            return gm != null ? gm.X : double.NaN;
        }

        /// <summary>
        /// Y of the marker's first point (the level of the noise floor), NaN without one
        /// </summary>
        public double GetMarkerY(GraphMarker.Type type)
        {
            GraphMarker gm = FindMarker(type);
            return gm != null ? gm.Y : double.NaN;
        }

        public bool IsCursorSet()
        {
            return FindMarker(GraphMarker.Type.Cursor) != null;
        }

        public bool IsMarkerInView(GraphMarker.Type type)
        {
            GraphMarker gm = FindMarker(type);
            return gm != null && gm.X >= Pane.XAxis.Scale.Min && gm.X <= Pane.XAxis.Scale.Max;
        }

        /// <summary>
        /// True when the marker's crossing with the data is inside the Y scale, or it has none
        /// </summary>
        public bool IsMarkerDataIntersectYInView(GraphMarker.Type type)
        {
            GraphMarker gm = FindMarker(type);
            if (gm == null)
                return false;
            double y = gm.DataIntersectY;
            return double.IsNaN(y) || (y >= Pane.YAxis.Scale.Min && y <= Pane.YAxis.Scale.Max);
        }

        public bool PointIsOnCursor(Point pt)
        {
            return PointIsOnMarker(FindMarker(GraphMarker.Type.Cursor), pt);
        }

        public bool PointIsOnMark(Point pt)
        {
            return PointIsOnMarker(FindMarker(GraphMarker.Type.Mark), pt);
        }

        public bool PointIsOnSegmentMarker1(Point pt)
        {
            return PointIsOnMarker(FindMarker(GraphMarker.Type.SpanMarker1), pt);
        }

        public bool PointIsOnSegmentMarker2(Point pt)
        {
            return PointIsOnMarker(FindMarker(GraphMarker.Type.SpanMarker2), pt);
        }

        /// <summary>
        /// Hit test in pixels inside the chart area: vertical markers by X, the noise floor by Y
        /// </summary>
        private bool PointIsOnMarker(GraphMarker gm, Point pt)
        {
            if (gm == null || !gm.Visible || !Pane.Chart.Rect.Contains(pt))
                return false;

            if (gm.IsNoiseFloor)
            {
                float y = Pane.YAxis.Scale.Transform(gm.Y);
                return Math.Abs(y - pt.Y) <= MARKER_HIT_PIXELS;
            }
            float x = Pane.XAxis.Scale.Transform(gm.X);
            return Math.Abs(x - pt.X) <= MARKER_HIT_PIXELS;
        }

        /// <summary>
        /// Stretches a marker over the current scale
        /// </summary>
        private void FitMarker(GraphMarker gm)
        {
            if (gm.IsNoiseFloor)
                gm.UpdateHorizontal(Pane.XAxis.Scale.Min, Pane.XAxis.Scale.Max);
            else
                gm.UpdateVertical(Pane.YAxis.Scale.Min, Pane.YAxis.Scale.Max);
        }
        #endregion
    }
}
