/*
 * Renders a channel map inside a given rectangle: the overall fiber length, the end labels, the
 * end names, a separator line, one equal-width box per link and each link's length below it. The
 * same link lengths can also be returned as a one-line text box. Draw works down the rectangle one
 * text line (gap) at a time and adds each line to m_actualHeight, which AcutalHeight exposes
 * afterwards. The public text helpers feed Draw and return an empty string when there is no data.
 * HideLaunchFibers changes every count and length query, so set it before calling Draw or
 * DrawText.
 */
using System;
using System.Drawing;
using TextLib;
using TesterInterfaceBase;

namespace LinkWare {

public class ChannelMapDrawer
{
    /// <summary>
    /// This is null when the data-only constructor is used, and then Draw does nothing.
    /// </summary>
    private IGraphics m_drawer;
    // objects to help draw
    private ChannelMapTest m_data;  // the map to be drawn, drawn from TR-PLUS data
    private RectangleF m_area;  // the rectangle to draw inside
    private bool m_hideLaunchFibers;
    /// <summary>
    /// This is reset at the start of each Draw and grows in steps of one gap.
    /// </summary>
    private float m_actualHeight; // space drawn in, pixels

    public ChannelMapDrawer(ChannelMapTest data, IGraphics drawer, RectangleF rc)
    {
        m_data = data;
        m_drawer = drawer;
        m_area = rc;
        m_actualHeight = 0;
    }

    // This constructor is for getting characteristics without drawing the channel map
    public ChannelMapDrawer(ChannelMapTest data)
    {
        m_data = data;
        m_drawer = null;
        m_area = RectangleF.Empty;
        m_actualHeight = 0;
    }

    /// <summary>
    /// Each link-count, link-length and channel-length query is passed this flag, so it changes
    /// both the drawn output and the text output.
    /// </summary>
    public bool HideLaunchFibers
    {
        get { return m_hideLaunchFibers;  }
        set { m_hideLaunchFibers = value; }
    }

