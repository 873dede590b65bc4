using System;
using System.Collections.Generic;
using System.Drawing;

namespace LinkWare
{
    /// <summary>
    /// A table placed on a report page. Columns and rows take the table-wide defaults set at the
    /// moment they are added, so defaults must be set before NewColumn or NewRow. Width and height
    /// are the sums of the column widths and row heights, and the size setters do nothing.
    /// </summary>
    public class ReportTable : ReportElement
    {
        #region Properties

        private List<ReportTableColumn>  m_columns;
		private List<ReportTableRow>	 m_rows;

        /// <summary>
        /// allow columns to be indexed as part of object
        /// </summary>
        private ColumnAccessor m_colAccessor;

        /// <summary>
        /// allow rows to be indexed  as part of object
        /// </summary>
        private RowAccessor m_rowAccessor;

        /// <summary>
        /// allow cellss to be indexed  as part of object
        /// </summary>
        private CellAccessor m_cellAccessor;



        /// <summary>
        /// default fonts used for new rows and columns. list so developer can specify fallback fonts.
        /// </summary>
        private List<Font> m_defaultFonts;
        /// <summary>
        /// default brush for text used for new rows and columns
        /// </summary>
        private Brush m_defaultTextBrush;
        /// <summary>
        /// default background color for new rows and columns
        /// </summary>
        private Brush m_backgroundBrush;

        /// <summary>
        /// default border to add to new rows and columns, if set
        /// </summary>
        private Pen   m_defaultBorderPen;
        /// <summary>
        /// default border to add to new rows and columns, if set
        /// </summary>
        private Font  m_defaultBorderFont;
        /// <summary>
        /// default border to add to new rows and columns, if set
        /// </summary>
        private Brush m_defaultBorderBrush;

        /// <summary>
        /// whether new rows and columns get a default border on the outermost side
        /// </summary>
        private bool  m_outlineBorder;
        /// <summary>
        /// whether new columns get a default border
        /// </summary>
        private bool  m_columnBorder;
        /// <summary>
        /// whether rows get a default border
        /// </summary>
        private bool  m_rowBorder;

        /// <summary>
        /// default horizontal margins for new cells
        /// </summary>
        private float m_horzMargin;
        /// <summary>
        /// default vertical margins for new cells
        /// </summary>
        private float m_vertMargin;

        /// <summary>
        /// whether cell contents are truncated at "..." or the last whole character that fits
        /// </summary>
        private bool m_defaultTripleDot;

        /// <summary>
        /// how to vertically align text in cells by default
        /// </summary>
        private ReportTableRow.VerticalAlign m_defaultVertAlign;

        #endregion

        #region Constructors
        /// <summary>
        /// constructor for ReportTable
        /// </summary>
        public ReportTable(ReportWriter.TextMeasurer measureText, ReportWriter.ConvertToReportUnits convertX,
                ReportWriter.ConvertToReportUnits convertY) :
                base(measureText, convertX, convertY)
        {
		    m_columns = new List<ReportTableColumn>(3);
		    m_rows = new List<ReportTableRow>(3);

		    // The accessors hold the same lists the table adds to, so rows and columns added later
		    // can be reached by index through them.
		    m_rowAccessor = new RowAccessor(m_rows, new ReportTableRow(this, m_defaultFonts));
		    m_cellAccessor = new CellAccessor(m_rowAccessor);
		    m_colAccessor = new ColumnAccessor(m_columns, new ReportTableColumn(this));

            m_defaultFonts = new List<Font>();
            m_defaultVertAlign = ReportTableRow.VerticalAlign.OneLine;
        }
        #endregion

        #region Enhanced Defaults
        public Font DefaultTextFont
        {
            get
            {
                if (m_defaultFonts == null || m_defaultFonts.Count <= 0)
                {
                    return null;
                }
                return m_defaultFonts[0];
            }
            set
            {
                // Replaces the whole fallback list with a single font. Columns and rows created
                // earlier keep whatever list they were given.
                m_defaultFonts = new List<Font>();
                m_defaultFonts.Add(value);
            }
        }

        public List<Font> DefaultTextFonts
        {
            get
            {
                return m_defaultFonts;
            }
            set
            {
                // The list is shared by reference with new rows and columns, so later changes to
                // it reach those that already hold it.
                m_defaultFonts = value;
            }
        }

        public Brush DefaultTextBrush
        {
            get
            {
                return m_defaultTextBrush;
            }
            set
            {
                m_defaultTextBrush = value;
            }
        }

