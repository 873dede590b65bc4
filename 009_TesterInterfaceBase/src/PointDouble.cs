using System;
using System.Drawing;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Convenience class: a point where X and Y coordinates are doubles. The Y coordinates 
    /// can be NaN.
    /// </summary>
    public struct PointDouble
    {
        /// <summary>
        /// X-coordinate
        /// </summary>
        public double X;
        /// <summary>
        /// Y-coordinate, can be NaN
        /// </summary>
        public double Y;
        /// <summary>
        /// Make the point undefined
        /// </summary>
        public void Invalidate()
        {
            // After this, IsValid is false and the PointF conversion gives NaN for both
            // coordinates.
            X = Y = Double.NaN;
        }
        /// <summary>
        /// Check if a point is valid (i.e. if neither X nor Y is NaN)
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            return !Double.IsNaN(X) && !Double.IsNaN(Y);
        }
        /// <summary>
        /// The point as a PointF
        /// </summary>
        public PointF PointF
        {
            get
            {
                // Both coordinates become NaN if either one is NaN, so a half-valid point never
                // reaches drawing code.
                if (!IsValid())
                    return new PointF(float.NaN, float.NaN);
                return new PointF((float)X, (float)Y);
            }
        }
        /// <summary>
        /// The implicit conversion follows the same NaN rule as the PointF property.
        /// </summary>
        public static implicit operator PointF(PointDouble ptDbl)
        {
            return ptDbl.PointF;
        }
    }
}
