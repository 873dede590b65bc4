/*
 * Holds one table row. It creates one cell per table column and keeps the row's margins, border
 * settings, default fonts and brush, and a text height that cells grow as their text needs.
 * Measuring and unit conversion go from cells through the row to the table. Row height is the text
 * height plus margins and border heights, and SetLocation places cells left to right by their
 * widths. MergeCells joins adjacent cells by giving the first a combined column and emptying the
 * other slots, which the rest of the row then skips.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace LinkWare
{
    public class ReportTableRow
    {
        public enum VerticalAlign { OneLine, Top, Center, Bottom }

        private ReportTable m_table;
        private float m_topMargin;
        private float m_bottomMargin;
        private Pen m_lineBorderPen;
        private Font m_charBorderFont;
        private Brush m_charBorderBrush;
        private bool m_includeTopBorder;
        private bool m_includeBottomBorder;
        private float m_textHeight;
        private List<Font> m_textFonts;
        private Brush m_textBrush;
        private VerticalAlign m_vertAlignment;
        private List<ReportTableCell> m_cells;
        private PointF m_location;
        private float m_topBorderHeight;
        private float m_bottomBorderHeight;
        private bool m_useLowerCaseIfNoFit;

        public ReportTableRow(ReportTable table, List<Font> defaultFonts)
        {
            //Create our table
            m_table = table;

            //Create our cells
            if (m_table != null)
            {
                // Each cell is bound to the table's column at the same index; a row without a
                // table gets no cell list.
                m_cells = new List<ReportTableCell>(m_table.ColumnCount);

                for (int col = 0; col < m_table.ColumnCount; col++)
                {
                    ReportTableCell cell = new ReportTableCell(m_table.Column[col], this);
                    m_cells.Add(cell);
                }
            }

            //By default, use one line for all cells to share
            m_vertAlignment = VerticalAlign.OneLine;

            //Get our default row height
            Font f = (defaultFonts != null && defaultFonts.Count > 0) ? defaultFonts[0] : null;
            // The starting text height is the height of one "X" in the first default font, or a
            // null font if none is given, measured through the table.
            SizeF sz = MeasureText("X", f);
            m_textHeight = sz.Height;

            //By default, we will use lower case if no fit
            m_useLowerCaseIfNoFit = true;
        }

        /// <summary>
        /// Out-of-range indexes are clamped: -3 gives cell 0, and 10 with four cells gives cell 3.
        /// A slot emptied by MergeCells yields a new cell that is not stored in the row, so
        /// settings made on it are lost.
        /// </summary>
        public ReportTableCell Cell(int col)
        {
            if (col < 0)
                col = 0;
            if (col >= m_cells.Count)
                col = m_cells.Count - 1;

            if (m_cells[col] == null)
                return new ReportTableCell(m_table.Column[col], this, true);   //This is a bogus cell, but prevents program crashes

            return m_cells[col];
        }
        public void SetTopMargin(float margin, ReportUnits units)
        {
            m_topMargin = ConvertY(margin, units);
        }
        public void SetBottomMargin(float margin, ReportUnits units)
        {
            m_bottomMargin = ConvertY(margin, units);
        }

        public Pen LineBorderPen
        {
            get { return m_lineBorderPen; }
        }
        public Font CharBorderFont
        {
            get { return m_charBorderFont; }
        }
        public Brush CharBorderBrush
        {
            get { return m_charBorderBrush; }
        }
        public bool IncludeTopBorder
        {
            get { return m_includeTopBorder; }
        }
        public bool IncludeBottomBorder
        {
            get { return m_includeBottomBorder; }
        }

        /// <summary>
        /// Switches the row to a line border and drops any character border. A zero-width pen is
        /// set to width 1 on the caller's pen object itself, and each chosen side adds the pen
        /// width to the row height.
        /// </summary>
        public void SetLineBorder(Pen pen, bool top, bool bottom)
        {
            m_includeTopBorder = top;
            m_includeBottomBorder = bottom;
            m_lineBorderPen = pen;

            //Clear out any char border preferences
            m_charBorderFont = null;
            m_charBorderBrush = null;

            if (pen != null)
            {
                if (pen.Width == 0)
                    pen.Width = 1f;

                //Determine impact on our row height
                m_topBorderHeight = (top) ? pen.Width : 0;
                m_bottomBorderHeight = (bottom) ? pen.Width : 0;
            }
            else
            {
                m_topBorderHeight = 0f;
                m_bottomBorderHeight = 0f;
            }
        }
        /// <summary>
        /// Switches the row to a character border; each chosen side adds the height of "-" in the
        /// given font. Without both a font and a brush no height is added, though the include flags
        /// are still stored.
        /// </summary>
        public void SetCharBorder(Font font, Brush brush, bool top, bool bottom)
        {
            m_includeTopBorder = top;
            m_includeBottomBorder = bottom;
            m_charBorderFont = font;
            m_charBorderBrush = brush;

            //Clear out any row line border prefernces
            m_lineBorderPen = null;

            //Determine impact on our row height
            if (font != null && brush != null)
            {
                SizeF sz = m_table.MeasureText("-", font);
                m_topBorderHeight = (top) ? sz.Height : 0;
                m_bottomBorderHeight = (bottom) ? sz.Height : 0;
            }
            else
            {
                m_topBorderHeight = 0f;
                m_bottomBorderHeight = 0f;
            }
        }
        public float TopBorderHeight
        {
            get { return m_topBorderHeight; }
        }
        public float BottomBorderHeight
        {
            get { return m_bottomBorderHeight; }
        }

        public float TopMargin
        {
            get { return m_topMargin; }
        }
        public float BottomMargin
        {
            get { return m_bottomMargin; }
        }

        public Brush DefaultTextBrush
        {
            get { return m_textBrush; }
            set { m_textBrush = value; }
        }
        public List<Font> DefaultTextFonts
        {
            get { return m_textFonts; }
            set { m_textFonts = value; }
        }
        /// <summary>
        /// Empties the current list in place before adding the font, so a list passed earlier
        /// through DefaultTextFonts is also emptied for anything else holding it.
        /// </summary>
        public Font DefaultTextFont
        {
            set
            {
                if (m_textFonts != null)
                    m_textFonts.Clear();
                else
                    m_textFonts = new List<Font>();

                m_textFonts.Add(value);
            }
        }
        public VerticalAlign VerticalAlignment
        {
            get { return m_vertAlignment; }
            set { m_vertAlignment = value; }
        }
        public PointF Location
        {
            get { return m_location; }
        }
        public float TextHeight
        {
            get { return m_textHeight; }
            set { m_textHeight = value; }
        }
        /// <summary>
        /// Example: text height 12, margins 2 and 2, and borders 1 and 1 give 18.
        /// </summary>
        public float GetRowHeight()
        {
            return m_textHeight + m_topMargin + m_bottomMargin + (this.TopBorderHeight + this.BottomBorderHeight);
        }
        public float Width
        {
            get
            {
                if (m_table == null)
                    return 0;

                return m_table.GetWidth();
            }
        }
        /// <summary>
        /// Pushes the flag to every live cell now; it takes effect the next time each cell parses
        /// its text.
        /// </summary>
        public bool UseLowerCaseIfNoFit
        {
            set
            {
                m_useLowerCaseIfNoFit = value;
                foreach (ReportTableCell cell in m_cells)
                {
                    if (cell != null)
                        cell.UseLowerCaseIfDoesntFit = m_useLowerCaseIfNoFit;
                }
            }
        }
        /// <summary>
        /// Largest line count among live cells, or 0 when every slot is empty.
        /// </summary>
        public int GetLines()
        {
            int val = 0;

            foreach (ReportTableCell cell in m_cells)
            {   
                if (cell != null && cell.LineCount > val)
                    val = cell.LineCount;
            }

            return val;
        }
        /// <summary>
        /// Needs at least two columns that all lie inside the row. Example: start 1 and count 3 on
        /// five cells give cell 1 a merged column built from columns 1 to 3 and empty slots 2 and
        /// 3. If any slot in range is already empty, the call returns before changing anything.
        /// Text is not reparsed.
        /// </summary>
        public void MergeCells(int startCol, int numCols)
        {
            //Sanity check
            if (startCol < 0 || startCol >= m_cells.Count || numCols < 2 || (startCol + numCols) > m_cells.Count)
                return;

            //Get each of the columns we are going to merge
            List<ReportTableColumn> cols = new List<ReportTableColumn>(3);

            for (int col = startCol; col < (startCol + numCols); col++)
            {
                if (m_cells[col] == null)
                    return; //already merged this cell!

                cols.Add(m_cells[col].Column);
            }

            //Create a new merged column
            ReportTableColumnMerged merged = new ReportTableColumnMerged(cols);

            //Assign that column to the first in the list
            m_cells[startCol].Column = merged;

            //Remove all the other columns in the row's list
            for (int col = (startCol + 1); col < (startCol + numCols); col++)
            {
                m_cells[col] = null;
            }
        }
        /// <summary>
        /// Reparses each live cell and lets it grow the row heights; column widths are not updated
        /// here, and heights never shrink.
        /// </summary>
        public void ReFitText()
        {
            //Loop through all cells, asking them to refit their text
            for (int i = 0; i < m_cells.Count; i++) {

                if (m_cells[i] != null) {
                    m_cells[i].ParseText();
                    m_cells[i].UpdateRowHeight();
                }
            }
        }
        /// <summary>
        /// Each live cell is positioned at the running x, which then advances by that cell's width;
        /// emptied slots add nothing, so a merged cell's own width decides where the next cell
        /// starts.
        /// </summary>
        public void SetLocation(PointF loc)
        {
            m_location = loc;

            //Tell our cells to position themselves
            for (int i = 0; i < m_cells.Count; i++) {

                ReportTableCell cell = m_cells[i];
                if (cell != null)
                {
                    //Position the cell
                    cell.PositionText(loc);

                    //Add to our X position
                    loc.X += cell.GetCellWidth();
                }
            }
        }

        /// <summary>
        /// Returns the invalid location when the row's top border flag is not set.
        /// </summary>
        public PointF GetTopBorderLocation()
        {
            if (m_includeTopBorder)
                return m_location;
            
            return ReportElement.INVALID_LOC;
        }
        /// <summary>
        /// The bottom border sits at the row top plus its height minus the border's own thickness:
        /// a row at y 100 with height 18 and border 1 gives 117.
        /// </summary>
        public PointF GetBottomBorderLocation()
        {
            if (m_includeBottomBorder)
            {
                PointF pt = m_location;
                float height = this.GetRowHeight();
                float bottomBorderHeight = this.BottomBorderHeight;
                float offsetY = height - bottomBorderHeight;
                
                pt.Y += offsetY;
                return pt;
            }
            return ReportElement.INVALID_LOC;
        }

        public SizeF MeasureText(string text, Font font)
        {
            if (m_table == null)
                return ReportElement.INVALID_SIZE;

            return m_table.MeasureText(text, font);
        }
        public float ConvertX(float x, ReportUnits units)
        {
            if (m_table == null)
                return float.NaN;

            return m_table.ConvertX(x, units);
        }
        public float ConvertY(float y, ReportUnits units)
        {
            if (m_table == null)
                return float.NaN;

            return m_table.ConvertY(y, units);
        }
    }
}
