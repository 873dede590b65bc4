using System;
using TesterInterfaceBase;
using TextLib;
using System.Collections.Generic;

namespace LinkWare
{
    /// <summary>
    /// Builds a text version of the fault map, one list of lines per event, created lazily on first
    /// request.
    /// </summary>
    public class FaultMapTextDrawer
    {
        private EventMapTable m_eventMapTbl;

        private List<string>[] m_mapText;  // map line text built when iegth icon is clicked

        public int EventCount
        {
            // Throws if the table passed to the constructor was null.
            get { return m_eventMapTbl.GetEventCount(); }
        }

        public List<string> IconText(int i, bool addUpChevron=false)
        {
            if (m_mapText == null)
                CreateMapText();

            // Returns null for an out-of-range index or when the table has no events.
            if ((m_mapText != null) && (i >= 0) && (i < m_mapText.Length))
            {
                if (!addUpChevron)
                    return m_mapText[i];
                List<string> up = new List<string>(8);
                up.Add("   _");
                up.Add("  /_\\");
                up.Add("  / \\");
                up.Add("   |");
                up.Add("   |");
                List<string> text = m_mapText[i];
                if (text != null && text.Count > 0)
                {
                    // Text that already begins with the icon's top line would repeat the chevron's
                    // last-but-four line, so it is skipped.
                    if (text[0] != "   _")
                    {
                        up.Add(text[0]);
                    }
                    for (int k = 1; k < text.Count; k++)
                    {
                        up.Add(text[k]);
                    }
                }
                return up;
            }
            return null;
        }

        public void RemoveLastIcon(ReportTable tbl, int eventIdx)
        {
            // find the last icon, lines beginning   "   _"
            List<string> text = IconText(eventIdx);
            
            if ((text != null) && (tbl != null))
            {
                // delete iconText length of rows, most recently added rows at the end of tbl
                for (int i=text.Count; i > 0; --i)
                    tbl.RemoveLastRow();
            }
        }

        public void AddDownChevronToLastIcon(ReportTable tbl, int eventIdx)
        {
            // find the last icon, lines beginning   "   _"
            List<string> text = IconText(eventIdx);
            
            if ((text != null) && (tbl != null))
            {
                // Replaces the last two rows with a down chevron, so the icon text must end with
                // at least two rows already in the table.
                tbl.RemoveLastRow(); // bottom row of empty space
                tbl.RemoveLastRow(); // the end of the icon
                
                // add more lines to make a chev      "  \_/"
                int r1 = tbl.NewRow();
                int r2 = tbl.NewRow();
                tbl.Cell[r1,0].SetText("  \\_/"); // Backslash is escape, can't just put in character intended
                tbl.Cell[r2,0].SetText("  \\_/");
            }
        }

        public FaultMapTextDrawer(EventMapTable faultMapEvents)
        {
            m_eventMapTbl = faultMapEvents;
        }

        // THE FOLLOWING IS IDENTICAL TO THE ONE IN FaultMapIconDrawer, EXCEPT
        // THAT IT USES TEXT,NOT AN ICON

