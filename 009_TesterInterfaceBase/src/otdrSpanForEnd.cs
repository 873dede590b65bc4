using System.Collections.Generic;

namespace TesterInterfaceBase
{
	/// <summary>
	/// Holds the current, saved and tester locations for one fiber end, together with its state.
	/// Every stored location is in meters and never flipped.
	/// </summary>
	public class OtdrSpanForEnd : OtdrSerializer
	{
		private OtdrSpanLocation m_location;
		private OtdrSpanLocation m_locationSaved;
		private OtdrSpanLocation m_locationTester;
		private List<OtdrSpanMeasurements> m_measurements;
		private MeasParam m_fiberLength;		// the length of the fiber measured at setup
		private OtdrSpanState m_state;

		protected override int CurrentVersion
		{
			get{ return 1;}
		}

		public OtdrSpanForEnd()
		{
			// default constructor
			m_state = new OtdrSpanState();
			m_measurements = new List<OtdrSpanMeasurements>();
		}

		public OtdrSpanForEnd Clone()
		{
			OtdrSpanForEnd clone = new OtdrSpanForEnd();
			// Locations and measurements are cloned so that the copy shares no mutable values with
			// the original.
			clone.m_location = (m_location != null) ? m_location.Clone() : null;
			clone.m_locationSaved = (m_locationSaved != null) ? m_locationSaved.Clone() : null;
			clone.m_locationTester = (m_locationTester != null) ? m_locationTester.Clone() : null;
			foreach (OtdrSpanMeasurements meas in m_measurements)
			{
				clone.m_measurements.Add(meas.Clone());
			}
			clone.m_fiberLength = (m_fiberLength != null) ? MeasParam.Clone(m_fiberLength) : null;
			clone.m_state = m_state.Clone();
			return clone;
		}

		public override string ToString()
		{
			return string.Format("{0} of {1}  {2}", m_location, m_fiberLength, m_state);
		}

		// Write-only properties

		public OtdrSpanLocation Location
		{
			// Stored in meters
			set
			{
				// The value is cloned and changed to meters; the caller's object is never changed
				// or kept.
				m_location = ProcessInput(value);
				UpdateStateNewLocation(m_location);
			}
		}

		public OtdrSpanLocation LocationTester
		{
			set
			{
				// only set LocationTester if it is not valid already
				if (!IsValidTester && OtdrSpanLocation.Valid(value))
				{
					m_locationTester = ProcessInput(value);
					UpdateStateTester(m_locationTester);
				}
			}
		}

		public OtdrSpanLocation LocationSaved
		{
			set
			{
				// This property is to setup serialization. The saved location is ordinarily sent & saved to the 
				// database as part of commincating with a tester. Log entries from such databases must be evaluated
				// and the saved copy here restored without modification.  i.e. the IsSaved state must remain intact
				// after being restored. 
				m_locationSaved = ProcessInput(value);
				UpdateStateSaved(m_locationSaved);
			}
		}

		// Methods

		public void Save()
		{
			// Updates the state when the current location is saved
			m_locationSaved = m_location;
			m_state.Saved();
		}

		public void RestoreToTester()
		{
			// Updates the state when user has deleted a span, then wants to bring back tester span
			m_location = m_locationTester;
			m_state.RestoredToTesterSpan();
		}



		// Properties & methods with private backing fields ------------------------

		public MeasParam FiberLength
		{
			get { return m_fiberLength; }
			set { m_fiberLength = value; }
		}

		public List<OtdrSpanMeasurements> Measurements
		{
			get { return m_measurements; }
			set { m_measurements = value; }
		}
		/// <summary>
		/// Returns the first entry with a matching wavelength, or null if none matches.
		/// </summary>
		public OtdrSpanMeasurements GetMeasurements(int wavelength)
		{
			if (m_measurements != null)
			{
				foreach (OtdrSpanMeasurements meas in m_measurements)
				{
					if (meas.Wavelength == wavelength)
					{
						return meas;
					}
				}
			}
			return null;
		}
		public OtdrSpanLocation GetLocation(bool inFeet = false, bool flip = false)
		{
			return ProcessForOutput(m_location, inFeet, flip);
		}