        public Brush BackgroundBrush
        {
            get
            {
                return m_backgroundBrush;
            }
            set
            {
                m_backgroundBrush = value;
            }
        }
        /// <summary>
        /// set defaul borders
        /// </summary>
        /// <param name="pen">pen to used, null to use font and brush</param>
        /// <param name="outline">whether to border outer-most row and columns</param>
        /// <param name="rows">whether to border rows</param>
        /// <param name="columns">whether to border columns</param>
        public void DefaultBorders(Pen pen, bool outline, bool rows, bool columns)
        {
            // Line borders and character borders exclude each other: setting one kind clears the
            // other. New rows and columns use the pen whenever it is set.
            m_defaultBorderPen = pen;
            m_defaultBorderFont = null; // also clear char border
            m_outlineBorder = outline;
            m_rowBorder = rows;
            m_columnBorder = columns;
        }

        /// <summary>
        /// set defaul borders
        /// </summary>
        /// <param name="font">font of the border characters</param>
        /// <param name="brush">brush of the border characters</param>
        /// <param name="outline">whether to border outer-most row and columns</param>
        /// <param name="rows">whether to border rows</param>
        /// <param name="columns">whether to border columns</param>
        public void DefaultBorders(Font font, Brush brush, bool outline, bool rows, bool columns)
        {
            m_defaultBorderFont =  font;
            m_defaultBorderBrush = brush;
            m_defaultBorderPen = null; // also clear line border
            m_outlineBorder = outline;
            m_rowBorder = rows;
            m_columnBorder = columns;
        }

        /// <summary>
        /// set defaul margin between cell cells and border of cell that contains them
        /// </summary>
        /// <param name="horz">the margin to put on the left and right of cell contents</param>
        /// <param name="vert">the margin to put on the top and bottom of cell contents</param>
        /// <param name="units">the units of the supplied measurements</param>
        public void DefaultCellMargins(float horz, float vert, ReportUnits units)
        {
            // Margins are stored in page units, which is why NewColumn and NewRow pass them on as
            // ReportPageUnits.
            m_horzMargin = ConvertX(horz, units);
            m_vertMargin = ConvertY(vert, units);
        }

        /// <summary>
        /// set or get whether to truncate a row at the triple dots ("...") or the last whole character that fits
        /// </summary>
        public bool DefaultTruncateTripleDot
        {
            get
            {
                return m_defaultTripleDot; ;
            }
            set
            {
                m_defaultTripleDot = value;
            }
        }

        /// <summary>
        /// set or get how column text vertically aligns by default
        /// </summary>
        public ReportTableRow.VerticalAlign DefaultVertAlign
        {
            get
            {
                return m_defaultVertAlign; ;
            }
            set
            {
                m_defaultVertAlign = value;
            }
        }

        public Brush DefaultBorderBrush {
            get
            {
                return m_defaultBorderBrush;
            }
        }
        #endregion

