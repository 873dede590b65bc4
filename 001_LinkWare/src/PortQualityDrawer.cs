using System.Linq;
using System.Drawing;
using static LinkWare.ReportWriter;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public class PortQualityDrawer
    {
        private OtdrBulkheadQuality m_portQuality;      // a reference to the port quality object to get data from
        private Font m_fontTitle;                         // font used to draw the "Port Quality" title
        private Font m_fontLabel;                       // font used to draw the "POOR" and "GOOD" labels

        // configurable spacing used by drawer when drawing
        private SizeF m_borderSpacing;                  // spacing between border and internal edges
        private SizeF m_titleSize;                      // size of the title text rendered
        private float m_titleSpacing;                   // spacing between title text and qual graphic
        private SizeF m_qualGraphicSize;                // size of the qual graphic
        private SizeF m_arrowSize;                      // size of the triangle arrow pointing to the current qual value
        private float m_arrowSpacing;                   // spacing between qual graphic and label text
        private SizeF m_poorLabelSize;                  // size of the poor label text
        private SizeF m_goodLabelSize;                  // size of the good label text

        private PointF m_location;                      // location of the port quality drawer
        private ConvertToReportUnits m_convertX;        // converter from inches or mm to app units horizontally
        private ConvertToReportUnits m_convertY;        // converter from inches or mm to app units vertically
        private TextMeasurer m_measureText;             // method to obtain text size using a font

        /// <summary>
        /// Constructor that takes the font for rendering, the text measuring object, and horizontal and vertical 
        /// conversion to report units.
        /// </summary>
        /// <param name="portQual"></param>
        /// <param name="fontTitle"></param>
        /// <param name="fontLabel"></param>
        /// <param name="measureText"></param>
        /// <param name="convertX"></param>
        /// <param name="convertY"></param>
        public PortQualityDrawer(OtdrBulkheadQuality portQual, Font fontTitle, Font fontLabel, TextMeasurer measureText, 
            ConvertToReportUnits convertX, ConvertToReportUnits convertY)
        {
            m_portQuality = portQual;
            m_fontTitle = fontTitle;
            m_fontLabel = fontLabel;
            m_convertX = convertX;
            m_convertY = convertY;
            m_measureText = measureText;

            m_borderSpacing = new SizeF(convertX(0.5f, ReportUnits.Inches), convertY(0.2f, ReportUnits.Inches));
            m_titleSpacing = convertY(0.05f, ReportUnits.Inches);
            m_arrowSpacing = convertY(0f, ReportUnits.Inches);

            m_titleSize = measureText(Txt.OTDR_PORT_QUALITY, fontTitle);
            m_poorLabelSize = measureText(Txt.POOR, m_fontLabel);
            m_goodLabelSize = measureText(Txt.GOOD, m_fontLabel);
            m_arrowSize = new SizeF(convertX(0.2f, ReportUnits.Inches), convertY(0.1f, ReportUnits.Inches));
            m_qualGraphicSize = new SizeF(convertX(2.4f, ReportUnits.Inches), convertY(.1f, ReportUnits.Inches));
        }

        /// <summary>
        /// Returns the width and height of the entire drawing area.
        /// </summary>
        public SizeF Size { get { return new SizeF(Width, Height); } }

        /// <summary>
        /// Returns the width of the drawing area.
        /// </summary>
        public float Width
        {
            get
            {
                // be sure qual graphic width is larger than title width
                float minWidth = m_qualGraphicSize.Width;
                if (m_titleSize.Width > minWidth)
                {
                    minWidth = m_titleSize.Width;
                }

                // add border spacing around the edges
                minWidth += 2f * m_borderSpacing.Width;
                return minWidth;
            }
            set
            {
                // Set the qual graphic width based on the requested total width.

                // be sure qual graphic width is larger than title width
                float minWidth = m_titleSize.Width + 2f * m_borderSpacing.Width;
                if (value > minWidth)
                {
                    m_qualGraphicSize.Width = value - 2f * m_borderSpacing.Width;
                }
            }
        }

        /// <summary>
        /// Returns the height of the drawing area.
        /// </summary>
        public float Height
        {
            get
            {
                // Height stacks border, title, spacing, bar, arrow, arrow spacing and label
                // heights plus the bottom border; the labels use the GOOD text height only.
                return m_borderSpacing.Height * 2f + m_titleSize.Height + m_titleSpacing + m_qualGraphicSize.Height +
                    m_arrowSize.Height + m_arrowSpacing + m_goodLabelSize.Height;
            }
        }

        /// <summary>
        /// Sets the drawer's location on the passed in IGraphics object.
        /// </summary>
        /// <param name="loc"></param>
        public void SetLocation(PointF loc)
        {
            m_location = loc;
        }

        /// <summary>
        /// Draws the port quality object to the passed in IGraphics object.
        /// </summary>
        /// <param name="g"></param>
        public void Draw(IGraphics g)
        {
            if (g == null || m_portQuality == null || m_fontLabel == null || m_fontTitle == null)
            {
                return;
            }

            PointF p = m_location;
            p.X += m_borderSpacing.Width;
            p.Y += m_borderSpacing.Height;

            SizeF size = new SizeF();
            // The inner rect removes both borders, so it is as wide as the bar graphic (or title,
            // if wider).
            size.Width = this.Width - 2f * m_borderSpacing.Width;
            size.Height = this.Height - 2f * m_borderSpacing.Height;

            RectangleF rect = new RectangleF(p, size);

            float centerX = rect.Left + rect.Size.Width / 2f;
            float startY = rect.Top;

            // draw title
            PointF pt = new PointF(centerX, startY);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            g.DrawString(Txt.OTDR_PORT_QUALITY, m_fontTitle, Brushes.Black, pt, format);
            startY += m_titleSize.Height + m_titleSpacing;

            // draw colored quality graphic
            float redWidth = rect.Width * m_portQuality.ScaledPoorThreshold;
            float yellowWidth = rect.Width * m_portQuality.ScaledGoodThreshold - redWidth;
            float greenWidth = rect.Width - (redWidth + yellowWidth);

            // red
            float startX = rect.Left;
            PointF ptRed = new PointF(startX, startY);
            SizeF sizeRed = new SizeF(redWidth, m_qualGraphicSize.Height);
            RectangleF rectRed = new RectangleF(ptRed, sizeRed);
            g.FillRectangle(Brushes.Red, rectRed);

            // yellow
            startX += redWidth;
            PointF ptYellow = new PointF(startX, startY);
            SizeF sizeYellow = new SizeF(yellowWidth, m_qualGraphicSize.Height);
            RectangleF rectYellow = new RectangleF(ptYellow, sizeYellow);
            g.FillRectangle(Brushes.Yellow, rectYellow);

            // green
            startX += yellowWidth;
            PointF ptGreen = new PointF(startX, startY);
            SizeF sizeGreen = new SizeF(greenWidth, m_qualGraphicSize.Height);
            RectangleF rectGreen = new RectangleF(ptGreen, sizeGreen);
            g.FillRectangle(Brushes.Green, rectGreen);
            startY += m_qualGraphicSize.Height;

            // draw black triangle pointer under graphic
            startX = rect.Left + rect.Width * m_portQuality.ScaledValue; // use current value from test

            PointF[] pts = new PointF[] { new PointF(startX, startY), 
                new PointF(startX - m_arrowSize.Width / 2f, startY + m_arrowSize.Height),
                new PointF(startX + m_arrowSize.Width / 2f, startY + m_arrowSize.Height) };
            g.FillPolygon(Brushes.Black, pts);
            startY += m_arrowSize.Height + m_arrowSpacing;

            // draw "POOR" and "GOOD" labels
            startX = rect.Left + redWidth / 2f;
            pt = new PointF(startX, startY);
            g.DrawString(Txt.POOR, m_fontLabel, Brushes.Black, pt, format);
            pt.X = rect.Left + redWidth + yellowWidth + greenWidth / 2f;
            g.DrawString(Txt.GOOD, m_fontLabel, Brushes.Black, pt, format);
        }
    }
}
