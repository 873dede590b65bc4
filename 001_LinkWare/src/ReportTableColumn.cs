using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LinkWare
{
    // Table column member declarations
    // Horizontal alignment and line border state is kept via HorizontalAlignment and AddLineBorder properties.
    public partial class ReportTableColumn
    {
        protected ReportTable m_table;

        protected List<Font> m_textFonts;
        protected Brush m_textBrush;
        protected float m_minWidth;
        protected float m_maxWidth;
        protected float m_colWidth;
        protected float m_colWidthNeeded;
        protected float m_leftMargin;
        protected float m_rightMargin;
        private float m_leftBorderWidth;
        private float m_rightBorderWidth;
        protected Pen m_lineBorderPen;
        protected Font m_charBorderFont;
        protected Brush m_charBorderBrush;
        protected bool m_includeLeftBorder;
        protected bool m_includeRightBorder;
        protected HorizontalAlign m_horzAlignment;
        protected bool m_truncateWithTripleDot;
        public enum HorizontalAlign { NotSet, Left, Center, Right };
    }

    // Table column class
    public partial class ReportTableColumn
    {
        public ReportTableColumn(ReportTable table)
        {
            m_table = table;
            m_horzAlignment = HorizontalAlign.Left; 
            m_colWidth = 0;
            m_minWidth = 0;
            m_colWidthNeeded = 0;
            // NaN max width means no upper limit; every max-width check tests IsNaN first for this
            // reason.
            m_maxWidth = Single.NaN; // means unlimited
            m_textFonts = new List<Font>();
        }
        #region Column properties

        public ReportTable Table
        {
            get
            {
                return m_table;
            }
        }

        public virtual float LeftMargin
        {
            get
            {
                return m_leftMargin;
            }
        }
        public virtual float RightMargin
        {
            get
            {
                return m_rightMargin;
            }
        }

        // LeftBorderWidth indicates whether a line or character
        // left border has been set for this column. (If non-zero.)
        public float LeftBorderWidth
        {
            get
            {
                return m_leftBorderWidth;
            }
        }

        // RightBorderWidth indicates whether a line or character
        // right border has been set for this column. (If non-zero.)
        public float RightBorderWidth
        {
            get
            {
                return m_rightBorderWidth;
            }
        }
        public virtual Brush DefaultTextBrush
        {
            set
            {
                m_textBrush = value;
            }
            get
            {
                return m_textBrush;
            }
        }
        public virtual List<Font> DefaultTextFonts
        {
            set
            {
                m_textFonts = value;
            }
            get
            {
                return m_textFonts;
            }
        }
        public virtual Font DefaultTextFont
        {
            set
            {
                if (m_textFonts != null)
                {
                    m_textFonts.Clear();
                }
                else
                {
                    m_textFonts = new List<Font>();
                }
                m_textFonts.Add(value);
            }
        }
        public virtual HorizontalAlign HorizontalAlignment
        {
            get
            {
                return m_horzAlignment;
            }
            set
            {
                m_horzAlignment = value;
            }
        }
        public virtual bool TruncateTripleDot 
        {
            get
            {
                return m_truncateWithTripleDot;
            }

            set
            {
                m_truncateWithTripleDot = value;
            }
        }
        #endregion Column properties

        public virtual void SetColWidth(float width, ReportUnits units)
        {
            // A fixed width sets min and max to the same value, which makes IsColWidthFixed true.
            m_colWidth = ConvertX(width, units);
            m_maxWidth = m_colWidth;
            m_minWidth = m_colWidth;
        }

        // UpdateColWidth changes the current column width by widthChange, unless
        // the change would cause the column to exceed the maximum width,
        // in which case the actual width change is returned.
        // If force change is specified, the width change is applied
        // and the max/min widths are updated to support the (possibly shrunken)
        // size.
        public virtual float UpdateColWidth(float widthChange, bool forceChange = false)
        {
            // With a max set and no force, growth is clamped at the max and the partial change is
            // returned, so callers can hand the leftover to other columns. A negative change is
            // applied in full with no check against the minimum.
            if (!Single.IsNaN(m_maxWidth))
            {
                if (m_colWidth + widthChange > m_maxWidth && !forceChange)
                {
                    float change = m_maxWidth - m_colWidth;
                    m_colWidth = m_maxWidth; 
                    return change;
                }
            }
            m_colWidth += widthChange;
            if (forceChange)
            {
                // A forced change fixes the column at its new width by moving both limits to it.
                m_minWidth = m_colWidth;
                m_maxWidth = m_colWidth;
            }
            return widthChange;
        }

        // UpdateColWidthNeeded collects the maximum amount of space the text
        // in this column would need.
        public virtual void UpdateColWidthNeeded(float colTextWidthNeeded)
        {
            // The widest text seen is stored together with the current margins and borders; a
            // later margin or border change does not update this stored value.
            float widthNeeded = colTextWidthNeeded + LeftMargin + RightMargin + LeftBorderWidth + RightBorderWidth;
            if (widthNeeded > m_colWidthNeeded)
            {
                m_colWidthNeeded = widthNeeded;
            }
        }

        public virtual void SetColWidthRange(float minWidth, float maxWidth, ReportUnits units)
        {
            m_minWidth = ConvertX(minWidth, units);
            m_maxWidth = ConvertX(maxWidth, units);
            m_colWidth = m_minWidth;
        }

        public virtual float ExcessColumnWidth
        {
            get
            {
                float staticSpace = m_leftBorderWidth + m_leftMargin + m_rightBorderWidth + m_rightMargin;

                // if width is greater than static border/margin space
                if (m_colWidthNeeded > staticSpace)
                {
                    // subtract the largest (border + left and right margins + (text width needed)) from total column width.
                    return m_colWidth - m_colWidthNeeded;
                }
                    // subtract the largest (border + left and right margins) from total column width.
                return m_colWidth - staticSpace;
            }
        }

        public bool IsColWidthFixed()
        {
            return !Single.IsNaN(m_maxWidth) && m_maxWidth == m_minWidth;
        }
        public virtual float GetColWidth()
        {
            return m_colWidth;
        }
        public virtual float GetMinColWidth()
        {
            return m_minWidth;
        }
        public virtual float GetMaxColWidth()
        {
            return m_maxWidth;
        }
        public virtual float GetTextWidth()
        {
            return m_colWidth - LeftMargin - RightMargin - LeftBorderWidth - RightBorderWidth;
        }
        public virtual float GetMaxTextWidth()
        {
            return Single.IsNaN(m_maxWidth) ? Single.NaN : (m_maxWidth - LeftMargin - RightMargin - LeftBorderWidth - RightBorderWidth);
        }
        public virtual float GetMinTextWidth()
        {
            return m_minWidth - LeftMargin - RightMargin - LeftBorderWidth - RightBorderWidth;
        }
        public virtual void SetLeftMargin(float margin, ReportUnits units)
        {
            // Only the difference from the current margin is passed on, and the margin moves by
            // the amount actually accepted, which can be less when the column is at its max width.
            float m = ConvertX(margin, units) - m_leftMargin;
            m_leftMargin += UpdateColWidthFromBordMarg(m);
        }
        public virtual void SetRightMargin(float margin, ReportUnits units)
        {
            float m = ConvertX(margin, units) - m_rightMargin;
            m_rightMargin += UpdateColWidthFromBordMarg(m);
        }
        #region Border properties
        public virtual Pen LineBorderPen
        {
            get
            {
                return m_lineBorderPen;
            }
        }
        public virtual Font CharBorderFont
        {
            get
            {
                return m_charBorderFont;
            }
        }
        public virtual Brush CharBorderBrush
        {
            get
            {
                return m_charBorderBrush;
            }
        }
        public virtual bool IncludeLeftBorder
        {
            get
            {
                return m_includeLeftBorder;
            }
        }
        public virtual bool IncludeRightBorder
        {
            get
            {
                return m_includeRightBorder;
            }
        }
        public virtual void SetLineBorder(Pen pen, bool left, bool right)
        {
            float borderWidth = 0;
            if (pen != null)
            {
                // Zero is an invalid width to pass to GDI Draw
                if (pen.Width == 0)
                {
                    pen.Width = 1;
                }
                borderWidth = pen.Width;
            }
            float left_bw_chng = (left) ? borderWidth : 0;
            float right_bw_chng = (right) ? borderWidth : 0;
            bool l, r;
            // The assignments inside the conditions record which sides were accepted, so the pen
            // is stored only when at least one side changed.
            if (l = UpdateBorderWidth(ref m_leftBorderWidth, left_bw_chng))
            {
                m_includeLeftBorder = left;
            }
            if (r = UpdateBorderWidth(ref m_rightBorderWidth, right_bw_chng))
            {
                m_includeRightBorder = right;
            }
            // A non-short-circuit OR is used, but both flags are already set, so the result is the
            // same as with ||.
            if (l | r)
            {
                m_lineBorderPen = pen;
            }
        }
        public virtual void SetCharBorder(Font font, Brush brush, bool left, bool right)
        {
            float borderWidth = 0;
            if (font != null && brush != null)
            {
                // A character border is as wide as one measured "|" in the chosen font.
                borderWidth = m_table.MeasureText("|", font).Width;
            }
            float left_bw_chng = (left) ? borderWidth : 0;
            float right_bw_chng = (right) ? borderWidth : 0;
            bool l, r;
            if (l = UpdateBorderWidth(ref m_leftBorderWidth, left_bw_chng))
            {
                m_includeLeftBorder = left;
            }
            if (r = UpdateBorderWidth(ref m_rightBorderWidth, right_bw_chng))
            {
                m_includeRightBorder = right;
            }
            if (l | r)
            {
                m_charBorderFont = font;
                m_charBorderBrush = brush;        
            }
        }
        private bool UpdateBorderWidth(ref float borderWidth, float newBorderWidth)
        {
            float chng = newBorderWidth - borderWidth;
            // The width is saved before the change so it can be restored when the border change
            // cannot be applied in full.
            float col_chng = m_colWidth;
            float borderWChange = UpdateColWidthFromBordMarg(chng);
            // The change counts as accepted only if it matches what was asked for, within 0.0001;
            // a partial change is undone and the border width stays as it was.
            if (borderWChange > (chng - 0.0001f) && borderWChange < (chng + 0.0001f))
            {
                borderWidth = newBorderWidth;
                return true;
            }
            else
            {
                m_colWidth = col_chng;
                return false;
            }
        }
        #endregion Border properties

        private float UpdateColWidthFromBordMarg(float bordMargWChng)
        {
            // adding border width or margin
            if (bordMargWChng > 0)
            {
                    float changed= 0;
                    if (Single.IsNaN(m_maxWidth))
                    {
                        // nan max value means no limit
                        m_colWidth += bordMargWChng;
                        return bordMargWChng;
                    }
                    else
                    {
                        if (m_colWidth < m_maxWidth) // update column width up to the max
                        {
                            if (m_colWidth + bordMargWChng <= m_maxWidth) // if the border width change fits within the column max width
                            {
                                m_colWidth += bordMargWChng;
                                return bordMargWChng; // border width change is accepted
                            }
                            else // border width change causes us to exceed column max width
                            {
                                changed = m_maxWidth - m_colWidth; // record the space left in the column
                                m_colWidth = m_maxWidth; // make it as wide as possible within the set range.
                            }
                        }
                        // Beyond the max width, the rest of the growth must come out of unused
                        // space inside the column; if that is too small, only the part that fits
                        // is accepted.
                        if (bordMargWChng - changed > ExcessColumnWidth) // if we exceed column width while updating the border width
                        {
                            if (ExcessColumnWidth > 0)
                            {
                                changed += ExcessColumnWidth; // update changed value to be the maximum excess space
                            }
                        }
                        else
                        {
                            changed = bordMargWChng; // there is enough excess space and border width changed completely.
                        }
                        return changed;
                    }
            }
            // Shrinking never takes the column below its minimum width, but the full negative
            // change is still reported, so the margin or border always shrinks by the full amount
            // requested.
            if(bordMargWChng < 0)
            {
                if (m_colWidth > m_minWidth) // if we have expanded (widened) the column above the min width...
                {
                    float posChng = -bordMargWChng;
                    if (posChng <= m_colWidth - m_minWidth) // and the border width change is within the min width limit.
                    {
                        m_colWidth -= posChng;
                    }
                    else // else the current width is at the minimum width available.
                    {
                        m_colWidth = m_minWidth;
                    }
                }
                return bordMargWChng;
            }
            return 0;
        }

        // Helper methods
        protected SizeF MeasureText(String text, Font font)
        {
            // Without a table these return INVALID_SIZE or NaN instead of throwing; a merged
            // column gets its table from its first member.
            if (m_table == null) return ReportElement.INVALID_SIZE;

            return m_table.MeasureText(text, font);
        }
        protected float ConvertX(float x, ReportUnits units)
        {
            if (m_table == null) return Single.NaN;

            return m_table.ConvertX(x, units);
        }
        protected float ConvertY(float y, ReportUnits units)
        {
            if (m_table == null) return Single.NaN;

            return m_table.ConvertY(y, units);
        }
    }
}
