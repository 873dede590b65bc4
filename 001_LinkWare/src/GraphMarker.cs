/*
 * Wraps one ZedGraph LineItem that is drawn as a marker on a trace plot. The first constructor
 * builds a vertical line at x: Cursor, Mark and the two span types get two points (bottom, then
 * top), and every other type gets five stepped points. The second constructor builds a gray
 * horizontal NoiseFloor line of 100 points. The update methods move those points in place.
 * Accessors such as Top, Bottom and DataIntersectY read fixed point indices, so they rely on the
 * layout the constructor chose.
 */
using ZedGraph;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LinkWare
{
    public class GraphMarker
    {
        public GraphMarker(Type type, double x, double top, double bottom, bool thick = false)
        {
            m_markerType = type;
            PointPairList points = new PointPairList();

            // Two-point layout: index 0 is the bottom and index 1 the top, which Top, Bottom and
            // UpdateVertical depend on.
            if (IsCursor || IsMark || IsSegmentMarker1 || IsSegmentMarker2)
            {
                points.Add(x, bottom);
                points.Add(x, top);
            }
            else
            {
                // Steps by a fifth of the span from bottom, so bottom 0 and top 10 give points at
                // 0, 2, 4, 6 and 8.
                double delta = bottom;
                double deltaInc = (top - bottom) / 5;

                for (int i = 0; i < 5; ++i)
                {
                    points.Add(x, delta);
                    delta += deltaInc;
                }
            }

            m_markerLine = new LineItem("", points, Color.Black, SymbolType.None);
            m_markerLine.Line.Width = (thick ? 2 : 1);
        }

        public GraphMarker(double noiseFloorY, double left, double right)
        {
            m_markerType = Type.NoiseFloor;

            PointPairList points = new PointPairList();

            double delta = left;
            // With left 0 and right 50 the step is 0.5, and the 100 points run from X 0 to 49.5.
            double deltaInc = (right - left) / 100;

            for (int i = 0; i < 100; ++i)
            {
                points.Add(delta, noiseFloorY);
                delta += deltaInc;
            }

            m_markerLine = new LineItem("", points, Color.Gray, SymbolType.None);
            m_markerLine.Line.Width = 1.5f;
        }

        public LineItem Line
        {
            get { return m_markerLine; }
        }

        public double X
        {
            get { return m_markerLine[0].X; }
            // Moves every point, including any third intersect point, so a vertical marker stays
            // vertical.
            set
            {
                for (int i = 0; i < m_markerLine.Points.Count; ++i)
                    m_markerLine.Points[i].X = value;
            }
        }

        public double Y
        {
            get { return m_markerLine[0].Y; }
        }

        public void UpdateVertical(double newBottom, double newTop)
        {
            // An empty or inverted range leaves the marker unchanged.
            if (newBottom >= newTop)
                return;

            if (IsCursor || IsMark || IsSegmentMarker1 || IsSegmentMarker2)
            {
                m_markerLine.Points[0].Y = newBottom;
                m_markerLine.Points[1].Y = newTop;
            }
            else
            {
                // Only Launch and Receive are restretched; NoiseFloor and other stepped types keep
                // their points.
                if (IsLaunch || IsReceive)
                {
                    double delta = newBottom;
                    // Divides by the point count and then pins the last point to newTop, so five
                    // points over 0 to 10 become 0, 2, 4, 6 and 10.
                    double deltaInc = (newTop - newBottom) / m_markerLine.Points.Count;

                    int i = 0;
                    for (i = 0; i < m_markerLine.Points.Count; ++i)
                    {
                        m_markerLine.Points[i].Y = delta;
                        delta += deltaInc;
                    }
                    // The loop leaves i equal to the count, so this steps back to the last index.
                    --i;

                    if (i > 0)
                        m_markerLine.Points[i].Y = newTop;
                }
            }
        }

        public void UpdateHorizontal(double newLeft, double newRight)
        {
            // Uses the same stepping as UpdateVertical but along X, and only for the noise floor;
            // the last point is pinned to newRight.
            if (IsNoiseFloor && newRight > newLeft)
            {
                double delta = newLeft;
                double deltaInc = (newRight - newLeft) / m_markerLine.Points.Count;

                int i = 0;
                for (i = 0; i < m_markerLine.Points.Count; ++i)
                {
                    m_markerLine.Points[i].X = delta;
                    delta += deltaInc;
                }
                --i;

                if (i > 0)
                    m_markerLine.Points[i].X = newRight;
            }
        }

        public double Top
        {
            // Reads index 1, which is the top of a two-point marker; on a stepped marker it is the
            // second step.
            get { return m_markerLine.Points[1].Y; }
        }

        public double Bottom
        {
            get { return m_markerLine.Points[0].Y; }
        }

        public double Left
        {
            get { return m_markerLine.Points[0].X; }
        }

        public double Right
        {
            // Index 1 X equals X for a vertical marker and is the second sample of a noise floor
            // line.
            get { return m_markerLine.Points[1].X; }
        }

        public Color Color
        {
            get { return m_markerLine.Color; }
            set { m_markerLine.Color = value; }
        }

        public DashStyle LineStyle
        {
            get { return m_markerLine.Line.Style; }
            set { m_markerLine.Line.Style = value; }
        }

        public bool Visible
        {
            get { return m_markerLine.IsVisible; }
            set { m_markerLine.IsVisible = value; }
        }

        public double DataIntersectY
        {
            get
            {
                // A third point exists only after the setter has added one to a two-point marker;
                // any other count yields NaN.
                if (m_markerLine.Points.Count != 3)
                    return double.NaN;

                return m_markerLine.Points[2].Y;
            }

            set
            {
                // A two-point marker gains the intersect as a third point at the marker's X, and
                // NaN adds nothing; lines with any other count are left alone.
                if (m_markerLine.Points.Count == 2)
                {
                    if (!double.IsNaN(value))
                        m_markerLine.AddPoint(X, value);
                }
                else
                {
                    if (m_markerLine.Points.Count == 3)
                    {
                        // NaN removes the existing intersect point, which returns the line to two
                        // points.
                        if (!double.IsNaN(value))
                            m_markerLine.Points[2].Y = value;
                        else
                            m_markerLine.RemovePoint(2);
                    }
                }
            }
        }

        public SymbolType DataIntersectSymbol
        {
            // The symbol is drawn at every point of the line, not only at the intersect.
            get { return m_markerLine.Symbol.Type; }
            set { m_markerLine.Symbol.Type = value; }
        }

        public Type MarkerType
        {
            get { return m_markerType; }
        }

        public bool IsCursor
        {
            get { return m_markerType == Type.Cursor; }
        }

        public bool IsMark
        {
            get { return m_markerType == Type.Mark; }
        }

        public bool IsSegmentMarker1
        {
            get { return m_markerType == Type.SpanMarker1; }
        }

        public bool IsSegmentMarker2
        {
            get { return m_markerType == Type.SpanMarker2; }
        }

        public bool IsLaunch
        {
            get { return m_markerType == Type.Launch; }
        }

        public bool IsReceive
        {
            get { return m_markerType == Type.Receive; }
        }

        public bool IsNoiseFloor
        {
            get { return m_markerType == Type.NoiseFloor; }
        }

        /// <summary>
        /// Static, so callers can test a Type value without a marker instance.
        /// </summary>
        public static bool IsTraceSpanMarker(Type markerType)
        {
            return (markerType == Type.SpanMarker1 || markerType == Type.SpanMarker2);
        }

        public enum Type
        {
            NotSet,
            Launch,
            Receive,
            Cursor,
            Mark,
            SpanMarker1,
            SpanMarker2,
            NoiseFloor,
            Align,
            Count
        }

        private LineItem m_markerLine;
        private Type m_markerType;
    }
}