        // Build a character map of the fault map,
        //  repesenting as closely as possible the look of the visual map.
        // I had Picture.Save, and C# markup Image class explicitly save as JPEG (lousy edges) so the BeginText options do not produce BMP.
        //   So I can't create a BMP and then cvt it to EMF_PLUS, like with the constructed icons.
        //   But NOTE: the alogirithm and the output is virtually identical to the BMP output produced by the old tr+++
        // (I prefer working with text in the new versions, too, to get the icon-tabel text to work with a special text font.)
        private void CreateMapText()
        {
            // All characters are the same width, so we just build the map, then the code can use it
            // after that when writing text. If needed to be more efficient, save the size of this

            int evCount = (m_eventMapTbl != null) ? m_eventMapTbl.GetEventCount() : 0; // e.g., 2
            // With no events m_mapText stays null, so every later IconText call retries and
            // returns null.
            if (evCount == 0)
                return;

            // the array gets 1 string for each icon, 0 is shortest (a reflective event) through big gainers, etc.
            m_mapText = new List<string>[evCount];
            // The header lines (blank, fiber length, top end label) go into the list of the
            // highest-index event, since events are walked from last to first.
            List<string> m = new List<string>(7); // 1st line in array is " "
            m.Add(" ");

            // Top line: Fiber Length: 4.5 km
            MeasParam len;
            len = UnitMgr.LengthParam(m_eventMapTbl.FiberLength);
            m.Add(String.Format("          {0}: {1}", Txt.FIBER_LENGTH, DataString.Text(len, true)));
            m.Add(" ");
            
            // Top line: End 1
            string e1 = "   " + (m_eventMapTbl.PortEnd == FiberEnd.End2 ? Txt.END1 : Txt.END2);
            if (!string.IsNullOrEmpty(m_eventMapTbl.TopEndName))
                e1 += String.Format(": {0}", m_eventMapTbl.TopEndName);
            m.Add(e1);

            // the rest of the text lines, one icon at a time from the bottom up
            for (int i=evCount-1; i >= 0; --i)
            {
                MergedEvent e = m_eventMapTbl.GetEvent(i);
                if (e != null)
                {
                    MeasParam cm; // for the distance from end 1
                    cm = UnitMgr.LengthParam(m_eventMapTbl.GetLocation(i));
                    string line1 = String.Format("{0} {1} {2}", EnumString.Text(e.Type), Txt.AT_D, DataString.Text(cm, true));

                    MeasParam r = m_eventMapTbl.GetReflectance(i);
                    String   line2 = "";
                    if ((r != null) && r.IsValid)   // e.g., 0.51%
                    {
                        if ((e.Type == OtdrEvent.EventType.Reflective) ||
                            (e.Type == OtdrEvent.EventType.Launch))
                        {
                            // Status marks go only on reflection and begin events: "*" for failed,
                            // "[Good]" for user-accepted.
                            if (m_eventMapTbl.GetEventStatus(i) == TesterInterfaceBase.ResultStatus.Fail)
                                line2 = "*"; // go/fail tol record
                            else if (m_eventMapTbl.GetEventStatus(i) == TesterInterfaceBase.ResultStatus.PassAcceptable)
                                line2 = $"[{Txt.GOOD}] ";
                        }
                        line2 += $"{Txt.REFLECT}: {DataString.Text(r, true)}";
                    }

                    switch (e.Type)
                    {
                    case OtdrEvent.EventType.Gainer: // X
                    case OtdrEvent.EventType.Loss:
                        m.Add(String.Format("   X   {0}", line1));
                        m.Add(String.Format("   |   {0}", line2));
                        m.Add("   |");
                        m.Add("   |");
                        m.Add("   |");
                        m.Add("   |");
                        m.Add("  [*]");
                        m.Add(" |---|");
                        m.Add(" || ||");
                        break;
                    case OtdrEvent.EventType.End: // -X-Y-
                        m.Add(String.Format("   X   {0}", line1));
                        m.Add(String.Format("   |   {0}", line2));
                        m.Add("   |");
                        m.Add("   |");
                        // With exactly two events, extra segment lines give the map a
                        // fixed-looking length instead of a very short link.
                        if (evCount == 2)
                        {
                            // I got ridiculous insistance when device was only measuring 100m: strange segments in the map.
                            // To avoid this, make it an arbitrary length, since it is only measuring EBOW 1 in EBOW 2
                            m.Add("   |");
                            m.Add("   |");
                        }
                        break;
                    case OtdrEvent.EventType.Splice: // -__-
                    case OtdrEvent.EventType.Bulkhead: // -[]-
                        m.Add("   _");     //    _
                        m.Add(String.Format("  [_]  {0}", line1)); //  [_]  1.5 km
                        m.Add(String.Format("   |   {0}", line2));
                        m.Add("   |");
                        m.Add("   |");
                        if (evCount == 2)
                        {
                            m.Add("   |");
                            m.Add("   |");
                        }
                        break;
                    case OtdrEvent.EventType.Launch: // [*]-
                        e1 = m_eventMapTbl.GetEventStatus(i) == ResultStatus.Fail ? "  [*]" : "  [_]";
                        e1 += "  " + line1;
                        m.Add(e1);   // "  [*]  0.0m" or  "  [_]  0.0m"
                        m.Add(String.Format("   |   {0}", line2));
                        m.Add("   |");
                        m.Add("   |");
                        break;
                    case OtdrEvent.EventType.Reflective: // [*]-
                        e1 = m_eventMapTbl.GetEventStatus(i) == ResultStatus.Fail ? "  [*]" : "  [_]";
                        e1 += "  " + line1;
                        m.Add(e1);   // "  [*]  0.0m" or  "  [_]  0.0m"
                        m.Add(String.Format(" |---| {0}", line2));
                        m.Add(" || ||");
                        break;
                    case OtdrEvent.EventType.NotSet:
                    default:
                        break;
                    }

                    m_mapText[i] = m;
                    if (i > 0)
                        m = new List<string>(4); // (2) icons are written to m_mapText two lines at a time, but allocate the ArrayList 1 at a time
                }
            }

            // one last line
            m.Add(" ");

            // one last line: End2
            e1 = String.Format("   {0}", EnumString.Text(m_eventMapTbl.PortEnd));
            if (!string.IsNullOrEmpty(m_eventMapTbl.BottomEndName))
                e1 = e1 + ": " + m_eventMapTbl.BottomEndName;
            m.Add(e1);
        }
    }
}
