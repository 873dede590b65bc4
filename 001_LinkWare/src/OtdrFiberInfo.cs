/*
 * Holds the OTDR trace records of one fiber, remembers which ends and wavelengths were measured,
 * and decides how the fiber and its traces appear in an overlay view. Fiber-level state (hidden,
 * background, active, fixed, non-viewable) lives in a FiberTraceDisplayState. The public display
 * methods change that state according to TraceOverlayOptions, then push it down to every
 * OtdrTraceInfo through UpdateTracesDisplayState, which also recolours loaded traces. Most of
 * these methods return the state's IsModified(true) result, so callers learn whether anything
 * changed. Trace data is loaded only when the fiber is first shown with an empty trace list, and a
 * span validator is fetched or cleared whenever the active state changes.
 */
using System.Collections;
using System.Collections.Generic;
using TesterInterfaceBase;

namespace LinkWare
{
    public class OtdrFiberInfo : IEnumerable
    {
        /// <summary>
        /// Callback shape for fetching plot data for one fiber end of a given record.
        /// </summary>
        public delegate TesterInterfaceBase.OtdrPlotData GetPlotDataFunction(TesterInterfaceBase.FiberEnd end, int recordIndex);

        /// <summary>
        /// Callback that fills this fiber's trace list; LoadIfNoTraces passes only the fiber, so
        /// forceReload keeps its default of false there.
        /// </summary>
        public delegate void LoadTraceDataFunction(OtdrFiberInfo fi, bool forceReload = false);

        /// <summary>
        /// Callback that supplies the span validator for a record index; OnActiveStateChange calls
        /// it with m_recIdx.
        /// </summary>
        public delegate OtdrSpanValidator GetSpanValidatorFunction(int recordIndex);

        /// <summary>
        /// Marker that IsRealTimeTrace looks for at the end of the fiber ID.
        /// </summary>
        private const string RealTimeTraceSuffix = "<RTT>";

        /// <summary>
        /// An empty m_fiberType means no explicit type, so FiberType falls back to the type derived
        /// from wavelengths.
        /// </summary>
        private string m_fiberID;
        private string m_fiberType;
        /// <summary>
        /// Measured wavelengths per end. They are merged by GetWavelengthList, compared by
        /// HasSameWavelengthInBothEnds and checked for mode by WavelengthBasedFiberType.
        /// </summary>
        private SortedWavelengthList m_wavelengthsEnd1;
        private SortedWavelengthList m_wavelengthsEnd2;

        /// <summary>
        /// Set from outside through HasEnd1 and HasEnd2. GetEndList builds on them, and
        /// ApplyDisplayOptions tests its end filter against that list.
        /// </summary>
        private bool m_hasEnd1;
        private bool m_hasEnd2;

        /// <summary>
        /// Optional end names; an empty value yields just the localized end label.
        /// </summary>
        private string m_end1Name;
        private string m_end2Name;

        private Node606APath m_loc606A;

        /// <summary>
        /// List order matters: Activate falls back to element 0, and the index-based lookups and
        /// ActivateTraceIndex address traces by position.
        /// </summary>
        private List<OtdrTraceInfo> m_traces;

        /// <summary>
        /// m_listIdx is compared with options.IndexFixedTrace to choose the fixed fiber; m_recIdx
        /// is the record passed to GetSpanValidator.
        /// </summary>
        private int m_listIdx;
        private int m_recIdx;

        /// <summary>
        /// Its ActiveStateChanged event is subscribed in the constructor and drives
        /// OnActiveStateChange.
        /// </summary>
        FiberTraceDisplayState m_fiberDisplayState;

        /// <summary>
        /// Assigned by the owner; while it is null, activation leaves m_spanValidator null because
        /// of the ?. call.
        /// </summary>
        public GetSpanValidatorFunction GetSpanValidator = null;

        OtdrSpan m_otdrSpan;

        /// <summary>
        /// Non-null only between activation and deactivation, and only if GetSpanValidator returned
        /// a validator.
        /// </summary>
        OtdrSpanValidator m_spanValidator;

