/*
 * Holds a ring's center and two mode flags, and moves that center from a position given in scaled
 * screen coordinates. SetCenter adjusts each unscaled coordinate until scaling it with half-up
 * rounding gives the requested screen value, with a bounded number of tries per axis.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Newtonsoft.Json;

namespace LinkWare
{
    public class RingSettings
    {
        /// <summary>
        /// The check retry++ &lt;= MAX_RETRIES allows up to 11 correction passes per axis.
        /// </summary>
        private const int MAX_RETRIES = 10;

        public Point Center;
        public bool Multimode;
        public bool Mag250;
        public RingSettings(Point center, bool mm, bool mag250)
        {
            Center = center;
            Multimode = mm;
            Mag250 = mag250;
        }

        public RingSettings Clone()
        {
            // Point is a struct, so the copy's center can change without affecting this one.
            RingSettings ret = new RingSettings(Center, Multimode, Mag250);
            return ret;
        }

        public void SetCenter(Point centerScaledNew, float scale)
        {
            // Drawing operation scales and converts float to int with truncation rather than rounding, so this is basically a "reverse" operation on drawing to achieve stability of screen position
            int centerScaledX = (int)((float)Center.X * scale + 0.5f);
            int centerScaledY = (int)((float)Center.Y * scale + 0.5f);
            int retry = 0;
            // Example: scale 2, Center.X 10, new X 26: delta 6 gives step 3, Center.X becomes 13,
            // and 13 scales to 26, so the loop stops.
            while (centerScaledX != centerScaledNew.X && retry++ <= MAX_RETRIES)
            {
                float delta = ((float)centerScaledNew.X - centerScaledX);
                // The screen delta is converted to unscaled units and rounded away from zero
                // before truncation.
                Center.X += (int)(delta / scale + (delta>0? 0.5f : -0.5f));
                centerScaledX = (int)((float)Center.X * scale + 0.5f);
            }
            retry = 0;
            // The Y axis gets its own retry budget.
            while (centerScaledY != centerScaledNew.Y && retry++ <= MAX_RETRIES)
            {
                float delta = ((float)centerScaledNew.Y - centerScaledY);
                Center.Y += (int)(delta / scale + (delta > 0 ? 0.5f : -0.5f));
                centerScaledY = (int)((float)Center.Y * scale + 0.5f);
            }
        }
    }
}
