/*
 * Lays out a printed report page by cutting a shrinking usable rectangle. Page margins, an
 * optional brush border and inner margins are taken off first. Then strips of elements are stacked
 * against a chosen side, and each strip consumes its own size plus its spacing. Callers open one
 * strip at a time with StartStrip, add elements to it through the New* factories, then place it
 * with FinishStrip. That call positions the strip's elements, records the strip and cuts the space
 * it used from the usable area. ReportMargin holds the four margin widths converted to page units,
 * and the Fit extension folds several placement results into one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Four margin widths held in report page units, converted on the way in through the two
    /// delegates it is given (one for X values, one for Y values).
    /// </summary>
    public class ReportMargin
    {
        /// <summary>
        /// Left and right are converted with the X delegate, top and bottom with the Y delegate, so
        /// each side is stored in page units.
        /// </summary>
        private float m_left;
        private float m_right;
        private float m_top;
        private float m_bottom;
        /// <summary>
        /// Conversion delegates passed in by the owner; the margin is unusable when either is null.
        /// </summary>
        ReportWriter.ConvertToReportUnits m_convertX;
        ReportWriter.ConvertToReportUnits m_convertY;

        public ReportMargin(ReportWriter.ConvertToReportUnits convertX,
            ReportWriter.ConvertToReportUnits convertY)
        {
            m_convertX = convertX;
            m_convertY = convertY;
            m_left = 0;
            m_right = 0;
            m_top = 0;
            m_bottom = 0;
        }
        /// <summary>
        /// Every setter checks this first, so a margin built with a null converter never changes
        /// from its initial zeros.
        /// </summary>
        private bool IsValid()
        {
            return m_convertX != null && m_convertY != null;
        }
        /// <summary>
        /// The clone shares the same converter delegates and copies the four stored page-unit
        /// values through CopyFrom.
        /// </summary>
        public ReportMargin Clone()
        {
            ReportMargin clone = new ReportMargin(m_convertX, m_convertY);
            clone.CopyFrom(this);
            return clone;
        }
        /// <summary>
        /// Copies stored values as they are, with no conversion; a null source leaves this margin
        /// unchanged.
        /// </summary>
        public void CopyFrom(ReportMargin other)
        {
            if (other == null) return;
            m_left = other.m_left;
            m_right = other.m_right;
            m_top = other.m_top;
            m_bottom = other.m_bottom;
        }
        /// <summary>
        /// All four values are checked before any is stored, so one negative value rejects the
        /// whole call and leaves every side as it was.
        /// </summary>
        public bool SetMargins(float left, float right,
            float top, float bottom, ReportUnits units)
        {
            if (!IsValid()
            || left < 0 || right < 0 || top < 0 || bottom < 0) return false;

            // Horizontal sides go through the X converter and vertical sides through the Y
            // converter, because the two axes may scale differently.
            m_left = m_convertX(left, units);
            m_right = m_convertX(right, units);
            m_top = m_convertY(top, units);
            m_bottom = m_convertY(bottom, units);
            return true;
        }
        /// <summary>
        /// Takes values already in page units and stores them unconverted, yet it still needs both
        /// converters to be non-null to pass IsValid.
        /// </summary>
        public bool SetMargins(float left, float right,
            float top, float bottom)
        {
            if (!IsValid()
            || left < 0 || right < 0 || top < 0 || bottom < 0) return false;

            m_left = left;
            m_right = right;
            m_top = top;
            m_bottom = bottom;
            return true;
        }
        /// <summary>
        /// Each single-side setter rejects a negative value and leaves the other three sides
        /// untouched.
        /// </summary>
        public bool SetTopMargin(float top, ReportUnits units)
        {
            if (!IsValid() || top < 0) return false;

            m_top = m_convertY(top, units);
            return true;
        }
        public bool SetBottomMargin(float bottom, ReportUnits units)
        {
            if (!IsValid() || bottom < 0) return false;

            m_bottom = m_convertY(bottom, units);
            return true;
        }
        public bool SetLeftMargin(float left, ReportUnits units)
        {
            if (!IsValid() || left < 0) return false;

            m_left = m_convertX(left, units);
            return true;
        }
        public bool SetRightMargin(float right, ReportUnits units)
        {
            if (!IsValid() || right < 0) return false;

            m_right = m_convertX(right, units);
            return true;
        }
        public float Left { get { return m_left; } }
        public float Right { get { return m_right; } }
        public float Top { get { return m_top; } }
        public float Bottom { get { return m_bottom; } }
        /// <summary>
        /// Combined horizontal inset, e.g. left 0.4 plus right 0.4 inches converted gives the width
        /// a margin removes from a rectangle.
        /// </summary>
        public float GetTotalWidth()
        {
            return m_left + m_right;
        }
        public float GetTotalHeight()
        {
            return m_top + m_bottom;
        }
    }

    /// <summary>
    /// Page layout state: page size, nested margins and border, default spacing and drawing tools,
    /// placed strips, and the single strip currently open.
    /// </summary>
    public class ReportPage
    {
        /// <summary>
        /// Defaults in inches, converted to page units in the constructor; the bottom page margin
        /// is wider than the top.
        /// </summary>
        private const float kDefaultPageMarginLeftInches = 0.4f;
        private const float kDefaultPageMarginRightInches = 0.4f;
        private const float kDefaultPageMarginTopInches = 0.2f;
        private const float kDefaultPageMarginBottomInches = 0.5f;
        private const float kDefaultStripSpacingHorzInches = 0.1f;
        private const float kDefaultStripSpacingVertInches = 0.1f;
        private const float kDefaultElementSpacingHorzInches = 0.05f;
        private const float kDefaultElementSpacingVertInches = 0.05f;
        private const float kDefaultTableCellMarginHorzInches = 0f;
        private const float kDefaultTableCellMarginVertInches = 0f;

        protected List<ReportPageStrip> m_pageStrips; //set of element strips to place on page
        /// <summary>
        /// Only shrinks while strips are placed by FinishStrip; RemoveLastStrip grows it back by
        /// the removed strip's size and spacing.
        /// </summary>
        protected RectangleF m_usableRect; //remaining usable rectangle as we start laying out the page

        //margins that start from the paper edge. outer most border
        protected ReportMargin m_pageMargin; //page margins

        //border around the page with potential right margin, left margin, 
        //top margin, and bottom margin, inks included
        protected ReportBorder m_border; //bordered default
        /// <summary>
        /// Snapshot of the usable rectangle taken when the border bar is set; it becomes the outer
        /// edge from which the bar rectangles are measured.
        /// </summary>
        protected RectangleF m_borderRect; //border outer extents

        /// <summary>
        /// Extra inset inside the border; stays null until SetInnerMargin is called, and
        /// UpdateUsableRect skips it while null.
        /// </summary>
        protected ReportMargin m_innerMargin;
        protected SizeF m_size; //size of the page

        /// <summary>
        /// Strip spacing and element spacing are kept per axis in page units; StartStrip picks the
        /// axis that matches the strip orientation.
        /// </summary>
        protected float m_stripSpacingH;
        protected float m_stripSpacingV;
        protected float m_elementSpacingH;
        protected float m_elementSpacingV;
        protected float m_tableCellMarginsH;
        protected float m_tableCellMarginsV;

        protected Font m_font;
        protected Brush m_brush;
        protected Pen m_pen;
        /// <summary>
        /// At most one strip is open at a time; StartStrip refuses to open another until this one
        /// is finished or removed.
        /// </summary>
        protected ReportPageStrip m_openStrip;

        /// <summary>
        /// One-shot request, read and cleared by FinishStrip, to stretch the next placed strip
        /// across the whole usable width or height.
        /// </summary>
        protected bool m_openStripSpanFullPage;

        /// <summary>
        /// Text measuring and unit conversion are supplied by the owner and handed down to every
        /// margin, strip and element the page creates.
        /// </summary>
        protected ReportWriter.TextMeasurer m_measureText;
        protected ReportWriter.ConvertToReportUnits m_convertX;
        protected ReportWriter.ConvertToReportUnits m_convertY;

        /// <summary>
        /// Converters are stored before the defaults are applied because ConvertX and ConvertY read
        /// them, and m_pageStrips is created before UpdateUsableRect because that method reads its
        /// Count.
        /// </summary>
        public ReportPage(SizeF pageSize, ReportWriter.TextMeasurer measureText, 
            ReportWriter.ConvertToReportUnits convertX,
            ReportWriter.ConvertToReportUnits convertY)
        {
            m_size = pageSize;
            m_measureText = measureText;
            m_convertX = convertX;
            m_convertY = convertY;

            m_pageMargin = new ReportMargin(m_convertX, m_convertY);
            m_pageMargin.SetMargins(kDefaultPageMarginLeftInches,
                kDefaultPageMarginRightInches,
                kDefaultPageMarginTopInches,
                kDefaultPageMarginBottomInches, ReportUnits.Inches);
            m_border = null;
            m_borderRect = RectangleF.Empty;
            m_innerMargin = null;

            DefaultStripSpacing(kDefaultStripSpacingHorzInches, 
                kDefaultStripSpacingVertInches, ReportUnits.Inches);
            DefaultElementSpacing(kDefaultElementSpacingHorzInches, 
                kDefaultElementSpacingVertInches, ReportUnits.Inches);
            DefaultTableCellMargins(kDefaultTableCellMarginHorzInches,
                kDefaultTableCellMarginVertInches, ReportUnits.Inches);

            m_font = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
            m_brush = new System.Drawing.SolidBrush(Color.Black);
            m_pen = new Pen(Color.Black, 0);

            m_pageStrips = new List<ReportPageStrip>(5);
            m_openStrip = null;
            UpdateUsableRect();
        }
        public List<ReportPageStrip> PageStrips { get { return m_pageStrips; } }

        //*********** page setup ************************
        public void SetPageSize(float width, float height, ReportUnits units)
        {
            // Page size is frozen once any strip exists or a border is set, since the usable
            // rectangle has already been cut from the old size.
            if (m_pageStrips.Count > 0 || m_border != null) return;
            m_size = new SizeF(ConvertX(width, units), ConvertY(height, units));
            UpdateUsableRect();
        }

        /// <summary>
        /// Adds an element built elsewhere, for example one made with addToOpenStrip false; ignored
        /// with no open strip or a null element.
        /// </summary>
        public void AddElementToCurrentStrip(ReportElement element)
        {
            if (m_openStrip == null || element == null) return;
            m_openStrip.Elements.Add(element);
        }

        //this sets margins between the outer paper dge and the outer page border (if any)
        //if no page border, then it sets margins size between paper edge and printable edge
        public void SetPageMargin(float left, float right, float top, float bottom, ReportUnits units)
        {
            // Same freeze rule as SetPageSize: margins can only change before any strip or border
            // is in place.
            if (m_pageStrips.Count > 0 || m_border != null) return;

            // If any new value is negative, the new margin keeps its initial zeros and still
            // replaces the old one.
            ReportMargin newMargin = new ReportMargin(m_convertX, m_convertY);
            newMargin.SetMargins(left, right, top, bottom, units);

            // Only the increase over the current margin is taken off the usable rectangle. For
            // example, going from 0.4 to 0.6 inch on the left removes 0.2 inch more, while a
            // smaller margin removes nothing here.
            float deltaLeft = newMargin.Left - (m_pageMargin != null ? m_pageMargin.Left : 0);
            float deltaRight = newMargin.Right - (m_pageMargin != null ? m_pageMargin.Right : 0);
            float deltaTop = newMargin.Top - (m_pageMargin != null ? m_pageMargin.Top : 0);
            float deltaBottom = newMargin.Bottom - (m_pageMargin != null ? m_pageMargin.Bottom : 0);

            if (deltaLeft > 0) ShrinkLeft(ref m_usableRect, deltaLeft);
            if (deltaRight > 0) ShrinkRight(ref m_usableRect, deltaRight);
            if (deltaTop > 0) ShrinkTop(ref m_usableRect, deltaTop);
            if (deltaBottom > 0) ShrinkBottom(ref m_usableRect, deltaBottom);

            m_pageMargin = newMargin;
        }
        /// <summary>
        /// Unlike SetPageMargin, this recomputes the usable rectangle from the full page size
        /// through UpdateUsableRect, so a smaller bottom margin does give space back. A negative
        /// value leaves the margin unchanged.
        /// </summary>
        public void SetBottomMargin(float bottom, ReportUnits units)
        {
            if (m_pageStrips.Count > 0 || m_border != null) return;

            if (m_pageMargin != null)
            {
                m_pageMargin.SetBottomMargin(bottom, units);
                UpdateUsableRect();
            }
        }

        //add a brush border around the page
        public void SetBorderBar(Brush brush, 
            float leftWidth, float rightWidth, float topWidth, float bottomWidth, 
            ReportUnits units)
        {
            // The new bar widths are converted by the border bar itself; only the amount by which
            // they exceed any previous border is cut from the usable rectangle.
            ReportBorderBar newBorder = new ReportBorderBar(m_convertX, m_convertY);
            newBorder.SetBar(brush, leftWidth, rightWidth, topWidth, bottomWidth, units);

            float deltaLeft = newBorder.Left - (m_border != null ? m_border.GetLeftWidth() : 0);
            float deltaRight = newBorder.Right - (m_border != null ? m_border.GetRightWidth() : 0);
            float deltaTop = newBorder.Top - (m_border != null ? m_border.GetTopHeight() : 0);
            float deltaBottom = newBorder.Bottom - (m_border != null ? m_border.GetBottomHeight() : 0);

            // The outer border edge is the usable rectangle before the bar is subtracted, which is
            // the page minus page margins when the bar is set first.
            m_borderRect = m_usableRect;
            if (deltaLeft > 0) ShrinkLeft(ref m_usableRect, deltaLeft);
            if (deltaRight > 0) ShrinkRight(ref m_usableRect, deltaRight);
            if (deltaTop > 0) ShrinkTop(ref m_usableRect, deltaTop);
            if (deltaBottom > 0) ShrinkBottom(ref m_usableRect, deltaBottom);
            
            m_border = newBorder;
        }
        /// <summary>
        /// Draws text inside the top or bottom border bar as a one-element horizontal strip. The
        /// strip is recorded on the page but does not consume any of the usable rectangle.
        /// </summary>
        public void AddTextToBorderBar(string text, Font font, Brush brush,
            Side topOrBottomBar, ReportPageStrip.Corner anchorWithinBorder,
            float marginH, float marginV, ReportUnits units)
        {
            // Left and Right sides yield an empty rectangle, as does a page without a bar border,
            // so those cases end here with nothing added.
            RectangleF rect = GetBorderBarRect(topOrBottomBar);

            if (rect == RectangleF.Empty
            || String.IsNullOrEmpty(text)
            || font == null || brush == null) return;

            // Fails, and nothing is added, when another strip is already open.
            if (!StartStrip(ReportPageStrip.Orientation.Horizontal)) return;

            ReportText elem = NewText(false, anchorWithinBorder, true);
            if (elem == null) return;

            elem.Margin = new ReportMargin(m_convertX, m_convertY);
            elem.Margin.SetMargins(marginH, marginH, marginV, marginV, units);
            elem.Font = font;
            elem.TextBrush = brush;
            elem.AddTextRow(text);

            // The strip is laid out directly in the bar rectangle and closed here rather than
            // through FinishStrip. After this, m_pageStrips is non-empty, so page size and page
            // margins are frozen.
            m_openStrip.PositionElements(rect);
            m_pageStrips.Add(m_openStrip);
            m_openStrip = null;
        }
        /// <summary>
        /// Rectangle of the top or bottom bar, lying between the left and right bars. For example,
        /// a border rect at X 0.4, width 7.7 with left and right bars 0.1 gives X 0.5, width 7.5,
        /// and a top bar height equal to the top bar width.
        /// </summary>
        public RectangleF GetBorderBarRect(ReportPage.Side side)
        {
            ReportBorderBar border = m_border as ReportBorderBar;

            if (border == null || m_borderRect == RectangleF.Empty) return RectangleF.Empty;

            RectangleF rect = new RectangleF();

            // Only Top and Bottom are handled; any other side returns the zero rectangle created
            // above.
            switch (side)
            {
                case Side.Top:
                    rect.X = m_borderRect.Left + border.Left;
                    rect.Y = m_borderRect.Top;
                    rect.Height = border.Top;
                    rect.Width = m_borderRect.Width - border.Left - border.Right;
                    break;
                case Side.Bottom:
                    rect.X = m_borderRect.Left + border.Left;
                    rect.Y = m_borderRect.Bottom - border.Bottom;
                    rect.Height = border.Bottom;
                    rect.Width = m_borderRect.Width - border.Left - border.Right;
                    break;
            }

            return rect;
        }

        public ReportBorder GetBorder()
        {
            return m_border;
        }
        public RectangleF GetBorderRectangle()
        {
            return m_borderRect;
        }
        /// <summary>
        /// Works like SetPageMargin but has no freeze check, so it can still trim the remaining
        /// usable area after strips are placed; only increases over the previous inner margin
        /// shrink it.
        /// </summary>
        public void SetInnerMargin(float left, float right, float top, float bottom,
            ReportUnits units)
        {
            ReportMargin newMargin = new ReportMargin(m_convertX, m_convertY);
            newMargin.SetMargins(left, right, top, bottom, units);

            float deltaLeft = newMargin.Left - (m_innerMargin != null ? m_innerMargin.Left : 0);
            float deltaRight = newMargin.Right - (m_innerMargin != null ? m_innerMargin.Right : 0);
            float deltaTop = newMargin.Top - (m_innerMargin != null ? m_innerMargin.Top : 0);
            float deltaBottom = newMargin.Bottom - (m_innerMargin != null ? m_innerMargin.Bottom : 0);

            if (deltaLeft > 0) ShrinkLeft(ref m_usableRect, deltaLeft);
            if (deltaRight > 0) ShrinkRight(ref m_usableRect, deltaRight);
            if (deltaTop > 0) ShrinkTop(ref m_usableRect, deltaTop);
            if (deltaBottom > 0) ShrinkBottom(ref m_usableRect, deltaBottom);

            m_innerMargin = newMargin;
        }

        /// <summary>
        /// Values are converted to page units once here; strips opened later copy them with
        /// ReportPageUnits so they are not converted again.
        /// </summary>
        public void DefaultStripSpacing(float x, float y, ReportUnits units) 
        {
            m_stripSpacingH = ConvertX(x, units);
            m_stripSpacingV = ConvertY(y, units);
        }
        public void DefaultElementSpacing(float x, float y, ReportUnits units)
        {
            m_elementSpacingH = ConvertX(x, units);
            m_elementSpacingV = ConvertY(y, units);
        }
        public void DefaultTableCellMargins(float horzMargin, float vertMargin, ReportUnits units)
        {
            m_tableCellMarginsH = ConvertX(horzMargin, units);
            m_tableCellMarginsV = ConvertY(vertMargin, units);
        }

        public float DefaultHorzElementSpacing { get { return m_elementSpacingH; } }
        public float DefaultVertElementSpacing {  get { return m_elementSpacingV; } }
        public Font DefaultFont 
        { 
            get { return m_font; } 
            set { m_font = value; }
        }
        public Brush DefaultBrush 
        { 
            get { return m_brush; }
            set { m_brush = value; }
        }
        public Pen DefaultPen 
        { 
            get { return m_pen; }
            set { m_pen = value; }
        }
        /// <summary>
        /// True while any strip is open, whatever its orientation.
        /// </summary>
        public bool HasOpenRow { get { return m_openStrip != null; } }

        //*********** strips and elements ************************
        // strips are page oriented (vertical/horizontal). Elements can be oriented anyway.
        // strips are to group related elements. it'll also define the outer rect for how elements
        // are grouped together and what total space is (useful when aligning the strips to page edge).

        public bool StartNewRow(float marginInchesToAddAfterRow)
        {
            // Convenience for a horizontal row whose gap to the next strip is given in inches.
            return StartStrip(ReportPageStrip.Orientation.Horizontal, 
                marginInchesToAddAfterRow, ReportUnits.Inches);
        }
        /// <summary>
        /// Returns true even when the strip could not be opened; the spacing is applied only when
        /// it was.
        /// </summary>
        public bool StartStrip(ReportPageStrip.Orientation orientation, 
            float spacingToNextStrip, ReportUnits units)
        {
            if (StartStrip(orientation))
                SetSpacingToNextStrip(spacingToNextStrip, units);
            return true;
        }
        /// <summary>
        /// Opens the single working strip and seeds its spacing from the page defaults. It fails
        /// when a strip is already open or the orientation is NotSet.
        /// </summary>
        public bool StartStrip(ReportPageStrip.Orientation orientation)
        {
            using (Log.StartContext("Starting new page strip"))
            {
                if (m_openStrip != null)
                {
                    Log.ErrMsg("previous open strip not added to page first");
                    return false;
                }
                if (orientation == ReportPageStrip.Orientation.NotSet)
                {
                    Log.ErrMsg("orientation not specified");
                    return false;
                }

                m_openStrip = new ReportPageStrip(orientation, m_measureText, m_convertX, m_convertY);

                // A horizontal strip stacks vertically with its neighbours, so its gap to the next
                // strip is the vertical strip spacing while its elements are spaced horizontally;
                // a vertical strip uses the opposite pair.
                switch (orientation)
                {
                    case ReportPageStrip.Orientation.Horizontal:
                        m_openStrip.SetSpacingToNextStrip(m_stripSpacingV, ReportUnits.ReportPageUnits);
                        m_openStrip.SetElementSpacing(m_elementSpacingH, ReportUnits.ReportPageUnits);
                        break;
                    case ReportPageStrip.Orientation.Vertical:
                        m_openStrip.SetSpacingToNextStrip(m_stripSpacingH, ReportUnits.ReportPageUnits);
                        m_openStrip.SetElementSpacing(m_elementSpacingV, ReportUnits.ReportPageUnits);
                        break;
                }
                return true;
            }
        }

        //use page default units for points
        public void SetSpacingToNextStrip(float spacing, ReportUnits units)
        {
            // Overrides the default gap for the open strip only; ignored when none is open.
            if (m_openStrip != null)
                m_openStrip.SetSpacingToNextStrip(spacing, units);
        }
        public void SetOpenStripElementSpacing(float spacing, ReportUnits units)
        {
            if (m_openStrip != null)
                m_openStrip.SetElementSpacing(spacing, units);
        }
        public void SetOpenStripBackground(Brush brush)
        {
            if (m_openStrip != null)
                m_openStrip.BackgroundBrush = brush;
        }
        /// <summary>
        /// Gives the open strip a filled bar border with the given bar widths; the two null
        /// arguments are passed to SetBars as they stand.
        /// </summary>
        public void SetOpenStripBarBorder(Brush borderBrush, float left, float right,
                float top, float bottom, ReportUnits units)
        {
            if (m_openStrip != null)
            {
                ReportBorderBar border = new ReportBorderBar(m_convertX, m_convertY);
                border.SetBars(borderBrush, null, null, left, right, top, bottom, units);
                m_openStrip.Border = border;
            }
        }
        /// <summary>
        /// Gives the open strip a line border drawn with the pen on the chosen sides, replacing any
        /// border set before.
        /// </summary>
        public void SetOpenStripLineBorder(Pen pen,
            bool left, bool right, bool top, bool bottom)
        {
            if (m_openStrip != null)
            {
                ReportBorderLine border = new ReportBorderLine(m_convertX, m_convertY);
                border.SetLines(pen, left, right, top, bottom);
                m_openStrip.Border = border;
            }
        }
        public void SetOpenStripMargin(float left, float right,
            float top, float bottom, ReportUnits units)
        {
            if (m_openStrip != null)
            {
                ReportMargin margin = new ReportMargin(m_convertX, m_convertY);
                margin.SetMargins(left, right, top, bottom, units);
                m_openStrip.Margin = margin;
            }
        }
        /// <summary>
        /// Applies only to the next FinishStrip call, which clears it.
        /// </summary>
        public void SetOpenStripToSpanPage() { m_openStripSpanFullPage = true; }

        /// <summary>
        /// Discards the open strip and all elements added to it; nothing on the page or in the
        /// usable rectangle changes.
        /// </summary>
        public void RemoveCurrentStrip()
        {
            m_openStrip = null;
        }
        /// <summary>
        /// Result of trying to place a strip: NotFit means there was no open strip, OK means it
        /// fitted, and the other two name the first dimension that overflowed.
        /// </summary>
        public enum Fit {NotFit, OK, TooWide, TooHigh}; 
        /// <summary>
        /// Places the open strip against the given side of the usable rectangle, records it and
        /// cuts the strip size plus its trailing spacing from the usable area. An oversize strip is
        /// discarded unless the matching allow flag is set.
        /// </summary>
        public Fit FinishStrip(Side stripAnchor, bool allowTooWide, bool allowTooHigh)
        {
            using (Log.StartContext("Positioning report strip on page, anchor to " 
                + stripAnchor.ToString() + " side"))
            {
                // The span request is read and cleared before the null check, so it is consumed
                // even when there is no strip to place.
                bool okayToSpanFullPage = m_openStripSpanFullPage;
                m_openStripSpanFullPage = false;

                if (m_openStrip == null) return Fit.NotFit;

                Fit fit = Fit.OK;
                SizeF size = m_openStrip.GetSize();
                // Height is checked before width with a 0.001 tolerance for rounding, so a strip
                // too big both ways reports only TooHigh. A rejected strip is dropped from
                // m_openStrip.
                if (size.Height > m_usableRect.Height + 0.001f)
                {
                    fit = Fit.TooHigh;
                    if (!allowTooHigh)
                    {
                        m_openStrip = null;
                        return fit;
                    }
                    else
                        Log.ErrMsg(string.Format(@"Part of report may be cut-off. strip "
                            + @"height = {0}. available height = {1}",
                            size.Height, m_usableRect.Height));
                }
                else if (size.Width > m_usableRect.Width + 0.001f)
                {
                    fit = Fit.TooWide;
                    if (!allowTooWide)
                    {
                        m_openStrip = null;
                        return fit;
                    }
                    else
                        Log.ErrMsg(string.Format(@"Part of report may be cut-off. strip "
                            + @"width = {0}. available width = {1}",
                            size.Width, m_usableRect.Width));
                }

                // Horizontal strips attach to Top or Bottom and vertical strips to Left or Right;
                // any other anchor falls back to top or left, and NotSet is placed like
                // Horizontal.
                float x = 0;
                float y = 0;
                float spacing = m_openStrip.SpacingToNextStrip;
                RectangleF remainingRect = m_usableRect;

                switch (m_openStrip.Type)
                {
                    case ReportPageStrip.Orientation.NotSet:
                    case ReportPageStrip.Orientation.Horizontal:
                        {
                            if (stripAnchor == Side.Top)
                            { //top attach
                                x = m_usableRect.Left;
                                y = m_usableRect.Top;
                                // For example, with usable Top 0.2 and Height 10, a strip 1 high
                                // with spacing 0.1 is placed at y 0.2, and the remaining area
                                // starts at 1.3 with height 8.9.
                                ShrinkTop(ref remainingRect, size.Height + spacing);
                            }
                            else if (stripAnchor == Side.Bottom)
                            { //bottom attach
                                x = m_usableRect.Left;
                                y = m_usableRect.Bottom - size.Height;
                                // When an oversized strip is allowed, this keeps its top edge
                                // inside the usable area, so the overflow falls off the bottom
                                // instead.
                                if (y < m_usableRect.Top) y = m_usableRect.Top;
                                ShrinkBottom(ref remainingRect, size.Height + spacing);
                            }
                            else
                            { //default to top attach
                                x = m_usableRect.Left;
                                y = m_usableRect.Top;
                                ShrinkTop(ref remainingRect, size.Height + spacing);
                            }
                            // Stretching only changes the rectangle passed to PositionElements;
                            // the area consumed was already computed from the measured size.
                            if (okayToSpanFullPage) size.Width = m_usableRect.Width;
                            break;
                        }

                    case ReportPageStrip.Orientation.Vertical:
                        {
                            if (stripAnchor == Side.Left)
                            { //left attach
                                x = m_usableRect.Left;
                                y = m_usableRect.Top;
                                ShrinkLeft(ref remainingRect, size.Width + spacing);
                            }
                            else if (stripAnchor == Side.Right)
                            { //right attach
                                x = m_usableRect.Right - size.Width;
                                if (x < m_usableRect.Left) x = m_usableRect.Left;
                                y = m_usableRect.Top;
                                ShrinkRight(ref remainingRect, size.Width + spacing);
                            }
                            else
                            { //default to left attach
                                x = m_usableRect.Left;
                                y = m_usableRect.Top;
                                ShrinkLeft(ref remainingRect, size.Width + spacing);
                            }
                            if (okayToSpanFullPage) size.Height = m_usableRect.Height;
                            break;
                        }
                }
                PointF origin = new PointF(x, y);
                RectangleF rect = new RectangleF(origin, size);
                m_openStrip.PositionElements(rect);
                m_pageStrips.Add(m_openStrip);

                // The usable area is replaced only after the strip is positioned, so the strip
                // itself is laid out against the area as it was before it was added.
                m_usableRect = remainingRect;
                m_openStrip = null;
                return fit;
            }
        }
        /// <summary>
        /// Undoes the most recent placement by growing the usable rectangle back by the strip size
        /// plus its spacing, then drops the strip.
        /// </summary>
        public void RemoveLastStrip()
        {
            if (m_pageStrips.Count == 0) return;

            int idx = m_pageStrips.Count - 1;
            ReportPageStrip last = m_pageStrips[idx];
            
            SizeF lastSize = last.GetSize();
            switch (last.Type)
            {
                case ReportPageStrip.Orientation.Horizontal:
                    {
                        // A strip located above the current usable top was attached at the top, so
                        // the top edge is moved back up; otherwise it was attached at the bottom.
                        // Negative deltas make the Shrink helpers grow the rectangle.
                        if (last.Location.Y < m_usableRect.Top)
                            ShrinkTop(ref m_usableRect, -(lastSize.Height + last.SpacingToNextStrip));
                        else
                            ShrinkBottom(ref m_usableRect, -(lastSize.Height + last.SpacingToNextStrip));
                        break;
                    }
                case ReportPageStrip.Orientation.Vertical:
                    {
                        // Same test on the horizontal axis: a strip left of the usable area was
                        // attached on the left, otherwise on the right.
                        if (last.Location.X < m_usableRect.Left)
                            ShrinkLeft(ref m_usableRect, -(lastSize.Width + last.SpacingToNextStrip));
                        else
                            ShrinkRight(ref m_usableRect, -(lastSize.Width + last.SpacingToNextStrip));
                        break;
                    }
            }
            m_pageStrips.RemoveAt(idx);
        }
        //Anchor corner is for the relative aspect of the corner when
        //drawing the element in the larger container/grid of elements.
        public ReportImage NewImage(Image img, 
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            // Each factory returns null with no open strip. Passing false for addToOpenStrip
            // returns a configured element that the caller can place elsewhere, such as inside a
            // container.
            if (m_openStrip == null) return null;

            ReportImage image = new ReportImage(m_convertX, m_convertY);
            image.StripAnchorCorner = anchorWithinStrip;
            image.ImageItem = img;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(image);
            return image;
        }
        public ReportGraph NewGraph(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportGraph graph = new ReportGraph(m_convertX, m_convertY);
            graph.StripAnchorCorner = anchorWithinStrip;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(graph);
            return graph;
        }

        public ReportGraphWriter NewGraphWriter(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportGraphWriter graphWriter = new ReportGraphWriter(m_measureText, 
                m_convertX, m_convertY);
            graphWriter.StripAnchorCorner = anchorWithinStrip;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(graphWriter);
            return graphWriter;
        }
 
        /// <summary>
        /// Tables start with the page defaults: the page font as the only font, the page brush, the
        /// default cell margins in page units, and the page pen with the three border flags off.
        /// </summary>
        public ReportTable NewTable(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportTable table = new ReportTable(m_measureText, m_convertX, m_convertY);
            table.StripAnchorCorner = anchorWithinStrip;

            // A new one-item list is built for each table, so changing a table's font list does
            // not touch the page default.
            List<Font> fonts = new List<Font>();
            fonts.Add(m_font);
            table.DefaultTextFonts = fonts;
            table.DefaultTextBrush = m_brush;
            table.DefaultCellMargins(
                m_tableCellMarginsH, m_tableCellMarginsV,
                ReportUnits.ReportPageUnits);
            table.DefaultBorders(m_pen, false, false, false);

            if (addToOpenStrip)
                m_openStrip.Elements.Add(table);
            return table;
        }
        /// <summary>
        /// Text gets the page font and brush, and uses the table cell margins as its own margins so
        /// plain text lines up with table cell text.
        /// </summary>
        public ReportText NewText(bool outlineBorder, 
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportText text = new ReportText(m_measureText, m_convertX, m_convertY);
            text.StripAnchorCorner = anchorWithinStrip;
            text.Font = m_font;
            text.TextBrush = m_brush;
            // The unit-less SetMargins is used because the cell margins are already in page units.
            text.Margin = new ReportMargin(m_convertX, m_convertY);
            text.Margin.SetMargins(m_tableCellMarginsH, m_tableCellMarginsH,
                m_tableCellMarginsV, m_tableCellMarginsV);

            if (addToOpenStrip)
                m_openStrip.Elements.Add(text);
            return text;
        }
        public ReportTesterConfig NewTesterConfigDrawing(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportTesterConfig config = new ReportTesterConfig(m_measureText,
                m_convertX, m_convertY);
            config.StripAnchorCorner = anchorWithinStrip;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(config);
            return config;
        }

        public ReportWiremap NewWireMapDrawing(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportWiremap wiremap = new ReportWiremap(m_measureText,
                m_convertX, m_convertY);
            wiremap.StripAnchorCorner = anchorWithinStrip;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(wiremap);
            return wiremap;
        }
        public virtual ReportChannelMap NewChannelMapDrawing(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportChannelMap map = new ReportChannelMap(m_measureText,
                m_convertX, m_convertY);
            map.StripAnchorCorner = anchorWithinStrip;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(map);
            return map;
        }
        /// <summary>
        /// Both container factories return the same container element type; only the orientation of
        /// the nested strip differs.
        /// </summary>
        public virtual ReportElementVerticalContainer NewHorizontalContainer(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            return NewElementContainer(ReportPageStrip.Orientation.Horizontal,
                anchorWithinStrip, addToOpenStrip);
        }
        public virtual ReportElementVerticalContainer NewVerticalContainer(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            return NewElementContainer(ReportPageStrip.Orientation.Vertical,
                anchorWithinStrip, addToOpenStrip);
        }
        /// <summary>
        /// Builds a nested strip that is not added to the page but wrapped in a container element.
        /// That element lives in the open strip and keeps references back to this page and its own
        /// strip.
        /// </summary>
        protected virtual ReportElementVerticalContainer NewElementContainer(
            ReportPageStrip.Orientation orientation,
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            // NotSet is turned into Vertical here, instead of failing as StartStrip does.
            if (orientation == ReportPageStrip.Orientation.NotSet) 
                orientation = ReportPageStrip.Orientation.Vertical;

            // Spacing follows the same axis rule as StartStrip: a vertical container uses the
            // horizontal strip gap and vertical element spacing.
            ReportPageStrip container = new ReportPageStrip(orientation,
                m_measureText, m_convertX, m_convertY);
            if (orientation == ReportPageStrip.Orientation.Vertical)
            {
                container.SetSpacingToNextStrip(m_stripSpacingH, ReportUnits.ReportPageUnits);
                container.SetElementSpacing(m_elementSpacingV, ReportUnits.ReportPageUnits);
            }
            else
            {
                container.SetSpacingToNextStrip(m_stripSpacingV, ReportUnits.ReportPageUnits);
                container.SetElementSpacing(m_elementSpacingH, ReportUnits.ReportPageUnits);
            }

            ReportElementVerticalContainer containerElem 
                = new ReportElementVerticalContainer(m_measureText,
                    m_convertX, m_convertY);
            containerElem.StripAnchorCorner = anchorWithinStrip;
            containerElem.Page = this;
            containerElem.PageStrip = container;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(containerElem);
            return containerElem;
        }
        public virtual ReportOtdrVerticalPlots NewOtdrVerticalPlots(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportOtdrVerticalPlots otdrPlots = new ReportOtdrVerticalPlots(m_measureText,
                m_convertX, m_convertY);
            otdrPlots.StripAnchorCorner = anchorWithinStrip;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(otdrPlots);
            return otdrPlots;
        }
        public virtual ReportEventMap NewEventMapDrawer(
            ReportPageStrip.Corner anchorWithinStrip, bool addToOpenStrip = true)
        {
            if (m_openStrip == null) return null;

            ReportEventMap map = new ReportEventMap(m_measureText,
                m_convertX, m_convertY);
            map.StripAnchorCorner = anchorWithinStrip;
            if (addToOpenStrip)
                m_openStrip.Elements.Add(map);
            return map;
        }

        //*********** page drawaing and positioning helper functions ************************
        public RectangleF GetUsableRect() { return m_usableRect; }
        void UpdateUsableRect()
        {
            //don't allow change of usable rect after strips added
            if (m_pageStrips.Count > 0) return;

            // Rebuilds from the whole page at origin 0,0 and subtracts page margin, border and
            // inner margin in that order; the first check above freezes it once strips exist.
            m_usableRect = new RectangleF(new PointF(0, 0), m_size);
            float deltaLeft = 0.0f;
            float deltaRight = 0.0f;
            float deltaTop = 0.0f;
            float deltaBottom = 0.0f;

            if (m_pageMargin != null)
            {
                deltaLeft += m_pageMargin.Left;
                deltaRight += m_pageMargin.Right;
                deltaTop += m_pageMargin.Top;
                deltaBottom = m_pageMargin.Bottom;
            }
            if (m_border != null)
            {
                deltaLeft += m_border.GetLeftWidth();
                deltaRight += m_border.GetRightWidth();
                deltaTop += m_border.GetTopHeight();
                deltaBottom += m_border.GetBottomHeight();
            }
            if (m_innerMargin != null)
            {
                deltaLeft += m_innerMargin.Left;
                deltaRight += m_innerMargin.Right;
                deltaTop += m_innerMargin.Top;
                deltaBottom += m_innerMargin.Bottom;
            }
            if (deltaLeft > 0) ShrinkLeft(ref m_usableRect, deltaLeft);
            if (deltaRight > 0) ShrinkRight(ref m_usableRect, deltaRight);
            if (deltaTop > 0) ShrinkTop(ref m_usableRect, deltaTop);
            if (deltaBottom > 0) ShrinkBottom(ref m_usableRect, deltaBottom);
        }

        //given an open page element/strip and the currently remaining usable rect,
        //get the available width and height. We can't necessarily fill the entire
        //strip since we may need some horizontal and vertical space to fit title, footers,
        //headers, and other text to one side or the other.
        public float AvailableWidth()
        {
            // Space left beside the open strip's current contents; the result goes negative when
            // the strip is already wider than the usable area.
            float width = m_usableRect.Width;
            if (m_openStrip != null)
            {
                SizeF elemStripSize = m_openStrip.GetSize();
                width -= elemStripSize.Width;
            }
            return width;
        }
        public float AvailableHeight()
        {
            float height = m_usableRect.Height;
            if (m_openStrip != null)
            {
                SizeF elemStripSize = m_openStrip.GetSize();
                height -= elemStripSize.Height;
            }
            return height;
        }
        /// <summary>
        /// Current measured height of the open strip, or 0 when none is open.
        /// </summary>
        public float OpenStripHeight()
        {
            if (m_openStrip != null)
                return m_openStrip.GetSize().Height;
            return 0;
        }
        /// <summary>
        /// Moves the top edge down and keeps the bottom fixed, clamped so height never goes below
        /// zero. For example, top 1, height 5, delta 7 gives top 6, height 0. A negative delta
        /// moves the top up and adds height.
        /// </summary>
        public static void ShrinkTop(ref RectangleF rc, float deltaTop)
        {
            if (deltaTop > rc.Height) deltaTop = rc.Height;
            PointF location = rc.Location;
            SizeF size = rc.Size;
            location.Y += deltaTop;
            size.Height -= deltaTop;
            rc.Location = location;
            rc.Size = size;
        }
        public static void ShrinkLeft(ref RectangleF rc, float deltaLeft)
        {
            if (deltaLeft > rc.Width) deltaLeft = rc.Width;
            PointF location = rc.Location;
            SizeF size = rc.Size;
            location.X += deltaLeft;
            size.Width -= deltaLeft;
            rc.Location = location;
            rc.Size = size;
        }
        /// <summary>
        /// Right and bottom edges move by changing only the size; an overshoot sets the size to 0
        /// without moving the location, and a negative delta grows it.
        /// </summary>
        public static void ShrinkRight(ref RectangleF rc, float deltaRight)
        {
            if (deltaRight > rc.Width)
                rc.Width = 0;
            else
                rc.Width -= deltaRight;
        }
        public static void ShrinkBottom(ref RectangleF rc, float deltaBottom)
        {
            if (deltaBottom > rc.Height)
                rc.Height = 0;
            else
                rc.Height -= deltaBottom;
        }

        //*********** page utility functions ************************
        public SizeF MeasureText(string text, Font font)
        {
            // Returns the element module's invalid size marker when no measurer was supplied.
            if (m_measureText == null) return ReportElement.INVALID_SIZE;
            return m_measureText(text, font);
        }
        /// <summary>
        /// Values already in page units pass through unchanged; any other unit needs the converter,
        /// and NaN is returned without one.
        /// </summary>
        public float ConvertX(float x, ReportUnits units)
        {
            if (units == ReportUnits.ReportPageUnits) return x;
            if (m_convertX == null) return float.NaN;

            return m_convertX(x, units);
        }
        public float ConvertY(float y, ReportUnits units)
        {
            if (units == ReportUnits.ReportPageUnits) return y;
            if (m_convertY == null) return float.NaN;

            return m_convertY(y, units);
        }
        /// <summary>
        /// Sides used both to anchor strips in FinishStrip and to choose a border bar in
        /// GetBorderBarRect.
        /// </summary>
        public enum Side { Left, Right, Top, Bottom};
    }

    /// <summary>
    /// Helpers for merging several Fit results into one overall result.
    /// </summary>
    public static class ReportPageFitExtentions
    {
        /// <summary>
        /// OK gives way to any worse result, and NotFit gives way to anything later in the enum.
        /// Once TooWide or TooHigh is reached it is kept. For example, OK then TooWide gives
        /// TooWide, a later TooHigh still gives TooWide, and NotFit then OK gives OK.
        /// </summary>
        public static ReportPage.Fit Update(this ReportPage.Fit fit,
            ReportPage.Fit newFit)
        {
            if (fit == ReportPage.Fit.OK && newFit != ReportPage.Fit.OK)
                return newFit;
            else if (fit == ReportPage.Fit.NotFit && newFit > fit)
                return newFit;
            return fit;
        }
    }
}