        /// <summary>
        /// Starts with no ends, no wavelengths and an empty trace list with room for four traces;
        /// ends, wavelengths and traces are added afterwards.
        /// </summary>
        public OtdrFiberInfo(
            string fiberID,
            Node606APath loc,
            int listIdx,
            int recIdx,
            string end1Name,
            string end2Name,
            ResultPlatform platform)
        {
            m_fiberID = fiberID;
            m_fiberType = "";
            m_wavelengthsEnd1 = new SortedWavelengthList();
            m_wavelengthsEnd2 = new SortedWavelengthList();
            m_hasEnd1 = false;
            m_hasEnd2 = false;
            m_end1Name = end1Name;
            m_end2Name = end2Name;
            m_loc606A = loc;
            m_traces = new List<OtdrTraceInfo>(4);
            m_listIdx = listIdx;
            m_recIdx = recIdx;
            m_fiberDisplayState = new FiberTraceDisplayState();
            // Without this subscription the span validator would never be fetched or cleared on
            // activation changes.
            m_fiberDisplayState.ActiveStateChanged += OnActiveStateChange;
        }

        /// <summary>
        /// Returns the new trace, or null when a trace matching the end and wavelength already
        /// exists. So null means "already present", and the existing trace is not returned;
        /// GetTraceInfo retrieves it.
        /// </summary>
        public OtdrTraceInfo AddTraceInfo(FiberEnd end, int wl)
        {
            OtdrTraceInfo ti = GetTraceInfo(end, wl);

            if (ti == null)
            {
                ti = new OtdrTraceInfo(this, wl, end);
                m_traces.Add(ti);
                return ti;
            }
            
            return null;
        }

        /// <summary>
        /// Once the list is empty, the next Activate, DisplayInBackground or fixed-trace
        /// ApplyDisplayOptions calls the loader again through LoadIfNoTraces.
        /// </summary>
        public void ClearAllTraceInfo()
        {
            m_traces.Clear();
        }

        /// <summary>
        /// Removes by reference; does nothing if the trace is not in the list.
        /// </summary>
        public void ClearTracInfo(OtdrTraceInfo ti)
        {
            m_traces.Remove(ti);
        }

        public string FiberID { get { return m_fiberID; } set { m_fiberID = value; } }

        public bool IsRealTimeTrace
        {
            // For example, an ID ending in "<RTT>" gives true, while a null or empty ID gives
            // false without calling EndsWith.
            get { return (!string.IsNullOrEmpty(m_fiberID) && m_fiberID.EndsWith(RealTimeTraceSuffix)); }
        }

        public Node606APath Location606A { get { return m_loc606A; } }

        public int ListIndex { get { return m_listIdx; } }

        public int RecordIndex { get { return m_recIdx; } }

        public bool HasTraces()
        {
            return (m_traces.Count > 0);
        }

        public int TraceCount { get { return m_traces.Count; } }

        /// <summary>
        /// Merges the given wavelengths into End1's list; they are never removed here.
        /// </summary>
        public void AddWavelengthsEnd1(SortedWavelengthList wavelengths)
        {
            m_wavelengthsEnd1.AddWavelengths(wavelengths);
        }

        public void AddWavelengthsEnd2(SortedWavelengthList wavelengths)
        {
            m_wavelengthsEnd2.AddWavelengths(wavelengths);
        }

        public bool HasEnd1 { get { return m_hasEnd1; } set { m_hasEnd1 = value; } }

        public bool HasEnd2 { get { return m_hasEnd2; } set { m_hasEnd2 = value; } }

        public bool HasBothEnds { get { return (m_hasEnd1 && m_hasEnd2); } }

        public bool HasMultipleWavelengths
        {
            get
            {
                // True when either end alone has two or more wavelengths, for example two at End1
                // and none at End2.
                return (m_wavelengthsEnd1.Count > 1 || m_wavelengthsEnd2.Count > 1);
            }
        }

