/*
 * Records which sections of an OTDR report have been displayed and condenses them into a Progress
 * score. The event table can be split, with NextEventIndex giving the next event to write. Its
 * starting value of -1 means no split, and both IsEventTableSplit and Progress test for it.
 */
namespace LinkWare
{
	public class OtdrReportState
	{
		#region Data members
        private bool m_testHeader;
		private bool m_plots;
		private bool m_overallMsmts;
	    private bool m_events; // true if events were completely displayed
	    private int m_eventModsFound;
        private bool m_eventModsDisplayed;
		private int m_nextEventIdx;
		private bool m_warnings;
        private bool m_minLimitDisplayed;
        #endregion Data members

		#region Construction
		public OtdrReportState()
		{
			m_nextEventIdx = -1;
		}
		#endregion Construction

		#region Methods
		public int Progress
		{
			get 
            {
				int progress = 0;
                
                if (TestHeaderDisplayed)
					++progress;

				if (PlotsDisplayed)
					++progress;

				if (OverallMeasurementsDisplayed)
					++progress;

				// Every other section adds 1 and the complete event table adds 100. A split table
				// at event index 30 adds 100 - 30 = 70, so with the header and plots also done the
				// score is 72. With every flag set the score reaches 106.
				if (EventsDisplayed)
                {
					progress += 100; // give event table an artificial extra 100 points
                }
				else if (NextEventIndex != -1)
                {
					progress += 100 - NextEventIndex;
                }

				if (EventModificationsDisplayed)
					++progress;

				if (WarningsDisplayed)
					++progress;

                if (MinLimitDisplayed)
                    ++progress;
                return progress;
			}
		}
		#endregion Methods

		#region Properties
		public bool TestHeaderDisplayed
		{
			get { return m_testHeader; }
			set { m_testHeader = value; }
		}

		public bool PlotsDisplayed
		{
			get { return m_plots; }
			set { m_plots = value; }
		}

		public bool OverallMeasurementsDisplayed
		{
			get { return m_overallMsmts; }
			set { m_overallMsmts = value; }
		}

		public bool IsEventTableSplit
		{
			get { return m_nextEventIdx >= 0; }
		}

		public int NextEventIndex
		{
			get { return m_nextEventIdx; }
			set { m_nextEventIdx = value; }
		}

		public bool EventsDisplayed
		{
			get { return m_events; }
			set { m_events = value; }
		}

		public int EventModificationsFound 
		{
			get { return m_eventModsFound; }
			set { m_eventModsFound = value; }
		}

        /// <summary>
        /// These adjust EventModificationsFound by one, while its setter replaces the count
        /// outright.
        /// </summary>
        public void IncrementEventModNumber()
        {
            ++m_eventModsFound;
        }
        public void DecrementEventModNumber()
        {
            --m_eventModsFound;
        }

        public bool EventModificationsDisplayed
        {
            get { return m_eventModsDisplayed; }
            set { m_eventModsDisplayed = value; }
        }

		public bool WarningsDisplayed
		{
			get { return m_warnings; }
			set { m_warnings = value; }
		}

        public bool MinLimitDisplayed
        {
            get { return m_minLimitDisplayed; }
            set { m_minLimitDisplayed = value; }
        }
		#endregion Properties
	}
}
