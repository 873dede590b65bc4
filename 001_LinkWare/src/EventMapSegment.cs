/*
 * Builds and lays out the marker for the point where a measured span starts or stops on an event
 * map. The marker has a black segment line with its length label, a gray outside line, a chevron,
 * the fiber-end text with an optional end name, and the span start/stop caption with its location.
 * The constructor creates every piece from the event map table. SetLocation then stacks them
 * vertically from a given y, and Draw renders whatever was created, so pieces must be positioned
 * before drawing. Height and Width report the space the stack needs so it can be reserved before
 * positioning.
 */
using System.Drawing;

namespace LinkWare {
  public class EventMapSegment {
    /// <summary>
    /// Selects which of the two mirrored layouts SetLocation uses, and which chevron, captions and
    /// location the constructor picks.
    /// </summary>
    private bool m_isSpanStart;
    private EventMapText m_spanStartOrEndText;
    private EventMapText m_spanLocationText;
    private EventMapLine m_segmentLine;
    /// <summary>
    /// Distance from the span boundary to the neighboring event, shown beside the black segment
    /// line.
    /// </summary>
    protected EventMapText m_lineLengthText;
    /// <summary>
    /// Gray line running past the span boundary; the chevron sits at its far end, next to the end
    /// text.
    /// </summary>
    private EventMapLine m_outsideSegmentLine;
    private EventMapImage m_chevron;
    private EventMapText m_endText;
    private EventMapText m_endLabel;

    /// <summary>
    /// Sums only the pieces stacked in the center column; the caption and location texts sit in the
    /// left text column beside the lines and add no height.
    /// </summary>
    public float Height {
      get {
        float height = m_segmentLine != null ? m_segmentLine.Height : 0;
        height += m_outsideSegmentLine != null ? m_outsideSegmentLine.Height : 0;
        height += m_chevron != null ? m_chevron.Height : 0;
        height += m_endText.Height;
        height += m_endLabel != null ? m_endLabel.Height : 0;
        return height;
      }
    }
    public float Width {
      get {
        return TextWidth + ImageWidth;
      }
    }
    /// <summary>
    /// Widest text in the left column, compared with the part of the end text and end name that
    /// extends left beyond the chevron. Those two are right-aligned to the chevron's right edge, so
    /// only their excess over ImageWidth adds width; e.g. end text 40 wide with a 12-wide chevron
    /// contributes 28.
    /// </summary>
    public float TextWidth {
      get {
        float width = m_spanStartOrEndText != null ? m_spanStartOrEndText.Width : 0;
        if (m_spanLocationText != null)
          if (m_spanLocationText.Width > width)
            width = m_spanLocationText.Width;
        if (m_lineLengthText != null)
          if (m_lineLengthText.Width > width)
            width = m_lineLengthText.Width;
        float endWidth = m_endText.Width - ImageWidth;
        if (endWidth > width) width = endWidth;
        if (m_endLabel != null)
          {
            float endLabelWidth = m_endLabel.Width - ImageWidth;
            if (endLabelWidth > width) width = endLabelWidth;
          }
        return width;
      }
    }
    public float ImageWidth {
      get {
        return m_chevron == null ? 0 : m_chevron.Width;
      }
    }

