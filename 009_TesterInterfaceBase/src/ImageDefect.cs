/*
 * Records one image defect as a pass/fail status, a radius and a list of center points. Points
 * come from the optional constructor coordinates or from AddPoint, and are read back by count, by
 * index or as the whole live list.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class ImageDefect
    {
        private Status m_status;
        private int m_radius;
        private List<Point> m_centerPoints;

        public ImageDefect(Status status, int radius, int x = -1, int y = -1)
        {
            m_status = status;
            m_radius = radius;
            m_centerPoints = new List<Point>();
            // A point is added only when both coordinates differ from -1, so (5, -1) leaves the
            // list empty while (-2, 3) adds a point.
            if (x != -1 && y != -1)
            {
                AddPoint(x, y);
            }
        }

        public Int32 PointCount
        {
            get { return m_centerPoints.Count; }
        }

        public Status PassOrFail
        {
            get { return m_status; }
        }

        public Int32 Radius
        {
            get { return m_radius; }
        }

        public List<Point> Points
        {
            get { return m_centerPoints; }
        }

        public void AddPoint(Int32 x, Int32 y)
        {
            m_centerPoints.Add(new Point(x, y));
        }

        public Point this[int i]
        {
            get
            {
                // An out-of-range index yields Point.Empty, (-1, -1), instead of throwing.
                if (i < 0 || i >= m_centerPoints.Count)
                {
                    return Point.Empty;
                }
                return m_centerPoints[i];
            }
        }

        public struct Point
        {
            public int x;
            public int y;

            public Point(int _x, int _y)
            {
                x = _x;
                y = _y;
            }

            public static Point Empty { get { return new Point(-1, -1); } }
        }

        public enum Status
        {
            Pass,
            Fail
        }
    }
}
