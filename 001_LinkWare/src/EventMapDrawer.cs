using System.Drawing;
using System.Collections.Generic;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public class EventMapDrawer
    {
        private EventMapText m_fiberLengthLabel = null;
        private EventMapText m_overallLossLabel = null;

        private EventMapText m_fiberLengthValue = null;
        private EventMapText m_overallLossValue = null;

        // eventMapTable will always have a start and end
        // these are only for spans when there are less than 2 events but we have
        // either a start or end segment
        private EventMapSegment m_spanStart = null;
        private EventMapSegment m_spanEnd = null;

        private EventMapLine m_spanLineNoEvents = null;

        private List<EventMapIconGroup> m_mapIcons = null;
        private List<EventMapBalloon> m_eventBalloons = null;
        private List<EventMapHiddenGroupBorder> m_hiddenGroupBorders = null;

        private EventMapInfo m_drawInfo = null;

        private float m_spacingLossLength = 0.0f; // length of string between loss and length values

        private float m_spacingBalSel_NonSel = 0.0f; // space between selected and non-balloons

        private SizeF m_size = System.Drawing.Size.Empty; // total size of all data's graphic representation

        // all width values are of only the width of each, combined height of all

        private SizeF m_sizeMap = System.Drawing.Size.Empty;       // map AND first overall length/loss values
                                                                   // only non-selected balloons because the may always be drawn at a specific height
        private SizeF m_sizeBalNonSel = System.Drawing.Size.Empty; // all non-selected balloons
        private SizeF m_sizeBalSel = System.Drawing.Size.Empty;    // only selected balloons
        private SizeF m_sizeOvrAllLbls = System.Drawing.Size.Empty;// size of the labels and values

        private SizeF m_availSize = System.Drawing.Size.Empty;

        private PointF m_location = System.Drawing.PointF.Empty;

        private SizeF m_minGraphSize; // minimum size of the selected graph

        private int m_selectedEventIdx = -1;

        private int m_firstEventIdx; // first event to draw, zero based, normally 0

        private int m_lastEventIdx = -1;

        private EventMapIconUpChevron m_upChevronIcon = null;

        public EventMapDrawer(EventMapTable eventMapTbl, ReportGraphWriter gw, ReportGraphWriter gw2, OtdrBulkheadQuality portQual, EventMapInfo emi, int lastIdx = -1)
        {
            ///////////////////////////////////////////////////////////////////
            if(eventMapTbl == null)
                return;

            m_firstEventIdx = 0;
            // lastIdx of 0 or less means show up to the final event. An explicit 0 therefore also
            // means all events.
            m_lastEventIdx = lastIdx > 0 ? lastIdx : eventMapTbl.GetEventCount() - 1;

            // short hand.
            bool isLastIndexLastEvent = (m_lastEventIdx == eventMapTbl.GetEventCount() - 1);

            Font fontMsmt = emi.Tools.GetOverallMsmtFont(true);
            Font fontValue = emi.Tools.GetOverallMsmtFont(false);
            Brush textBrush = emi.Tools.TextBrush;

            ///////////////////////////////////////////////////////////////////
            // Overall distance and loss values exists
            if(isLastIndexLastEvent)
            {
                MeasParam paramLength = UnitMgr.LengthParam(eventMapTbl.FiberLength);
                MeasParam paramLoss = eventMapTbl.OverallLoss;

                if(paramLength != null)
                {
                    string strLength = eventMapTbl.IsSpan ? Txt.SPAN_LENGTH : Txt.FIBER_LENGTH;

                    m_fiberLengthLabel = new EventMapText(string.Format("{0}:", strLength), fontMsmt, textBrush, emi, 0);
                    m_fiberLengthValue = new EventMapText(DataString.Text(paramLength, true), fontValue, textBrush, emi, 0);

                    // With no loss line below it, the length line takes the bottom margin itself.
                    if(paramLoss == null)
                    {
                        m_fiberLengthLabel.SetMargin(-1.0f, 0.1f, -1.0f, 0.1f, ReportUnits.Inches);
                        m_fiberLengthValue.SetMargin(-1.0f, -1.0f, -1.0f, 0.1f, ReportUnits.Inches);
                    }
                    else
                    {
                        m_fiberLengthLabel.SetMargin(-1.0f, 0.1f, -1.0f, -1.0f, ReportUnits.Inches);
                    }
                }

                if(paramLoss != null)
                {
                    string strLoss = eventMapTbl.IsSpan ? Txt.SPAN_LOSS : Txt.LOSS_OVERALL;

                    m_overallLossLabel = new EventMapText(string.Format("{0}:", strLoss), fontMsmt, textBrush, emi, 0);
                    m_overallLossValue = new EventMapText(DataString.Text(paramLoss, true), fontValue, textBrush, emi, 0);

                    m_overallLossLabel.SetMargin(-1.0f, 0.1f, -1.0f, 0.1f, ReportUnits.Inches);
                    m_overallLossValue.SetMargin(-1.0f, -1.0f, -1.0f, 0.1f, ReportUnits.Inches);
                }
            }

            ///////////////////////////////////////////////////////////////////
            // deal with span icons
            if(eventMapTbl.IsSpan)
            {
                // end can only exist at last event
                if(isLastIndexLastEvent && !eventMapTbl.IsSpanEndAfterEndEvent)
                {
                    // draw span end icon above map, off to the right
                    m_spanEnd = new EventMapSegment(emi, eventMapTbl, false);
                }

                // span start icon
                if(!eventMapTbl.IsSpanBeforeOrAtFiberStart)
                {
                    // draw span start icon above map, off to the left
                    m_spanStart = new EventMapSegment(emi, eventMapTbl, true);
                }
            }

            m_mapIcons = new List<EventMapIconGroup>();
            m_eventBalloons = new List<EventMapBalloon>();
            int evtCnt = eventMapTbl != null ? eventMapTbl.GetEventCount() : 0;
            for(int i = 0; i < evtCnt; i++)
            {
                m_mapIcons.Add(new EventMapIconGroup(eventMapTbl, i, emi));
                EventMapBalloon evtBalloon = new EventMapBalloon(eventMapTbl, i, gw, gw2, emi);
                m_eventBalloons.Add(evtBalloon);

                // if this is the first event and an event
                if(i == 0 && eventMapTbl.GetEventType(0) == OtdrEvent.EventType.Bulkhead && portQual != null)
                {
                    PortQualityDrawer pqd = new PortQualityDrawer(portQual, fontMsmt, fontValue,
                                                                  emi.MeasureText, emi.ConvertX, emi.ConvertY);
                    evtBalloon.PortQuality = pqd;
                }
            }

            // draw single link line if span with no events
            if(evtCnt == 0 && eventMapTbl.IsSpan)
            {
                m_spanLineNoEvents = new EventMapLine(emi.Tools.LinkBlackPen, emi.ConvertY(0.5f, ReportUnits.Inches));
            }

            // don't draw upchevron if last event displayed is actually last event
            if(m_lastEventIdx < eventMapTbl.GetEventCount() - 1)
            {
                bool isInOutFiber = eventMapTbl.IsInLaunchOrTail(m_lastEventIdx);
                m_upChevronIcon = new EventMapIconUpChevron(emi, isInOutFiber);
            }

            m_spacingBalSel_NonSel = emi.ConvertX(0.15f, ReportUnits.Inches);
            m_spacingLossLength = emi.ConvertX(0.2f, ReportUnits.Inches);

            // hidden group borders
            m_hiddenGroupBorders = new List<EventMapHiddenGroupBorder>();
            if(eventMapTbl.HiddenGroups != null && eventMapTbl.HiddenGroups.Count > 0)
            {
                Pen p = emi.Tools.DottedHGPen;
                foreach(EventMapTable.HiddenGroup hg in eventMapTbl.HiddenGroups)
                {
                    int iFirst = hg.FirstEventIdx;
                    int iLast = hg.LastEventIdx;
                    // Groups without both end indices are skipped.
                    if(iFirst != -1 && iLast != -1)
                        m_hiddenGroupBorders.Add(new EventMapHiddenGroupBorder(p, iFirst, iLast));
                }
            }

            m_minGraphSize = emi.Options.Balloons.Selected.GraphSize;

            m_drawInfo = emi;

            // Select the worst event
            SelectEvent(eventMapTbl.GetWorstEventIndex());
        }

        public void Dispose()
        {

        }

        // select the event balloon and map icon to highlight
        // no -1 = no selected balloon, map icons as regular color
        public void SelectEvent(int eventIdx)
        {
            // Indices outside -1 to count - 1 are ignored, and deleted icons cannot be selected.
            if(eventIdx >= -1 && eventIdx < m_eventBalloons.Count)
            {
                if(eventIdx != -1 && m_mapIcons[eventIdx] is EventMapIconDeleted)
                    return;

                // de-select previously selected item
                if(m_selectedEventIdx != -1 && eventIdx != m_selectedEventIdx)
                    m_eventBalloons[m_selectedEventIdx].Selected = false;

                // select new event
                if(eventIdx != -1)
                    m_eventBalloons[eventIdx].Selected = true;

                m_selectedEventIdx = eventIdx;
            }
        }

        public int SelectedEvent
        {
            get { return m_selectedEventIdx; }
        }

        // set the available size that this object may take up to draw
        public SizeF AvailableSize
        {
            set { m_availSize = value; }
        }

        /// <summary>
        /// Cached after the first call. Call ClearSize before changing the available size or
        /// selection, or the old size stays in use.
        /// </summary>
        public SizeF GetSize()
        {
            if(m_size.IsEmpty)
                m_size = CalculateSize();

            return m_size;
        }

        // clears out the calculated sizes, the map icons' link lines and the selected balloon's graph size
        public void ClearSize()
        {
            m_size = System.Drawing.Size.Empty;
            m_sizeBalNonSel = System.Drawing.Size.Empty;
            m_sizeBalSel = System.Drawing.Size.Empty;
            m_sizeMap = System.Drawing.Size.Empty;
            m_sizeOvrAllLbls = System.Drawing.Size.Empty;

            foreach(EventMapIconGroup img in m_mapIcons)
                img.ResetLinkLineToMinHeight();

            m_drawInfo.Options.Balloons.Selected.GraphSize = m_minGraphSize;
        }

        /// <summary>
        /// Computes the column sizes and the total size. It also has side effects: it stretches
        /// icon link lines and grows the shared selected graph size to fill m_availSize.
        /// </summary>
        public SizeF CalculateSize()
        {
            ///////////////////////////////////////////////////////////////////
            //
            // OVER ALL LOSS AND DISTANCE
            //
            m_sizeOvrAllLbls = System.Drawing.Size.Empty;

            float fValMaxWidth = 0;
            if(m_fiberLengthLabel != null)
            {
                m_sizeOvrAllLbls = m_fiberLengthLabel.Size;

                if(m_fiberLengthValue != null)
                    fValMaxWidth = m_fiberLengthValue.Width;
            }

            if(m_overallLossLabel != null)
            {
                if(m_overallLossLabel.Width > m_sizeOvrAllLbls.Width)
                    m_sizeOvrAllLbls.Width = m_overallLossLabel.Width;

                m_sizeOvrAllLbls.Height += m_overallLossLabel.Height;

                if(m_overallLossValue != null && m_overallLossValue.Width > fValMaxWidth)
                    fValMaxWidth = m_overallLossValue.Width;
            }

            if(!m_sizeOvrAllLbls.IsEmpty)
            {
                // The label block is the widest label, plus the gap, plus the widest value. Height
                // is the sum of the label heights only.
                m_sizeOvrAllLbls.Width += m_spacingLossLength;
                m_sizeOvrAllLbls.Width += fValMaxWidth;
            }

            ///////////////////////////////////////////////////////////////////
            //
            // SPAN START and END ICON
            //
            m_sizeMap = System.Drawing.Size.Empty;

            int i = 0;
            foreach(EventMapIconGroup evtIcon in m_mapIcons)
            {
                if(evtIcon != null)
                {
                    if(evtIcon.Width > m_sizeMap.Width)
                        m_sizeMap.Width = evtIcon.Width;

                    // Width is taken over all icons, but height only over the visible range from
                    // m_firstEventIdx to m_lastEventIdx.
                    if(i >= m_firstEventIdx && i <= m_lastEventIdx)
                        m_sizeMap.Height += evtIcon.Height;
                }

                i++;
            }

            if(m_spanLineNoEvents != null)
                m_size.Height += m_spanLineNoEvents.Height;

            if(m_upChevronIcon != null)
            {
                if(m_upChevronIcon.Width > m_sizeMap.Width)
                    m_sizeMap.Width = m_upChevronIcon.Width;

                m_sizeMap.Height += m_upChevronIcon.Height;
            }

            // incase map does not have first event
            if(m_spanStart != null)
            {
                if(m_spanStart.Width > m_sizeMap.Width)
                    m_sizeMap.Width = m_spanStart.Width;

                m_sizeMap.Height += m_spanStart.Height;
            }

            // incase map does not have last event
            if(m_spanEnd != null)
            {
                if(m_spanEnd.Width > m_sizeMap.Width)
                    m_sizeMap.Width = m_spanEnd.Width;

                m_sizeMap.Height += m_spanEnd.Height;
            }

            // add hidden group border spacing to both sides of the map
            m_sizeMap.Width += (2.0f * m_drawInfo.Options.Map.HiddenGroupBorderSpacing);

            ///////////////////////////////////////////////////////////////////
            //
            // BALLOONS
            //
            m_sizeBalNonSel = System.Drawing.Size.Empty;
            m_sizeBalSel = System.Drawing.Size.Empty;

            // always recalculate size incase the size was increased outside this function
            // such as when not all could fit on page
            m_drawInfo.Options.Balloons.Selected.GraphSize = m_minGraphSize;

            i = 0;
            foreach(EventMapBalloon evtBalloon in m_eventBalloons)
            {
                if(evtBalloon != null)
                {
                    SizeF sfBal = evtBalloon.SizeNonSelected;
                    if(sfBal.Width > m_sizeBalNonSel.Width)
                        m_sizeBalNonSel.Width = sfBal.Width;

                    // Non-selected balloons stack, so their heights add up, each with spacing.
                    // Only the visible range counts, but width uses every event so the columns do
                    // not shift when trimming.
                    if(i >= m_firstEventIdx && i <= m_lastEventIdx)
                        m_sizeBalNonSel.Height += (m_drawInfo.Options.Balloons.Spacing + sfBal.Height);

                    sfBal = evtBalloon.SizeSelected;
                    if(sfBal.Width > m_sizeBalSel.Width)
                        m_sizeBalSel.Width = sfBal.Width;

                    // Only one balloon is enlarged at a time, so the selected column is as tall as
                    // the largest selected balloon in range, not a sum.
                    if(i >= m_firstEventIdx && i <= m_lastEventIdx && sfBal.Height > m_sizeBalSel.Height)
                        m_sizeBalSel.Height = sfBal.Height;
                }

                i++;
            }

            // add the width of the balloon tail and spacing to both balloons
            m_sizeBalNonSel.Width += m_drawInfo.Options.Balloons.TailWidth;
            m_sizeBalSel.Width += m_spacingBalSel_NonSel;
            m_sizeBalSel.Width += m_spacingBalSel_NonSel;

            ///////////////////////////////////////////////////////////////////
            //
            // TOTAL SIZE
            //
            m_size.Width = m_sizeMap.Width + m_sizeBalNonSel.Width + m_sizeBalSel.Width;

            // top and bottom balloons don't show tails, always use non-selected
            m_size.Height = m_sizeBalSel.Height > m_sizeBalNonSel.Height ? m_sizeBalSel.Height : m_sizeBalNonSel.Height;

            if(m_sizeMap.Height > m_size.Height)
                m_size.Height = m_sizeMap.Height;

            // incase there are overall loss and distance, add the additional height of values
            m_size.Height += m_sizeOvrAllLbls.Height;

            // because tails are drawn from both balloons, need to padd bottom of selected balloon to
            // align with unselected balloons
            m_size.Height += m_drawInfo.Options.Balloons.TailFillHeight;

            //////////////////////////////////////////////////////////////////////////
            // if available height exists, modify map icons' link lines to fit if less than avail
            // similar to how selected balloon height is calculated below
            float fEven = m_sizeBalSel.Height > m_sizeBalNonSel.Height ? m_sizeBalSel.Height : m_sizeBalNonSel.Height;
            // fEven is the height the map should reach: the taller balloon column, or the
            // available height minus the overall labels if that is larger. For example, with
            // balloons 400, available 600 and labels 40, fEven is 560.
            if(m_availSize.Height - m_sizeOvrAllLbls.Height > fEven)
                fEven = m_availSize.Height - m_sizeOvrAllLbls.Height;

            // if the map is not at least fEven high, add more link line to map icons
            if(m_sizeMap.Height < fEven)
            {
                // only make map up to 90% of what the fEven height is, don't want to scream too hard
                // and the balloons look like they are joking around.
                float fDiff = (fEven - m_sizeMap.Height) * 0.9f;

                // Icon 0 gets no extra link line, so the gap is split over Count - 1 icons. For
                // example, 234 over 4 icons gives 78 added to each of icons 1 to 3.
                if(m_mapIcons.Count > 1)
                {
                    // add extra height to map evenly down the entire content
                    int iAmtDecAdj = m_mapIcons.Count - 1;
                    float fPerIcon = fDiff / iAmtDecAdj;
                    for(int j = 1; j < m_mapIcons.Count; j++)
                        m_mapIcons[j].IncreaseLinkLine(fPerIcon);

                    // increase the map's height by the amount we increased the links
                    m_sizeMap.Height += fDiff;
                }
                else if(m_mapIcons.Count == 1)
                {
                    // if there is only one event then we will add the space half-half
                    // so that the link line and the balloon might be centered a little bit better.
                    fDiff /= 2.0f;
                    m_mapIcons[0].IncreaseLinkLine(fDiff);

                    // increase the map's height by the amount we increased the links
                    m_sizeMap.Height += fDiff;
                }
            }

            // incase balloon width is not wide enough, increase width of selected graph
            if(m_availSize.Width > 0 && m_availSize.Width > m_size.Width)
            {
                float fWidth = (m_availSize.Width - m_size.Width) * 0.9f;

                m_drawInfo.Options.Balloons.Selected.GraphSize.Width += fWidth;

                // size width changes total width as well
                m_size.Width += fWidth;
            }

            // incase the size height is less than the available, increase the selected graph's height
            if(m_availSize.Height > 0 && m_availSize.Height > m_sizeBalSel.Height)
            {
                // The selected graph grows by 80% of the height it has spare beyond the selected
                // balloon. For example, available 500 and balloon 300 add 160.
                float fHeight = (m_availSize.Height - m_sizeBalSel.Height) * 0.8f;

                m_drawInfo.Options.Balloons.Selected.GraphSize.Height += fHeight;

                // the selected balloon height and the total height is the same as the balloon, recalc
                m_sizeBalSel.Height += fHeight;

                // total height should only be increased after growing the height of the balloon prevously
                if(m_sizeBalSel.Height > m_sizeBalNonSel.Height && m_sizeBalSel.Height > m_sizeMap.Height)
                    m_size.Height += fHeight;
            }

            return m_size;
        }

        // first visible event
        public int FirstEventIndex
        {
            get { return m_firstEventIdx; }
        }

        // for truncation, removes events from the top in order to fit the content between two chevrons
        public void Truncate(float maxHeight)
        {
            SizeF sfCalc = CalculateSize();
            while(sfCalc.Height > maxHeight && m_firstEventIdx < m_mapIcons.Count - 1)
            {
                // The first pass that trims drops the span start marker. If no event had been
                // trimmed yet, it also trims event 0. Later passes trim one event each.
                if(m_spanStart != null)
                {
                    m_spanStart = null;
                    if(m_firstEventIdx == 0)
                        m_firstEventIdx++;
                }
                else
                    m_firstEventIdx++;

                sfCalc = CalculateSize();
            }

            // After trimming, the first visible index moves one further where an icon remains, and
            // that icon gets the down chevron. The chevron marks that lower events are cut off.
            if(m_firstEventIdx > 0)
            {
                if(m_firstEventIdx < m_mapIcons.Count - 1)
                    m_firstEventIdx++;
                EventMapIconGroup evtDwn = m_mapIcons[m_firstEventIdx];
                if(evtDwn != null)
                    evtDwn.AddDownChevron(m_drawInfo);
            }
        }

        public void UpdateLocation()
        {
            SetLocation(m_location);
        }

        // calculates the locations of all drawn items for retrieving later with events
        // if component is not drawn (ie. loss/distance labels are blank)
        // the location of the icons and balloons are still calculated, just not 
        // assigned to the object
        public void SetLocation(PointF location)
        {
            // make sure Size is calculated
            GetSize();

            // store for later calls
            m_location = location;

            ///////////////////////////////////////////////////////////////////
            // Calculate the location of the map icons

            // the map icons are drawn to the right of the text,
            // line it up, find the largest text item.
            float fMaxIconLeftText = 0.0f;
            float fMaxImageWidth = 0.0f;
            foreach(EventMapIconGroup evtIcon in m_mapIcons)
            {
                if(evtIcon != null)
                {
                    if(evtIcon.TextWidth > fMaxIconLeftText)
                        fMaxIconLeftText = evtIcon.TextWidth;

                    if(evtIcon.ImageWidth > fMaxImageWidth)
                        fMaxImageWidth = evtIcon.ImageWidth;
                }
            }

            // incase map does not have first event
            if(m_spanStart != null)
            {
                if(m_spanStart.TextWidth > fMaxIconLeftText)
                    fMaxIconLeftText = m_spanStart.TextWidth;

                if(m_spanStart.ImageWidth > fMaxImageWidth)
                    fMaxImageWidth = m_spanStart.ImageWidth;
            }

            // incase map does not have last event
            if(m_spanEnd != null)
            {
                if(m_spanEnd.TextWidth > fMaxIconLeftText)
                    fMaxIconLeftText = m_spanEnd.TextWidth;

                if(m_spanEnd.ImageWidth > fMaxImageWidth)
                    fMaxImageWidth = m_spanEnd.ImageWidth;
            }

            // set all link lines and icons to align with the vertical line on the left of the left text
            // this is the top most line that never changes width, incase a good lord forbid we have to
            // make the drawer only draw the top half, bottom half or middle third of item

            // location up and to the left of the map where the horizontal line is (left-most)
            float fVertLineX = location.X + fMaxIconLeftText;

            // the hidden group border line is left-most of the left map lines (fVertLineX)
            float fHiddenGrpLineXL = fVertLineX + m_drawInfo.Options.Map.HiddenGroupBorderSpacing;
            // With hidden groups present, the map line moves right by one more spacing to leave
            // room for the border on its left.
            if(m_hiddenGroupBorders != null && m_hiddenGroupBorders.Count > 0)
                fHiddenGrpLineXL += m_drawInfo.Options.Map.HiddenGroupBorderSpacing;

            // center of the map line x-coord, between balloon verticle x and hidden groups
            float fMapLineXCntr = fHiddenGrpLineXL + fMaxImageWidth / 2.0f;

            // right most of the vertical map line (direct connection to balloon)
            float fMapLineXRight = fHiddenGrpLineXL + fMaxImageWidth;

            // left side of the non-selected balloons
            float fSelBalLineXRight = fMapLineXRight + m_drawInfo.Options.Balloons.TailWidth;

            // selected balloon left side, right of the last item in section 1 (m_sizeMap)
            float fSelBalLineXLeft = m_location.X + m_sizeMap.Width + m_sizeBalNonSel.Width + m_spacingBalSel_NonSel;

            PointF lHeader = location;

            // the width of the loss and distance is different depending on the values of one another
            // line them up, find the largest width
            float fMaxLblWidth = m_fiberLengthLabel != null ? m_fiberLengthLabel.Width : 0;
            if(m_overallLossLabel != null && m_overallLossLabel.Width > fMaxLblWidth)
                fMaxLblWidth = m_overallLossLabel.Width;

            lHeader.Y = location.Y;

            ///////////////////////////////////////////////////////////////////
            // Calculate the location of the header information (loss and distance)
            if(m_fiberLengthLabel != null)
            {
                lHeader.X = fSelBalLineXLeft;
                m_fiberLengthLabel.SetLocation(lHeader, null);

                if(m_fiberLengthValue != null)
                {
                    lHeader.X += fMaxLblWidth;
                    m_fiberLengthValue.SetLocation(lHeader, null);
                }

                lHeader.Y += m_fiberLengthLabel.Height;
            }

            if(m_overallLossLabel != null)
            {
                lHeader.X = fSelBalLineXLeft;
                m_overallLossLabel.SetLocation(lHeader, null);

                if(m_overallLossValue != null)
                {
                    lHeader.X += fMaxLblWidth;
                    m_overallLossValue.SetLocation(lHeader, null);
                }

                lHeader.Y += m_overallLossLabel.Height;
            }

            ///////////////////////////////////////////////////////////////////
            // for each event we need to see the width and height of both icons and balloons to
            // line everything up
            // Start with the bottom event and work backwards up the map, so that the large endings
            // will overlap the smaller arcs

            // start drawing chevron and span items
            float fTop = lHeader.Y;

            //////////////////////////////////////////////////////////////////////////
            // calc the up chevron's height and add the height to the total height
            // the chevron is drawn at the end, but since it draws up, it has to be at the end
            if(m_upChevronIcon != null)
            {
                lHeader.X = fMapLineXCntr;

                m_upChevronIcon.SetLocation(lHeader, fVertLineX);

                lHeader.Y += m_upChevronIcon.Height;
            }

            // incase map does not have last event
            if(m_spanEnd != null)
            {
                m_spanEnd.SetLocation(lHeader.Y, fMapLineXCntr, fVertLineX);

                lHeader.Y += m_spanEnd.Height;
            }

            /////////////////////////////////
            // LOOP THROUGH AND POSITION ALL EVENTS
            //
            for(int i = m_lastEventIdx; i >= m_firstEventIdx; i--)
            {
                lHeader.X = fMapLineXCntr;

                m_mapIcons[i].SetLocation(lHeader, fVertLineX);

                // yes, balloons and map icons have opposite ends as their references.
                if(i != m_selectedEventIdx)
                {
                    lHeader.X = fSelBalLineXRight;

                    //     incase last event in the fiber, we need to lign the bottom of the balloon to the point
                    if(i == m_lastEventIdx)
                        m_eventBalloons[i].SetLocation(new PointF(fSelBalLineXRight, m_mapIcons[i].IconTop), null);
                    else
                        m_eventBalloons[i].SetLocation(lHeader, null);
                }
                else
                {
                    // The selected balloon is placed in its own column, measured from the top of
                    // the map area (below the overall labels), relative to its icon's tail point.
                    PointF selLocation = new PointF(fSelBalLineXLeft, m_eventBalloons[i].GetSelectedTop(fTop, m_mapIcons[i].EventBubbleTailPoint.Y));

                    m_eventBalloons[i].SetLocation(selLocation, null);
                }

                m_eventBalloons[i].TailPoint = m_mapIcons[i].EventBubbleTailPoint;

                // determine if the map icon needs to be taller or if the balloon is taller
                // if balloon is taller, adjust map icon's distance to next one to make it taller
                // When adjusting the link line, rememeber the balloon is taken into account, so make sure that when you
                // calculate the height for only the current event, you are comparing against the balloon height + spacing
                // because that is the height of the map icon + its link line to the next event
                float fIconHeight = m_mapIcons[i].Height;
                float fBalHeight = m_eventBalloons[i].HeightNonSelected + m_drawInfo.Options.Balloons.Spacing;
                if(fBalHeight > fIconHeight)
                {
                    // ! causes overlap problem with ending rectangle event !
                    //     if span end is active, then skip it so that we don't overlap end marker

                    if(m_spanEnd == null || i > 0)
                    {
                        m_mapIcons[i].IncreaseLinkLine(fBalHeight - fIconHeight);
                        fIconHeight = fBalHeight;
                    }
                }

                // Advances by the icon height, or the stretched height if the balloon was taller.
                lHeader.Y += fIconHeight;
            }

            if(m_spanLineNoEvents != null)
            {
                m_spanLineNoEvents.Location = new PointF(fMapLineXCntr, lHeader.Y);
                lHeader.Y += m_spanLineNoEvents.Height;
            }

            //////////////////////////////////////////////////////////////////////////
            // go through all hidden groups and calculate the rectangles.
            // only of the first and last events in the hidden group are on the 
            // screen at the moment
            foreach(EventMapHiddenGroupBorder hg in m_hiddenGroupBorders)
            {
                // Only groups that overlap the visible range get a rectangle.
                if(hg.FirstEventIndex <= m_lastEventIdx && hg.LastEventIndex >= m_firstEventIdx)
                {
                    // get the top event icon. if the event is the last displayed top event,
                    // then use the up chevron as the top most icon
                    EventMapIconGroup emgTop = m_mapIcons[hg.LastEventIndex];
                    // A group extending above the shown events is capped by the up chevron, and
                    // its top edge is hidden.
                    if(hg.LastEventIndex > m_lastEventIdx)
                    {
                        emgTop = m_upChevronIcon;
                        hg.HideTop = true;
                    }

                    int iBotIdx = hg.FirstEventIndex;
                    EventMapIconGroup emgBot = (iBotIdx >= 0 && iBotIdx < m_mapIcons.Count) ? m_mapIcons[iBotIdx] : null;
                    // A group extending below the shown events is capped by the first visible
                    // icon, and its bottom edge is hidden.
                    if(hg.FirstEventIndex < m_firstEventIdx)
                    {
                        emgBot = m_mapIcons[m_firstEventIdx];
                        hg.HideBottom = true;
                    }

                    if(emgTop != null && emgBot != null)
                    {
                        // the hidden group border space is the hidden group border spacing
                        float fHGSpace = m_drawInfo.Options.Map.HiddenGroupBorderSpacing;

                        // The border surrounds the map line with one spacing on each side, and its
                        // top and bottom extend one spacing past the end icons.
                        hg.Left = fHiddenGrpLineXL - fHGSpace;
                        hg.Right = fMapLineXRight + fHGSpace;

                        hg.Top = emgTop.Top - fHGSpace;
                        hg.Bottom = emgBot.Bottom + fHGSpace;
                    }
                }
            }

            //////////////////////////////////////////////////////////////////////////
            // position the start span rectangle
            // incase map does not have first event
            if(m_spanStart != null)
                m_spanStart.SetLocation(lHeader.Y, fMapLineXCntr, fVertLineX);
        }

        public PointF SelectedBalloonLocation
        {
            get
            {
                // Returns PointF.Empty when nothing is selected.
                if(m_selectedEventIdx != -1 && m_eventBalloons[m_selectedEventIdx] != null)
                    return m_eventBalloons[m_selectedEventIdx].Location;

                return System.Drawing.PointF.Empty;
            }
        }

        public bool IsSelectedIconVisibleFromTop(RectangleF rcClient)
        {
            if(m_selectedEventIdx != -1 && m_mapIcons[m_selectedEventIdx] != null)
            {
                float fBotIcon = m_mapIcons[m_selectedEventIdx].IconBottom;
                // An icon with a NaN bottom is treated as visible.
                if(!float.IsNaN(fBotIcon) && fBotIcon > rcClient.Bottom)
                    return false;
            }

            return true;
        }

        // Draw draws the event map based on scaled values requested by the scaled origin point,
        // the w and h of the scaled draw area and if allowed, condensing and horizonatal space
        public void Draw(IGraphics g)
        {
            if(g == null)
                return;

            ///////////////////////////////////////////////////////////////////
            // OVERALL VALUES
            //
            //   draw the overall loss and distance
            if(m_fiberLengthLabel != null && m_fiberLengthValue != null)
            {
                m_fiberLengthLabel.Draw(g);
                m_fiberLengthValue.Draw(g);
            }

            if(m_overallLossLabel != null && m_overallLossValue != null)
            {
                m_overallLossLabel.Draw(g);
                m_overallLossValue.Draw(g);
            }

            if(m_spanEnd != null)
                m_spanEnd.Draw(g);

            if(m_upChevronIcon != null)
                m_upChevronIcon.Draw(g);

            ///////////////////////////////////////////////////////////////////
            // MAP
            //
            //   draw the icons
            for(int i = m_firstEventIdx; i <= m_lastEventIdx; i++)
            {
                if(m_mapIcons[i] != null)
                    m_mapIcons[i].Draw(g);
            }

            //////////////////////////////////////////////////////////////////////////
            // BALLOONS
            //   draw the balloons after drawing all icons and lines so
            //   that balloons are drawn over lines

            // draw all none selected bubbles first, then draw the selected balloon/points
            //   could save a layer of drawing.
            for(int i = m_firstEventIdx; i <= m_lastEventIdx; i++)
            {
                if(m_eventBalloons[i] != null && !(m_mapIcons[i] is EventMapIconDeleted))
                    m_eventBalloons[i].Draw(g);
            }

            // hidden group rectangles
            for(int i = 0; i < m_hiddenGroupBorders.Count; i++)
            {
                if(m_hiddenGroupBorders[i] != null)
                    m_hiddenGroupBorders[i].Draw(g);
            }

            if(m_spanLineNoEvents != null)
                m_spanLineNoEvents.Draw(g);

            if(m_spanStart != null)
                m_spanStart.Draw(g);
        }

        // retrieve the event index from a pixel location
        public int GetEventIndexFromPoint(PointF pt)
        {
            int iIdx = -1;

            // Searches all events, including ones outside the visible range. The lowest index wins
            // when the hit areas overlap.
            for(int i = 0; i < m_mapIcons.Count; i++)
            {
                if(m_mapIcons[i] != null)
                {
                    if(m_mapIcons[i].HitTest(pt) || m_eventBalloons[i].HitTest(pt))
                    {
                        iIdx = i;
                        break;
                    }
                }
            }

            return iIdx;
        }

        public static bool IsPass(ResultStatus stat)
        {
            switch(stat)
            {
                // all of the pass event types!
                case ResultStatus.Pass:
                    return true;
            }

            return false;
        }

        public static bool IsFail(ResultStatus stat)
        {
            switch(stat)
            {
                // all fail event types
                case ResultStatus.Fail:
                case ResultStatus.Invalid:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Any status that is neither pass nor fail counts as info.
        /// </summary>
        public static bool IsInfo(ResultStatus stat)
        {
            return !IsPass(stat) && !IsFail(stat);
        }
    }
}
