/*
 * SortRecs keeps up to four sort levels for a record list, each a header type and a direction,
 * with level 0 as the primary key. A static header table links each type to a database sort name
 * and a grid column name, and the lookup methods resolve types, names and display labels through
 * that table. LoadSort fills the levels from MySettings and SaveSort writes them back. SortSingle
 * resets the levels after a column click, and SortString turns the active levels into a
 * comma-separated list of bracketed column names with ASC or DESC.
 */
using System;
using System.Linq;
using TextLib;

namespace LinkWare
{
    public class SortRecs
    {
        /// <summary>
        /// Ties a header type to its database sort name, which GetSortName returns, and to its grid
        /// column name, which GetHeaderTypeFromColName matches.
        /// </summary>
        public struct HeaderItem
        {
            public HeaderType headerType;
            public string sortName;
            public string colName;
            public HeaderItem(HeaderType t, string s, string c)
            {
                headerType = t;
                sortName = s;
                colName = c;
            }
        };
        /// <summary>
        /// Levels are stored in settings as these integer values, so reordering the members changes
        /// the meaning of saved settings.
        /// </summary>
        public enum SortOrder { None, Ascending, Descending }
        /// <summary>
        /// LoadSort accepts a stored integer only if it falls between None and Limit, so the
        /// numeric order here sets both the persisted meaning and the accepted range.
        /// </summary>
        public enum HeaderType { None, TesterType, CableId, DateTime, Status, Length, Headroom, Info, Limit };
        public struct SortItem
        {
            public HeaderType type;
            public SortOrder order;
        };

        /// <summary>
        /// Four levels, index 0 being primary; a level whose type or order is None is skipped by
        /// SortString.
        /// </summary>
        public SortItem[] m_sortItems;
        public SortItem[] SortItems { get { return m_sortItems; } }

        /// <summary>
        /// Entry order is the column index used by GetHeaderType. None has no entry, so
        /// GetSortName(None) falls through to an empty string. The Headroom sort name is replaced
        /// at lookup time.
        /// </summary>
        private static HeaderItem[] m_headerItems = {
            new HeaderItem(HeaderType.TesterType, "TesterType", "colTesterType"),
            new HeaderItem(HeaderType.CableId, "CableId", "colID"),
            new HeaderItem(HeaderType.DateTime, "TimeSpan", "colDate"),
            new HeaderItem(HeaderType.Status, "TestStatus", "colStatus"),
            new HeaderItem(HeaderType.Length, "LengthM", "colLength"),
            new HeaderItem(HeaderType.Headroom, "HeadroomNext", "colHeadroom"),
            new HeaderItem(HeaderType.Info, "InfoVector", "colInfo"),
            new HeaderItem(HeaderType.Limit, "Standard", "colLimit"),

        };
        public static HeaderItem[] HeaderItems
        {
            get { return m_headerItems; }
        }

        public SortRecs()
        {
            // Enum fields default to 0, which is None for both enums, so every level starts
            // inactive.
            m_sortItems = new SortItem[4];
            m_sortItems[0].type = HeaderType.None;
            m_sortItems[0].order = SortOrder.None;
        }

        public void SetSortItem(int index, SortItem item)
        {
            // Indexes of 4 and above are ignored without error.
            if(index < 4 && m_sortItems != null)
            {
                m_sortItems[index] = item;
            }
        }

        public SortItem GetSortItem(int index)
        {
            // An index above 3 falls back to the primary level.
            if (index > 3) index = 0;
            return m_sortItems[index];
        }

        /// <summary>
        /// Reads one type and one order setting per level, from Sort1 + i and SortOrder1 + i,
        /// so those setting names must run in order. A stored value outside the enum range leaves
        /// that level unchanged.
        /// </summary>
        public void LoadSort()
        {
            if (m_sortItems != null)
            {
                for (int i = 0; i < m_sortItems.Length; ++i)
                {
                    int setting = MySettings.GetI(MySettings.Name.Sort1 + i);
                    if (setting >= (int)HeaderType.None && setting <= (int)HeaderType.Limit)
                    {
                        m_sortItems[i].type = (HeaderType)setting;
                    }
                    setting = MySettings.GetI(MySettings.Name.SortOrder1 + i);
                    if (setting >= (int)SortOrder.None && setting <= (int)SortOrder.Descending)
                    {
                        m_sortItems[i].order = (SortOrder)setting;
                    }
                }
            }
        }

        /// <summary>
        /// Writes each level back to the same Sort1 + i and SortOrder1 + i settings that
        /// LoadSort reads.
        /// </summary>
        public void SaveSort()
        {
            if (m_sortItems != null)
            {
                for (int i = 0; i < m_sortItems.Length; ++i)
                {
                    MySettings.SetI(MySettings.Name.Sort1 + i, (int)m_sortItems[i].type);
                    MySettings.SetI(MySettings.Name.SortOrder1 + i, (int)m_sortItems[i].order);
                }
            }
        }

