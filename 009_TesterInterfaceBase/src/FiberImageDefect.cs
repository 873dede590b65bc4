/*
 * Models fiber end-face defects that paint themselves onto a GDI+ surface at a given scale factor.
 * Each defect keeps its geometry in unscaled image coordinates and a pass/fail flag fixed at
 * construction. Draw picks the failing or passing brush or pen from the shared drawing tools,
 * converts coordinates through the base Scale helpers, and fills or strokes the shape.
 * FiberImageDefectCount is a separate plain holder with no drawing role.
 */
using System.Collections.Generic;
using System.Drawing;

namespace TesterInterfaceBase
{
    public abstract class FiberImageDefectAbstract
    {
        public enum DefectStatus {Passing, Failing}
        /// <summary>
        /// Set once in the constructor. Passing and Failing read it and are always opposites,
        /// because the enum has only two values.
        /// </summary>
        protected DefectStatus m_status;

        public FiberImageDefectAbstract(bool isFailing)
        {
            m_status = isFailing ? DefectStatus.Failing : DefectStatus.Passing;
        }

        public bool Passing
        {
            get { return m_status == DefectStatus.Passing; }
        }

        public bool Failing
        {
            get { return m_status == DefectStatus.Failing; }
        }

        /// <summary>
        /// Does nothing here, so a defect type that does not override it draws nothing on the
        /// overlay.
        /// </summary>
        public virtual void Draw(Graphics graphics, FiberImageDefectDrawingTools drawingTools, float scale)
        {
            // based classes can implement this differently
        }

        /// <summary>
        /// Rounds to the nearest integer by adding 0.5 before truncating, which works for
        /// non-negative products: value 7 at scale 1.5 gives 10.5, then 11.
        /// </summary>
        public int Scale(int value, float scale)
        {
            float scaled = (float)(value * scale);
            return (int)(scaled + 0.5f);
        }

        protected Point Scale(Point pt, float scale)
        {
            return new Point(Scale(pt.X, scale), Scale(pt.Y, scale));
        }
    }

    public class FiberImageDefectGlob : FiberImageDefectAbstract
    {
        private Point m_centerPoint;
        private int m_radius;
  
        public FiberImageDefectGlob(int centerX, int centerY, int radius, bool failing)
            : base(failing)
        {
            m_centerPoint = new Point(centerX, centerY);
            m_radius = radius;
        }

        public override void Draw(Graphics graphics, FiberImageDefectDrawingTools drawingTools, float scale)
        {
            Brush brush = Failing ? drawingTools.FailingBrush : drawingTools.PassingBrush;
            // The box is built from a scaled corner and a separately scaled diameter: center
            // (50,40), radius 10 and scale 0.5 give origin (20,15) and diameter 10.
            int diameter = Scale(2 * m_radius, scale);
            Size sz = new Size(diameter, diameter);
            Point origin = new Point(Scale(m_centerPoint.X - m_radius, scale), Scale(m_centerPoint.Y - m_radius, scale));
            Rectangle rect = new Rectangle(origin, sz);
            graphics.FillEllipse(brush, rect);
        }
    }

    public class FiberImageDefectScratch : FiberImageDefectAbstract
    {
        private List<Point> m_points;

        public FiberImageDefectScratch(List<Point> points, bool failing)
            : base (failing)
        {
            m_points = points;
        }

        public override void Draw(Graphics graphics, FiberImageDefectDrawingTools drawingTools, float scale)
        {
            Pen pen = Failing ? drawingTools.FailingPen : drawingTools.PassingPen;

            // Points are copied into a new scaled array, so the stored list stays in image
            // coordinates and can be drawn again at another scale.
            Point[] points = new Point[m_points.Count];
            for (int i = 0; i < m_points.Count; i++)
            {
                int x = Scale(m_points[i].X, scale);
                int y = Scale(m_points[i].Y, scale);
                points[i] = new Point(x, y);
            }
            graphics.DrawLines(pen, points);
        }
    }

    public class FiberImageDefectPoints : FiberImageDefectAbstract
    {
        private List<Point> m_points;

        public FiberImageDefectPoints(List<Point> points, bool failing)
            : base(failing)
        {
            m_points = points;
        }

        public override void Draw(Graphics graphics, FiberImageDefectDrawingTools drawingTools, float scale)
        {
            Brush brush = Failing ? drawingTools.FailingBrush : drawingTools.PassingBrush;
            for (int i = 0; i < m_points.Count; i++)
            {
                Point pt = Scale(m_points[i], scale);
                // Each point becomes a square whose side is the scale truncated, but at least 1
                // pixel: scale 0.4 gives 1 and scale 2.7 gives 2.
                int sz = (scale < 1) ? 1 : (int) scale;
                graphics.FillRectangle(brush, new Rectangle(pt, new Size(sz, sz)));
            }
        }
    }


    public class FiberImageDefectCount
    {
        public int GreaterThanWidth { get; set; }
        public int LessThanEqualWidth { get; set; }
        public int Count { get; set; }

        public bool Failing { get; set; }
    }

}
