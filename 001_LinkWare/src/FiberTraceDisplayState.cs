using System.Linq;
using TesterInterfaceBase;

namespace LinkWare
{
    /*
    * A State machine to keep track of the present "Display" state of a FiberTrace.
    */
    /// <summary>
    /// Each fiber has an instance of a FiberTraceDisplayState Class that keeps track of what state it is in and allows its state to be changed.
    /// 
    /// At power up all fibers start out as hidden.  There is a menu option to show specific fibers or all fibers.
    /// If all fibers are show they are all showon in single-test and multi-test modes.
    /// If all fibers are not shown the a specific fiber can be double clicked on and the fiber will show up as the active fiber.
    /// If a fiber is in the show state then it will show up on the graph from both ends of the fiber.
    /// If the filters are set to show a particular wavelength or a pariticular fiber end then only the fiber ends that meet the criteria of the filter will show up on the graph, but both fiber ends will show up in the list and the checkboxes can be used when toggling between the SOR and live data.
    /// To take a fiber out of the filter the filter has to be adjusted or changed.
    /// These are the display states:
    /// 1. Active - Used to show a fiber trace in the nromal test mode (which is just the first fiber in a test mode which only supports one fiber at a time)
    /// 2. Fixed - The second fiber (i.e. reference fiber) in a test mode that supports displaying two fibers at a time (i.e. most of the modes except SINGLE-TEST, MULTI-TEST, and CAPTURE).
    /// 3. Background - A fiber that is displayed on the graph but that does not show the cursor.  
    /// 4. Hidden - Not currently displayed on the graph but is available to be displayed.
    /// 5. Non-Viewable - Cannot be viewed on the graph because there is no data (no test results or no SOR file).
    /// </summary>
    public class FiberTraceDisplayState
    {
        public delegate void ActiveStateChangeHandler(bool activated);
        /// <summary>
        /// Raised before the state fields change, so handlers still see the previous IsActive
        /// value.
        /// </summary>
        public event ActiveStateChangeHandler ActiveStateChanged;

        bool m_isActive;        // Fiber is "Active" with the cursors and event table
        bool m_isFixed;         // Fiber is "Fixed" or "Reference"
        bool m_isDisplayed;     // Fiber is on the graph and in the fiber list
        bool m_viewable;        // Data is available so it can be viewed
        bool m_inAlternateGroup;// Indicates whether it should have a different fore/back color

        // Filters specify which part of the fiber should be displayed.  
        // A fiber trace is hidden if either of these options are not set to "ALL"
        // Since either end and wavelength can be specified, any FiberTraceDisplayState object has the possibility of "hiding" up to four traces.
        FiberEnd m_endFilter;
        /// <summary>
        /// 0 means no wavelength filter, and FiberEnd.NotSet means no end filter.
        /// </summary>
        int m_wavelengthFilter;

        /// <summary>
        /// Set by StateChange whenever a tracked flag flips and cleared only through
        /// IsModified(true), so a redraw request is never lost between polls.
        /// </summary>
        bool m_modified;        // Keeps track of whether any state change occured

        /// <summary>
        /// Sets the state to False False False and filter to include all ends and wavelengths.
        /// </summary>
        public FiberTraceDisplayState()
        {
            m_endFilter       = FiberEnd.None;
            m_wavelengthFilter = 0;
            // A new state starts viewable but hidden, not active and not fixed.
            m_viewable = true;
        }


        /// <summary>
        /// Activate or deactivate the fiber.
        /// </summary>
        /// <param name="activate"></param>
        public void Activate(bool activate)
        {
            // The event is raised only on a real transition, but StateChange is still run so the
            // modified flag matches the same rule.
            if (activate != m_isActive)
                ActiveStateChanged?.Invoke(activate);

            StateChange(activate, m_isActive);
            m_isActive = activate;

            // Activation forces displayed and viewable without clearing fixed, so a fiber can be
            // both active and fixed.
            if (activate)
            {
                m_isDisplayed = true;
                m_viewable = true;
            }
        }


        /// <summary>
        /// Set or clear the fixed (a.k.a. Reference) state for this fiber.  
        /// </summary>
        /// <param name="fix"></param>
        public void Fix(bool fix=true)
        {
            // Clearing fixed leaves the fiber displayed, which makes it a background fiber unless
            // it is also active.
            StateChange(fix, m_isFixed);
            m_isFixed = fix;

            // Fixing a fiber also makes it viewable
            if (fix)
            {
                m_isDisplayed = true;
                m_viewable = true;
            }
        }

        /// <summary>
        /// Make the fiber a background fiber (distinct from DisplayedState method because it not only displays, but unsets any states
        /// that show it to be Active or Fixed).
        /// </summary>
        public void DisplayInBackground()
        {
            if (m_isActive)
                ActiveStateChanged?.Invoke(false);

            // Passing IsBackground as the old state marks a change only when the fiber was not
            // already a plain background trace.
            StateChange(true, IsBackground);
            m_isActive = false;
            m_isFixed = false;
            m_isDisplayed = true;
            m_viewable = true;
        }

