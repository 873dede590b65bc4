/*
 * Adapts a System.Drawing.Graphics to the IGraphics interface. The constructor records once
 * whether a Graphics was supplied, and every property and drawing method except DrawGraph checks
 * that flag. When the flag is false, or when a pen, brush, font or string is missing, they return
 * zero, empty or pixel values or draw nothing. MeasureText measures a whole string through
 * character ranges and scales its width by a correction factor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace LinkWare
{
    public class GraphicsWrap : IGraphics
    {
        public GraphicsWrap( System.Drawing.Graphics graphics )
        {
	        m_graphics = graphics;
            m_ok = m_graphics != null;
            m_textMeasureCorrection = 1f;

            if (m_ok)
            {
                // Antialiased text is set on the caller's Graphics object itself, so the setting
                // stays after this wrapper is gone.
                m_graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }
        }
        public Graphics SystemGraphics
        {
            get { return(m_graphics); }
        }
        public System.Drawing.Graphics GraphicsInstance
        {
            get { return m_graphics; }
        }

        public float DpiX 
        { 
            get { return m_ok ? m_graphics.DpiX : 0f; }
        }

        public float DpiY 
        { 
            get { return m_ok ? m_graphics.DpiY : 0f; }
        }

        public GraphicsUnit PageUnits 
        { 
            get { return m_ok ? m_graphics.PageUnit : GraphicsUnit.Pixel; }
        }

        public Size PageSize 
        { 
            get 
			{ 
				// ToSize truncates, so a clip of 100.7 by 50.9 reports 100 by 50.
				return m_ok ? m_graphics.VisibleClipBounds.Size.ToSize() : Size.Empty;
			}
        }

        public void DrawImage(Image image, RectangleF rect)
        {
            if (m_ok && image != null)
                m_graphics.DrawImage(image, rect);
        }

        public void DrawLine(Pen pen, PointF pt1, PointF pt2)
        {
            if (m_ok && pen != null)
                m_graphics.DrawLine(pen, pt1, pt2);
        }

        public void DrawLines(Pen pen, PointF[] pts)
        {
            if (m_ok && pen != null)
                m_graphics.DrawLines(pen, pts);
        }

        public void DrawString( String s, Font font, Brush brush, PointF point )
        {
            if (m_ok && !String.IsNullOrEmpty(s) && font != null && brush != null)
                m_graphics.DrawString(s, font, brush, point);
        }

        public void DrawString(String s, Font font, Brush brush, PointF point, StringFormat format)
        {
            if (m_ok)
            { 
                // A null format falls back to the plain overload, which repeats the argument
                // checks.
                if (null == format)
                    DrawString( s, font, brush, point );
                else if (!String.IsNullOrEmpty(s) && font != null && brush != null)
                    m_graphics.DrawString(s, font, brush, point, format);
            }
        }

        public void DrawRectangle( Pen pen, RectangleF rect )
        {
            if (m_ok && pen != null)
                m_graphics.DrawRectangle( pen, Rectangle.Ceiling(rect) );
        }

        public void FillRectangle( Brush brush, RectangleF rect )
        {
            if (m_ok && brush != null)
                m_graphics.FillRectangle(brush, rect);
        }

        public void FillPolygon(Brush brush, PointF[] pts)
        {
            // A polygon needs at least three points; shorter or null arrays draw nothing.
            if (m_ok && brush != null && pts != null && pts.Length > 2)
                m_graphics.FillPolygon(brush, pts);
        }

        public float TextSizeCorrection
        {
            set 
            { 
                // Values outside 0.5 up to but not including 2 are ignored and keep the previous
                // factor, which starts at 1.
                if ((value >= 0.5f) && (value < 2f))
                    m_textMeasureCorrection = value; 
            }
        }
        public SizeF MeasureText(String s, Font font)
        {
            if (m_ok && !String.IsNullOrEmpty(s) && font != null)
            {
                // One range spanning the whole string yields one region, and its bounds within a
                // 1000 by 1000 layout box give the text size.
                RectangleF rect = new RectangleF(0f, 0f, 1000f, 1000f);
                CharacterRange[] ranges =  {new CharacterRange(0, s.Length)};
                StringFormat f = new StringFormat();
                f.SetMeasurableCharacterRanges(ranges);
                Region[] regions = m_graphics.MeasureCharacterRanges(s, font, rect, f);
                rect = regions[0].GetBounds(m_graphics);
                f.Dispose();
                // Only the width is corrected, so a measured width of 100 with factor 1.1 returns
                // 110.
                rect.Width *= m_textMeasureCorrection;
                return rect.Size;
            }
            else
                return SizeF.Empty;
        }

		public void DrawGraph(Graph g, RectangleF rect)
		{
			// This method has no m_ok check, so a null graphics is passed on to Graph.Draw.
			if (g != null)
				g.Draw(m_graphics, rect);
		}

        private Graphics m_graphics;
        private bool m_ok;
        private float m_textMeasureCorrection;
    }
}
