/*
 * Presents a run of adjacent table columns as one column that spans them, built on the
 * ReportTableColumn API. Width queries add up the child columns. Text-width queries also count the
 * children's inner margins and borders as usable text space. Margins, borders and text styling are
 * read from the first and last child. Width, margin and border setters are ignored, so those
 * settings must be made on the children. Width growth through UpdateColWidth is shared out across
 * the children, and the table reference is borrowed from the first child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LinkWare
{
    public class ReportTableColumnMerged: ReportTableColumn
    {
        /// <summary>
        /// Child columns in left-to-right order, kept as the list passed in; index 0 supplies
        /// left-side and styling values, the last index supplies right-side values.
        /// </summary>
        private List<ReportTableColumn> m_mergedColumns;
        /// <summary>
        /// The base constructor gets a null table, so MeasureText and ConvertX return invalid or
        /// NaN results unless the first child provides a table here; an empty list or a null first
        /// entry leaves it null.
        /// </summary>
        public ReportTableColumnMerged(List<ReportTableColumn> columns) : base(null)
        {
            if (columns != null && columns.Count > 0 && columns[0] != null)
            {
                m_table = columns[0].Table;
            }
            m_mergedColumns = columns;
        }
        /// <summary>
        /// Width, margin and border setters do nothing on a merged column; change the child columns
        /// instead.
        /// </summary>
        public override void SetColWidth(float width, ReportUnits units)
        {
        }
        public override void SetColWidthRange(float minWidth, float maxWidth, ReportUnits units)
        {
        }
        public override void SetLeftMargin(float margin, ReportUnits units)
        {
        }
        public override void SetRightMargin(float margin, ReportUnits units)
        {
        }
        public override void SetCharBorder(Font font, Brush brush, bool left, bool right)
        {
        }
        public override void SetLineBorder(Pen pen, bool left, bool right)
        {
        }
        /// <summary>
        /// Only the outer edges matter: the left margin comes from the first child, the right
        /// margin from the last.
        /// </summary>
        public override float LeftMargin
        {
            get
            {
                return (LeftColumn != null) ? LeftColumn.LeftMargin : 0;
            }
        }
        public override float RightMargin
        {
            get
            {
                return (RightColumn != null) ? RightColumn.RightMargin : 0;
            }
        }
        #region Border properties
        public override bool IncludeLeftBorder
        {
            get
            {
                return (LeftColumn != null) ? LeftColumn.IncludeLeftBorder : false;
            }
        }
        public override bool IncludeRightBorder
        {
            get
            {
                return (RightColumn != null) ? RightColumn.IncludeRightBorder : false;
            }
        }
        /// <summary>
        /// The pen comes from the first child, or from the last child when the first has none.
        /// </summary>
        public override Pen LineBorderPen
        {
            get
            {
                Pen p = (LeftColumn != null) ? LeftColumn.LineBorderPen : null;
                if (p == null)
                {
                    p = (RightColumn != null) ? RightColumn.LineBorderPen : null;
                }
                return p;
            }
        }
        public override Font CharBorderFont
        {
            get
            {
                Font f = (LeftColumn != null) ? LeftColumn.CharBorderFont : null;
                if (f == null)
                {
                    f = (RightColumn != null) ? RightColumn.CharBorderFont : null;
                }
                return f;
            }
        }
        public override Brush CharBorderBrush
        {
            get
            {
                Brush b = (LeftColumn != null) ? LeftColumn.CharBorderBrush : null;
                if (b == null)
                {
                    b = (RightColumn != null) ? RightColumn.CharBorderBrush : null;
                }
                return b;
            }
        }
        #endregion Border properties
        /// <summary>
        /// Text brush, fonts, alignment and truncation all follow the first child only.
        /// </summary>
        public override Brush DefaultTextBrush
        {
            get
            {
                return (LeftColumn != null) ? LeftColumn.DefaultTextBrush : null;
            }
        }
        public override List<Font> DefaultTextFonts
        {
            get
            {
                return (LeftColumn != null) ? LeftColumn.DefaultTextFonts : null;
            }
        }
        public override HorizontalAlign HorizontalAlignment 
        {
            get
            {
                return (LeftColumn != null) ? LeftColumn.HorizontalAlignment : HorizontalAlign.Left;
            }
        }
        public override bool TruncateTripleDot
        {
            get
            {
                return (LeftColumn != null) ? LeftColumn.TruncateTripleDot : false;
            }
        }
        /// <summary>
        /// Example: two children 100 wide with 5 margins on each side and no borders give 90 + 5
        /// and 5 + 90, so 190, which is 200 minus the two outer margins.
        /// </summary>
        public override float GetTextWidth()
        {
            float width = 0;
            for (int i = 0; i < m_mergedColumns.Count; i++)
            {
                width += GetMergedTextWidth(i);
            }
            return width;
        }


        /// <summary>
        /// Spreads the requested growth evenly and repeats, because capped children absorb less
        /// than their share. Example: 30 over three children where one can grow only 4. Pass one
        /// gives 10+4+10=24; pass two gives (30-24)/3=2 each, so 28. Passes then shrink until one
        /// changes less than 0.001. The return value is the total actually applied.
        /// </summary>
        public override float UpdateColWidth(float widthChange, bool forceChange = false)
        {
            int openCols = m_mergedColumns.Count;
            float actualChange = 0;
            // A zero or negative widthChange skips the loop, so the children are left unchanged
            // and 0 is returned.
            while (widthChange > 0.0001f && openCols > 0 )
            {
                float changeMade = 0;
                // The divisor stays at the full child count even after some children reach their
                // maximum, which is why several passes may be needed.
                float perCol = (widthChange - actualChange) / openCols;
                for (int i = 0; i < m_mergedColumns.Count; i++)
                {
                    float change = m_mergedColumns[i].UpdateColWidth(perCol);
                    actualChange += change;
                    changeMade += change;
                }
                // Stops once a pass changes almost nothing, which happens when everything is
                // applied (perCol becomes 0) or when all children are capped.
                if (changeMade < 0.001f) break;
            }
            return actualChange;
        }

        public override float GetColWidth()
        {
            float width = 0;
            foreach(ReportTableColumn rtc in m_mergedColumns)
            {
                width += rtc.GetColWidth();
            }
            return width;
        }
        public override float GetMinColWidth()
        {
            float width = 0;
            foreach(ReportTableColumn rtc in m_mergedColumns)
            {
                width += rtc.GetMinColWidth();
            }
            return width;
        }
        /// <summary>
        /// If any child has no maximum (NaN), the merged column has none either.
        /// </summary>
        public override float GetMaxColWidth()
        {
            float width = 0;
            foreach(ReportTableColumn rtc in m_mergedColumns)
            {
                if(Single.IsNaN(rtc.GetMaxColWidth()))
                {
                    return Single.NaN;
                }
                width += rtc.GetMaxColWidth();
            }
            return width;
        }
        public override float GetMinTextWidth()
        {
            float width = 0;
            for (int i = 0; i < m_mergedColumns.Count; i++ )
            {
                width += GetMergedMinTextWidth(i);
            }
            return width;
        }
        public override float GetMaxTextWidth()
        {
            float width = 0;
            for (int i = 0; i < m_mergedColumns.Count; i++)
            {
                float textWidth = GetMergedMaxTextWidth(i);
                if (Single.IsNaN(textWidth))
                {
                    return Single.NaN;
                }
                width += textWidth;
            }
            return width;
        }

        /// <summary>
        /// Inner margins and borders sit between children and count as text space. Child 0 adds
        /// only its right side, the last child only its left side, and middle children add both.
        /// </summary>
        private float GetMergedMarginTextWidth(int i)
        {
            float w = 0;
            if (i > 0) // not the first merged column
            {
                w += m_mergedColumns[i].LeftMargin;
                w += m_mergedColumns[i].LeftBorderWidth;
            }
            if (i < m_mergedColumns.Count - 1) // not the last merged column
            {
                w += m_mergedColumns[i].RightMargin;
                w += m_mergedColumns[i].RightBorderWidth;
            }

            return w;
        }

        // GetMergedTextWidth returns the get text width for the column at i
        // as well as special merged column text widths (margins and border widths)
        // that are otherwise not included by the regular accessors on ReportTableColumnMerged
        private float GetMergedTextWidth(int i)
        {
            return m_mergedColumns[i].GetTextWidth() + GetMergedMarginTextWidth(i);
        }


        // GetMergedMinTextWidth returns the min text width for the column at i
        // as well as special merged column text widths (margins and border widths)
        // that are otherwise not included by the regular accessors on ReportTableColumnMerged
        private float GetMergedMinTextWidth(int i)
        {
            float min = m_mergedColumns[i].GetMinTextWidth();
            // A child whose minimum text width is exactly 0 contributes 0, without its inner
            // margins.
            if (min == 0) return 0;

            min += GetMergedMarginTextWidth(i);
            return min;
        }
        
        // GetMergedMaxTextWidth returns the max text width for the column at i
        // as well as special merged column text widths (margins and border widths)
        // that are otherwise not included by the regular accessors on ReportTableColumnMerged
        private float GetMergedMaxTextWidth(int i)
        {
            float max = m_mergedColumns[i].GetMaxTextWidth();
            if (Single.IsNaN(max)) return Single.NaN;
            
            max += GetMergedMarginTextWidth(i);
            return max;
        }
        // UpdateMergedColWidth is used to update the text width of the columns in ReportTableColumnMerged
        // The margins and border widths are otherwise update by the regular column width
        // accessor methods in ReportTableColumnMerged. Returns the width update of the column.
        private float UpdateMergedColWidth(int i, float widthChange)
        {
            // Takes the child's inner margins and borders out of the requested change before
            // passing the rest to that child.
            widthChange -= GetMergedMarginTextWidth(i);
            return (m_mergedColumns[i].UpdateColWidth(widthChange));
        }

        /// <summary>
        /// With a single child, LeftColumn and RightColumn are the same object; with a null or
        /// empty list both are null and the callers fall back to defaults.
        /// </summary>
        private ReportTableColumn LeftColumn
        {
            get
            {
                return (m_mergedColumns != null && m_mergedColumns.Count > 0) ? m_mergedColumns[0] : null;
            }
        }

        private ReportTableColumn RightColumn
        {
            get
            {
                return (m_mergedColumns != null && m_mergedColumns.Count > 0) ? m_mergedColumns[m_mergedColumns.Count - 1] : null;
            }
        }
    }

}