		// This is for results - // Note, methods do not accept Flip paramters
		// NOTE - used by results - be careful changing
		public OtdrSpanLocation GetLocationSaved(bool inFeet = false)
		{
			return ProcessForOutput(m_locationSaved, inFeet);
		}
		public OtdrSpanLocation GetLocationTester(bool inFeet = false)
		{
			return ProcessForOutput(m_locationTester, inFeet);
		}

		// Properties associated with state

		public bool IsValidLocation
		{
			get { return OtdrSpanLocation.Valid(m_location); }
		}

		public bool IsValidSaved
		{
			get{ return OtdrSpanLocation.Valid(m_locationSaved); }
		}

		public bool IsValidTester
		{
			get{ return OtdrSpanLocation.Valid(m_locationTester); }
		}

		public bool IsTesterLocation
		{
			get { return m_state.IsTester || m_state.IsTesterRestored; }
		}

		public bool IsUnsaved
		{
			get { return m_state.IsUnsaved; }
		}

		public bool IsTesterSpanRestorable
		{
			get { return m_state.IsTesterSpanRestorable; }
		}

		public bool IsDeletedTester
		{
			get { return m_state.IsDeletedTesterSpan; }
		}

		protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
		{
			// Only the current location is written. On reading, it becomes both the saved and the
			// current location.
			OtdrSerializer savedLocation = m_location;

			OtdrSerializer.PackUnpack(ref savedLocation, ref status, () => new OtdrSpanLocation(), writer, reader, "Saved Location");
			if (reader != null)
			{
				// Saved is set before current so that UpdateStateNewLocation sees them as equal
				// and marks the span as saved.
				LocationSaved = savedLocation as OtdrSpanLocation;
				Location = savedLocation as OtdrSpanLocation;    // should be the Same!
			}

			List<OtdrSerializer> wlMeasurements = new List<OtdrSerializer>();
			// AddRange throws if the list was set to null through the Measurements property.
			wlMeasurements.AddRange(m_measurements);
			OtdrSerializer.PackUnpack(wlMeasurements, ref status, () => new OtdrSpanMeasurements(), writer, reader, "Wavelength Measurements");
			if (reader != null)
			{
				// The existing list object is cleared and refilled, so any outside references to
				// it see the new contents.
				m_measurements.Clear();
				foreach (var serializable in wlMeasurements)
				{
					m_measurements.Add(serializable as OtdrSpanMeasurements);
				}
			}
		}

		private OtdrSpanLocation ProcessInput(OtdrSpanLocation location)
		{
			// Stored location is always in meters
			if (location != null)
			{
				location = location.Clone();
				if (location.InFeet)
				{
					location.ToMeters();
				}
			}
			return location;
		}

		private OtdrSpanLocation ProcessForOutput(OtdrSpanLocation location, bool inFeet, bool flip = false)
		{
			// output comes in meters OR, optionally flipped (for display to a user only) - location stored never flipped
			if (location != null)
			{
				location = location.Clone();
				if (flip)
				{
					// Flip returns null when the fiber length is not valid, so a flipped result
					// may be null.
					location = location.Flip(m_fiberLength);
				}
				if (inFeet && location != null)
				{
					location.ToFeet();
				}
				return location;
			}
			return null;
		}

		private void UpdateStateNewLocation(OtdrSpanLocation location)
		{
			// A location that is not valid counts as deleted. Saved and tester state come from
			// comparing with the stored copies.
			bool isDeleted = !OtdrSpanLocation.Valid(location);
			bool isSaved = !OtdrSpanLocation.IsDifferent(location, m_locationSaved);
			bool isTester = !OtdrSpanLocation.IsDifferent(location, m_locationTester);
			m_state.UpdateState(false, false, true, isDeleted, isSaved, isTester);
		}

		private void UpdateStateSaved(OtdrSpanLocation locationSaved)
		{
			bool isDeleted = !OtdrSpanLocation.Valid(locationSaved);
			m_state.UpdateState(true, false, false, isDeleted, false, false);
		}

		private void UpdateStateTester(OtdrSpanLocation locationTester)
		{
			m_state.UpdateState(false, true, false, false, false, false);
		}
	}
}