    public void Draw()
    {
        if ((m_drawer == null) || (m_data == null))
            return;

        RectangleF rc = m_area;
        m_actualHeight = 0;
        float gap; // pixels between text lines
        float lineHeight; // pixels between text lines
        PointF pt;
        StringFormat fmt1 = new StringFormat();
        fmt1.Alignment = StringAlignment.Near;
        StringFormat fmt2 = new StringFormat();
        fmt2.Alignment = StringAlignment.Center;
        StringFormat fmt3 = new StringFormat();
        fmt3.Alignment = StringAlignment.Far;
        Font fontB, fontR;
        int drawnLinkCount;

        // A text line is a sixth of the area's height, capped at 12 points in pixels; e.g. a 120
        // px tall area at 96 dpi gives 20, which is capped to 16.
        gap = rc.Height / 6f;
        if (gap > m_drawer.DpiY * 12 / 72)
            gap = m_drawer.DpiY * 12 / 72;

        pt = new PointF();

        fontB = new Font("Arial", gap, FontStyle.Bold, GraphicsUnit.Pixel);
        fontR = new Font("Arial", gap, FontStyle.Regular, GraphicsUnit.Pixel);

        // the overall length
        pt.X = (rc.Left + rc.Right) / 2;
        pt.Y = rc.Top;
        string str = GetOverallLengthText();
        SizeF   sz = m_drawer.MeasureText(str, fontB);
        // If the title is wider than the area, nothing is drawn and AcutalHeight stays 0.
        if (sz.Width > rc.Width)  // lots of fiber, fat text ??
            return;
        m_drawer.DrawString(str, fontB, Brushes.Black, pt, fmt2);
        pt.Y += gap; // next line
        m_actualHeight += gap;

        // end labels
        if (m_data.LeftSideEnd != End.None)
        {
            // The left side shows the known end and the right side shows the opposite end, as
            // chosen by GetEndText.
            pt.X = rc.Left;
            str = GetEndText(true); // @left
            m_drawer.DrawString(str, fontR, Brushes.Black, pt, fmt1);

            pt.X = rc.Right;
            str = GetEndText(false); // @right
            m_drawer.DrawString(str, fontR, Brushes.Black, pt, fmt3);

            pt.Y += gap; // next line
            m_actualHeight += gap;
        }

        // end name labels
        string leftName, rightName;
        leftName = GetEndNameText(true);
        rightName = GetEndNameText(false);
        // The name row takes a line of height whenever either name is non-empty, even if neither
        // one fits and nothing is drawn.
        if ((leftName != "") || (rightName != ""))
        {
            SizeF s1 = m_drawer.MeasureText(leftName, fontR);
            SizeF s2 = m_drawer.MeasureText(rightName, fontR);

            // the left text, left justified
            if ((leftName != "") && (s1.Width < rc.Width))
            {
                pt.X = rc.Left;
                m_drawer.DrawString(leftName, fontR, Brushes.Black, pt, fmt1);
            }

            // the right text, right justified
            if ((rightName != "") && (s2.Width < (rc.Width - s1.Width)))
            {
                // The right name must fit in the width left after the left name's measured width.
                pt.X = rc.Right;
                m_drawer.DrawString(rightName, fontR, Brushes.Black, pt, fmt3);
            }

            pt.Y += gap; // next line
            m_actualHeight += gap;
        }

        // The separator sits half a gap below the current line, and pt.Y is restored afterwards so
        // the link boxes start on that same line.
        pt.Y += gap/2; // a bit of a gap
        m_drawer.DrawLine(Pens.Black, new PointF(rc.Left, pt.Y), new PointF(rc.Right, pt.Y));
        pt.Y -= gap/2;

        // link boxes
        drawnLinkCount = m_data.GetLinkCount(m_hideLaunchFibers);
        // With no links, only the headings and the separator are drawn.
        if (drawnLinkCount > 0)
        {
            float width;
            // Boxes are equal in width whatever their lengths; e.g. 300 px and 3 links gives 100
            // px boxes with dividers at 100 and 200.
            width = rc.Width / drawnLinkCount;

            PointF p2 = new PointF(pt.X, pt.Y + gap);
            // A one-gap-tall divider is drawn at each of the n-1 inner boundaries.
            for (int i=0; i<drawnLinkCount-1; ++i)
            {
                pt.X = rc.Left + (i+1) * width;
                p2.X = pt.X;
                m_drawer.DrawLine(Pens.Black, pt, p2);
            }

            float cx, cy;
            // Knobs are half a gap tall, and their width is scaled by DpiX/DpiY so they keep the
            // same physical size on non-square pixels.
            cx = gap * m_drawer.DpiX / m_drawer.DpiY / 2;
            cy = gap / 2;
            RectangleF knob = new RectangleF(new PointF(0, 0), new SizeF(cx,cy));
            PointF ptUL = new PointF();
            ptUL.X = rc.Left;
            // The knob tops sit a quarter gap down, which centres the half-gap knobs on the
            // one-gap dividers.
            ptUL.Y = pt.Y + gap/4;
            knob.Location = ptUL;
            m_drawer.FillRectangle(Brushes.Black, knob);
            ptUL.X = rc.Right - knob.Width + 1;
            knob.Location = ptUL;
            m_drawer.FillRectangle(Brushes.Black, knob);

            for (int i=0; i<drawnLinkCount-1; ++i)
            {
                // Inner knobs are centred on each divider.
                ptUL.X = rc.Left + (i+1) * width - knob.Width / 2;
                knob.Location = ptUL;
                m_drawer.FillRectangle(Brushes.Black, knob);
            }

            pt.Y += gap;
            m_actualHeight += gap;
            // Both label rows start on the same line; the second row moves down only when the
            // labels would collide.
            p2.Y = pt.Y;
            // This second gap accounts for the label row itself.
            m_actualHeight += gap;

            MeasParam maxLen;
            maxLen = UnitMgr.LengthParam(m_data.GetMaximumLinkLength(m_hideLaunchFibers));
            if (maxLen != null)
                maxLen.Precision = 0;
            String bothBoxTest = DataString.Text(maxLen);
            // The widest length plus two extra characters is the test: if that is wider than a
            // box, odd-indexed labels drop one line so that neighbours do not overlap.
            bothBoxTest += "XY"; // make it fit if 2 link lenght strings are next to it
            SizeF aSz;
            aSz = m_drawer.MeasureText(bothBoxTest, fontR);
            if (aSz.Width > width)
            {
                p2.Y += gap;
                m_actualHeight += gap;
            }

            // Labels are centred in their boxes, with even indexes on the upper row and odd
            // indexes on p2.
            bool top = true;
            pt.X = rc.Left + width / 2;
            p2.X = pt.X;

            for (int i=0; i<drawnLinkCount; ++i)
            {
                MeasParam p;
                p = UnitMgr.LengthParam(m_data.GetLinkLength(i, m_hideLaunchFibers));
                if (p != null)
                    p.Precision = 0;
                str = DataString.Text(p);
                if (top)
                {
                    m_drawer.DrawString(str, fontR, Brushes.Black, pt, fmt2);
                    top = false;
                }
                else
                {
                    m_drawer.DrawString(str, fontR, Brushes.Black, p2, fmt2);
                    top = true;
                }

                pt.X += width;
                p2.X = pt.X;
            }
        }

        fontB.Dispose();
        fontR.Dispose();
    }