        /// <summary>
        /// Hide this fiber from the graph, etc.
        /// </summary>
        public void Hide()
        {
            if (m_isActive)
                ActiveStateChanged?.Invoke(false);

            // Both calls run so the modified flag is set either when a displayed fiber is hidden
            // or when a non-viewable fiber becomes viewable again.
            StateChange(false, IsDisplayed);
            StateChange(true, IsViewable);
            m_isActive = false;
            m_isFixed = false;
            m_isDisplayed = false;
            m_viewable = true;
        }

        /// <summary>
        /// Specified the fiber is not viewable (i.e. no data to display).
        /// </summary>
        public void NonViewable()
        {
            if (m_isActive)
                ActiveStateChanged?.Invoke(false);

            // Only a change in viewability sets the modified flag here; a viewable but hidden
            // fiber becoming non-viewable still counts.
            StateChange(false, IsViewable);
            m_viewable = false;
            m_isDisplayed = false;
            m_isActive = false;
            m_isFixed = false;
        }

        /// <summary>
        /// Indicate whether or not the fiber trace should be viewable based on the filter criteria set for this fiber and the end and wavelength supplied.
        /// If either the end or the wavelength does not match this objects filter criteria then this fiber will be
        /// completely hidden.  If both match the filter criteria then the fiber will be viewadble
        /// </summary>
        /// <param name="end">FiberEnd of the trace.</param>
        /// <param name="wavelength">Wavelength of the trace.</param>
        public void Viewable(FiberEnd end, int wavelength)
        {
            // A mismatch makes the fiber non-viewable without clearing displayed, active or fixed,
            // unlike NonViewable().
            if (m_endFilter != FiberEnd.None && end != m_endFilter)
            {
                StateChange(false, IsViewable);
                m_viewable = false;
                return;
            }

            if (m_wavelengthFilter != 0 && wavelength != m_wavelengthFilter)
            {
                StateChange(false, IsViewable);
                m_viewable = false;
                return;
            }

            // The modified flag is set only if the fiber was not already viewable; an already
            // viewable fiber does not set it.
            StateChange(true, IsViewable);
            m_viewable = true;
        }

        /// <summary>
        /// Sets the fiber list in an alternate group. Listbox will style the listview items in alternate colors. Either the fore or back colors or both. 
        /// </summary>
        /// <param name="alternate"> Whether to set it as being in an alternate group (alternate=true) or not (alternate=false).</param>
        public void AlternateGroup(bool alternate = true)
        {
            // Group membership changes set the modified flag so list colors are redrawn.
            StateChange(alternate, m_inAlternateGroup);
            m_inAlternateGroup = alternate;
        }
        /// <summary>
        /// To filter display based on Ends.
        /// </summary>
        public FiberEnd EndFilter
        {
            get { return m_endFilter; }
            // Changing either filter does not set the modified flag; Viewable() must be called
            // again to apply the change.
            set { m_endFilter = value; }
        }

        /// <summary>
        /// To filter display based on Wavelength.
        /// </summary>
        public int WavelengthFilter
        {
            get { return m_wavelengthFilter; }
            set { m_wavelengthFilter = value; }
        }

        /// <summary>
        /// True if active.
        /// </summary>
        public bool IsActive { get { return m_isActive; } }

        /// <summary>
        /// True if fixed.
        /// </summary>
        public bool IsFixed { get { return m_isFixed; } }

        /// <summary>
        /// True if displayed but neither active nor fixed.
        /// </summary>
        public bool IsBackground
        {
            get { return m_isDisplayed && !m_isActive && !m_isFixed; }
        }

        /// <summary>
        /// True if displayed;
        /// </summary>
        public bool IsDisplayed { get { return m_isDisplayed; } }

        /// <summary>
        /// True if not displayed.
        /// </summary>
        public bool IsHidden { get { return !m_isDisplayed; } }

        /// <summary>
        /// True if viewable.
        /// </summary>
        public bool IsViewable { get { return m_viewable; } }

        /// <summary>
        /// True if non viewable.
        /// </summary>
        public bool IsNonViewable { get { return !m_viewable; } }

        /// <summary>
        /// Used to check if the fiber should be alternate grouped. 
        /// </summary>
        public bool IsAlternateGroup { get { return m_inAlternateGroup; } }

        /// <summary>
        /// Reading with clear false leaves the flag set, so several readers can check it before one
        /// of them resets it.
        /// </summary>
        public bool IsModified(bool clear)
        {
            bool wasModified = m_modified;

            if (clear)
                m_modified = false;

            return wasModified;
        }

        /// <summary>
        /// Set the modified flag if a change occured.  This alert the user of the TraceViewForm that the appearance of this fiber
        /// has ben modified and therefore redrawing of the graph and event table is appropriate 
        /// </summary>
        /// <param name="newState"></param>
        /// <param name="oldState"></param>
        private void StateChange(bool newState, bool oldState)
        {
            if (newState != oldState)
                m_modified = true;
        }
    } // End of "FiberTraceDisplayState" class
}
