/*
 * Bundles the pens, brushes and fonts that the overlay classes draw with: zone rings, grid,
 * defects, per-fiber pass/fail rings, outline boxes and text. Each class has ForDisplay and
 * ForReport factories, and here the two give the same settings. The constructors only store
 * references, so a tool set shares any Pen it is given with whoever else holds it. The overlay
 * Draw methods check these members for null and skip the shape, so a null pen or font turns that
 * element off.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TesterInterfaceBase
{
    /*
     * FiberImageRingDrawingTools -------------------------------------------------------------------------
     */
    public class FiberImageRingDrawingTools
    {
        public Pen CorePen;
        public Pen CladdingPen;
        public Pen AdhesivePen;
        public Pen ContactPen;
        public Pen DocumentOnlyPen;

        /// <summary>
        /// Read only by ForDisplay when isMPO is true. It paints every zone ring of a multi-fiber
        /// image in one color.
        /// </summary>
        static Color MPO_DEFAULT_COLOR = Color.FromArgb(255, 238, 0);
        static Color DOCUMENT_ONLY_COLOR = Color.FromArgb(61, 91, 142);

        public static FiberImageRingDrawingTools ForDisplay(bool isMPO)
        {
            // Null when not MPO. That is harmless because only the MPO branch below reads it.
            Pen mpoRingPen = isMPO ? new Pen(MPO_DEFAULT_COLOR) : null;
            // Built fresh on every call for both branches. FiberImageZoneRings.Draw uses it for
            // the cladding ring when the core ring is hidden.
            Pen docOnlyRing = new Pen(DOCUMENT_ONLY_COLOR);

            if(isMPO==false)
            {
                // Single-fiber images give each zone its own color: core yellow, cladding and
                // adhesive chartreuse, contact blue. All of these are shared stock Pens instances.
                return new FiberImageRingDrawingTools(Pens.Yellow, Pens.Chartreuse, Pens.Chartreuse, Pens.Blue, docOnlyRing);
            }
            else
            {
                // All four zone members point at the same Pen object, so changing its width or
                // color through one member changes every ring.
                return new FiberImageRingDrawingTools(mpoRingPen, mpoRingPen, mpoRingPen, mpoRingPen, docOnlyRing);
            }
        }

        /// <summary>
        /// Delegates to ForDisplay, so report and screen rings are drawn identically.
        /// </summary>
        public static FiberImageRingDrawingTools ForReport(bool isMPO)
        {
            return ForDisplay(isMPO);
        }

        public FiberImageRingDrawingTools(Pen corePen, Pen claddingPen, Pen adhesivePen, Pen contactPen, Pen docOnlyPen)
        {
            this.CorePen = corePen;
            this.CladdingPen = claddingPen;
            this.AdhesivePen = adhesivePen;
            this.ContactPen = contactPen;
            this.DocumentOnlyPen = docOnlyPen;
        }
    }

    /*
     * FiberImageGridDrawingTools --------------------------------------------------------------------
     */
    public class FiberImageGridDrawingTools
    {
        public Pen AxisLinePen;
        public Pen TicMarkPen;
        public Font TextFont;
        public Brush TextColorBrush;

        /// <summary>
        /// Produces the same settings as ForDisplay: 6-point generic sans-serif text and dim gray
        /// axis and tick pens.
        /// </summary>
        public FiberImageGridDrawingTools()
        {
            this.TextFont = new Font(FontFamily.GenericSansSerif, 6.0F);
            this.AxisLinePen = Pens.DimGray;
            this.TicMarkPen = Pens.DimGray;
            this.TextColorBrush = Brushes.Black;
        }

        public static FiberImageGridDrawingTools ForDisplay()
        {
            return new FiberImageGridDrawingTools(Pens.DimGray, Pens.DimGray, new Font(FontFamily.GenericSansSerif, 6.0F), Brushes.Black);
        }

        public static FiberImageGridDrawingTools ForReport()
        {
            return new FiberImageGridDrawingTools(Pens.DimGray, Pens.DimGray, new Font(FontFamily.GenericSansSerif, 6.0F), Brushes.Black);
        }

        public FiberImageGridDrawingTools(Pen axisPen, Pen ticPen, Font ticTextFont, Brush ticTextBrush)
        {
            this.AxisLinePen = axisPen;
            this.TicMarkPen = ticPen;
            this.TextFont = ticTextFont;
            this.TextColorBrush = ticTextBrush;
        }
    }

    /*
     * FiberImageDefectDrawingTools -------------------------------------------------------------------------
     */
    public class FiberImageDefectDrawingTools
    {
        public Brush PassingBrush;
        public Brush FailingBrush;
        public Pen PassingPen;
        public Pen FailingPen;
        public Color PassingColor;
        public Color FailingColor;

        /// <summary>
        /// Same colors and 6-unit pen width as ForReport. It differs only in building new
        /// SolidBrush objects and making each pen from its own brush instead of from a Color.
        /// </summary>
        public static FiberImageDefectDrawingTools CreateDefaultToolsForReport()
        {
            FiberImageDefectDrawingTools drawingTool = new FiberImageDefectDrawingTools();
            Color passColor = Color.Green;
            Color failColor = Color.Red;
            drawingTool.PassingColor = passColor;
            drawingTool.PassingBrush = new SolidBrush(passColor);
            drawingTool.PassingPen = new Pen(drawingTool.PassingBrush, 6);
            drawingTool.FailingColor = failColor;
            drawingTool.FailingBrush = new SolidBrush(failColor);
            drawingTool.FailingPen = new Pen(drawingTool.FailingBrush, 6);

            return drawingTool;
        }

        public static FiberImageDefectDrawingTools ForDisplay()
        {
            Color passColor = Color.Green;
            Color failColor = Color.Red;

            return new FiberImageDefectDrawingTools(Brushes.Green, Brushes.Red, new Pen(passColor, 6.0f), new Pen(failColor, 6.0f), passColor, failColor);
        }

        public static FiberImageDefectDrawingTools ForReport()
        {
            Color passColor = Color.Green;
            Color failColor = Color.Red;

            return new FiberImageDefectDrawingTools(Brushes.Green, Brushes.Red, new Pen(passColor, 6.0f), new Pen(failColor, 6.0f), passColor, failColor);
        }

        /// <summary>
        /// Leaves every brush and pen null and both colors at Color.Empty.
        /// CreateDefaultToolsForReport fills them all in afterwards.
        /// </summary>
        public FiberImageDefectDrawingTools()
        { }

        public FiberImageDefectDrawingTools(Brush passingBrush, Brush failingBrush, Pen passingPen, Pen failingPen, Color passingColor, Color failingColor)
        {
            this.PassingBrush = passingBrush;
            this.FailingBrush = failingBrush;
            this.PassingPen = passingPen;
            this.FailingPen = failingPen;
            this.PassingColor = passingColor;
            this.FailingColor = failingColor;
        }
    }

    /*
     *  FiberImagePassFailRingDrawingTools ----------------------------------------------------------------
     */
    public class FiberImagePassFailRingDrawingTools
    {        
        /// <summary>
        /// Both defaults use the same RGB as the document-only ring color in
        /// FiberImageRingDrawingTools, so document-only and untested rings look alike.
        /// </summary>
        static Color DEFAULT_DOC_ONLY_COLOR = Color.FromArgb(61, 91, 142);
        static Color DEFAULT_UNTESTED_COLOR = Color.FromArgb(61, 91, 142);

        public Pen PassingPen;
        public Pen FailingPen;
        public Pen DocumentOnlyPen;
        public Pen UntestedPen;

        public static FiberImagePassFailRingDrawingTools ForDisplay()
        {
            // Pass and fail use stock 1-pixel pens, while document-only and untested get new
            // 2-pixel pens.
            return new FiberImagePassFailRingDrawingTools(Pens.Green, Pens.Red, new Pen(DEFAULT_DOC_ONLY_COLOR, 2.0f), new Pen(DEFAULT_UNTESTED_COLOR, 2.0f));
        }

        public static FiberImagePassFailRingDrawingTools ForReport()
        {
            return new FiberImagePassFailRingDrawingTools(Pens.Green, Pens.Red, new Pen(DEFAULT_DOC_ONLY_COLOR, 2.0f), new Pen(DEFAULT_UNTESTED_COLOR, 2.0f));
        }

        public FiberImagePassFailRingDrawingTools(Pen passing, Pen failing, Pen docOnly, Pen untested)
        {
            this.PassingPen = passing;
            this.FailingPen = failing;
            this.DocumentOnlyPen = docOnly;
            this.UntestedPen = untested;
        }

        /// <summary>
        /// Maps a result to a ring pen. Acceptable variants share the pen of their base result, and
        /// any status not listed returns null, which FiberImageRing.Draw treats as do-not-draw.
        /// NotSet rings added through FiberMpoImageOverlays.AddPassFailRing are created hidden, so
        /// UntestedPen is not reached on that path.
        /// </summary>
        public Pen StatusPen(ResultStatus status)
        {
            switch (status)
            {
                case ResultStatus.Pass:
                case ResultStatus.PassAcceptable:
                    return this.PassingPen;
                case ResultStatus.Fail:
                case ResultStatus.FailAcceptable:
                    return this.FailingPen;
                case ResultStatus.Invalid:
                    return this.DocumentOnlyPen;
                case ResultStatus.NotSet:
                    return this.UntestedPen;
            }

            return null;
        }
    }

    /*
     * FiberImageOutlineDrawingTools ---------------------------------------------------------------------
     */
    public class FiberImageOutlineDrawingTools
    {
        public Pen OutlinePen;

        public static FiberImageOutlineDrawingTools ForDisplay()
        {
            return new FiberImageOutlineDrawingTools(Pens.White);
        }

        public static FiberImageOutlineDrawingTools ForReport()
        {
            return new FiberImageOutlineDrawingTools(Pens.White);
        }

        public FiberImageOutlineDrawingTools(Pen outlinePen)
        {
            this.OutlinePen = outlinePen;
        }
    }

    /*
     * FiberImageTextDrawingTools  ------------------------------------------------------------------------
     */
    public class FiberImageTextDrawingTools
    {
        /// <summary>
        /// Three sizes keyed by point size, chosen by GetFontsForPixels from the on-screen width
        /// available for the text.
        /// </summary>
        private Font m_font6Pt;
        private Font m_font12pt;
        private Font m_font16pt;
        private Brush m_textColorBrush;

        public static FiberImageTextDrawingTools ForDisplay()
        {
            return new FiberImageTextDrawingTools(new Font("Arial", 6.0f), new Font("Arial", 12.0f), new Font("Arial", 16.0f), Brushes.White);
        }

        public static FiberImageTextDrawingTools ForReport()
        {
            return new FiberImageTextDrawingTools(new Font("Arial", 6.0f), new Font("Arial", 12.0f), new Font("Arial", 16.0f), Brushes.White);
        }

        public FiberImageTextDrawingTools(Font font6pt, Font font12pt, Font font16pt, Brush brush)
        {
            m_font6Pt = font6pt;
            m_font12pt = font12pt;
            m_font16pt = font16pt;
            m_textColorBrush = brush;
        }

        /// <summary>
        /// Picks a font from the scaled width in pixels. Under 8 returns null, so the caller draws
        /// no text. From 8 to 23 it returns 6pt, and from 24 to 35 it returns 12pt, falling back to
        /// 6pt if that is null. From 36 up it returns 16pt, falling back to 12pt, and returns null
        /// if both are null. Example: 30 pixels gives 12pt, and 40 pixels with no 16pt font gives
        /// 12pt.
        /// </summary>
        public Font GetFontsForPixels(int pixels)
        {
            if (pixels < 8)
                return null;
            else if (pixels < 24)
                return m_font6Pt;
            else if(pixels<36)
                return (m_font12pt==null) ? m_font6Pt : m_font12pt;
            else
                return (m_font16pt == null) ? ((m_font12pt == null) ? null : m_font12pt) : m_font16pt;
        }

        /// <summary>
        /// The one brush used for text of every size.
        /// </summary>
        public Brush TextColorBrush { get { return m_textColorBrush; } }
    }
}
