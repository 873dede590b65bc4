/*
 * Builds and draws a rectangular information balloon for one event read from an EventMapTable,
 * with optional status icons, port quality block, graphs and a filled triangular tail. The
 * constructor reads the event's type, location, loss, reflectance and attenuation coefficient once
 * and builds two EventMapText objects for each, one with the selected fonts and one with the
 * non-selected fonts, plus scaled EventMapImage status icons. The width, height and size
 * properties add these measured pieces, the balloon margin and the border pen width, using
 * whichever layout the Selected flag chooses. Callers set PortQuality, TailPoint and Selected,
 * then SetLocation (whose alignment uses the current Size), then Draw. Draw lays the pieces out
 * top-down, records the rectangle that HitTest uses, and draws the tail last. EventMapTextPair
 * holds the two text variants and hands back the one matching the current state.
 */
using System;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Defines a rectangular text balloon which is used to display information related to an OTDR event, including test parameters.
    /// </summary>
    public class EventMapBalloon
    {
        //--Private data members and methods
        private EventMapTextPair m_eventType;
        private EventMapTextPair m_eventLocation;
        private EventMapTextPair m_lossLabel;
        private EventMapTextPair m_lossValue;
        private EventMapImage m_lossStatus;

        private EventMapTextPair m_reflectLabel;
        private EventMapTextPair m_reflectValue;
        private EventMapImage m_reflectStatus;

        private EventMapTextPair m_attnCoefLabel;
        private EventMapTextPair m_attnCoefValue;
        private EventMapImage m_attnCoefStatus;

        private PortQualityDrawer m_portQual;
        private System.Drawing.Pen m_borderPen;
        private System.Drawing.Pen m_borderPenSel;
        private ReportMargin m_margin;
        private System.Drawing.PointF m_tailPoint;
        private System.Drawing.Brush m_tailFillBrush;
        private System.Drawing.Brush m_fillBrush;
        private bool m_selected;
        private System.Drawing.PointF m_location;
        private System.Drawing.RectangleF m_rect;
        private float m_eventLocVal;
        private ReportGraphWriter m_graphWriter;
        private ReportGraphWriter m_graphWriter2;

        //--Valid port
        private bool m_port;

        //--Options for drawing this particular object - copy from the EventMapInfo on construction -
        private EventMapInfo.BalloonOptions m_drawOptions;

        //--Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventMapTbl">EventMapTable which holds the event test parameters.</param>
        /// <param name="eventIdx">Event 0-based index in the EventMapTable</param>
        /// <param name="gw1">Graph which displays optical power vs. test distance for this event for wavelength 1</param>
        /// <param name="gw2">Graph which displays optical power vs. test distance for this event for wavelength 2</param>
        /// <param name="emi">Event map drawing information - contains drawing tools and object drawing options</param>
        public EventMapBalloon(EventMapTable eventMapTbl, int eventIdx, ReportGraphWriter gw1, ReportGraphWriter gw2, EventMapInfo emi)
        {
            m_selected = false;
            // NaN coordinates mean no tail; Draw only calls DrawTailAsFilledTriangle when both X
            // and Y are numbers, so a tail appears only after TailPoint is given a real point.
            m_tailPoint = new System.Drawing.PointF(float.NaN, float.NaN);
            // All layout fields are filled only when the table, a valid index, the drawing info
            // and its tools are present. Otherwise the object keeps only the unselected flag and
            // the NaN tail point.
            if (eventMapTbl != null && eventMapTbl.ValidEventIdx(eventIdx) && emi != null && emi.Tools != null)
            {
                m_drawOptions = emi.Options.Balloons;
                m_graphWriter = gw1;
                m_graphWriter2 = gw2;

                // The balloon padding is the same on all four sides and is given in inches;
                // ReportMargin converts it with the drawing info's X and Y converters.
                float padding = emi.Options.Balloons.Margin;
                m_margin = new ReportMargin(emi.ConvertX, emi.ConvertY);
                m_margin.SetMargins(padding, padding, padding, padding, ReportUnits.Inches);
                // This spacing is later applied as a bottom margin in ReportPageUnits. It goes
                // under the location line and under the last selected measurement row, separating
                // them from what follows.
                float msmtSpacing = emi.Options.Balloons.Spacing;

                m_fillBrush = emi.Tools.BalloonFillBrush;

                // The event's overall status picks the border pens for both states and the tail
                // colour, so a failing event gets failure-styled outline and tail.
                EventMapDrawingTools.Status status = GetEventMapStatus(eventMapTbl.GetEventStatus(eventIdx));
                m_borderPenSel = emi.Tools.GetBalloonBorderPen(true, status);
                m_borderPen = emi.Tools.GetBalloonBorderPen(false, status);
                m_tailFillBrush = emi.Tools.GetBalloonTailBrush(status);

                OtdrEvent.EventType eventType = eventMapTbl.GetEventType(eventIdx);
                int splitterRatio = eventMapTbl.GetSplitterRatio(eventIdx);
                // Only bulkhead events count as ports; the width, height and Draw code skip the
                // port quality block unless this flag is true.
                m_port = (eventType == OtdrEvent.EventType.Bulkhead);
                string str = EnumString.Text(eventType, splitterRatio);
                // The 18 is the maxChars limit, so an event type label longer than 18 characters
                // is shortened to its start, "..." and its end by EventMapText.
                m_eventType.Selected = new EventMapText(str, emi.Tools.GetEventTypeFont(true), emi.Tools.TextBrush, emi, 18);
                m_eventType.NonSelected = new EventMapText(str, emi.Tools.GetEventTypeFont(false), emi.Tools.TextBrush, emi, 18);

                MeasParam eventLoc = UnitMgr.LengthParam(eventMapTbl.GetLocation(eventIdx));
                // This numeric location is kept so that setting Selected can move the graphs'
                // event marker to this event.
                m_eventLocVal = (float)eventLoc;
                str = string.Format("{0} {1}", TextLib.Txt.AT_D, DataString.Text(eventLoc, true));
                m_eventLocation.Selected = new EventMapText(str, emi.Tools.GetEventLocationFont(true), emi.Tools.TextBrush, emi, 18);
                m_eventLocation.NonSelected = new EventMapText(str, emi.Tools.GetEventLocationFont(false), emi.Tools.TextBrush, emi, 18);
                // A -1 leaves that side's margin unchanged, so only the bottom margin of the
                // selected location text is set. This gives extra space under the header in
                // selected mode only.
                m_eventLocation.Selected.SetMargin(-1.0f, -1.0f, -1.0f, msmtSpacing, ReportUnits.ReportPageUnits);

                MeasParam loss = eventMapTbl.GetLoss(eventIdx);
                // Loss rows exist only for a valid value and never on a fault map. Because of
                // that, StatusImage below is called with isFaultMap false and always returns an
                // icon here.
                if (loss != null && loss.IsValid && !emi.IsFaultMap)
                {
                    str = string.Format("{0}: ", TextLib.Txt.LOSS_PNT);
                    m_lossLabel.Selected = new EventMapText(str, emi.Tools.GetEventMsmtFont(true, true), emi.Tools.TextBrush, emi, 18);
                    m_lossLabel.NonSelected = new EventMapText(str, emi.Tools.GetEventMsmtFont(false, true), emi.Tools.TextBrush, emi, 18);
                    // The selected label gets a small 0.03 in left indent that the non-selected
                    // label does not. Both get the name-to-value gap as their right margin, so the
                    // value text starts after that gap.
                    m_lossLabel.Selected.SetMargin(0.03f, emi.Options.Balloons.MsmtNameToValSpacing, -1.0f, -1.0f, ReportUnits.Inches);
                    m_lossLabel.NonSelected.SetMargin(-1.0f, emi.Options.Balloons.MsmtNameToValSpacing, -1.0f, -1.0f, ReportUnits.Inches);

                    str = DataString.Text(loss, true);
                    m_lossValue.Selected = new EventMapText(str, emi.Tools.GetEventMsmtFont(true, false), emi.Tools.TextBrush, emi, 18);
                    m_lossValue.NonSelected = new EventMapText(str, emi.Tools.GetEventMsmtFont(false, false), emi.Tools.TextBrush, emi, 18);

                    System.Drawing.Image img = StatusImage(eventMapTbl.GetLossStatus(eventIdx), emi.IsFaultMap);
                    // The icon is scaled to 75% of the selected label's total height, and the same
                    // icon object serves both states.
                    m_lossStatus = new EventMapImage(img, m_lossLabel.Selected.Height * 0.75f, emi);
                    m_lossStatus.SetMargin(emi.Options.Balloons.MsmtLabelLeftMargin, 0.0f, 0.0f, 0.0f, ReportUnits.Inches);
                }

                // Whether the attenuation row is wanted is decided from the selected-state options
                // only. Here it controls which row receives the bottom spacing.
                bool attnRequested = m_drawOptions.Selected.ShowAttnCoeff && !emi.IsFaultMap;
                MeasParam attnCoef = eventMapTbl.GetAttnCoef(eventIdx);

                MeasParam refl = eventMapTbl.GetReflectance(eventIdx);
                if (refl != null && refl.IsValid)
                {
                    str = string.Format("{0}: ", TextLib.Txt.REFLECT);
                    // Unlike the other texts, the reflectance label is built without the
                    // 18-character limit, so it is never shortened.
                    m_reflectLabel.Selected = new EventMapText(str, emi.Tools.GetEventMsmtFont(true, true), emi.Tools.TextBrush, emi);
                    m_reflectLabel.NonSelected = new EventMapText(str, emi.Tools.GetEventMsmtFont(false, true), emi.Tools.TextBrush, emi);
                    m_reflectLabel.Selected.SetMargin(0.03f, emi.Options.Balloons.MsmtNameToValSpacing, -1.0f, -1.0f, ReportUnits.Inches);
                    m_reflectLabel.NonSelected.SetMargin(-1.0f, emi.Options.Balloons.MsmtNameToValSpacing, -1.0f, -1.0f, ReportUnits.Inches);

                    str = DataString.Text(refl, true);
                    m_reflectValue.Selected = new EventMapText(str, emi.Tools.GetEventMsmtFont(true, false), emi.Tools.TextBrush, emi, 18);
                    m_reflectValue.NonSelected = new EventMapText(str, emi.Tools.GetEventMsmtFont(false, false), emi.Tools.TextBrush, emi, 18);

                    System.Drawing.Image img = StatusImage(eventMapTbl.GetReflectanceStatus(eventIdx), emi.IsFaultMap);
                    // On a fault map an event whose reflectance status is neither pass nor fail
                    // gets no icon from StatusImage. The label instead gets a 0.1 in left indent
                    // so the row still starts away from the border.
                    if (img != null)
                    {
                        m_reflectStatus = new EventMapImage(img, m_reflectLabel.Selected.Height * 0.75f, emi);
                        m_reflectStatus.SetMargin(emi.Options.Balloons.MsmtLabelLeftMargin, 0.0f, 0.0f, 0.0f, ReportUnits.Inches);
                    }
                    else
                    {
                        m_reflectLabel.Selected.SetMargin(0.1f, -1.0f, -1.0f, -1.0f, ReportUnits.Inches);
                    }

                    // When no attenuation row will follow, reflectance is the last selected
                    // measurement row, so the spacing below the block is put on its bottom margin.
                    if (attnCoef == null || !attnCoef.IsValid || !attnRequested || emi.IsFaultMap)
                    {
                        m_reflectLabel.Selected.SetMargin(-1.0f, -1.0f, -1.0f, msmtSpacing, ReportUnits.ReportPageUnits);
                    }
                }

                // The attenuation row is built whenever the value is valid and this is not a fault
                // map, even if the options hide it. The width and height code and Draw then decide
                // per state whether it shows.
                if (attnCoef != null && attnCoef.IsValid && !emi.IsFaultMap)
                {
                    str = string.Format("{0}: ", TextLib.Txt.ATTN_COEFF_ABBRV);
                    m_attnCoefLabel.Selected = new EventMapText(str, emi.Tools.GetEventMsmtFont(true, true), emi.Tools.TextBrush, emi, 18);
                    m_attnCoefLabel.NonSelected = new EventMapText(str, emi.Tools.GetEventMsmtFont(false, true), emi.Tools.TextBrush, emi, 18);
                    m_attnCoefLabel.Selected.SetMargin(0.03f, emi.Options.Balloons.MsmtNameToValSpacing, -1.0f, -1.0f, ReportUnits.Inches);
                    m_attnCoefLabel.NonSelected.SetMargin(-1.0f, emi.Options.Balloons.MsmtNameToValSpacing, -1.0f, -1.0f, ReportUnits.Inches);

                    str = DataString.Text(attnCoef, true);
                    m_attnCoefValue.Selected = new EventMapText(str, emi.Tools.GetEventMsmtFont(true, false), emi.Tools.TextBrush, emi, 18);
                    m_attnCoefValue.NonSelected = new EventMapText(str, emi.Tools.GetEventMsmtFont(false, false), emi.Tools.TextBrush, emi, 18);

                    // This branch excludes fault maps, so StatusImage always returns an icon here
                    // and the EventMapImage always has an image to scale.
                    System.Drawing.Image img = StatusImage(eventMapTbl.GetAttnCoefStatus(eventIdx), emi.IsFaultMap);
                    m_attnCoefStatus = new EventMapImage(img, m_attnCoefLabel.Selected.Height * 0.75f, emi);
                    m_attnCoefStatus.SetMargin(emi.Options.Balloons.MsmtLabelLeftMargin, 0.0f, 0.0f, 0.0f, ReportUnits.Inches);

                    if (attnRequested)
                    {
                        // When the attenuation row is requested it is the last selected row, so it
                        // carries the spacing below the measurement block instead of the
                        // reflectance row.
                        m_attnCoefLabel.Selected.SetMargin(-1.0f, -1.0f, -1.0f, msmtSpacing, ReportUnits.ReportPageUnits);
                    }
                }
            }
        }

        /// <summary>
        /// Port Quality - may be NULL if port is not valid.
        /// </summary>
        public PortQualityDrawer PortQuality
        {
            // The block is drawn or measured only when this is non-null, m_port is true and the
            // current state's options ask for port quality.
            set { m_portQual = value; }
        }

        /// <summary>
        /// Indicates whether this object should be drawn (balloon and tail) in the selected style.
        /// </summary>
        public bool Selected
        {
            get { return m_selected; }
            set
            {
                // Assigning either true or false moves the event marker of each attached graph to
                // this event's location.
                m_selected = value;
                if (m_graphWriter != null)
                {
                    m_graphWriter.SetEventMarkerX(m_eventLocVal);
                }
                if (m_graphWriter2 != null)
                {
                    m_graphWriter2.SetEventMarkerX(m_eventLocVal);
                }
            }
        }

        /// <summary>
        /// Anchor point for drawing the tail into the object (may be NaN's for no tail drawn)
        /// </summary>
        public System.Drawing.PointF TailPoint
        {
            // Assign a point with NaN coordinates to draw the balloon without a tail.
            set { m_tailPoint = value; }
        }

        /// <summary>
        /// Width of the balloon (not including the tail).
        /// </summary>
        public float Width
        {
            get
            {
                // Chooses between the two layouts by the current state; Height and Size follow the
                // same state, so any size used for alignment must be taken after Selected is set.
                if (!m_selected)
                {
                    return WidthNonSelected;
                }
                else
                {
                    return WidthSelected;
                }
            }
        }
        public float WidthSelected
        {
            get
            {
                // Measurements are drawn in a column to the right of the event type and location
                // lines, so the header width and the measurement column width are added. For
                // example, a header of 900, a loss row of 1200 and a reflectance row of 1000 give
                // 900 + 1200 = 2100 before port quality, graph, margins and border.
                float wdth = (m_eventLocation.Selected.Width > m_eventType.Selected.Width) ? m_eventLocation.Selected.Width : m_eventType.Selected.Width;
                float measWdth = 0.0f;
                float lossWdth = 0.0f;
                if (m_lossLabel.Selected != null && m_lossValue.Selected != null)
                {
                    // A row's width is label plus value plus its status icon when one exists. A
                    // row missing its label or value adds nothing.
                    lossWdth = m_lossLabel.Selected.Width + m_lossValue.Selected.Width;
                    if (m_lossStatus != null)
                    {
                        lossWdth += m_lossStatus.Width;
                    }
                }
                float reflWdth = 0.0f;
                if (m_reflectLabel.Selected != null && m_reflectValue.Selected != null)
                {
                    reflWdth = m_reflectLabel.Selected.Width + m_reflectValue.Selected.Width;
                    if (m_reflectStatus != null)
                    {
                        reflWdth += m_reflectStatus.Width;
                    }
                }
                measWdth = (lossWdth > reflWdth) ? lossWdth : reflWdth;
                float acWdth = 0.0f;
                // The attenuation row widens the column only when the selected options show it,
                // matching what Draw prints.
                if (m_drawOptions.Selected.ShowAttnCoeff)
                {
                    if (m_attnCoefLabel.Selected != null && m_attnCoefValue.Selected != null)
                    {
                        acWdth = m_attnCoefLabel.Selected.Width + m_attnCoefValue.Selected.Width;
                        if (m_attnCoefStatus != null)
                        {
                            acWdth += m_attnCoefStatus.Width;
                        }
                    }
                    if (acWdth > measWdth)
                    {
                        measWdth = acWdth;
                    }
                }
                wdth += measWdth;
                // Port quality and the graph sit below the header and measurements, so they do not
                // add to the width. They only replace it when they are wider than everything
                // above.
                if (m_drawOptions.Selected.ShowPortQuality && m_port && m_portQual != null)
                {
                    if (m_portQual.Width > wdth)
                    {
                        wdth = m_portQual.Width;
                    }
                }
                if (m_drawOptions.Selected.ShowGraph)
                {
                    // The graph size is counted only when a first graph writer exists; the second
                    // graph uses the same size and sits below, so it never adds width.
                    if (m_graphWriter != null && m_drawOptions.Selected.GraphSize.Width > wdth)
                    {
                        wdth = m_drawOptions.Selected.GraphSize.Width;
                    }
                }
                wdth += m_margin.GetTotalWidth();
                // The border pen width is counted on both sides of the balloon. Draw also insets
                // the content by the pen width on the left and top.
                if (m_borderPenSel != null)
                {
                    wdth += (2.0f * m_borderPenSel.Width);
                }
                return wdth;
            }
        }
        public float WidthNonSelected
        {
            get
            {
                // In the non-selected layout, measurements take space only when ShowLossRL is set,
                // and there is never a graph.
                float wdth = (m_eventLocation.NonSelected.Width > m_eventType.NonSelected.Width) ? m_eventLocation.NonSelected.Width : m_eventType.NonSelected.Width;
                if (m_drawOptions.Nonselected.ShowLossRL)
                {
                    float measWdth = 0.0f;
                    float lossWdth = 0.0f;
                    // The loss row here also requires its status icon. The constructor creates
                    // that icon whenever it creates the loss labels, so the row counts exactly
                    // when the labels exist.
                    if (m_lossStatus != null && m_lossLabel.NonSelected != null && m_lossValue.NonSelected != null)
                    {
                        lossWdth = m_lossLabel.NonSelected.Width + m_lossValue.NonSelected.Width;
                        if (m_lossStatus != null)
                        {
                            lossWdth += m_lossStatus.Width;
                        }
                    }
                    float reflWdth = 0.0f;
                    if (m_reflectLabel.NonSelected != null && m_reflectValue.NonSelected != null)
                    {
                        reflWdth = m_reflectLabel.NonSelected.Width + m_reflectValue.NonSelected.Width;
                        if (m_reflectStatus != null)
                        {
                            reflWdth += m_reflectStatus.Width;
                        }
                    }
                    measWdth = (lossWdth > reflWdth) ? lossWdth : reflWdth;
                    float acWdth = 0.0f;
                    if (m_drawOptions.Nonselected.ShowAttnCoeff)
                    {
                        if (m_attnCoefLabel.NonSelected != null && m_attnCoefValue.NonSelected != null)
                        {
                            acWdth = m_attnCoefLabel.NonSelected.Width + m_attnCoefValue.NonSelected.Width;
                            if (m_attnCoefStatus != null)
                            {
                                acWdth += m_attnCoefStatus.Width;
                            }
                        }
                        if (acWdth > measWdth)
                        {
                            measWdth = acWdth;
                        }
                    }
                    wdth += measWdth;
                }
                if (m_drawOptions.Nonselected.ShowPortQuality && m_port && m_portQual != null)
                {
                    if (m_portQual.Width > wdth)
                    {
                        wdth = m_portQual.Width;
                    }
                }
                wdth += m_margin.GetTotalWidth();
                if (m_borderPen != null)
                {
                    wdth += (2.0f * m_borderPen.Width);
                }
                return wdth;
            }
        }

        /// <summary>
        /// Height of the balloon (not including the tail).
        /// </summary>
        public float Height
        {
            get
            {
                if (!m_selected)
                {
                    return HeightNonSelected;
                }
                else
                {
                    return HeightSelected;
                }
            }
        }
        public float HeightSelected
        {
            get
            {
                // The header lines stack vertically, and the measurement rows stack beside them,
                // so the taller of the two stacks is used. For example, a header of 300 + 450 =
                // 750 and three rows of 250 give 750 either way, while four rows would give 1000.
                float hght = m_eventType.Selected.Height + m_eventLocation.Selected.Height;
                float measHght = 0.0f;
                if (m_lossLabel.Selected != null)
                {
                    measHght += m_lossLabel.Selected.Height;
                }
                if (m_reflectLabel.Selected != null)
                {
                    measHght += m_reflectLabel.Selected.Height;
                }
                // Only label heights are summed. Each label carries its own margins, including the
                // bottom spacing placed on the last row by the constructor.
                if (m_drawOptions.Selected.ShowAttnCoeff && m_attnCoefLabel.Selected != null)
                {
                    measHght += m_attnCoefLabel.Selected.Height;
                }
                if (measHght > hght)
                {
                    hght = measHght;
                }
                // Port quality and graphs sit below the header and measurement area, so their
                // heights are added rather than compared.
                if (m_drawOptions.Selected.ShowPortQuality && m_port && m_portQual != null)
                {
                    hght += m_portQual.Height;
                }
                if (m_drawOptions.Selected.ShowGraph)
                {
                    if (m_graphWriter != null)
                    {
                        // The first graph is preceded by a gap equal to the balloon's top margin.
                        hght += m_margin.Top + m_drawOptions.Selected.GraphSize.Height;
                    }
                    // A second graph is stacked only when each wavelength gets its own graph and a
                    // second writer exists, adding GraphSpacing plus one more graph height.
                    if (m_drawOptions.Selected.OneWaveLengthPerGraph && m_graphWriter2 != null)
                    {
                        hght += m_drawOptions.Selected.GraphSpacing + m_drawOptions.Selected.GraphSize.Height;
                    }
                }
                hght += m_margin.GetTotalHeight();
                if (m_borderPenSel != null)
                {
                    hght += (2.0f * m_borderPenSel.Width);
                }
                return hght;
            }
        }
        public float HeightNonSelected
        {
            get
            {
                float hght = m_eventType.NonSelected.Height + m_eventLocation.NonSelected.Height;
                // Non-selected balloons include measurement heights only when ShowLossRL is set,
                // and never include graphs.
                if (m_drawOptions.Nonselected.ShowLossRL)
                {
                    float measHght = 0.0f;
                    if (m_lossLabel.NonSelected != null)
                    {
                        measHght += m_lossLabel.NonSelected.Height;
                    }
                    if (m_reflectLabel.NonSelected != null)
                    {
                        measHght += m_reflectLabel.NonSelected.Height;
                    }
                    if (m_drawOptions.Nonselected.ShowAttnCoeff && m_attnCoefLabel.NonSelected != null)
                    {
                        measHght += m_attnCoefLabel.NonSelected.Height;
                    }
                    if (measHght > hght)
                    {
                        hght = measHght;
                    }
                }
                if (m_drawOptions.Nonselected.ShowPortQuality && m_port && m_portQual != null)
                {
                    hght += m_portQual.Height;
                }
                hght += m_margin.GetTotalHeight();
                if (m_borderPen != null)
                {
                    hght += (2.0f * m_borderPen.Width);
                }
                return hght;
            }
        }

        /// <summary>
        /// Size of the balloon (not including the tail)
        /// </summary>
        public System.Drawing.SizeF Size
        {
            // Follows the current Selected state through Width and Height.
            get { return new System.Drawing.SizeF(Width, Height); }
        }
        public System.Drawing.SizeF SizeSelected
        {
            get { return new System.Drawing.SizeF(WidthSelected, HeightSelected); }
        }
        public System.Drawing.SizeF SizeNonSelected
        {
            get { return new System.Drawing.SizeF(WidthNonSelected, HeightNonSelected); }
        }


        /// <summary>
        /// This function sets the upper-left corner.
        /// </summary>
        /// <param name="loc">Default location</param>
        /// <param name="alignment">This parameter tells how to align the image in relation to the default location.
        /// A null value means the caller's location is for the top left corner.</param>
        public void SetLocation(System.Drawing.PointF loc, EventMapAlignment alignment = null)
        {
            // With an alignment, the top-left is derived from the current Size, so Selected must
            // already hold its final value. Otherwise the balloon is placed for the wrong layout.
            m_location = (alignment != null) ? alignment.GetTopLeft(loc, Size) : loc;
        }

        /// <summary>
        /// Location after the size has been changed to account for drawing selection changes.
        /// </summary>
        public System.Drawing.PointF Location => m_location;

        /// <summary>
        /// This function returns the estimated top of the selected balloon given its location is supposed to be vertically centered on the tail endpoint.  
        /// It uses the balloon height and adjusts if the bottom exceeds the tail endpoint.
        /// </summary>
        /// <param name="defaultTop">Default top as if the tail endpoint is in the vertical center of the balloon</param>
        /// <param name="tailPointY">End point of the tail</param>
        /// <returns>The new balloon top vertical location - will be equal to or greater than the defaultTop</returns>
        public float GetSelectedTop(float defaultTop, float tailPointY)
        {
            // The tail triangle reaches TailFillHeight below the tail point, plus the selected pen
            // width here, so the balloon bottom must lie at least that far below the tail point.
            // For example, with a top of 1000, a height of 2000 and an overfill of 220, a tail Y
            // of 2900 exceeds 2780. The bottom becomes 3120 and the top becomes 1120.
            float selHeight = this.HeightSelected;
            float tailOverFillHeight = m_drawOptions.TailFillHeight + ((m_borderPenSel != null) ? m_borderPenSel.Width : 0.0f);

            float selBottom = defaultTop + selHeight;
            if (tailPointY > (selBottom - tailOverFillHeight))
            {
                selBottom = tailPointY + tailOverFillHeight;
                defaultTop = selBottom - selHeight;
            }
            return defaultTop;
        }

        /// <summary>
        /// Draws the object with the upper left corner at the specified location in the specified size.
        /// </summary>
        /// <param name="g"></param>
        public void Draw(IGraphics g)
        {
            if (g == null)
            {
                return;
            }
            // Works on a copy so m_location stays the balloon's outer top-left corner for the tail
            // and for later calls.
            System.Drawing.PointF location = m_location;

            //--Save the rectangle for hit testing
            //--This is AFTER the location is adjusted according to the selected variable - see SetLocation() and Location above.
            m_rect = new System.Drawing.RectangleF(location, Size);

            //--Draw the background 
            if (m_fillBrush != null)
            {
                g.FillRectangle(m_fillBrush, m_rect);
            }

            // The border pen follows the state, which is also the pen counted by the width and
            // height of that state.
            System.Drawing.Pen borderPen = (m_selected) ? m_borderPenSel : m_borderPen;

            //--Draw the border
            if (borderPen != null)
            {
                g.DrawRectangle(borderPen, m_rect);
                // Content starts inside the border, offset by the pen width on the left and top.
                location.X = location.X + borderPen.Width;
                location.Y = location.Y + borderPen.Width;
            }

            //--Add margins
            location.X += m_margin.Left;
            location.Y += m_margin.Top;

            //--Get the correct text ... Selected or non-selected versions of text
            EventMapText eventType = m_eventType.Get(m_selected);
            EventMapText eventLoc = m_eventLocation.Get(m_selected);
            EventMapText lossLabel = m_lossLabel.Get(m_selected);
            EventMapText lossVal = m_lossValue.Get(m_selected);
            EventMapText reflLabel = m_reflectLabel.Get(m_selected);
            EventMapText reflVal = m_reflectValue.Get(m_selected);
            EventMapText acLabel = m_attnCoefLabel.Get(m_selected);
            EventMapText acVal = m_attnCoefValue.Get(m_selected);

            // The measurement column starts at the same top as the event type line, not below the
            // header.
            float upperLeft = location.Y;
            eventType.SetLocation(location);
            eventType.Draw(g);
            location.Y += eventType.Height;
            eventLoc.SetLocation(location);
            eventLoc.Draw(g);
            location.Y += eventLoc.Height;

            // Selected balloons always consider measurements, while non-selected ones need
            // ShowLossRL. The attenuation row also needs the state's ShowAttnCoeff option.
            bool measFlag = m_selected || m_drawOptions.Nonselected.ShowLossRL;
            bool acFlag = measFlag && ((m_selected) ? m_drawOptions.Selected.ShowAttnCoeff : m_drawOptions.Nonselected.ShowAttnCoeff);
            // A row is drawn only when both its label and value were built, which depends on the
            // values that were valid in the constructor.
            bool lossFlag = measFlag && (lossLabel != null && lossVal != null);
            bool reflFlag = measFlag && (reflLabel != null && reflVal != null);
            bool acFlag2 = acFlag && (acLabel != null && acVal != null);

            // Starts as the header width and grows by the widest measurement row. Port quality and
            // the graph are centred against this width.
            float measWidth = (eventLoc.Width > eventType.Width) ? eventLoc.Width : eventType.Width;

            //--Tabbed measurements are pretty trivial.  If there is no room for a measurement, it simply won't print so no problem.
            if (lossFlag || reflFlag || acFlag2)
            {
                // Each measurement row is drawn left to right as icon, label, value, starting at
                // the right edge of the header.
                float entireMeasLeft = location.X + measWidth;
                float measMaxWidth = 0.0f;

                //--Get the maximum of the three lists of measurements
                System.Drawing.PointF measLocs = new System.Drawing.PointF(entireMeasLeft, upperLeft);

                if (lossFlag)
                {
                    measLocs.X = entireMeasLeft;
                    if (m_lossStatus != null)
                    {
                        m_lossStatus.SetLocation(measLocs);
                        m_lossStatus.Draw(g);
                        measLocs.X += m_lossStatus.Width;
                    }
                    lossLabel.SetLocation(measLocs);
                    lossLabel.Draw(g);
                    measLocs.X += lossLabel.Width;
                    lossVal.SetLocation(measLocs);
                    lossVal.Draw(g);
                    measLocs.X += lossVal.Width;
                    // Tracks the widest row drawn so far; each later row only widens it.
                    measMaxWidth = measLocs.X - entireMeasLeft;
                    measLocs.Y += lossLabel.Height;
                }
                if (reflFlag)
                {
                    measLocs.X = entireMeasLeft;
                    if (m_reflectStatus != null)
                    {
                        m_reflectStatus.SetLocation(measLocs);
                        m_reflectStatus.Draw(g);
                        measLocs.X += m_reflectStatus.Width;
                    }
                    reflLabel.SetLocation(measLocs);
                    reflLabel.Draw(g);
                    measLocs.X += reflLabel.Width;
                    reflVal.SetLocation(measLocs);
                    reflVal.Draw(g);
                    measLocs.X += reflVal.Width;
                    if ((measLocs.X - entireMeasLeft) > measMaxWidth)
                    {
                        measMaxWidth = measLocs.X - entireMeasLeft;
                    }
                    measLocs.Y += reflLabel.Height;
                }
                if (acFlag2)
                {
                    measLocs.X = entireMeasLeft;
                    if (m_attnCoefStatus != null)
                    {
                        m_attnCoefStatus.SetLocation(measLocs);
                        m_attnCoefStatus.Draw(g);
                        measLocs.X += m_attnCoefStatus.Width;
                    }
                    acLabel.SetLocation(measLocs);
                    acLabel.Draw(g);
                    measLocs.X += acLabel.Width;
                    acVal.SetLocation(measLocs);
                    acVal.Draw(g);
                    measLocs.X += acVal.Width;
                    if ((measLocs.X - entireMeasLeft) > measMaxWidth)
                    {
                        measMaxWidth = measLocs.X - entireMeasLeft;
                    }
                    measLocs.Y += acLabel.Height;
                }
                // Continues below whichever is lower, the header or the measurement column.
                if (measLocs.Y > location.Y)
                {
                    location.Y = measLocs.Y;
                }
                measWidth += measMaxWidth;
            }

            if (((m_selected) ? m_drawOptions.Selected.ShowPortQuality : m_drawOptions.Nonselected.ShowPortQuality) && m_port && m_portQual != null)
            {
                System.Drawing.PointF pqLoc = location;
                float pqWidth = m_portQual.Width;
                if (measWidth > pqWidth)
                {
                    // Narrower port quality is centred. For example, a content width of 2000 and a
                    // block of 1500 shift it by (2000 - 1500) / 2 = 250.
                    pqLoc.X += ((measWidth - pqWidth) / 2.0f);
                }
                else if (pqWidth > measWidth)
                {
                    // A wider port quality block becomes the reference width, so the graph below
                    // centres against it.
                    measWidth = pqWidth;
                }
                m_portQual.SetLocation(pqLoc);
                m_portQual.Draw(g);
                // The top margin also serves as the gap between port quality and what follows.
                location.Y += (m_portQual.Height + m_margin.Top);
            }
            // Graphs are drawn only in the selected state and need at least the first graph
            // writer.
            if (m_selected && m_drawOptions.Selected.ShowGraph && m_graphWriter != null)
            {
                System.Drawing.PointF graphLoc = location;
                if (measWidth > m_drawOptions.Selected.GraphSize.Width)
                {
                    graphLoc.X += ((measWidth - m_drawOptions.Selected.GraphSize.Width) / 2.0f);
                }
                // Graph size comes from the options on every draw, in ReportPageUnits.
                m_graphWriter.SetSize(m_drawOptions.Selected.GraphSize, ReportUnits.ReportPageUnits);
                m_graphWriter.SetLocation(graphLoc);
                m_graphWriter.Draw(g);
                graphLoc.Y += (m_drawOptions.Selected.GraphSpacing + m_drawOptions.Selected.GraphSize.Height);
                if (m_drawOptions.Selected.OneWaveLengthPerGraph && m_graphWriter2 != null)
                {
                    m_graphWriter2.SetSize(m_drawOptions.Selected.GraphSize, ReportUnits.ReportPageUnits);
                    m_graphWriter2.SetLocation(graphLoc);
                    m_graphWriter2.Draw(g);
                    graphLoc.Y += (m_margin.Top + m_drawOptions.Selected.GraphSize.Height);
                }
                location.Y = graphLoc.Y;
            }
            // The tail is drawn after the balloon so it lies over the left border.
            if (!float.IsNaN(m_tailPoint.X) && !float.IsNaN(m_tailPoint.Y))
            {
                DrawTailAsFilledTriangle(g);
            }
        }

        /// <summary>
        /// Does a hit test on the balloon.  This function simply calls System.Drawing.RectangleF::Contains
        /// </summary>
        /// <param name="pt">Test point.</param>
        /// <returns>true if the point is within the rectangle occupied by the balloon.</returns>
        public bool HitTest(System.Drawing.PointF pt)
        {
            // m_rect is set by Draw, so the test matches the rectangle from the most recent Draw.
            // Before the first Draw the rectangle is empty and nothing hits.
            return m_rect.Contains(pt);
        }

        //--Private Helper Functions
        //--------------------------
        //--This draws the line tail
        private void DrawTailAsLine(IGraphics g)
        {
            // Shifts the tail start right by half the left margin. The line ends on the balloon's
            // left edge at the tail's height when the tail point is below the top, otherwise one
            // fifth of the way down.
            System.Drawing.PointF mtp = m_tailPoint;
            mtp.X += m_margin.Left / 2.0f;
            System.Drawing.PointF endpoint = m_location;
            if (mtp.Y > endpoint.Y)
            {
                endpoint.Y = mtp.Y;
            }
            else
            {
                endpoint.Y += (Height / 5.0f);
            }

            if (m_borderPen != null)
            {
                // Uses the non-selected border pen regardless of state.
                g.DrawLine(m_borderPen, mtp, endpoint);
            }
        }

        //--This draws the filled triangle tail
        private void DrawTailAsFilledTriangle(IGraphics g)
        {
            // The triangle's vertices are the tail point, the balloon's left edge at the tail's Y,
            // and the same edge point TailFillHeight lower.
            System.Drawing.PointF[] vertices = new System.Drawing.PointF[3];
            vertices[0] = m_tailPoint;
            vertices[1] = m_location;
            vertices[1].Y = vertices[0].Y;
            vertices[2] = vertices[1];
            vertices[2].Y = vertices[2].Y + m_drawOptions.TailFillHeight;
            // The lower vertex is clamped to the inner bottom of the balloon, above the selected
            // border width and bottom margin. For this, m_rect must already hold the current
            // Draw's rectangle.
            float maxHeight = m_location.Y + m_rect.Height - m_borderPenSel.Width - m_margin.Bottom;
            if (vertices[2].Y > maxHeight)
            {
                vertices[2].Y = maxHeight;
            }

            if (m_tailFillBrush != null)
            {
                g.FillPolygon(m_tailFillBrush, vertices);
            }
        }

        /// <summary>
        /// Pass gives the pass icon in both map kinds. Fail gives a fault map star or the fail
        /// icon. Any other status gives the info icon, except on a fault map, where it gives null.
        /// </summary>
        private System.Drawing.Image StatusImage(ResultStatus stat, bool isFaultMap)
        {
            if (EventMapDrawer.IsPass(stat))
            {
                return LinkWare.Properties.Resources.pass_icon;
            }
            else if (EventMapDrawer.IsFail(stat))
            {
                if (isFaultMap)
                {
                    return LinkWare.Properties.Resources.faultmap_fail_star;
                }
                else
                {
                    return LinkWare.Properties.Resources.fail_icon;
                }
            }
            else
            {
                if (isFaultMap)
                {
                    return null;
                }
                else
                {
                    return LinkWare.Properties.Resources.info_icon;
                }
            }
        }

        /// <summary>
        /// Invalid results are styled like failures. Every status not listed, including unknown
        /// ones, falls to Info.
        /// </summary>
        private EventMapDrawingTools.Status GetEventMapStatus(ResultStatus stat)
        {
            switch (stat)
            {
                case ResultStatus.Pass:
                case ResultStatus.PassStar:
                case ResultStatus.PassAcceptable:
                    return EventMapDrawingTools.Status.Pass;
                case ResultStatus.Invalid:
                case ResultStatus.Fail:
                    return EventMapDrawingTools.Status.Fail;
                default:
                    break;
            }
            return EventMapDrawingTools.Status.Info;
        }
    }

    /// <summary>
    /// Defines a single image for an Event Map and contains functions to
    ///     1) Measure the image
    ///     2) Set its location
    ///     3) Draw it into event map file drawing space
    /// </summary>
    public class EventMapImage
    {
        private System.Drawing.Image m_image;
        private float m_scale;
        private System.Drawing.PointF m_location;
        private ReportMargin m_margin;

        /// <summary>
        /// Scales the image so it draws at the requested height, keeping its aspect ratio. For
        /// example, a 40-pixel-high, 32-pixel-wide image at height 150 gives a scale of 3.75 and a
        /// width of 120. A NaN or non-positive height keeps the natural size.
        /// </summary>
        public EventMapImage(System.Drawing.Image img, float height, EventMapInfo emi)
        {
            m_image = img;
            if (float.IsNaN(height) || height <= 0)
            {
                m_scale = 1.0f;
            }
            else
            {
                m_scale = height / m_image.Height;
            }
            m_margin = new ReportMargin(emi.ConvertX, emi.ConvertY);
        }

        /// <summary>
        /// Replaces all four margins at once; unlike EventMapText.SetMargin, there is no value that
        /// leaves a side unchanged.
        /// </summary>
        public void SetMargin(float left = 0.0f, float right = 0.0f, float top = 0.0f, float bottom = 0.0f, ReportUnits units = ReportUnits.Inches)
        {
            m_margin.SetMargins(left, right, top, bottom, units);
        }

        public float ImageWidth
        {
            get
            {
                // A missing image measures as zero so width sums still work.
                if (m_image == null)
                {
                    return 0.0f;
                }
                return (m_image.Width * m_scale);
            }
        }

        public float ImageHeight
        {
            get
            {
                if (m_image == null)
                {
                    return 0.0f;
                }
                return (m_image.Height * m_scale);
            }
        }

        /// <summary>
        /// Returns the image size without margins
        /// </summary>
        public System.Drawing.SizeF ImageSize => new System.Drawing.SizeF(ImageWidth, ImageHeight);

        /// <summary>
        /// Width including margins in ReportPageUnits (0.001 in)
        /// </summary>
        public float Width => ImageWidth + m_margin.GetTotalWidth();

        /// <summary>
        /// Height including margins in ReportPageUnits (0.001 in)
        /// </summary>
        public float Height => ImageHeight + m_margin.GetTotalHeight();

        /// <summary>
        /// Size including margins in ReportPageUnits (0.001 in)
        /// </summary>
        public System.Drawing.SizeF Size => new System.Drawing.SizeF(Width, Height);

        /// <summary>
        /// This function sets the upper-left corner.
        /// </summary>
        /// <param name="loc">Default location</param>
        /// <param name="alignment">This parameter tells how to align the image in relation to the default location.
        /// A null value means the caller's location is for the top left corner.</param>
        public void SetLocation(System.Drawing.PointF loc, EventMapAlignment alignment = null)
        {
            m_location = (alignment != null) ? alignment.GetTopLeft(loc, Size) : loc;
        }
        public System.Drawing.PointF Location => m_location;

        /// <summary>
        /// The image is drawn at its scaled size inside the left and top margins; the right and
        /// bottom margins only affect the reported size.
        /// </summary>
        public void Draw(IGraphics g)
        {
            if (g != null)
            {
                System.Drawing.PointF location = m_location;
                location.X += m_margin.Left;
                location.Y += m_margin.Top;
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(location, ImageSize);
                g.DrawImage(m_image, rect);
            }
        }

        /// <summary>
        /// Are the points inside the image?
        /// </summary>
        public bool HitTest(System.Drawing.PointF pt)
        {
            // Tests against the scaled image size placed at the stored location, without the
            // margin offset that Draw applies.
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(m_location, ImageSize);
            return rect.Contains(pt);
        }

    }

    /// <summary>
    /// Defines a single text string for an Event Map and contains
    ///     1) A string, font and brush
    ///     2) functions to Measure the string of a given size font
    ///     3) functions to Set the location
    ///     4) draws the text in a given map file
    /// </summary>
    public class EventMapText
    {
        private string m_text;
        private System.Drawing.Font m_font;
        private System.Drawing.Brush m_brush;
        private System.Drawing.SizeF m_textSize; //--in ReportPageUnits 0.001 in
        private System.Drawing.PointF m_location;
        private ReportMargin m_margin;

        public EventMapText(string text, System.Drawing.Font font, System.Drawing.Brush brush, EventMapInfo emi, int maxChars = 0)
        {
            m_text = text;
            m_font = font;
            m_brush = brush;
            // Without drawing info there is no margin object and no measurement, so the text size
            // stays zero.
            if(emi != null)
            {
                m_margin = new ReportMargin(emi.ConvertX, emi.ConvertY);
            }

            //--Redefine string based on max characters (save first and tail part of string)
            //--For very long strings - this looks much better
            if (maxChars > 4 && m_text != null && m_text.Length > maxChars)
            {
                int frontChars = ((maxChars - 3) / 2);
                int tailChars = (((maxChars - (2 * frontChars) - 3) > 0) ? frontChars + 1 : frontChars);
                string firstPart = m_text.Substring(0, tailChars);
                string secondPart = m_text.Substring(m_text.Length - frontChars, frontChars);
                m_text = firstPart + @"..." + secondPart;
            }


            // Measures the final, possibly shortened, text with the given font, so the width
            // matches what Draw prints.
            if (emi != null && emi.MeasureText != null)
            {
                m_textSize = emi.MeasureText(m_text, font);
            }
        }

        /// <summary>
        /// Sets the text margins
        /// </summary>
        /// <param name="left">Margin left border</param>
        /// <param name="right">Margin right border</param>
        /// <param name="top">Margin top border</param>
        /// <param name="bottom">Margin bottom border</param>
        /// <param name="units">Units of the margin parameters - default = inches</param>
        public void SetMargin(float left = -1.0f, float right = -1.0f, float top = -1.0f, float bottom = -1.0f, ReportUnits units = ReportUnits.Inches)
        {
            // A value of exactly -1 means leave that side unchanged, so callers can adjust one
            // side without resetting the others.
            if (left != -1.0f)
            {
                m_margin.SetLeftMargin(left, units);
            }
            if (right != -1.0f)
            {
                m_margin.SetRightMargin(right, units);
            }
            if (top != -1.0f)
            {
                m_margin.SetTopMargin(top, units);
            }
            if (bottom != -1.0f)
            {
                m_margin.SetBottomMargin(bottom, units);
            }
        }
        /// <summary>
        /// Sets only the top margin, whatever its value, with no -1 check.
        /// </summary>
        public void SetTopMargin(float margin, ReportUnits units = ReportUnits.Inches)
        {
            m_margin.SetTopMargin(margin, units);
        }
        public void SetBottomMargin(float margin, ReportUnits units = ReportUnits.Inches)
        {
            m_margin.SetBottomMargin(margin, units);
        }

        /// <summary>
        /// Width including margins in ReportPageUnits (0.001 in)
        /// </summary>
        public float Width => m_textSize.Width + m_margin.GetTotalWidth();

        /// <summary>
        /// Height including margins in ReportPageUnits (0.001 in)
        /// </summary>
        public float Height => m_textSize.Height + m_margin.GetTotalHeight();

        /// <summary>
        /// Size including margins in ReportPageUnits (0.001 in)
        /// </summary>
        public System.Drawing.SizeF Size => new System.Drawing.SizeF(Width, Height);

        /// <summary>
        /// This function sets the upper-left corner.
        /// </summary>
        /// <param name="loc">Default location</param>
        /// <param name="alignment">This parameter tells how to align the image in relation to the default location.
        /// A null value means the caller's location is for the top left corner.</param>
        public void SetLocation(System.Drawing.PointF loc, EventMapAlignment alignment = null)
        {
            // Alignment uses the size including margins.
            m_location = (alignment != null) ? alignment.GetTopLeft(loc, Size) : loc;
        }
        public System.Drawing.PointF Location => m_location;

        /// <summary>
        /// The text is offset by the left and top margins; the right and bottom margins only add to
        /// the measured size.
        /// </summary>
        public void Draw(IGraphics g)
        {
            if (g != null)
            {
                System.Drawing.PointF location = m_location;
                location.X = location.X + ((m_margin != null) ? m_margin.Left : 0.0f);
                location.Y = location.Y + ((m_margin != null) ? m_margin.Top : 0.0f);
                g.DrawString(m_text, m_font, m_brush, location);
            }
        }
    }

    /// <summary>
    /// This is a pair of EventMapText objects - one for Selected and one for Non-Selected states.
    /// </summary>
    public struct EventMapTextPair
    {
        /// <summary>
        /// Unbuilt measurements leave both fields null, so Get returns null and callers such as
        /// Draw must check before using it.
        /// </summary>
        public EventMapText Selected;
        public EventMapText NonSelected;

        /// <summary>
        /// From the pair, get the desired text object.
        /// </summary>
        /// <param name="selected">Indicate Selected (true) or NonSelected (false) version of the text.</param>
        /// <returns>The desired text object.</returns>
        public EventMapText Get(bool selected)
        {
            // True returns the selected-font variant and false returns the non-selected one.
            if (!selected)
            {
                return NonSelected;
            }
            return Selected;
        }

    }
}
