/*
 * Report element that draws a wire map test result. It shows a caption with the wire map type,
 * then a bold status line that is red for failing or warning results, then a bitmap decoded from
 * the supplied bytes, scaled to fit the space left below the text. Test and ImageData must both be
 * set, and the element needs a positive size and a valid location; otherwise Draw draws nothing.
 */
using System.Drawing;
using System.IO;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public class ReportWiremap : ReportCustomElement
    {
        private TesterInterfaceBase.WireMapTest m_wmapTest;
        private byte[] m_wmapImgBytes;

        public ReportWiremap(ReportWriter.TextMeasurer measureText,
                             ReportWriter.ConvertToReportUnits convertX,
                             ReportWriter.ConvertToReportUnits convertY)
               : base(measureText, convertX, convertY)
        {
        }

        public WireMapTest Test
        {
            set
            {
                m_wmapTest = value;
            }
        }

        public byte[] ImageData
        {
            set
            {
                m_wmapImgBytes = value;
            }
        }

        public override void Draw(IGraphics graphics)
        {
            if (!IsValid() || graphics == null || m_wmapTest == null || m_wmapImgBytes == null)
            {
                return;
            }

            if (m_size.Width <= 0 || m_size.Height <= 0 || m_location == INVALID_LOC)
            {
                return;     // Nothing to draw
            }

            // Both text lines are measured before anything is drawn so their heights can be
            // reserved above the image.
            string wiremapText = string.Format("{0} ({1})", Txt.WIRE_CHOICE_PNT, m_wmapTest.WireMapTypeText);
            Font arial8 = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point);
            Brush blackBrush = Brushes.Black;
            SizeF fontSize = m_measureText(wiremapText, arial8);

            string statusText = EnumString.Text(m_wmapTest.Status);
            Font arial8bold = new Font("Arial", 8F, FontStyle.Bold, GraphicsUnit.Point);
            Brush statusBrush = EnumMapper.IsFailingOrWarning(m_wmapTest.Status) ? Brushes.Red : Brushes.Black;
            SizeF statusSize = m_measureText(statusText, arial8bold);

            // Figure out how much space is available for the image
            RectangleF remainingSpace = new RectangleF(m_location, m_size);
            ReportPage.ShrinkTop(ref remainingSpace, fontSize.Height);
            // Give a little extra room after the text.  This makes it look nicer and leaves room for
            // overlapping lines that cross each other diagonally.
            ReportPage.ShrinkTop(ref remainingSpace, statusSize.Height);
            // The gap is converted with the Y converter because it is applied vertically; 1 / 12.5
            // inch is 0.08 inch.
            float xGap = m_convertY(1F / 12.5F, ReportUnits.Inches);    // (approx 0.08 inch)
            ReportPage.ShrinkTop(ref remainingSpace, -xGap);
            // The height grows by 0.2 inch without moving the top, so the image area can reach
            // that far past its previous bottom.
            remainingSpace.Height += m_convertY(0.2F, ReportUnits.Inches);  // To make the wiremap look bigger

            using (MemoryStream ms = new MemoryStream(m_wmapImgBytes))
            {
                Image image = new Bitmap(ms);
                // A zero-height image would make the aspect division below meaningless, so it is
                // released and Draw returns before drawing the text as well.
                if (image.Height == 0)
                {
                    image.Dispose();
                    return;
                }

                // The image is fitted by height first, then clamped by width. Example: a 400x200
                // image in a 300x200 space gives aspect 2 and width 400, which exceeds 300, so the
                // width becomes 300 and the height 150.
                float aspect = (float) image.Width / (float) image.Height;
                float imageHeight = remainingSpace.Height;
                float imageWidth = aspect * imageHeight;

                if (imageWidth > remainingSpace.Width)
                {
                    imageWidth = remainingSpace.Width;
                    imageHeight = imageWidth / aspect;
                }

                // The image is anchored at the top-left of the remaining space, and any leftover
                // width or height stays empty.
                RectangleF destRect = new RectangleF(remainingSpace.Location, new SizeF(imageWidth, imageHeight));
                graphics.DrawImage(image, destRect);
                image.Dispose();
            }

            // The text starts again from the element's own top-left, in the band reserved above
            // the image.
            RectangleF textRect = new RectangleF(m_location, m_size);
            textRect.X += 10;   // Indent a little
            graphics.DrawString(wiremapText, arial8, blackBrush, textRect.Location);
            ReportPage.ShrinkTop(ref textRect, fontSize.Height);
            if (EnumMapper.IsFailingOrWarning(m_wmapTest.Status))
            {
                textRect.X += 20;   // Indent a little more since we are describing the failure
            }

            // The status line sits one caption height below the caption, indented 10 units, or 30
            // units for failing or warning results.
            graphics.DrawString(statusText, arial8bold, statusBrush, textRect.Location);

            // Cleanup
            arial8.Dispose();
            // Both fonts are created on every Draw call and released here after the last string is
            // drawn.
            arial8bold.Dispose();
        }
    }
}
