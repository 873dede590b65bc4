namespace LinkWare
{
    using System;
    using TesterInterfaceBase;
    using TextLib;

    /// <summary>
    /// This class holds the information about an Otdr trace.
    /// </summary>
    public class OtdrTraceInfo
    {
        /// <summary>
        /// This is the fiber info for this trace.
        /// </summary>
        private OtdrFiberInfo m_fiberInfo;

        /// <summary>
        /// This is the date of the OtdrTrace.
        /// </summary>
        private System.DateTime m_date;

        /// <summary>
        /// This is the tester of the OtdrTrace.
        /// </summary>
        private Tester m_tester;

        /// <summary>
        /// This is the operator of the OtdrTrace.
        /// </summary>
        private string m_oper;

        /// <summary>
        /// This is the wavelength of the OtdrTrace.
        /// </summary>
        private int m_waveLength;

        /// <summary>
        /// This is the end of the OtdrTrace.
        /// </summary>
        private FiberEnd m_end;

        /// <summary>
        /// This is the overall results of the OtdrTrace.
        /// </summary>
        private OtdrOverallResults m_overallResults;

        /// <summary>
        /// This is the event table of the OtdrTrace.
        /// </summary>
        private OtdrEventTable m_eventTbl;

        /// <summary>
        /// This is the display object of the OtdrTrace.
        /// </summary>
        private GraphTrace m_graphTrace;

        /// <summary>
        /// This is the OTDR test settings.
        /// </summary>
        private OtdrSettings m_settings;

        // The following are display state of this trace - independent 
        // of what the display state of the fiber on which this trace is.
        // This display state allows us to overlay traces from the same
        // fiber on the same graph.

        private FiberTraceDisplayState m_traceDisplayState;

        /// <summary>
        /// This constructor must provide the fiber info, wavelength and the end number.
        /// </summary>
        public OtdrTraceInfo(OtdrFiberInfo fibInfo, int wl, FiberEnd end)
        {
            // The constructor dereferences the fiber info below without a check, so fibInfo must
            // not be null, even though later members test for null.
            m_fiberInfo = fibInfo;
            m_waveLength = wl;
            m_end = end;

            // Only assign a date when we set the trace.  Do not assign the current time on create, as
            // this could get used inadvertently when combining LWthe sent with LWR threads and the
            // user may not be in all tabs to see that a date was wrongly added.
            // On new trace creation it can't be used for anything else currently.
            m_date = LwDataDate.DateTimeNotSet;

            // No graph trace or event table exists until one is assigned; while they are null, the
            // members that use them return defaults (-1, 0.0, false, null).
            m_graphTrace = null;
            m_eventTbl = null;
            m_traceDisplayState = new FiberTraceDisplayState();

            // A trace on a non-viewable fiber starts non-viewable too; otherwise it keeps the
            // defaults of the fresh display state.
            if (m_fiberInfo.DisplayState.IsNonViewable)
            {
                m_traceDisplayState.NonViewable();
            }
        }

        /// <summary>
        /// ToString.
        /// </summary>
        public override string ToString()
        {
            // The fiber ID is included whenever there is one, e.g. fiber "A1" at 1310 gives "A1
            // 1310nm " followed by the end text.
            return TraceName(true);
        }

        /// <summary>
        /// This gets the FiberInfo object.
        /// </summary>
        public OtdrFiberInfo FiberInfo
        {
            get
            {
                return m_fiberInfo;
            }
        }

        /// <summary>
        /// This gets the wavelength of the OtdrTrace.
        /// </summary>
        public int Wavelength
        {
            get
            {
                return m_waveLength;
            }
        }

        /// <summary>
        /// This gets the wavelength of the OtdrTrace.
        /// </summary>
        public int WavelengthIndex
        {
            get
            {
                // Six wavelengths share three slots: 850 and 1310 map to 0, 1300 and 1550 to 1,
                // and 1490 and 1625 to 2.
                switch (m_waveLength)
                {
                    case 850:
                    case 1310:
                        return 0;

                    case 1300:
                    case 1550:
                        return 1;

                    case 1490:
                    case 1625:
                        return 2;
                }

                // Any other wavelength falls back to index 0, the same slot as 850 and 1310.
                return 0;
            }
        }

        /// <summary>
        /// This is the display status.
        /// </summary>
        public FiberTraceDisplayState DisplayState
        {
            get
            {
                return m_traceDisplayState;
            }
        }

        /// <summary>
        /// This is the end number of the OtdrTrace.
        /// </summary>
        public FiberEnd End
        {
            get
            {
                return m_end;
            }
        }

        /// <summary>
        /// This is the date of the OtdrTrace.
        /// </summary>
        public System.DateTime Date
        {
            get
            {
                return m_date;
            }

            set
            {
                m_date = value;
            }
        }

        /// <summary>
        /// This is the tester of the OtdrTrace.
        /// </summary>
        public Tester Tester
        {
            get
            {
                return m_tester;
            }

            set
            {
                m_tester = value;
            }
        }

        /// <summary>
        /// This is the operator of the OtdrTrace.
        /// </summary>
        public string Operator
        {
            get
            {
                return m_oper;
            }

            set
            {
                m_oper = value;
            }
        }

        /// <summary>
        /// This is the display object for this TraceInfo.
        /// </summary>
        public GraphTrace Trace
        {
            get
            {
                return m_graphTrace;
            }

            set
            {
                m_graphTrace = value;

                // If the tracd has changed, update the pen color.
                if (m_graphTrace != null)
                {
                    // The pen colour is derived from display state, end and wavelength, so a newly
                    // attached trace must be recoloured; assigning null leaves nothing to colour.
                    m_graphTrace.PenColor = TraceViewerColorsAndImages.TraceColor(m_traceDisplayState, m_end, m_waveLength);
                }
            }
        }

        /// <summary>
        /// This is the overall results of the OtdrTrace.
        /// </summary>
        public OtdrOverallResults OverallResults
        {
            get
            {
                return m_overallResults;
            }

            set
            {
                m_overallResults = value;
            }
        }

        /// <summary>
        /// This is the event table of the OtdrTrace.
        /// </summary>
        public OtdrEventTable EventTable
        {
            get
            {
                return m_eventTbl;
            }

            set
            {
                m_eventTbl = value;
            }
        }

        /// <summary>
        /// This gets access to the span data.
        /// </summary>
        private OtdrSpan Span
        {
            get
            {
                // We don't know if the span data is valid until we check it but this
                // access is used from numerous places, so to make displaying this
                // much easier, we will always return a Span object.
                if (m_fiberInfo == null || m_fiberInfo.Span == null)
                {
                    // A new empty span is returned when none exists, so callers never need a null
                    // check; it is not stored, so nothing written to it is kept.
                    return new OtdrSpan();
                }

                return m_fiberInfo.Span;
            }
        }

        /// <summary>
        /// This returns true if the span has locations.
        /// </summary>
        public bool IsSpan
        {
            get
            {
                return Span.IsValidLocation;
            }
        }

        /// <summary>
        /// This returns if the span has been modified.
        /// </summary>
        public bool IsSpanModified
        {
            get
            {
                return Span.IsUnsaved;
            }
        }

        /// <summary>
        /// The tester may contain a span but not the orignal span.
        /// </summary>
        public bool IsTesterSpanRestorable
        {
            get
            {
                return Span.IsTesterSpanRestorable;
            }
        }

        /// <summary>
        /// This sets or gets the span location as the tester has it.
        /// End 1 = 0/0 and End 2 = Trace/Trace, except for flipping.
        /// </summary>
        public OtdrSpanLocation SpanLocationTester
        {
            get
            {
                // The tester location ignores flipping; SpanLocation below takes the graph trace's
                // flip into account.
                return Span.GetLocationTester(m_end, UnitMgr.LengthOptionIsFeet());
            }
        }

        /// <summary>
        /// This sets or gets the span location as PC has it.
        /// End 1 = 0/0 and End 2 = Trace/Trace, except for flipping.
        /// </summary>
        public OtdrSpanLocation SpanLocation
        {
            get
            {
                // With no graph trace attached, the trace counts as unflipped.
                bool fl = (m_graphTrace != null) ? m_graphTrace.IsFlipped : false;
                return Span.GetLocation(m_end, UnitMgr.LengthOptionIsFeet(), fl);
            }
        }

        /// <summary>
        /// This gets the Test Settings.
        /// </summary>
        public OtdrSettings Settings
        {
            get
            {
                return m_settings;
            }

            set
            {
                m_settings = value;
            }
        }

        /// <summary>
        /// This gets the fiber ID.
        /// </summary>
        public string FiberID
        {
            get
            {
                if (m_fiberInfo == null)
                {
                    // An empty ID makes TraceName drop the fiber part of the name.
                    return "";
                }

                return m_fiberInfo.FiberID;
            }
        }

        /// <summary>
        /// This gets the corresponding index in the view which this fiber is in.
        /// </summary>
        public int FiberListIndex
        {
            get
            {
                if (m_fiberInfo == null)
                {
                    // -1 means the trace has no owning fiber.
                    return -1;
                }

                return m_fiberInfo.ListIndex;
            }
        }

        /// <summary>
        /// This gets the corresponding index in the view which this trace is in.
        /// </summary>
        public int TraceIndex
        {
            get
            {
                if (m_fiberInfo == null)
                {
                    return -1;
                }

                // This is the position of this trace within its own fiber, not within the whole
                // view.
                return m_fiberInfo.GetTraceInfoIndex(this);
            }
        }

        /// <summary>
        /// This checks to see if this trace info matches both end and wavelength.
        /// </summary>
        public bool IsThisMe(FiberEnd end, int wl)
        {
            // Within a fiber, a trace is identified by its end plus its wavelength, not by
            // reference.
            return (m_end == end && m_waveLength == wl);
        }

        /// <summary>
        /// This gets the range on the Y scale.
        /// </summary>
        public double RangeY
        {
            get
            {
                if (m_graphTrace == null)
                {
                    // 0.0 when no graph trace is attached.
                    return 0.0;
                }

                return m_graphTrace.RangeY;
            }
        }

        /// <summary>
        /// This tells us if this trace is flipped.
        /// </summary>
        public bool IsFlipped
        {
            get
            {
                return (m_graphTrace != null) ? m_graphTrace.IsFlipped : false;
            }
        }

        /// <summary>
        /// This gives us the name to use for the near end display. (End1 or End2).
        /// </summary>
        public string GraphNearEndName
        {
            get
            {
                if (m_fiberInfo != null)
                {
                    // An End1 trace shows End1 at the near end whether flipped or not; an End2
                    // trace shows End2 near only while unflipped.
                    if (m_end != FiberEnd.End2 || IsFlipped)
                    {
                        return m_fiberInfo.End1Name;
                    }

                    return m_fiberInfo.End2Name;
                }

                // Without fiber info, the same rule picks the generic end texts instead of the
                // fiber's end names.
                if (m_end != FiberEnd.End2 || IsFlipped)
                {
                    return Txt.END1;
                }
                else
                {
                    return Txt.END2;
                }
            }
        }

        /// <summary>
        /// This gives us the name to use for the far end display. (End1 or End2).
        /// </summary>
        public string GraphFarEndName
        {
            get
            {
                if (m_fiberInfo != null)
                {
                    // This mirrors GraphNearEndName, so the far end always shows the other name of
                    // the pair.
                    if (m_end != FiberEnd.End2 || IsFlipped)
                    {
                        return m_fiberInfo.End2Name;
                    }

                    return m_fiberInfo.End1Name;
                }

                if (m_end != FiberEnd.End2 || IsFlipped)
                {
                    return Txt.END2;
                }
                else
                {
                    return Txt.END1;
                }
            }
        }

        /// <summary>
        /// This marks this as active (displayed) or not.
        /// </summary>
        public void Activate(bool activate)
        {
            m_traceDisplayState.Activate(activate);

            // Update the trace color.
            if (m_graphTrace != null)
            {
                // Every display-state change must be followed by a recolour, because the pen
                // colour is derived from that state.
                m_graphTrace.PenColor = TraceViewerColorsAndImages.TraceColor(m_traceDisplayState, m_end, m_waveLength);
            }    
        }
        
        /// <summary>
        /// This puts this in the background (overlayed with another).
        /// </summary>
        public void DisplayInBackground()
        {
            m_traceDisplayState.DisplayInBackground();

            // Update the trace color.
            if (m_graphTrace != null)
            {
                m_graphTrace.PenColor = TraceViewerColorsAndImages.TraceColor(m_traceDisplayState, m_end, m_waveLength);
            }
        }

        /// <summary>
        /// This puts this as hidden.
        /// </summary>
        public void Hide()
        {
            m_traceDisplayState.Hide();

            // Update the trace color.
            if (m_graphTrace != null)
            {
                m_graphTrace.PenColor = TraceViewerColorsAndImages.TraceColor(m_traceDisplayState, m_end, m_waveLength);
            }
        }

        /// <summary>
        /// This puts this as non-viewable.
        /// </summary>
        public void Disable()
        {
            m_traceDisplayState.NonViewable();

            // Update the trace color.
            if (m_graphTrace != null)
            {
                m_graphTrace.PenColor = TraceViewerColorsAndImages.TraceColor(m_traceDisplayState, m_end, m_waveLength);
            }
        }

        #region Display state properties.
        /// <summary>
        /// This returns or sets whether tis trace is displayed and active.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return m_traceDisplayState.IsActive;
            }
        }

        /// <summary>
        /// This returns or sets whether tis trace is fixed.
        /// </summary>
        public bool IsFixed
        {
            get
            {
                return m_traceDisplayState.IsFixed;
            }
        }

        /// <summary>
        /// This returns or sets whether this trace is viewable.
        /// </summary>
        public bool IsViewable
        {
            get
            {
                return m_traceDisplayState.IsViewable;
            }
        }

        /// <summary>
        /// This returns or sets whether this trace is viewable.
        /// </summary>
        public bool IsNonViewable
        {
            get
            {
                return m_traceDisplayState.IsNonViewable;
            }
        }

        /// <summary>
        /// This returns or sets whether this trace is displayed.
        /// </summary>
        public bool IsDisplayed
        {
            get
            {
                return m_traceDisplayState.IsDisplayed;
            }
        }

        /// <summary>
        /// This returns or sets whether this trace is displayed in the background.
        /// </summary>
        public bool IsBackground
        {
            get
            {
                return m_traceDisplayState.IsBackground;
            }
        }
        #endregion

        /// <summary>
        /// This applies an input fiber display state to this trace.
        /// </summary>
        public bool ApplyFiberDisplayState(FiberTraceDisplayState fiberDisplayState, TraceOverlayOptions options)
        {
            // Missing options leave the state untouched and return false.
            if (options == null)
            {
                return false;
            }

            if (options.IsOverlayOff || options.IsOverlayWavelengths
                                     || options.IsOverlayBidirTraces)
            {
                // In these overlay modes only an active fiber shows traces. Its matching trace
                // becomes active, traces sharing the wavelength (bidirectional) or the end
                // (wavelengths) go to the background, and the rest are hidden.
                if (fiberDisplayState.IsActive)
                {
                    // If the trace is the active trace, make it active.
                    if (m_end == options.End && m_waveLength == options.Wavelength)
                    {
                        m_traceDisplayState.Activate(true);
                    }

                    // If this is overlay bidirectional, display the wavelength background trace.
                    // Orelse overlay wavelengths and on the same end, display in background.
                    // Otherwise, hide the trace.
                    else if (options.IsOverlayBidirTraces && m_waveLength == options.Wavelength)
                    {
                        m_traceDisplayState.DisplayInBackground();
                    }
                    else if (options.IsOverlayWavelengths && m_end == options.End)
                    {
                        m_traceDisplayState.DisplayInBackground();
                    }
                    else
                    {
                        m_traceDisplayState.Hide();
                    }
                }

                // If the fiber is not active, hide the trace.
                else
                {
                    m_traceDisplayState.Hide();
                }
            }

            else if (m_end == options.End && m_waveLength == options.Wavelength)
            {
                // Otherwise the matching trace copies the fiber's state. Activation follows the
                // fiber's active flag, and the fixed flag is set afterwards on top of it.
                if (fiberDisplayState.IsFixed || fiberDisplayState.IsActive)
                {
                    m_traceDisplayState.Activate(fiberDisplayState.IsActive);

                    if (fiberDisplayState.IsFixed)
                    {
                        m_traceDisplayState.Fix(true);
                    }
                }

                else if (fiberDisplayState.IsBackground)
                {
                    m_traceDisplayState.DisplayInBackground();
                }

                else if (fiberDisplayState.IsHidden)
                {
                    m_traceDisplayState.Hide();
                }

                else if (fiberDisplayState.IsNonViewable)
                {
                    m_traceDisplayState.NonViewable();
                }
            }

            // Otherwise hide it if in options for another trace.
            else if (options.IsTraceViewable(this))
            {
                // Traces that do not match are hidden if the options still allow viewing them;
                // otherwise they become non-viewable.
                m_traceDisplayState.Hide();
            }

            else
            {
                m_traceDisplayState.NonViewable();
            }

            // Update the trace color.
            if (m_graphTrace != null)
            {
                m_graphTrace.PenColor = TraceViewerColorsAndImages.TraceColor(m_traceDisplayState, m_end, m_waveLength);
            }

            // The result comes from the display state's IsModified(true), not from which branch
            // ran.
            return m_traceDisplayState.IsModified(true);
        }

        /// <summary>
        /// This activates this trace - making it the top trace.
        /// </summary>
        public bool Activate(TraceOverlayOptions options)
        {
            // A trace that is already active, or missing options, returns false without touching
            // the state.
            if (options != null && !m_traceDisplayState.IsActive)
            {
                // Unless overlaying multiple fibers or a fixed trace, always activate;
                // otherwise only activate if the end and wavelength match.
                if ((!options.IsOverlayMultipleFibers && !options.IsOverlayFixedTrace)
                     || (m_end == options.End && m_waveLength == options.Wavelength))
                {
                    m_traceDisplayState.Activate(true);

                    // Update the trace color.
                    if (m_graphTrace != null)
                    {
                        m_graphTrace.PenColor = TraceViewerColorsAndImages.TraceColor(m_traceDisplayState, m_end, m_waveLength);
                    }
                }

                // When the end/wavelength test fails, the state is untouched, but IsModified(true)
                // is still returned.
                return m_traceDisplayState.IsModified(true);
            }

            return false;
        }

        /// <summary>
        /// This deaactivates this trace - making it a background trace or hiddenn trace.
        /// </summary>
        public bool Deactivate(TraceOverlayOptions options)
        {
            if (options != null && m_traceDisplayState.IsActive)
            {
                // Overlay modes that show several traces keep the deactivated trace visible in the
                // background; other modes hide it.
                if (options.IsOverlayMultipleFibers || options.IsOverlayWavelengths)
                {
                    m_traceDisplayState.DisplayInBackground();
                }

                else
                {
                    m_traceDisplayState.Hide();
                }

                // Update the trace color.
                if (m_graphTrace != null)
                {
                    m_graphTrace.PenColor = TraceViewerColorsAndImages.TraceColor(m_traceDisplayState, m_end, m_waveLength);
                }

                return m_traceDisplayState.IsModified(true);
            }

            return false;
        }

        /// <summary>
        /// This puts together the trace name.
        /// </summary>
        public string TraceName(bool includeFiberName)
        {
            // Missing fiber info or an empty ID gives the short form, e.g. "1310nm " followed by
            // the end text.
            if (includeFiberName && FiberID != "")
            {
                return string.Format("{0} {1}nm {2}", FiberID, m_waveLength, EnumString.Text(m_end));
            }

            return string.Format("{0}nm {1}", m_waveLength, EnumString.Text(m_end));
        }

        /// <summary>
        /// This checks the selected location against other event locations to find a
        /// matching event.  Only event locations are considered.  The tolerance can
        /// be specified.  This knows about the event table.
        /// </summary>
        public int GetEventIndex(double x, bool withinEventTolerance)
        {
            if (m_eventTbl == null)
            {
                // -1 means no table, or no event matched.
                return -1;
            }

            return m_eventTbl.FindEventIndex(x, withinEventTolerance);
        }

        /// <summary>
        /// This finds the next event that is after the user's location (marker A 
        /// or cursor) that does not have detected = false.
        /// </summary>
        public int FindNextEvent(MeasParam location)
        {
            if (m_eventTbl != null)
            {
                if (location == null || !location.IsValid)
                {
                    // An unset location starts from the first event, index 0.
                    return 0;
                }

                // Determine if the next event was set and also set the
                // return index to use.
                for (int idx = 0; idx < m_eventTbl.Count; idx++)
                {
                    OtdrEvent evt = m_eventTbl[idx];

                    // Events without a valid location are skipped rather than treated as being at
                    // distance zero.
                    if (evt == null || evt.Location == null || evt.Location.IsValid == false)
                    {
                        continue;
                    }

                    // Get the distance of the next event.
                    MeasParam nextEvtDistance = UnitMgr.LengthParam(evt.Location);

                    // See if this event point is after the test marker.
                    if (nextEvtDistance.Value > location.Value + 0.05f)
                    {
                        // The event must lie more than 0.05 beyond the location, so one sitting at
                        // the marker is not picked again; e.g. with the marker at 100.00, an event
                        // at 100.03 is skipped and one at 100.06 is taken.
                        return idx;
                    }
                }
            }

            // With no later event, or no table, the search wraps around to index 0.
            return 0;
        }

        /// <summary>
        /// This gets an event object for an index.
        /// </summary>
        public OtdrEvent GetEvent(int eventIndex)
        {
            // A negative or out-of-range index, or a missing table, gives null instead of
            // throwing.
            if (m_eventTbl != null && eventIndex >= 0 && eventIndex < m_eventTbl.Count)
            {
                return m_eventTbl[eventIndex];
            }

            return null;
        }
    }
}