        public bool HasSameWavelengthInBothEnds
        {
            get
            {
                // A linear scan over End1's wavelengths looking for each in End2's. For example,
                // End1 {1310, 1550} and End2 {1550} gives true; an empty list at either end gives
                // false.
                List<int> wls1 = m_wavelengthsEnd1.WavelengthListInt;
                List<int> wls2 = m_wavelengthsEnd2.WavelengthListInt;

                if (wls1.Count > 0 && wls2.Count > 0)
                {
                    foreach (int wl1 in wls1)
                    {
                        if (wls2.IndexOf(wl1) != -1)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        public string End1Name
        {
            get
            {
                // With a name set, the result is the localized End 1 label, a colon and the name;
                // without one, just the label.
                if (string.IsNullOrEmpty(m_end1Name))
                {
                    return TextLib.Txt.END1;
                }
                return string.Format("{0}: {1}", TextLib.Txt.END1, m_end1Name);
            }
        }

        public string End2Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_end2Name))
                {
                    return TextLib.Txt.END2;
                }
                return string.Format("{0}: {1}", TextLib.Txt.END2, m_end2Name);
            }
        }

        public bool HasEnd(FiberEnd end)
        {
            // FiberEnd.None, or any other value, always gives false.
            return ((end == FiberEnd.End1 && m_hasEnd1) || (end == FiberEnd.End2 && m_hasEnd2));
        }

        public bool IsViewable { get { return m_fiberDisplayState.IsViewable; } }

        public FiberTraceDisplayState DisplayState { get { return m_fiberDisplayState; } }

        public bool IsActive { get { return m_fiberDisplayState.IsActive; } }

        public bool IsFixed { get { return m_fiberDisplayState.IsFixed; } }

        public bool IsDisplayed { get { return m_fiberDisplayState.IsDisplayed; } }

        public bool IsBackground { get { return m_fiberDisplayState.IsBackground; } }

        public OtdrSpan Span
        {
            get { return m_otdrSpan; }
            set{ m_otdrSpan = value; }
        }

        public OtdrSpanValidator SpanValidator { get { return m_spanValidator; } }

        /// <summary>
        /// Hides the fiber and every trace directly. Unlike Hide(options), it skips
        /// ApplyFiberDisplayState, does not recolour pens and returns no modified flag.
        /// </summary>
        public void Hide()
        {
            m_fiberDisplayState.Hide();
            foreach (OtdrTraceInfo ti in m_traces)
            {
                ti.Hide();
            }
        }

        /// <summary>
        /// Acts only on a viewable fiber that is not yet active; otherwise it just reports
        /// IsModified(true).
        /// </summary>
        public bool Activate(TraceOverlayOptions options, LoadTraceDataFunction loadTraceData)
        {
            if (!m_fiberDisplayState.IsActive && m_fiberDisplayState.IsViewable)
            {
                // Traces are loaded before the state change so that UpdateTracesDisplayState below
                // has traces to update.
                LoadIfNoTraces(loadTraceData);
                m_fiberDisplayState.Activate(true);
                // Traces must take on the new fiber state before ActiveTrace is read, because
                // ActiveTrace looks for a trace flagged active.
                UpdateTracesDisplayState(options); 
                // When no trace became active and the view is not overlaying multiple fibers, the
                // first trace in list order is made active.
                if (ActiveTrace == null && m_traces != null && m_traces.Count > 0 && !options.IsOverlayMultipleFibers)
                {
                    m_traces[0].Activate(true);
                }
            }

            return m_fiberDisplayState.IsModified(true);
        }

        /// <summary>
        /// Each trace derives its own state from the fiber state and options. Pen colour is then
        /// recomputed from the trace's new state, end and wavelength. Traces without loaded plot
        /// data get only the state.
        /// </summary>
        public void UpdateTracesDisplayState(TraceOverlayOptions options)
        {
            foreach (OtdrTraceInfo ti in m_traces)
            {
                ti.ApplyFiberDisplayState(m_fiberDisplayState, options);
                if (ti.Trace != null)
                {
                    ti.Trace.PenColor = TraceViewerColorsAndImages.TraceColor(ti.DisplayState, ti.End, ti.Wavelength);
                }
            }
        }

