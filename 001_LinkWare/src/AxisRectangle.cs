using System;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Class used to describe a rectangle that exists within the Cartesian plane with 2 axes (x and y)
    /// </summary>
    public class AxisRectangle
    {
        /// <summary>
        /// Describes the range of all points contained within the Axis Rectangle
        /// </summary>
        public PointDouble Range = new PointDouble();
        /// <summary>
        /// Describes the center point of the Axis Rectangle (below)
        /// (Corners: P1 + Range.X/2, P1 + Range.Y/2) - Top Right
        ///           (P1 - Range.X/2, P1 + Range.Y/2) - Top Left
        ///           (P1 + Range.X/2, P1 - Range.Y/2) - Bottom Right
        ///           (P1 - Range.X/2, P1 - Range.Y/2) - Bottom Left
        /// </summary>
        public PointDouble Center = new PointDouble();

        /// <summary>
        /// Constructor
        /// </summary>
        public AxisRectangle()
        {
        }

        /// <summary>
        /// Constructor, using values for range and width
        /// </summary>
        /// <param name="xMin">MinX</param>
        /// <param name="xMax">MaxX</param>
        /// <param name="yMin">MinY</param>
        /// <param name="yMax">MaxY</param>
        public AxisRectangle(double xMin, double xMax, double yMin, double yMax)
        {
            // Stores the bounds as a center and a range, so xMin=2, xMax=10 gives Center.X=6 and
            // Range.X=8; a min above its max yields a negative range.
            SetRectangle(xMin, xMax, yMin, yMax);
        }

        /// <summary>
        /// </summary>
        /// <returns>An exact copy of this AxisRectangle</returns>
        public AxisRectangle Clone()
        {
            // The copy is built field by field instead of through the bounds constructor, so no
            // center or range is recomputed.
            AxisRectangle clone = new AxisRectangle();
            clone.Range = this.Range;
            clone.Center = this.Center;
            return clone;
        }

        /// <summary>
        /// X Value for the left edge of the rectangle (MinX)
        /// </summary>
        public double Left { get { return Center.X - Range.X / 2; } }

        /// <summary>
        /// X Value for the right edge of the rectangle (MaxX)
        /// </summary>
        public double Right { get { return Center.X + Range.X / 2; } }

        /// <summary>
        /// Y Value for the top edge of the rectangle (MaxY)
        /// </summary>
        public double Top { get { return Center.Y + Range.Y / 2; } }

        /// <summary>
        /// Y Value for the bottom edge of the rectangle (MinY)
        /// </summary>
        public double Bottom { get { return Center.Y - Range.Y / 2; } }

        /// <summary>
        /// Calculates the magnification between two axes
        /// </summary>
        /// <param name="fullScaleAxisRect">The threshold/maximum rectangle</param>
        /// <returns>X and Y magnification in terms of  fullScaleAxisRect Y Magnification</returns>
        public PointDouble Magnification(AxisRectangle fullScaleAxisRect)
        {
            // Each ratio is full-scale range over this range; a 100-wide full scale over a 25-wide
            // view gives X=4. A zero range here divides to infinity or NaN.
            return new PointDouble { X = fullScaleAxisRect.Range.X / this.Range.X, Y = fullScaleAxisRect.Range.Y / this.Range.Y };
        }

        /// <summary>
        /// Calcultes the new center point for the rectangle under an AxisFactor change
        /// Preserves the old center so long as the new rectangle bounds (at the current scale)
        /// adhere to a given threshold rectangle (fullScale)
        /// </summary>
        /// <param name="axisFactor">Axis factor to multiply by 2 to get widths/heights</param>
        /// <param name="center">previous center</param>
        /// <param name="fullScale">The threshold/maximum rectangle</param>
        /// <returns>New center point which preserves the original but whose rectangle bounds do not exceed the fullScaleRect limits</returns>
        public System.Drawing.PointF AdjustZoomCenter(double axisFactor, PointDouble center, AxisRectangle fullScale)
        {
            // Scales the current range by axisFactor about the caller's center, then slides that
            // center so the new edges fall back inside fullScale.
            AxisRectangle newRect = new AxisRectangle();
            newRect.Range.X = this.Range.X * axisFactor;
            newRect.Range.Y = this.Range.Y * axisFactor;
            newRect.Center = center;

            // The X axis is clamped only while the current width fits in the full scale. A wider
            // view would be pushed against one edge and spill over the other.
            if (this.Range.X <= fullScale.Range.X)
            {
                // Only one edge is corrected. For example, fullScale 0..100 with a new 0-centered
                // width of 20 gives Left=-10, so the center moves +10 to 10.
                if (newRect.Left < fullScale.Left)
                {
                    newRect.Center.X += (fullScale.Left - newRect.Left);
                }
                else if (newRect.Right > fullScale.Right)
                {
                    newRect.Center.X -= (newRect.Right - fullScale.Right);
                }
            }

            // The Y axis follows the same rule as X, checking the bottom edge first and then the
            // top edge.
            if (this.Range.Y <= fullScale.Range.Y)
            {
                if (newRect.Bottom < fullScale.Bottom)
                {
                    newRect.Center.Y += (fullScale.Bottom - newRect.Bottom);
                }
                else if (newRect.Top > fullScale.Top)
                {
                    newRect.Center.Y -= (newRect.Top - fullScale.Top);
                }
            }

            return newRect.Center.PointF;
        }

        /// <summary>
        /// Adjusts this axis rectangle and points to the maximum extent of both, by X/Y coordinates
        /// </summary>
        /// <param name="other"></param>
        public void Union(AxisRectangle other)
        {
            if (other != null)
            {
                // The result is the smallest rectangle holding both. Union of 0..10 and 5..20 on X
                // gives 0..20.
                double left = other.Left < Left ? other.Left : Left;
                double right = other.Right > Right ? other.Right : Right;
                double top = other.Top > Top ? other.Top : Top;
                double bottom = other.Bottom < Bottom ? other.Bottom : Bottom;

                // SetRectangle takes its arguments as min then max, so bottom is passed before
                // top.
                SetRectangle(left, right, bottom, top);
            }
        }
        /// <summary>
        /// </summary>
        /// <param name="pt">Point in the Graph object</param>
        /// <returns>Whether the point specified is contained within this rectangle</returns>
        public bool ContainsPoint(System.Drawing.PointF pt)
        {
            // The edges are inclusive, so a point lying exactly on the border counts as inside.
            return (pt.X >= Left && pt.X <= Right && pt.Y >= Bottom && pt.Y <= Top);
        }

        #region PrivateMembers
        private void SetRectangle(double xMin, double xMax, double yMin, double yMax)
        {
            Range.X = xMax - xMin;
            Center.X = (xMax + xMin) / 2.0;

            Range.Y = yMax - yMin;
            Center.Y = (yMax + yMin) / 2.0;
        }
        #endregion
    }
}
