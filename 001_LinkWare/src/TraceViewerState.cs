/*
 * Keeps the shared state of an OTDR trace viewer and relays changes to the user interface through
 * events. It has two stores: a markers state (cursor, mark and two span markers) and a trace data
 * manager that owns the fibers, traces and display options. Public methods change one of these
 * stores and then raise the events that match the change. Fiber display changes flow back through
 * OnFiberDisplayChanges, which is passed to the manager as a callback. Initialize loads a file
 * into the manager, announces the fiber list, activates the first fiber and applies the display
 * options. Later calls work on the state that Initialize built.
 */
using System;
using System.Collections.Generic;
using LinkWareData;
using TesterInterfaceBase;
using ZedGraph;

namespace LinkWare
{
    // Events for communication between TvFiberList, tvFiberInfoPanel etc. 
    public delegate void TraceViewerStateChangeHandler();
    public delegate void TraceInfoChangeHandler(OtdrTraceInfo changedTraceInfo);
    public delegate void FiberInfoChangeHandler(OtdrFiberInfo changedFiberInfo);
    public delegate void FiberListHandler(List< OtdrFiberInfo> fibers);

    /// <summary>
    /// Every mutator follows the same pattern: change the marker state or the manager first, then
    /// raise events. Subscribers that read properties in their handlers therefore see the updated
    /// values.
    /// </summary>
    public class TraceViewerState
    {
        // messages sent to all parts of user interface 

        // General
        public event FiberListHandler FiberListBuilt;
        /// <summary>
        /// Not raised directly in this class; the event delegate itself is handed to the manager in
        /// ApplyNewSpanToResults.
        /// </summary>
        public event FiberInfoChangeHandler FiberNameChanged;

        public event TraceInfoChangeHandler ActiveTraceChanged;
        public event FiberInfoChangeHandler ActiveFiberChanged;

        // Fibers and Traces - visibility, ordering
        public event FiberInfoChangeHandler FiberDisplayStateChanged;
        /// <summary>
        /// Raised in ModifyEvent just before a fiber's trace data is reloaded, so listeners can let
        /// go of the old data first.
        /// </summary>
        public event FiberInfoChangeHandler PreClearTraceData;

        public event TraceInfoChangeHandler TraceDisplayStateChanged;
        public event TraceViewerStateChangeHandler DisplayedFibersChanged;

        /// <summary>
        /// Both group events carry whether the active fiber is in the first group or the last
        /// group. They are raised after every fiber activation, toggle or group step.
        /// </summary>
        public event DisableUpdateHandler FirstFiberGroupDisplayed;
        public event DisableUpdateHandler LastFiberGroupDisplayed;
        public event DisplayOptionsChangedHandler DisplayOptionsChanged;
        public event GroupChangedHandler GroupChanged;

        public event TraceViewerStateChangeHandler TraceOffsetChanged;
        /// <summary>
        /// Invoked as a function. Its return value decides saving to the tester, and its ref
        /// argument decides setting to the tester. If nothing subscribes, both stay false.
        /// </summary>
        public event PromptToSaveSpanDelegate PromptToSaveSpan;

        // Graph 
        public event MarkerLocationChangedHandler MarkerLocationChanged;
        /// <summary>
        /// The argument is the inverse of the editing flag, so it is true when editing ends and
        /// false when it starts.
        /// </summary>
        public event DisableUpdateHandler TraceSpanEditing;
        public event TraceInfoChangeHandler TraceSpanChanged;
        /// <summary>
        /// Raised instead of committing the span while span editing is active. Outside editing,
        /// ApplyNewSpanToResults runs and TraceSpanChanged follows.
        /// </summary>
        public event TraceInfoChangeHandler TraceSpanChangedWhileEditing;
        public event SpanMsmtsChangedHandler CursorMarkDifferenceChanged;

        // Events
        public event TraceViewerStateChangeHandler AddEventStart;
        public event OtdrEventChangeHandler EditEventStart;
        public event TraceViewerStateChangeHandler EventModified;
        public event OtdrEventChangeHandler SelectedEventChanged;

        /// <summary>
        /// The span marker starts as NotSet, so UpdateMarkerLocationEditing ignores moves until
        /// SetEditingSpanMarker picks SpanMarker1 or SpanMarker2.
        /// </summary>
        public TraceViewerState()
        {
            m_markersState = new MarkersState();
            m_traceMgr = new OtdrTraceViewDataMgr();
            m_spanMarkerBeingEdited = GraphMarker.Type.NotSet;
        }

        /// <summary>
        /// Exposes the marker state only through its interface. Positions are changed through the
        /// methods of this class so that the events go out.
        /// </summary>
        public IMarkersStateData Markers
        {
            get { return m_markersState; }
        }
        public bool EditingSpan
        {
            get { return m_editingSpan; }
        }

