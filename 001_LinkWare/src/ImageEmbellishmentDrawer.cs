using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Handles drawing embellishments (i.e. rings, grid, defects, etc.) over top of a FiberImageTest image.
    /// </summary>
    public class ImageEmbellishmentDrawer
    {
        private FiberImageTest m_test;      // The test being drawn
        private bool m_showRings;           // The current 'show rings' setting
        private bool m_showGrid;            // The current 'show grid' setting
        private bool m_showDefects;         // The current 'show defects' setting
        private Size m_renderSize;          // The size of the image being rendered.
        private Point m_centerScaled;       // Scaled center of the ferrule
        private RingSettings m_usersRingSettings;   // The user's selected ring settings (can be changed from what the test has)

        // Cached drawing tools for defects
        private SolidBrush m_passBrush = null;
        private SolidBrush m_failBrush = null;
        private Pen m_passPen = null;
        private Pen m_failPen = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ImageEmbellishmentDrawer(bool showRings, bool showGrid, bool showDefects)
        {
            m_showRings = showRings;
            m_showGrid = showGrid;
            m_showDefects = showDefects;
        }

        /// <summary>
        /// Cleans up cached objects.
        /// </summary>
        public void Dispose()
        {
            if (m_passBrush != null)
            {
                m_passBrush.Dispose();
                m_passBrush = null;
            }
            if (m_failBrush != null)
            {
                m_failBrush.Dispose();
                m_failBrush = null;
            }
            if (m_passPen != null)
            {
                m_passPen.Dispose();
                m_passPen = null;
            }
            if (m_failPen != null)
            {
                m_failPen.Dispose();
                m_failPen = null;
            }
        }

        /// <summary>
        /// Sets the image test to be drawn.
        /// </summary>
        public FiberImageTest ImageTest { set { m_test = value; } }

        /// <summary>
        /// Sets the user's ring settings.
        /// </summary>
        public RingSettings UserRingSettings { set { m_usersRingSettings = value; } }

        /// <summary>
        /// Sets the ImageEmbellishmentDrawer's dest render size.
        /// </summary>
        public Size RenderSize { set { m_renderSize = value; m_centerScaled = Point.Empty; } }

        /// <summary>
        /// Sets the show rings setting.
        /// </summary>
        public bool ShowRings { set { m_showRings = value; } }

        /// <summary>
        /// Sets the show grid setting.
        /// </summary>
        public bool ShowGrid { set { m_showGrid = value; } }

        /// <summary>
        /// Sets the show defects setting.
        /// </summary>
        public bool ShowDefects { set { m_showDefects = value; } }

        /// <summary>
        /// Clears all data.
        /// </summary>
        public void Reset()
        {
            m_test = null;
            m_usersRingSettings = null;
            m_renderSize = Size.Empty;
            m_centerScaled = Point.Empty;
        }

        /// <summary>
        /// Indicates true if the object is able to draw its contents using the values from previous call to the 
        /// UserRingSettings, ImageTest, and RenderSize properties.
        /// </summary>
        public bool IsReadyForDrawing
        {
            get
            {
                // Ready needs a test, a render size, and either user ring settings or rings stored
                // in the test; without one of the last two there is nothing to size the rings
                // from.
                if (m_test != null && 
                    (m_usersRingSettings != null || m_test.HasRings) && 
                    m_renderSize != Size.Empty)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Updates the scaled center of the ferrule (note, not scaled by zoom level, but scaled to the render size and 
        /// position within the render size).
        /// </summary>
        /// <param name="scaledCenter"></param>
        public void UpdateScaledCenter(Point scaledCenter)
        {
            // Center edits are ignored when there are no user ring settings, because the stored
            // center would have nowhere to be pushed back to.
            if (m_usersRingSettings != null)
            {
                m_centerScaled = scaledCenter;
                // The ring settings get the scale along with the center, presumably so they can
                // keep an unscaled copy; call this only after RenderSize and ImageTest are set,
                // since GetScale divides by the test's image height.
                m_usersRingSettings.SetCenter(m_centerScaled, GetScale());
            }
        }

        /// <summary>
        /// Updates the X position of the scaled center of the ferrule (note, not scaled by zoom level, but scaled to the render size and 
        /// position within the render size).
        /// </summary>
        /// <param name="newX"></param>
        public void UpdateScaledCenterX(int newX)
        {
            if (m_usersRingSettings != null)
            {
                // Only X changes; Y keeps its last value, which is still Point.Empty's 0 if no
                // center was set or calculated yet.
                m_centerScaled.X = newX;
                m_usersRingSettings.SetCenter(m_centerScaled, GetScale());
            }
        }

        /// <summary>
        /// Updates the Y position of the scaled center of the ferrule (note, not scaled by zoom level, but scaled to the render size and 
        /// position within the render size).
        /// </summary>
        /// <param name="newY"></param>
        public void UpdateScaledCenterY(int newY)
        {
            if (m_usersRingSettings != null)
            {
                m_centerScaled.Y = newY;
                m_usersRingSettings.SetCenter(m_centerScaled, GetScale());
            }
        }

        /// <summary>
        /// Draws the supported embellishments in the order of rings, grid lines, and defects using current settings 
        /// and data passed into the object.
        /// </summary>
        /// <param name="g"></param>
        public void Draw(System.Drawing.Graphics g)
        {
            if (g == null || IsReadyForDrawing == false)
            {
                return;
            }

            // Point.Empty doubles as the "not yet computed" marker, so a real center at (0,0) is
            // recomputed on every draw; RenderSize resets it to force recalculation after a
            // resize.
            if (m_centerScaled == Point.Empty)
            {
                m_centerScaled = CalculateScaledCenter();
            }

            if (m_showRings)
            {
                DrawRings(g);
            }

            // The grid is only drawn while rings are shown, so turning rings off hides the grid
            // even if ShowGrid is true.
            if (m_showRings && m_showGrid)
            {
                DrawGrid(g);
            }

            if (m_showDefects)
            {
                DrawDefects(g);
            }
        }

        /// <summary>
        /// Gets the current scaled center of the ferrule.
        /// </summary>
        public Point ScaledCenter
        {
            get
            {
                if (m_centerScaled == Point.Empty)
                {
                    m_centerScaled = CalculateScaledCenter();
                }
                return m_centerScaled;
            }
        }

        /// <summary>
        /// Gets and sets the 400x magnification setting.
        /// True represents 400x, false represents 250x.
        /// </summary>
        public bool Magnification400
        {
            // The settings store a 250x flag, so this property inverts it; with no ring settings
            // it reads false (250x) and writes are dropped.
            set { if (m_usersRingSettings != null) m_usersRingSettings.Mag250 = !value; }
            get { return m_usersRingSettings == null ? false : !m_usersRingSettings.Mag250; } 
        }

        /// <summary>
        /// Gets and sets the Multimode setting.
        /// True represents Multimode, false represents Singlemode.
        /// </summary>
        public bool Multimode
        {
            set { if (m_usersRingSettings != null) m_usersRingSettings.Multimode = value; }
            get { return m_usersRingSettings == null ? false : m_usersRingSettings.Multimode; }
        }

        #region Private Methods

        /// <summary>
        /// Draws the rings for a fiber face by reverse calculating what the radius would be in pixels given the 
        /// micron value and pixels per micron values.
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawRings(System.Drawing.Graphics graphics)
        {
            float scale = GetScale();
            float pixelsPerMicron = m_test.PixelsPerMicron;
            // With no calibration, rings are skipped entirely rather than drawn at a meaningless
            // size (the grid instead falls back to 1 px/µm).
            if (Single.IsNaN(pixelsPerMicron) || pixelsPerMicron == 0)
            {
                return;
            }
            // Any magnification other than 250x scales pixels per micron by 1.6, the 400/250
            // ratio; e.g. 2.0 px/µm becomes 3.2.
            if (m_usersRingSettings != null && m_usersRingSettings.Mag250 == false)
            {
                pixelsPerMicron *= 1.6f;
            }
            bool hasCore = (m_test != null && m_test.HasCoreRing);
            bool hasCladding = (m_test != null && m_test.HasRings);

            // When the test has no core ring the default core is 25 µm for singlemode and 65 µm
            // for multimode; with no user settings it falls to 65.
            float coreRingDiameterMicrons = hasCore ? m_test.Core :         (m_usersRingSettings != null && m_usersRingSettings.Multimode == false) ? 25f : 65f;
            // Cladding, adhesive and contact all key off HasRings, so a test with rings supplies
            // all three diameters or none.
            float claddingRingDiameterMicrons = hasCladding ? m_test.Cladding : 110f;
            float adhesiveRingDiameterMicrons = hasCladding ? m_test.Adhesive : 135f;
            float contactRingDiameterMicrons = hasCladding ? m_test.Contact : 250f;

            // core ring
            float coreRingDiameterPixels = coreRingDiameterMicrons * pixelsPerMicron * scale;
            float radiusPixels = coreRingDiameterPixels / 2f;
            PointF point = new PointF(m_centerScaled.X - radiusPixels, m_centerScaled.Y - radiusPixels);
            SizeF size = new SizeF(coreRingDiameterPixels, coreRingDiameterPixels);
            RectangleF rect = new RectangleF(point, size);
            graphics.DrawEllipse(Pens.Yellow, rect);

            // cladding ring
            float claddingRingDiameterPixels = claddingRingDiameterMicrons * pixelsPerMicron * scale;
            radiusPixels = claddingRingDiameterPixels / 2f;
            point = new PointF(m_centerScaled.X - radiusPixels, m_centerScaled.Y - radiusPixels);            
            size = new SizeF(claddingRingDiameterPixels, claddingRingDiameterPixels);
            rect = new RectangleF(point, size);
            graphics.DrawEllipse(Pens.Chartreuse, rect);
            
            // adhesive ring
            float adhesiveRingDiameterPixels = adhesiveRingDiameterMicrons * pixelsPerMicron * scale;
            radiusPixels = adhesiveRingDiameterPixels / 2f;
            point = new PointF(m_centerScaled.X - radiusPixels, m_centerScaled.Y - radiusPixels);
            size = new SizeF(adhesiveRingDiameterPixels, adhesiveRingDiameterPixels);
            rect = new RectangleF(point, size);
            graphics.DrawEllipse(Pens.Chartreuse, rect);
            
            // contact ring
            float contactRingDiameterPixels = contactRingDiameterMicrons * pixelsPerMicron * scale;
            radiusPixels = contactRingDiameterPixels / 2f;
            point = new PointF(m_centerScaled.X - radiusPixels, m_centerScaled.Y - radiusPixels);
            size = new SizeF(contactRingDiameterPixels, contactRingDiameterPixels);
            rect = new RectangleF(point, size);
            graphics.DrawEllipse(Pens.Blue, rect);
        }

        /// <summary>
        /// Draws a grid for a fiber face over the image using micron and pixels per micron to determine grid line spacing.
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawGrid(System.Drawing.Graphics graphics)
        {
            float scale = GetScale();
            float pixelsPerMicron = m_test.PixelsPerMicron;
            if (Single.IsNaN(pixelsPerMicron) || pixelsPerMicron == 0)
            {
                // Without calibration the grid still draws using 1 px/µm, so tick spacing is in
                // raw image pixels.
                pixelsPerMicron = 1;
            }
            if (m_usersRingSettings != null && m_usersRingSettings.Mag250 == false)
            {
                pixelsPerMicron *= 1.6f;
            }
            graphics.DrawLine(Pens.DimGray, 0, m_centerScaled.Y, m_renderSize.Width, m_centerScaled.Y);
            graphics.DrawLine(Pens.DimGray, m_centerScaled.X, 0, m_centerScaled.X, m_renderSize.Height);

            StringFormat horizontalFormat = new StringFormat();
            horizontalFormat.Alignment = StringAlignment.Center;
            StringFormat verticalFormat = new StringFormat();
            verticalFormat.LineAlignment = StringAlignment.Center;
            // The StringFormats and Font created here are not cached, unlike the defect brushes
            // and pens.
            Font font = new Font(FontFamily.GenericSansSerif, 8);

            float x = m_centerScaled.X * 1f;
            float y = m_centerScaled.Y * 1f;
            float lineLength = 5 * pixelsPerMicron * scale;
            float textOffset = pixelsPerMicron * scale;

            // horizontal lines
            for (int i = 1; i < 15; i++)
            {
                float distance = 25 * i * pixelsPerMicron * scale;
                graphics.DrawLine(Pens.DimGray, x + distance, y, x + distance, y + lineLength);
                graphics.DrawLine(Pens.DimGray, x - distance, y, x - distance, y + lineLength);
                if (i % 2 == 0 && i > 3)
                {
                    int num = i * 25;
                    graphics.DrawString(num.ToString(), font, Brushes.Black,
                        x + distance, y + lineLength + textOffset, horizontalFormat);
                    num *= -1;
                    // The label on the left-hand tick is the negated distance, e.g. -100 at x -
                    // 100 µm.
                    graphics.DrawString(num.ToString(), font, Brushes.Black,
                        x - distance, y + lineLength + textOffset, horizontalFormat);
                }
            }

            // vertical lines
            for (int i = 1; i < 15; i++)
            {
                float distance = 25 * i * pixelsPerMicron * scale;
                graphics.DrawLine(Pens.DimGray, x, y + distance, x + lineLength, y + distance);
                graphics.DrawLine(Pens.DimGray, x, y - distance, x + lineLength, y - distance);
                if (i % 2 == 0 && i > 3)
                {
                    int num = i * 25;
                    graphics.DrawString(num.ToString(), font, Brushes.Black,
                        x + lineLength + textOffset, y - distance, verticalFormat);
                    num *= -1;
                    // Vertically the sign flips: the tick above center (smaller y) is labelled
                    // positive and the one below negative.
                    graphics.DrawString(num.ToString(), font, Brushes.Black,
                        x + lineLength + textOffset, y + distance, verticalFormat);
                }
            }
        }

        /// <summary>
        /// Draws defects for a fiber face.
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawDefects(System.Drawing.Graphics graphics)
        {
            List<FiberImageDefectAbstract> defects = m_test.Defects;
            if (defects == null || defects.Count == 0)
            {
                return;
            }

            float scale = GetScale();

            Color passClr = Color.FromArgb(32, 0, 255, 0);  // translucent green
            Color failClr = Color.FromArgb(32, 255, 0, 0);  // translucent red

            // Brushes and pens are built once and reused across draws; Dispose releases them and
            // nulls them so a later draw recreates them.
            if (m_passBrush == null)
            {
                m_passBrush = new SolidBrush(passClr);
            }
            if (m_failBrush == null)
            {
                m_failBrush = new SolidBrush(failClr);
            }
            if (m_passPen == null)
            {
                // The pens are 6 units wide and share the translucent (alpha 32) pass/fail colors.
                m_passPen = new Pen(m_passBrush, 6.0f);
            }
            if (m_failPen == null)
            {
                m_failPen = new Pen(m_failBrush, 6.0f);
            }

            FiberImageDefectDrawingTools drawingTools = new FiberImageDefectDrawingTools();

            drawingTools.PassingColor = passClr;
            drawingTools.PassingBrush = m_passBrush;
            drawingTools.PassingPen = m_passPen;
            drawingTools.FailingColor = failClr;
            drawingTools.FailingBrush = m_failBrush;
            drawingTools.FailingPen = m_failPen;
            
            foreach (FiberImageDefectAbstract d in defects)
            {
                d.Draw(graphics, drawingTools, scale);
            }
        }

        /// <summary>
        /// Returns the scaling multiplier by comparing the destination image's render size with the test's 
        /// configured image pixels height value.
        /// </summary>
        /// <returns></returns>
        private float GetScale()
        {
            // Scale is render height over image height; e.g. a 480 px image shown 240 px tall
            // gives 0.5. An image height of 0 gives infinity rather than an exception, since this
            // is float division.
            return (float)m_renderSize.Height / (float)m_test.ImagePixelsHeight;
        }

        /// <summary>
        /// Calculates the scaled center of the ferrule (note, not scaled by zoom level, but scaled to the render size and 
        /// position within the render size).
        /// </summary>
        /// <returns></returns>
        private Point CalculateScaledCenter()
        {
            // If the test's center is set, use it, otherwise use the rings settings, otherwise use Point.Empty;
            Point center = m_test.ValidCenter ? new Point(m_test.CenterX, m_test.CenterY) :
                m_usersRingSettings != null ? m_usersRingSettings.Center :
                Point.Empty;

            if (center != Point.Empty)
            {
                float scale = GetScale();

                // Adding 0.5 before the int cast rounds to nearest for non-negative coordinates,
                // e.g. 100.6 → 101.
                Point pt = new Point(
                    ((int)(center.X * scale + 0.5f)),
                    ((int)(center.Y * scale + 0.5f)));
                return pt;
            }
            else
            {
                return new Point(m_renderSize.Width / 2, m_renderSize.Height / 2);
            }
        }

        #endregion Private Methods

    }
}