        /// <summary>
        /// Example: levels Length Ascending and Headroom Descending, with LengthFormat above 0,
        /// Headroom setting 2 and FiberHeadroomUseValue false, give "[LengthM] ASC,[HeadroomAcr]
        /// DESC,[HeadroomLossMargin] DESC". If no level is active, the result is an empty string.
        /// </summary>
        public string SortString()
        {
            string s = string.Empty;
            foreach (SortItem item in m_sortItems)
            {
                // Inactive levels are skipped rather than ending the loop, so an active level
                // after a gap still adds its key.
                if (item.type != HeaderType.None && item.order != SortOrder.None)
                {
                    if (s.Length > 0)
                    {
                        s += ",";
                    }
                    string t = GetSortName(item.type);
                    switch (t)
                    { 
                        case "LengthM":
                            // A LengthFormat of 0 or below sorts on the LengthF column instead.
                            t = MySettings.LengthFormat > 0 ? "LengthM" : "LengthF";
                            break;
                        case "TestStatus":
                            t = "StatusSort";
                            break;
                    }
                    string o = (item.order == SortOrder.Descending ? "DESC" : "ASC");
                    s += "[" + t + "] " + o;
                    // Headroom adds a second key after the chosen headroom column, in the same
                    // direction, to order records that tie on it.
                    if (item.type == HeaderType.Headroom)
                    {
                        s += ",";
                        if (MySettings.FiberHeadroomUseValue)
                        {
                            s += "[HeadroomLossValue] ";
                        }
                        else
                        {
                            s += "[HeadroomLossMargin] ";
                        }
                        s += o;
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// SortItems returns the same array, so assigning to an element's fields here changes the
        /// stored levels in place. A colName not in the table gives None, which makes the primary
        /// level None Ascending, and SortString then skips it.
        /// </summary>
        public void SortSingle(string colName)
        {
            HeaderType ht = GetHeaderTypeFromColName(colName);
            for (int i = 0; i < this.SortItems.Length; ++i)
            {
                if (i == 0)
                {
                    // Clicking the primary column again cycles None to Ascending, Ascending to
                    // Descending, and Descending back to Ascending.
                    if (this.SortItems[i].type == ht)
                    {
                        if (this.SortItems[i].order == SortRecs.SortOrder.None)
                        {
                            this.SortItems[i].order = SortRecs.SortOrder.Ascending;
                        }
                        else if (this.SortItems[i].order == SortRecs.SortOrder.Ascending)
                        {
                            this.SortItems[i].order = SortRecs.SortOrder.Descending;
                        }
                        else
                        {
                            this.SortItems[i].order = SortRecs.SortOrder.Ascending;
                            this.SortItems[i].type = ht;
                        }
                    }
                    else
                    {
                        // A different column becomes the primary level in ascending order.
                        this.SortItems[i].type = ht;
                        this.SortItems[i].order = SortRecs.SortOrder.Ascending;
                    }
                }
                else
                {
                    // Every level after the primary one is cleared, so a column click always
                    // leaves a single-level sort.
                    this.SortItems[i].type = HeaderType.None;
                    this.SortItems[i].order = SortRecs.SortOrder.None;
                }
            }
        }
        #region Header and Sort Types

        public HeaderType GetHeaderType(int column)
        {
            HeaderType ht = HeaderType.CableId;
            // Indexes past the table's end give CableId.
            if (column < HeaderItems.Length)
            {
                ht = HeaderItems[column].headerType;
            }
            return ht;
        }

        /// <summary>
        /// Return the databse column sort name specified by the header type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetSortName(HeaderType type)
        {
            foreach (HeaderItem hi in HeaderItems)
            {
                if (hi.headerType == type)
                {
                    if (hi.headerType != HeaderType.Headroom)
                    {
                        return hi.sortName;
                    }
                    else
                    {
                        // The Headroom setting picks the headroom column: 1 gives RL, 2 gives ACR,
                        // 3 gives PS ACR, and any other value gives NEXT.
                        switch (MySettings.Headroom)
                        {
                            case 2:
                                return "HeadroomAcr";
                            case 3:
                                return "HeadroomPsAcr";
                            case 1:
                                return "HeadroomRl";
                            default:
                                return "HeadroomNext";
                        }
                    }
                }
            }
            // Reached for None or any type with no table entry.
            return "";
        }

        /// <summary>
        /// Return the header type from the specified column name
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static HeaderType GetHeaderTypeFromColName(string colName)
        {
            foreach (HeaderItem hi in m_headerItems)
            {
                // Exact, case-sensitive comparison; the first matching entry wins.
                if (hi.colName == colName)
                {
                    return hi.headerType;
                }
            }
            return HeaderType.None;
        }

        /// <summary>
        /// Return the header type from the specified sort column display name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static HeaderType GetHeaderTypeFromName(string name)
        {
            // Matches against the current display labels, so the result depends on the Txt strings
            // and on the length unit setting. The None label is not in the table and reaches None
            // only through the fallback.
            foreach (HeaderItem hi in HeaderItems)
            {
                if (name == GetSortColumnName(hi.headerType))
                {
                    return hi.headerType;
                }
            }
            return HeaderType.None;
        }

        public static string GetSortColumnName(SortRecs.HeaderType type)
        {
            string o = "";
            switch (type)
            {
                case HeaderType.None:
                    o = Txt.NONETEXT_PNT;
                    break;
                case HeaderType.CableId:
                    o = Txt.REPORT_CABLE_ID_LABEL;
                    break;
                case HeaderType.DateTime:
                    o = Txt.DATE_TIME_LABEL;
                    break;
                case HeaderType.Info:
                    o = Txt.RINFO;
                    break;
                case HeaderType.Length:
                    // The feet label is shown only when LengthFormat equals FEET; every other
                    // value shows the metre label.
                    o = MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET ? Txt.LENGTH_PARENS_FT : Txt.LENGTH_PARENS_M;
                    break;
                case HeaderType.Limit:
                    o = Txt.TEST_LIMIT;
                    break;
                case HeaderType.Status:
                    o = Txt.STATUS;
                    break;
                case HeaderType.TesterType:
                    o = Txt.TESTER_TYPE;
                    break;
                case HeaderType.Headroom:
                    o = Txt.LIST_HEADROOM;
                    break;
            }
            // Stays empty only for a value outside the enum, because every HeaderType member has a
            // case.
            return o;
        }

        # endregion
    }
}
