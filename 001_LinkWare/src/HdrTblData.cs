using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LinkWare
{
    // Organizes text data into rows and columns; each row/column may contain multiple
    // Groups (i.e., strings of text) that correspond to a GroupNumber. The purpose
    // of organizing the header text into columns is to minimize the number of rows
    // in the header.
    // Depending on extra widthOption specified when calling Configure, the last column 
    // can be expanded to fill the available row width.
    // GroupNumbers are used to determine when extra spacing is placed between rows.
    // In this way, extra spacing is placed between test lines so the user can more easily 
    // distinguish one test line's data from the next line.
    // In the data headers, test lines have a different group number than the header items.
    public class HdrTblData
    {
        // AddItem places the text in a Group with the corresponding GroupNumber and
        // adds the Group to the HdrTblData item list.
        public HdrTblData()
        {
            m_groups = new List<Group>();
            m_columns = new List<Column>();
        }
        public void AddItem(string text, int groupNumber = 0)
        {
            // Null or empty text is dropped, so it never takes up a row or adds to ItemCount.
            if(!string.IsNullOrEmpty(text))
            {
                // Add the item string to a new or existing group
                int i = m_groups.Count - 1;
                Group g = (i != -1) ? m_groups[i] : null;
                // A new group is started when the number differs from the last group's, and always
                // for group 0, so ungrouped items never merge and each stays free to land in any
                // column.
                if (g == null || g.GroupNumber != groupNumber || groupNumber == 0)
                {
                    g = new Group(groupNumber);
                    m_groups.Add(g);
                }
                g.Add(text);
            }
        }

        // MeasureText uses the specfied ReportWriter.TextMeasurer and Font to determine
        // the size of the strings in the various Group objects.
        public void MeasureText(ReportWriter.TextMeasurer measureText, Font font)
        {
            foreach(Group g in m_groups)
            {
                // Each group's Width becomes its widest measured item; Configure reads these
                // widths, so MeasureText must run before it.
                g.CalculateWidth(measureText, font);
            }
        }

#region Properties
        // Data[] allows access to the HdrTblData objects item strings.
        public string this[int row, int col]
        {
            get 
            {
                // An out-of-range column or row yields an empty string rather than throwing, so
                // callers can loop over RowCount for every column even when a column is shorter.
                Column c = (col >= 0 && col < m_columns.Count) ? m_columns[col]: null;
                if (c == null) return "";
                return c.GetText(row);
            }
        }
            
        // ColumnCount returns the column count based on the most recent Configure
        // call.
        public int ColumnCount
        {
            get
            {
                return m_columns.Count;
            }
        }

        // RowCount returns the row count of the longest column based on the most
        // recent Configure call.
        public int RowCount
        {
            get
            {
                return m_rows;
            }
        }

        // GetColumnWidth returns the specified column width.
        public float GetColumnWidth(int col)
        {
            if (col < 0 || col >= m_columns.Count) return 0;
            return m_columns[col].Width;
        }

        // ItemCount returns the total number of strings currently added for
        // display.
        public int ItemCount
        {
            get 
            {
                int n = 0;
                foreach (Group g in m_groups)
                {
                    n += g.Count;
                }
                return n;
            }
        }
#endregion Properties

#region Organize 2D

        // ExtraWidth specifies the method used for adding extra spacing
        // to the columns.
        public enum ExtraWidth
        {
            DoNothing,          // Extra width is left unused.
            UseMaxSpacing,      // Add extra width up to the max value specified for column spacing
            EqualizeColWidths,  // Make all columns equal width
            EqualizeColSpacing, // Add an equal amount of spacing to each column
            AddToFirstCol,      // Add all of the extra width to the first column spacing
            AddToMiddleCol,     // Add all of the extra width to the center column spacing
            AddToLastCol        // Add all of the extra width to the last column spacing
        }

        // Configure attempts to fit the collected column data into the column count
        // that produces a table that is no wider than the specified maximum or the
        // available width, if smaller.
        // This method demonstrates a descending algorithm for finding the most ideal
        // column count.
        public void Configure(int maxColumns, float maxWidth, float minSpacing, float maxSpacing, ExtraWidth extraWidthOption, bool forceColumns)
        {
            int columns;
            for (columns = maxColumns; columns > 0; columns--)
            {
                // PlaceHdrItems organizes the groups of item data 
                // to optomize the table height for this number of columns
                PlaceHdrItems(columns, forceColumns);
                // PlaceHdrItems can return fewer columns than requested once a group forces more
                // rows; the loop continues downward from that actual count.
                columns = ColumnCount;
                float totalWidth = 0;
                for (int i = 0; i < columns; i++)
                {
                    // NaN for minSpacing means no minimum spacing is applied. Spacing accumulates
                    // across AddSpacing calls, but PlaceHdrItems builds new columns on each pass,
                    // so a failed attempt leaves no spacing behind.
                    if (!float.IsNaN(minSpacing))
                    {
                        // Apply the minimum spacing 
                        m_columns[i].AddSpacing(minSpacing);
                    }
                    totalWidth += m_columns[i].Width;
                }
                float totalSpace = maxWidth - totalWidth;
                // Worked example: maxWidth 600 with three columns totalling 540 leaves totalSpace
                // 60 and perCol 20.
                float perCol = totalSpace / columns;
                if (totalSpace >= 0)
                {
                    // We found a fit!
                    if (totalSpace < 0.001f || extraWidthOption == ExtraWidth.DoNothing)
                    {
                        break;
                    }

                    switch (extraWidthOption)
                    {
                        case ExtraWidth.UseMaxSpacing:
                            // With no maximum spacing this option returns straight away, which
                            // skips the rounding correction below.
                            if (float.IsNaN(maxSpacing)) return;
                            if (perCol > maxSpacing)
                            {
                                perCol = maxSpacing;
                            }
                            for (int i = 0; i < columns; i++)
                            {
                                m_columns[i].AddSpacing(perCol);
                            }

                            break;

                        case ExtraWidth.EqualizeColSpacing:

                            for (int i = 0; i < columns; i++)
                            {
                                m_columns[i].AddSpacing(perCol);
                            }
                            break;

                        case ExtraWidth.EqualizeColWidths:
                            EqualizeColumnWidths(totalSpace);
                            break;

                        case ExtraWidth.AddToFirstCol:
                            m_columns[0].AddSpacing(totalSpace);
                            break;

                        case ExtraWidth.AddToMiddleCol:
                            // With two columns index 1, the second, receives the width; with three
                            // it is also index 1, the true middle.
                            int mid = (columns > 1) ? 1 : 0; // column 1 of two is technically middle
                            m_columns[mid].AddSpacing(totalSpace);
                            break;

                        case ExtraWidth.AddToLastCol:
                            m_columns[columns - 1].AddSpacing(totalSpace);
                            break;
                    }

                    // There can be some round off error, so make sure the
                    // last column goes all the way to max width.
                    totalWidth = 0;
                    for (int i = 0; i < columns; i++)
                    {
                        totalWidth += m_columns[i].Width;
                    }

                    float excessWidth = maxWidth - totalWidth;
                    // Only overshoot is corrected; a negative AddSpacing on the last column trims
                    // it back to exactly maxWidth.
                    if (excessWidth < 0)
                    {
                        // Shrink the final column to compensate for rounding error.
                        m_columns[columns - 1].AddSpacing(excessWidth);
                    }
                    break;
                }
                else
                {
                    // Without forceColumns the loop tries one column fewer; if even one column is
                    // too wide, the loop ends with that too-wide layout still in place.
                    if (forceColumns)
                    {
                        // If we are forcing the number of columns,
                        // we are willing to have the data extend past
                        // the right margin.
                        for (int i = 0; i < columns; i++)
                        {
                            // Spacing is overwritten here rather than added to, so the minimum
                            // spacing added above is not doubled.
                            m_columns[i].Spacing = minSpacing;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the narrower columns step by step toward the width of the next wider one until
        /// the extra width runs out. Example: widths 10, 20, 40 with 25 extra: the first step
        /// raises column 0 by 10 (15 left), the second step would need 20×2 so each of the first
        /// two gets 7.5, and nothing remains.
        /// </summary>
        private void EqualizeColumnWidths(float extraWidth)
        {
            Column[] colArray = m_columns.ToArray();
            // Sorting a copy changes only the order of processing; m_columns keeps its display
            // order because the Column objects are shared.
            Array.Sort(colArray, CompareColumnWidths);
            for (int i = 1; i < colArray.Length; i++)
            {
                float newTextWidth = (colArray[i] != null) ? colArray[i].Width : Single.NaN;
                if (float.IsNaN(newTextWidth)) continue;
                float textWidth = colArray[i - 1].Width;
                float textChange = newTextWidth - textWidth;
                if (textChange > 0)
                {
                    // The step for i columns costs textChange × i; when that exceeds what remains,
                    // the remainder is split equally among those columns.
                    if ((textChange * i) > extraWidth)
                    {
                        // All the extra width will be taken and
                        // spread out evenly across all columns thus far.
                        textChange = extraWidth / i;
                    }
                    for (int c = 0; c < i; c++)
                    {
                        colArray[c].AddSpacing(textChange);
                        extraWidth -= textChange;
                    }
                }
                if (extraWidth < 0.001) return;
            }
            if (extraWidth > 0)
            {
                // Distribute the remainder evenly across all
                float incr = extraWidth / colArray.Length;
                for (int i = 0; i < colArray.Length; i++)
                {
                    colArray[i].AddSpacing(incr);
                }
            }
        }

        /// <summary>
        /// Widths within 0.0001 count as equal, and a null column or NaN width compares equal to
        /// anything, so those never move in the sort.
        /// </summary>
        private int CompareColumnWidths(Column columnA, Column columnB)
        {
            float widthA = (columnA != null) ? columnA.Width : float.NaN;
            float widthB = (columnB != null) ? columnB.Width : float.NaN;
            float delta = (widthA > widthB) ? widthA - widthB : widthB - widthA;
            if (columnA == columnB || Single.IsNaN(widthA) || Single.IsNaN(widthB) || delta < 0.0001f) return 0;
            if (widthA > widthB) return 1;
            return -1;
        }
        private int MaxGroupItems()
        {
            int max = 0;
            int num = 0;
            foreach (Group g in m_groups)
            {
                num = g.Count;
                if (num > max) max = num;
            }
            return max;
        }

        // PlaceHdrItems arranges the groups of strings to optomize the column arrangement
        // for the specified number of max columns.
        private void PlaceHdrItems(int columns, bool forceColumns)
        {
            // Note: It is assumed that incoming Groups are already in proper order.
            foreach (Group g in m_groups)
            {
                g.Placed = false;
            }
            // First pass minimum rows relates directly to program defined maximum column number
            int ti = ItemCount;
            // Ceiling division: 7 items in 3 columns gives 3 rows.
            m_rows = ti / columns;
            if ((ti % columns) > 0) m_rows++;
            if (m_rows > 1)
            {
                // Second pass minimum rows relates to Group membership within columns
                int mgi = MaxGroupItems();
                // A group must stay whole in one column, so the largest group sets the minimum row
                // count; the column count is then recomputed, for example 7 items with a 4-item
                // group gives 4 rows and 2 columns.
                if (mgi > m_rows)
                {
                    m_rows = mgi;
                    if (!forceColumns)
                    {
                        columns = ti / m_rows;
                        if ((ti % m_rows) > 0) columns++;
                    }
                }
            }
            else
            {
                // Second pass is not needed
                // Converting the item groups to single item groups
                // helps minimize the spacing between columns
                ConvertToSingleItemGroups();
            }

            // Now assign items to the columns
            m_columns = new List<Column>(columns);
            for (int c = 0; c < columns; c++)
            {
                m_columns.Add(new Column(m_rows));
                foreach (Group g in m_groups)
                {
                    // Groups are placed first-fit in list order, so a column can skip a group that
                    // is too tall and take a later one that fits.
                    if (!g.Placed && g.Count <= m_columns[c].AvailableRows)
                    {
                        m_columns[c].Add(g);
                        g.Placed = true;
                    }
                    if (m_columns[c].AvailableRows == 0)
                    {
                        break;
                    }
                }
            }

            // The last group can be logically split to fit in remaining rows.
            int lastIndex = m_groups.Count - 1;
            Group lastGroup = (lastIndex >= 0) ? m_groups[lastIndex] : null;
            // Only the final group can be split across columns; other groups that did not fit are
            // left unplaced and do not appear in the table.
            if (lastGroup != null && (!lastGroup.Placed))
            {
                int itemIndex = 0;
                foreach (Column c in m_columns)
                {
                    int end = c.AvailableRows;
                    if (end > 0)
                    {
                        // Each split piece keeps the original group number and the item widths
                        // already measured, so no re-measuring is needed.
                        Group g = new Group(lastGroup.GroupNumber);
                        while (end > 0 && itemIndex < lastGroup.Count)
                        {
                            g.Add(lastGroup[itemIndex], lastGroup.GetItemWidth(itemIndex));
                            itemIndex++;
                            end--;
                        }
                        if (g.Count > 0)
                        {
                            c.Add(g);
                        }
                    }
                }
            }
        }

        // ConvertToSingleItemGroups creates a group for every item currently in each group.
        // Please note that this kind of an operation removes all of the spacing
        // information, and should only be called if not all of the spacing is needed.
        private void ConvertToSingleItemGroups()
        {
            List<Group> newGroups = new List<Group>();

            // Numbering starts at 1 and increases for every item, so no two new groups share a
            // number.
            int group = 1;
            foreach (Group g in m_groups)
            {
                if (g != null)
                {
                    for (int i = 0; i < g.Count; i++)
                    {
                        Group ng = new Group(group);
                        ng.Add(g[i], g.GetItemWidth(i));
                        newGroups.Add(ng);
                        group++;
                    }
                }
            }
            m_groups = newGroups;
        }
        #endregion Organize 2D

#region HdrData class Member Declaration

        // Group class holds string values that should be kept on the same column and row as each other.
        public class Group
        {
            public Group(int groupNumber)
            {
                m_items = new List<string>();
                m_widths = new List<float>();
                m_groupNo = groupNumber;
            }
            public void CalculateWidth(ReportWriter.TextMeasurer measureText, Font font)
            {
                m_width = 0;
                if (measureText != null && font != null)
                {
                    SizeF s = System.Drawing.SizeF.Empty;
                    for (int i = 0; i < m_items.Count; i++)
                    {
                        s = measureText(m_items[i], font);
                        // m_widths stays the same length as m_items because both Add overloads
                        // append to each; the guard only prevents an index error.
                        if (i < m_widths.Count)
                        {
                            m_widths[i] = s.Width;
                        }
                        if (s.Width > m_width)
                        {
                            m_width = s.Width;
                        }
                    }
                }
            }
            public float Width
            {
                get
                {
                    return m_width;
                }
            }
            public void Add(string text)
            {
                m_items.Add(text);
                m_widths.Add(0);
            }
            /// <summary>
            /// Used for items already measured; Width grows to the largest width passed in, without
            /// needing CalculateWidth.
            /// </summary>
            public void Add(string text, float width)
            {
                m_items.Add(text);
                m_widths.Add(width);
                if (width > m_width)
                {
                    m_width = width;
                }
            }
            public int Count
            {
                get
                {
                    return m_items.Count;
                }
            }
            public int GroupNumber
            {
                get
                {
                    return m_groupNo;
                }
            }
            public string this[int i]
            {
                get
                {
                    if (i < 0 || i >= m_items.Count) return "";
                    return m_items[i];
                }
            }
            public float GetItemWidth(int i)
            {
                if (i < 0 || i >= m_widths.Count) return 0;
                return m_widths[i];
            }
            public bool Placed
            {
                get
                {
                    return m_placed;
                }
                set
                {
                    m_placed = value;
                }
            }
            private List<string> m_items;
            private List<float> m_widths;
            private float m_width;
            private bool m_placed;
            private int m_groupNo;
        }

        // Column class holds the columns arranged from the placed Groups.
        public class Column
        {
            public Column(int maxRows)
            {
                m_groups = new List<Group>();
                m_maxRows = maxRows;
            }
            public void Add(Group group)
            {
                // A group taller than the remaining rows is silently rejected, so a column never
                // holds more than maxRows rows.
                if (group != null && group.Count <= AvailableRows)
                {
                    m_groups.Add(group);
                }
            }
            public int AvailableRows
            {
                get
                {
                    return m_maxRows - Rows;
                }
            }
            public int Rows
            {
                get
                {
                    int n = 0;
                    foreach (Group g in m_groups)
                    {
                        n += g.Count;
                    }
                    return n;
                }
            }
            public string GetText(int row)
            {
                int end = 0;
                int index = 0;
                foreach (Group g in m_groups)
                {
                    // end is the running total of rows through the current group; for group sizes
                    // 2 and 3, row 3 falls in the second group at index 1.
                    if (row < (end += g.Count))
                    {
                        index = row - (end - g.Count);
                        return g[index];
                    }
                }
                return "";
            }
            public float Spacing
            {
                get
                {
                    return m_spacing;
                }
                set
                {
                    m_spacing = value;
                }
            }
            public void AddSpacing(float spacing)
            {
                m_spacing += spacing;
            }
            public float TextWidth
            {
                get
                {
                    float w = 0;
                    foreach (Group g in m_groups )
                    {
                        if (g.Width > w)
                        {
                            w = g.Width;
                        }
                    }
                    return w;
                }
            }
            public float Width
            {
                get
                {
                    // Width is the widest group plus the spacing that lies before this column.
                    return TextWidth + m_spacing;
                }
            }
            private List<Group> m_groups;
            private int m_maxRows;
            private float m_spacing; // between previous column and this one
        }

        // Data leading up to the Column organization is kept in a list of Groups
        private List<Group> m_groups;

        // Each Column contains data that is kept in individual Group objects
        private List<Column> m_columns;

        // Once Configure has been called, the row count is determined.
        private int m_rows;

#endregion HdrData class Member Declaration
    }
}
