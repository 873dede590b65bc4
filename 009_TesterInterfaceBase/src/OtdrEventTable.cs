/*
 * Holds an ordered list of OTDR events and answers location queries against it: exact match,
 * nearest, next or previous, at-or-after or at-or-before, and the slot for inserting a new event.
 * Most searches skip events that OtdrEvent.ValidLocation rejects. Several of them assume the list
 * is sorted by ascending location; FindClosestEventIndex, for instance, stops at the first
 * distance that grows. Units are taken from the first event, and some MeasParam queries are
 * converted to them before comparing. Flip mirrors the table about the fiber end and keeps that
 * end in m_unflippedEnd, which IsFlipped and UnflippedLocation then read.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
	/// <summary>
	/// Enumerating yields the entries of m_events in list order; null entries are yielded too,
	/// because the list given to the constructor is not filtered.
	/// </summary>
	public class OtdrEventTable : OtdrSerializer, IEnumerable
	{
        /// <summary>
        /// Version number handed to the OtdrSerializer base; PackUnpackData here reads and writes
        /// the same layout whatever version it is given.
        /// </summary>
        protected override int CurrentVersion { get { return 1; } }
        /// <summary>
        /// List order matters: the next, previous, closest and insert searches treat index order as
        /// location order.
        /// </summary>
        private List<OtdrEvent> m_events;
        /// <summary>
        /// Null until Flip runs; afterwards it holds the end location used as the mirror point, and
        /// its being non-null is what IsFlipped reports.
        /// </summary>
        private MeasParam m_unflippedEnd;
        /// <summary>
        /// Fallback end position used by EndOfFiber only when no valid tail or end event exists; it
        /// is set through the EndOfFiber setter.
        /// </summary>
        private MeasParam m_endOfFiberLocation;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OtdrEventTable()
		{
			m_events = new List<OtdrEvent>();
        }

        /// <summary>
        /// The given list is adopted as is, not copied, so later changes the caller makes to it
        /// show up in this table; null gives an empty table.
        /// </summary>
        public OtdrEventTable(List<OtdrEvent> events)
        {
            if (events != null)
            {
                m_events = events;
            }
            else
            {
                m_events = new List<OtdrEvent>();
            }
        }

        /// <summary>
        /// Each event is cloned and the unflipped end is cloned when set, but the end-of-fiber
        /// fallback is assigned by reference, so both tables refer to the same MeasParam object.
        /// </summary>
        public OtdrEventTable Clone()
        {
            List<OtdrEvent> evts = new List<OtdrEvent>();
            for (int i = 0; i < m_events.Count; i++)
            {
                evts.Add(m_events[i].Clone());
            }

            OtdrEventTable clonedTbl = new OtdrEventTable(evts);
            clonedTbl.m_unflippedEnd = m_unflippedEnd != null ? m_unflippedEnd.Clone() as MeasParam : null;
            clonedTbl.m_endOfFiberLocation = m_endOfFiberLocation;
            return clonedTbl;
        }

        /// <summary>
        /// Converts every event, then the unflipped end if one is set; the end-of-fiber fallback is
        /// passed to the converter even when it is null.
        /// </summary>
        public void ToFeet()
        {
            foreach (OtdrEvent evt in m_events)
            {
                evt.ToFeet();
            }
            if (m_unflippedEnd != null)
            {
                m_unflippedEnd = MeasUnitConverter.ToFeet(m_unflippedEnd);
            }
            m_endOfFiberLocation = MeasUnitConverter.ToFeet(m_endOfFiberLocation);
        }

        /// <summary>
        /// Taken from the first event and truncated to an int; an empty table gives 0.
        /// </summary>
        public int Wavelength
        {
            get
            {
                if (m_events == null || m_events.Count <= 0)
                {
                    return 0;
                }
                return (int)m_events[0].Wavelength;
            }
        }

        /// <summary>
        /// Empty table gives NotSet, whereas LocationUnits falls back to Meters and IsInMeters to
        /// true in the same case.
        /// </summary>
        public MeasUnits Units
        {
            get
            {
                if (m_events != null && m_events.Count > 0 && m_events[0] != null)
                {
                    return m_events[0].Location.Units;
                }
                return MeasUnits.NotSet;
            }
        }

        #region Disk serialization methods
        public static OtdrSerializer CreateNewObject()
        {
            return new OtdrEventTable();
        }


        /// <summary>
        /// Nothing happens once status is no longer OK. The events go into a list of the base type
        /// so the shared PackUnpack helper can handle them, with OtdrEvent.CreateNewObject as the
        /// factory for read entries; only on a read (reader not null) are that list's entries
        /// appended to m_events.
        /// </summary>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            if (status != SerializeStatus.OK)
                return;

            List<OtdrSerializer> unpackedEvtLst = new List<OtdrSerializer>();
            unpackedEvtLst.AddRange(m_events); // IMPORTANT - need to initialize unpackedEvt list with existing events so unpacked list doesn't duplicate the entries.
            PackUnpack(unpackedEvtLst, ref status, OtdrEvent.CreateNewObject, writer, reader, "Otdr Event");
            if (reader != null)
            {
                foreach (OtdrSerializer evt in unpackedEvtLst)
                {
                    m_events.Add((OtdrEvent)evt);
                }
            }
        }

        #endregion Disk serialization methods

        /// <summary>
        /// Number of events in the table
        /// </summary>
        public int Count { get { return m_events.Count; } }

        /// <summary>
        /// Number of deleted events in the table
        /// </summary>
        public int DeletedCount
        {
            get
            {
                int deletedEvts = 0;
                // Counts through this table's enumerator, one for each event whose IsDeleted is
                // set; an empty table gives 0.
                foreach (OtdrEvent evt in this)
                {
                    deletedEvts += evt.IsDeleted ? 1 : 0;
                }
                return deletedEvts;
            }
        }


        public bool IsInMeters
        {
            // An empty table or a missing first location is reported as meters.
            get { return (m_events.Count == 0) || (m_events[0] == null) ||
                (m_events[0].Location == null) ||(m_events[0].Location.Units == MeasUnits.Meters); }
        }

        /// <summary>
		/// Add an event object to the end of the table. (Events are allocated elsewhere.)
		/// </summary>
		/// <param name="evt"> Event to add </param>
		public void Add(OtdrEvent evt)
        {
            // Null events are ignored without error.
            if (evt != null)
            {
                m_events.Add(evt);
            }
        }

        public void InsertEvent(int i, OtdrEvent evnt)
        {
            // i may equal Count, which appends; a null event or an index outside 0..Count is
            // ignored without error, and no re-sorting is done.
            if ((evnt != null) && (i >= 0) && (i <= m_events.Count))
            {
                m_events.Insert(i, evnt);
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (OtdrEvent evt in m_events)
            {
                yield return evt;
            }
        }

		/// <summary>
        /// Get an event object from the table
        /// </summary>
		/// <param name="i"> Index in the table of the event to get </param>
        public OtdrEvent this[int i]
        {
            get
            {
                OtdrEvent evnt = null;
                // Out-of-range indexes, including -1, give null instead of throwing; FindNextEvent
                // and FindPreviousEvent rely on this.
                if ((i >= 0) && (i < m_events.Count))
                {
                    evnt = m_events[i];
                }
                return evnt;
            }
        }

        public MeasUnits LocationUnits
        {
            get
            {
                // Falls back to Meters when there is no first event or it has no location.
                return (m_events.Count > 0 && m_events[0] != null && m_events[0].Location != null) ? m_events[0].Location.Units : MeasUnits.Meters;
            }
        }

        public void OffsetLocations(double locOffset, bool isFeet)
        {
            foreach (OtdrEvent evt in m_events)
            {
                if (evt != null)
                {
                    evt.OffsetLocation(locOffset, isFeet);
                }
            }
        }

        public void ClearLocationOffset()
        {
            foreach (OtdrEvent evt in m_events)
            {
                if (evt != null)
                {
                    evt.ClearLocationOffset();
                }
            }
        }

		/// <summary>
		/// Finds the event in the event table that matches the given location.
		/// </summary>
		/// <param name="location">Location to seek in event table.</param>
		public int FindEventIndex(double location, bool withinEventTolerance=true)
        {
            // NaN never matches. Otherwise it returns the first event in list order that
            // IsSameLocation accepts, comparing the raw number with no unit conversion.
            if (!Double.IsNaN(location))
            {
                for (int index = 0; index < m_events.Count; index++)
                {
                    if (m_events[index] != null && m_events[index].IsSameLocation(location, withinEventTolerance))
                    {
                        return index;
                    }
                }
            }
            return -1;
        }

        public int FindEventIndex(MeasParam location, double tolerance=1, bool isToleranceUserSet = true)
		{
			// Finds the nearest event first, then accepts it only if it falls inside an inclusive
			// window of query ± tolerance. Example: tolerance 1 set by the user, event at 100,
			// query 100.8: 100 lies in [99.8, 101.8], so its index is returned. When
			// isToleranceUserSet is false, the event's own LocationToleranceValue is added to
			// widen the window.
			int eventIndex = FindClosestEventIndex(location);

			// Does tolerance allow closest event to be used?
			if (eventIndex != -1 && OtdrEvent.ValidLocation(m_events[eventIndex]))
			{
				double evtLoc = m_events[eventIndex].Location.Value;
                double localTolerance = tolerance;
                if (!isToleranceUserSet)
                {
                    localTolerance += m_events[eventIndex].LocationToleranceValue;
                }
				// The location is converted to the event's units here, as FindClosestEventIndex
				// compared in the table's units.
				MeasParam evtUnitsLocation = location.Units != m_events[eventIndex].Location.Units ?
					MeasUnitConverter.ConvertLengthUnits(location, m_events[eventIndex].Location.Units) : location;
				if (evtLoc >= evtUnitsLocation.Value - localTolerance && evtLoc <= evtUnitsLocation.Value + localTolerance)
				{
					return eventIndex;
				}
			}
			return -1;
		}

        public int FindEventIndex(MeasParam location, double tolerance, bool isToleranceUserSet, 
                                  ref MeasParam eventLocation,
                                  ref OtdrEvent.EventType eventType,
                                  ref int splitterRatio,
                                  ref OtdrEventModification eventMod,
                                  ref double lossValue)
        {
            // On a hit, the event's type, splitter ratio, location, modification and loss are
            // copied into the ref arguments, with the location passed by reference. On a miss,
            // only eventLocation is set, to the query itself, and the other ref values keep what
            // the caller passed in.
            int eventIndex = FindEventIndex(location, tolerance, isToleranceUserSet);
            if(eventIndex != -1)
            {
                eventType = m_events[eventIndex].Type;
                splitterRatio = m_events[eventIndex].SplitterRatio;
                eventLocation = m_events[eventIndex].Location;
                eventMod = m_events[eventIndex].Modification;
                lossValue = m_events[eventIndex].LossValue;
            }
            else
            {
                eventLocation = location;
            }
            return eventIndex;
        }

 		public int FindClosestEventIndex(MeasParam location)
		{
			double closestDistance = Double.NaN;
			int closestIndex = -1;
			// An invalid query, an empty table or a null first event gives -1. The query is
			// converted once to the first event's units and then compared with every event.
			if (location != null && location.IsValid)
			{
				// Convert location to event units.
				if (m_events != null && m_events.Count > 0 && m_events[0] != null)
				{
					if (m_events[0].Location != null && m_events[0].Location.Units != location.Units)
					{
						location = MeasUnitConverter.ConvertLengthUnits(location, m_events[0].Location.Units);
					}
				}
				else
				{
					return -1;
				}
						
				for (int index = 0; index < m_events.Count; index++)
				{
					OtdrEvent evt = m_events[index];
					// Events may be marked for no report so skip
					if (OtdrEvent.ValidLocation(evt))
					{
						double evtLocation = evt.Location.Value;
						// Absolute distance between the event and the query.
						double evtDiff = evtLocation > location.Value ?
							evtLocation - location.Value : location.Value - evtLocation;
						// The comparison is strict, so when two events are equally close the
						// earlier one wins and the scan ends there. Example: events at 0, 50 and
						// 120 with query 60 give distances 60, 10, 60; the third is not smaller,
						// so index 1 is returned.
						if (Double.IsNaN(closestDistance) || evtDiff < closestDistance)
						{
							closestDistance = evtDiff;
							closestIndex = index;
						}
						else
						{
							// Stops at the first event farther than the previous best, which is
							// only the true minimum when locations ascend.
							return closestIndex;
						}
					}
				}
			}
			if (Double.IsNaN(closestDistance))
			{
				return -1;
			}
			else
			{
				// Distances kept shrinking to the end, so the last valid-location event is
				// reported.
				return closestIndex;
			} 
		}

        public int FindNextEventIndex(double location)
        {
            if (!Double.IsNaN(location))
            {
                // Returns the first event in list order with a valid location strictly beyond the
                // query, as raw numbers with no unit conversion.
                for (int index = 0; index < m_events.Count; index++)
                {
                    //events may be marked for no report so skip
                    if (OtdrEvent.ValidLocation(m_events[index]) && m_events[index].Location.Value > location)
                    {
                        return index;
                    }
                }
            }

            // Returns -1 when nothing lies beyond the location, so FindNextEvent then
            // yields null.
            return -1;
        }

        public OtdrEvent FindNextEvent(double location)
        {
            // A -1 index goes through the indexer and comes back as null.
            return this[FindNextEventIndex(location)];
        }
		
		public int FindPreviousEventIndex(double location)
        {
            if (!Double.IsNaN(location))
            {
                // Scans from the end and returns the last event in list order with a valid
                // location strictly before the query.
                for (int index = m_events.Count-1; index >= 0 ; index--)
                {
                    //events may be marked for no report so skip
                    if (OtdrEvent.ValidLocation(m_events[index]) && m_events[index].Location.Value < location)
                    {
                        return index;
                    }
                }
            }

            return -1;
        }

        public OtdrEvent FindPreviousEvent(double location)
        {
            // A -1 index goes through the indexer and comes back as null.
            return this[FindPreviousEventIndex(location)];
        }

        public int FindEventAtOrAfterIndex(MeasParam location)
        {
            int foundIndex = -1;
            // An event counts as at or after the query once its location plus its LocPosTolerance
            // (NaN is treated as 0) reaches the query value, with no unit conversion. Example:
            // event at 99.5 with tolerance 0.6 and query 100: 100.1 ≥ 100, so it is found.
            if (MeasParam.Valid(location))
            {
                for (int i = 0; i < m_events.Count; i++)
                {
                    if (OtdrEvent.ValidLocation(m_events[i]))
                    {
                        double evtLocation = m_events[i].Location.Value;
						double evtTolerance = !Double.IsNaN(m_events[i].LocPosTolerance) ? m_events[i].LocPosTolerance : 0.0;
						if (evtLocation + evtTolerance >= location.Value)
                        {
                            foundIndex = i;
                            break;
                        }
                    }
                }
            }
            return foundIndex;
        }

        public OtdrEvent FindEventAtOrAfter(MeasParam location)
        {
            int index = FindEventAtOrAfterIndex(location);
            if (index == -1)
            {
                return null;
            }
            return m_events[index];
        }

        public OtdrEvent FindEventAtOrBefore(MeasParam location)
        {
            // Only a valid location should be found and used
            if (MeasParam.Invalid(location))
            {
                return null;
            }
            // Mirror of FindEventAtOrAfterIndex: scans backward and subtracts the event tolerance,
            // so an event slightly beyond the query still counts.
            for (int i = m_events.Count - 1; i >= 0; i--)
            {
                if (OtdrEvent.ValidLocation(m_events[i]))
                {
                    double evtLocation = m_events[i].Location.Value;
					double evtTolerance = !Double.IsNaN(m_events[i].LocPosTolerance) ? m_events[i].LocPosTolerance : 0.0;
					if (evtLocation - evtTolerance <= location.Value)
                    {
                        return m_events[i];
                    }
                }
            }
            return null;
        }

        public int FindInsertEventIndex(MeasParam locationOfEventToInsert)
        {
            if (locationOfEventToInsert != null && locationOfEventToInsert.IsValid)
            {
                // Returns the index of the first valid-location event strictly beyond the new
                // location, so an equal location is placed after the existing event. -1 means
                // nothing lies beyond it or the query is invalid; InsertEvent ignores -1, so
                // callers have to append in that case.
                for (int i = 0; i < m_events.Count; i++)
                {
                    if (OtdrEvent.ValidLocation(m_events[i]))
                    {
                        // Convert location to event table units if needed
                        if (locationOfEventToInsert.Units != m_events[i].Location.Units)
                        {
                            // The parameter itself is replaced, so later comparisons reuse the
                            // converted value.
                            locationOfEventToInsert = MeasUnitConverter.ConvertLengthUnits(locationOfEventToInsert, m_events[i].Location.Units);
                        }

                        if (m_events[i].Location > locationOfEventToInsert)
                        {
                            return i;
                        }
                    }


                }
            }
            return -1;
        }

       public OtdrEvent LaunchOrPortEvent
        {
            get
            {
				OtdrEvent evnt = null;
				// Result: the first Launch event in list order if there is one, otherwise the last
				// Bulkhead; each Bulkhead found overwrites the earlier one until a Launch ends the
				// scan.
				for (int i = 0; i < m_events.Count; i++)
                {

                    if ((m_events[i].Type == OtdrEvent.EventType.Bulkhead) ||
                        (m_events[i].Type == OtdrEvent.EventType.Launch))
                    {
                        evnt = m_events[i];
                        if(m_events[i].Type == OtdrEvent.EventType.Launch)
                        {
                            break;
                        }
                    }
                }

                return evnt;
            }
        }

        public MeasParam LaunchOrPortEventLocation
        {
            get
            {
                OtdrEvent evt = LaunchOrPortEvent;
                return evt != null ? evt.Location : null;
            }        
        }

        public MeasParam EndOfFiber
        {
            get
            {
                // Order of fallbacks: a valid tail or end event, then the stored end-of-fiber
                // location if valid, then the last event's location, which may be null. The setter
                // only changes the second step, so it has no effect while a valid tail or end
                // event exists.
                OtdrEvent evt = TailOrEndEvent;
                if (OtdrEvent.ValidLocation(evt))
                {
                    return evt.Location;
                }
                else if (MeasParam.Valid(m_endOfFiberLocation))
                {
                    return m_endOfFiberLocation;
                }
                else
                {
                    return LastEventLocation;
                }
            }
            set
            {
                m_endOfFiberLocation = value;
            }
        }

        public OtdrEvent TailOrEndEvent
        {
            get
            {
				//Kind of weird that end comes before Tail but it's just in case a bad table has both
				OtdrEvent evnt = null;
				if (m_events != null && m_events.Count > 0)
                {
					// Scanning backward means the last Tail in the list wins; with no Tail, each
					// End or HiddenEnd overwrites the previous one, so the one with the lowest
					// index is returned.
					for (int i = m_events.Count - 1; i >= 0; i--)
					{
							
						if ((m_events[i].Type == OtdrEvent.EventType.End) ||
                            (m_events[i].Type == OtdrEvent.EventType.HiddenEnd) ||
							(m_events[i].Type == OtdrEvent.EventType.Tail))
						{
							evnt = m_events[i];
							if(m_events[i].Type == OtdrEvent.EventType.Tail)
							{
								break;
							}
						}
                    }
                }

                return evnt;
            }
        }

        public MeasParam ConvertLocationToOtherEnd(MeasParam location)
        {
            // Only a valid tail or end event is used here, not the other EndOfFiber fallbacks.
            // Example: end at 1000 and location 250 give 750; otherwise null is returned.
            if(location != null && location.IsValid)
            {
                OtdrEvent evt = TailOrEndEvent;
                if (OtdrEvent.ValidLocation(evt))
                {
                    return evt.Location - location;
                }
            }
            return null;
        }
 
        public MeasParam FirstEventLocation
        {
            get
            {
                return (m_events != null) && (m_events.Count > 0) && (m_events[0] != null) ?
                    m_events[0].Location : null;
            }
        }

        public MeasParam LastEventLocation
        {
            get
            {
                return (m_events != null) && (m_events.Count > 0) && (m_events[m_events.Count-1] != null) ?
                    m_events[m_events.Count - 1].Location : null;
            }
        }

        public void Flip()
        {
            // The mirror point is EndOfFiber; if that is unusable, the last event's location is
            // used instead, which needs at least two events.
            m_unflippedEnd = EndOfFiber;
            if (m_unflippedEnd == null || !m_unflippedEnd.IsValid)
            {
                if (m_events == null || m_events.Count < 2 ||
                    m_events[m_events.Count-1].Location == null ||
                    !m_events[m_events.Count - 1].Location.IsValid)
                {
                    return;
                }

                m_unflippedEnd = m_events[m_events.Count - 1].Location;
            }
            double unflippedEndVal = m_unflippedEnd.Value;
            List<OtdrEvent> flippedEvents = new List<OtdrEvent>(m_events.Count);
            // Events are visited from last to first and each is cloned before its location becomes
            // end minus location, so ascending order survives. Example: end 1000 with events at 0,
            // 400, 1000 becomes 0, 600, 1000. Events with a null or invalid location are dropped
            // from the new list.
            for (int index = m_events.Count - 1; index >= 0; index--)
            {
                OtdrEvent evt = m_events[index] != null ? m_events[index].Clone() : null;
                if (evt != null && evt.Location != null && evt.Location.IsValid)
                {
                    double flippedVal = unflippedEndVal - evt.Location.Value;
                    evt.Location.Value = flippedVal;
                    flippedEvents.Add(evt);
                }
            }
            m_events = flippedEvents;
        }

        public bool IsFlipped
        {
            // True once Flip has stored a mirror point.
            get { return m_unflippedEnd != null; }
        }

        public MeasParam UnflippedLocation(MeasParam flippedLocation)
        {
            // The query is converted to the first event's units. When the table is not flipped it
            // comes back unchanged; otherwise the result is the stored end minus it, e.g. end 1000
            // and 600 give 400. An empty table gives null.
            MeasUnits units = m_events != null && m_events.Count > 0 ? m_events[0].Location.Units : MeasUnits.NotSet;
            if (units != MeasUnits.NotSet)
            {
                if (flippedLocation.Units != units)
                {
                    flippedLocation = MeasUnitConverter.ConvertLengthUnits(flippedLocation, units);
                }
                if (!IsFlipped)
                {
                    return flippedLocation;
                }
                return m_unflippedEnd - flippedLocation;
            }
            return null;
        }

        public bool OnFiberUnderTest(MeasParam location)
        {
            // Both bounds are exclusive: a location equal to the launch or port position, or to
            // the end, is not on the fiber. It needs a valid launch or port event and a valid
            // EndOfFiber.
            if (location == null || !location.IsValid)
            {
                return false;
            }
            MeasParam fiberStart = LaunchOrPortEventLocation;
            MeasParam fiberEnd = EndOfFiber;
            return fiberStart != null && fiberEnd != null &&
                   fiberStart.IsValid && fiberEnd.IsValid &&
                   ((location > fiberStart) && (location < fiberEnd));
        }
    }
}
