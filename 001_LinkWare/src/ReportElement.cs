using System.Collections.Generic;
using System.Drawing;
using LinkWareData;
using static LinkWare.ReportWriter;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// base class for all report elements, except around element
    /// </summary>
    public class ReportElement
    {
        /// <summary>
        /// INVALID_LOC constant represents an invalid value for Location
        /// </summary>
        public static readonly PointF INVALID_LOC = new PointF(float.NaN, float.NaN);

        /// <summary>
        /// INVALID_SIZE constant represents an invalid value for Size or GetSize()
        /// </summary>
        public static readonly SizeF INVALID_SIZE = new SizeF(float.NaN, float.NaN);

        /// <summary>
        /// indicates whether the report is for a LinkIQ device or not.
        /// </summary>
        public static bool ISLINKIQ = false;

        /// <summary>
        /// stores the location of element
        /// </summary>
        protected PointF m_location;

        /// <summary>
        /// stores the sive of element
        /// </summary>
        protected SizeF m_size;

        /// <summary>
        /// stores the corner of strip that is anchored to that attaches to
        /// </summary>
        protected ReportPageStrip.Corner m_stripAnchorCorner;

        /// <summary>
        /// stores the name for this element
        /// </summary>
        protected string m_elementName;
        protected TextMeasurer m_measureText;
        protected ConvertToReportUnits m_convertX;
        protected ConvertToReportUnits m_convertY;

        public ReportElement(TextMeasurer measureText, ConvertToReportUnits convertX,
            ConvertToReportUnits convertY)
        {
            m_measureText = measureText;
            m_convertX = convertX;
            m_convertY = convertY;
            // Location and size begin as NaN until layout or SetSize assigns them.
            m_location = INVALID_LOC;
            m_size = INVALID_SIZE;
        }

        /// <summary>
        /// StripAnchorCorner gets and sets the corner of strip the element is anchored to
        /// </summary>
        public ReportPageStrip.Corner StripAnchorCorner
        {
            get { return m_stripAnchorCorner; }
            set { m_stripAnchorCorner = value; }
        }

        /// <summary>
        /// MeasureText measures the text provided, uses underlying implementation provided
        /// by the report generator
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public SizeF MeasureText(string text, Font font)
        {
            if (m_measureText == null)
            {
                return INVALID_SIZE;
            }

            return m_measureText(text, font);
        }

        /// <summary>
        /// ConvertX converts the provided measurement to the report's units system.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="units"></param>
        /// <returns></returns>
        public float ConvertX(float x, ReportUnits units)
        {
            // Values already in page units skip conversion and work even without converters. Any
            // other unit gives NaN when no converter is set.
            if (units == ReportUnits.ReportPageUnits)
            {
                return x;
            }

            if (m_convertX == null)
            {
                return float.NaN;
            }

            return m_convertX(x, units);
        }

        /// <summary>
        /// Convert the provided measurement to the report's units sytem.
        /// </summary>
        /// <param name="y"></param>
        /// <param name="units"></param>
        /// <returns></returns>
        public float ConvertY(float y, ReportUnits units)
        {
            if (units == ReportUnits.ReportPageUnits)
            {
                return y;
            }

            if (m_convertY == null)
            {
                return float.NaN;
            }

            return m_convertY(y, units);
        }

        /// <summary>
        /// IsValid Returns true if the element is valid currently, false otherwise
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // The text measurer is not required for the element to count as valid.
            return (m_convertX != null) && (m_convertY != null);
        }

        /// <summary>
        /// SetSize sets the size of the element.
        /// </summary>
        /// <param name="sz"></param>
        /// <param name="units"></param>
        /// <returns></returns>
        public virtual void SetSize(SizeF sz, ReportUnits units)
        {
            // Height is set before width. Overrides that keep the aspect ratio can let the width
            // call decide the final size.
            SetHeight(sz.Height, units);
            SetWidth(sz.Width, units);
        }

        /// <summary>
        /// SetWidth sets the width of the Report element.  When overridden, the aspect
        /// ratio should be taken into account, OTOH, non-proportional elements can ignore
        /// the heigh to força logical sizing.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="units"></param>
        public virtual void SetWidth(float width, ReportUnits units)
        {
            SetElementWidth(width, units);
        }

        /// <summary>
        /// SetWidth sets the width of the Report element.  The h2wRatio is the ratio of
        /// the height of the element's contents to its width.  Then the proper aspect ratio
        /// can be maintained when setting the width.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="units"></param>
        /// <param name="h2wRatio"></param>
        public virtual void SetWidth(float width, ReportUnits units, float h2wRatio)
        {
            // For example, a width of 2 with a ratio of 0.75 gives a height of 1.5. The height is
            // then converted with the same units as the width.
            float height = h2wRatio * width;

            SetElementWidth(width, units);
            SetElementHeight(height, units);
        }

        /// <summary>
        /// SetHeight sets the height of the Report element.  When overridden, the aspect
        /// ratio should be taken into account, OTOH, non-proportional elements can ignore
        /// the width to force logical sizing.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="units"></param>
        public virtual void SetHeight(float height, ReportUnits units)
        {
            SetElementHeight(height, units);
        }

        /// <summary>
        /// SetHeight sets the height of the Report element.  The w2hRatio is the ratio of
        /// the width of the element's contents to its height.  Then the proper aspect ratio
        /// can be maintained when setting the width.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="units"></param>
        /// <param name="w2hRatio"></param>
        public virtual void SetHeight(float height, ReportUnits units, float w2hRatio)
        {
            float width = w2hRatio * height;

            SetElementWidth(width, units);
            SetElementHeight(height, units);
        }

        /// <summary>
        /// Sets the width of the element, setting the size.Width.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="units"></param>
        private void SetElementWidth(float width, ReportUnits units)
        {
            if (units == ReportUnits.ReportPageUnits)
            {
                m_size.Width = width;
            }
            else if (m_convertX != null)
            {
                m_size.Width = m_convertX(width, units);
            }
            else
            {
                // NaN marks a missing converter, matching INVALID_SIZE, so the bad size carries
                // through to later calculations.
                m_size.Width = float.NaN;
            }
        }

        /// <summary>
        /// Sets the height of the element, setting the size.Height.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="units"></param>
        private void SetElementHeight(float height, ReportUnits units)
        {
            if (units == ReportUnits.ReportPageUnits)
            {
                m_size.Height = height;
            }
            else if (m_convertY != null)
            {
                m_size.Height = m_convertY(height, units);
            }
            else
            {
                m_size.Height = float.NaN;
            }
        }

        /// <summary>
        /// Name gets and sets the element's name
        /// </summary>
        public string Name
        {
            get { return m_elementName; }
            set { m_elementName = value; }
        }

        /// <summary>
        /// GetSize returns a SizeF structure represeting the size of the element
        /// </summary>
        /// <returns></returns>
        public virtual SizeF GetSize()
        {
            return m_size;
        }

        /// <summary>
        /// GetWidth Returns the width of the element
        /// </summary>
        /// <returns></returns>
        public virtual float GetWidth()
        {
            return m_size.Width;
        }

        /// <summary>
        /// GetHeight Returns the height of the element
        /// </summary>
        /// <returns></returns>
        public virtual float GetHeight()
        {
            return m_size.Height;
        }

        /// <summary>
        /// SetLocation sets the element's anchor/corner to the point given, in
        /// report page units (usually inches).
        /// </summary>
        /// <param name="loc"></param>
        public virtual void SetLocation(PointF loc)
        {
            m_location = loc;
        }

        /// <summary>
        /// GetLocation returns the location of the element as a point, with
        /// units in report page units (usually inches).
        /// </summary>
        /// <returns></returns>
        public virtual PointF GetLocation()
        {
            return m_location;
        }

        /// <summary>
        /// GetRectangle returns a rectangle that represents the element's location and
        /// size on the page.
        /// </summary>
        /// <returns></returns>
        public virtual RectangleF GetRectangle()
        {
            return new RectangleF(GetLocation(), GetSize());
        }
    }

    /// <summary>
    /// ReportImage represents an image element in the report.  The image's size 
    /// can vary greatly, but the location indicates the upper left corner of the
    /// image margin.  Each image report element indicates a left margin as well that
    /// indicates how much space on the left 
    /// </summary>
    public class ReportImage : ReportElement
    {
        private Image m_image;
        private SizeF m_imageRenderSize;
        private float m_leftMargin;

        public ReportImage(ConvertToReportUnits convertX, ConvertToReportUnits convertY)
            : base(null, convertX, convertY)
        {
            m_image = null;
        }

        /// <summary>
        /// Attaches the image to this element by creating a new image object from the raw data given.
        /// </summary>
        /// <param name="rawData"></param>
        public void SetRawData(byte[] rawData)
        {
            if (rawData != null)
            {
                // The stream stays open for the lifetime of the image, as GDI+ reads from it later.
                var memStream = new System.IO.MemoryStream(rawData);
                m_image = Image.FromStream(memStream);
            }
            else
            {
                m_image = null;
            }
        }

        /// <summary>
        /// ImageItem property gets and sets the actual image
        /// </summary>
        public Image ImageItem
        {
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
            }
        }

        /// <summary>
        /// LeftMargin property Gets the left margin of the image
        /// </summary>
        public float LeftMargin
        {
            get { return m_leftMargin; }
        }

        /// <summary>
        /// SetLeftMarginInches Sets the left margin of the image, in inches
        /// </summary>
        /// <param name="margin"></param>
        public void SetLeftMarginInches(float margin)
        {
            // Only the change in margin is added to the width. This keeps the total at image width
            // plus margin, so the method can be called more than once without adding the margin
            // twice. It needs a non-null m_convertX.
            float mar = m_convertX(margin, ReportUnits.Inches);
            float dif = mar - m_leftMargin;
            m_leftMargin = mar;
            m_size.Width += dif;
        }

        /// <summary>
        /// SetImageRenderWidth Sets the width of the image, using the provided units.  Uses the ratio
        /// provided to calculate a proper height for the image.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="h2wRatio"></param>
        /// <param name="units"></param>
        public void SetImageRenderWidth(float width, float h2wRatio, ReportUnits units)
        {
            if ((width > 0) && (h2wRatio > 0))
            {
                float height = width * h2wRatio;
                if ((m_convertX != null) && (m_convertY != null))
                {
                    m_imageRenderSize = new SizeF(m_convertX(width, units), m_convertY(height, units));
                    // The element size is the image plus the left margin, and the height is the
                    // image height alone. A width or ratio of zero or less leaves everything
                    // unchanged.
                    m_size = new SizeF(m_imageRenderSize.Width + m_leftMargin, m_imageRenderSize.Height);
                }
            }
        }

        /// <summary>
        /// SetImageRenderHeight Sets the height of the image, using the provided units.
        /// Uses the ratio provided to calculate a proper width for the image.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="w2hRatio"></param>
        /// <param name="units"></param>
        public void SetImageRenderHeight(float height, float w2hRatio, ReportUnits units)
        {
            if ((height > 0) && (w2hRatio > 0))
            {
                float width = height * w2hRatio;
                if ((m_convertX != null) && (m_convertY != null))
                {
                    m_imageRenderSize = new SizeF(m_convertX(width, units), m_convertY(height, units));
                    m_size = new SizeF(m_imageRenderSize.Width + m_leftMargin, m_imageRenderSize.Height);
                }
            }
        }

        /// <summary>
        /// GetImageRenderRectangle Returns the rectangle that represents the location
        /// and render size of the image itself, excluding the left margin in its size
        /// or location.
        /// </summary>
        /// <returns></returns>
        public RectangleF GetImageRenderRectangle()
        {
            // The image is drawn to the right of the margin. The element rectangle covers both the
            // margin and the image.
            return new RectangleF(new PointF(m_location.X + m_leftMargin, m_location.Y), m_imageRenderSize);
        }

        /// <summary>
        ///  SetWidth sets the width of the image to the one provided, modified correctly
        ///  for aspect ratio and for the char width of the left margin.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="units"></param>
        public override void SetWidth(float width, ReportUnits units)
        {
            // Without an image, or with a zero dimension, the call does nothing, so the size stays
            // at its previous or invalid value. The width given here includes the margin.
            if ((m_image != null) && (m_image.Width != 0))
            {
                // For a 200 by 100 image the ratio is 0.5, so a width of 4 gives a height of 2.
                float ratio = ((float)m_image.Height) / m_image.Width;

                base.SetWidth(width, units, ratio);

                // The render width excludes the margin. A width smaller than the margin would make
                // it negative.
                m_imageRenderSize.Width = m_size.Width - m_leftMargin;
                m_imageRenderSize.Height = m_imageRenderSize.Width * ratio;
                m_size.Height = m_imageRenderSize.Height;
            }
        }

        /// <summary>
        /// SetHeight sets the height of the image to the one provided, modified correctly
        /// for the aspect ratio and for the char width of the left margin.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="units"></param>
        public override void SetHeight(float height, ReportUnits units)
        {
            if ((m_image != null) && (m_image.Height != 0))
            {
                // This is the width-to-height ratio, the inverse of the one used in SetWidth.
                float ratio = ((float)m_image.Width) / m_image.Height;

                base.SetHeight(height, units, ratio);

                m_imageRenderSize.Width = m_size.Width;
                m_imageRenderSize.Height = m_size.Height;
                m_size.Width += m_leftMargin;
            }
        }
    }

    /// <summary>
    /// ReportImageAbsolute class demonstrates how to declare a report image that is
    /// located on a page using absolute measurements, rather than relative, strip-based
    /// acnhors and corners.
    /// </summary>
    public class ReportImageAbsolute : ReportImage
    {
        public ReportImageAbsolute(Image img, float x, float y, float widthInInches,
            ConvertToReportUnits convertX, ConvertToReportUnits convertY)
            : base(convertX, convertY)
        {
            ImageItem = img;
            SetLocation(new PointF(x, y));
            // The image has to be assigned before SetWidth, because SetWidth reads the image's
            // aspect ratio and does nothing without it.
            SetWidth(widthInInches, ReportUnits.Inches);
        }
    }

    /// <summary>
    /// ReportGraph is a type of ReportElement for linkware graphs being rendered
    /// as part of a report.
    /// </summary>
    public class ReportGraph : ReportElement
    {
        private Graph m_graph;

        public ReportGraph(ConvertToReportUnits convertX, ConvertToReportUnits convertY)
            : base(null, convertX, convertY)
        {
            m_graph = null;
        }

        /// <summary>
        /// Graph property, gets and sets the linkware Graph object being added to the report.
        /// </summary>
        public Graph Graph
        {
            get { return m_graph; }
            set { m_graph = value; }
        }
    }

    /// <summary>
    /// ReportElementVerticalContainer is a report element type that can handle sub-elements by
    /// allowing storage internally of a page strip of the same name.  The strip is what handles the
    /// elements.
    /// </summary>
    public class ReportElementVerticalContainer : ReportElement
    {
        private ReportPageStrip m_pageStrip;
        private ReportPage m_page;

        public ReportElementVerticalContainer(TextMeasurer measureText,
            ConvertToReportUnits convertX, ConvertToReportUnits convertY)
            : base(measureText, convertX, convertY)
        {
        }

        public ReportPage Page
        {
            set { m_page = value; }
        }

        /// <summary>
        /// PageStrip property gets and sets the ReportElementVerticalContainer's internal page strip
        /// in which it holds all the sub-elements needed to support it's layout.
        /// </summary>
        public ReportPageStrip PageStrip
        {
            get { return m_pageStrip; }
            set { m_pageStrip = value; }
        }

        /// <summary>
        /// SetLocation
        /// </summary>
        /// <param name="loc"></param>
        public override void SetLocation(PointF loc)
        {
            // A container has no location of its own. It passes the point straight to its inner
            // strip, which lays out its sub-elements from there. m_location is left at
            // INVALID_LOC.
            if (m_pageStrip != null)
            {
                var sz = m_pageStrip.GetSize();
                var rc = new RectangleF(loc, sz);
                m_pageStrip.PositionElements(rc);
            }
        }

        /// <summary>
        /// GetSize Gets the size of the element.
        /// </summary>
        /// <returns></returns>
        public override SizeF GetSize()
        {
            if (m_pageStrip == null)
            {
                return SizeF.Empty;
            }

            return m_pageStrip.GetSize();
        }

        /// <summary>
        /// GetWidth Return the width of the element.
        /// </summary>
        /// <returns></returns>
        public override float GetWidth()
        {
            if (m_pageStrip != null)
            {
                return m_pageStrip.GetSize().Width;
            }

            return 0;
        }

        /// <summary>
        /// GetHeight Returns the height of the element
        /// </summary>
        /// <returns></returns>
        public override float GetHeight()
        {
            if (m_pageStrip != null)
            {
                return m_pageStrip.GetSize().Height;
            }

            return 0;
        }

        /// <summary>
        /// NewImage Creates a new report image element, adding it to the list of elements
        /// of this strip's list of elements, and anchoring it in the specified corner of
        /// this strip.
        /// </summary>
        /// <param name="img"></param>
        /// <param name="anchorWithinStrip"></param>
        /// <returns></returns>
        public ReportImage NewImage(Image img, ReportPageStrip.Corner anchorWithinStrip)
        {
            if ((m_page == null) || (m_pageStrip == null))
            {
                return null;
            }

            // The final argument passed here is false and the element is added to this strip
            // directly. ReportOtdrBidirAvg passes true to NewTable on a page instead.
            var ri = m_page.NewImage(img, anchorWithinStrip, false);
            m_pageStrip.Elements.Add(ri);
            return ri;
        }

        /// <summary>
        /// NewGraph Creates a new report graph element, adding it to the list of elements for
        /// this strip, and anchoring it in the specified corner of this strip.
        /// </summary>
        /// <param name="anchorWithinStrip"></param>
        /// <returns></returns>
        public ReportGraph NewGraph(ReportPageStrip.Corner anchorWithinStrip)
        {
            if ((m_page == null) || (m_pageStrip == null))
            {
                return null;
            }

            var rg = m_page.NewGraph(anchorWithinStrip, false);
            m_pageStrip.Elements.Add(rg);
            return rg;
        }

        /// <summary>
        /// NewGraphWriter Creates a new report graph writer element, which can use any of
        /// the standard ZedGraph drawing methods to render the graph itself.  The element
        /// is added to the list of elements for this strip, and anchored in the specified
        /// corner of this page strip.
        /// </summary>
        /// <param name="anchorWithinStrip"></param>
        /// <returns></returns>
        public ReportGraphWriter NewGraphWriter(ReportPageStrip.Corner anchorWithinStrip)
        {
            if ((m_page == null) || (m_pageStrip == null))
            {
                return null;
            }

            var rg = m_page.NewGraphWriter(anchorWithinStrip, false);
            m_pageStrip.Elements.Add(rg);
            return rg;
        }

        /// <summary>
        /// NewTable Creates a new report table element within the same page strip as this
        /// one.  The new element is added to the list of elements within the same page
        /// strip, and anchored in the specified corner of this page strip.
        /// </summary>
        /// <param name="anchorWithinStrip"></param>
        /// <returns></returns>
        public ReportTable NewTable(ReportPageStrip.Corner anchorWithinStrip)
        {
            if ((m_page == null) || (m_pageStrip == null))
            {
                return null;
            }

            var rt = m_page.NewTable(anchorWithinStrip, false);
            m_pageStrip.Elements.Add(rt);
            return rt;
        }

        /// <summary>
        /// NewText Creates a new report text element, handles outlines borders specially.
        /// The new text element is added to the same strip's list of elements, anchored in
        /// the specified corner of this page strip.
        /// </summary>
        /// <param name="outlineBorder"></param>
        /// <param name="anchorWithinStrip"></param>
        /// <returns></returns>
        public ReportText NewText(bool outlineBorder, ReportPageStrip.Corner anchorWithinStrip)
        {
            if ((m_page == null) || (m_pageStrip == null))
            {
                return null;
            }

            var txt = m_page.NewText(outlineBorder, anchorWithinStrip, false);
            m_pageStrip.Elements.Add(txt);
            return txt;
        }

        /// <summary>
        /// NewEventMap  Creates a new report event map element, adding it to the list
        /// of elements for this strip, and anchoring it in the specified corner of this strip.
        /// </summary>
        /// <param name="anchorWithinStrip"></param>
        /// <returns></returns>
        public ReportEventMap NewEventMap(ReportPageStrip.Corner anchorWithinStrip)
        {
            if ((m_page == null) || (m_pageStrip == null))
            {
                return null;
            }

            var rg = m_page.NewEventMapDrawer(anchorWithinStrip, false);
            m_pageStrip.Elements.Add(rg);
            return rg;
        }

        public ReportElementVerticalContainer NewVerticalContainer(ReportPageStrip.Corner anchorWithinStrip)
        {
            return NewContainer(ReportPageStrip.Orientation.Vertical, anchorWithinStrip);
        }

        public ReportElementVerticalContainer NewHorizontalContainer(ReportPageStrip.Corner anchorWithinStrip)
        {
            return NewContainer(ReportPageStrip.Orientation.Horizontal, anchorWithinStrip);
        }

        /// <summary>
        /// The new nested strip takes its spacing from the parent strip. Both values are already in
        /// page units, so no conversion happens here.
        /// </summary>
        private ReportElementVerticalContainer NewContainer(ReportPageStrip.Orientation orientation,
            ReportPageStrip.Corner anchorWithinStrip)
        {
            // Every NewXxx factory returns null until both Page and PageStrip are assigned.
            // Callers must set both first.
            if ((m_page == null) || (m_pageStrip == null))
            {
                return null;
            }

            var rps = new ReportPageStrip(orientation, m_measureText, m_convertX, m_convertY);
            rps.SetSpacingToNextStrip(m_pageStrip.SpacingToNextStrip, ReportUnits.ReportPageUnits);
            rps.SetElementSpacing(m_pageStrip.ElementSpacing, ReportUnits.ReportPageUnits);

            var re = new ReportElementVerticalContainer(m_measureText, m_convertX, m_convertY);
            re.StripAnchorCorner = anchorWithinStrip;
            re.Page = m_page;
            re.PageStrip = rps;

            m_pageStrip.Elements.Add(re);
            return re;
        }
    }

    /// <summary>
    /// Report for OTDR Bidirectional averaging, including processing of bidir file
    /// name matching.
    /// </summary>
    public class ReportOtdrBidirAvg : ReportRecordProcess
    {
        private List<OtdrBidirAvgInfo> m_recData;
        private ReportTable m_tbl;

        /// <summary>
        /// Report for OTDR Bidirectional Average Cable information
        /// </summary>
        public ReportOtdrBidirAvg()
        {
            m_reportName = TextLib.Txt.BIDIR_AVG_REPORT;
        }
        protected override void InitReportData(LinkWareData.RecordProcessor recProcessor)
        {
            // Any other processor type leaves m_recData null. InitForNewPage then reports an
            // emergency error and produces no page.
            var rg = recProcessor as OtdrBidirAvgGenerator;
            if (rg != null)
            {
                m_recData = rg.GetProcessedData();
            }
        }

        protected override bool InitForNewPage()
        {
            using (Log.StartContext("Initializing Bidirectional OTDR averaging report page"))
            {
                // intialize data members for this report page.
                if (m_recData == null)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.FatalNoRetry,
                            "missing bidirectional otdr averaging data");
                    Err.DisplayLastError();
                    m_tbl = null;
                    return false;
                }
                var res = ReportGenerator.RptGenResult.OK;
                // start a new page strip and get a reference to the table for
                // this page strip, use it regardless of null so we get called
                // sometime in the future when we can try this data again, but
                // until we can generate a valid page we're otherwise useless.
                if (!StartStrip(ref res))
                {
                    m_tbl = null;
                    return false;
                }

                // The header row below is built on every page, so each continuation page repeats
                // the column titles.
                m_tbl = ((m_currentPage != null) ? m_currentPage.NewTable(ReportPageStrip.Corner.TopLeft, true) : null);
                if (m_tbl == null)
                {
                    Log.ErrMsg("unable to generate ReportTable object from ReportPage");
                    return false;
                }

                m_tbl.NewColumn();
                m_tbl.NewColumn();
                // The left margin on the second column separates the status text from the cable
                // ID.
                m_tbl.Column[1].SetLeftMargin(0.1f, ReportUnits.Inches);
                m_tbl.NewRow();
                m_tbl.Row[0].DefaultTextFont = m_arialBold;
                m_tbl.Cell[0, 0].SetText(TextLib.Txt.REPORT_CABLE_ID_LABEL);
                m_tbl.Cell[0, 1].SetText(TextLib.Txt.STATUS);
                return true;
            }
        }

        /// <summary>
        /// RecordCount Return the record count, including only records that are meant to be output
        /// on the report and excluding all those that aren't.
        /// </summary>
        /// <returns></returns>
        protected override int RecordCount()
        {
            if (m_recData == null)
            {
                return 0;
            }

            return m_recData.Count;
        }

        /// <summary>
        /// OutputRecordReport Requests generation of the actual records on this report, which are
        /// post-processed, so all we have to do is keep them organized on this report page.
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        protected override bool OutputRecordReport(ref ReportGenerator.RptGenResult res)
        {
            using (Log.StartContext("Generating bidirectional OTDR average Report"))
            {
                if (m_recData == null)
                {
                    Log.ErrMsg("bidirectional otdr average data list is null");
                    res = ReportGenerator.RptGenResult.PageFailed;
                    // A missing data list marks the page as failed but still returns true, so
                    // output for this record is treated as handled.
                    return true;
                }

                // An index outside the list writes nothing and still returns true, so generation
                // moves on.
                if ((m_currentIdx >= 0) && (m_currentIdx < m_recData.Count))
                {
                    var recData = m_recData[m_currentIdx];
                    if (recData == null)
                    {
                        Log.ErrMsg("bidirectional otdr average data object is null");
                        res = ReportGenerator.RptGenResult.PartFailed;
                        return true;
                    }
                    Log.AddContextDetail(recData.FiberID, "FiberID"); // used fiberid to get actual record

                    // Records that are not selected still count in RecordCount, but they produce
                    // no row.
                    if (recData.Selected == false)
                    {
                        return true;
                    }

                    if (m_tbl == null)
                    {
                        Log.ErrMsg("missing ReportTable object for this page");
                        res = ReportGenerator.RptGenResult.PageFailed;
                        return true;
                    }
                    int rowIdx;
                    rowIdx = m_tbl.NewRow();
                    // Row 0 is the header, so a data row index of 0 or below means NewRow failed.
                    if (rowIdx <= 0)
                    {
                        res = ReportGenerator.RptGenResult.PartFailed;
                        return true;
                    }

                    m_tbl.Cell[rowIdx, 0].SetText(recData.FiberIDAugmented);
                    m_tbl.Row[rowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                    // A failure with warnings shows the primary error text and, when known, the
                    // failing end. Without warnings it shows the generic failed text.
                    if (recData.Failed)
                    {
                        string s = TextLib.Txt.OTDR_BIDIR_AVG_FAILED;
                        if (recData.HasWarnings())
                        {
                            s = EnumString.Text(recData.BidirAvgGenError.Primary);
                            if (recData.ErrorEnd != FiberEnd.None)
                            {
                                s += string.Format(" ({0})", EnumString.Text(recData.ErrorEnd));
                            }
                        }
                        m_tbl.Cell[rowIdx, 1].SetText(s);
                    }
                    else
                    {
                        m_tbl.Cell[rowIdx, 1].SetText(EnumString.Text(recData.Status));
                    }
                    // The row is added first and checked afterwards. If it overflows the page, it
                    // is removed and false is returned, so the same record is written again on the
                    // next page.
                    if (m_currentPage.AvailableHeight() <= 0)
                    {
                        m_tbl.RemoveLastRow();
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// FinalizePage Finishes the last page strip on this report page, completing the
        /// generation of the report page.
        /// </summary>
        /// <returns></returns>
        protected override ReportGenerator.RptGenResult FinalizePage()
        {
            var resRet = ReportGenerator.RptGenResult.OK;

            // finishing the current strip clears the m_currentPage variable, so no
            // actions can be taken on m_currentPage after this point, but we need to
            // to wait to clear it until after this call to stop generating a new
            // page, we want to cleanly exit the GenerateReportPage routine.
            FinishStrip(ref resRet);

            return resRet;
        }
    }

    /// <summary>
    /// ReportPageStrip is a type of object used for laying out a set of report
    /// elements on the page.  ReportPages in turn, are composed of a list of
    /// ReportPageStrips.
    /// </summary>
    public class ReportPageStrip
    {
        /// <summary>
        /// Corner enum indicates a corner of a strip, this is used both to determine where
        /// elements are anchored to, and as to indicate how the mc_elements are
        /// are laid out, and which corner they're aligned to.
        /// </summary>
        public enum Corner
        {
            TopLeft     = 0,
            TopRight    = 1,
            BottomLeft  = 2,
            BottomRight = 3
        }

        /// <summary>
        /// Orientation enum identifies the types of strip orientations we can have, currently only
        /// horizontal and vertical.
        /// </summary>
        public enum Orientation
        {
            NotSet,
            Horizontal,
            Vertical
        }

        protected List<ReportElement> m_elements;
        protected Orientation m_orientation;
        protected ReportBorder m_border;
        protected ReportMargin m_margins;
        protected Brush m_backgroundBrush;

        // spacing between mc_elements of this strip
        protected float m_elementSpacing;

        // spacing between the elements of this strip and the next one.
        protected float m_spacingNextStrip;

        // where the strip is located on the page
        protected PointF m_location;

        protected TextMeasurer m_measureText;
        protected ConvertToReportUnits m_convertX;
        protected ConvertToReportUnits m_convertY;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="measureText"></param>
        /// <param name="convertX"></param>
        /// <param name="convertY"></param>
        public ReportPageStrip(Orientation type, TextMeasurer measureText,
            ConvertToReportUnits convertX, ConvertToReportUnits convertY)
        {
            m_measureText = measureText;
            m_convertX = convertX;
            m_convertY = convertY;


            // NotSet is never stored, so GetSize and PositionElements always see a real
            // orientation.
            m_orientation = ((type != Orientation.NotSet) ? type : Orientation.Horizontal);
            m_elements = new List<ReportElement>(2);
        }

        public Orientation Type
        {
            get { return m_orientation; }
        }

        public TextMeasurer MeasureText
        {
            get { return m_measureText; }
        }

        public ConvertToReportUnits ConvertX
        {
            get { return m_convertX; }
        }

        public ConvertToReportUnits ConvertY
        {
            get { return m_convertY; }
        }

        /// <summary>
        /// ElementSpacing gets the spacing between elements in the report
        /// </summary>
        public float ElementSpacing
        {
            get { return m_elementSpacing; }            
        }

        /// <summary>
        /// BackgroundBrush gets and sets the brush used to hit the background of the strip
        /// </summary>
        public Brush BackgroundBrush
        {
            get { return m_backgroundBrush; }
            set { m_backgroundBrush = value; }
        }

        /// <summary>
        /// Border gets and sets the strips border alignment 
        /// </summary>
        public ReportBorder Border
        {
            get { return m_border; }
            set { m_border = value; }
        }

        /// <summary>
        /// GetRectangle
        /// </summary>
        /// <returns></returns>
        public RectangleF GetRectangle()
        {
            return new RectangleF(m_location, GetSize());
        }

        /// <summary>
        /// Margin gets and sets the margins of the strip
        /// </summary>
        public ReportMargin Margin
        {
            get { return m_margins; }
            set { m_margins = value; }
        }

        /// <summary>
        /// Elements gets the list of elements of the strip.  Elements should be
        /// positioned after all properties of the report are set, and in general
        /// should not be changed if the strip is being used by a report engine directly.
        /// 
        /// Use the Elements property to change modify the list of the elements.
        /// </summary>
        public List<ReportElement> Elements
        {
            get { return m_elements; }
        }

        /// <summary>
        /// SetElementSpacing sets the spacing between the elements in this strip.
        /// </summary>
        /// <param name="elementSpacing"></param>
        /// <param name="units"></param>
        public void SetElementSpacing(float elementSpacing, ReportUnits units)
        {
            if (units == ReportUnits.ReportPageUnits)
            {
                m_elementSpacing = elementSpacing;
                return;
            }

            // Element spacing runs along the strip, so a horizontal strip converts it with the X
            // converter and a vertical strip with the Y converter. If that converter is null, the
            // old value is kept.
            switch (m_orientation)
            {
                case Orientation.Horizontal:
                    if (m_convertX != null)
                    {
                        m_elementSpacing = m_convertX(elementSpacing, units);
                    }
                    break;
                case Orientation.Vertical:
                    if (m_convertY != null)
                    {
                        m_elementSpacing = m_convertY(elementSpacing, units);
                    }
                    break;
            }
        }

        /// <summary>
        /// SetSpacingToNextStrip Set the spacing between this strip and the next, along
        /// the longer orientation (i.e. vertically, for a strip in horizontal layout mode)
        /// </summary>
        /// <param name="spacing"></param>
        /// <param name="units"></param>
        public void SetSpacingToNextStrip(float spacing, ReportUnits units)
        {
            if (units == ReportUnits.ReportPageUnits)
            {
                m_spacingNextStrip = spacing;
                return;
            }

            // Spacing to the next strip runs across the strip, so the axes are swapped compared
            // with SetElementSpacing.
            switch (m_orientation)
            {
                case Orientation.Horizontal:
                    if (m_convertY != null)
                    {
                        m_spacingNextStrip = m_convertY(spacing, units);
                    }
                    break;
                case Orientation.Vertical:
                    if (m_convertX != null)
                    {
                        m_spacingNextStrip = m_convertX(spacing, units);
                    }
                    break;
            }
        }

        /// <summary>
        /// SpacingToNextStrip gets the spacing between this strip and the next, relative
        /// to the strip's own orientation.  This should not be changed if the strip is
        /// being used directly by a report engine.
        /// </summary>
        public float SpacingToNextStrip
        {
            get { return m_spacingNextStrip; }
        }

        /// <summary>
        /// GetSize Returns a SizeF struct that represents the actual size of this strip,
        /// accounting for it's components (elements, borders and margins).
        /// </summary>
        /// <returns></returns>
        public SizeF GetSize()
        {
            float width = 0;
            float height = 0;

            // spacing isan issue where it's relative to the orientation of the strip, but
            // the width and height are not, so an initial spacing of 0 will make
            // the first element only contribute to the size calculation.
            float spacing = 0;

            // Horizontal strips sum widths along the strip and take the tallest element as the
            // height. Vertical strips sum heights and take the widest element as the width.
            foreach (var re in m_elements)
            {
                float rew = re.GetWidth();
                float reh = re.GetHeight();

                switch (m_orientation)
                {
                    case Orientation.Horizontal:
                        width += rew + spacing;
                        if (reh > height)
                        {
                            height = reh;
                        }
                        break;
                    case Orientation.Vertical:
                        if (rew > width)
                        {
                            width = rew;
                        }
                        height += reh + spacing;
                        break;
                }

                if (spacing == 0)
                {
                    // Only the first element adds no spacing; each later one adds m_elementSpacing
                    // before it. For three 1.0-wide elements with 0.1 spacing in a horizontal
                    // strip, width is 1.0 + 1.1 + 1.1 = 3.2. A spacing of 0 keeps this test true
                    // on every pass, which is harmless because it adds nothing.
                    spacing = m_elementSpacing; // <= accounts for spacing after
                                                // initial element
                }
            }
            // Margins and border are added once, outside the element total. PositionElements takes
            // the same amounts back off the rectangle before it places anything.
            if (m_margins != null)
            {
                width += m_margins.Left + m_margins.Right;
                height += m_margins.Top + m_margins.Bottom;
            }
            if (m_border != null)
            {
                width += m_border.GetTotalWidth();
                height += m_border.GetTotalHeight();
            }

            return new SizeF(width, height);
        }
        /// <summary>
        /// Location gets a PointF struct that represents the location of the strip
        /// within the page.  This is set during strip position and cannot be set
        /// by outsiders of the strip/report.
        /// </summary>
        public PointF Location
        {
            get { return m_location; }
        }

        /// <summary>
        /// PositionElements gets called after the size of the page strip is determined
        /// to position the elements or subordinate strips within itself.
        /// </summary>
        /// <param name="rc"></param>
        public void PositionElements(RectangleF rc)
        {
            m_location = rc.Location;

            // The location is recorded before this early return, so an empty strip still reports
            // where it was placed.
            if ((rc.Size == SizeF.Empty) || (m_orientation == Orientation.NotSet))
            {
                return;
            }

            // The border is removed before the margins, so the margins sit inside the border and
            // elements sit inside both.
            if (m_border != null)
            {
                // ReportPage.ShrinkLeft and the other Shrink helpers trim one edge of rc by the
                // given amount. The calls here assume each one leaves the opposite edge in place.
                ReportPage.ShrinkLeft(ref rc, m_border.GetLeftWidth());
                ReportPage.ShrinkRight(ref rc, m_border.GetRightWidth());
                ReportPage.ShrinkTop(ref rc, m_border.GetTopHeight());
                ReportPage.ShrinkBottom(ref rc, m_border.GetBottomHeight());
            }

            if (m_margins != null)
            {
                ReportPage.ShrinkLeft(ref rc, m_margins.Left);
                ReportPage.ShrinkRight(ref rc, m_margins.Right);
                ReportPage.ShrinkTop(ref rc, m_margins.Top);
                ReportPage.ShrinkBottom(ref rc, m_margins.Bottom);
            }

            for (int i = 0; i < m_elements.Count; i++)
            {
                var re = m_elements[i];

                if (re != null)
                {
                    PointF locRe;

                    locRe = new PointF();

                    // Each element takes its position from the space left after the elements
                    // before it. List order therefore decides placement as much as the anchor
                    // corner does.
                    switch (re.StripAnchorCorner)
                    {
                        case Corner.TopLeft:
                            // modify element location so that it actually is anchored
                            // where you thought you would.
                            locRe = rc.Location;
                            re.SetLocation(locRe);
                            // Only the leading edge of the strip's own orientation is consumed.
                            // The cross-axis is left whole, so every element in a horizontal strip
                            // starts from the same top or bottom edge.
                            if (m_orientation == Orientation.Horizontal)
                            {
                                ReportPage.ShrinkLeft(ref rc, re.GetWidth() + m_elementSpacing);
                            }
                            else
                            {
                                ReportPage.ShrinkTop(ref rc, re.GetHeight() + m_elementSpacing);
                            }
                            break;
                        case Corner.BottomLeft:
                            locRe.X = rc.Left;
                            // A bottom anchor aligns the element's lower edge with the remaining
                            // rectangle. It only consumes height when the strip is vertical.
                            locRe.Y = rc.Bottom - re.GetHeight();
                            re.SetLocation(locRe);
                            if (m_orientation == Orientation.Horizontal)
                            {
                                ReportPage.ShrinkLeft(ref rc, re.GetWidth() + m_elementSpacing);
                            }
                            else
                            {
                                ReportPage.ShrinkBottom(ref rc, re.GetHeight() + m_elementSpacing);
                            }
                            break;
                        case Corner.TopRight:
                            // A right anchor places the element against the remaining right edge.
                            // In a horizontal strip it fills from right to left.
                            locRe.X = rc.Right - re.GetWidth();
                            locRe.Y = rc.Top;
                            re.SetLocation(locRe);
                            if (m_orientation == Orientation.Horizontal)
                            {
                                ReportPage.ShrinkRight(ref rc, re.GetWidth() + m_elementSpacing);
                            }
                            else
                            {
                                ReportPage.ShrinkTop(ref rc, re.GetHeight() + m_elementSpacing);
                            }
                            break;
                        case Corner.BottomRight:
                            locRe.X = rc.Right - re.GetWidth();
                            locRe.Y = rc.Bottom - re.GetHeight();
                            re.SetLocation(locRe);
                            if (m_orientation == Orientation.Horizontal)
                            {
                                ReportPage.ShrinkRight(ref rc, re.GetWidth() + m_elementSpacing);
                            }
                            else
                            {
                                ReportPage.ShrinkBottom(ref rc, re.GetHeight() + m_elementSpacing);
                            }
                            break;
                    }
                }
            }
        }
    }
}
