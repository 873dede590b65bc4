/*
 * Lays out and emits report pages either as drawing calls on an IGraphics surface
 * (ReportWriterGraphic) or as plain characters in a text file (ReportWriterTextFile), behind the
 * common ReportWriter base. A caller starts a writer with a ReportWriterConfig, obtains each
 * ReportPage from NewReportPage and hands it back to OutputPage, then calls Finish. Each page is
 * built with the writer's own unit-conversion and text-measuring delegates, so layout coordinates
 * come out in the writer's units: graphics units for the drawing writer, character columns and
 * lines for the text writer. The graphic writer needs PrepareOutputPage to supply page size and
 * graphics before it can convert, measure or draw. The text writer needs Start to open its file
 * before it hands out pages.
 */
using System;
using System.Drawing;

namespace LinkWare {
    #region Definition of ReportWriter Class

    /// <summary>
    /// Base for all report writers; every virtual step does nothing and reports success, so a
    /// subclass overrides only the stages it needs. The three delegate fields stay null unless a
    /// subclass constructor assigns them.
    /// </summary>
    public abstract class ReportWriter : IDisposable {

        public OutputType OutType {
            get { return m_outputType; }
        }

        public bool Preview {
            // A stored true reads back as false for any output type other than Print.
            get { return m_preview && m_outputType == OutputType.Print; }
            set { m_preview = value; }
        }

        /// <summary>
        /// Pages call these delegates to turn a value in the given ReportUnits into the writer's
        /// coordinate units, and to size a string in a font, so one layout routine serves both
        /// graphic and character output.
        /// </summary>
        public delegate float ConvertToReportUnits(float val, ReportUnits units);
        public delegate System.Drawing.SizeF TextMeasurer(string text, System.Drawing.Font font);

        public enum OutputType : int {
            NotSet = 0,
            Display,
            Print,
            Pdf,
            Text,
            Xml
        }

        public ReportWriter(OutputType outType) {
            m_outputType = outType;
        }

        /// <summary>
        /// Suppresses finalization first, then runs the subclass Cleanup hook; a second Dispose
        /// call runs Cleanup again.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
            this.Cleanup();
        }

        /// <summary>
        /// Override point for releasing writer-owned resources; the graphic writer disposes its
        /// measuring font here.
        /// </summary>
        protected virtual void Cleanup() {
        }

        /// <summary>
        /// Returns false in an override when output cannot begin (the text writer does so when no
        /// file path is set or the file cannot be opened).
        /// </summary>
        public virtual bool Start(ReportWriterConfig reportParams) {
            return true;
        }

        /// <summary>
        /// The base writer produces no pages; callers must handle a null page.
        /// </summary>
        public virtual ReportPage NewReportPage() {
            return null;
        }

        public virtual void PrepareOutputPage(ReportWriterConfig pageParams) {
            return;
        }

        public virtual void OutputPage(ReportPage page) {
            return;
        }

        public virtual bool Finish() {
            return true;
        }

        /// <summary>
        /// Exposes the delegate assigned by the subclass constructor; it is null on a writer whose
        /// constructor does not set it.
        /// </summary>
        public ConvertToReportUnits ConvertX {
            get { return this.m_convertX; }
        }

        public ConvertToReportUnits ConvertY {
            get { return this.m_convertY; }
        }

        public TextMeasurer MeasureText {
            get { return this.m_measureText; }
        }

        private bool m_preview;