        #region Queries
        /// <summary>
        /// the number of columns in this table
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return m_columns.Count;
            }
        }

        /// <summary>
        /// the number of rows in this table
        /// </summary>
        public int RowCount
        {
            get
            {
                return m_rows.Count;
            }
        }

        /// <summary>
        /// Allow column index as path of object.  use '[]'
        /// </summary>
        public ColumnAccessor Column
        {
            get
            {
                return m_colAccessor;
            }
        }

        /// <summary>
        /// Allow row index as path of object.  use '[]'
        /// </summary>
        public RowAccessor Row
        {
            get
            {
                return m_rowAccessor;
            }
        }

        /// <summary>
        /// Allow cell index as path of object.  use '[row, col]'
        /// </summary>
        public CellAccessor Cell
        {
            get
            {
                return m_cellAccessor;
            }
        }
        #endregion


        #region Table Build Methods

        /// <summary>
        /// Add a new column to this object that is the given width
        /// </summary>
        /// <param name="width">width of new column</param>
        /// <param name="units">units of width data</param>
        /// <returns>column number of the newly added column</returns>
        public int NewColumn(float width, ReportUnits units)
        {
            int colNum = NewColumn();
            m_columns[colNum].SetColWidth(width, units);

            return colNum;
        }

        /// <summary>
        /// Add a new column to this object that is the givem min and max widths
        /// </summary>
        /// <param name="minWidth">minimum width of new column</param>
        /// <param name="maxWidth">maximum width of new column</param>
        /// <param name="units">units of width data</param>
        /// <returns>column number of the newly added column</returns>
        public int NewColumn(float minWidth, float maxWidth, ReportUnits units)
        {
            int colNum = NewColumn();
            m_columns[colNum].SetColWidthRange(minWidth, maxWidth, units);
            return colNum;
        }

        /// <summary>
        /// Add a new column to this object.  column width will be adjusted to this width is atleast
        /// as wide as the column header
        /// </summary>
        /// <returns>column number of the newly added column</returns>
        public int NewColumn()
        {
            ReportTableColumn newCol = new ReportTableColumn(this);

            newCol.DefaultTextFonts = m_defaultFonts;

            newCol.DefaultTextBrush = m_defaultTextBrush; // inherited from parent

            newCol.SetLeftMargin(m_horzMargin, ReportUnits.ReportPageUnits);
            newCol.SetRightMargin(m_horzMargin, ReportUnits.ReportPageUnits);

        	newCol.TruncateTripleDot = m_defaultTripleDot;

            // Returned below as the new column's index, since the column is appended at the end.
            int currColCount = m_columns.Count;
            // default border is on side, or if enabled for all the side rows
            bool incBorder = m_columnBorder || (m_outlineBorder && currColCount == 0);
            // The left border is skipped when the previous column already draws a right border on
            // the same edge, so the line is not drawn twice.
            if ((currColCount-1 >= 0) &&
                (m_columns[currColCount - 1] != null) &&
                (m_columns[currColCount - 1].IncludeRightBorder))
            {
                incBorder = false; // since the outline border would be at cells border
            }

            // The second flag is the right-side border. Outline on the last column's right side is
            // added later in SetLocation, because the last column is not known until then.
            bool bCurrBorder = (m_columnBorder);

            // border setup
            if ((incBorder) || (bCurrBorder))
            {
                // With no pen, and with either the border font or the border brush unset, no
                // border is set even when the flags ask for one.
                if (m_defaultBorderPen != null)
                {
                    newCol.SetLineBorder(m_defaultBorderPen, incBorder, bCurrBorder);
                }
                else if ((m_defaultBorderFont != null) && (m_defaultBorderBrush != null))
                {
                    newCol.SetCharBorder(m_defaultBorderFont, m_defaultBorderBrush, incBorder, bCurrBorder);
                }
            }
            m_columns.Add(newCol);
            return currColCount;
        }

        public void NewRows(int rowCount)
        {
        	// A count of zero or less adds no rows.
        	while (rowCount > 0)
        	{
				NewRow();
				rowCount--;
			}
        }

        /// <summary>
        /// Add a new row to this table.  Use the resulting value as the row to 
        /// access with row[] and cell[,]
        /// </summary>
        /// <returns>row number of the newly added row</returns>
        public int NewRow()
        {
            ReportTableRow newRow = new ReportTableRow(this, m_defaultFonts);

            newRow.SetTopMargin(m_vertMargin, ReportUnits.ReportPageUnits);
            newRow.SetBottomMargin(m_vertMargin, ReportUnits.ReportPageUnits);
            newRow.VerticalAlignment = m_defaultVertAlign;
            
            int currRowCnt = m_rows.Count;

            // default border is on top or if enabled for all the top rows
            bool incBorder = (m_rowBorder || (m_outlineBorder && currRowCnt == 0));

            bool bCurrBorder = (m_rowBorder);

            // border setup
            if ((incBorder) || (bCurrBorder))
            {
                if (m_defaultBorderPen != null)
                {
                    newRow.SetLineBorder(m_defaultBorderPen, incBorder, bCurrBorder);
                }
                else if ((m_defaultBorderBrush != null) && (m_defaultBorderFont != null))
                {
                    newRow.SetCharBorder(m_defaultBorderFont, m_defaultBorderBrush, incBorder, bCurrBorder);
                }
            }

            m_rows.Add(newRow);
            return currRowCnt;
        }
        #endregion

        /// <summary>
        /// not usable for ReportTable
        /// </summary>
        /// <param name="sz">does nothing</param>
        /// <param name="units">does nothing</param>
        public override void SetSize(SizeF sz, ReportUnits units)
        {
        }

        /// <summary>
        /// not usable for ReportTable
        /// </summary>
        /// <param name="width">does nothing</param>
        /// <param name="units">does nothing</param>
        public override void SetWidth(float width, ReportUnits units)
        {
        }

        /// <summary>
        /// not usable for ReportTable
        /// </summary>
        /// <param name="width">does nothing</param>
        /// <param name="units">does nothing</param>
        /// <param name="h2wRatio">does nothing</param>
        public override void SetWidth(float width, ReportUnits units, float h2wRatio)
        {
        }

        /// <summary>
        /// not usable for ReportTable
        /// </summary>
        /// <param name="height">does nothing</param>
        /// <param name="units">does nothing</param>
        public override void SetHeight(float height, ReportUnits units)
        {
        }

        /// <summary>
        /// not usable for ReportTable
        /// </summary>
        /// <param name="height">does nothing</param>
        /// <param name="units">does nothing</param>
        /// <param name="w2hRatio">does nothing</param>
        public override void SetHeight(float height, ReportUnits units, float w2hRatio)
        {
        }
        /// <summary>
        /// get the total size of the table
        /// </summary>
        /// <returns>the total size of the table if unknown, width and height are zero</returns>
        public override SizeF GetSize()
        {
            return new SizeF(GetWidth(), GetHeight());
        }

        /// <summary>
        /// get the total width of the table
        /// </summary>
        /// <returns>the total size of width if unknown, 0 is returned</returns>
        public override float GetWidth()
        {
            float width = 0;
            foreach (ReportTableColumn col in m_columns)
            {
                width += col.GetColWidth();
            }
            return width;
        }

        /// <summary>
        /// get the total height of the table
        /// </summary>
        /// <returns>the total size of height if unknown, 0 is returned</returns>
        public override float GetHeight()
        {
            float height = 0;
            foreach (ReportTableRow row in m_rows)
            {
                height += row.GetRowHeight();
            }
            return height;
        }

        /// <summary>
        /// set location that this report element is to appear at on the report
        /// </summary>
        /// <param name="loc">the new location in report page unit dimensions</param>
        public override void SetLocation(PointF loc)
        {
            // Placing the table is also when outline borders are completed, so this must run after
            // every row and column is added.
            m_location = loc;

            // update any border on outer side, if set
            if (m_outlineBorder && m_columns.Count > 0)
            {
                ReportTableColumn rtCol = m_columns[m_columns.Count-1];
                if (rtCol != null)
                {
                    // The column keeps its current left-border setting and has its right border
                    // turned on.
                    bool incBorder = rtCol.IncludeLeftBorder;
                    if (m_defaultBorderPen != null)
                    {
                        rtCol.SetLineBorder(m_defaultBorderPen, incBorder, true);
                    }
                    else if ((m_defaultBorderFont != null) && (m_defaultBorderBrush != null))
                    {
                        rtCol.SetCharBorder(m_defaultBorderFont, m_defaultBorderBrush, incBorder, true);
                    }
                }
            }

            // set location of the rows and cells, add bottom outline row to table, if set
            for (int rowC = 0; rowC < m_rows.Count; rowC++)
            {
                ReportTableRow row = m_rows[rowC];
                if (row != null)
                {
                    // The last row's bottom border is turned on. Its top border follows
                    // m_rowBorder, so a one-row table with outline but no row borders loses the
                    // top border it got in NewRow.
                    if (rowC == (m_rows.Count-1) && m_outlineBorder)
                    {
                        // get the border settings

                        bool incBorder = m_rowBorder;
                        if (m_defaultBorderPen != null)
                        {
                            row.SetLineBorder(m_defaultBorderPen, incBorder, true);
                        }
                        else if ((m_defaultBorderFont != null) && (m_defaultBorderBrush != null))
                        {
                            row.SetCharBorder(m_defaultBorderFont, m_defaultBorderBrush, incBorder, true);
                        }
                    }

                	// Rows are stacked top to bottom. Each starts where the previous row's height
                	// ends, with heights in page units.
                	row.SetLocation(loc);
                	loc.Y += row.GetRowHeight();
                }
            }
        }

        /// <summary>
        /// use this function carefully: try to see if ClearRow(int) will work as maybe because changing contents of a row may screw up formatting!
        /// removes the very last row in the table.  this may cause problems because cells may prevent
        /// removal prematurely if other cells span into it previously
        /// </summary>
        public void RemoveLastRow()
        {
            // Removing from an empty table does nothing.
            if (m_rows.Count > 0)
            {
                m_rows.RemoveAt(m_rows.Count - 1);
            }
        }

        /// <summary>
        /// merge rows to make one cell span multiple vertical rows
        /// </summary>
        /// <param name="colIdx">index for the column containing the cells</param>
        /// <param name="topRowIdx">index for the first row to merge, row below is merged into it</param>
        /// <param name="rowsMerged">how many rows are to be merged from the topRowIdx</param>
        public void MergeCellsVertically(int colIdx, int topRowIdx, int rowsMerged)
        {
            // Invalid arguments are ignored silently. At least two rows must exist below or at the
            // top row, and rowsMerged must be above 1. The bottom row is clamped to the last row.
            // For example, top 3 with 5 merged in a table of 6 rows covers rows 3 to 5.
            if ((colIdx >= 0) && (colIdx < m_columns.Count) &&
                (topRowIdx >= 0) && (topRowIdx < (m_rows.Count - 1)) &&
                (rowsMerged > 1) )
            {
                int botRowIdx = topRowIdx + rowsMerged - 1;
                if (botRowIdx >= m_rows.Count)
                {
                    botRowIdx = m_rows.Count - 1;
                }
                List<ReportTableRow> mergArr = new List<ReportTableRow>(rowsMerged - 1);
                for (int clearRow = topRowIdx + 1; clearRow <= botRowIdx; clearRow++)
                {
                    if (clearRow == botRowIdx)
                    {
                        Cell[clearRow, colIdx].SetCellAsBottomOfMergedRows();
                    }
                    else
                    {
                        Cell[clearRow, colIdx].SetCellAsMiddleOfMergedRows();
                    }

                    mergArr.Add(m_rows[clearRow]);
                }
                // The top cell is told which rows it spans. Those rows have already been marked as
                // middle or bottom cells.
                Cell[topRowIdx, colIdx].SetCellAsTopOfMergedRows(mergArr);
            }
        }

        /// <summary>
        /// Returns the first row index with rows below it empty.
        /// </summary>
        /// <returns></returns>
        public int topEmptyRow(int col = 0)
        {
            // Scans upward from the last row for the first non-empty cell in col. For example, 5
            // rows with text only in rows 0 and 2 return 3. An all-empty table returns 0, and an
            // empty table also returns 0.
            int row = RowCount;
            while(row-- > 0)
            {
                if (!(Cell[row, col].Empty))
                {
                    break;
                }
            }
            row++; // was next row at time of while exit
            return row;
        }

        /// <summary>
        /// Populates table from a list of strings
        /// </summary>
        /// <param name="strList"></param>
        /// <param name="maxCols"></param>
        /// <returns></returns>
        public bool ConvertFromStringList(List<string> strList, int maxCols = 2, int row = 0, int col = 0)
        {
            // if the start column is past the table's columns, exit
            if (col >= ColumnCount || maxCols <= 0) 
            {
                return false;
            }

            int startCol = col;
            // Text fills from col up to maxCols columns and then wraps to startCol on the next
            // row, adding rows as needed. For example, with 4 columns, col 1 and maxCols 2, items
            // go to (0,1), (0,2), (1,1) and so on. The column limit is capped at the table's
            // columns.
            int settableCols = startCol + maxCols;
            settableCols = Math.Min(settableCols, ColumnCount);

            for (int i = 0; i < strList.Count; i++)
            {
                while (row >= RowCount) 
                { //make sure we have a row to put stuff in
                    NewRow(); 
                }

                Cell[row, col].SetText(strList[i]);

                if (++col >= settableCols)
                {				// start a new row after maxCols
                    col = startCol;
                    row++;
                }
            }

            return true;
        }

        /// <summary>
        /// measures and configures the header table data for this table
        /// </summary>
        /// <param name="hdrTblData">header table data whose items will provide the number of rows and height of each row</param>
        public void ConfigureHeaderTableData(HdrTblData hdrTblData, int maxCols, float maxWidth, ReportUnits reportUnits, 
            float minSpacingInches, float maxSpacingInches, HdrTblData.ExtraWidth extraWidthOption, bool forceColumnCount)
        {
            if (hdrTblData == null || hdrTblData.ItemCount == 0)
            {
                return;
            }

            // Text is measured with the table's first default font, so the default font must be
            // set before this call.
            hdrTblData.MeasureText(m_measureText, DefaultTextFont);

            // A NaN maxWidth is passed on unchanged; otherwise it is converted into page units.
            if ((!float.IsNaN(maxWidth)) && (reportUnits != ReportUnits.ReportPageUnits))
            {
                maxWidth = m_convertX(maxWidth, reportUnits);
            }

            // The spacing arguments are always in inches. A NaN or non-positive minimum becomes 0,
            // meaning no limit. The maximum stays NaN unless it is above the minimum.
            float minSpacing = 0.00F; // saying minimum is 0 means don't limit
            if (!(float.IsNaN(minSpacingInches)) && (minSpacingInches > 0.0F))
            {
                minSpacing = m_convertX(minSpacingInches, ReportUnits.Inches);
            }
            float maxSpacing = float.NaN;
            if (!(float.IsNaN(maxSpacingInches)) && (maxSpacingInches > minSpacingInches))
            {
                maxSpacing = m_convertX(maxSpacingInches, ReportUnits.Inches);
            }
            hdrTblData.Configure(maxCols, maxWidth, minSpacing, maxSpacing, extraWidthOption, forceColumnCount);
        }

        public bool ConfigureHeaderTableColumns(HdrTblData hdrTblData)
        {
            if ((hdrTblData == null))
                return false;

            // Existing columns are kept only when their count matches. A different nonzero count
            // returns false without changing anything.
            if (m_columns.Count == hdrTblData.ColumnCount) // if someone else already set up columns, skip this
            {
                return true;
            }
            if (m_columns.Count == 0) // no columns yet, set them up
            {
                for (int col = 0; col < hdrTblData.ColumnCount; col++)
                {
                    NewColumn(hdrTblData.GetColumnWidth(col), ReportUnits.ReportPageUnits);
                }
                    
                return true;
            }
            
            return false;
        }

        public bool ConfigureHeaderTableText(HdrTblData hdrTblData)
        {
            // The text is placed only when the columns match the header data. Each header row adds
            // a new table row, and empty items leave their cells blank.
            if ((hdrTblData == null) || (m_columns.Count != hdrTblData.ColumnCount))
            {
                return false;
            }

            for (int row = 0; row < hdrTblData.RowCount; row++)
            {
                int reportRow = NewRow();
                for (int col = 0; col < hdrTblData.ColumnCount; col++)
                {
                    string cellText = hdrTblData[row,col];
                    if (!string.IsNullOrEmpty(cellText))
                    {
                        Cell[reportRow, col].SetText(cellText);
                    }
                }
            }

            return true;

        }

        /// <summary>
        /// Moves width from columns with spare room to columns that are too narrow. The move is
        /// scaled so that neither side gives or takes more than the other has. For example, two
        /// narrow columns short by 0.2 and 0.1 need 0.32 with padding, while one wide column has
        /// 0.16 spare. The narrow columns then gain about half their shortfall plus padding, and
        /// the wide column gives up all its spare width. Finally every row refits its text.
        /// </summary>
        public void AutoTextFit()
        {
            float excessCellWidth = 0.0F;
            float excessWide = 0.0F;
            float excessNarrow = 0.0F;
            foreach (ReportTableColumn rptCol in m_columns)
            {
                excessCellWidth = (rptCol != null) ? rptCol.ExcessColumnWidth : 0.0F;
                if (excessCellWidth < 0.0F)
                {
                    // Each narrow column asks for 0.01 more than its shortfall. Spare widths of
                    // 0.01 or less are ignored, so padding added in an earlier run is not taken
                    // back.
                    excessNarrow -= (excessCellWidth - 0.010F); // add in padding
                }
                else if (excessCellWidth > 0.01F) // exclude padded cells
                {
                    excessWide += excessCellWidth;
                }
            }
            // Nothing changes unless some column is too narrow and there is at least 0.01 of spare
            // width in all.
            if ((excessNarrow == 0.0F) || (excessWide < 0.01F))
            {
                return;
            }
            float leftRatio = (excessWide >= excessNarrow) ? 1.0F : excessWide / excessNarrow;
            float rightRatio = (excessNarrow >= excessWide) ? 1.0F : excessNarrow / excessWide;

            float adjust = 0.0F;
            foreach (ReportTableColumn rptCol in m_columns)
            {
                excessCellWidth = (rptCol != null) ? rptCol.ExcessColumnWidth : 0.0F;
                if (excessCellWidth < 0.0F)
                {
                    // This is the same padding counted in the first pass, so what is given and
                    // taken agree.
                    adjust = -excessCellWidth * leftRatio + 0.010F; // add in padding
                    rptCol.UpdateColWidth(adjust, true);
                }
                else if (excessCellWidth > 0.01F) // exclude padded cells
                {
                    adjust = -excessCellWidth * rightRatio;
                    rptCol.UpdateColWidth(adjust, true);
                }
            }
            foreach (ReportTableRow rptRow in m_rows)
            {
                if (rptRow != null)
                {
                    rptRow.ReFitText();
                }
            }
        }
    }
}
