using System.Drawing;

namespace LinkWare
{
    /// <summary>
    /// A report element class that is drawn as the multiple images of the tester connections
    /// with a connecting line between them.
    /// </summary>
    public class ReportTesterConfig : ReportCustomElement
    {
        /// <summary>
        /// Only the main bitmap is required to draw. The remote bitmap, line, pen, font and brush
        /// are each optional and are checked where they are used.
        /// </summary>
        private Bitmap m_mainBitmap;
        private Bitmap m_remoteBitmap;
        private string m_mainBitmapName;
        private string m_remoteBitmapName;
        private string m_lengthText;
        private Pen m_linePen;
        private Font m_font;
        private Brush m_brush;

        public ReportTesterConfig(ReportWriter.TextMeasurer measureText,
                                  ReportWriter.ConvertToReportUnits convertX,
                                  ReportWriter.ConvertToReportUnits convertY)
               : base(measureText, convertX, convertY)
        {
        }

        public Bitmap MainTesterBitmap
        {
            set
            {
                m_mainBitmap = value;
            }
        }

        public Bitmap RemoteTesterBitmap
        {
            set
            {
                m_remoteBitmap = value;
            }
        }

        /// <summary>
        /// The name that will ID the main tester bitmap in the PDF.
        /// </summary>
        public string MainImageName
        {
            set
            {
                m_mainBitmapName = value;
            }
        }

        /// <summary>
        /// The name that will ID the remote bitmap in the PDF.
        /// </summary>
        public string RemoteImageName
        {
            set
            {
                m_remoteBitmapName = value;
            }
        }

        public string LengthText
        {
            set
            {
                m_lengthText = value;
            }
        }

        public Pen PenForConnectingLine
        {
            set
            {
                m_linePen = value;
            }
        }

        public Font FontForLengthText
        {
            set
            {
                m_font = value;
            }
        }

        public Brush BrushForLengthText
        {
            set
            {
                m_brush = value;
            }
        }

        public override void Draw(IGraphics graphics)
        {
            // With no main bitmap nothing is drawn, not even the remote image or the connecting
            // line.
            if (!IsValid() || graphics == null || m_mainBitmap == null)
            {
                return;
            }

            // INVALID_LOC means layout has not placed this element yet.
            if (m_size.Width <= 0 || m_size.Height <= 0 || m_location == INVALID_LOC)
            {
                return;
            }

            // Each tester image is drawn 2.2 times as wide as it is tall. At the full box height
            // of 1 inch, each image is 2.2 inches wide.
            float aspect = 2.2f;
            SizeF imageSize = new SizeF();
            imageSize.Height = m_size.Height;
            imageSize.Width = imageSize.Height * aspect;

            // Check for space for the text
            SizeF lengthTextSize = m_measureText(m_lengthText, m_font);
            float textXMargin = m_convertX(0.2f, ReportUnits.Inches);

            // Both images, the length text and a 0.2-inch margin must fit side by side. Example:
            // box 6 inches wide, text 1 inch, height 1 inch gives 2 × 2.2 + 1 + 0.2 = 5.6, which
            // fits. A 5-inch box does not fit, so each image shrinks to (5 - 1 - 0.2) / 2 = 1.9
            // inches.
            if ((2 * imageSize.Width) + lengthTextSize.Width + textXMargin > m_size.Width)
            {
                // It won't fit, shrink the bitmaps
                imageSize.Width = (m_size.Width - lengthTextSize.Width - textXMargin) / 2;
                if (imageSize.Width <= 0)
                {
                    return;     // Well the length text is bigger than our total box, so give up.
                }

                // The height follows the shrunk width to keep the 2.2 ratio. The images stay
                // top-aligned, so the space below them is left empty.
                imageSize.Height = imageSize.Width / aspect;
            }

            // Draw the main tester image (left side)
            TrackerPdfDocument pdfDoc = graphics as TrackerPdfDocument;
            RectangleF imageRect = new RectangleF(m_location, imageSize);
            // On a PDF target the bitmap is registered under its name before the DrawImage call on
            // the same object.
            if (pdfDoc != null)
            {
                pdfDoc.AddImage(m_mainBitmap, m_mainBitmapName);
            }

            graphics.DrawImage(m_mainBitmap, imageRect);

            // Draw the remote bitmap (right side)
            RectangleF totalRect = new RectangleF(m_location, m_size);
            // The remote image is right-aligned to the box, so any extra box width goes into the
            // gap between the two images.
            RectangleF remoteRect = new RectangleF(new PointF()
            {
                X = totalRect.Right - imageSize.Width,
                Y = totalRect.Top
            },
                                                   imageSize);
            if (m_remoteBitmap != null)
            {
                if (pdfDoc != null)
                {
                    pdfDoc.AddImage(m_remoteBitmap, m_remoteBitmapName);
                }

                graphics.DrawImage(m_remoteBitmap, remoteRect);
            }

            // Draw the horizontal line connecting them with the length text above.
            if (m_linePen != null)
            {
                // Both images share the same size and top edge, so this y is the vertical middle
                // of both. The line spans the gap between their facing edges.
                PointF startLine = new PointF(imageRect.Right, (imageRect.Top + imageRect.Bottom) / 2);
                PointF endLine = new PointF(remoteRect.Left, (imageRect.Top + imageRect.Bottom) / 2);
                graphics.DrawLine(m_linePen, startLine, endLine);

                // Now center the text above the line
                if (!string.IsNullOrEmpty(m_lengthText) && m_font != null && m_brush != null)
                {
                    // The x value is the midpoint of the line, and center alignment centers the
                    // text on it. The text's bottom edge sits 1 unit above the line. The length
                    // text is drawn only when a line pen is set.
                    PointF textPt = new PointF((startLine.X + endLine.X) / 2, startLine.Y - lengthTextSize.Height - 1);
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
                    graphics.DrawString(m_lengthText, m_font, m_brush, textPt, stringFormat);
                }
            }
        }
    }
}