    /// <summary>
    /// If the table is missing or is not a span, returns with every field left null.
    /// </summary>
    public EventMapSegment(EventMapInfo emi, TesterInterfaceBase.EventMapTable eventMapTbl, bool isSpanStart) {
      if (eventMapTbl == null || !eventMapTbl.IsSpan)
        return;
      m_isSpanStart = isSpanStart;
      // Length from this span boundary to the neighboring event, formatted through the unit
      // manager's length settings.
      TesterInterfaceBase.MeasParam param = UnitMgr.LengthParam(eventMapTbl.SpanLengthToEvent(m_isSpanStart));
      m_lineLengthText = new EventMapText(DataString.Text(param, true), emi.Tools.MapLabelFont, emi.Tools.TextBrush, emi, 0);
      // Segment and outside lines get fixed heights of 0.75 in and 0.3 in, converted to map units.
      m_segmentLine = new EventMapLine(emi.Tools.LinkBlackPen, emi.ConvertY(0.75f, ReportUnits.Inches));
      m_outsideSegmentLine = new EventMapLine(emi.Tools.LinkGrayPen, emi.ConvertY(0.3f, ReportUnits.Inches));
      // Start uses a down chevron, stop an up chevron.
      m_chevron = new EventMapImage(m_isSpanStart ? LinkWare.Properties.Resources.down_chevron_grey : LinkWare.Properties.Resources.up_chevron_gray, emi.Options.Map.IconHeight, emi);
      string endText = "";
      // When the port is End1, the span start faces End1 and the stop faces End2; otherwise the
      // pair swaps. The end name on the next lines follows the same choice.
      bool portIsFirstEvent = eventMapTbl.PortEnd == TesterInterfaceBase.FiberEnd.End1;
      if (isSpanStart)
        endText = portIsFirstEvent ? TextLib.Txt.TO_END1 : TextLib.Txt.TO_END2;
      else
        endText = portIsFirstEvent ? TextLib.Txt.TO_END2 : TextLib.Txt.TO_END1;
      m_endText = new EventMapText(endText, emi.Tools.MapLabelFont, emi.Tools.TextBrush, emi, 0);
      string endName = isSpanStart ? (portIsFirstEvent ? eventMapTbl.End1Name : eventMapTbl.End2Name) : (portIsFirstEvent ? eventMapTbl.End2Name : eventMapTbl.End1Name);
      if (!string.IsNullOrEmpty(endName))
        m_endLabel = new EventMapText(endName, emi.Tools.MapLabelFont, emi.Tools.TextBrush, emi, 0);
      // Start and stop differ only in which margin slot receives 0.1 in; -1 is passed for the
      // other slots.
      if (m_isSpanStart)
        m_endText.SetMargin(-1F, -1F, 0.1F, -1F, ReportUnits.Inches);
      else
        m_endText.SetMargin(-1F, -1F, -1F, 0.1F, ReportUnits.Inches);
      // The endText local is reused for the start/stop caption and then for the location text.
      endText = m_isSpanStart ? TextLib.Txt.SPAN_START : TextLib.Txt.SPAN_STOP;
      m_spanStartOrEndText = new EventMapText(endText, emi.Tools.MapLabelFont, emi.Tools.TextBrush, emi, 0);
      param = UnitMgr.LengthParam(m_isSpanStart ? eventMapTbl.SpanStartLocation : eventMapTbl.SpanStopLocation);
      endText = string.Format(TextLib.Txt.AT_LOCATION, DataString.Text(param, true));
      m_spanLocationText = new EventMapText(endText, emi.Tools.MapLabelFont, emi.Tools.TextBrush, emi, 0);
    }
    /// <summary>
    /// xCenter is the center column for lines and chevron; xLeftTextRight is the right edge of the
    /// left text column. Start stacks top to bottom: segment line, captions, outside line, chevron,
    /// end text, end name. Stop uses the reverse order, so the chevron always sits beside the end
    /// text.
    /// </summary>
    public void SetLocation(float y, float xCenter, float xLeftTextRight) {
      // Right edge of the chevron, used as the right anchor for the end text and end name.
      float xImageRight = xCenter + ImageWidth / 2;
      if (m_isSpanStart) {
        if (m_segmentLine != null) {
          m_segmentLine.Location = new PointF(xCenter, y);
          EventMapAlignment textAlignment = new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Center);
          // The length text is vertically centered on the segment line's midpoint.
          m_lineLengthText.SetLocation(new PointF(xLeftTextRight, y + m_segmentLine.Height / 2), textAlignment);
          y += m_segmentLine.Height;
        }
        // Captions are placed at the junction of the two lines without advancing y, since they
        // occupy the left column.
        m_spanStartOrEndText.SetLocation(new PointF(xLeftTextRight, y), new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Center));
        m_spanLocationText.SetLocation(new PointF(xLeftTextRight, y + m_spanStartOrEndText.Height), new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Center));
        if (m_outsideSegmentLine != null) {
          m_outsideSegmentLine.Location = new PointF(xCenter, y);
          y += m_outsideSegmentLine.Height;
          m_chevron.SetLocation(new PointF(xCenter, y), new EventMapAlignment(EventMapAlignment.Horz.Center, EventMapAlignment.Vert.Top));
          y += m_chevron.Height;
        }
        m_endText.SetLocation(new PointF(xImageRight, y), new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Top));
        y += m_endText.Height;
        if (m_endLabel != null)
          m_endLabel.SetLocation(new PointF(xImageRight, y), new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Top));
      }
      else {
        if (m_endLabel != null) {
          m_endLabel.SetLocation(new PointF(xImageRight, y), new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Top));
          y += m_endLabel.Height;
        }
        m_endText.SetLocation(new PointF(xImageRight, y), new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Top));
        y += m_endText.Height;
        if (m_outsideSegmentLine != null) {
          m_chevron.SetLocation(new PointF(xCenter, y), new EventMapAlignment(EventMapAlignment.Horz.Center, EventMapAlignment.Vert.Top));
          y += m_chevron.Height;
          m_outsideSegmentLine.Location = new PointF(xCenter, y);
          y += m_outsideSegmentLine.Height;
        }
        m_spanStartOrEndText.SetLocation(new PointF(xLeftTextRight, y), new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Center));
        m_spanLocationText.SetLocation(new PointF(xLeftTextRight, y + m_spanStartOrEndText.Height), new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Center));
        if (m_segmentLine != null) {
          m_segmentLine.Location = new PointF(xCenter, y);
          // In the stop layout the length text sits 70% of the way down the segment line rather
          // than at its middle.
          float yLineLength = y + m_segmentLine.Height * 0.7F;
          EventMapAlignment textAlignment = new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Center);
          m_lineLengthText.SetLocation(new PointF(xLeftTextRight, yLineLength), textAlignment);
          y += m_segmentLine.Height;
        }
      }
    }

    /// <summary>
    /// Skips any piece left null, which means all of them when the constructor returned early.
    /// </summary>
    public void Draw(IGraphics g) {
      if (g == null) return;

      if (m_segmentLine != null) m_segmentLine.Draw(g);
      if (m_spanStartOrEndText != null) m_spanStartOrEndText.Draw(g);
      if (m_spanLocationText != null) m_spanLocationText.Draw(g);
      if (m_lineLengthText != null) m_lineLengthText.Draw(g);
      if (m_outsideSegmentLine != null) m_outsideSegmentLine.Draw(g);
      if (m_chevron != null) m_chevron.Draw(g);
      if (m_endText != null) m_endText.Draw(g);
      if (m_endLabel != null) m_endLabel.Draw(g);
    }
  }

}
