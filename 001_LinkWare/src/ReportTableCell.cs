/*
 * Holds one table cell's text and lays it out. SetText stores the raw string, ParseText picks a
 * font and breaks the text into lines that fit the column, and the column width and row height
 * then grow to fit; later PositionText fixes where each line is drawn once the row knows its
 * location. Fonts and text brush come from the cell first, then its row, then its column; left and
 * right margins and borders come from the column, top and bottom from the row. Cells can be tied
 * into a vertical merge, where only the top cell keeps text and sizes the whole block. All
 * measuring and unit conversion go through the owning row.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace LinkWare
{
    public class ReportTableCell
    {
        /// <summary>
        /// Position of the cell within a vertical merge, with Normal meaning unmerged; TopCell and
        /// BottomCell read it to decide which cell carries text, the top border and the bottom
        /// border.
        /// </summary>
        private enum CellType { Normal, TopOfMergedRows, MiddleOfMergedRows, BottomOfMergedRows };

        private ReportTableColumn m_column;
        private ReportTableRow m_row;
        /// <summary>
        /// Cell-level font choices; when the list has entries it outranks the row and column
        /// defaults in DefaultFonts.
        /// </summary>
        private List<Font> m_fonts;
        private Brush m_brush;
        private ReportTableColumn.HorizontalAlign m_horzAlign;
        /// <summary>
        /// Font picked by the last ParseText and used for every later measurement of this cell's
        /// lines; null until text has been parsed with fonts available.
        /// </summary>
        private Font m_selectedFont;
        /// <summary>
        /// Raw text as given to SetText; ParseText always rebuilds the lines from this, so
        /// refitting starts again from the full text rather than from an earlier truncated or
        /// lowercased result.
        /// </summary>
        private string m_completeText;
        private PointF m_cellLocation;
        private bool m_truncateMiddle;
        private bool m_useLowerCaseIfDoesntFit;
        /// <summary>
        /// Extra left offset, already converted through the row, added both to the measured width
        /// and to the x position of every line.
        /// </summary>
        private float m_indent;
        private bool m_disableLeftBorder;
        private bool m_disableRightBorder;
        private bool m_disableTopBorder;
        private bool m_disableBottomBorder;
        private CellType m_cellType;
        /// <summary>
        /// Rows below this one that share a TopOfMergedRows cell, not including the cell's own row.
        /// </summary>
        private List<ReportTableRow> m_mergedRows;
        /// <summary>
        /// Set only by the three-argument constructor, which the row uses when handing out a cell
        /// for a slot emptied by MergeCells.
        /// </summary>
        private bool m_isMergedCol;

        //Text to print
        private class CellLine
        {
            public string Text; //text to be printed
            public PointF Location; //Upper left location to print the text
            public CellLine(string txt)
            {
                Text = txt;
                // Starts at the invalid location until PositionText assigns real coordinates.
                Location = ReportElement.INVALID_LOC;
            }
        }

        private List<CellLine> m_cellLines;
        private Image m_cellImage;

        public ReportTableCell(ReportTableColumn col, ReportTableRow row)
        {
            m_column = col;
            m_row = row;
            // Starts with a single empty line so LineCount is 1 and Empty is true before any text
            // is set.
            m_cellLines = new List<CellLine>(3);
            m_cellLines.Add(new CellLine(""));
            m_horzAlign = ReportTableColumn.HorizontalAlign.NotSet;
            m_cellType = CellType.Normal;
            m_completeText = "";

            //Default
            m_useLowerCaseIfDoesntFit = true;
        }
        public ReportTableCell(ReportTableColumn col, ReportTableRow row, bool merged)
            : this(col, row)
        {
            m_isMergedCol = merged;
        }

        public bool IsMerged
        {
            get { return m_isMergedCol; }
        }
        public bool TruncateMiddle
        {
            get { return m_truncateMiddle; }
            set { m_truncateMiddle = value; }
        }
        /// <summary>
        /// Null assignments are ignored, so the cell keeps its current column.
        /// </summary>
        public ReportTableColumn Column
        {
            get {return m_column;}
            set 
            {
                if (value != null)
                    m_column = value;
            }
        }
        public void SetCellAsTopOfMergedRows(List<ReportTableRow> mergedRows)
        {
            // A null or empty list is ignored and the cell type stays unchanged.
            if (mergedRows != null && mergedRows.Count > 0)
            {
                m_mergedRows = mergedRows;
                m_cellType = CellType.TopOfMergedRows;
            }
        }
        public void SetCellAsMiddleOfMergedRows()
        {
            // Middle and bottom cells of a merge drop their text and go back to one empty line;
            // their content is drawn by the top cell, and SetText is ignored on them afterwards.
            m_completeText = "";
            m_cellLines = new List<CellLine>(3);
            m_cellLines.Add(new CellLine(""));
            m_cellType = CellType.MiddleOfMergedRows;
        }
        public void SetCellAsBottomOfMergedRows()
        {
            m_completeText = "";
            m_cellLines = new List<CellLine>(3);
            m_cellLines.Add(new CellLine(""));
            m_cellType = CellType.BottomOfMergedRows;
        }
        /// <summary>
        /// True for cells that own content, meaning unmerged cells and the top of a merge; the
        /// font, brush and alignment overrides, SetText, the sizing methods and PositionText all
        /// stop early when this is false.
        /// </summary>
        private bool TopCell()
        {
            switch (m_cellType)
            {
                case CellType.Normal:
                case CellType.TopOfMergedRows:
                    return true;

                case CellType.MiddleOfMergedRows:
                case CellType.BottomOfMergedRows:
                    break;
            }

            return false;
        }
        /// <summary>
        /// True for unmerged cells and the bottom of a merge, which are the only cells that may
        /// draw a bottom border, so a merged block gets one bottom edge.
        /// </summary>
        private bool BottomCell()
        {
            switch (m_cellType)
            {
                case CellType.Normal:
                case CellType.BottomOfMergedRows:
                    return true;

                case CellType.TopOfMergedRows:
                case CellType.MiddleOfMergedRows:
                    break;
            }

            return false;
        }
        /// <summary>
        /// Ignored on middle and bottom merge cells, since those never display text.
        /// </summary>
        public void OverrideDefaultFonts(List<Font> fonts)
        {
            if (fonts != null && TopCell())
                m_fonts = fonts;
        }
        public void OverrideDefaultFont(Font font)
        {
            if (font != null && TopCell()) {
            m_fonts = new List<Font>();
            m_fonts.Add(font);
            }
        }
        /// <summary>
        /// Passing null clears the override, so GetBrush falls back to the row and then the column.
        /// </summary>
        public void OverrideDefaultTextBrush(Brush brush)
        {
            if (TopCell())
                m_brush = brush;
        }
        public void OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign horzAlign)
        {
            if (TopCell())
                m_horzAlign = horzAlign;
        }
        public Font GetFont()
        {
            return m_selectedFont;
        }
        /// <summary>
        /// Priority is cell, then row, then column; the result is null only when there is no cell
        /// brush, no row brush and no column.
        /// </summary>
        public Brush GetBrush()
        {
            if (m_brush != null)
                return m_brush;

            if (m_row != null && m_row.DefaultTextBrush != null)
                return m_row.DefaultTextBrush;

            if (m_column != null)
                return m_column.DefaultTextBrush;

            return null;
        }
        /// <summary>
        /// Without a cell setting or a column, text is left-aligned.
        /// </summary>
        public ReportTableColumn.HorizontalAlign GetHorizontalAlignment()
        {
            //Priority is local, column default
            if (m_horzAlign != ReportTableColumn.HorizontalAlign.NotSet)
                return m_horzAlign;

            if (m_column != null)
                return m_column.HorizontalAlignment;

            return ReportTableColumn.HorizontalAlign.Left;
        }
        public bool Empty
        {
            get 
            {
                // Empty means no lines at all, or exactly one line whose text is null or empty.
                return ((m_cellLines.Count < 1) || ((m_cellLines.Count == 1) && string.IsNullOrEmpty(m_cellLines[0].Text)));
            }
        }
        public float GetLeftMargin()
        {
            if (m_column == null)
                return 0;

            return m_column.LeftMargin;
        }
        public float GetRightMargin()
        {
            if (m_column == null)
                return 0;

            return m_column.RightMargin;
        }
        public float GetTopMargin()
        {
            if (m_row == null)
                return 0;

            return m_row.TopMargin;
        }
        public float GetBottomMargin()
        {
            if (m_row == null)
                return 0;

            return m_row.BottomMargin;
        }
        public Pen GetVerticalBorderPen()
        {
            if (m_column == null)
                return null;

            return m_column.LineBorderPen;
        }
        public Font GetVerticalBorderFont()
        {
            if (m_column == null)
                return null;

            return m_column.CharBorderFont;
        }
        public Brush GetVerticalBorderBrush()
        {
            if (m_column == null)
                return null;

            return m_column.CharBorderBrush;
        }
        public Pen GetHorizontalBorderPen()
        {
            if (m_row == null)
                return null;

            return m_row.LineBorderPen;
        }
        public Font GetHorizontalBorderFont()
        {
            if (m_row == null)
                return null;

            return m_row.CharBorderFont;
        }
        public Brush GetHorizontalBorderBrush()
        {
            if (m_row == null)
                return null;

            return m_row.CharBorderBrush;
        }

        public void DisableLeftBorder() 
        { 
            m_disableLeftBorder = true;
        }
        public void DisableRightBorder() 
        {
            m_disableRightBorder = true;
        }
        public void DisableTopBorder() 
        {
            m_disableTopBorder = true;
        }
        public void DisableBottomBorder()
        {
            m_disableBottomBorder = true;
        }
        /// <summary>
        /// A border disabled on the cell wins over the column setting, and without a column there
        /// is no border.
        /// </summary>
        public bool IncludeLeftBorder() 
        {
            if (m_disableLeftBorder)
                return false;

            if (m_column == null)
                return false;

            return m_column.IncludeLeftBorder;
        }
        public bool IncludeRightBorder()
        {
            if (m_disableRightBorder)
                return false;

            if (m_column == null)
                return false;

            return m_column.IncludeRightBorder;
        }
        public bool IncludeTopBorder()
        {
            // Only cells that start a block can have a top border, so middle and bottom merge
            // cells never draw one regardless of the row setting.
            if (m_disableTopBorder || !TopCell())
                return false;

            if (m_row == null)
                return false;

            return m_row.IncludeTopBorder;
        }
        public bool IncludeBottomBorder()
        {
            if (m_disableBottomBorder || !BottomCell())
                return false;

            if (m_row == null)
                return false;

            return m_row.IncludeBottomBorder;
        }
        public int LineCount 
        {
            get { return m_cellLines.Count; }
        }
        public string LineText(int i)
        {
            if (i < 0 || i >= m_cellLines.Count)
                return "";

            return m_cellLines[i].Text;
        }
        public PointF LineLocation(int i)
        {
            if (i < 0 || i >= m_cellLines.Count)
                return ReportElement.INVALID_LOC;

            return m_cellLines[i].Location;
        }

        public float GetCellWidth()
        {
            if (m_column == null)
                return 0;

            return m_column.GetColWidth();
        }
        public float GetCellHeight()
        {
            if (m_row == null)
                return 0;

            return m_row.GetRowHeight();
        }
        public bool UseLowerCaseIfDoesntFit
        {
            set { m_useLowerCaseIfDoesntFit = value; }
        }
        /// <summary>
        /// Stored already converted through the row; without a row the indent becomes NaN.
        /// </summary>
        public void SetIndent(float indent, ReportUnits units)
        {
            m_indent = ConvertX(indent, units);
        }
        /// <summary>
        /// Order matters: lines must be parsed before the column width and row height can be
        /// measured from them. Null text is stored as an empty string. When ParseText returns false
        /// because no fonts are available, the lines have still been cleared but sizes are left
        /// alone.
        /// </summary>
        public void SetText(string text)
        {
            //Don't allow non-A cells to set text
            if (!TopCell())
                return;

            //Save the raw text 
            m_completeText = (!string.IsNullOrEmpty(text)) ? text : "";

            //Determine what to display in the cell
            if (ParseText())
            {
                //This will update our column width
                UpdateColumnWidth();

                //This will update our row height
                UpdateRowHeight();
            }
        }

        /// <summary>
        /// Returns the first non-empty list among the cell, row and column fonts, or null when none
        /// has entries, so a non-null result always has at least one font.
        /// </summary>
        public List<Font> DefaultFonts
        {
            get
            {
                //Determine the default font to use
                List<Font> defFonts = null;
                if (m_fonts != null && m_fonts.Count > 0)
                    defFonts = m_fonts;
                else if (m_row != null && m_row.DefaultTextFonts != null && m_row.DefaultTextFonts.Count > 0)
                    defFonts = m_row.DefaultTextFonts;
                else if (m_column.DefaultTextFonts != null && m_column.DefaultTextFonts.Count > 0)
                    defFonts = m_column.DefaultTextFonts;

                return defFonts;
            }
        }
        /// <summary>
        /// Rebuilds the line list from the raw text and returns false only when no fonts exist. It
        /// first tries to fit the whole text on one line, font by font, and stops at the first that
        /// fits; failing that it truncates for one-line rows or word-wraps for other layouts, using
        /// the last font tried. Callers such as ReFitText call it directly, which skips the
        /// column-width update that SetText performs.
        /// </summary>
        public bool ParseText()
        {
            m_cellLines.Clear();

            //Determine the default font to use
            List<Font> defFonts = this.DefaultFonts;

            if (defFonts == null)
                return false;

            //Get the column max width
            float maxTextWidth = m_column.GetMaxTextWidth();
            if (!float.IsNaN(maxTextWidth) && maxTextWidth < 0) {

                return true; // This means we attempted to use a cell that was merged with another cell, so do absolutely nothing!
            }

            //Loop through looks for a font that fits
            SizeF sz = new SizeF();
            float width = 0f;
            bool firstTime = true;
            string text = m_completeText;
            // At most two passes over the fonts, first with the original text and then possibly
            // with a lowercase copy; when the lowercase copy is not made, the second pass measures
            // the same text again.
            for (int i = 0; i < 2; i++)
            {
                //After unsuccessfully trying uppercase rendering on first pass,
                //do not go any further if we don't allow lowerase rendering
                if (i == 1 && !m_useLowerCaseIfDoesntFit)
                    break;

                //Loop through our fonts
                foreach (Font f in defFonts)
                {
                    //Measure the text
                    m_selectedFont = f;
                    sz = MeasureText(text, m_selectedFont);

                    //Set our default send of the column if first time through
                    width = sz.Width + m_indent;
                    // Only the very first measurement, first font with the original text, is
                    // reported to the column as the width it would need.
                    if (firstTime)
                    {
                        m_column.UpdateColWidthNeeded(width);
                        firstTime = false;
                    }

                    //Check to see if this size works
                    if (float.IsNaN(maxTextWidth) || width <= maxTextWidth)
                    {
                        // A NaN maximum means the column sets no limit, so the first font always
                        // fits; the width compared here includes the indent.
                        m_cellLines.Add(new CellLine(text));

                        //Special check to ensure we are not the result of a merge: 
                        if (m_column != null) 
                            return true;
                    }
                }

                //After the first pass of uppercase text, convert to lowercase
                if (i == 0 && m_useLowerCaseIfDoesntFit && !ReportElement.ISLINKIQ && m_row != null && m_row.VerticalAlignment == ReportTableRow.VerticalAlign.OneLine && m_cellType == CellType.Normal)
                    text = m_completeText.ToLower();

                // The shared static flag blocks the lowercase copy only on the pass where it is
                // seen set and is cleared after each pass, so it affects the next cell that fails
                // to fit on its first pass and stays set while cells keep fitting.
                ReportElement.ISLINKIQ = false;
            }

            //Check to see if the user want to stick it on one line or make multiple lines
            if (m_row != null && m_row.VerticalAlignment == ReportTableRow.VerticalAlign.OneLine && m_cellType == CellType.Normal)
            {
                // Reaching here, no font fitted, so maxTextWidth is a real limit (NaN would have
                // fitted) and m_selectedFont is the last font in the list. One-line normal cells
                // keep a single truncated line, with trailing dots if the column asks for them or
                // middle dots if the cell does.
                bool dotDotDot = (m_column != null) ? m_column.TruncateTripleDot : false;

                m_cellLines.Add(new CellLine(TruncateText(text, maxTextWidth, m_selectedFont, dotDotDot, m_truncateMiddle)));
            }
            else //Will use a word-wrap type method for breaking up text
            {
                string newText;
                string remainingText = text;

                //Don't use the full cell width since there might be padding on each side
                maxTextWidth -= m_indent;

                // Each SplitText call returns the line that fits and the rest of the text, and the
                // rest feeds the next call until nothing is left; wrapped lines are never dotted.
                // Example: with room for "the quick" but not "the quick brown", the text "the
                // quick brown fox" gives "the quick" and then "brown fox" if that fits.
                while (!string.IsNullOrEmpty(remainingText))
                {

                    //Break out the next text up to the maxTextWidth
                    bool dotIfNoFit = false;
                    string[] newArray = SplitText(remainingText, maxTextWidth, m_selectedFont, dotIfNoFit);
                    m_cellLines.Add(new CellLine(newArray[0]));

                    remainingText = newArray[1];
                }
            }

            return true;
        }
        /// <summary>
        /// Returns the first tried shortening that measures within maxTextWidth, or an empty string
        /// when none fits, the text is empty, the width is zero or there is no font.
        /// </summary>
        private string TruncateText(string text, float maxTextWidth, Font f, bool dotDotDot, bool dotDotDotMiddle)
        {
            //Must have a non-null value
            if (string.IsNullOrEmpty(text) || maxTextWidth == 0 || f == null)
                return "";

            //Try to fit string
            string txt = "";
            if (dotDotDotMiddle)
            {
                // Middle mode replaces 3*i characters in the centre with "...", for i from 1 to 19
                // while 3*i is within the length. For "abcdefghij" (10 characters), i=1 gives
                // middle 3 and "abc...ghij", and i=2 gives middle 2 and "ab...ij".
                for (int i = 1; i < 20; i++)
                {
                    if (3 * i > text.Length)
                        break;
                    int middle = (text.Length - (3 * i)) / 2;
                    string part1 = text.Substring(0, middle);
                    string part2 = text.Substring(middle + (3 * i));
                    txt = part1 + "..." + part2;

                    //Verify that it fits
                    SizeF sz = MeasureText(txt, f);

                    // An invalid size, which comes back when there is no row to measure with,
                    // never counts as fitting.
                    if (sz != ReportElement.INVALID_SIZE && sz.Width <= maxTextWidth)
                        return txt;
                }
            }
            else
            {
                // End mode tries lengths from one less than the text down to 4. With dots it keeps
                // i-3 characters plus "...", so each try is i characters long: for "abcdefgh", i=7
                // gives "abcd..." and the shortest try is one character plus dots. Without dots it
                // keeps the first i characters, down to four.
                for (int i = text.Length - 1; i >= 4; i--)
                {
                    if (dotDotDot)
                    {
                        txt = text.Substring(0, i - 3);
                        txt += "...";
                    }
                    else {
                        txt = text.Substring(0, i);
                    }

                    //Verify that it fits
                    SizeF sz = MeasureText(txt, f);

                    if (sz != ReportElement.INVALID_SIZE && sz.Width <= maxTextWidth)
                        return txt;
                }
            }

            return "";
        }
        /// <summary>
        /// Returns {line, rest}, the leading words that fit on one line within maxTextWidth and the
        /// remaining text. State 0 waits for the first word, state 1 keeps adding words while the
        /// joined line fits, and state 2 copies every remaining word into the rest.
        /// </summary>
        private string[] SplitText(string text, float maxTextWidth, Font f, bool dotDotDot)
        {
            string[] results = new string[] { "", "" };

            //Check input parameters
            if (string.IsNullOrEmpty(text) || maxTextWidth == 0)
                return results;

            //Split text into a words
            string[] arr = text.Split(new char[] { ' ' }); //splits on the whitespace

            //Add words as they will fit
            int state = 0; //Denotes what we are doing
            foreach (string word in arr)
            {
                if (state == 0) //need a word
                {
                    //Can we fit into what we have?
                    if (MeasureText(word, f).Width <= maxTextWidth)
                    {
                        results[0] = word;
                        state++;
                    }
                    else
                    {
                        // A first word too wide on its own is cut to what fits and its cut-off
                        // tail starts the rest; if nothing fits, the whole word is kept as the
                        // line, so the rest still loses at least this word.
                        results[0] = TruncateText(word, maxTextWidth, f, dotDotDot, false);
                        if (results[0].Length == 0)
                            results[0] = word;
                        results[1] = word.Substring(results[0].Length);
                        state = 2;
                    }
                }
                else if (state == 1) // see if next word can fit
                {
                    //Can we fit into what we have?
                    if (MeasureText(results[0] + " " + word, f).Width <= maxTextWidth)
                        results[0] += " " + word;
                    else
                    {
                        // The first word that does not fit ends the line; it and all following
                        // words become the rest, rejoined with single spaces.
                        results[1] = word;
                        state++;
                    }
                }
                else // add anything else to row 2
                {
                    results[1] += " " + word;
                }
            }

            return results;
        }
        private void UpdateColumnWidth()
        {
            //Often, we will update column width back when text is set...
            if (!TopCell())
                return;

            //Now have a column, check for column updates
            float w = (m_column != null) ? m_column.GetTextWidth() : float.NaN;
            float maxWidth = 0f;
            SizeF sz = new SizeF();
            foreach (CellLine cell in m_cellLines)
            {
                string text = cell.Text;
                sz = MeasureText(text, m_selectedFont);

                if (sz != ReportElement.INVALID_SIZE && sz.Width > maxWidth)
                    maxWidth = sz.Width;
            }

            maxWidth += m_indent;

            if (maxWidth > 0 && maxWidth > w && m_column != null)
                m_column.UpdateColWidth(maxWidth - w, false);
        }
        /// <summary>
        /// Returns the height available for text: for a normal cell the row's text height; for the
        /// top of a merge the span from below its own top border and margin, through every merged
        /// row, to above the last row's bottom margin and border. Example: three rows of height 20
        /// with top margin 2 and border 1 on the first and bottom margin 2 and border 1 on the last
        /// give 20-3+40-3 = 54. Other cells, and cells without a row, get NaN.
        /// </summary>
        private float GetRowCurrentTextHeight()
        {
            float rowH = float.NaN;

            if (m_row != null)
            {
                if (m_cellType == CellType.Normal)
                {
                    rowH = m_row.TextHeight;
                }
                else if (m_cellType == CellType.TopOfMergedRows)
                {
                    rowH = m_row.GetRowHeight();

                    rowH -= (m_row.TopBorderHeight + m_row.TopMargin);

                    ReportTableRow lastRow = null;
                    if (m_mergedRows != null)
                    {
                        foreach (ReportTableRow row in m_mergedRows)
                        {
                            if (row != null)
                                rowH += row.GetRowHeight();

                            lastRow = row;
                        }
                    }

                    rowH -= ((lastRow != null) ? (lastRow.BottomBorderHeight + lastRow.BottomMargin) : 0);
                }
            }

            return rowH;
        }
        /// <summary>
        /// Only grows rows: the summed line heights must exceed the current text height, or that
        /// height must be NaN.
        /// </summary>
        public void UpdateRowHeight()
        {
            //Often, we will update row back when text is set...
            if (!TopCell())
                return;

            //Now have a row, check for row updates
            float currentRowH = this.GetRowCurrentTextHeight();
            float textHeight = 0;

            SizeF sz = new SizeF();
            foreach (CellLine cell in m_cellLines)
            {
                string text = cell.Text;
                sz = MeasureText(text, m_selectedFont);

                if (sz != ReportElement.INVALID_SIZE)
                    textHeight += sz.Height;
            }

            if (textHeight > 0 && (float.IsNaN(currentRowH) || textHeight > currentRowH))
            {
                if (m_row != null)
                {
                    if (m_cellType == CellType.Normal)
                    {
                        m_row.TextHeight = textHeight;
                    }
                    else if (m_cellType == CellType.TopOfMergedRows)
                    {
                        if (m_mergedRows != null)
                        {
                            //Evenly distribute the increase in height across all of the rows
                            float cellHeightDelta = textHeight - currentRowH;

                            // The count includes the top row itself. Example: a needed 60 against
                            // an available 54 with two merged rows splits 6 over 3 rows, adding 2
                            // to each text height.
                            int numRowsInMerged = m_mergedRows.Count + 1;
                            float newRowHeight = cellHeightDelta / numRowsInMerged;

                            m_row.TextHeight += newRowHeight;
                            foreach (ReportTableRow row in m_mergedRows)
                            {
                                row.TextHeight += newRowHeight;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The location is stored for every cell, so GetRectangle works for middle and bottom merge
        /// cells too, but only content-owning cells with lines go on to place them.
        /// </summary>
        public void PositionText(PointF cellLoc)
        {
            //Save off new location
            m_cellLocation = cellLoc;

            //Often, we will position text back when text is set...
            if (!TopCell())
                return;

            //May not have any lines to position
            if (m_cellLines.Count == 0)
                return;

            //Add local x offset in row and column
            float x = cellLoc.X;
            float y = cellLoc.Y;
            if (m_column != null)
            {
                x += m_column.LeftMargin;
                x += m_column.LeftBorderWidth;
            }
            if (m_row != null)
            {
                y += m_row.TopMargin;
                y += m_row.TopBorderHeight;
            }

            //Make sure we start after the indent
            x += m_indent;

            //Can vertically position based on line height of first text
            float currentRowH = GetRowCurrentTextHeight();
            // All lines are taken to be as tall as the first; that height times the line count is
            // the block being aligned and also the step between lines below.
            SizeF sz = MeasureText(m_cellLines[0].Text, m_selectedFont);
            float textH = sz.Height * m_cellLines.Count;            
            float ypos = y;

            // Merge cells are centred across the span whatever the row setting, while OneLine and
            // Top add no offset. Example: 54 available and three lines of 12 give a block of 36,
            // so Center moves down 9 and Bottom moves down 18.
            ReportTableRow.VerticalAlign vertAlign = (m_cellType == CellType.Normal) ? m_row.VerticalAlignment : ReportTableRow.VerticalAlign.Center;

            switch (vertAlign)
            {
                case ReportTableRow.VerticalAlign.Center:
                    ypos += (currentRowH - textH) / 2;
                    break;

                case ReportTableRow.VerticalAlign.Bottom:
                    ypos += (currentRowH - textH);
                    break;
            }

            // Horizontal placement uses the column's text width. Example: width 100 and a line of
            // 40 start 30 past x when centred and 60 past x when right-aligned.
            float w = m_column.GetTextWidth();

            float yposition = ypos;
            float xposition = x;
            for (int i = 0; i < m_cellLines.Count; i++)
            {
                //Get the text string size
                SizeF lineSize = MeasureText(m_cellLines[i].Text, m_selectedFont);
                float textW = lineSize.Width;

                //Determine indent for column
                switch (GetHorizontalAlignment())
                {
                    case ReportTableColumn.HorizontalAlign.Center:
                        xposition = x + (w - textW) / 2;
                        break;

                    case ReportTableColumn.HorizontalAlign.Right:
                        xposition = x + w - textW;
                        break;

                    case ReportTableColumn.HorizontalAlign.Left:
                    default:
                        xposition = x;
                        break;
                }

                //Save it off
                m_cellLines[i].Location.X = xposition;
                m_cellLines[i].Location.Y = yposition;

                //Position next row
                yposition += sz.Height;
            }
        }

        /// <summary>
        /// Uses the location from the last PositionText with the column width and this row's own
        /// height, so for the top of a merge it covers only the first row.
        /// </summary>
        public RectangleF GetRectangle()
        {
            SizeF size = new SizeF(GetCellWidth(), GetCellHeight());

            return new RectangleF(m_cellLocation, size);
        }
        /// <summary>
        /// Returns null when no top or bottom border applies or when the row or column is missing.
        /// A row pen takes precedence over a character border, which needs both font and brush; the
        /// border gets this cell's conversion and measuring routines, which go through the row.
        /// </summary>
        public ReportBorder GetRowBorders()
        {
            //Check for top or bottom border
            bool includeTop = IncludeTopBorder();
            bool includeBottom = IncludeBottomBorder();
            if (!includeTop && !includeBottom)
                return null;

            //Get our borders
            if(m_column != null && m_row != null)
            {
                if (m_row.LineBorderPen != null) {
                    Pen p = m_row.LineBorderPen;
                    ReportBorderLine c = new ReportBorderLine(new ReportWriter.ConvertToReportUnits(this.ConvertX), new ReportWriter.ConvertToReportUnits(this.ConvertY));

                    c.SetLines(p, false, false, includeTop, includeBottom);
                    return c;
                }
                else if (m_row.CharBorderFont != null && m_row.CharBorderBrush != null) {
                    Font f = m_row.CharBorderFont;
                    Brush b = m_row.CharBorderBrush;
                    ReportBorderChar c = new ReportBorderChar(new ReportWriter.ConvertToReportUnits(this.ConvertX), new ReportWriter.ConvertToReportUnits(this.ConvertY), new ReportWriter.TextMeasurer(this.MeasureText));

                    c.SetSides(f, b, false, false, includeTop, includeBottom);
                    return c;
                }
            }

            return null;
        }
        /// <summary>
        /// Same selection as GetRowBorders but for the left and right sides, using the column's pen
        /// or character border.
        /// </summary>
        public ReportBorder GetColumnBorders()
        {
            //Check for left or right border
            bool includeLeft = IncludeLeftBorder();
            bool includeRight = IncludeRightBorder();
            if (!includeLeft && !includeRight)
                return null;

            //Get our borders           
            if (m_column != null && m_row != null)
            {
                if (m_column.LineBorderPen != null)
                {
                    Pen p = m_column.LineBorderPen;
                    ReportBorderLine c = new ReportBorderLine(new ReportWriter.ConvertToReportUnits(this.ConvertX), new ReportWriter.ConvertToReportUnits(this.ConvertY));

                    c.SetLines(p, includeLeft, includeRight, false, false);
                    return c;
                }
                else if (m_column.CharBorderFont != null && m_column.CharBorderBrush != null)
                {
                    Font f = m_column.CharBorderFont;
                    Brush b = m_column.CharBorderBrush;
                    ReportBorderChar c = new ReportBorderChar(new ReportWriter.ConvertToReportUnits(this.ConvertX), new ReportWriter.ConvertToReportUnits(this.ConvertY), new ReportWriter.TextMeasurer(this.MeasureText));

                    c.SetSides(f, b, includeLeft, includeRight, false, false);
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Measurement always goes through the row to the table; with no row it reports the invalid
        /// size, which the sizing methods skip.
        /// </summary>
        private SizeF MeasureText(string text, Font font)
        {
            if (m_row == null)
                return ReportElement.INVALID_SIZE;

            return m_row.MeasureText(text, font);
        }
        private float ConvertX(float x, ReportUnits units)
        {
            if (m_row == null)
                return float.NaN;

            return m_row.ConvertX(x, units);
        }
        private float ConvertY(float y, ReportUnits units)
        {
            if (m_row == null)
                return float.NaN;

            return m_row.ConvertY(y, units);
        }

        public void SetImage(Image image)
        {
            m_cellImage = image;
        }

        public Image GetImage()
        {
            return m_cellImage;
        }
    }
}
