/*
 * Builds and positions the vertical stack of images, lines and labels that represents one event on
 * an event map. EventMapIconGroup reads one merged event from the table and picks its icon by
 * type, pass/fail status, launch/tail membership and fault-map mode. It also sizes the link line
 * below the icon and adds fiber-end labels for end events. Height and Width report the stack's
 * size, and IncreaseLinkLine and ResetLinkLineToMinHeight adjust the link line. SetLocation must
 * run before Draw and AddDownChevron. Two subclasses reuse the same fields and drawing for chevron
 * markers that have no table event behind them.
 */
using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare {
  /// <summary>
  /// Up chevron with a link line below it. Passing a null table makes the base constructor return
  /// early, so this constructor sets every field itself.
  /// </summary>
  public class EventMapIconUpChevron : EventMapIconGroup
  {
    public EventMapIconUpChevron(EventMapInfo emi, bool isInLaunchTail) : base(null, 0, emi) {
      m_eventIcon = new EventMapImage(LinkWare.Properties.Resources.up_chevron, emi.Options.Map.IconHeight, emi);
      // The line is gray inside the launch tail and black elsewhere.
      Pen p = isInLaunchTail ? emi.Tools.LinkGrayPen : emi.Tools.LinkBlackPen;
      m_linkLine = new EventMapLine(p);
      // Minimum line height is one text line, measured with a sample character, plus 0.1 in.
      SizeF sz = emi.MeasureText("X", emi.Tools.MapLabelFont);
      m_minLinkLineHeight = sz.Height + emi.ConvertY(0.1F, ReportUnits.Inches);
      m_linkLine.Height = m_minLinkLineHeight;
    }
    /// <summary>
    /// Centers the chevron on the given point and hangs the link line from its bottom; textRight is
    /// ignored because this marker has no labels.
    /// </summary>
    public override void SetLocation(PointF iconCenterTopPt, float textRight) {
      PointF pt = iconCenterTopPt;
      if (m_eventIcon != null) {
        PointF topLeft = CenterAlignedPoint.GetTopLeft(pt, m_eventIcon.Size);
        m_eventIcon.SetLocation(topLeft, null);
        pt.Y += m_eventIcon.Height;
        if (m_linkLine != null)
          m_linkLine.Location = pt;
      }
    }
  }

  /// <summary>
  /// Deleted-event marker: a down chevron over an up chevron, followed by a link line. Everything
  /// is built here for the same null-table reason as the up chevron.
  /// </summary>
  public class EventMapIconDeleted : EventMapIconGroup
  {
    public EventMapIconDeleted(EventMapInfo emi) : base(null, 0, emi) {
      m_eventIcon = new EventMapImage(LinkWare.Properties.Resources.down_chevron, emi.Options.Map.IconHeight, emi);
      m_eventIcon2 = new EventMapImage(LinkWare.Properties.Resources.up_chevron, emi.Options.Map.IconHeight, emi);
      m_linkLine = new EventMapLine(emi.Tools.LinkBlackPen);
      SizeF sz = emi.MeasureText("X", emi.Tools.MapLabelFont);
      m_minLinkLineHeight = sz.Height + emi.ConvertY(0.1F, ReportUnits.Inches);
      m_linkLine.Height = m_minLinkLineHeight;
    }
    /// <summary>
    /// Stacks both chevrons at the same left x, then starts the link line below the second one at
    /// the given center x.
    /// </summary>
    public override void SetLocation(PointF iconCenterTopPt, float textRight) {
      PointF pt = iconCenterTopPt;
      if (m_eventIcon != null) {
        PointF topLeft = CenterAlignedPoint.GetTopLeft(pt, m_eventIcon.Size);
        m_eventIcon.SetLocation(topLeft, null);
        topLeft.Y += m_eventIcon.Height;
        pt.Y = topLeft.Y;
        if (m_eventIcon2 != null) {
          m_eventIcon2.SetLocation(topLeft, null);
          pt.Y += m_eventIcon2.Height;
          if (m_linkLine != null)
            m_linkLine.Location = pt;
        }
      }
    }
  }

  public class EventMapIconGroup {
    protected EventMapImage m_eventIcon;
    protected EventMapImage m_eventIcon2;
    protected EventMapText m_endLabel;
    protected EventMapText m_endName;
    protected EventMapText m_linkLength;
    protected EventMapText m_splitterRatioText;
    protected EventMapLine m_linkLine;
    /// <summary>
    /// Floor for the link line height, computed in the constructor; ResetLinkLineToMinHeight
    /// restores it after stretching.
    /// </summary>
    protected float m_minLinkLineHeight;
    /// <summary>
    /// True for index 0 when the table has no span, or when the span starts at or before the fiber
    /// start. Such a group puts its end labels beneath the icon and omits the link line unless a
    /// second icon exists.
    /// </summary>
    protected bool m_isBottomIcon;

    /// <summary>
    /// Returns with all fields unset when the table or event is missing. It also returns before
    /// creating anything visible when the event type has no image.
    /// </summary>
    public EventMapIconGroup(TesterInterfaceBase.EventMapTable eventMapTbl, int eventIdx, EventMapInfo emi) {
      TesterInterfaceBase.MergedEvent e = eventMapTbl == null ? null : eventMapTbl.GetEvent(eventIdx);
      if (e == null) return;
      m_isBottomIcon = eventIdx == 0 && (!eventMapTbl.IsSpan || eventMapTbl.IsSpanBeforeOrAtFiberStart);
      bool launchOrTail = eventMapTbl.IsInLaunchOrTail(eventIdx);
      bool fail = EventMapDrawer.IsFail(e.Status);
      Image img = GetImage(e, launchOrTail, fail, emi.IsFaultMap);
      if (img == null) return;
      m_eventIcon = new EventMapImage(img, emi.Options.Map.IconHeight, emi);
      if (e.Type == TesterInterfaceBase.OtdrEvent.EventType.Splitter && 
              e.SplitterRatio > 1) {
        // Ratios of 1000 or more have 1000 removed before display, e.g. 1032 shows as 32 and 16
        // stays 16. Ratios of 1 or less get no text.
        string s = $"{ (e.SplitterRatio < 1000 ? e.SplitterRatio : (e.SplitterRatio - 1000)) }";
        m_splitterRatioText = new EventMapText(s, emi.Tools.SplitterRatioFont, emi.Tools.SplitterRatioBrush, emi, 0);
      }

      img = GetImage2(e, emi.IsFaultMap);
      if (img != null)
        m_eventIcon2 = new EventMapImage(img, emi.Options.Map.IconHeight, emi);

      // Counts events plus the two span markers when a span exists, and picks a shorter minimum
      // link line as the map gets busier: 2 or fewer items 1.2 in, 3–4 items 0.5 in, 5–10 items
      // 0.4 in, 11 or more 0.3 in.
      int n = eventMapTbl.GetEventCount() + (eventMapTbl.IsSpan ? 2 : 0);
      if (n <= 2)
        m_minLinkLineHeight = emi.ConvertY(1.2F, ReportUnits.Inches);
      else if (n < 5)
        m_minLinkLineHeight = emi.ConvertY(0.5F, ReportUnits.Inches);
      else if (n < 11)
        m_minLinkLineHeight = emi.ConvertY(0.4f, ReportUnits.Inches);
      else
        m_minLinkLineHeight = emi.ConvertY(0.3f, ReportUnits.Inches);

      // The link length is the distance from the previous event to this one, so index 0 never has
      // one. For example, locations 120 and 350 give 230 in the later location's units and
      // precision. The minimum line height is raised to fit the label plus 0.1 in if needed.
      if (eventIdx > 0) {
        TesterInterfaceBase.MeasParam param1 = UnitMgr.LengthParam(eventMapTbl.GetLocation(eventIdx));
        TesterInterfaceBase.MeasParam param0 = UnitMgr.LengthParam(eventMapTbl.GetLocation(eventIdx - 1));
        if (param1 != null && param0 != null && param1.IsValid && param0.IsValid) {
          float gap = (float)param1 - (float)param0;
          TesterInterfaceBase.MeasParam param = new TesterInterfaceBase.MeasParam(0, gap, param1.Units, param1.Precision);
          string text = DataString.Text(param, true);
          m_linkLength = new EventMapText(text, emi.Tools.MapLabelFont, emi.Tools.TextBrush, emi, 0);
          float h = m_linkLength.Height + emi.ConvertY(0.1F, ReportUnits.Inches);
          if (h > m_minLinkLineHeight)
            m_minLinkLineHeight = h;
        }
      }

      m_linkLine = new EventMapLine(launchOrTail ? emi.Tools.LinkGrayPen : emi.Tools.LinkBlackPen);
      m_linkLine.Height = m_minLinkLineHeight;

      // End labels go on the bottom icon and, when there is no span, on the last event.
      if (m_isBottomIcon || (!eventMapTbl.IsSpan && eventIdx == eventMapTbl.GetEventCount() - 1)) {
        // Index 0 keeps the table's port end; any other labeled event shows the opposite end. The
        // flip maps End1 to End2 and every other value, None included, to End1, so the None check
        // below only drops labels at index 0.
        bool isLastElemInTable = eventIdx == 0;
        TesterInterfaceBase.FiberEnd portEnd = eventMapTbl.PortEnd;
        if (!isLastElemInTable)
          portEnd = portEnd == TesterInterfaceBase.FiberEnd.End1 ? TesterInterfaceBase.FiberEnd.End2 : TesterInterfaceBase.FiberEnd.End1;

        if (portEnd != TesterInterfaceBase.FiberEnd.None) {
          m_endLabel = new EventMapText(EnumString.Text(portEnd), emi.Tools.MapLabelFont, emi.Tools.TextBrush, emi, 0);
          string endName = portEnd == TesterInterfaceBase.FiberEnd.End1 ? eventMapTbl.End1Name : eventMapTbl.End2Name;
          if (!string.IsNullOrEmpty(endName))
            m_endName = new EventMapText(endName, emi.Tools.MapLabelFont, emi.Tools.TextBrush, emi, 18);
          // The 0.1 in gap separates icon and labels: above the label when labels sit under a
          // bottom icon, otherwise below the lowest label, which is the end name when present.
          if (m_isBottomIcon)
            m_endLabel.SetTopMargin(0.1F, ReportUnits.Inches);
          else if (m_endName != null)
            m_endName.SetBottomMargin(0.1F, ReportUnits.Inches);
          else
            m_endLabel.SetBottomMargin(0.1F, ReportUnits.Inches);
        }
      }
    }

    /// <summary>
    /// Shared alignments: right/top for labels, right/center, and center/top for placing images by
    /// their top center.
    /// </summary>
    protected static EventMapAlignment RightAlignedPoint = new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Top);
    protected static EventMapAlignment RightCenterAlignedPoint = new EventMapAlignment(EventMapAlignment.Horz.Right, EventMapAlignment.Vert.Center);
    protected static EventMapAlignment CenterAlignedPoint = new EventMapAlignment(EventMapAlignment.Horz.Center, EventMapAlignment.Vert.Top);

    /// <summary>
    /// Mirrors Draw: the link line counts only when it is drawn, that is for non-bottom groups or
    /// when a second icon hangs below it.
    /// </summary>
    public float Height {
      get {
        float h = m_eventIcon != null ? m_eventIcon.Height : 0;
        if (m_linkLine != null && (!m_isBottomIcon || m_eventIcon2 != null))
          h += m_linkLine.Height;
        if (m_eventIcon2 != null)
          h += m_eventIcon2.Height;
        if (m_endLabel != null)
          h += m_endLabel.Height;
        if (m_endName != null)
          h += m_endName.Height;
        return h;
      }
    }
    public float Width {
      get {
        return ImageWidth + TextWidth;
      }
    }
    public SizeF Size {
      get {
        return new SizeF(Width, Height);
      }
    }
    /// <summary>
    /// Width of the wider icon, since both icons are centered on the same x.
    /// </summary>
    public float ImageWidth {
      get {
        float w = m_eventIcon != null ? m_eventIcon.Width : 0;
        if (m_eventIcon2 != null && m_eventIcon2.Width > w)
          w = m_eventIcon2.Width;
        return w;
      }
    }
    /// <summary>
    /// Widest label; the end texts are right-aligned to the icon's right edge and the link length
    /// to textRight, so they extend left into a text column.
    /// </summary>
    public float TextWidth {
      get {
        float w = m_linkLength != null ? m_linkLength.Width : 0;
        if (m_endLabel != null && m_endLabel.Width > w)
          w = m_endLabel.Width;
        if (m_endName != null && m_endName.Width > w)
          w = m_endName.Width;
        return w;
      }
    }
    /// <summary>
    /// Returns NaN when the group has no icon, which a caller can test for; Top matches IconTop and
    /// Bottom matches IconBottom.
    /// </summary>
    public float Top {
      get { return m_eventIcon != null ? m_eventIcon.Location.Y : float.NaN; }
    }
    public float Bottom {
      get { return m_eventIcon == null ? float.NaN : m_eventIcon.Location.Y + m_eventIcon.Height; }
    }
    public float IconTop {
      get { return m_eventIcon == null ? float.NaN : m_eventIcon.Location.Y; }
    }
    public float IconBottom {
      get { return m_eventIcon == null ? float.NaN : m_eventIcon.Location.Y + m_eventIcon.Height; }
    }
    /// <summary>
    /// Lets the link line be stretched to fill vertical space; ResetLinkLineToMinHeight undoes any
    /// stretching.
    /// </summary>
    public void IncreaseLinkLine(float deltaH) {
      if (m_linkLine != null)
        m_linkLine.IncreaseHeight(deltaH);
    }
    public void ResetLinkLineToMinHeight() {
      if (m_linkLine != null)
        m_linkLine.Height = m_minLinkLineHeight;
    }

    /// <summary>
    /// Places the stack downward from iconCenterTopPt, whose x is the icon's center. Non-bottom
    /// groups put the end label and name above the icon, right-aligned to its right edge. Bottom
    /// groups put them below.
    /// </summary>
    public virtual void SetLocation(PointF iconCenterTopPt, float textRight) {
      float x = iconCenterTopPt.X;
      float xLeft = m_eventIcon != null ? x - m_eventIcon.Width/2 : x;
      float xRight = m_eventIcon != null ? x + m_eventIcon.Width/2 : x;
      float y = iconCenterTopPt.Y;

      if (m_endLabel != null && !m_isBottomIcon) {
        m_endLabel.SetLocation(new PointF(xRight, y), RightAlignedPoint);
        y += m_endLabel.Height;
        if (m_endName != null) {
            m_endName.SetLocation(new PointF(xRight, y), RightAlignedPoint);
            y += m_endName.Height;
        }
      }
      if (m_eventIcon != null) {
        m_eventIcon.SetLocation(new PointF(xLeft, y), null);
        if (m_splitterRatioText != null) {
          // The ratio text is centered a twentieth of the icon width left of the icon center, and
          // a tenth of the icon height below its top, so it overlays the image.
          PointF pt = new PointF(x - m_splitterRatioText.Width/2 - m_eventIcon.Width/20, y + m_eventIcon.Height/10);
          m_splitterRatioText.SetLocation(pt, null);
        }
        y += m_eventIcon.Height;
      }
      // yy marks where bottom labels start: directly under the main icon, in the space of the
      // undrawn link line, or under the second icon when one exists.
      float yy = y;
      if (m_linkLine != null) {
        m_linkLine.Location = new PointF(x, y);
        if (m_linkLength != null) {
          // The link length text is right-aligned at textRight, with its top at the link line's
          // midpoint.
          float yLinkLength = y + m_linkLine.Height/2;
          m_linkLength.SetLocation(new PointF(textRight, yLinkLength), RightAlignedPoint);
        }
        y += m_linkLine.Height;
      }
      if (m_eventIcon2 != null) {
        m_eventIcon2.SetLocation(new PointF(x, y), CenterAlignedPoint);
        y += m_eventIcon2.Height;
        yy = y;
      }
      if (m_endLabel != null && m_isBottomIcon) {
        m_endLabel.SetLocation(new PointF(xRight, yy), RightAlignedPoint);
        yy += m_endLabel.Height;
        if (m_endName != null)
          m_endName.SetLocation(new PointF(xRight, yy), RightAlignedPoint);
      }
    }

    /// <summary>
    /// Reads the link line's current location, so it must run after SetLocation; it places a down
    /// chevron centered under the line's end. The new icon also makes Height count, and Draw
    /// render, a bottom group's link line.
    /// </summary>
    public void AddDownChevron(EventMapInfo emi) {
      if (m_eventIcon != null && m_linkLine != null) {
        m_eventIcon2 = new EventMapImage(LinkWare.Properties.Resources.down_chevron, emi.Options.Map.IconHeight, emi);
        PointF pt = m_linkLine.Location;
        pt.Y += m_linkLine.Height;
        PointF topLeft = CenterAlignedPoint.GetTopLeft(pt, m_eventIcon2.Size);
        m_eventIcon2.SetLocation(topLeft, null);
      }
    }

    /// <summary>
    /// Right edge, vertical middle of the main icon, where an event bubble's tail attaches; both
    /// coordinates are NaN without an icon.
    /// </summary>
    public PointF EventBubbleTailPoint {
      get {
        PointF pt = new PointF(float.NaN, float.NaN);
        if (m_eventIcon != null) {
          pt = m_eventIcon.Location;
          pt.X += m_eventIcon.Width;
          pt.Y += m_eventIcon.Height/2;
        }
        return pt;
      }
    }

    /// <summary>
    /// Nothing is drawn without a main icon, even if other pieces exist.
    /// </summary>
    public void Draw(IGraphics g) {
      if (g == null) return;

      if (m_eventIcon != null) {
        m_eventIcon.Draw(g);
        if (m_splitterRatioText != null) {
          m_splitterRatioText.Draw(g);
        }
        if (m_endLabel != null) {
          m_endLabel.Draw(g);
          if (m_endName != null)
            m_endName.Draw(g);
        }
        if (m_linkLine != null) {
          if (!m_isBottomIcon || m_eventIcon2 != null) {
            m_linkLine.Draw(g);
            if (m_linkLength != null)
              m_linkLength.Draw(g);
          }
        }
        if (m_eventIcon2 != null)
          m_eventIcon2.Draw(g);
      }
    }
    /// <summary>
    /// Only the main icon responds to a hit test.
    /// </summary>
    public bool HitTest(PointF pt) {
      if (m_eventIcon == null)
        return false;
      return m_eventIcon.HitTest(pt);
    }

    /// <summary>
    /// Picks the main icon. For reflective, loss, splice and hidden events, launch/tail membership
    /// wins over failure and yields gray. End uses gray or blue by launch/tail alone, and fault
    /// maps change only failing bulkhead and reflective images. Unlisted types return null, which
    /// leaves the group empty.
    /// </summary>
    private Image GetImage(TesterInterfaceBase.MergedEvent e, bool launchOrTail, bool fail, bool isFaultMap) {
      if (e != null) {
        switch (e == null ? TesterInterfaceBase.OtdrEvent.EventType.NotSet : e.Type) {
        case TesterInterfaceBase.OtdrEvent.EventType.Bulkhead:
          if (fail) {
            return isFaultMap ? LinkWare.Properties.Resources.faultmap_mantis_top_fail : LinkWare.Properties.Resources.eventmap_port_fail;
          }
          return LinkWare.Properties.Resources.eventmap_port_pass;
        case TesterInterfaceBase.OtdrEvent.EventType.End:
          return launchOrTail ? LinkWare.Properties.Resources.eventmap_end_gray : LinkWare.Properties.Resources.eventmap_end_blue;
        case TesterInterfaceBase.OtdrEvent.EventType.HiddenEnd:
          return LinkWare.Properties.Resources.eventmap_end_white;
        case TesterInterfaceBase.OtdrEvent.EventType.Reflective:
          if (launchOrTail) return LinkWare.Properties.Resources.eventmap_reflect_gray;
          if (fail) { return isFaultMap ? LinkWare.Properties.Resources.faultmap_connector_fail_star : LinkWare.Properties.Resources.eventmap_reflect_fail;
          } else {
            return LinkWare.Properties.Resources.eventmap_reflect_pass;
          }
        case TesterInterfaceBase.OtdrEvent.EventType.Launch:
          if (!fail) return LinkWare.Properties.Resources.eventmap_launch;
          else return LinkWare.Properties.Resources.eventmap_launch_fail;
        case TesterInterfaceBase.OtdrEvent.EventType.Tail:
          if (!fail) return LinkWare.Properties.Resources.eventmap_tail;
          else return LinkWare.Properties.Resources.eventmap_tail_fail;
        case TesterInterfaceBase.OtdrEvent.EventType.Loss:
        case TesterInterfaceBase.OtdrEvent.EventType.Splice:
          if (launchOrTail) return LinkWare.Properties.Resources.eventmap_loss_gray;
          if (fail) return LinkWare.Properties.Resources.eventmap_loss_fail;
          else return LinkWare.Properties.Resources.eventmap_loss_pass;
        case TesterInterfaceBase.OtdrEvent.EventType.Hidden:
          if (launchOrTail) return LinkWare.Properties.Resources.eventmap_hidden_gray;
          if (fail) return LinkWare.Properties.Resources.eventmap_hidden_fail;
          else return LinkWare.Properties.Resources.eventmap_hidden_pass;

        case TesterInterfaceBase.OtdrEvent.EventType.Bend:
          if (!fail) return LinkWare.Properties.Resources.otdr_bend_show;
          else return LinkWare.Properties.Resources.otdr_bend_fail;
        case TesterInterfaceBase.OtdrEvent.EventType.Splitter:
          if (!fail) return LinkWare.Properties.Resources.otdr_splitter;
          else return LinkWare.Properties.Resources.otdr_splitter_fail;
        case TesterInterfaceBase.OtdrEvent.EventType.NoFiber:
        case TesterInterfaceBase.OtdrEvent.EventType.NoBackscatter:
          return LinkWare.Properties.Resources.eventmap_end_no_fiber;
        }
      }
      return null;
    }

    /// <summary>
    /// Only no-fiber and no-backscatter events get a second icon, a failing port image drawn below
    /// the link line.
    /// </summary>
    private Image GetImage2(TesterInterfaceBase.MergedEvent e, bool isFaultMap) {
      if (e != null) {
        switch (e == null ? TesterInterfaceBase.OtdrEvent.EventType.NotSet : e.Type) {
          case TesterInterfaceBase.OtdrEvent.EventType.NoFiber:
          case TesterInterfaceBase.OtdrEvent.EventType.NoBackscatter:
            return isFaultMap ? LinkWare.Properties.Resources.faultmap_mantis_top_fail : LinkWare.Properties.Resources.eventmap_port_fail;
        }
      }
      return null;
    }
  }
}