        protected OutputType m_outputType;
        /// <summary>
        /// Set once by each subclass constructor to its own conversion and measuring methods, then
        /// handed to every ReportPage the writer creates.
        /// </summary>
        protected ConvertToReportUnits m_convertX;
        protected ConvertToReportUnits m_convertY;
        protected TextMeasurer m_measureText;
    }

    #endregion

    #region Definition of ReportWriterConfig Class

    /// <summary>
    /// Carries settings from the caller to Start and PrepareOutputPage; path, page size,
    /// orientation and version strings are kept in a keyed parameter collection, the rest in plain
    /// fields.
    /// </summary>
    public class ReportWriterConfig {
        /// <summary>
        /// Integer keys into m_params; each property casts its member to int to read or write its
        /// own slot.
        /// </summary>
        private enum ParamID : int {
            NotSet = 0,
            FilePath,
            FolderPath,
            WidthOfPage,
            HeightOfPage,
            LandscapeOrientation,
            LinkWareVersion,
            XmlSchemaVersion
        }

        /// <summary>
        /// Preview can only be set through the second constructor; it has no setter.
        /// </summary>
        public ReportWriterConfig(ReportWriter.OutputType outType) {
            m_params = new TesterInterfaceBase.ParamCollection();
            m_outputType = outType;
            m_preview = false;
        }

        public ReportWriterConfig(ReportWriter.OutputType outType, bool preview) {
            m_params = new TesterInterfaceBase.ParamCollection();
            m_outputType = outType;
            m_preview = preview;
        }

        public bool Preview {
            get { return m_preview; }
        }

        public bool OneRecPerPDF {
            get { return m_oneRecPerPDF; }
            set { m_oneRecPerPDF = value; }
        }

        public ReportWriter.OutputType OutputType {
            get { return m_outputType; }
            set { m_outputType = value; }
        }

        public string FilePath {
            get {
                // An unset path comes back as an empty string, which the text writer's Start
                // rejects.
                return m_params.GetValue((int)ParamID.FilePath, "");
            }
            set {
                m_params.SetValue((int)ParamID.FilePath, value);
            }
        }

        public string FolderPath {
            get {
                return m_params.GetValue((int)ParamID.FolderPath, "");
            }
            set {
                m_params.SetValue((int)ParamID.FolderPath, value);
            }
        }

        public float PageWidth {
            get {
                // Reads 0 when never set; the graphic writer copies this into its page size during
                // PrepareOutputPage for Print output.
                return m_params.GetValue((int)ParamID.WidthOfPage, 0.0F);
            }
            set {
                m_params.SetValue((int)ParamID.WidthOfPage, value);
            }
        }

        public float PageHeight {
            get {
                return m_params.GetValue((int)ParamID.HeightOfPage, 0.0F);
            }
            set {
                m_params.SetValue((int)ParamID.HeightOfPage, value);
            }
        }

        public bool Landscape {
            get {
                return m_params.GetValue((int)ParamID.LandscapeOrientation, false);
            }
            set {
                m_params.SetValue((int)ParamID.LandscapeOrientation, value);
            }
        }

        /// <summary>
        /// Surface the graphic writer draws on and measures with; it is picked up only in
        /// PrepareOutputPage and only for Print output.
        /// </summary>
        public IGraphics Graphics {
            get { return m_graphicsInterface; }
            set { m_graphicsInterface = value; }
        }

        public string LinkWareVersion {
            get {
                return m_params.GetValue((int)ParamID.LinkWareVersion, "");
            }
            set {
                m_params.SetValue((int)ParamID.LinkWareVersion, value);
            }
        }
        public string XmlSchemaVersion {
            get {
                return m_params.GetValue((int)ParamID.XmlSchemaVersion, "");
            }
            set {
                m_params.SetValue((int)ParamID.XmlSchemaVersion, value);
            }
        }

        public byte[] XmlStyleSheetsZip {
            get { return m_xmlStyleSheetZip; }
            set { m_xmlStyleSheetZip = value; }
        }

        private ReportWriter.OutputType m_outputType;
        private TesterInterfaceBase.ParamCollection m_params;
        private IGraphics m_graphicsInterface;
        private byte[] m_xmlStyleSheetZip = null;
        private bool m_preview;
        private bool m_oneRecPerPDF;
    }

    #endregion

    #region Definition of Graphic ReportWriterGraphic Class

    /// <summary>
    /// Draws pages onto an IGraphics surface, converting report units to that surface's page units
    /// through factors chosen in InitGraphics.
    /// </summary>
    public class ReportWriterGraphic : ReportWriter {
        public ReportWriterGraphic(OutputType type) : base(type) {
            m_convertX = new ConvertToReportUnits(ConvertXValUnits);
            m_convertY = new ConvertToReportUnits(ConvertYValUnits);
            m_measureText = new TextMeasurer(GetTextSize);
            // Used only for the Characters unit: one character cell is the measured size of "M" in
            // this font.
            m_charFont = new Font("Arial", 9.0F,
                        FontStyle.Regular, GraphicsUnit.Point);
        }

        /// <summary>
        /// Nulls the font after disposal so a repeated Dispose does not dispose it twice.
        /// </summary>
        protected override void Cleanup() {
            if (m_charFont != null) {
                m_charFont.Dispose();
                m_charFont = null;
            }
        }

        public override bool Start(ReportWriterConfig reportParams) {
            return true;
        }
        /// <summary>
        /// Page size and graphics are taken only for Print output; for other types this leaves
        /// m_pageSize and m_graphics as they were, so conversions return 0 and drawing is skipped
        /// until graphics are set some other way.
        /// </summary>
        public override void PrepareOutputPage(ReportWriterConfig pageParams) {
            if (pageParams == null) {
                return;
            }
            if (m_outputType == OutputType.Print) {
                m_pageSize.Width = pageParams.PageWidth;
                m_pageSize.Height = pageParams.PageHeight;
                InitGraphics(pageParams.Graphics);
            }
        }

        /// <summary>
        /// A null surface leaves the previous graphics and factors in place; otherwise stores the
        /// surface and picks how many page units make one inch on each axis.
        /// </summary>
        protected void InitGraphics(IGraphics iGraphics) {
            if (iGraphics == null) {
                return;
            }
            m_graphics = iGraphics;
            // Example: a Millimeter page gives 25.4 units per inch, so 2 inches later convert to
            // 50.8; a Pixel page at 96 dpi gives 96.
            switch (m_graphics.PageUnits) {
                case GraphicsUnit.Inch:
                    m_inchesXToGraphicsUnits = 1.0F;
                    m_inchesYToGraphicsUnits = 1.0F;
                    break;
                case GraphicsUnit.Millimeter:
                    m_inchesXToGraphicsUnits = 25.4F;
                    m_inchesYToGraphicsUnits = 25.4F;
                    break;
                case GraphicsUnit.Pixel:
                    m_inchesXToGraphicsUnits = m_graphics.DpiX;
                    m_inchesYToGraphicsUnits = m_graphics.DpiY;
                    break;
                case GraphicsUnit.Point:
                    m_inchesXToGraphicsUnits = 72.0F;
                    m_inchesYToGraphicsUnits = 72.0F;
                    break;
                case GraphicsUnit.Display:
                    // For Display units the factor depends on output type: 100 per inch for Print,
                    // the surface's dpi for Display or Pdf, and 1 for anything else.
                    if (m_outputType == ReportWriter.OutputType.Print) {
                        m_inchesXToGraphicsUnits = 100.0F;//DisplayInchesPerHundredthsOfInch
                        m_inchesYToGraphicsUnits = 100.0F;
                    } else if (m_outputType == ReportWriter.OutputType.Display ||
                               m_outputType == ReportWriter.OutputType.Pdf) {
                        m_inchesXToGraphicsUnits = m_graphics.DpiX;
                        m_inchesYToGraphicsUnits = m_graphics.DpiY;
                    } else {
                        m_inchesXToGraphicsUnits = 1.0F;
                        m_inchesYToGraphicsUnits = 1.0F;
                    }
                    break;
                // Any other page unit treats one unit as one inch.
                default:
                    m_inchesXToGraphicsUnits = 1.0F;
                    m_inchesYToGraphicsUnits = 1.0F;
                    break;
            }
        }

        /// <summary>
        /// Bound to m_measureText; returns an empty size until a graphics surface has been set.
        /// </summary>
        public SizeF GetTextSize(String text, Font font) {
            if (m_graphics == null) {
                return SizeF.Empty;
            }
            return m_graphics.MeasureText(text, font);
        }

        /// <summary>
        /// Converts to inches first (unitsPerInch is inches per input unit) and then to page units
        /// with the factor from InitGraphics. Without a surface every unit returns 0, including
        /// NotSet.
        /// </summary>
        public float ConvertXValUnits(float x, ReportUnits units) {
            if (m_graphics == null) {
                return (float)0.0;
            }
            float unitsPerInch = 1.0F;
            switch (units) {
                // NotSet values are already in page units and pass through unchanged.
                case ReportUnits.NotSet:
                    return x;

                case ReportUnits.Inches:
                    unitsPerInch = 1.0F;
                    break;

                // Example on a Point page: 10 mm gives 10 × (1/25.4) × 72 ≈ 28.35 points.
                case ReportUnits.Millimieters:
                    unitsPerInch = 1.0F / 25.4F;
                    break;

                case ReportUnits.Points:
                    unitsPerInch = 1.0F / 72.0F;
                    break;

                // Uses the surface's horizontal dpi, so pixels map to inches at the device's
                // resolution before scaling back to page units.
                case ReportUnits.Pixels:
                    unitsPerInch = 1.0F / m_graphics.DpiX;
                    break;

                // Percent is taken of the surface's page width directly, bypassing the inch
                // factor; 50 on a page 850 wide gives 425.
                case ReportUnits.PercentOfPage:
                    return (m_graphics.PageSize.Width * x / 100F);

                // Width of "M" in the Arial 9 pt font times the count; if the font has been
                // disposed the size stays empty and the result is 0.
                case ReportUnits.Characters:
                    SizeF charSize = SizeF.Empty;
                    if (m_charFont != null) {
                        charSize = m_graphics.MeasureText("M", m_charFont);
                    } 
                    return charSize.Width * x;
            }

            // Inches, millimetres, points and pixels all end here; an enum value not matched above
            // leaves unitsPerInch at 1 and is treated as inches.
            return (x * unitsPerInch* m_inchesXToGraphicsUnits);
        }

        /// <summary>
        /// Same scheme as ConvertXValUnits on the vertical axis: vertical dpi for pixels, page
        /// height for percent, and the height of "M" for characters.
        /// </summary>
        public float ConvertYValUnits(float y, ReportUnits units) {
            if (m_graphics == null) {
                return 0;
            }
            float unitsPerInch = 1.0F;
            switch (units) {
                case ReportUnits.NotSet:
                    return y;

                case ReportUnits.Inches:
                    unitsPerInch = 1.0F; 
                    break;

                case ReportUnits.Millimieters:
                    unitsPerInch = 1.0F / 25.4F;
                    break;

                case ReportUnits.Points:
                    unitsPerInch = 1.0F / 72.0F;
                    break;

                case ReportUnits.Pixels:
                    unitsPerInch = 1.0F / m_graphics.DpiY;
                    break;

                case ReportUnits.PercentOfPage:
                    return (m_graphics.PageSize.Height * y / 100F);

                case ReportUnits.Characters:
                    SizeF charSize = SizeF.Empty;
                    if (m_charFont != null) {
                        charSize = m_graphics.MeasureText("M", m_charFont);
                    } 
                    return charSize.Height * y;
            }
            // Example on a Pixel page at 96 dpi vertically: 72 points gives 72 × (1/72) × 96 = 96.
            return (y * unitsPerInch* m_inchesYToGraphicsUnits);
        }

        /// <summary>
        /// Pages are only built for Print and Display. The size comes from the last
        /// PrepareOutputPage; before that call it is 0 by 0.
        /// </summary>
        public override ReportPage NewReportPage() {
            if (m_outputType == OutputType.Print || m_outputType == OutputType.Display) {
                return new ReportPage(m_pageSize, m_measureText, m_convertX, m_convertY);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Draws the page border first, then each strip in order, so strip content paints over the
        /// page border.
        /// </summary>
        public override void OutputPage(ReportPage page) {
            if (page == null || m_graphics == null) {
                return;
            }
            ReportBorder pageBorder = page.GetBorder();
            if (pageBorder != null) {
                OutputBorder(pageBorder, page.GetBorderRectangle());
            }
            foreach (ReportPageStrip pageStrip in page.PageStrips) {
                OutputStrip(pageStrip);
            }
        }

        public override bool Finish() {
            return true;
        }

        /// <summary>
        /// Handles three border kinds: character borders go to OutputCharBorder, bar borders fill
        /// their thickness and can add outer and inner lines, line borders draw only an outer pen.
        /// Returns without drawing on an empty rectangle or when no surface is set.
        /// </summary>
        private void OutputBorder(ReportBorder border,  RectangleF outerRect) {
            if (border == null || outerRect == RectangleF.Empty
                || m_graphics == null) {
                return;
            }
            // Character borders are drawn entirely from glyphs and take none of the bar or line
            // steps below.
            if (border is ReportBorderChar) {
                OutputCharBorder((ReportBorderChar)border, outerRect);
                return;
            } 
            ReportBorderBar barBorder = border as ReportBorderBar;
            ReportBorderLine lineBorder = border as ReportBorderLine;
            float borderTop = 0;       //Next four vars are thicknesses of 
            float borderBottom = 0;    //  various border sides
            float borderLeft = 0;
            float borderRight = 0;

            // The side thicknesses read here are reused below to inset the inner lines; without a
            // bar brush they stay 0 and the inner lines fall on the outer edge.
            if (barBorder != null) {   //Do border bar thickness first
                Brush barBrush = barBorder.Brush;
                if (barBrush != null) {
                    borderTop = barBorder.Top;  //Note that ALL of the fill
                    if (borderTop > 0) {        //  MUST come first b/c
                        PointF topLeft = new PointF(//print uses polygons
                            outerRect.Left, outerRect.Top);
                        SizeF changeSize = 
                            new SizeF(outerRect.Width, borderTop);
                        RectangleF topRect = new RectangleF(topLeft,
                                changeSize);
                            m_graphics.FillRectangle(barBrush, topRect);
                    }
                    borderBottom = barBorder.Bottom;
                    if (borderBottom > 0) {
                        PointF bottomLeft = new PointF(outerRect.Left,
                            outerRect.Bottom - borderBottom);
                        SizeF changeSize = 
                            new SizeF(outerRect.Width, borderBottom);
                        RectangleF bottomRect = new RectangleF(bottomLeft,
                           changeSize);
                            m_graphics.FillRectangle(barBrush, bottomRect);
                    }
                    // Side bars span only the height between the top and bottom bars. Example: a
                    // 100×50 rectangle at the origin with top 2, bottom 3 and left 4 gets a left
                    // bar at (0,2) sized 4×45.
                    borderLeft = barBorder.Left;
                    if (borderLeft > 0) {
                        PointF leftTop = new PointF(outerRect.Left,
                            outerRect.Top + borderTop);
                        SizeF changeSize = new SizeF(borderLeft,
                            outerRect.Height - borderTop - borderBottom);
                        RectangleF leftRect = new RectangleF(leftTop,
                            changeSize);
                            m_graphics.FillRectangle(barBrush, leftRect);
                    }
                    borderRight = barBorder.Right;
                    // Mirrors the left bar against the right edge: its x is Right minus the right
                    // thickness.
                    if (borderRight > 0) {
                        PointF rightTop = new PointF(
                            outerRect.Right - borderRight,
                            outerRect.Top + borderTop);
                        SizeF changeSize = new SizeF(borderRight,
                            outerRect.Height - borderTop - borderBottom);
                        RectangleF rightRect = new RectangleF(rightTop,
                            changeSize);
                            m_graphics.FillRectangle(barBrush, rightRect);
                    }
                }
            }

            PointF topLeftPoint = outerRect.Location;
            PointF topRightPoint = new PointF(outerRect.Right,
                outerRect.Top);
            PointF bottomLeftPoint = new PointF(outerRect.Left,
                outerRect.Bottom);
            PointF bottomRightPoint = new PointF(outerRect.Right,
                outerRect.Bottom);
            // A line border supplies its Pen, a bar border its OuterPen. A bar border draws all
            // four outer sides; a line border draws only the sides its Include flags select.
            Pen outerPen = lineBorder != null ? lineBorder.Pen :
                           barBorder != null ? barBorder.OuterPen : null;

            if (outerPen != null) {  //Note: LinkWare desktop (default)
                //is to include all sides for graphic border, and to include
                //only top and bottom sides for text border.
                if (barBorder != null || lineBorder.IncludeLeftSide) {
                    m_graphics.DrawLine(outerPen, topLeftPoint,
                        bottomLeftPoint);
                }
                if (barBorder != null || lineBorder.IncludeRightSide) {
                    m_graphics.DrawLine(outerPen, topRightPoint,
                        bottomRightPoint);
                }
                if (barBorder != null || lineBorder.IncludeTopSide) {
                    m_graphics.DrawLine(outerPen, topLeftPoint,
                        topRightPoint);
                }
                if (barBorder != null || lineBorder.IncludeBottomSide) {
                    m_graphics.DrawLine(outerPen, bottomLeftPoint,
                        bottomRightPoint);
                }
            }

            // The inner pen traces the rectangle left after removing each bar thickness from the
            // corners, so it outlines the inside edge of the filled bars.
            if (barBorder != null) {
                Pen innerPen = barBorder.InnerPen;
                if (innerPen != null) {
                    topLeftPoint.X += borderLeft;
                    topLeftPoint.Y += borderTop;
                    topRightPoint.X -= borderRight;
                    topRightPoint.Y += borderTop;
                    bottomLeftPoint.X += borderLeft;
                    bottomLeftPoint.Y -= borderBottom;
                    bottomRightPoint.X -= borderRight;
                    bottomRightPoint.Y -= borderBottom;
                        m_graphics.DrawLine(innerPen, topLeftPoint,
                            topRightPoint);
                        m_graphics.DrawLine(innerPen, bottomLeftPoint,
                            bottomRightPoint);
                        m_graphics.DrawLine(innerPen, topLeftPoint,
                            bottomLeftPoint);
                        m_graphics.DrawLine(innerPen, topRightPoint,
                            bottomRightPoint);
                }
            }
        }

        /// <summary>
        /// Builds a border from repeated "|" glyphs down the sides and "-" glyphs across the top
        /// and bottom, sized with the writer's text measurer.
        /// </summary>
        private void OutputCharBorder(ReportBorderChar charBorder,
            RectangleF borderRect) {
            if (charBorder == null || borderRect.IsEmpty) {
                return;
            }
            Font charFont = charBorder.Font;
            Brush charBrush = charBorder.Brush;
            if (charFont == null || charBrush == null) {
                return;
            }
            // Only whole glyphs fit: height 100 with a "|" 14 high gives 7 glyphs per side,
            // leaving the last 2 units bare. A zero measured size (no surface yet) leaves the
            // count at 0 and nothing is drawn.
            int numVerticalLines = 0;
            SizeF leftSize = SizeF.Empty;
            if (charBorder.IncludeLeftSide || charBorder.IncludeRightSide) {
                leftSize = m_measureText("|", charFont);
                if (leftSize.Height > 0) {
                    numVerticalLines = (int)(borderRect.Height / leftSize.Height);
                }
            }
            int numHorizontalLines = 0;
            SizeF topSize = SizeF.Empty;
            if (charBorder.IncludeTopSide || charBorder.IncludeBottomSide) {
                topSize = m_measureText("-", charFont);
                if (topSize.Width > 0) {
                    numHorizontalLines = (int)(borderRect.Width / topSize.Width);
                }
            }
            PointF currPoint = PointF.Empty;

            // Stacks glyphs downward from the top-left corner, one glyph height apart.
            if (charBorder.IncludeLeftSide && numVerticalLines > 0) {
                currPoint = borderRect.Location;
                for (int index = 0; index < numVerticalLines; index++) {
                        m_graphics.DrawString("|", charFont, charBrush, currPoint);
                    currPoint.Y += leftSize.Height;
                }
            }
            // X and Y are both reset, so this side does not depend on where the left-side loop
            // ended; the glyphs are set one glyph width in from the right edge.
            if (charBorder.IncludeRightSide && numVerticalLines > 0) {
                currPoint.X = borderRect.Right - leftSize.Width;
                currPoint.Y = borderRect.Top;
                for (int index = 0; index < numVerticalLines; index++) {
                        m_graphics.DrawString("|", charFont, charBrush, currPoint);
                    currPoint.Y += leftSize.Height;
                }
            }
            // Steps right from the top-left corner, one "-" width per glyph.
            if (charBorder.IncludeTopSide && numHorizontalLines > 0) {
                currPoint = borderRect.Location;
                for (int index = 0; index < numHorizontalLines; index++) {
                        m_graphics.DrawString("-", charFont, charBrush, currPoint);
                    currPoint.X += topSize.Width;
                }
            }
            // Placed one glyph height above the bottom edge so the dashes sit inside the
            // rectangle.
            if (charBorder.IncludeBottomSide && numHorizontalLines > 0) {
                currPoint.X = borderRect.Left;
                currPoint.Y = borderRect.Bottom - topSize.Height;
                for (int index = 0; index < numHorizontalLines; index++) {
                        m_graphics.DrawString("-", charFont, charBrush, currPoint);
                    currPoint.X += topSize.Width;
                }
            }
        }

        /// <summary>
        /// Paints the strip background and border, then each element by its type, recursing into
        /// strips held by vertical containers.
        /// </summary>
        private void OutputStrip(ReportPageStrip pageStrip) {
            if (pageStrip == null || m_graphics == null) {
                return;
            }

            RectangleF rect = pageStrip.GetRectangle();

            // Kept in a field so text blocks and tables in this strip skip refilling when their
            // brush is the same object.
            m_stripBackgroundBrush = pageStrip.BackgroundBrush;
            if (m_stripBackgroundBrush != null) {
                    m_graphics.FillRectangle(m_stripBackgroundBrush, rect);
            }
            if (pageStrip.Border != null) {
                OutputBorder(pageStrip.Border, rect);
            }
                // The type tests are separate ifs rather than an else chain, so an element
                // matching several types is drawn by each matching method; types matching none are
                // skipped.
                foreach (ReportElement element in pageStrip.Elements) {
                    if (element is ReportTable) {
                        OutputTable(element as ReportTable);
                    }
                    if (element is ReportGraph) {
                        OutputGraph(element as ReportGraph);
                    }
                    if (element is ReportImage) {
                        OutputImage(element as ReportImage);
                    }
                    if (element is ReportText) {
                        OutputTextBlock(element as ReportText);
                    }
                    if (element is ReportCustomElement) {
                        OutputCustomElement(element as ReportCustomElement);
                    }
                    // A nested strip goes through this same method, including its background,
                    // border and elements, and sets the stored strip brush to its own.
                    if (element is ReportElementVerticalContainer) {
                        ReportPageStrip pageStrip2 = 
                            ((ReportElementVerticalContainer)element).PageStrip;
                        OutputStrip(pageStrip2);
                    }
                }
        }

        /// <summary>
        /// Paints background and border, then draws each line at the location the text block
        /// computed during layout.
        /// </summary>
        private void OutputTextBlock(ReportText textBlock) {
            if (textBlock == null || m_graphics == null) {
                return;
            }
            // Reference comparison: filling is skipped only when the block uses the same brush
            // object as the enclosing strip.
            if (textBlock.BackgroundBrush != null 
                && textBlock.BackgroundBrush != m_stripBackgroundBrush) {
                    m_graphics.FillRectangle(textBlock.BackgroundBrush,
                        textBlock.GetRectangle());
            }
            if (textBlock.Border != null) {
                OutputBorder(textBlock.Border, textBlock.GetRectangle());
            }

            Brush textBrush = textBlock.TextBrush;
            Font textFont = textBlock.Font;

            // Lines are drawn as stored; wrapping and placement are already done by the text
            // block.
            for (int lineNum = 0; lineNum < textBlock.LineCount; lineNum++) {
                String currString = textBlock.GetLineText(lineNum);
                PointF currLoc = textBlock.GetLineLocation(lineNum);
                    m_graphics.DrawString(currString, textFont,
                                      textBrush, currLoc);
            }
        }

        /// <summary>
        /// Fills the table background unless it repeats the strip brush, then visits every cell in
        /// row-major order.
        /// </summary>
        private void OutputTable(ReportTable table) {
            if (table == null || m_graphics == null) {
                return;
            }
            if (table.BackgroundBrush != null
                && table.BackgroundBrush != m_stripBackgroundBrush) {
                    m_graphics.FillRectangle(table.BackgroundBrush,
                        table.GetRectangle());
            }
            for (int rowIndex = 0; rowIndex < table.RowCount; rowIndex++) {
                for (int colIndex = 0; colIndex < table.ColumnCount; 
                    colIndex++) {
                    ReportTableCell cell = table.Cell[rowIndex, colIndex];
                    // Merged cells are skipped whole, so their borders and contents are drawn only
                    // by the cell that is not marked merged.
                    if (cell != null && !cell.IsMerged) {
                        ReportBorder rowBorder = cell.GetRowBorders();                    
                        ReportBorder columnBorder = cell.GetColumnBorders();
                        if (rowBorder != null) {
                            OutputBorder(rowBorder, cell.GetRectangle());
                        }
                        if (columnBorder != null) {
                            OutputBorder(columnBorder, cell.GetRectangle());
                        }

                        // A cell holding an image draws only the image, scaled by the smaller of
                        // the width and height ratios so it keeps its aspect ratio and fits the
                        // cell.
                        Image cellImage = cell.GetImage();
                        if (cellImage != null) {
                            RectangleF cellRectangle = cell.GetRectangle();
                            float imageWidth = cellImage.Width;
                            float imageHeight = cellImage.Height;
                            // Example: a 100×40 cell with a 50×50 image gives min(2, 0.8) = 0.8,
                            // so a 40×40 image at X+8 and Y+(40−40)/2+5 = Y+5.
                            float adjustment = (float)Math.Min(cellRectangle.Width/imageWidth,
                                                     cellRectangle.Height/(float)imageHeight);
                            float widthAdjusted = imageWidth * adjustment;
                            float heightAdjusted = imageHeight * adjustment;
                            float x = (float)(cellRectangle.X + 8);
                            float y = (float)(cellRectangle.Y + (cellRectangle.Height - heightAdjusted) / 2 + 5);
                            RectangleF cellRect = new RectangleF(x, y, widthAdjusted, heightAdjusted);
                                m_graphics.DrawImage(cellImage, cellRect);
                            // Skips the text drawing below; an image cell never shows text lines.
                            continue;
                        }
                        Font textFont = cell.GetFont();
                        Brush textBrush = cell.GetBrush();
                        // Each text line uses the cell's own font, brush and precomputed location.
                        for (int lineIndex = 0; lineIndex < cell.LineCount;
                            lineIndex++) {
                            String lineString = cell.LineText(lineIndex);
                            PointF lineLocation = cell.LineLocation(lineIndex);
                                m_graphics.DrawString(lineString, textFont,
                                                      textBrush, lineLocation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands the graph and its laid-out rectangle to the surface's own graph drawing.
        /// </summary>
        private void OutputGraph(ReportGraph graphElement) {
            if (graphElement == null || m_graphics == null) {
                return;
            }
            Graph graph = graphElement.Graph;
            if (graph != null) {
                RectangleF orgRect = graphElement.GetRectangle();
                    m_graphics.DrawGraph(graph, orgRect);
            }
        }

        /// <summary>
        /// Virtual so a derived writer can change image rendering; it draws into the element's
        /// render rectangle rather than its layout rectangle.
        /// </summary>
        protected virtual void OutputImage(ReportImage imageElement) {
            if (imageElement == null || m_graphics == null) {
                return;
            }
            Image image = imageElement.ImageItem;
            if (image != null) {
                    m_graphics.DrawImage(image, 
                        imageElement.GetImageRenderRectangle());
            }
        }

        /// <summary>
        /// Custom elements draw themselves on the surface; a ReportGraphWriter is first switched to
        /// reduced points when this writer is a PdfWriter or the graph has more than 2400 points.
        /// </summary>
        private void OutputCustomElement(ReportCustomElement customElement) {
            if (customElement == null || m_graphics == null) {
                return;
            }
            if (customElement is ReportGraphWriter) {
                ReportGraphWriter gw = (ReportGraphWriter)customElement;
                // The flag is only ever set here, never cleared, so it stays set on the element
                // after this call.
                if (this is PdfWriter || gw.MaxPointCount > 2400) {
                    gw.UseReducedPoints = true;
                }

            }
            customElement.Draw(m_graphics);
        }

        /// <summary>
        /// m_pageSize comes from PrepareOutputPage; the two factors from InitGraphics and are 0
        /// until it runs with a surface.
        /// </summary>
        private SizeF m_pageSize;
        private Brush m_stripBackgroundBrush;
        private Font m_charFont;
        private float m_inchesXToGraphicsUnits;
        private float m_inchesYToGraphicsUnits;

        protected IGraphics m_graphics;
    }

    #endregion

    #region Definition of ReportWriterTextFile Class

    /// <summary>
    /// Writes pages as plain text on a fixed grid of 113 columns by 73 lines, moving a cursor
    /// forward with spaces and newlines to each piece of text.
    /// </summary>
    public class ReportWriterTextFile : ReportWriter {
        public ReportWriterTextFile() : base(OutputType.Text) {
            m_convertX = new ConvertToReportUnits(ConvertXValUnits);
            m_convertY = new ConvertToReportUnits(ConvertYValUnits);
            // Measurement and conversion here work in character cells, so pages built by this
            // writer lay out in columns and lines.
            m_measureText = new TextMeasurer(GetSize);
        }

        protected override void Cleanup() {
        }

        /// <summary>
        /// Width is the character count and height one line, ignoring the font; null or empty text
        /// measures as empty.
        /// </summary>
        private SizeF GetSize(String text, Font font) {
            SizeF size = SizeF.Empty;
            if (!String.IsNullOrEmpty(text)) {
                size = new SizeF((float)text.Length, 1);
            }
            return size;
        }

        /// <summary>
        /// Maps the page width onto an 8.5-inch sheet of m_charsPerPageWidth columns and truncates
        /// to a whole column.
        /// </summary>
        public float ConvertXValUnits(float x, ReportUnits units) {
            float inches = 0.0F;
            switch (units) {
                case ReportUnits.NotSet:
                    return x;

                case ReportUnits.Inches:
                    inches = x;
                    break;

                case ReportUnits.Millimieters:
                    inches = x / 25.4F;
                    break;

                case ReportUnits.Points:
                    inches = x / 72.0F;
                    break;

                // Pixels and Characters are both treated as already being columns and pass through
                // untruncated.
                case ReportUnits.Pixels:
                    return x;

                case ReportUnits.PercentOfPage:
                    // Percent is taken of the 8.5-inch width, so 50 gives 4.25 inches.
                    inches = 8.5F * x / 100F;
                    break;

                case ReportUnits.Characters:
                    return x;
            }
            // Example: 1 inch gives (int)(1 × 113 / 8.5) = 13 columns; 50 percent gives (int)(4.25
            // × 113 / 8.5) = 56.
            return (int)(inches * m_charsPerPageWidth / 8.5F);
        }

        /// <summary>
        /// Same scheme on an 11-inch sheet of m_charsPerPageHeight lines. Here NotSet and Pixels
        /// are truncated to whole lines, while Characters passes through unchanged.
        /// </summary>
        public float ConvertYValUnits(float y, ReportUnits units) {
            float inches = 0.0F;
            switch (units) {
                case ReportUnits.NotSet:
                    return (int)y;

                case ReportUnits.Inches:
                    inches = y;
                    break;

                case ReportUnits.Millimieters:
                    inches = y / 25.4F;
                    break;

                case ReportUnits.Points:
                    inches = y / 72.0F;
                    break;

                case ReportUnits.Pixels:
                    return (int)y;

                case ReportUnits.PercentOfPage:
                    // Percent is taken of the 11-inch height: 100 gives 11 inches, that is all 73
                    // lines.
                    inches = 11 * y / 100F;
                    break;

                case ReportUnits.Characters:
                    return y;
            }
            // Example: 1 inch gives (int)(1 × 73 / 11) = 6 lines.
            return (int)(inches * m_charsPerPageHeight / 11);
        }

        /// <summary>
        /// Returns false without opening anything when the config is null or has no file path; on
        /// success the writer holds an open stream until Finish.
        /// </summary>
        public override bool Start(ReportWriterConfig reportParams) {
            if (reportParams == null) {
                return false;
            }

            string outFilePath = reportParams.FilePath;
            if (String.IsNullOrEmpty(outFilePath)) {
                return false;
            }

            try {
                // FileMode.Create replaces an existing file's contents.
                System.IO.FileStream file = new System.IO.FileStream(
                    outFilePath, System.IO.FileMode.Create,
                    System.IO.FileAccess.Write);
                m_streamWriter = new System.IO.StreamWriter(file);
            } catch {
                if (m_streamWriter != null) {
                    m_streamWriter.Dispose();
                    m_streamWriter = null;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes and releases the stream; if closing throws, the stream is still disposed and
        /// cleared and false is returned, so a later call does nothing and returns true.
        /// </summary>
        public override bool Finish() {
            if (m_streamWriter != null) {
                try {
                    m_streamWriter.Close();
                    m_streamWriter.Dispose();
                    m_streamWriter = null;
                } catch (Exception) {
                    m_streamWriter.Dispose();
                    m_streamWriter = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null until Start has opened the output file, so pages cannot be built before
        /// Start.
        /// </summary>
        public override ReportPage NewReportPage() {
            if (m_streamWriter != null) {
                return new ReportPage(
                    new SizeF((float)m_charsPerPageWidth,
                                (float)m_charsPerPageHeight),
                    m_measureText, m_convertX, m_convertY);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Writes only tables and text blocks, reading strips and their elements directly; strip
        /// borders, backgrounds and nested container strips are not written.
        /// </summary>
        public override void OutputPage(ReportPage page) {
            m_anchor = new System.Drawing.Point(0, 0);
            if (page == null || m_streamWriter == null) {
                return;
            }
            // A page with no strips writes nothing at all, not even the page break.
            if (page.PageStrips != null && page.PageStrips.Count > 0) {
                foreach (ReportPageStrip pageStrip in page.PageStrips) {
                    if (pageStrip != null) {
                        foreach (ReportElement element in pageStrip.Elements) {
                            if (element is ReportTable) {
                                OutputTable((ReportTable)element);
                            } else if (element is ReportText) {
                                OutputText((ReportText)element);
                            }
                        }
                    }
                }
                // Ends the page with a newline, a form feed and another newline.
                OutputNewLines(1);
                m_streamWriter.Write("\f");
                m_streamWriter.WriteLine();
            }
        }

        /// <summary>
        /// Writes each row as top border, text lines, then bottom border. Output only moves
        /// forward, so anything placed left of or above text already written on the page is dropped
        /// by OutputString.
        /// </summary>
        private void OutputTable(ReportTable table) {
            if (table == null) {
                return;
            }
            for (int rowNum = 0; rowNum < table.RowCount; rowNum++) {
                // Horizontal borders span the full table width whatever the row's columns are.
                OutputHorizontalBorder(table.Row[rowNum].GetTopBorderLocation(),
                                       table.GetWidth());
                int linesCount = table.Row[rowNum].GetLines();
                for (int lineNum = 0; lineNum < linesCount; lineNum++) {
                    // Within one text line, each cell contributes its left border, its text, then
                    // its right border, working left to right across the row.
                    for (int colNum = 0; colNum < table.ColumnCount;
                         colNum++) {
                        OutputCellVerticalBorder(table, rowNum, colNum,
                                                 lineNum, ReportPage.Side.Left);
                        ReportTableCell cell = table.Cell[rowNum, colNum];
                        // Cells with fewer lines than the tallest cell in the row leave those
                        // lines empty, though their borders are still written.
                        if (cell != null && lineNum < cell.LineCount) {
                            PointF cellLoc = cell.LineLocation(lineNum);
                            String cellStr = cell.LineText(lineNum);
                            if (!String.IsNullOrEmpty(cellStr)) {
                                OutputString(cellStr, new Point((int)cellLoc.X,
                                                              (int)cellLoc.Y));
                            }
                        }
                        OutputCellVerticalBorder(table, rowNum, colNum,
                                                 lineNum, ReportPage.Side.Right);
                    }
                }
                // When this row's bottom border falls on the same line as the next row's top
                // border, the second one lies behind the cursor and is dropped.
                OutputHorizontalBorder(table.Row[rowNum].GetBottomBorderLocation(),
                                       table.GetWidth());
            }
        }

        /// <summary>
        /// A newline is written after every line of the block, and the cursor moves down with it,
        /// so the next line or element starts on the row its location gives.
        /// </summary>
        private void OutputText(ReportText textBlock) {
            // The top border is written once before the lines; no bottom border is written for a
            // text block.
            if (textBlock == null) {
                return;
            }
            OutputHorizontalBorder(textBlock.GetTopBorderLocation(),
                                   textBlock.GetWidth());
            int linesCount = textBlock.LineCount;
            for (int lineNum = 0; lineNum < linesCount; lineNum++) {
                OutputCellVerticalBorder(textBlock, lineNum,
                                         ReportPage.Side.Left);
                PointF blockLoc = textBlock.GetLineLocation(lineNum);
                String blockStr = textBlock.GetLineText(lineNum);
                if (!String.IsNullOrEmpty(blockStr)) {
                    OutputString(blockStr, new Point((int)blockLoc.X,
                        (int)blockLoc.Y));
                }
                OutputCellVerticalBorder(textBlock, lineNum,
                                         ReportPage.Side.Right);
                // Each line is closed with its own newline even when the next line's location
                // would have produced one.
                OutputNewLines(1);
                // Keeps the cursor in step with the newline just written, so the next location on
                // this line's row is not written a second time.
                m_anchor.Y++;
                m_anchor.X = 0;
            }
        }

        /// <summary>
        /// Returns false when there is no width or no valid location; otherwise writes the dash run
        /// through the forward-only cursor.
        /// </summary>
        private bool OutputHorizontalBorder(PointF loc, float width) {
            if (width == 0 || loc == ReportElement.INVALID_LOC) {
                return false;
            }
            Point displayLoc =  new System.Drawing.Point((int)loc.X, (int)loc.Y);
            // Width is truncated: 40.7 gives 40 dashes.
            String displayString = new String('-', (int)width);

            return OutputString(displayString, displayLoc);
        }

        /// <summary>
        /// Table overload: finds the cell at the given row and column and delegates to the cell
        /// overload.
        /// </summary>
        private bool OutputCellVerticalBorder(ReportTable tbl,
                                              int row, int col, int line,
                                              ReportPage.Side leftOrRight) {
            if (tbl == null) {
                return false;
            }
            ReportTableCell cell = tbl.Cell[row, col];
            return OutputCellVerticalBorder(cell, line, leftOrRight);
        }

        /// <summary>
        /// Uses the cell's column borders and writes "|" at its left column or at its last column,
        /// on the row of the requested line.
        /// </summary>
        private bool OutputCellVerticalBorder(ReportTableCell cell, int line,
            ReportPage.Side leftOrRight) {
            if (cell == null) {
                return false;
            }
            ReportBorder border = cell != null ? cell.GetColumnBorders() : null;
            if (border == null) {
                return false;
            }
            RectangleF cellRect = cell.GetRectangle();
            if (cellRect.IsEmpty) {
                return false;
            }
            PointF cellLoc = cell.LineLocation(line);
            // Uses PointF.IsEmpty, so a line located exactly at (0,0) gets no border, as does a
            // line with a NaN row.
            if (cellLoc.IsEmpty || Single.IsNaN(cellLoc.Y)) {
                return false;
            }
            switch (leftOrRight) {
                case ReportPage.Side.Left:
                    if (border.IncludeLeftSide) {
                        Point loc = new Point((int)cellRect.Left, (int)cellLoc.Y);
                        OutputString("|", loc);
                        return true;
                    }
                    break;

                case ReportPage.Side.Right:
                    if (border.IncludeRightSide) {
                        // Right is one past the cell's last column, so subtracting 1 keeps the bar
                        // inside the cell; a cell spanning columns 0 to 20 gets its bar at column
                        // 19.
                        Point loc = new Point((int)cellRect.Right - 1,
                            (int)cellLoc.Y);
                        OutputString("|", loc);
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Text-block overload: takes the border from the block itself and the bar positions from
        /// the block's left and right border locations for that line.
        /// </summary>
        private bool OutputCellVerticalBorder(ReportText text, int line,
            ReportPage.Side leftOrRight) {
            if (text == null) {
                return false;
            }
            ReportBorder border = text != null ? text.Border : null;
            if (border == null) {
                return false;
            }
            Point printLoc = Point.Empty;
            switch (leftOrRight) {
                case ReportPage.Side.Left:
                    if (border.IncludeLeftSide) {
                        PointF leftLoc = text.GetLeftBorderLocation(line);
                        printLoc = new Point((int)leftLoc.X, (int)leftLoc.Y);
                        OutputString("|", printLoc);
                        return true;
                    }
                    break;
                                                     
                case ReportPage.Side.Right:
                    if (border.IncludeRightSide) {
                        PointF rightLoc = text.GetRightBorderLocation(line);
                        printLoc = new Point((int)rightLoc.X, (int)rightLoc.Y);
                        OutputString("|", printLoc);
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Moves the cursor to loc by writing newlines and then spaces, and writes s there. Empty
        /// text counts as success; a target above or left of the cursor writes nothing and returns
        /// false.
        /// </summary>
        private bool OutputString(String s, Point loc) {
            if (String.IsNullOrEmpty(s)) {
                return true;
            }
            // Moving down resets the column to 0 because the newlines start a fresh line.
            if (loc.Y < m_anchor.Y) {
                return false;
            } else if (loc.Y > m_anchor.Y) {
                // Example: cursor at (0,0) and target (5,2) writes two newlines, then five spaces,
                // then s, leaving the cursor at (5 + s.Length, 2).
                int diffY = loc.Y - m_anchor.Y;
                OutputNewLines(diffY);
                m_anchor.Y = loc.Y;
                m_anchor.X = 0;
            }
            if (loc.X < m_anchor.X) {
                return false;
            } else if (loc.X > m_anchor.X) {
                int diffX = loc.X - m_anchor.X;
                OutputSpaces(diffX);
                m_anchor.X = loc.X;
            }
            m_streamWriter.Write(s);
            // The cursor column advances by the characters written, so the next string on this
            // line must start at or after this column.
            m_anchor.X += s.Length;
            return true;
        }

        /// <summary>
        /// Writes n single spaces; n of 0 or less writes nothing.
        /// </summary>
        private void OutputSpaces(int n) {
            for (int i = 1; i <= n; i++) {
                m_streamWriter.Write(" ");
            }
        }

        private void OutputNewLines(int n) {
            for (int i = 1; i <= n; i++) {
                m_streamWriter.WriteLine();
            }
        }

        /// <summary>
        /// m_anchor is the current write position in columns (X) and lines (Y) since the start of
        /// the page, and is advanced by every write.
        /// </summary>
        private System.IO.StreamWriter m_streamWriter;
        private System.Drawing.Point m_anchor;
        /// <summary>
        /// Fixed grid size: every page built by this writer is 113 columns by 73 lines, and the
        /// conversions scale 8.5 by 11 inches onto it.
        /// </summary>
        private readonly int m_charsPerPageWidth = 113;
        private readonly int m_charsPerPageHeight = 73;
    }

    #endregion
}
