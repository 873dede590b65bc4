using System;
using System.Collections.Generic;
using System.Linq;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Holds one location per graph marker plus the last replaced location for each marker type.
    /// </summary>
    public class MarkersState : IMarkersStateData
    {
        LocationInfo m_cursorLocation;
        LocationInfo m_markLocation;
        LocationInfo m_spanStartMarkerLoc;
        LocationInfo m_spanEndMarkerLoc;
        LocationInfo m_launchMarkerLocation;
        LocationInfo m_tailMarkerLocation;  
        LocationInfo m_alignMarkerLocation;
        LocationInfo m_noiseFloorMarkerLocation;

        /// <summary>
        /// Stores the previous marker location of each marker (Mark, Cursor, AutoAnalysis, Launch, Tail). This is set when any marker location is changed.
        /// </summary>
        LocationInfo[] m_previousLocations;

        public MarkersState()
        {
            // Initialize Classes that represent the marker locations in ways that include indications
            // of the event and event index that the marker is associated with (and therefore take on the
            // values of the associated event) or just the raw location (Valid == false in the LocationInfo)
            // if the marker is not associated with an event.
            m_cursorLocation              = new LocationInfo(double.NaN);
            m_markLocation                = new LocationInfo(double.NaN);
            m_spanStartMarkerLoc          = new LocationInfo(double.NaN);
            m_spanEndMarkerLoc            = new LocationInfo(double.NaN);
            m_launchMarkerLocation        = new LocationInfo(double.NaN);
            m_tailMarkerLocation          = new LocationInfo(double.NaN);
            m_alignMarkerLocation         = new LocationInfo(double.NaN);
            m_noiseFloorMarkerLocation    = new LocationInfo(double.NaN);

            // Indexed by the GraphMarker.Type value cast to int, so every marker type value must
            // be below 9 or PreviousLocation throws.
            m_previousLocations = new LocationInfo[9];
        }

		public LocationInfo CursorLocation
		{
			get { return m_cursorLocation; }
			set { m_cursorLocation = value; }
		}

		public LocationInfo MarkLocation
		{
			get { return m_markLocation; }
			set { m_markLocation = value; }
		}

		public LocationInfo SpanStartMarkerLocation
		{
			get { return m_spanStartMarkerLoc; }
			set { m_spanStartMarkerLoc = value; }
		}

		public LocationInfo SpanStopMarkerLocation
		{
			get { return m_spanEndMarkerLoc; }
			set { m_spanEndMarkerLoc = value; }
		}

		public LocationInfo LaunchMarkerLocation
		{
			get { return m_launchMarkerLocation; }
			set { m_launchMarkerLocation = value; }
		}

		public LocationInfo TailMarkerLocation
		{
			get { return m_tailMarkerLocation; }
			set { m_tailMarkerLocation = value; }
		}

		public LocationInfo AlignMarkerLocation
		{
			get { return m_alignMarkerLocation; }
			set { m_alignMarkerLocation = value; }
		}

        public LocationInfo NoiseFloorLocation
        {
            get { return m_noiseFloorMarkerLocation; }
            set { m_noiseFloorMarkerLocation = value; }
        }

        public LocationInfo PreviousLocation(GraphMarker.Type markerType)
        {
            return m_previousLocations[(int)markerType];
        }

		/// <summary>
		/// Get if span markers are valid.
		/// </summary>
		public bool SpanMarkersValid
		{
			get { return m_spanStartMarkerLoc.IsValid && m_spanEndMarkerLoc.IsValid; }
		}

		/// <summary>
		/// Check if span markers are reversed.
		/// </summary>
		public bool SpanMarkersReversed
		{
			// Reversed means the start marker lies farther along the fiber than the end marker;
			// invalid markers never count as reversed.
			get { return SpanMarkersValid && m_spanStartMarkerLoc.Value > m_spanEndMarkerLoc.Value; }
		}

		/// <summary>
		/// Get if the cursor have a valid position.
		/// </summary>
		public bool CursorValid
		{
			get { return m_cursorLocation.IsValid; }
		}

		/// <summary>
		/// Get if the mark have a valid position.
		/// </summary>
		public bool MarkValid
		{
			get { return m_markLocation.IsValid; }
		}

		/// <summary>
		/// Get if the cursor and mark are valid.
		/// </summary>
		public bool CursorMarkDiffValid
		{
			get { return CursorValid && MarkValid; }
		}

        /// <summary>
        /// Sets a new value for the marker location and the previous marker location for the given marker type.
        /// </summary>
        /// <param name="markerType"></param>
        /// <param name="newLocation"></param>
        public void UpdateMarkerLocation(GraphMarker.Type markerType, LocationInfo newLocation)
        {
            // Null is stored as an invalid NaN location, so marker fields never become null
            // through this method.
            if (newLocation == null)
                newLocation = new LocationInfo(double.NaN);

            LocationInfo oldLocation = null;

            switch (markerType)
            {
                case GraphMarker.Type.Cursor:
                    oldLocation = m_cursorLocation;
                    m_cursorLocation = newLocation;
                    break;
                case GraphMarker.Type.Mark:
                    oldLocation = m_markLocation;
                    m_markLocation = newLocation;
                    break;
                case GraphMarker.Type.SpanMarker1:
                    oldLocation = m_spanStartMarkerLoc;
                    m_spanStartMarkerLoc = newLocation;
                    break;
                case GraphMarker.Type.SpanMarker2:
                    oldLocation = m_spanEndMarkerLoc;
                    m_spanEndMarkerLoc = newLocation;
                    break;
                case GraphMarker.Type.Launch:
                    oldLocation = m_launchMarkerLocation;
                    m_launchMarkerLocation = newLocation;
                    break;
                case GraphMarker.Type.Receive:
                    oldLocation = m_tailMarkerLocation;
                    m_tailMarkerLocation = newLocation;
                    break;
                // Align and NoiseFloor do not keep an old value, so their
                // previous location is overwritten with null.
                case GraphMarker.Type.Align:
                    m_alignMarkerLocation = newLocation;
                    break;
                case GraphMarker.Type.NoiseFloor:
                    m_noiseFloorMarkerLocation = newLocation;
                    break;
            }

            // Recorded after the switch, so even marker types not listed there clear their
            // previous entry.
            m_previousLocations[(int)markerType] = oldLocation;
        }

        /// <summary>
        /// If the span markers are reversed, this will swap them.
        /// </summary>
		public void FixReversedSpan()
		{
			// Swapping the objects keeps any event association each marker carried.
			if (SpanMarkersReversed)
			{
				LocationInfo temp = m_spanStartMarkerLoc;

				m_spanStartMarkerLoc = m_spanEndMarkerLoc;
				m_spanEndMarkerLoc = temp;
			}
		}

        /// <summary>
        /// Find the vertical markers at by the given location (readng from left-to-right).
        /// </summary>
        /// <param name="locationX"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public List<GraphMarker.Type> FindVerticalMarkerPointsAtLocation(double locationX, double tolerance)
        {
            // Markers are returned in a fixed order, Cursor, SpanMarker1, SpanMarker2, and the
            // range includes both ends; for example location 100 with tolerance 2 matches values
            // from 98 to 102.
            List<GraphMarker.Type> markers = new List<GraphMarker.Type>();

            if (m_cursorLocation != null && m_cursorLocation.IsValid &&
                m_cursorLocation.Value >= locationX - tolerance &&
                m_cursorLocation.Value <= locationX + tolerance)
            {
                markers.Add(GraphMarker.Type.Cursor);
            }

            if (m_spanStartMarkerLoc != null && m_spanStartMarkerLoc.IsValid &&
                m_spanStartMarkerLoc.Value >= locationX - tolerance &&
                m_spanStartMarkerLoc.Value <= locationX + tolerance)
            {
                markers.Add(GraphMarker.Type.SpanMarker1);
            }

            if (m_spanEndMarkerLoc != null && m_spanEndMarkerLoc.IsValid &&
                m_spanEndMarkerLoc.Value >= locationX - tolerance &&
                m_spanEndMarkerLoc.Value <= locationX + tolerance)
            {
                markers.Add(GraphMarker.Type.SpanMarker2);
            }

            return markers;
        }

        /// <summary>
        /// Toggles the mark to be between the cursor and NaN. If the mark currently has a value, set it to NaN, otherwise set it to the cursor
        /// </summary>
        public LocationInfo GetToggledMarkLocation()
        {
            // This only computes the new mark; the caller must still store it, for example through
            // UpdateMarkerLocation.
            if (m_markLocation.IsValid)
                return new LocationInfo(double.NaN); //reset mark to NaN
            else
                return m_cursorLocation.Clone(); //move mark to cursor position
        }

        /// <summary>
        /// Restoring also records the current location as the previous one, so two restores in a
        /// row swap back and forth; a null previous value becomes an invalid NaN location.
        /// </summary>
        public LocationInfo RestorePreviousLocation(GraphMarker.Type markerType)
        {
            LocationInfo prevLocation = this.m_previousLocations[(int)markerType];
            this.UpdateMarkerLocation(markerType, prevLocation);
            return prevLocation;
        }
    } // MarkersState
}
