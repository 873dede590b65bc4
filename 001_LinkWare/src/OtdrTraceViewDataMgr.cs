/*
 * Keeps an array of fiber entries built from the records of a LinkWareFile. It tracks which fiber
 * and trace are active and which fiber is fixed, and applies overlay display options to decide
 * what is drawn. InitializeState must run first: it walks every record, builds one entry per
 * record end-pair (a second "<RTT>" entry when both pairs exist), loads the saved overlay options
 * and then refuses to run again. Navigation, toggle and range methods change fiber display states
 * and report the changed fibers through a FiberDisplayChanges callback, passing LoadTraceData so
 * trace data is read from the file only when a fiber first needs it. Stack and align positions are
 * kept as m_stackX and m_alignX, with NaN meaning off, and are re-applied after a fiber is
 * activated. Span changes, event modifications and validators go back through the file object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using LinkWare;
using LinkWareData;
using ZedGraph;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Most members read m_displayOptions, which is null until InitializeState succeeds or a client
    /// assigns DisplayOptions, so those members need one of these to have happened first.
    /// </summary>
    public class OtdrTraceViewDataMgr
    {
        /// <summary>
        /// Predicate used by FindNextFiber and FindClosestFiber to choose a fiber; FindNextFiber
        /// can pass null for an empty slot, so the lambdas given to it check for null themselves.
        /// </summary>
        public delegate bool FiberCriteriaTest(OtdrFiberInfo fi);
        /// <summary>
        /// Callback that receives the fibers whose display state changed, so the caller can redraw
        /// just those; some callers invoke it even with an empty list.
        /// </summary>
        public delegate void FiberDisplayChanges(List<OtdrFiberInfo> fiberChanges);

        /// <summary>
        /// Backing array with spare capacity: only slots 0 to m_fiberCount-1 are filled, and slots
        /// past them stay null, which is why loops over the whole array test for null. Each entry's
        /// ListIndex equals its slot, because BuildFiberList passes m_fiberCount as the index when
        /// creating it.
        /// </summary>
        private OtdrFiberInfo[] m_fiberList;
        /// <summary>
        /// Number of filled slots in m_fiberList, as distinct from the array's capacity.
        /// </summary>
        private int m_fiberCount;
        /// <summary>
        /// Fiber currently activated for display; null when nothing is active, for example after
        /// ClearAllTraceData or when options remove its active state.
        /// </summary>
        private OtdrFiberInfo m_activeFiber;
        /// <summary>
        /// Trace within m_activeFiber that is active; cleared together with m_activeFiber.
        /// </summary>
        private OtdrTraceInfo m_activeTrace;
        /// <summary>
        /// Fiber shown as the fixed reference trace when the fixed-trace overlay is on; set from
        /// display state in ApplyDisplayOptions.
        /// </summary>
        private OtdrFiberInfo m_fixedFiber;
        /// <summary>
        /// X position at which displayed traces are stacked; NaN means stacking is off. StackTraces
        /// and AlignTraces each clear the other field, so at most one of the two is a number.
        /// </summary>
        private double m_stackX;
        /// <summary>
        /// X position at which displayed traces are aligned to zero; NaN means aligning is off.
        /// </summary>
        private double m_alignX;
        /// <summary>
        /// Current overlay options; they are also persisted through LoadSettings and WriteSettings.
        /// </summary>
        private TraceOverlayOptions m_displayOptions;
        private LinkWareFile m_lwFile;
        /// <summary>
        /// Set only when InitializeState finishes with at least one fiber; later calls then return
        /// null without rebuilding.
        /// </summary>
        private bool m_initialized;
        private const int MAX_CACHED_FIBERS = 60;

        public OtdrTraceViewDataMgr()
        {
            m_initialized = false;
            // Starting capacity; BuildFiberList grows the array in steps of 100 when it fills.
            m_fiberList = new OtdrFiberInfo[100];
            m_fiberCount = 0;
            m_activeFiber = null;
            m_activeTrace = null;
            m_fixedFiber = null;
            m_stackX = Double.NaN;
            m_alignX = Double.NaN;
        }

        public int FiberCount
        {
            get { return m_fiberCount; }
        }

        /// <summary>
        /// In bidirectional or wavelength overlay the view shows several traces of the active
        /// fiber, so this counts that fiber's displayed traces; for example, 4 traces with 2
        /// displayed gives 2. In the other modes each fiber shows one trace, so the fiber count is
        /// returned, and with no active fiber the bidirectional or wavelength case gives 0.
        /// </summary>
        public int DisplayedTraceCount
        {
            get
            {
                int count = 0;

                if (m_displayOptions.IsOverlayBidirTraces ||
                    m_displayOptions.IsOverlayWavelengths)
                {
                    if (m_activeFiber != null)
                    {
                        // Traces that GetTraceInfo returns as null are skipped rather than
                        // counted.
                        int cnt = m_activeFiber.TraceCount;
                        for (int traceIdx = 0; traceIdx < cnt; traceIdx++)
                        {
                            OtdrTraceInfo traceInfo = m_activeFiber.GetTraceInfo(traceIdx);
                            if (traceInfo != null && traceInfo.IsDisplayed)
                                count++;
                        }
                    }
                }
                else
                {
                    count = DisplayedFiberCount;
                }
                return count; 
            }
        }

        /// <summary>
        /// Without multi-fiber overlay at most two fibers can show: the active one and a fixed one
        /// that differs from it, so the result is 0, 1 or 2. With multi-fiber overlay every filled
        /// slot whose IsDisplayed is set is counted.
        /// </summary>
        public int DisplayedFiberCount
        {
            get
            {
                int count = 0;

                if (!m_displayOptions.IsOverlayMultipleFibers)
                {
                    count += (m_activeFiber != null) ? 1 : 0;
                    // A fixed fiber that is also the active fiber is counted only once.
                    count += (m_fixedFiber != null && m_fixedFiber != m_activeFiber) ? 1 : 0;
                }
                else
                {
                    for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
                    {
                        OtdrFiberInfo fi = GetFiberInfo(fiberIdx);
                        if (fi != null && fi.IsDisplayed)
                            count++;
                    }

                }      
                return count;
            }
        }

        /// <summary>
        /// Counts displayed fibers that have a span, stopping at the second one found; in modes
        /// other than multi-fiber or fixed-trace overlay the answer is false without looking.
        /// </summary>
        public bool HasMultipleDisplayedSpans
        {
            get
            {
                if (m_displayOptions.IsOverlayMultipleFibers || m_displayOptions.IsOverlayFixedTrace)
                {
                    int spanCount = 0;
                    for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
                    {
                        if ((m_fiberList[fiberIdx] != null) && m_fiberList[fiberIdx].IsDisplayed && m_fiberList[fiberIdx].IsSpan)
                        {
                            spanCount++;
                            if (spanCount > 1)
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the backing array itself, including the null slots past FiberCount, so writes
        /// into it change this object's state.
        /// </summary>
        public OtdrFiberInfo[] AllFibers
        {
            get { return m_fiberList; }
        }

        /// <summary>
        /// The setter stores the fiber directly and does not activate it, deactivate the old fiber
        /// or update ActiveTrace; ActivateFiberIndex does those steps.
        /// </summary>
        public OtdrFiberInfo ActiveFiber
        {
            get { return m_activeFiber; }
            set { m_activeFiber = value; }
        }

        /// <summary>
        /// Because ListIndex equals the array slot, the result can be passed straight back to
        /// GetFiberInfo; -1 means no active fiber.
        /// </summary>
        public int ActiveFiberIndex
        {
            get
            {
                if (m_activeFiber == null)
                    return -1;
                else
                    return m_activeFiber.ListIndex;
            }
        }

        public OtdrTraceInfo ActiveTrace
        {
            get { return m_activeTrace; }
        }

        public OtdrFiberInfo FixedFiber
        {
            get { return m_fixedFiber; }
        }

        public bool ActiveTraceIsFlipped
        {
            get { return m_activeTrace != null && m_activeTrace.IsFlipped; }
        }

        /// <summary>
        /// Returns null, leaving state unchanged, when already initialized or lwFile is null; with
        /// no fibers it also returns null but keeps lwFile and sets fibIdxToActivate to -1, so a
        /// later call can try again. On success fibIdxToActivate holds the fiber to activate first
        /// and the result lists every built fiber in order.
        /// </summary>
        public List<OtdrFiberInfo> InitializeState(LinkWareData.LinkWareFile lwFile, FiberEnd endToInitialize, bool initSelectRTT, ref int fibIdxToActivate)
        {
            if (m_initialized || lwFile == null)
                return null;

            m_lwFile = lwFile;

            //build fiber list and get global fiber parameters, Note: wavelength and fiber end are not obtained in this method
            OtdrTraceDataDescript dataDesc = new OtdrTraceDataDescript();
            // Fills m_fiberList and dataDesc, which collects the wavelengths and ends present so
            // the overlay options can offer them.
            fibIdxToActivate = BuildFiberList(dataDesc, initSelectRTT);
            if (m_fiberCount == 0)
                return null;

            //load overlay options from persistent storage
            TraceOverlayOptions opts = new TraceOverlayOptions(dataDesc);
            opts.LoadSettings();

            OtdrFiberInfo activeFiber = GetFiberInfo(fibIdxToActivate);
            // If the saved end and wavelength do not exist on the fiber about to be activated, the
            // first end it reports and that end's first wavelength replace them, so the first view
            // shows a trace the fiber actually has.
            if ((activeFiber != null) && !activeFiber.HasEndAndWavelength(opts.End, opts.Wavelength) && (activeFiber.TraceCount > 0))
            {
                List<FiberEnd> fiberEnds = activeFiber.GetEndList();
                List<int> wavelengths = activeFiber.GetWavelengthList(fiberEnds[0]);
                opts.End = fiberEnds[0];
                opts.Wavelength = wavelengths[0];
            }

            // Options are stored and the manager marked initialized only after the starting choice
            // has been fixed up.
            m_displayOptions = opts;
            m_initialized = true;

            List<OtdrFiberInfo> fiberList = new List<OtdrFiberInfo>();
            // Copies the filled slots into a new list, so the caller does not get the backing
            // array.
            for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
            {
                if (m_fiberList[fiberIdx] != null)
                    fiberList.Add(m_fiberList[fiberIdx]);
            }

            return fiberList;
        }

        #region Initialize Trace Data

        /// <summary>
        /// Walks every row of the file, moving its current record, and creates fiber entries for
        /// fiber records carrying any of the four briefs. The first pass of the inner loop uses the
        /// End1 briefs and the second the End2 briefs, so one record yields one or two entries.
        /// Returns the list index of the entry to activate, 0 when none matched, or -1 when no
        /// entries were made.
        /// </summary>
        int BuildFiberList(OtdrTraceDataDescript dataDesc, bool initSelectRTT)
        {
            m_fiberCount = 0;

            // UpdateCurrentRecord changes the file's current row, so the row in use before the
            // walk is kept and put back after it.
            int prevCurrentRow = m_lwFile.CurrentRow;
            int activeFibIdx = -1;
            for (int row = 0; row < m_lwFile.Recs.RowCount; row++)
            {
                TestRecord rec = m_lwFile.UpdateCurrentRecord(row);
                if (rec != null && rec.IsFiber())
                {
                    ResultBrief result = rec.GetBrief();
                    TestBrief otdrBrief1 = result?[TestID.OtdrEnd1];
                    TestBrief pmBrief1 = result?[TestID.PowerEnd1];
                    TestBrief otdrBrief2 = result?[TestID.OtdrEnd2];
                    TestBrief pmBrief2 = result?[TestID.PowerEnd2];

                    if (otdrBrief1 != null || pmBrief1 != null || otdrBrief2 != null || pmBrief2 != null)
                    {
                        // True only when both the End1 pair and the End2 pair have at least one
                        // brief, meaning the record yields two entries and the caller's choice of
                        // initSelectRTT decides which one becomes active.
                        bool hasRTT = ((otdrBrief1 != null || pmBrief1 != null) && (otdrBrief2 != null || pmBrief2 != null));

                        RecordMetaData rmd = rec.GetMetaData();
                        // Without metadata the ID falls back to "???", no node path and an unset
                        // platform.
                        string fiberID = (rmd != null) ? rmd.GetCableID() : "???";
                        Node606APath nodePath = (rmd != null) ? rmd.Node606APath : null;
                        ResultPlatform platform = (rmd != null) ? rmd.Platform : ResultPlatform.NotSet;

                        // Pass 0 builds the entry from the End1 briefs; pass 1 builds it from the
                        // End2 briefs copied into the same variables, so the body below serves
                        // both passes.
                        for (int traceIdx = 0; traceIdx < 2; traceIdx++)
                        {
                            if (traceIdx == 1)
                            {
                                // After this copy the pass-1 body reads the End2 briefs through
                                // the End1 variables.
                                otdrBrief1 = otdrBrief2;
                                pmBrief1 = pmBrief2;
                            }

                            if (otdrBrief1 != null || pmBrief1 !=  null)
                            {
                                // The second entry of a record gets "<RTT>" appended, so the two
                                // entries for one cable can be told apart.
                                string sID = (traceIdx == 0) ? fiberID : fiberID + "<RTT>";
                                // The enclosing test guarantees one of the two briefs is non-null;
                                // the OTDR brief is preferred for the end names.
                                string end1Name = (otdrBrief1 != null) ? otdrBrief1.End1Name : pmBrief1.End1Name;
                                string end2Name = (otdrBrief1 != null) ? otdrBrief1.End2Name : pmBrief1.End2Name;
                                // m_fiberCount at this point is the slot the entry will take,
                                // which makes ListIndex match its array position.
                                OtdrFiberInfo fi = new OtdrFiberInfo(sID, nodePath, m_fiberCount, row, end1Name, end2Name, platform);
                                fi.FiberType = result.CableType;
                                // Lets the fiber ask this manager for a span validator for its
                                // record.
                                fi.GetSpanValidator += new OtdrFiberInfo.GetSpanValidatorFunction(GetSpanValidator);

                                // In each block the OTDR brief marks the fiber as having End1 and
                                // supplies its End1 wavelengths, while the power brief marks End2
                                // and supplies End2 wavelengths.
                                int wavelen = 0;
                                SortedWavelengthList wavelengthList = null;
                                if (otdrBrief1 != null)
                                {
                                    fi.HasEnd1 = true;
                                    wavelengthList = OtdrTest.OtdrWavelengthsFromBrief(otdrBrief1);
                                    // A single entry with more than one wavelength flags the whole
                                    // data set, so the options can offer wavelength choices.
                                    if (wavelengthList.Count > 1)
                                        dataDesc.HasRecordsWithMultipleWavelengths = true;
                                    fi.AddWavelengthsEnd1(wavelengthList);
                                    for (int idx = 0; idx <  wavelengthList.Count; idx++)   
                                    {
                                        wavelen = (wavelengthList != null) ? (int)wavelengthList.GetWavelength(idx) : 0;
                                        // Zero wavelengths are not registered with dataDesc.
                                        if (wavelen != 0)
                                            dataDesc.AddData(wavelen, FiberEnd.End1);
                                    }   
                                }

                                if (pmBrief1 != null)
                                {
                                    fi.HasEnd2 = true;
                                    wavelengthList = OtdrTest.OtdrWavelengthsFromBrief(pmBrief1);
                                    if (wavelengthList.Count > 1)
                                        dataDesc.HasRecordsWithMultipleWavelengths = true;
                                    fi.AddWavelengthsEnd2(wavelengthList);
                                    for (int idx = 0; idx < wavelengthList.Count; idx++)   
                                    {
                                        wavelen = (wavelengthList != null) ? (int)wavelengthList.GetWavelength(idx) : 0;
                                        if (wavelen != 0)
                                            dataDesc.AddData(wavelen, FiberEnd.End2);
                                    }   
                                }
                                // Flags the data set when any entry has a matching wavelength at
                                // both ends, so the options can offer both-end overlay.
                                if (fi.HasSameWavelengthInBothEnds)
                                    dataDesc.HasRecordsWithBothEnds = true;

                                // Picks the entry whose row is one below the saved current row.
                                // When the record has no second pair, its only entry is taken;
                                // when it has both, initSelectRTT chooses pass 1 (the "<RTT>"
                                // entry), otherwise pass 0. Example: saved row 5, row 4 with both
                                // pairs and initSelectRTT false selects the first entry.
                                if ((row == prevCurrentRow - 1) &&
                                    ((hasRTT == false) || (initSelectRTT && (traceIdx == 1) || (initSelectRTT == false && (traceIdx == 0)))))
                                {
                                    activeFibIdx = fi.ListIndex;
                                }

                                // When full, capacity grows by 100; for example, adding the 101st
                                // entry resizes the array from 100 to 200 slots before storing it.
                                int arrayLength = m_fiberList.Length;
                                if (m_fiberCount == arrayLength)
                                {
                                    arrayLength += 100;
                                    Array.Resize(ref m_fiberList, arrayLength);
                                }
                                m_fiberList[m_fiberCount] = fi;
                                m_fiberCount++;
                                // Kept current after every add so dataDesc always holds the final
                                // count.
                                dataDesc.FiberCount = m_fiberCount;
                            }

                        }  //trace index
                    } //otdr
                }
            } //records

            //restore current row
            m_lwFile.UpdateCurrentRecord(prevCurrentRow);

            //if no default selected then use first
            if (activeFibIdx == -1 && m_fiberCount > 0)
                activeFibIdx = 0;

            // -1 only when no entries were built, since the line above falls back to index 0.
            return activeFibIdx;
        }

        #endregion


        #region Display Options and Active Trace Control

        /// <summary>
        /// Returns null for any index outside the filled range or for an empty slot, so callers can
        /// pass -1 from the search methods without checking first.
        /// </summary>
        public OtdrFiberInfo GetFiberInfo(int fiberListIdx)
        {
            return (IsValidFiberIndex(fiberListIdx)) ? m_fiberList[fiberListIdx] : null;
        }

        /// <summary>
        /// get/set current/new display options state. This property can be set by client to provide a new overlay
        /// option state (see ApplyDisplayOptions method).
        /// </summary>
        public TraceOverlayOptions DisplayOptions
        {
            get { return m_displayOptions; }
            set { m_displayOptions = value; }
        }

        /// <summary>
        /// Gives each fiber the new options and collects those that report a change; LoadTraceData
        /// is passed so a fiber that becomes visible can load its traces. The active and fixed
        /// references are then reconciled with the fibers' new states, and the options are stored
        /// and persisted. Returns the changed fibers for redraw.
        /// </summary>
        public List<OtdrFiberInfo> ApplyDisplayOptions(TraceOverlayOptions newOpts)
        {
            List<OtdrFiberInfo> fiberChanges = new List<OtdrFiberInfo>();

            // The active group is taken from the current active fiber before any fiber applies the
            // options, so group membership is decided against it.
            newOpts.SetActiveGroup(m_activeFiber);

            if (newOpts.IsOverlayFixedTrace)
                newOpts.FixedFiber = GetFiberInfo(newOpts.IndexFixedTrace);

            foreach(OtdrFiberInfo fi in m_fiberList)
            {
                if (fi != null && fi.ApplyDisplayOptions(newOpts, LoadTraceData))
                {
                    fiberChanges.Add(fi);
                    // Losing active state drops both the active fiber and its trace, so no stale
                    // trace stays active.
                    if ((fi == m_activeFiber) && !fi.DisplayState.IsActive)
                    {
                        m_activeFiber = null;
                        m_activeTrace = null;
                    }
                    // A fiber that now reports fixed replaces the previous fixed fiber.
                    if ((fi.DisplayState.IsFixed) && (fi != m_fixedFiber))
                        m_fixedFiber = fi;
                }
            }


            // Checked again after the loop because the active fiber may have lost its active state
            // without reporting a change.
            if ((m_activeFiber != null) && !m_activeFiber.IsActive) 
            {
                m_activeFiber = null;
                m_activeTrace = null;
            }

            if ((m_fixedFiber != null) && !m_fixedFiber.IsFixed)
                 m_fixedFiber = null;

            // The new options become current only after every fiber has applied them, and
            // WriteSettings then persists them.
            m_displayOptions = newOpts;
            m_displayOptions.WriteSettings();

            return fiberChanges;
        }

        #endregion


        #region Fiber Navigation

        /// <summary>
        /// FindNextViewable gives -1 past the last candidate, which GetFiberInfo turns into null,
        /// so at the end of the list nothing changes and the callback is not called. With no active
        /// fiber it gives 0 and the first fiber is tried.
        /// </summary>
        public void NextFiberGroup(FiberDisplayChanges processChangedFibers)
        {
            ActivateFiberIndex(FindNextViewable(m_activeFiber, true), processChangedFibers);
        }

        public void PrevFiberGroup(FiberDisplayChanges processChangedFibers)
        {
            ActivateFiberIndex(FindNextViewable(m_activeFiber, false), processChangedFibers);
        }

        /// <summary>
        /// True when there is an active fiber and no candidate before it under the current mode's
        /// rules.
        /// </summary>
        public bool IsActiveFiberInFirstGroup
        {
            get
            {
                if (m_activeFiber == null)
                    return false;
                else
                    return FindNextViewable(m_activeFiber, false) == -1;
            }
        }

        /// <summary>
        /// True when there is an active fiber and no candidate after it under the current mode's
        /// rules.
        /// </summary>
        public bool IsActiveFiberInLastGroup
        {
            get
            {
                if (m_activeFiber == null)
                    return false;
                else
                    return FindNextViewable(m_activeFiber, true) == -1;
            }
        }

        /// <summary>
        /// Returns the next fiber index in the given direction, or -1. With selected-fiber overlay
        /// it steps through displayed fibers, in single-trace mode through viewable ones, and with
        /// fiber-group overlay it skips the active group's members and, when moving up, goes to the
        /// top of the group it lands in.
        /// </summary>
        int FindNextViewable(OtdrFiberInfo fi, bool down)
        {
            if (m_displayOptions.IsOverlaySelectedFibers)
            {
                return FindNextFiber(fi, down, (OtdrFiberInfo fib) => 
                    { return fib != null && fib.DisplayState.IsDisplayed; });
            }
            else if (m_displayOptions.IsOverlayFiberGroups)
            {
                int curFibIdx = FindNextFiber(fi, down, (OtdrFiberInfo fib) =>
                    { return fib != null && fib.DisplayState.IsViewable && (m_displayOptions.IsInActiveGroup(fib) == false); });
                // Moving up lands on the last member of the previous group, so the walk back
                // returns that group's first viewable fiber; with no earlier fiber this gets null
                // and returns -1.
                return (!down) ? FindFirstViewableFiberInGroup(GetFiberInfo(curFibIdx)) : curFibIdx;
             }
             else //Single Trace mode
            {
                return FindNextFiber(fi, down, (OtdrFiberInfo fib) =>
                  { return fib != null && fib.DisplayState.IsViewable; });
            }
        }

        /// <summary>
        /// A null starting fiber returns 0 without testing that slot, so navigating with nothing
        /// active starts at the top. Otherwise the walk begins at the neighbor of fi and moves by
        /// one toward the end of the list, returning the first index the test accepts or -1.
        /// </summary>
        int FindNextFiber(OtdrFiberInfo fi, bool down, FiberCriteriaTest test)
        {
            if (fi == null)
                return 0;

            int direction = (down) ? 1 : -1;
            int end = (down) ? m_fiberCount : -1;
            int curIdx = fi.ListIndex + direction;

            while (curIdx != end)
            {
                OtdrFiberInfo curFi = GetFiberInfo(curIdx);
                if (test(curFi))
                    return curFi.ListIndex;
                curIdx += direction;
            }
            return -1;
        }

        /// <summary>
        /// Searches outward from fi, alternating one step before and one step after; for example,
        /// from index 5 it tests 4, 6, 3, 7 and so on, so at equal distance the lower index wins.
        /// The reference index itself is never tested, and -1 is returned for a null or
        /// out-of-range fi or when nothing matches.
        /// </summary>
        int FindClosestFiber(OtdrFiberInfo fi, FiberCriteriaTest test)
        {
            int refIdx = (fi != null) ? fi.ListIndex : -1;
            if (refIdx < 0 || refIdx >= m_fiberCount)
                return -1;

            int prevIdx = refIdx - 1;
            int nextIdx = refIdx + 1;
            while (prevIdx >= 0 || nextIdx < m_fiberCount)
            {
                // prevIdx only ever decreases to -1, so this is the same as testing prevIdx >= 0.
                if (prevIdx != -1)
                {
                    if (test(m_fiberList[prevIdx]))
                        return prevIdx;
                    prevIdx--;
                }
                if (nextIdx < m_fiberCount)
                {
                    if (test(m_fiberList[nextIdx]))
                        return nextIdx;
                    nextIdx++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Walks back from fi while the fibers stay in the same group and returns the index of the
        /// group's first viewable fiber. Returns 0 when the walk reaches the start of the list.
        /// </summary>
        int FindFirstViewableFiberInGroup(OtdrFiberInfo fi)
        {
            if (fi == null)
                return -1;

            OtdrFiberInfo firstViewable = (fi != null && fi.IsViewable) ? fi : null;
            for (int fiberIdx = fi.ListIndex - 1; fiberIdx >= 0; fiberIdx--)
            {
                OtdrFiberInfo fi2 = GetFiberInfo(fiberIdx);
                // When neither fiber is viewable the step is skipped and fi stays as the
                // comparison fiber for the next candidate.
                if ((fi.IsViewable || fi2.IsViewable) == false)
                    continue;
                // Inside the same group, each viewable fiber met replaces the remembered one, so
                // the last one kept is the earliest in the list.
                if (m_displayOptions.IsSameGroup(fi, fi2))
                {
                    if (fi2.IsViewable)
                        firstViewable = fi2;
                }
                else
                {
                    // Leaving the group ends the walk: the earliest viewable member found is
                    // returned, or -1 when the group had none.
                    if (firstViewable == null)
                        return -1;
                    return firstViewable.ListIndex;
                }
                fi = fi2;
            }
            return 0;
        }

        #endregion


        #region Offset and Overlay Control

        /// <summary>
        /// Activates a trace in the active fiber. Deactivates the previous active trace and 
        /// modifies display states of all other traces in fiber.
        /// </summary>
        /// <returns>List of Traces with changed display state</returns>
        public List<OtdrTraceInfo> ActivateTraceIndex(int traceIndex)
        {
            List<OtdrTraceInfo> traceChanges = new List<OtdrTraceInfo>();
            if (m_activeFiber != null)
            {
                OtdrTraceInfo trace = m_activeFiber.GetTraceInfo(traceIndex);
                // Activate reports whether the trace's state changed; re-activating the current
                // trace, an invalid index or no active fiber gives an empty list.
                if (trace != null && trace != m_activeTrace && trace.Activate(m_displayOptions))
                {
                    traceChanges.Add(trace);

                    // In single-fiber modes the options' wavelength and end follow the newly
                    // active trace, so the next fiber opens on the same one. With fixed-trace
                    // overlay this only happens when the active fiber is the fixed one.
                    if (!m_displayOptions.IsOverlayMultipleFibers)
                    {
                        if ((!m_displayOptions.IsOverlayFixedTrace) || m_activeFiber.IsFixed)
                        {
                            m_displayOptions.Wavelength = trace.Wavelength;
                            m_displayOptions.End = trace.End;                            
                        }

                    }

                    // The previous trace is deactivated only after the new one succeeded, so a
                    // failed activation leaves the old trace active.
                    if (m_activeTrace != null && m_activeTrace.TraceIndex != traceIndex)
                    {
                        if (m_activeTrace.Deactivate(m_displayOptions))
                            traceChanges.Add(m_activeTrace);
                    }

                    m_activeTrace = trace;

                    // Every other trace of the fiber re-derives its state from the fiber's display
                    // state, since the change of active trace can alter what they show.
                    int cnt = m_activeFiber.TraceCount;
                    for (int traceIdx = 0; traceIdx < cnt; traceIdx++)
                    {
                        if (traceIdx != traceIndex)
                        {
                            OtdrTraceInfo tinfo = m_activeFiber.GetTraceInfo(traceIdx);
                            if (tinfo != null && tinfo.ApplyFiberDisplayState(m_activeFiber.DisplayState, m_displayOptions))
                                traceChanges.Add(tinfo);
                        }
                    }
                }
            }
            return traceChanges;
        }

        /// <summary>
        /// Makes the given fiber the active one and reports every fiber whose state changed. An
        /// invalid or non-viewable index returns at once without calling the callback.
        /// </summary>
        public void ActivateFiberIndex(int fiberListIndex, FiberDisplayChanges processChangedFibers)
        {
            List<OtdrFiberInfo> fiberChanges = new List<OtdrFiberInfo>();
            OtdrFiberInfo fi = GetFiberInfo(fiberListIndex);

            if (fi == null || !fi.IsViewable)
                return;

            if (m_displayOptions.IsOverlaySelectedFibers)
            {
                // In selected-fiber overlay a hidden fiber cannot be activated once 250 or more
                // fibers are displayed; fibers already displayed can still be activated.
                if ((DisplayedFiberCount >= 250) && (fi.IsDisplayed == false))
                    return;
            }
            else if (m_displayOptions.IsOverlayFiberGroups && (m_displayOptions.IsInActiveGroup(fi) == false))
            {
                // Moving to a fiber outside the active group drops every loaded trace first;
                // ClearAllTraceData reports the hidden fibers through the callback and clears the
                // active and fixed references.
                ClearAllTraceData(processChangedFibers);
            }

            if (fi != null && fi != m_activeFiber && fi.DisplayState.IsViewable)
            {
                if (m_activeFiber != null)
                {
                    if (m_activeFiber.Deactivate(m_displayOptions))
                        fiberChanges.Add(m_activeFiber);
                }
                // Cleared before activating, so if Activate fails no fiber stays active.
                m_activeFiber = null;
                m_activeTrace = null;

                // LoadTraceData is passed so the fiber can load its traces on demand during
                // activation.
                if (fi.Activate(m_displayOptions, LoadTraceData))
                {
                    fiberChanges.Add(fi);
                    m_activeFiber = fi;
                    m_activeTrace = fi.ActiveTrace;
                    if (m_displayOptions.IsOverlayFiberGroups)
                    {
                        // The new fiber defines the active group, then every other fiber
                        // re-applies group membership and may load or drop its traces.
                        m_displayOptions.SetActiveGroup(fi);
                        foreach (OtdrFiberInfo fi2 in m_fiberList)
                        {
                            // Slots are filled from the start with no gaps, so the first null slot
                            // marks the end of the fibers.
                            if (fi2 == null)
                                break;

                            if (fi2 != fi && fi2.ApplyGroup(m_displayOptions, LoadTraceData))
 
                                fiberChanges.Add(fi2);
                        }
                    }
                    // Stack or align offsets are re-applied for the new set of displayed traces;
                    // each does nothing when its position is NaN.
                    if (!m_displayOptions.IsOverlayOff)
                    {
                        ReStack();
                        ReAlign();
                    }
                }
                if (fiberChanges.Count > 0 && processChangedFibers != null)
                    processChangedFibers(fiberChanges);
            }
        }

        /// <summary>
        /// In selected-fiber overlay this flips one fiber between displayed and hidden; in every
        /// other mode it simply activates the fiber.
        /// </summary>
        public void ToggleDisplayOfFiberIndex(int fiberListIndex, FiberDisplayChanges processChangedFibers)
        {
            if (m_displayOptions.IsOverlaySelectedFibers)
            {
                OtdrFiberInfo fi = GetFiberInfo(fiberListIndex);
                if (fi == null || (fi.IsViewable == false))
                    return;

                if (fi.IsDisplayed)
                {
                    // The active fiber cannot simply be hidden: activation first moves to the
                    // closest displayed, or else viewable, fiber, and hiding is refused when it is
                    // the only displayed fiber.
                    if (fi.IsActive)
                    {
                        if (DisplayedFiberCount == 1)
                            return;
                        ActivateClosestFiber(fiberListIndex, processChangedFibers);
                    }

                    // The callback receives the hide result even when it is empty.
                    if (processChangedFibers != null)
                        processChangedFibers(HideNonactiveFiber(fiberListIndex));
                }
                else
                {
                    // A hidden fiber is shown in the background, not activated, loading its trace
                    // data if needed.
                    if (fi.DisplayInBackground(LoadTraceData, m_displayOptions))
                    {
                        List<OtdrFiberInfo> changedFibers = new List<OtdrFiberInfo>();
                        changedFibers.Add(fi);
                        if (processChangedFibers != null)
                            processChangedFibers(changedFibers);
                    }
                }
            }
            else  
            {
                ActivateFiberIndex(fiberListIndex, processChangedFibers);
            }
        }

        /// <summary>
        /// Only acts in selected-fiber overlay. It prefers the nearest displayed fiber and falls
        /// back to the nearest viewable one; nothing happens when neither exists or the search
        /// returns the same index.
        /// </summary>
        public void ActivateClosestFiber(int fiberListIndex, FiberDisplayChanges processChangedFibers)
        {
            if (m_displayOptions.IsOverlaySelectedFibers)
            {
                int idx = FindClosestFiber(m_fiberList[fiberListIndex], (OtdrFiberInfo fi) =>
                    { return fi.IsDisplayed; });
                if (idx == -1)
                    idx = FindClosestFiber(m_fiberList[fiberListIndex], (OtdrFiberInfo fi) =>
                        { return fi.IsViewable; });
                if (idx != -1 && idx != fiberListIndex)
                    ActivateFiberIndex(idx, processChangedFibers);
            }
        }

        /// <summary>
        /// Applies user selection to each listed fiber; invalid indexes are skipped, and the
        /// callback runs only when at least one fiber changed.
        /// </summary>
        public void DisplayUserSelectedFibers(List<int> fibersIndexesToDisplay, FiberDisplayChanges processChangedFibers)
        {
            List<OtdrFiberInfo> changedFibers = new List<OtdrFiberInfo>();
            foreach(int fibIdx in fibersIndexesToDisplay)
            {
                OtdrFiberInfo fi = GetFiberInfo(fibIdx);
                if (fi != null && fi.ApplyUserSelected(m_displayOptions, LoadTraceData))
                    changedFibers.Add(fi);
            }

            if (changedFibers.Count > 0 && processChangedFibers != null)
                processChangedFibers(changedFibers);
        }

        /// <summary>
        /// Returns a list of zero or one fiber, depending on whether Hide reported a change.
        /// </summary>
        public List<OtdrFiberInfo> HideNonactiveFiber(int fibIdx)
        {
            List<OtdrFiberInfo> fiberChanges = new List<OtdrFiberInfo>();
            OtdrFiberInfo fi = GetFiberInfo(fibIdx);
            if (fi != null && fi.Hide(m_displayOptions, true))
                fiberChanges.Add(fi);
            return fiberChanges;
        }

        /// <summary>
        /// Only fibers displayed in the background are hidden, so the active and fixed fibers stay.
        /// </summary>
        public List<OtdrFiberInfo> HideAllNonActiveFibers()
        {
            List<OtdrFiberInfo> fiberChanges = new List<OtdrFiberInfo>();
            foreach(OtdrFiberInfo fi in m_fiberList)
                if (fi != null && fi.DisplayState.IsBackground && fi.Hide(m_displayOptions, false))
                    fiberChanges.Add(fi);
            return fiberChanges;
        }

        /// <summary>
        /// In selected-fiber overlay this toggles the fibers between the active one and fiberIndex,
        /// with the active fiber itself excluded. If any fiber in the range is hidden but viewable,
        /// all such fibers are shown in the background; otherwise every displayed fiber in the
        /// range is hidden. Other modes just activate fiberIndex.
        /// </summary>
        public void ToggleRange(int fiberIndex, FiberDisplayChanges processChangedFibers)
        {
            if (m_displayOptions.IsOverlaySelectedFibers)
            {
                int activeIdx = ActiveFiberIndex;
                if (activeIdx == -1 || fiberIndex == -1 || activeIdx == fiberIndex)
                    return;

                // Example: active 3 and clicked 7 give the range 4 to 7; active 3 and clicked 1
                // give 1 to 2.
                int start = (fiberIndex < activeIdx) ? fiberIndex : (activeIdx + 1);
                int end = (fiberIndex > ActiveFiberIndex) ? fiberIndex : (activeIdx - 1);

                bool foundOneHidden = true;
                for (int idx = start; idx <= end; idx++)
                {
                    OtdrFiberInfo fi = GetFiberInfo(idx);
                    if (fi != null && !fi.IsDisplayed && fi.IsViewable)
                    {
                        // foundOneHidden ends false exactly when the range holds a hidden,
                        // viewable fiber, and that outcome selects showing over hiding below.
                        foundOneHidden = false;
                        break;
                    }
                }

                List<OtdrFiberInfo> changedFibers = new List<OtdrFiberInfo>();
                bool displayInTheBackground = (foundOneHidden != true);
                for (int idx = start; idx <= end; idx++)
                {
                    OtdrFiberInfo fi = GetFiberInfo(idx);
                    if (fi != null)
                    {
                        if (displayInTheBackground && !fi.IsDisplayed && fi.IsViewable)
                        {
                            fi.DisplayInBackground(LoadTraceData, m_displayOptions);
                            changedFibers.Add(fi);
                        }
                        else if (!displayInTheBackground && fi.IsDisplayed)
                        {
                            fi.Hide();
                            changedFibers.Add(fi);
                        }
                    }
                }

                if (changedFibers.Count > 0 && processChangedFibers != null)
                    processChangedFibers(changedFibers);
            }
            else
            {
                ActivateFiberIndex(fiberIndex, processChangedFibers);
            }
        }

        public bool TracesStacked
        {
            // Stacking is on while m_stackX holds a number.
            get { return !(Double.IsNaN(m_stackX)); }
        }

        public bool TracesAligned
        {
            get { return !(Double.IsNaN(m_alignX)); }
        }

        /// <summary>
        /// True if any fiber reports an offset, whatever its display state.
        /// </summary>
        public bool TracesOffset
        {
            get
            {
                for (int idx = 0; idx < m_fiberCount; idx++)
                {
                    OtdrFiberInfo fi = m_fiberList[idx];
                    if (fi != null && fi.IsOffset())
                        return true;
                }
                return false;
            }
        }

        public bool ActiveTraceOffset
        {
            get { return (m_activeTrace != null && m_activeTrace.Trace != null && m_activeTrace.Trace.IsOffset()); }
        }

        /// <summary>
        /// Because NaN never compares equal, passing NaN always clears offsets and returns true,
        /// while repeating the current number returns true without restacking. Setting a number
        /// turns aligning off and returns ReStack's result, which is false when fewer than two
        /// displayed traces have a value at x.
        /// </summary>
        public bool StackTraces(double x)
        {
            if (x == m_stackX)
                return true;
            m_stackX = x;
            m_alignX = Double.NaN;
            if (!Double.IsNaN(m_stackX))
            {
                return ReStack();
            }
            else
            {
                 ClearAllOffsets();
            }
            return true;
        }

        /// <summary>
        /// Same pattern as StackTraces: a number turns stacking off and realigns, NaN clears every
        /// offset, and repeating the current number does nothing.
        /// </summary>
        public void AlignTraces(double x)
        {
            if (x == m_alignX)
                return;
            m_alignX = x;
            m_stackX = Double.NaN;

            if (!Double.IsNaN(m_alignX))
            {
                ReAlign();
            }
            else
            {
                ClearAllOffsets();
            }
        }

        public void OffsetActiveTrace(double x, double y)
        {
            if (m_activeTrace != null && m_activeTrace.Trace != null)
            {
                // Zero components are skipped, so only the axes that actually move are touched.
                if ((x != 0.0) || (y != 0.0))
                {
                    if (x != 0.0)
                    {
                        m_activeTrace.Trace.OffsetHorizontal(x, false);
                        // A horizontal shift also moves the event table's locations by the same
                        // amount, using the current length unit, so markers stay on the trace.
                        if (m_activeTrace.EventTable != null)
                            m_activeTrace.EventTable.OffsetLocations(x, UnitMgr.LengthOptionIsFeet());
                    }
                    if (y != 0.0)
                    {
                        m_activeTrace.Trace.OffsetVertical(y, false);
                    }
                }
            }
        }

        /// <summary>
        /// Clears trace and event-location offsets on every trace of every fiber, whatever its
        /// display state, and switches stacking and aligning off. The return value is true in every
        /// case.
        /// </summary>
        public bool ClearAllOffsets()
        {
            bool offsetsCleared = true;
            foreach (OtdrTraceInfo ti in DisplayGroupTraceIterator(false, false))
            {
                if (ti.Trace != null && ti.Trace.IsOffset())
                {
                    ti.Trace.ClearOffsets();
                    offsetsCleared = true;
                }
                if (ti.EventTable != null)
                    ti.EventTable.ClearLocationOffset();
            }
            m_alignX = Double.NaN;
            m_stackX = Double.NaN;
            return offsetsCleared;
        }

        /// <summary>
        /// Spaces the displayed traces vertically at m_stackX. The step is a fifth of the average
        /// displayed trace range, at least 1.0, and the first trace in list order goes highest.
        /// Example: average range 20 gives step 4, and three traces are moved so their values at
        /// m_stackX become 12, 8 and 4. Returns false when fewer than two traces are defined at
        /// m_stackX or the average range is 0.
        /// </summary>
        private bool ReStack()
        {
            if (!Double.IsNaN(m_stackX))
            {
                //get average range on display
                double avgDisplayedTraceRangeY = AverageDisplayedTraceRangeY();

                //count traces defined for the stackX position
                int count = 0;
                // Both passes use the same iterator filters, so the traces counted are the same
                // ones, in the same order, that get placed.
                foreach (OtdrTraceInfo ti in DisplayGroupTraceIterator(true, true))
                {
                    if (!Double.IsNaN(ti.Trace.GetY(m_stackX)))
                        count++;
                }
                if (count < 2 || avgDisplayedTraceRangeY == 0)
                    return false;

                //calc delta Y for stacking
                double deltaY = avgDisplayedTraceRangeY / 5;
                if (deltaY < 1.0)
                    deltaY = 1.0;

                double newY = deltaY * count;
                foreach (OtdrTraceInfo ti in DisplayGroupTraceIterator(true, true))
                {
                    double curY = ti.Trace.GetY(m_stackX);
                    if (!Double.IsNaN(curY))
                    {
                        double offset = newY - curY;
                        // Shifts smaller than 0.00001 are skipped, so a trace already in place is
                        // not touched.
                        if (offset > 0.00001f || offset < -0.00001f)
                            ti.Trace.OffsetVertical(offset, false);
                        newY -= deltaY;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves each displayed, viewable trace vertically by the negative of its value at
        /// m_alignX; for example, a value of 12.5 there gives a shift of -12.5. Traces with no
        /// value at that x are left alone, and nothing happens while m_alignX is NaN.
        /// </summary>
        private void ReAlign()
        {
            foreach (OtdrTraceInfo ti in DisplayGroupTraceIterator(true, true))
            {
                if (!Double.IsNaN(m_alignX))
                {
                    double curY = ti.Trace.GetY(m_alignX);
                    if (!Double.IsNaN(curY))
                        ti.Trace.OffsetVertical(-curY, false);
                }
            }
        }

        #endregion

        #region Lookup Traces and Fibers

        /// <summary>
        /// Finds the entry that owns the given plotted trace, searching every trace of every fiber
        /// whatever its display state; null if none.
        /// </summary>
        public OtdrTraceInfo FindDisplayedTraceInfo(GraphTrace gt)
        {
            foreach (OtdrTraceInfo ti in DisplayGroupTraceIterator(false, false))
                if (ti.Trace == gt)
                    return ti;
            return null;
        }

        /// <summary>
        /// Same search keyed by the ZedGraph curve; a null curve returns null without searching.
        /// </summary>
        public OtdrTraceInfo FindDisplayedTraceInfo(CurveItem curve)
        {
            if (curve != null)
            {
                foreach (OtdrTraceInfo ti in DisplayGroupTraceIterator(false, false))
                    if (ti.Trace != null && ti.Trace.Curve == curve)
                        return ti;
            }
            return null;
        }

        /// <summary>
        /// Among all loaded traces, whatever their display state, keeps those whose value at x lies
        /// within tolerance of y and returns the closest. Example: y 10 and tolerance 0.5 with
        /// traces at 10.3 and 9.9 give distances 0.3 and 0.1, so the second wins. On equal
        /// distances the earlier trace is kept.
        /// </summary>
        public OtdrTraceInfo FindDisplayedTraceInfo(double x, double y, double tolerance)
        {
            List<OtdrTraceInfo> traceList = new List<OtdrTraceInfo>();
            List<double> diffYList = new List<double>();
            foreach (OtdrTraceInfo info in DisplayGroupTraceIterator(false, false))
            {
                if (info.Trace != null)
                {
                    double curveY = info.Trace.GetY(x);
                    if (!Double.IsNaN(curveY) && y >= (curveY - tolerance) && y <= (curveY + tolerance))
                    {
                        traceList.Add(info);
                        diffYList.Add(curveY >= y ? (curveY - y) : (y - curveY));
                    }
                }
            }
            if (traceList.Count == 0)
                return null;

            double minDiff = diffYList[0];
            OtdrTraceInfo info1 = traceList[0];
            for (int i = 1; i < traceList.Count; i++)
            {
                if (diffYList[i] < minDiff)
                {
                    minDiff = diffYList[i];
                    info1 = traceList[i];
                }
            }
            return info1;
        }

        /// <summary>
        /// Builds a new list on each read, in list order.
        /// </summary>
        public List<OtdrFiberInfo> DisplayedFibers
        {
            get
            {
                List<OtdrFiberInfo> fiList = new List<OtdrFiberInfo>();
                for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
                    if (m_fiberList[fiberIdx] != null && m_fiberList[fiberIdx].IsDisplayed)
                        fiList.Add(m_fiberList[fiberIdx]);
                return fiList;
            }
        }

        /// <summary>
        /// Indexes are array slots, which match each fiber's ListIndex.
        /// </summary>
        public List<int> DisplayedFiberListIndexes
        {
            get
            {
                List<int> indexList = new List<int>();
                for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
                    if (m_fiberList[fiberIdx] != null && m_fiberList[fiberIdx].IsDisplayed)
                        indexList.Add(fiberIdx);
                return indexList;
            }
        }

        /// <summary>
        /// Enumerating a fiber yields its traces; only traces marked displayed within displayed
        /// fibers are returned.
        /// </summary>
        public List<OtdrTraceInfo> DisplayedTraces
        {
            get
            {
                List<OtdrTraceInfo> traceList = new List<OtdrTraceInfo>();
                foreach (OtdrFiberInfo fi in DisplayedFibers)
                    foreach (OtdrTraceInfo ti in fi)
                        if (ti.IsDisplayed)
                            traceList.Add(ti);
                return traceList;
            }
        }

        /// <summary>
        /// Lazily yields filled slots in list order; onlyViewable drops non-viewable fibers and
        /// onlyDisplayed drops fibers that are not displayed.
        /// </summary>
        public IEnumerable DisplayGroupFiberIterator(bool onlyViewable, bool onlyDisplayed)
        {
            for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
            {
                OtdrFiberInfo fi = m_fiberList[fiberIdx];
                if (fi == null)
                    continue;

                if (onlyViewable && (fi.IsViewable == false))
                    continue;

                if ((onlyDisplayed == false) || fi.IsDisplayed)
                {
                    yield return fi;
                }             
            }
        }



        /// <summary>
        /// Lazily yields traces fiber by fiber, applying the viewable and displayed filters first
        /// to the fiber and then to each of its traces; with both flags false it yields every
        /// non-null trace.
        /// </summary>
        public IEnumerable DisplayGroupTraceIterator(bool onlyViewable, bool onlyDisplayed)
        {
            int fiberIdx = 0;

            while (fiberIdx < m_fiberCount)
            {
                OtdrFiberInfo fi = m_fiberList[fiberIdx];
                if (fi != null)
                {
                    if ((onlyViewable == false || fi.IsViewable) && (onlyDisplayed == false || fi.IsDisplayed))
                    {
                        foreach (OtdrTraceInfo ti in fi)
                        {
                            if (ti != null)
                            {
                                if (onlyViewable && ti.IsViewable == false)
                                    continue;

                                if (onlyDisplayed == false || ti.IsDisplayed)
                                {
                                    yield return ti;
                                }
                            }
                        }
                    }
                }
                fiberIdx++;
            }
        }

        #endregion

        #region Operations Involving File Data

        /// <summary>
        /// Hides and reports every displayed fiber, then drops loaded trace info from every fiber
        /// that has any, and finally clears the active, fixed and trace references. The callback
        /// runs before the trace info is cleared, and it runs even with an empty list.
        /// </summary>
        public void ClearAllTraceData(FiberDisplayChanges processFiberChanges)
        {
            List<OtdrFiberInfo> fiberChanges = new List<OtdrFiberInfo>();
            for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
            {
                OtdrFiberInfo fi = m_fiberList[fiberIdx];
                if (fi != null && fi.IsDisplayed)
                {
                    fi.Hide();
                    fiberChanges.Add(fi);
                }
            }
            if (processFiberChanges != null)
                processFiberChanges(fiberChanges);

            for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
            {
                OtdrFiberInfo fi = m_fiberList[fiberIdx];
                if (fi != null && fi.HasTraces())
                    fi.ClearAllTraceInfo();
            }
    
            m_activeTrace = null;
            m_activeFiber = null;
            m_fixedFiber = null;
        }

        /// <summary>
        /// Get OtdrEventModificationSaveOptions for active fiber and advice if there are multiple wavelengths or multiple fiber
        /// ends present in data file. 
        /// </summary>
        /// <returns>OtdrEventModificationSaveOptions with calculated valued MaximumTolerance, MultipleWavelengths and </returns>
        public OtdrEventModificationOptions GetEventModificationSaveOptions()
        {
            OtdrEventModificationOptions opts = new OtdrEventModificationOptions();
            if (m_activeTrace != null && m_activeTrace.OverallResults != null && m_activeTrace.OverallResults.Length.IsValid)
            {
                // Cloned so that building the tolerance does not change the active trace's own
                // length.
                MeasParam activeLengthParam = (m_activeTrace.OverallResults.Length.Clone() as MeasParam);
                // Tolerance is 2% of the active trace length plus 10 in meters or 30 otherwise;
                // for example, a length of 1000 m gives 20 + 10 = 30.
                double extendedLength = (activeLengthParam.Value * 0.02f) + ((UnitMgr.LengthOptionIsMeters()) ? 10.0 : 30.0);
                MeasParam extendedLengthParam = (activeLengthParam.Clone() as MeasParam);
                extendedLengthParam.Value = extendedLength;
                opts.MaximumTolerance = extendedLengthParam;
            }

            opts.MultipleFibersDisplayed = (DisplayedFiberCount > 1);
            foreach(int fiIndex in DisplayedFiberListIndexes)
            {
                // Stops scanning once both flags are set, since nothing more can change.
                if (opts.MultipleWavelengths && opts.MultipleFiberEnds)
                    break;

                OtdrFiberInfo fi = GetFiberInfo(fiIndex);
                if (fi != null && fi.HasMultipleWavelengths)
                    opts.MultipleWavelengths = true;
                if (fi != null && fi.HasBothEnds)
                    opts.MultipleFiberEnds = true;
            }

            // By default the modification targets the active fiber only but covers all wavelengths
            // and ends that are present.
            opts.ApplyToDisplayedFibers = false;
            opts.ApplyToAllWavelengths = opts.MultipleWavelengths;
            opts.ApplyToAllFiberEnds = opts.MultipleFiberEnds;

            return opts;
        }

        public void FlipEventModificationLocation(OtdrEventModification eventMod)
        {
            // Only flipped traces are changed: the location seen on the flipped trace is mapped
            // back through the event table, and its unit is converted to the modification's unit
            // when they differ.
            if (m_activeTrace != null && m_activeTrace.IsFlipped && eventMod != null && eventMod.LocationIsValid)
            {
                MeasParam unflippedLocation = m_activeTrace.EventTable.UnflippedLocation(eventMod.Location);
                if (unflippedLocation.Units != eventMod.LocationUnits)
                    unflippedLocation = MeasUnitConverter.ConvertLengthUnits(unflippedLocation, eventMod.LocationUnits);
                eventMod.Location = unflippedLocation;
            }
        }

        public void SaveEventModification(OtdrEventModification eventMod, OtdrEventModificationApplication applyOptions,
            OtdrFiberInfo fi, OtdrEventModification.NotifyCallback notifyCallback)
        {
            // Does nothing if any of the modification, options or fiber is null; fi supplies the
            // record index the file should change.
            if (eventMod != null && fi != null && applyOptions != null)
                m_lwFile.SaveOtdrEventModficiation(eventMod, applyOptions, fi.RecordIndex, notifyCallback);
        }

        /// <summary>
        /// Orders the two positions so the analysis always runs from the smaller to the larger; for
        /// example, cursor 500 and mark 200 give 200 to 500. Returns null if either location is
        /// missing or invalid or if there is no active plotted trace.
        /// </summary>
        public TraceSegmentAnalyzer AnalyzeCursorMarkDifference(LocationInfo cursor, LocationInfo mark)
        {
            if (cursor == null || mark == null || (!cursor.IsValid) || (!mark.IsValid))
                return null;

            if (m_activeTrace == null || (m_activeTrace.Trace == null))
                return null;

            double firstLocVal = cursor.Value < mark.Value ? cursor.Value : mark.Value;
            double secondLocVal = cursor.Value > mark.Value ? cursor.Value : mark.Value;

            OtdrEventTable eventTable = m_activeTrace.EventTable;
            SeriesMeasurement series = m_activeTrace.Trace.GetData();

            TraceSegmentAnalyzer analyzer = new TraceSegmentAnalyzer();
            analyzer.Analyze(series, eventTable, firstLocVal, secondLocVal);

            return analyzer;
        }

        /// <summary>
        /// Applies the span to the active fiber's record and reloads its event and result data.
        /// When applyToAllDisplayed is set it repeats the change for every other displayed fiber
        /// that passes validation. An active trace must exist when there is an active fiber or
        /// applyToAllDisplayed is true, since its End is read without a null check.
        /// </summary>
        public void ChangeSpan(MeasParam startLocation, MeasParam stopLocation, bool applyToAllDisplayed, bool save, FiberInfoChangeHandler nameChangeHandler)
        {
            //change span for active fiber/trace
            OtdrFiberInfo fi = ActiveFiber;
            if (fi != null)
            {
                // A flipped End2 trace writes its span as End1; any other trace uses its own end.
                FiberEnd end = (m_activeTrace.End == FiberEnd.End2 && m_activeTrace.IsFlipped) ? FiberEnd.End1 : m_activeTrace.End;
                TestRecord rec = m_lwFile.ApplyOtdrSpan(startLocation, stopLocation, end, fi.RecordIndex, save);
                if (rec != null)
                {
                    LoadTraceNonPlotData(fi, rec, save);
                    if (nameChangeHandler != null)
                        nameChangeHandler(fi);
                }
            }

            //change all displayed modules the same way
            if (applyToAllDisplayed == true)
            {
                FiberEnd endToUse = ActiveTrace.End;
                // Every displayed fiber is visited, including non-viewable ones; the active fiber
                // was handled above.
                foreach(OtdrFiberInfo fib in DisplayGroupFiberIterator(false, true))
                {
                    if (fib != fi)
                    {
                        // Fresh copies per fiber, so auto-correction for one fiber does not carry
                        // to the next fiber or back to the caller's values.
                        MeasParam startLoc = MeasParam.Clone(startLocation);
                        MeasParam stopLoc = MeasParam.Clone(stopLocation);

                        OtdrSpanValidator validator = GetSpanValidator(fib.RecordIndex);
                        if (validator != null)
                        {
                            validator.AutoCorrect(startLoc, stopLoc, endToUse);
                            // Fibers where the corrected span is not rated Good are skipped
                            // silently; fibers without a validator are changed unchecked.
                            if (validator.Evaluate(startLoc, stopLoc, endToUse) != OtdrSpanValidator.Result.Good)
                                continue;
                        }

                        TestRecord rec = m_lwFile.ApplyOtdrSpan(startLoc, stopLoc, m_activeTrace.End, fib.RecordIndex, save);
                        if (rec != null)
                        {
                            LoadTraceNonPlotData(fib, rec, save);
                            if (nameChangeHandler != null)
                                nameChangeHandler(fib);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the file for the active record with two default MeasParam values and saving off,
        /// then returns the event table for the active trace's end and wavelength. Returns null at
        /// any missing step.
        /// </summary>
        public OtdrEventTable ActiveTraceFullTraceEventTable
        {
            get 
            { 
                if (m_activeFiber != null && m_activeTrace != null)
                { 

                    IOtdrResult otdr = m_lwFile.ApplyOtdrSpan(new MeasParam(), new MeasParam(), 
                        m_activeTrace.End, m_activeFiber.RecordIndex, false)?.GetOtdrInterface();
                    if (otdr != null)
                    {
                        OtdrTest test = otdr.GetOtdrTest(m_activeTrace.End);
                        OtdrWavelengthData wavelenData = (test != null) ? ((OtdrWavelengthData)test.GetWavelengthData((float)m_activeTrace.Wavelength)) : null;
                        if (wavelenData != null)
                        {
                            return wavelenData.EventTable;
                        }
                    }
                }
                    return null;
            }
        }

        /// <summary>
        /// The validator is built in the current length unit, feet or otherwise.
        /// </summary>
        public OtdrSpanValidator GetSpanValidator(int recordIndex)
        {
            return m_lwFile.GetOtdrSpanValidator(recordIndex, UnitMgr.LengthOptionIsFeet());
        }

        /// <summary>
        /// Loads a fiber's traces only once: when traces are already present it returns unless
        /// forceReload is set. A reload discards the fiber's trace objects, so the active trace is
        /// found again by end and wavelength and re-activated, and the fiber's display state is
        /// re-applied. It moves the file's current record to the fiber's row and does not restore
        /// it.
        /// </summary>
        public void LoadTraceData(OtdrFiberInfo fi, bool forceReload = false)
        {
            if (fi == null || !fi.IsViewable)
                return;

            OtdrTraceInfo preTrace1 = null;

            if (fi.HasTraces())
            {
                if (forceReload)
                {
                    // The active trace is remembered only when reloading the active fiber, so
                    // activation can move to its replacement.
                    if (fi == ActiveFiber)
                        preTrace1 = ActiveTrace;
                    fi.ClearAllTraceInfo();
                }
                else
                    return;
            }

            int fiberInfoListViewRow = fi.RecordIndex;    
            // An entry with no record row cannot be loaded.
            if (fiberInfoListViewRow == -1)
                return;

            TestRecord rec = m_lwFile.UpdateCurrentRecord(fiberInfoListViewRow);
            if (rec == null)
                return;

            ResultBrief result = rec.GetBrief();
            // Plot data is loaded before the event tables and results that share the same trace
            // entries.
            LoadTracePlotData(fi, rec);
            LoadTraceNonPlotData(fi, rec, true);

            if (preTrace1 != null)
            {
                OtdrTraceInfo trace = fi.GetTraceInfo(preTrace1.End, preTrace1.Wavelength);
                if (trace != null)
                {
                    trace.Activate(true);
                    m_activeTrace = trace;
                }
            }

            if (forceReload)
            {
                fi.UpdateTracesDisplayState(m_displayOptions);
                if (m_activeTrace != null && !m_activeTrace.IsActive) // weve seen an active trace change to not active
                    m_activeTrace.Activate(true);
            }
        }

        /// <summary>
        /// Registers a trace entry for every end and wavelength first, so all traces exist even
        /// when plot data is skipped. Plot data is then built as a GraphTrace per wavelength and
        /// stored on the trace entry. Fibers marked real-time, or records that are not OTDR
        /// results, are left alone.
        /// </summary>
        public void LoadTracePlotData(OtdrFiberInfo fi, TestRecord testRec)
        {
            IOtdrResult otdr = testRec as IOtdrResult;
            RecordMetaData rmd = testRec?.GetMetaData();
            if (fi == null || otdr == null || fi.IsRealTimeTrace)
                return;

            foreach (FiberEnd end in fi.GetEndList())
            {
                List<int> wavelenList = fi.GetWavelengthList(end);
                foreach(int wavelength in wavelenList)
                    fi.AddTraceInfo(end, wavelength);

                // In multi-fiber overlay only the selected end gets plot data; the other ends keep
                // empty trace entries.
                if (m_displayOptions.IsOverlayMultipleFibers && end != m_displayOptions.End)
                    continue;

                OtdrTest test = otdr.GetOtdrTest(end);
                if (test == null)
                    continue;

                OtdrPlotData plotData = (fi.IsRealTimeTrace) ? otdr.GetRealTimeOtdrPlotData(end) : otdr.GetOtdrPlotData(end, true);
 
                foreach (int wavelen in wavelenList)
                {           
                    int  wavelenIdx = plotData.GetWavelengthIndex(wavelen);
                    SeriesMeasurement series = plotData[wavelenIdx];

                    // In multi-fiber overlay the series is thinned to fewer points.
                    if (m_displayOptions.IsOverlayMultipleFibers)
                        series.ReduceTracePoints();

                    double originalEOF = Double.NaN;
                    // In bidirectional overlay each End2 series is flipped about its end-of-fiber
                    // position, so it lines up with the End1 trace; without a valid end of fiber
                    // it stays as it is.
                    if (m_displayOptions.IsOverlayBidirTraces && end == FiberEnd.End2)      
                    {
                        OtdrWavelengthData wavelenData = test.GetWavelengthData(wavelen);
                        OtdrEventTable et = (wavelenData != null) ? wavelenData.EventTable : null;
                        MeasParam endOfFiber = et?.EndOfFiber;
                        if ((endOfFiber != null) && endOfFiber.IsValid)
                        {
                            originalEOF = endOfFiber.Value;
                            series.Flip(originalEOF);
                        }
                    }

                    // Converted after flipping, so the flip uses the unconverted end-of-fiber
                    // value.
                    if (UnitMgr.LengthOptionIsFeet())
                        UnitMgr.SeriesMeasurement2Feet(series);

                    GraphTrace gt = new GraphTrace();
                    gt.SetData(series);
                    gt.PenStyle = DashStyle.Solid;
                    gt.Visible = true;

                    OtdrTraceInfo ti = fi.GetTraceInfo(end, wavelen);
                    if (ti == null)
                        ti = fi.AddTraceInfo(end, wavelen);
                    if (ti != null)
                        ti.Trace = gt;
                }
            }
        }

        /// <summary>
        /// Copies event tables, overall results, settings and test details into each trace entry,
        /// creating entries that do not exist yet, and refreshes the fiber's ID and span from the
        /// record. Real-time fibers and non-OTDR records are skipped.
        /// </summary>
        public void LoadTraceNonPlotData(OtdrFiberInfo fi, TestRecord testRec, bool spanIsSaved)
        {
            IOtdrResult otdr = testRec as IOtdrResult;
            RecordMetaData rmd = testRec?.GetMetaData();
            if (fi == null || otdr == null || fi.IsRealTimeTrace)
                return;

            if (rmd != null)
                fi.FiberID = rmd.GetCableID();

            foreach (FiberEnd end in fi.GetEndList())
            {
                OtdrTest test = otdr.GetOtdrTest(end);
                if (test == null)
                    continue;

                fi.Span = testRec.GetOtdrSpan();

                foreach (int wavelen in fi.GetWavelengthList(end))
                {
                    // In multi-fiber overlay only the selected wavelength is loaded.
                    if (m_displayOptions.IsOverlayMultipleFibers && wavelen != m_displayOptions.Wavelength)
                        continue;

                    OtdrWavelengthData wavelenData = (OtdrWavelengthData)test.GetWavelengthData(wavelen);
                    if (wavelenData == null)
                        continue;
                        

                    // The event table is cloned, so the unit conversion and flip below act on the
                    // copy.
                    OtdrEventTable eventTable = (wavelenData.EventTable != null) ? wavelenData.EventTable.Clone() : null;
                    OtdrOverallResults overallResults = wavelenData.OverallResults;
                    if (overallResults != null)
                        overallResults.Length = test.OverallLengMeasuredValue;
                    if (UnitMgr.LengthOptionIsFeet())
                    {
                        if (eventTable != null)
                            eventTable.ToFeet();
                        if (overallResults != null) 
                            overallResults.Length = TesterInterfaceBase.MeasUnitConverter.ToFeet(overallResults.Length);
                    }

                    // Flipped for End2 in bidirectional overlay, matching the flipped plot data.
                    if (m_displayOptions.IsOverlayBidirTraces && end == FiberEnd.End2)
                        eventTable?.Flip();

                    OtdrTraceInfo ti = fi.GetTraceInfo(end, wavelen);
                    if (ti == null)
                        ti = fi.AddTraceInfo(end, wavelen);
                    if (ti != null)
                    {
                        ti.EventTable = eventTable;
                        ti.OverallResults = overallResults;
                        ti.Settings = wavelenData.Settings;
                        TestBrief brief = test.Brief;
                        if (brief != null)
                        {
                            ti.Date = brief.TestTime;
                            ti.Tester = brief.Tester1;
                            ti.Operator = brief.OperatorName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the file's current record to recordIndex and returns null when that record is not
        /// an OTDR result.
        /// </summary>
        private OtdrPlotData GetFiberEndPlotData(FiberEnd end, int recordIndex)
        {
            IOtdrResult fiberData = m_lwFile.UpdateCurrentRecord(recordIndex) as IOtdrResult;
            return (fiberData == null) ? null : fiberData.GetOtdrPlotData(end, true);
        }

        SeriesMeasurement GetWavelengthTrace(OtdrPlotData plotData, int wavelength)
        {
            // Returns null when the wavelength has no series in the plot data; otherwise the
            // series is converted to feet when that unit is selected.
            int idx = plotData.GetWavelengthIndex(wavelength);
            SeriesMeasurement sm = (idx >= 0 && idx < plotData.Count) ? plotData[idx] : null;
            if (sm == null)
                return null;

            if (UnitMgr.LengthOptionIsFeet())
                UnitMgr.SeriesMeasurement2Feet(sm);

            return sm;
        }

        /// <summary>
        /// Returns the first filled slot whose display state is viewable, or -1.
        /// </summary>
        public int FirstViewableFiberIndex()
        {
            for (int idx = 0; idx < m_fiberCount; idx++)
            {
                OtdrFiberInfo fi = GetFiberInfo(idx);
                if (fi != null && fi.DisplayState.IsViewable)
                    return idx;
            }
            return -1;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Averages each viewable fiber's own average displayed range, so each fiber counts once
        /// whatever its trace count; for example, fibers with 10 and 30 give 20. Returns 0 when no
        /// fiber is viewable, which makes ReStack give up.
        /// </summary>
        private double AverageDisplayedTraceRangeY()
        {
            double traceRange = 0;
            int count = 0;

            for (int fiberIdx = 0; fiberIdx < m_fiberCount; fiberIdx++)
            {
                OtdrFiberInfo fi = m_fiberList[fiberIdx];
                if (fi != null && fi.IsViewable)
                {
                    traceRange += fi.AverageDisplayedTraceRangeY();
                    count++;
                }
            }

            return (count == 0) ? 0.0 : (traceRange / count);
        }

        /// <summary>
        /// False for invalid indexes as well as non-viewable fibers.
        /// </summary>
        public bool IsViewableFiberIndex(int fiberIdx)
        {
            if (IsValidFiberIndex(fiberIdx) && m_fiberList[fiberIdx].IsViewable)
                return true;
            return false;
        }

        /// <summary>
        /// Valid means within the filled range and pointing at a non-null entry.
        /// </summary>
        bool IsValidFiberIndex(int fiberIdx)
        {
            return (fiberIdx >= 0 && fiberIdx < m_fiberCount && m_fiberList != null && m_fiberList[fiberIdx] != null);
        }
        #endregion

    }
}