    /// <summary>
    /// Builds text like "|-- L1 --|-- L2 --|", where L1 and L2 are the link lengths, padded with
    /// dashes or spaces. minChars is used only with showDashes, and the result is empty when there
    /// is no data or there are no links.
    /// </summary>
    public string DrawText(int minChars, bool showUnits, bool showDashes)
    {
        string ret = "";
        int drawnLinkCount = (m_data != null) ? m_data.GetLinkCount(m_hideLaunchFibers) : 0;
        String[] lines = new String[drawnLinkCount];
        int len = 0;
        if ((m_data != null) && (drawnLinkCount > 0))
        {
            for (int i=0; i<drawnLinkCount; ++i)
            {
                MeasParam p;
                p = UnitMgr.LengthParam(m_data.GetLinkLength(i, m_hideLaunchFibers));
                if (p != null)
                    p.Precision = 0;
                if (showDashes)
                    lines[i] = "-- " + DataString.Text(p, showUnits) + " --";
                else
                    lines[i] = " " + DataString.Text(p, showUnits) + " ";
                // len counts each segment plus one per link, plus one more below; together these
                // match the n+1 pipes added later.
                len += lines[i].Length;
                ++len; // a space between links
            }
            ++len;

            bool moreDashOnTop = true;
            // Each pass adds one dash per link, first on the left and then on the right in turn,
            // and the last pass stops at the remaining count; e.g. 2 links, len 20, minChars 23:
            // both get a leading dash (22), then only the first gets a trailing one (23).
            while ((len < minChars) && showDashes) // lengthen box to user needs
            {
                moreDashOnTop = !moreDashOnTop;
                int extra = minChars - len;
                for (int i=0; i<drawnLinkCount; ++i)
                {
                    if (moreDashOnTop)
                        lines[i] = lines[i] + "-";
                    else
                        lines[i] = "-" + lines[i];
                    --extra;
                    ++len;
                    if (extra == 0)
                        break;
                }
            }

            // add pipe (|), the box character
            for (int i=0; i<drawnLinkCount; ++i)
            {
                lines[i] = "|" + lines[i];
            }
            // Only the last segment is closed, because each inner segment is closed by the next
            // segment's opening pipe.
            lines[drawnLinkCount - 1] += "|";

            // get it "on one line"
            for (int i=0; i<drawnLinkCount; ++i)
            {
                ret += lines[i];
            }
        }

        return ret;
    }

    /// <summary>
    /// This gives the FIBER_LENGTH label, a colon and the channel length; it is empty without data
    /// or when no length parameter comes back.
    /// </summary>
    public string GetOverallLengthText()
    {
        if (m_data != null)
        {
            MeasParam p;
            p = UnitMgr.LengthParam(m_data.GetChannelLength(m_hideLaunchFibers));
            if (p != null)
            {
                string str = DataString.Text(p); // e.g., 2.6 km
                return string.Format("{0}: {1}", Txt.FIBER_LENGTH, str);
            }
        }

        return "";
    }

    /// <summary>
    /// The right side is End2 when the left side is End1, and End1 otherwise, which includes
    /// End.None.
    /// </summary>
    public string GetEndText(bool leftSide)
    {
        if (m_data != null)
        {
            if (leftSide) // if @left
            {
                return EnumString.Text(m_data.LeftSideEnd);
            }
            else // @ right
            {
                if (m_data.LeftSideEnd == End.End1)
                    return EnumString.Text(End.End2);
                else
                    return EnumString.Text(End.End1);
            }
        }

        return "";
    }

    /// <summary>
    /// This is empty unless the left end is End1 or End2, so Draw skips the name row for an unknown
    /// orientation.
    /// </summary>
    public string GetEndNameText(bool leftSide)
    {
        if (m_data != null)
        {
            if (leftSide) // if @left
            {
                if (m_data.LeftSideEnd == End.End1)
                    return m_data.End1Name;
                else if (m_data.LeftSideEnd == End.End2)
                    return m_data.End2Name;
            }
            else // @right
            {
                if (m_data.LeftSideEnd == End.End1)
                    return m_data.End2Name;
                else if (m_data.LeftSideEnd == End.End2)
                    return m_data.End1Name;
            }
        }

        return "";
    }

    /// <summary>
    /// This is valid after Draw and is 0 before it, after an early return, or with the data-only
    /// constructor.
    /// </summary>
    public float AcutalHeight
    {
        get { return m_actualHeight; }
    }
}
} // end of namespace
