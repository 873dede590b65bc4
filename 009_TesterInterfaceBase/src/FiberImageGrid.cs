/*
 * Draws a micron-scaled crosshair over a fiber image: two axis lines through the image centre,
 * tick marks at a fixed micron spacing along each axis, and numeric labels on some ticks. A
 * constructor converts micron sizes to whole pixels once, either from explicit arguments or from a
 * zone-ring object that also supplies the centre and pixels-per-micron. Each Draw then multiplies
 * those unscaled pixel values by a display scale. The first Draw uses the grid's own font and
 * brush and labels every second tick, while the second takes pen, font and brush from a
 * drawing-tools object and also skips labels that NearRing flags.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace TesterInterfaceBase
{
    public class FiberImageGrid
    {
        Point m_centerPixels;  // center of image in pixels
        /// <summary>
        /// Unscaled image size in pixels; both Draw overloads treat a zero width as not initialized
        /// and draw nothing.
        /// </summary>
        Size m_imageSizePixels;

        /// <summary>
        /// Tick spacing in microns, which is also the step between successive tick values.
        /// </summary>
        int m_gridSizeMicron;
        float m_pixelsPerMicron;
        /// <summary>
        /// Tick spacing rounded to whole pixels at scale 1; Draw multiplies it by the display scale
        /// and rounds again.
        /// </summary>
        int m_gridSizePixels;
        int m_ticSizePixels;
        int m_ticLabelMarginPixels;
        /// <summary>
        /// Supplies centre and pixels-per-micron to the second constructor, and the NearRing test
        /// used by the second Draw overload.
        /// </summary>
        FiberImageZoneRings m_zoneRings;

        /// <summary>
        /// Font, pen and brush read only by the first Draw overload.
        /// </summary>
        Font m_font;
        Pen m_gridPen;
        Brush m_textBrush;

        /// <summary>
        /// Old constructor
        /// </summary>
        public FiberImageGrid (Point centerPixels, Size imageSizePixels, int gridSizeMicron, int ticSizeMicron, int ticLabelMarginMicron, float pixelsPerMicron)
        {
            m_centerPixels = centerPixels;
            m_imageSizePixels = imageSizePixels;

            m_gridSizeMicron = gridSizeMicron;
            m_pixelsPerMicron = pixelsPerMicron;

            // Adding 0.5 before truncating rounds to the nearest pixel for non-negative values,
            // e.g. 25 µm at 1.3 px/µm gives 32.5 + 0.5 = 33.
            m_gridSizePixels = (int)((m_gridSizeMicron * m_pixelsPerMicron) + 0.5f);
            m_ticSizePixels = (int)((ticSizeMicron * m_pixelsPerMicron) + 0.5f);
            m_ticLabelMarginPixels = (int)((ticLabelMarginMicron * m_pixelsPerMicron) + 0.5f);

            m_font = new Font(FontFamily.GenericSansSerif, 6.0f);
            m_gridPen = Pens.DimGray;
            m_textBrush = Brushes.Black;
        }

        public FiberImageGrid(FiberImageZoneRings zoneRings, Size imageSizePixels)
        {
            m_zoneRings = zoneRings;
            m_imageSizePixels = imageSizePixels;
            m_font = new Font(FontFamily.GenericSansSerif, 6.0f);
            m_gridPen = Pens.DimGray;
            m_textBrush = Brushes.Black;
            // Centre and scale come from the zone rings, so the grid lines up with the rings drawn
            // from the same object.
            m_centerPixels = zoneRings.CenterPixels;
            m_pixelsPerMicron = zoneRings.PixelsPerMicron;

            if (m_zoneRings != null)
            {
                // Divides the full width and height by pixels-per-micron to get the image size in
                // microns, rounded to whole microns.
                int imageHalfSizeMicronX = (int)(m_imageSizePixels.Width / m_pixelsPerMicron + 0.5f);
                int imageHalfSizeMicronY = (int)(m_imageSizePixels.Height / m_pixelsPerMicron + 0.5f);
                int imageMinHalfSizeMicron = Math.Min(imageHalfSizeMicronX, imageHalfSizeMicronY);

                // Example: 640x480 px at 2 px/µm gives 320 and 240 µm, so the minimum of 240 takes
                // the 25 µm branch with 10 px ticks and a 4 px margin.
                if (imageMinHalfSizeMicron < 150)  // implies image display area is less than 150 x 150 microns
                {
                    m_gridSizeMicron = 10;  // used for tic mark spacing
                    m_ticSizePixels = (int)(2 * m_pixelsPerMicron + 0.5f);
                    m_ticLabelMarginPixels = (int)(1 * m_pixelsPerMicron + 0.5f);
                }
                else
                {
                    m_gridSizeMicron = 25;  // used for tic mark spacing
                    m_ticSizePixels = (int)(5 * m_pixelsPerMicron + 0.5f);
                    m_ticLabelMarginPixels = (int)(2 * m_pixelsPerMicron + 0.5f);
                }

                // Continuing the example, 25 µm at 2 px/µm gives a 50 px tick step.
                m_gridSizePixels = (int)((m_gridSizeMicron * m_pixelsPerMicron) + 0.5f);
            }
        }

        public Point CenterPixels
        {
            get { return m_centerPixels; }
            // Changing the centre here moves the crosshair without recomputing any spacing.
            set { m_centerPixels = value; }
        }

        /// <summary>
        /// scale maps unscaled image pixels to drawn pixels; every position and length below is
        /// multiplied by it and rounded.
        /// </summary>
        public void Draw(Graphics graphics, float scale)
        {
            // if image and grid are not initialized, return
            if (float.IsNaN(m_pixelsPerMicron) || m_pixelsPerMicron == 0 || m_imageSizePixels.Width == 0)
            {
                return;
            }

            int centerX = (int)((m_centerPixels.X * scale) + 0.5f);
            int centerY = (int)((m_centerPixels.Y * scale) + 0.5f);
            int imageWidth = (int)((m_imageSizePixels.Width * scale) + 0.5f);
            int imageHeight = (int)((m_imageSizePixels.Height * scale) + 0.5f);

            // Axis lines span the full scaled image, whatever the centre position.
            graphics.DrawLine(Pens.DimGray, 0, centerY, imageWidth, centerY);
            graphics.DrawLine(Pens.DimGray, centerX, 0, centerX, imageHeight);

            // Centres each horizontal-axis label on its tick's x position, with the text starting
            // at y.
            StringFormat formatCenter = new StringFormat();
            formatCenter.Alignment = StringAlignment.Center;

            // Centres each vertical-axis label on its tick's y position, left-aligned, so the text
            // starts just right of the tick.
            StringFormat formatLeft = new StringFormat();
            formatLeft.LineAlignment = StringAlignment.Center;

            // Tick length and label gap are fixed here at 2 µm and 1 µm, independent of the
            // spacing chosen by the constructor.
            int ticSize = (int)((2 * m_pixelsPerMicron * scale) + 0.5f);
            int ticLabelMargin = (int)((1 * m_pixelsPerMicron * scale) + 0.5f);
            // The already rounded pixel step is scaled and rounded again, so tick positions can
            // drift slightly from exact micron spacing far from the centre. If this rounds to 0,
            // no ticks are drawn.
            int gridSize = (int)((m_gridSizePixels * scale) + 0.5f);
            if (gridSize <= 0)
            {
                return;
            }
            int gridSizeMicron = m_gridSizeMicron;
            // Ticks are placed in pairs mirrored about the centre, out to half the scaled image
            // width. Example: a 50 px step at scale 0.5 is 25 px, and a scaled width of 320 gives
            // i = 25..150, six ticks on each side.
            for (int i = gridSize; i < (imageWidth / 2); i += gridSize)
            {
                Point pointA = new Point(centerX + i, centerY);
                Point pointB = new Point(centerX + i, centerY + ticSize);
                graphics.DrawLine(m_gridPen, pointA, pointB);

                pointA = new Point(centerX - i, centerY);
                pointB = new Point(centerX - i, centerY + ticSize);
                graphics.DrawLine(m_gridPen, pointA, pointB);

                // True only when the running value is an even multiple of the spacing, so with 25
                // µm spacing the labels read 50, 100, 150 and so on.
                if ((gridSizeMicron % (2 * m_gridSizeMicron)) == 0)
                {
                    string text = gridSizeMicron.ToString();
                    float x = centerX + i;
                    float y = centerY + ticSize + ticLabelMargin;
                    graphics.DrawString(text, m_font, m_textBrush, x, y, formatCenter);

                    // Ticks left of centre carry the same magnitude with a minus sign.
                    text = "-" + text;
                    x = centerX - i;
                    graphics.DrawString(text, m_font, m_textBrush, x, y, formatCenter);
                }

                gridSizeMicron += m_gridSizeMicron;
            }

            gridSizeMicron = m_gridSizeMicron;
            // Same pattern along the vertical axis, running to half the scaled image height.
            for (int i = gridSize; i < (imageHeight / 2); i += gridSize)
            {
                Point pointA = new Point(centerX, centerY + i);
                Point pointB = new Point(centerX + ticSize, centerY + i);
                graphics.DrawLine(m_gridPen, pointA, pointB);

                pointA = new Point(centerX, centerY - i);
                pointB = new Point(centerX + ticSize, centerY - i);
                graphics.DrawLine(m_gridPen, pointA, pointB);

                if ((gridSizeMicron % (2 * m_gridSizeMicron)) == 0)
                {
                    // Screen y grows downward, so ticks below the centre are labelled negative and
                    // ticks above positive.
                    string text = "-" + gridSizeMicron.ToString();
                    float x = centerX + ticSize + ticLabelMargin;
                    float y = centerY + i;
                    graphics.DrawString(text, m_font, m_textBrush, x, y, formatLeft);

                    text = gridSizeMicron.ToString();
                    y = centerY - i;
                    graphics.DrawString(text, m_font, m_textBrush, x, y, formatLeft);
                }

                gridSizeMicron += m_gridSizeMicron;
            }
        }

        /// <summary>
        /// Same layout as the first Draw, but pens, font and brush come from drawingTools, and
        /// labels alternate via a flag and skip values flagged by NearRing.
        /// </summary>
        public void Draw(Graphics graphics, FiberImageGridDrawingTools drawingTools, float scale)
        {
            // Returns without drawing when there is no graphics or tools object, or when the scale
            // and size are not set up.
            if (graphics == null || float.IsNaN(m_pixelsPerMicron) || m_pixelsPerMicron == 0 || m_imageSizePixels.Width == 0 || drawingTools == null)
            {
                return;
            }

            Pen axisLinePen = drawingTools.AxisLinePen;
            Pen ticMarkPen = drawingTools.TicMarkPen;
            Font textFont = drawingTools.TextFont;
            Brush textColorBrush = drawingTools.TextColorBrush;

            int centerX = (int)((m_centerPixels.X * scale) + 0.5f);
            int centerY = (int)((m_centerPixels.Y * scale) + 0.5f);
            int imageWidth = (int)((m_imageSizePixels.Width * scale) + 0.5f);
            int imageHeight = (int)((m_imageSizePixels.Height * scale) + 0.5f);

            // A null axis pen suppresses only the two axis lines; ticks and labels are still
            // drawn.
            if (axisLinePen != null)
            {
                graphics.DrawLine(axisLinePen, 0, centerY, imageWidth, centerY);
                graphics.DrawLine(axisLinePen, centerX, 0, centerX, imageHeight);
            }

            StringFormat formatCenter = new StringFormat();
            formatCenter.Alignment = StringAlignment.Center;

            StringFormat formatLeft = new StringFormat();
            formatLeft.LineAlignment = StringAlignment.Center;

            int ticSize = (int)((2 * m_pixelsPerMicron * scale) + 0.5f);
            int ticLabelMargin = (int)((1 * m_pixelsPerMicron * scale) + 0.5f);
            int gridSize = (int)((m_gridSizePixels * scale) + 0.5f);
            if (gridSize <= 0)
            {
                return;
            }
            int gridSizeMicron = m_gridSizeMicron;
            // Starts false so the first tick is never labelled; the flag allows a label on every
            // other tick.
            bool alternateOutputFlip = false;
            for (int i = gridSize; i < (imageWidth / 2); i += gridSize)
            {
                Point pointA = new Point(centerX + i, centerY);
                Point pointB = new Point(centerX + i, centerY + ticSize);
                graphics.DrawLine(ticMarkPen, pointA, pointB);

                pointA = new Point(centerX - i, centerY);
                pointB = new Point(centerX - i, centerY + ticSize);
                graphics.DrawLine(ticMarkPen, pointA, pointB);

                // Trace with 10 µm spacing: 10 sets the flag, 20 is labelled and clears it, 30
                // sets it again. If NearRing(40, 5) is true, 40 is not labelled and the flag stays
                // true, so 50 gets the label instead.
                if (alternateOutputFlip && (m_zoneRings.NearRing(gridSizeMicron, 5) == false))
                {
                    string text = gridSizeMicron.ToString();
                    float x = centerX + i;
                    float y = centerY + ticSize + ticLabelMargin;
                    graphics.DrawString(text, textFont, textColorBrush, x, y, formatCenter);

                    text = "-" + text;
                    x = centerX - i;
                    graphics.DrawString(text, textFont, textColorBrush, x, y, formatCenter);

                    alternateOutputFlip = false;
                }
                else
                {
                    alternateOutputFlip = true;
                }

                gridSizeMicron += m_gridSizeMicron;
            }

            // Both the value counter and the flag are reset so the vertical axis starts its own
            // pattern from the centre.
            gridSizeMicron = m_gridSizeMicron;
            alternateOutputFlip = false;
            for (int i = gridSize; i < (imageHeight / 2); i += gridSize)
            {
                Point pointA = new Point(centerX, centerY + i);
                Point pointB = new Point(centerX + ticSize, centerY + i);
                graphics.DrawLine(ticMarkPen, pointA, pointB);

                pointA = new Point(centerX, centerY - i);
                pointB = new Point(centerX + ticSize, centerY - i);
                graphics.DrawLine(ticMarkPen, pointA, pointB);

                if (alternateOutputFlip && (m_zoneRings.NearRing(gridSizeMicron, 5) == false))
                {
                    // Below-centre ticks get the minus sign, matching the first Draw.
                    string text = "-" + gridSizeMicron.ToString();
                    float x = centerX + ticSize + ticLabelMargin;
                    float y = centerY + i;
                    graphics.DrawString(text, textFont, textColorBrush, x, y, formatLeft);

                    text = gridSizeMicron.ToString();
                    y = centerY - i;
                    graphics.DrawString(text, textFont, textColorBrush, x, y, formatLeft);

                    alternateOutputFlip = false;
                }
                else
                {
                    alternateOutputFlip = true;
                }

                gridSizeMicron += m_gridSizeMicron;
            }

        }

    }
}