        // LinkWareData State 
        public OtdrFiberInfo[] FiberList { get { return m_traceMgr.AllFibers; } }
        public OtdrFiberInfo ActiveFiber { get { return m_traceMgr.ActiveFiber; } }
        public OtdrFiberInfo Fixedfiber { get { return m_traceMgr.FixedFiber; } }
        /// <summary>
        /// Null when no fixed fiber exists; otherwise it is that fiber's fixed trace.
        /// </summary>
        public OtdrTraceInfo FixedTrace
        {
            get
            {
                if (m_traceMgr.FixedFiber == null)
                    return null;
                else
                    return m_traceMgr.FixedFiber.FixedTrace;
            }
        }
        /// <summary>
        /// Null when there is no active fiber; otherwise it is that fiber's active trace.
        /// </summary>
        public OtdrTraceInfo ActiveTrace
        {
            get
            {
                if (m_traceMgr.ActiveFiber == null)
                    return null;
                else
                    return m_traceMgr.ActiveFiber.ActiveTrace;
            }
        }
        /// <summary>
        /// Also true when no fiber is active at all.
        /// </summary>
        public bool ActiveFiberIsNotRTT
        {
            get { return m_traceMgr.ActiveFiber == null || !m_traceMgr.ActiveFiber.IsRealTimeTrace; }
        }
        public int DisplayedFiberCount { get { return m_traceMgr.DisplayedFiberCount; } }
        public int DisplayedTraceCount { get { return m_traceMgr.DisplayedTraceCount; } }
        public TraceOverlayOptions DisplayOptions { get { return m_traceMgr.DisplayOptions; } }
        public bool AreTracesOffset { get { return m_traceMgr.TracesOffset; } }
        public bool AreTracesStacked { get { return m_traceMgr.TracesStacked; } }
        public bool AreTracesAligned { get { return m_traceMgr.TracesAligned; } }

        public OtdrTraceInfo FindDisplayedTraceInfo(double x, double y, double tolerance) { return m_traceMgr.FindDisplayedTraceInfo(x, y, tolerance); }
        public OtdrTraceInfo FindDisplayedTraceInfo(CurveItem curve) { return m_traceMgr.FindDisplayedTraceInfo(curve); }

        public OtdrFiberInfo GetFiberInfo(int index) { return m_traceMgr.GetFiberInfo(index); }
        public List<OtdrFiberInfo> GetDisplayedFiberInfo() { return m_traceMgr.DisplayedFibers; }
        public List<int> DisplayedFiberIndexes { get { return m_traceMgr.DisplayedFiberListIndexes; } }

        public List<OtdrTraceInfo> GetDisplayedTraceInfo() { return m_traceMgr.DisplayedTraces; }

        /// <summary>
        /// Returns false, and raises no event, when the manager builds a null or empty fiber list.
        /// InitializeState fills initActiveFiberIdx through ref; it starts at -1. FiberListBuilt is
        /// raised before ActivateFiber, so list views have their entries before activation events
        /// refer to them.
        /// </summary>
        public bool Initialize(LinkWareFile lwFile, FiberEnd endToInitialize, bool initSelectRTT)
        {
            int initActiveFiberIdx = -1;
            List<OtdrFiberInfo> oldFiberList = m_traceMgr.InitializeState(lwFile, endToInitialize, initSelectRTT, ref initActiveFiberIdx);
            if (oldFiberList == null || oldFiberList.Count == 0)
                return false;

            FiberListBuilt?.Invoke(oldFiberList);
            ActivateFiber(initActiveFiberIdx);
            ApplyDisplayOptions(m_traceMgr.DisplayOptions);
            return true;
        }