        /// <summary>
        /// For an active fiber only. In the off, bidirectional and wavelength modes the fiber is
        /// hidden through Hide(options), whose result is returned. In fixed-trace mode the fixed
        /// fiber stays fixed and loses only its active flag, while any other fiber is hidden. In
        /// every other mode the fiber drops to the background.
        /// </summary>
        public bool Deactivate(TraceOverlayOptions options)
        {
            if (m_fiberDisplayState.IsActive)
            {
                if (options.IsOverlayOff || options.IsOverlayBidirTraces || options.IsOverlayWavelengths)
                {
                    return Hide(options);
                }

                if (options.IsOverlayFixedTrace)
                {
                    if (m_fiberDisplayState.IsFixed)
                    {
                        m_fiberDisplayState.Activate(false);
                    }
                    else
                    {
                        m_fiberDisplayState.Hide();
                    }
                }
                else
                {
                    m_fiberDisplayState.DisplayInBackground();
                }

                UpdateTracesDisplayState(options);
            }
            return m_fiberDisplayState.IsModified(true);
        }

        /// <summary>
        /// Only in fiber-group mode and only for a viewable, inactive fiber. A hidden member of the
        /// active group is shown in the background, loading traces if needed, and a background
        /// non-member is hidden. Every other case returns false.
        /// </summary>
        public bool ApplyGroup(TraceOverlayOptions options, LoadTraceDataFunction loadTraceData)
        {
            // The active fiber is left unchanged.
            if (options.IsOverlayFiberGroups && m_fiberDisplayState.IsViewable && !m_fiberDisplayState.IsActive)
            {
                if (options.IsInActiveGroup(this) && m_fiberDisplayState.IsHidden)
                {
                    return DisplayInBackground(loadTraceData, options);
                }
                else
                {
                    if (!options.IsInActiveGroup(this) && m_fiberDisplayState.IsBackground)
                    {
                        m_fiberDisplayState.Hide();
                        UpdateTracesDisplayState(options);
                        return m_fiberDisplayState.IsModified(true);
                    }
                }
            }

            return false;
        }

        public bool ApplyUserSelected(TraceOverlayOptions options, LoadTraceDataFunction loadTraceData)
        {
            // Short-circuit evaluation means DisplayInBackground, and any trace load, runs only in
            // selected-fibers mode for a viewable fiber.
            return (options.IsOverlaySelectedFibers && 
                m_fiberDisplayState.IsViewable && 
                DisplayInBackground(loadTraceData, options));
        }

        /// <summary>
        /// Returns false without updating traces when the fiber is not displayed. With
        /// backgroundOnly, an active or fixed fiber keeps its state, but its traces are still
        /// refreshed and the modified flag is still reported.
        /// </summary>
        public bool Hide(TraceOverlayOptions options, bool backgroundOnly = false)
        {
            if (m_fiberDisplayState.IsDisplayed)
            {
                if (!backgroundOnly || m_fiberDisplayState.IsBackground)
                {
                    m_fiberDisplayState.Hide();
                }
                UpdateTracesDisplayState(options);
                return m_fiberDisplayState.IsModified(true);
            }
            return false;
        }

        /// <summary>
        /// Changes only a hidden fiber. An active, fixed or background fiber is left as it is,
        /// though IsModified(true) is still returned.
        /// </summary>
        public bool DisplayInBackground(LoadTraceDataFunction loadTraceData, TraceOverlayOptions options)
        {
            if (m_fiberDisplayState.IsHidden)
            {
                LoadIfNoTraces(loadTraceData);
                m_fiberDisplayState.DisplayInBackground();
                UpdateTracesDisplayState(options);
            }
            return m_fiberDisplayState.IsModified(true);
        }

        /// <summary>
        /// Works only on an active fiber. It activates the viewable trace at traceIndex and does
        /// not touch the other traces. It returns true only when that trace was activated, so an
        /// out-of-range or non-viewable index gives false.
        /// </summary>
        public bool ActivateTraceIndex(int traceIndex, TraceOverlayOptions options)
        {
            if (m_fiberDisplayState.IsActive)
            {
                bool tracesModified = false;
                for (int i = 0; i < m_traces.Count; i++)
                {
                    // Non-viewable traces are left unchanged.
                    if (m_traces[i].IsNonViewable)
                    {
                    }
                    // Activate the selected viewable trace.
                    else if (i == traceIndex && m_traces[i].IsViewable)
                    {
                        m_traces[i].Activate(true);
                        tracesModified = true;
                    }
                }

                return tracesModified;
            }
            return false;
        }