        // Span Editing Begin/End
        public void EditingTraceSpan(bool editing)
        {
            // Only records the flag. The marker being edited is chosen separately through
            // SetEditingSpanMarker.
            m_editingSpan = editing;
            bool disableOtherActions = !editing;
            TraceSpanEditing?.Invoke(disableOtherActions);
        }
        public void SetEditingSpanMarker(GraphMarker.Type marker)
        {
            m_spanMarkerBeingEdited = marker;
        }
        /// <summary>
        /// Sends a drag to the selected span marker only while editing, with event lookup turned
        /// on. It returns false for other markers, or when not editing, so the caller can handle
        /// the move itself.
        /// </summary>
        public bool UpdateMarkerLocationEditing(LocationInfo newLocation)
        {
            if (m_editingSpan && (m_spanMarkerBeingEdited == GraphMarker.Type.SpanMarker1 ||
                                    m_spanMarkerBeingEdited == GraphMarker.Type.SpanMarker2))
            {
                UpdateMarkerLocation(m_spanMarkerBeingEdited, newLocation, true);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Order: resolve the event under the new location if asked, store the location, announce
        /// it with the active trace's Y, then either validate a span marker or recompute the cursor
        /// and mark difference.
        /// </summary>
        public void UpdateMarkerLocation(GraphMarker.Type markerType, LocationInfo newLocation, bool findEvent)
        {
            // This is called by tvUpdateMarkerStatusStripHandler()
            //      FlipToFiber()
            if (findEvent)
                SetEventInfo(newLocation);

            // The old cursor location is captured before the update so its event index can be
            // compared afterwards. It is null for other marker types.
            LocationInfo cursorInfo = (markerType == GraphMarker.Type.Cursor) ? m_markersState.CursorLocation : null;

            m_markersState.UpdateMarkerLocation(markerType, newLocation);

            MarkerLocationChanged?.Invoke(markerType, newLocation, ActiveTraceY(newLocation));

            // Span markers return here, so moving them never recomputes the cursor and mark
            // difference.
            if (GraphMarker.IsTraceSpanMarker(markerType))
            {
                UpdateSpanMarkerLocation(newLocation, markerType);
                return;
            }
            if (markerType == GraphMarker.Type.Cursor || markerType == GraphMarker.Type.Mark)
            {
                // Raised only when the cursor lands on a different event index. For example,
                // moving from event 3 to a spot still resolved to event 3 raises nothing.
                if (markerType == GraphMarker.Type.Cursor &&
                    newLocation.EventIndex != cursorInfo.EventIndex)
                    SelectedEventChanged?.Invoke(newLocation.EventIndex);

                // Moving either the cursor or the mark recomputes the difference from both current
                // locations.
                TraceSegmentAnalyzer segmentAnalyzer = m_traceMgr.AnalyzeCursorMarkDifference(m_markersState.CursorLocation, m_markersState.MarkLocation);
                CursorMarkDifferenceChanged?.Invoke(segmentAnalyzer);
            }
        }
        /// <summary>
        /// Takes the span marker positions through optional auto-correction and validation. It
        /// reverts the moved marker when the span is invalid, then either reports the change during
        /// editing or commits it.
        /// </summary>
        private void UpdateSpanMarkerLocation(LocationInfo spanMarkerLocation, GraphMarker.Type markerType)
        {
            if (!GraphMarker.IsTraceSpanMarker(markerType))
                return;

            OtdrSpanValidator validator = (ActiveFiber != null) ? ActiveFiber.SpanValidator : null;
            MeasParam start = (MeasParam)m_markersState.SpanStartMarkerLocation;
            MeasParam stop = (MeasParam)m_markersState.SpanStopMarkerLocation;
            // When the fiber's stored span matches the tester's span for these markers, validation
            // is skipped entirely.
            bool sameAsTester = (ActiveFiber.Span != null)? ActiveFiber.Span.IsSameAsTester(start, stop, ActiveTrace.End) : false;

            if (validator != null && !sameAsTester)
            {
                // Captured before AutoCorrect, so a rejected move restores the marker to where it
                // was before this drag.
                LocationInfo prevLoc = m_markersState.PreviousLocation(markerType);

                // When AutoCorrect returns true, the start and stop values it received are written
                // back to both span markers, and both are announced again.
                if (validator.AutoCorrect(start, stop, ActiveTrace.End))
                {
                    m_markersState.UpdateMarkerLocation(GraphMarker.Type.SpanMarker1, (LocationInfo)start);
                    m_markersState.UpdateMarkerLocation(GraphMarker.Type.SpanMarker2, (LocationInfo)stop);

                    MarkerLocationChanged?.Invoke(GraphMarker.Type.SpanMarker1, m_markersState.SpanStartMarkerLocation, ActiveTraceY(m_markersState.SpanStartMarkerLocation));
                    MarkerLocationChanged?.Invoke(GraphMarker.Type.SpanMarker2, m_markersState.SpanStopMarkerLocation, ActiveTraceY(m_markersState.SpanStopMarkerLocation));

                    spanMarkerLocation = ((markerType == GraphMarker.Type.SpanMarker1) ?
                                                    m_markersState.SpanStartMarkerLocation : m_markersState.SpanStopMarkerLocation);
                }

                // Validation runs on the values after auto-correction. Only the marker that was
                // moved is reverted, and the message differs when the result is a full trace.
                OtdrSpanValidator.Result result = validator.Evaluate(start, stop, ActiveTrace.End);
                if (validator.Invalid(result))
                {
                    if (validator.IsFullTrace(result))
                        MyMessageBox.Show(TextLib.Txt.SPAN_MUST_BE_SEGMENT);
                    else
                        MyMessageBox.Show(TextLib.Txt.SPAN_IS_INVALID);
                    m_markersState.UpdateMarkerLocation(markerType, prevLoc);
                    MarkerLocationChanged?.Invoke(markerType, prevLoc, ActiveTraceY(prevLoc));
                    return;
                }
            }

            // While editing, only TraceSpanChangedWhileEditing is raised. Otherwise the span is
            // committed to the results right away.
            if (m_editingSpan)
                TraceSpanChangedWhileEditing?.Invoke(ActiveTrace);
            else
                ApplyNewSpanToResults();
        }
        /// <summary>
        /// Builds start and stop measurements from the span markers (null when a marker has no
        /// info). It stores them in the active fiber's span, or a new span if it has none. It may
        /// prompt to save, then hands everything to the manager and raises TraceSpanChanged.
        /// </summary>
        public void ApplyNewSpanToResults()
        {
            // This is called by 
            //      CSpanController when not SPAN editing
            //      Updating marker location adjust span markers (UpdateSpanMarkerLocation) when not SPAN editing
            if (ActiveTrace != null)
            {
                LocationInfo startInfo = m_markersState.SpanStartMarkerLocation;
                LocationInfo stopInfo = m_markersState.SpanStopMarkerLocation;

                MeasParam startMsmt = (startInfo != null ? new MeasParam(0, startInfo.Value, UnitMgr.LengthUnits, startInfo.Precision) : null);
                MeasParam stopMsmt = (stopInfo != null ? new MeasParam(0, stopInfo.Value, UnitMgr.LengthUnits, stopInfo.Precision) : null);

                bool saveToTester = false;
                bool setToTester = false;

                // A trace with no end that is flipped is treated as End1. Any other trace keeps
                // its own end.
                FiberEnd locationEnd =  (ActiveTrace.End == FiberEnd.None && ActiveTrace.IsFlipped) ? FiberEnd.End1 : ActiveTrace.End;
                var spanLocation = new OtdrSpanLocation(startMsmt, stopMsmt, locationEnd);

                OtdrSpan span = (ActiveFiber.Span != null) ? ActiveFiber.Span : new OtdrSpan();
                span.SetLocation(spanLocation);

                if (PromptToSaveSpan != null && span.IsUnsaved)
                {
                    // Saving to the tester starts disabled when more than one fiber is displayed.
                    // It is enabled again when the span location is invalid and there are no
                    // multiple displayed spans.
                    bool saveToTesterDisabled = (DisplayedFiberCount > 1);
                    if (saveToTesterDisabled && !span.IsValidLocation && !m_traceMgr.HasMultipleDisplayedSpans)
                        saveToTesterDisabled = false;

                    saveToTester = PromptToSaveSpan(m_markersState.SpanMarkersValid, saveToTesterDisabled, ref setToTester);
                }

                // Both flags stay false unless the prompt ran. FiberNameChanged is passed as a
                // delegate, possibly null, so the manager can raise it.
                m_traceMgr.ChangeSpan(startMsmt, stopMsmt, setToTester, saveToTester, FiberNameChanged);

                TraceSpanChanged?.Invoke(ActiveTrace);

                // A usage entry is logged only when the user chose to save to the tester.
                if (saveToTester)
                    UsageTracker.Log("lwpc.otdrTraceViewer.segmentSaved", "");
            }
        }

        public OtdrEventTable ActiveTraceFullTraceEventTable { get { return m_traceMgr.ActiveTraceFullTraceEventTable; } }

        // Cursor on Event/by Arrow Keys
        public void UpdateCursorToNextEvent()
        {
            // This is called by: TvArrowKeyProcessor
            MeasParam cursor = (m_markersState.CursorLocation != null ? (MeasParam)m_markersState.CursorLocation : null);
            OtdrTraceInfo traceInfo = ActiveTrace;
            if (traceInfo != null)
            {
                int eventIdx = traceInfo.FindNextEvent(cursor);
                OtdrEvent newEvent = traceInfo.GetEvent(eventIdx);
                MeasParam newEventParam = ((newEvent != null) ? UnitMgr.LengthParam(newEvent.Location) : null);
                double newEventValue = (newEventParam != null) ? newEventParam.Value : double.NaN;
                UpdateMarkerLocation(GraphMarker.Type.Cursor, new LocationInfo(newEventValue, eventIdx, newEvent), false);
            }
        }
        /// <summary>
        /// A cursor with a value moves by the increment; for example, 100.0 with an increment of
        /// 0.5 gives 100.5. A NaN cursor jumps to the active trace's minimum X instead. The new
        /// location starts with index -1 and no event, and the update resolves the event.
        /// </summary>
        public void NudgeCursor(double increment)
        {
            // This is called by: TvArrowKeyProcessor
            double newValue = m_markersState.CursorLocation.Value;
            LocationInfo newLoc;
            if (!double.IsNaN(newValue))
                newValue += increment;
            else
            {
                OtdrTraceInfo trace = ActiveTrace;
                newValue = ((trace != null && trace.Trace != null) ? trace.Trace.GetMinX() : double.NaN);
            }
            newLoc = new LocationInfo(newValue, -1, (OtdrEvent)null);

            UpdateMarkerLocation(GraphMarker.Type.Cursor, newLoc, true);
        }
        /// <summary>
        /// The marker state works out the toggled mark location. Event lookup is off for this
        /// update.
        /// </summary>
        public void ToggleMark()
        {
            // This is called by: TvArrowKeyProcessor
            LocationInfo newLoc = m_markersState.GetToggledMarkLocation();

            UpdateMarkerLocation(GraphMarker.Type.Mark, newLoc, false);
        }

        // Event Modification 
        public void StartEventAdd()
        {
            // This is called by: COufTraceViewer ShowNewEventDialogBox
            AddEventStart?.Invoke();
        }
        public void StartEventModify(int eventIdx)
        {
            // This is called by: COufTraceViewer ShowNewEventDialogBox
            EditEventStart?.Invoke(eventIdx);
        }
        public OtdrEventModificationOptions GetEventModifyOptions() { return m_traceMgr.GetEventModificationSaveOptions(); }
        /// <summary>
        /// m_eventModifyState exists only for the length of this call. Its FiberID is set before
        /// each save, so the notification handler knows which fiber it is reporting on. The
        /// modification location is flipped only when the active trace is flipped and the event was
        /// not modified before.
        /// </summary>
        public void ModifyEvent(OtdrEventModification eventModification, OtdrEventModificationApplication howToApply, bool previouslyModified,
                                EventModificationState.DisplayNotification displayNotifyCallback)
        {
            m_eventModifyState = new EventModificationState();
            m_eventModifyState.HowToApply = howToApply;
            m_eventModifyState.DisplayNotificationCallback = displayNotifyCallback;

            if (m_traceMgr.ActiveTraceIsFlipped && !previouslyModified)
                m_traceMgr.FlipEventModificationLocation(eventModification);

            if (howToApply.ApplyToDisplayedFibers) // all displayed trace
            {
                // Each displayed fiber is saved, cleared, reloaded and announced in turn.
                // ActiveTraceChanged is raised only when the loop reaches the active fiber.
                foreach (OtdrFiberInfo fiber in m_traceMgr.DisplayGroupFiberIterator(false, true))
                {
                    m_eventModifyState.FiberID = fiber.FiberID;
                    m_traceMgr.SaveEventModification(eventModification, howToApply, fiber, m_eventModifyState.HandleEventModificationNotification);
                    PreClearTraceData?.Invoke(fiber);
                    m_traceMgr.LoadTraceData(fiber, true);
                    FiberDisplayStateChanged?.Invoke(fiber);
                    if (fiber == ActiveFiber)
                        ActiveTraceChanged?.Invoke(ActiveTrace);
                }
            }
            else if (ActiveFiber != null)
            {
                m_eventModifyState.FiberID = ActiveFiber.FiberID;
            
                m_traceMgr.SaveEventModification(eventModification, howToApply, ActiveFiber, m_eventModifyState.HandleEventModificationNotification);
                PreClearTraceData?.Invoke(ActiveFiber);
                m_traceMgr.LoadTraceData(ActiveFiber, true);

                FiberDisplayStateChanged?.Invoke(ActiveFiber);
                ActiveTraceChanged?.Invoke(ActiveTrace);
            }
            
            // These two events are raised once after all fibers are done, even if no fiber was
            // processed.
            EventModified?.Invoke();
            DisplayedFibersChanged?.Invoke();

            m_eventModifyState = null;

        }
        /// <summary>
        /// SelectedEventChanged is raised before anything is checked. The cursor moves only when
        /// the event has a valid location that differs from the current cursor, and the cursor and
        /// mark difference is not recomputed here.
        /// </summary>
        public void SelectEvent(int eventIndex)
        {
            SelectedEventChanged?.Invoke(eventIndex);
            OtdrTraceInfo traceInfo = ActiveTrace;
            OtdrEvent selectedEvent = (traceInfo != null) ? traceInfo.GetEvent(eventIndex) : null;
            if (selectedEvent != null && selectedEvent.Location != null && selectedEvent.Location.IsValid)
            {
                MeasParam eventParam = UnitMgr.LengthParam(selectedEvent.Location);
                LocationInfo origCursorLoc = m_markersState.CursorLocation;
                var newCursorLoc = new LocationInfo(eventParam.Value, eventIndex, selectedEvent);
                if (origCursorLoc.ValueChanged(newCursorLoc))
                {
                    m_markersState.UpdateMarkerLocation(GraphMarker.Type.Cursor, newCursorLoc);
                    MarkerLocationChanged?.Invoke(GraphMarker.Type.Cursor, newCursorLoc, ActiveTraceY(newCursorLoc));
                }
            }
        }

        // Display Options
        public void ApplyDisplayOptions(TraceOverlayOptions newOpts)
        {
            // This is called by :
            //      TvFiberDisplayPanel when apply display options hit
            //      FlipGraphLR button when flip trace when multiple traces displayed
            //      showTraces() when  display single rtt
            int newActiveFiberIdx = -1;
            List<int> oldFiberIndex = null;

            // In group overlay the first trace of the group becomes active. Otherwise the active
            // fiber keeps its list index, or -1 when there is none.
            if (newOpts.IsOverlayFiberGroups)
                newActiveFiberIdx = newOpts.IndexFirstGroupTrace;
            else
            {
                if (m_traceMgr.ActiveFiber != null)
                    newActiveFiberIdx = m_traceMgr.ActiveFiber.ListIndex;
            }

            // Only when both the old and the new options overlay selected fibers are the displayed
            // indexes remembered. The intended active index is taken out so it is not redisplayed
            // twice.
            if (newOpts.IsOverlaySelectedFibers)
            {
                if (DisplayOptions.IsOverlaySelectedFibers)
                {
                    oldFiberIndex = DisplayedFiberIndexes;
                    if (newActiveFiberIdx != -1)
                        oldFiberIndex.Remove(newActiveFiberIdx);
                }
            }
            m_traceMgr.ClearAllTraceData(OnFiberDisplayChanges);

            List<OtdrFiberInfo> displayChanges = m_traceMgr.ApplyDisplayOptions(newOpts);

            if (displayChanges != null && displayChanges.Count > 0)
            {
                foreach (OtdrFiberInfo fiber in displayChanges)
                    FiberDisplayStateChanged?.Invoke(fiber);

                // If the active fiber was removed or is no longer active, the chosen index is
                // activated when it is viewable; otherwise the first viewable fiber is. Activation
                // raises DisplayedFibersChanged through the callback, so it is raised directly
                // only in the other branch.
                OtdrFiberInfo activeFiber = m_traceMgr.ActiveFiber;
                if (activeFiber == null || !activeFiber.IsActive)
                {
                    // Active was removed from overlay, remove from overlay list
                    if (newActiveFiberIdx != -1 && m_traceMgr.IsViewableFiberIndex(newActiveFiberIdx))
                        ActivateFiber(newActiveFiberIdx);
                    else
                        ActivateFiber(m_traceMgr.FirstViewableFiberIndex());
                }
                else
                    DisplayedFibersChanged?.Invoke();
            }

            // Raised even when no fiber's display changed.
            DisplayOptionsChanged?.Invoke(newOpts);
            OnActiveGroupChanged();

            if (oldFiberIndex != null && oldFiberIndex.Count > 0)
                m_traceMgr.DisplayUserSelectedFibers(oldFiberIndex, OnFiberDisplayChanges);
        }
        /// <summary>
        /// The manager reports affected fibers through OnFiberDisplayChanges. The group boundary
        /// events are then raised from the manager's new state.
        /// </summary>
        public void ActivateFiber(int fiberIndex)
        {
            // This is called by: TvFiberList and ApplyDisplayOptions
            m_traceMgr.ActivateFiberIndex(fiberIndex, OnFiberDisplayChanges);

            FirstFiberGroupDisplayed?.Invoke(m_traceMgr.IsActiveFiberInFirstGroup);
            LastFiberGroupDisplayed?.Invoke(m_traceMgr.IsActiveFiberInLastGroup);
        }
        public void ToggleFiberDisplay(int fiberIndex)
        {
            // This is called by: TvFiberList
            m_traceMgr.ToggleDisplayOfFiberIndex(fiberIndex, OnFiberDisplayChanges);

            FirstFiberGroupDisplayed?.Invoke(m_traceMgr.IsActiveFiberInFirstGroup);
            LastFiberGroupDisplayed?.Invoke(m_traceMgr.IsActiveFiberInLastGroup);
        }
        /// <summary>
        /// When several fibers or a fixed trace are overlaid, choosing a viewable, inactive trace
        /// switches the overlay to that trace's wavelength and end by applying the options again.
        /// In group mode the previously active fiber is then activated again.
        /// </summary>
        public void ActivateTraceIndex(int i)
        {
            // This is called by: TvTraceList OnTraceSelected()
            if (( m_traceMgr.DisplayOptions.IsOverlayMultipleFibers || m_traceMgr.DisplayOptions.IsOverlayFixedTrace))
            {
                OtdrFiberInfo activeFiber = ActiveFiber;
                int idx = (activeFiber != null) ? activeFiber.ListIndex : -1;

                OtdrTraceInfo traceInfo = (activeFiber != null) ? activeFiber.GetTraceInfo(i) : null;
                if (traceInfo != null && traceInfo.IsViewable && !traceInfo.IsActive)
                {
                    TraceOverlayOptions newOpts = DisplayOptions;
                    newOpts.Wavelength = traceInfo.Wavelength;
                    newOpts.End = traceInfo.End;
                    ApplyDisplayOptions(newOpts);

                    if (newOpts.IsOverlayFiberGroups && idx != -1)
                        ActivateFiber(idx);
                    return;
                }
            }

            // Otherwise the manager activates the trace itself. The cursor's event index is
            // rebound before ActiveTraceChanged, and after that the span markers and the cursor
            // and mark difference are refreshed for the new trace.
            List<OtdrTraceInfo> traceList = m_traceMgr.ActivateTraceIndex(i);
            if (traceList != null && traceList.Count > 0)
            {
                foreach (OtdrTraceInfo info in traceList)
                    TraceDisplayStateChanged?.Invoke(info);

                UpdateCursorToActiveTrace(ActiveTrace);
                ActiveTraceChanged?.Invoke(ActiveTrace);
                FiberDisplayStateChanged?.Invoke(ActiveFiber);
                UpdateSpanMarkersToActiveTrace(ActiveTrace);
                ReculculateCursorMarkDiff(ActiveTrace);
                DisplayedFibersChanged?.Invoke();
            }
        }
        /// <summary>
        /// Acts only in fixed trace overlay, for a viewable fiber that is not already fixed. If
        /// that fiber is the active one, the old fixed fiber is activated first, so the newly fixed
        /// fiber stops being the active one.
        /// </summary>
        public void UpdateFixedFiber(int fiberListIndex)
        {
            // This is called by: TvFiberDisplayPanel
            TraceOverlayOptions newOpts = DisplayOptions;
            OtdrFiberInfo fiber = GetFiberInfo(fiberListIndex);
            if (newOpts.IsOverlayFixedTrace && fiber != null && fiber.IsViewable && !fiber.IsFixed)
            {
                OtdrFiberInfo origFixedFiber = Fixedfiber;   // current indicator on the fixed fiber
                OtdrFiberInfo activeFiber = ActiveFiber;
                if (origFixedFiber != null && fiber == activeFiber)
                    ActivateFiber(origFixedFiber.ListIndex);

                newOpts.IndexFixedTrace = fiberListIndex;
                ApplyDisplayOptions(newOpts);
            }
        }
        /// <summary>
        /// TraceOffsetChanged is raised after each offset operation; StackTraces raises it only
        /// when the manager reports a change.
        /// </summary>
        public void OffsetActiveTrace(double x, double y) { m_traceMgr.OffsetActiveTrace(x, y); TraceOffsetChanged?.Invoke(); }
        public void StackTraces(double x) { if (m_traceMgr.StackTraces(x)) TraceOffsetChanged?.Invoke(); }
        public void AlignTraces(double x) { m_traceMgr.AlignTraces(x); TraceOffsetChanged?.Invoke(); }
        public void ClearAllOffsets() { m_traceMgr.ClearAllOffsets(); TraceOffsetChanged?.Invoke(); }

        /// <summary>
        /// GroupChanged is raised only in group overlay mode, but both boundary events are always
        /// raised.
        /// </summary>
        public void NextFiberGroup()
        {
            m_traceMgr.NextFiberGroup(OnFiberDisplayChanges);

            FirstFiberGroupDisplayed?.Invoke( m_traceMgr.IsActiveFiberInFirstGroup );
            LastFiberGroupDisplayed?.Invoke(m_traceMgr.IsActiveFiberInLastGroup);

            if (m_traceMgr.DisplayOptions.IsOverlayFiberGroups)
                OnActiveGroupChanged();
        }
        public void PrevFiberGroup()
        {
            m_traceMgr.PrevFiberGroup(OnFiberDisplayChanges);

            FirstFiberGroupDisplayed?.Invoke(m_traceMgr.IsActiveFiberInFirstGroup);
            LastFiberGroupDisplayed?.Invoke(m_traceMgr.IsActiveFiberInLastGroup);

            if (m_traceMgr.DisplayOptions.IsOverlayFiberGroups)
                OnActiveGroupChanged();
        }
        public void ToggleRange(int fiberIndex) { m_traceMgr.ToggleRange(fiberIndex, OnFiberDisplayChanges); }
        /// <summary>
        /// If the hidden fiber is active, the closest fiber is activated first, and its change is
        /// reported through the callback. Hiding is then reported with activeFiberChanged false.
        /// </summary>
        public void HideFiber(int fiberListIndex)
        {
            OtdrFiberInfo activeFiber = ActiveFiber;
            if (activeFiber != null && fiberListIndex == activeFiber.ListIndex)
                m_traceMgr.ActivateClosestFiber(fiberListIndex, OnFiberDisplayChanges);
            OnFiberDisplayChanges(m_traceMgr.HideNonactiveFiber(fiberListIndex), false);
        }
        public void HideAllNonActiveFibers() { OnFiberDisplayChanges(m_traceMgr.HideAllNonActiveFibers(), false); }

        /// <summary>
        /// Callback form used by the manager. Each changed fiber is announced, and for any fiber
        /// that is active the cursor, active fiber and trace events, span markers and cursor and
        /// mark difference are refreshed.
        /// </summary>
        private void OnFiberDisplayChanges( List<OtdrFiberInfo> fiberChanges)
        {
            if (fiberChanges != null && fiberChanges.Count > 0)
            {
                foreach (OtdrFiberInfo fiber in fiberChanges)
                {
                    FiberDisplayStateChanged?.Invoke(fiber);
                    if (fiber != null && fiber.IsActive)
                    {
                        UpdateCursorToActiveTrace(fiber.ActiveTrace);
                        ActiveFiberChanged?.Invoke(fiber);
                        ActiveTraceChanged?.Invoke(fiber.ActiveTrace);  // update span markers
                        UpdateSpanMarkersToActiveTrace(fiber.ActiveTrace);
                        ReculculateCursorMarkDiff(ActiveTrace);
                    }
                }
                DisplayedFibersChanged?.Invoke();
            }
        }
        /// <summary>
        /// Unlike the callback form, the active fiber refresh runs at most once, after all fibers
        /// are announced, and only when the caller says the active fiber changed.
        /// </summary>
        private void OnFiberDisplayChanges(List<OtdrFiberInfo> fiberChanges, bool activeFiberChanged)
        {
            if (fiberChanges != null && fiberChanges.Count > 0)
            {
                foreach (OtdrFiberInfo fiber in fiberChanges)
                    FiberDisplayStateChanged?.Invoke(fiber);

                if (activeFiberChanged)
                {
                    UpdateCursorToActiveTrace(ActiveTrace);
                    ActiveFiberChanged?.Invoke(ActiveFiber);
                    ActiveTraceChanged?.Invoke(ActiveTrace);  // update span markers
                    UpdateSpanMarkersToActiveTrace(ActiveTrace);
                    ReculculateCursorMarkDiff(ActiveTrace);
                }
                DisplayedFibersChanged?.Invoke();
            }
        }
        /// <summary>
        /// Does nothing without an active trace, or when the marker state reports the cursor and
        /// mark difference as invalid. Otherwise it analyzes the trace data and event table between
        /// the two locations with a new analyzer.
        /// </summary>
        private void ReculculateCursorMarkDiff(OtdrTraceInfo activeTraceInfo)
        {
            if (activeTraceInfo != null && m_markersState.CursorMarkDiffValid)
            {
                double cursorLoc = m_markersState.CursorLocation.Value;
                double markerLoc = m_markersState.MarkLocation.Value;

                SeriesMeasurement data = activeTraceInfo.Trace.GetData();
                OtdrEventTable eventTable = activeTraceInfo.EventTable;
                TraceSegmentAnalyzer segmentAnalyzer = new TraceSegmentAnalyzer();
                segmentAnalyzer.Analyze(data, eventTable, cursorLoc, markerLoc);

                CursorMarkDifferenceChanged?.Invoke(segmentAnalyzer);
            }
        }
        /// <summary>
        /// Without an active trace that is a span, both span markers are reset to NaN with event
        /// index -1. Both are stored and announced in every case.
        /// </summary>
        private void UpdateSpanMarkersToActiveTrace(OtdrTraceInfo activeTraceInfo)
        {
            var spanLoc1 = new LocationInfo(double.NaN, -1, null);
            var spanLoc2 = new LocationInfo(double.NaN, -1, null);
            if (activeTraceInfo != null && activeTraceInfo.IsSpan)
            {
                spanLoc1 = new LocationInfo(activeTraceInfo.SpanLocation.Start);
                spanLoc2 = new LocationInfo(activeTraceInfo.SpanLocation.Stop);
            }

            m_markersState.UpdateMarkerLocation(GraphMarker.Type.SpanMarker1, spanLoc1);
            m_markersState.UpdateMarkerLocation(GraphMarker.Type.SpanMarker2, spanLoc2);

            MarkerLocationChanged?.Invoke(GraphMarker.Type.SpanMarker1, spanLoc1, ActiveTraceY(spanLoc1));
            MarkerLocationChanged?.Invoke(GraphMarker.Type.SpanMarker2, spanLoc2, ActiveTraceY(spanLoc2));

        }

        /// <summary>
        /// Changes only the event index on the existing cursor object, keeping its value. No event
        /// is raised; the callers announce the change afterwards.
        /// </summary>
        private void UpdateCursorToActiveTrace(OtdrTraceInfo activeTraceInfo)
        {
            LocationInfo cursorLoc = m_markersState.CursorLocation;
            if (LocationInfo.Valid(cursorLoc) && activeTraceInfo != null && activeTraceInfo.EventTable != null)
            {
                cursorLoc.EventIndex = activeTraceInfo.EventTable.FindEventIndex(cursorLoc.Value, true);
            }
        }
        /// <summary>
        /// Returns NaN when there is no active trace, no graph trace or no location.
        /// </summary>
        public double ActiveTraceY(LocationInfo locInfo)
        {
            GraphTrace trace = ActiveTrace?.Trace;
            return (trace != null && locInfo != null ? trace.GetY(locInfo.Value) : double.NaN);
        }

        /// <summary>
        /// Reports the active fiber's list index and the group size, which is 1 outside group
        /// overlay; for example, a group size of 4 gives (index, 4).
        /// </summary>
        private void OnActiveGroupChanged()
        {
            OtdrFiberInfo activeFiber = m_traceMgr.ActiveFiber;
            if (activeFiber != null)
            {
                int groupSize = (m_traceMgr.DisplayOptions.IsOverlayFiberGroups ? m_traceMgr.DisplayOptions.GroupSize : 1);
                GroupChanged?.Invoke(activeFiber.ListIndex, groupSize);
            }
        }
        /// <summary>
        /// Writes the event index and event found at the location's value into the given object
        /// itself.
        /// </summary>
        private void SetEventInfo(LocationInfo locInfo)
        {
            OtdrTraceInfo traceInfo = ActiveTrace;
            if (locInfo != null)
            {
                locInfo.EventIndex = traceInfo.GetEventIndex(locInfo.Value, true);
                locInfo.Event = traceInfo.GetEvent(locInfo.EventIndex);
            }
        }

        /// <summary>
        /// Cursor, mark and the two span markers, including previous locations used to revert span
        /// moves.
        /// </summary>
        private MarkersState m_markersState;

        private OtdrTraceViewDataMgr m_traceMgr;
        private bool m_editingSpan = false;
        private GraphMarker.Type m_spanMarkerBeingEdited;
        /// <summary>
        /// Non-null only while ModifyEvent is running.
        /// </summary>
        private EventModificationState m_eventModifyState = null; 

    }
}