        public bool SomeTracesNotViewable
        {
            get
            {
                foreach (OtdrTraceInfo tinfo in m_traces)
                {
                    // Null entries are skipped rather than counted as not viewable.
                    if (tinfo != null && !tinfo.IsViewable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public FiberEnd ActiveEnd
        {
            get
            {
                // Returns the end of the first active trace, or None when the fiber is inactive or
                // no trace is active.
                if (IsActive)
                {
                    foreach (OtdrTraceInfo tinfo in m_traces)
                    {
                        if (tinfo.IsActive)
                        {
                            return tinfo.End;
                        }
                    }
                }
                return FiberEnd.None;
            }
        }

        public int ActiveWavlength
        {
            get
            {
                // Same search as ActiveEnd; 0 is the result when nothing is active.
                if (IsActive)
                {
                    foreach (OtdrTraceInfo tinfo in m_traces)
                    {
                        if (tinfo.IsActive)
                        {
                            return tinfo.Wavelength;
                        }
                    }
                }
                return 0;
            }
        }

        public string FiberType
        {
            // An explicitly set type wins; setting it back to "" restores the derived type.
            get { if (m_fiberType != "") return m_fiberType; else return WavelengthBasedFiberType; }
            set { m_fiberType = value; }
        }

        public string WavelengthBasedFiberType
        {
            get
            {
                // Multimode is checked first, so a multimode wavelength at either end makes the
                // fiber multimode even if the other end reads single mode. Neither case gives "".
                if (m_wavelengthsEnd1.IsMultiMode || m_wavelengthsEnd2.IsMultiMode)
                {
                    return TextLib.Txt.MULTIMODE;
                }
                if (m_wavelengthsEnd1.IsSingleMode || m_wavelengthsEnd2.IsSingleMode)
                {
                    return TextLib.Txt.SINGLEMODE;
                }
                return "";
            }
        }

        /// <summary>
        /// Matching is left to IsThisMe; the first match in list order is returned.
        /// </summary>
        public OtdrTraceInfo GetTraceInfo(FiberEnd end, int wl)
        {
            foreach (OtdrTraceInfo ti in m_traces)
            {
                if (ti != null && ti.IsThisMe(end, wl))
                {
                    return ti;
                }
            }
            return null;
        }

        /// <summary>
        /// Bounds-checked, so the -1 from the index lookups becomes null.
        /// </summary>
        public OtdrTraceInfo GetTraceInfo(int i)
        {
            if (i >= 0 && i < m_traces.Count)
            {
                return m_traces[i];
            }
            return null;
        }

        public OtdrTraceInfo ActiveTrace
        {
            get
            {
                if (m_fiberDisplayState.IsActive)
                {
                    foreach (OtdrTraceInfo tinfo in m_traces)
                    {
                        if (tinfo.IsActive)
                        {
                            return tinfo;
                        }
                    }
                }
                return null;
            }
        }

        public OtdrTraceInfo FixedTrace
        {
            get
            {
                if (m_fiberDisplayState.IsFixed)
                {
                    foreach (OtdrTraceInfo tinfo in m_traces)
                    {
                        if (tinfo.IsFixed)
                        {
                            return tinfo;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Prefers a trace at the requested end and otherwise takes the same wavelength index at
        /// another end; null if neither exists.
        /// </summary>
        public OtdrTraceInfo GetEquivTraceInfo(int wavelengthIdx, FiberEnd end)
        {
            int i = GetEquivTraceInfoIndex(wavelengthIdx, end);
            return GetTraceInfo(i);
        }

        // We can't use the OtdrFiberInfo.GetTraceInfo function when we are changing the location of the trace info
        public int GetTraceInfoIndex(int wavelengthIdx, FiberEnd end)
        {
            // Matches on WavelengthIndex and End rather than the wavelength value; -1 when nothing
            // matches.
            for (int i = 0; i < m_traces.Count; i++)
            {
                if (m_traces[i] != null && m_traces[i].WavelengthIndex == wavelengthIdx &&
                    m_traces[i].End == end)
                {
                    return i;
                }
            }
            return -1;
        }

        // We can't use the OtdrFiberInfo.GetTraceInfo function when we are changing the location of the trace info
        public int GetTraceInfoIndexOtherEnd(int wavelengthIdx, FiberEnd end)
        {
            // With None, returns -1 at once; otherwise returns the first trace at the same
            // wavelength index whose end differs from the one given.
            if (end != FiberEnd.None)
            {
                for (int i = 0; i < m_traces.Count; i++)
                {
                    if (m_traces[i] != null && m_traces[i].WavelengthIndex == wavelengthIdx &&
                        m_traces[i].End != end)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Unlike the index lookups above, this compares the actual wavelength value.
        /// </summary>
        public bool HasEndAndWavelength(FiberEnd end, int wavelength)
        {
            for (int i = 0; i < m_traces.Count; i++)
            {
                if (m_traces[i] != null && m_traces[i].Wavelength == wavelength &&
                    m_traces[i].End == end)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Example: the traces are [End1 at index 0, End2 at index 1] and the request is (1, End1).
        /// GetTraceInfoIndex gives -1, and the other-end search then returns position 1.
        /// </summary>
        public int GetEquivTraceInfoIndex(int wavelengthIdx, FiberEnd end)
        {
            int idx = GetTraceInfoIndex(wavelengthIdx, end);
            if (idx == -1)
            { 
                idx = GetTraceInfoIndexOtherEnd(wavelengthIdx, end); 
            }
            return idx;
        }

        /// <summary>
        /// Position in the list, or -1 when the trace is not in it.
        /// </summary>
        public int GetTraceInfoIndex(OtdrTraceInfo ti)
        {
            return m_traces.IndexOf(ti);
        }

        public bool IsTraceViewable(int i)
        {
            return (i >= 0 && i < m_traces.Count && m_traces[i] != null && m_traces[i].IsViewable);
        }

        /// <summary>
        /// First pass: returns the first viewable trace at the requested end, or at any end for
        /// None. The flag is set when a viewable trace is seen at a different end.
        /// </summary>
        public OtdrTraceInfo GetFirstViewableTraceInfo(FiberEnd endToActivate = FiberEnd.None)
        {
            bool anyTracesAtRequestedEnd = false;
            for (int i = 0; i < m_traces.Count; i++)
            {
                if (m_traces[i] != null && m_traces[i].IsViewable)
                {
                    if (endToActivate == FiberEnd.None || m_traces[i].End == endToActivate)
                    {
                        return m_traces[i];
                    }

                    anyTracesAtRequestedEnd = true;
                }
            }

            // If cannot find one, then ignore the end
            if (anyTracesAtRequestedEnd && endToActivate != FiberEnd.None)
            {
                return GetFirstViewableTraceInfo(FiberEnd.None);
            }

            return null;
        }

        // Implement the IEnumberable interface
        public IEnumerator GetEnumerator()
        {
            // Iterate over the list of traces.
            foreach (OtdrTraceInfo ti in m_traces)
            {
                if (ti != null)
                {
                    yield return ti;
                }
            }
        }

        /// <summary>
        /// True when any trace with loaded plot data reports an offset.
        /// </summary>
        public bool IsOffset()
        {
            foreach (OtdrTraceInfo ti in m_traces)
            {
                if (ti != null && ti.Trace != null && ti.Trace.IsOffset())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both ends are merged into a new list, so the per-end lists are not altered. The default
        /// of 0 excludes only a stored wavelength of 0. For example, End1 {850} and End2 {1300}
        /// with ignoreWavlength 850 gives {1300}.
        /// </summary>
        public List<int> GetWavelengthList(int ignoreWavlength = 0)
        {
            SortedWavelengthList wl = new SortedWavelengthList();
            wl.AddWavelengths(m_wavelengthsEnd1);
            wl.AddWavelengths(m_wavelengthsEnd2);
            List<int> allWl = wl.WavelengthListInt;
            List<int> wlList = new List<int>();
            foreach (int ewl in allWl)
            {
                if (ewl != ignoreWavlength)
                {
                    wlList.Add(ewl);
                }
            }
            return wlList;
        }

        /// <summary>
        /// End1, if present, always comes before End2; the list is empty when neither end is set.
        /// </summary>
        public List<FiberEnd> GetEndList()
        {
            List<FiberEnd> ends = new List<FiberEnd>();
            if (m_hasEnd1)
            {
                ends.Add(FiberEnd.End1);
            }
            if (m_hasEnd2)
            {
                ends.Add(FiberEnd.End2);
            }
            return ends;
        }

        /// <summary>
        /// Returns null for None or any other end value, which ApplyDisplayOptions treats as
        /// non-viewable. Otherwise it returns a copy the caller may modify.
        /// </summary>
        public List<int> GetWavelengthList(FiberEnd end)
        {
            if (end != FiberEnd.End1 && end != FiberEnd.End2)
            {
                return null;
            }

            return new List<int>((end == FiberEnd.End1) ? m_wavelengthsEnd1.WavelengthListInt : m_wavelengthsEnd2.WavelengthListInt);
        }


        /// <summary>
        /// Unlike ApplyGroup, this loads no traces and skips UpdateTracesDisplayState. Viewable
        /// traces are set to background or hidden directly, and true is returned when the fiber
        /// state flipped, rather than IsModified.
        /// </summary>
        public bool OnFiberGroupChanged(TraceOverlayOptions options)
        {
            if (options.IsOverlayFiberGroups && !m_fiberDisplayState.IsActive && m_fiberDisplayState.IsViewable)
            {
                bool displayStateChanged = false;
                bool isInGroup = options.IsInActiveGroup(this);
                if (isInGroup && m_fiberDisplayState.IsHidden)
                {
                    m_fiberDisplayState.DisplayInBackground();
                    displayStateChanged = true;
                }
                else if (!isInGroup && m_fiberDisplayState.IsDisplayed)
                {
                    m_fiberDisplayState.Hide();
                    displayStateChanged = true;
                }

                if (displayStateChanged)
                {
                    foreach (OtdrTraceInfo ti in m_traces)
                    {
                        if (ti.IsViewable)
                        {
                            if (isInGroup)
                            {
                                ti.DisplayInBackground();
                            }
                            else
                            {
                                ti.Hide();
                            }
                        }
                    }
                    return true;
                }
            }

            return false;
        }

        // Determine fiber and trace displays
        public bool ApplyDisplayOptions(TraceOverlayOptions options, LoadTraceDataFunction loadTraceData)
        {
            if (options == null)
            {
                return false;
            }

            // Only set if group is active because if not, is off by default or group is not being used
            bool isInOverlayedGroup = false;
            if (options.IsOverlayFiberGroups)
            {
                isInOverlayedGroup = options.IsInActiveGroup(this);
            }

            // The alternate-group flag is refreshed on every call, whatever the overlay mode.
            m_fiberDisplayState.AlternateGroup(options.IsInAlternateGroup(this));

            bool forceFiberModified = false;
            // Modes that do not overlay fibers: an active fiber keeps its state but is forced to
            // count as modified, so its traces are re-evaluated; every other fiber is hidden.
            if (options.IsOverlayOff || options.IsOverlayWavelengths || options.IsOverlayBidirTraces)
            {
                if (m_fiberDisplayState.IsActive)
                {
                    forceFiberModified = true;
                }
                else
                {
                    m_fiberDisplayState.Hide();
                }
            }
            else
            {
                // Apply filters first.
                m_fiberDisplayState.EndFilter = options.End;
                m_fiberDisplayState.WavelengthFilter = options.Wavelength;

                List<FiberEnd> ends = GetEndList();
                List<int> wavelengths = GetWavelengthList(options.End);

                // Example: options.End is End2 with wavelength 1550, but the fiber has only End1.
                // End2 is missing from ends, so the fiber becomes non-viewable. An invalid end
                // also gives a null wavelength list and the same result.
                if (ends.IndexOf(options.End) == -1 || wavelengths == null || wavelengths.IndexOf(options.Wavelength) == -1)
                {
                    m_fiberDisplayState.NonViewable();
                }
                else if (m_fiberDisplayState.IsActive)
                {
                    if (options.IsOverlayFixedTrace)
                    {
                        // An active fiber keeps its active state, and its fixed flag follows
                        // whether its list index equals the fixed index.
                        m_fiberDisplayState.Fix((m_listIdx == options.IndexFixedTrace));
                    }
                    forceFiberModified = true;
                }
                else if (options.IsOverlayFixedTrace)
                {
                    // Only the fiber whose list index matches is loaded and fixed; all others are
                    // hidden.
                    if (m_listIdx == options.IndexFixedTrace)
                    {
                        LoadIfNoTraces(loadTraceData);
                        m_fiberDisplayState.Fix(true);
                    }
                    else
                    {
                        m_fiberDisplayState.Hide();
                    }
                }
                else if (options.IsOverlaySelectedFibers)
                {
                    // Selected fibers start hidden here; ApplyUserSelected is what displays them.
                    m_fiberDisplayState.Hide();
                }
                else if (options.IsOverlayFiberGroups)
                {
                    if (isInOverlayedGroup)
                    {
                        m_fiberDisplayState.DisplayInBackground();
                    }
                    else
                    {
                        m_fiberDisplayState.Hide();
                    }
                }
            }

            // IsModified(true) is called on every path, before the forced flag can override its
            // result.
            bool fiberModified = m_fiberDisplayState.IsModified(true);
            if (forceFiberModified)
            {
                fiberModified = true;
            }

            // Traces must be updated if the fiber was modified
            if (fiberModified)
            {
                UpdateTracesDisplayState(options);
            }

            return fiberModified;
        }

        /// <summary>
        /// Mean RangeY over displayed traces, and 0.0 when none are displayed. For example,
        /// displayed ranges of 10 and 20 give 15.
        /// </summary>
        public double AverageDisplayedTraceRangeY()
        {
            double sum = 0.0;
            int count = 0;
            foreach (OtdrTraceInfo ti in m_traces)
            {
                if (ti != null && ti.IsDisplayed)
                {
                    sum += ti.RangeY;
                    count++;
                }
            }
            return count > 0 ? sum / (double)count : 0.0;
        }

        public int DisplayedTraceCount()
        {
            int count = 0;
            foreach (OtdrTraceInfo ti in m_traces)
            {
                if (ti != null && ti.IsDisplayed)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Scans the whole list, so the last active trace wins, and otherwise the last displayed
        /// one. Unlike ActiveTrace, it does not require the fiber itself to be active.
        /// </summary>
        public OtdrTraceInfo ActiveOrDisplayedTrace
        {
            get
            {
                OtdrTraceInfo activeTi = null;
                OtdrTraceInfo displayedTi = null;

                foreach (OtdrTraceInfo ti in m_traces)
                {
                    if (ti != null)
                    {
                        if (ti.IsActive)
                        {
                            activeTi = ti;
                        }
                        else if (ti.IsDisplayed)
                        {
                            displayedTi = ti;
                        }
                    }
                }

                return (activeTi ?? displayedTi);
            }
        }

        /// <summary>
        /// True as soon as any trace reports IsSpan.
        /// </summary>
        public bool IsSpan
        {
            get
            {
                foreach (OtdrTraceInfo ti in m_traces)
                {
                    if (ti.IsSpan)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Loads only into an empty list and only when a loader is given; existing traces are never
        /// reloaded here.
        /// </summary>
        void LoadIfNoTraces(LoadTraceDataFunction loadTraces)
        {
            if (m_traces.Count == 0 && loadTraces != null)
            {
                loadTraces(this);
            }
        }

        /// <summary>
        /// Activation fetches the validator for this record, which stays null if no callback is
        /// set; deactivation clears it, so SpanValidator is null whenever the fiber is inactive.
        /// </summary>
        void OnActiveStateChange(bool activated)
        {
            if (activated)
            {
                m_spanValidator = GetSpanValidator?.Invoke(m_recIdx);
            }
            else
            {
                m_spanValidator = null;
            }
        }
    }
}
