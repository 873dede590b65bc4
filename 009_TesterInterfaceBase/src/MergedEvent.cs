/*
 * Groups the per-wavelength OTDR events found at one fiber location into one merged event with a
 * shared location, tolerances, type and status. An optional modification overrides the reported
 * type and splitter ratio without changing the stored values. Lookups by wavelength index work
 * only after a wavelength delegate is set, and the list builders also need the wavelength count.
 * Worst-value and status properties reduce over all contained events. Static helpers compare two
 * merged events' locations using their tolerances. PackUnpackData streams the fields, the
 * modification from version 2 on, and the contained events in a fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using TextLib;

namespace TesterInterfaceBase
{
	public class MergedEvent : OtdrSerializer, IEnumerable
	{
		//**********************************************
		//*
		//*	Constructors
		//*
		//**********************************************
		public MergedEvent()
		{
			m_mergedEventLoc = null;
			m_eventType = OtdrEvent.EventType.NotSet;
			m_status = ResultStatus.NotSet;
			m_events = new List<OtdrEvent>(2);
		}
		/// <summary>
		/// splitterRatio defaults to 0; the event list starts empty with room for two wavelengths.
		/// </summary>
		public MergedEvent(MeasParam location, OtdrEvent.EventType eventType, int splitterRatio = 0)
		{
			m_mergedEventLoc = location;
			m_eventType = eventType;
			m_splitterRatio = splitterRatio;
			m_status = ResultStatus.NotSet;
			m_events = new List<OtdrEvent>(2);
		}

		/// <summary>
		/// Makes a deep copy: the location, the modification and every contained event are cloned.
		/// The wavelength delegate is shared with the source rather than copied.
		/// </summary>
		public MergedEvent(MergedEvent toCopy)
		{
			if (toCopy != null)
			{
				// Copies the location when the source has one.
				m_mergedEventLoc = (toCopy.m_mergedEventLoc != null) ? (MeasParam) toCopy.m_mergedEventLoc.Clone() : null;
				m_eventType = toCopy.m_eventType;
				m_splitterRatio = toCopy.m_splitterRatio;
				m_status = toCopy.m_status;
				m_getWaveLen = toCopy.m_getWaveLen;
				m_locNegTol = toCopy.m_locNegTol;
				m_locPosTol = toCopy.m_locPosTol;
				m_wavelengthCount = toCopy.m_wavelengthCount;
				m_modification = (toCopy.m_modification != null) ? toCopy.m_modification.Clone() : null;
				if (toCopy.m_events != null && toCopy.m_events.Count > 0)
				{
					m_events = new List<OtdrEvent>(toCopy.m_events.Count);
					foreach (OtdrEvent evnt in toCopy.m_events)
					{
						m_events.Add(evnt.Clone());
					}
				}
				else
				{
					m_events = new List<OtdrEvent>();
				}
			}
		}
		public MergedEvent Clone()
		{
			return new MergedEvent(this);
		}

		public static OtdrSerializer CreateNewObject()
		{
			return new MergedEvent();
		}

		/// <summary>
		/// The read and write order of the fields below is the stream format. Version 1 data has no
		/// modification, and events are appended to whatever m_events already holds.
		/// </summary>
		protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
		{
			if (status != SerializeStatus.OK)
			{
				return;
			}

			OtdrEvent.PackUnpack(ref m_eventType, writer, reader);
			PackUnpack(ref m_status, writer, reader);
			PackUnpack(ref m_locPosTol, writer, reader);
			PackUnpack(ref m_locNegTol, writer, reader);
			PackUnpack(ref m_mergedEventLoc, ref status, writer, reader);
			if (version > 1)
			{
				OtdrSerializer serMod = m_modification;
				// The modification goes through a base-typed local because PackUnpack takes an
				// OtdrSerializer by ref; on read it is cast back and stored only if status stayed
				// OK.
				PackUnpack(ref serMod, ref status, new CreateSerializerObject(OtdrEventModification.CreateNewObject), writer, reader, "Bulkhead Quality");
				if (reader != null && status == SerializeStatus.OK)
				{
					m_modification = serMod as OtdrEventModification;
				}
			}
			// Writing copies the events into a serializer list; reading starts that list empty and
			// PackUnpack fills it with OtdrEvent objects from the stream.
			List<OtdrSerializer> mergedEvents = new List<OtdrSerializer>();
			mergedEvents.AddRange(m_events.ToArray());
			PackUnpack(mergedEvents, ref status, new CreateSerializerObject(OtdrEvent.CreateNewObject), writer, reader, "Merged Otdr Event");
			if (reader != null)
			{
				foreach (OtdrSerializer evnt in mergedEvents)
				{
					m_events.Add((OtdrEvent)evnt);
				}
			}		
		}

		//**********************************************
		//*
		//*	Properties
		//*
		//**********************************************
		public int EventCount { get { return m_events.Count; } }
		public MeasParam Location 
		{
			get { return m_mergedEventLoc; }
			set { m_mergedEventLoc = value;	}
		}

		public bool LocationIsValid
		{
			get { return (m_mergedEventLoc != null && m_mergedEventLoc.IsValid); }
		}
		public double LocPosTolerance
		{
			get { return m_locPosTol; }
			set { m_locPosTol = value; }
		}
		public double LocNegTolerance
		{
			get { return m_locNegTol; }
			set { m_locNegTol = value; }
		}
		/// <summary>
		/// Total width of the location window, for example 3 positive plus 2 negative gives 5.
		/// </summary>
		public double LocationTolerance
		{
			get { return m_locPosTol + m_locNegTol; }
		}

		/// <summary>
		/// True as soon as one event's loss has a valid measurement or status; the reflectance and
		/// attenuation properties below work the same way.
		/// </summary>
		public bool HasValidLoss
		{
			get
			{
				foreach (OtdrEvent evnt in m_events)
				{
					if (evnt.Loss != null && evnt.Loss.HasValidMeasurementOrStatus)
					{
						return true;
					}
				}
				return false;
			}
		}
		public bool HasValidReflectance
		{
			get
			{
				foreach (OtdrEvent evnt in m_events)
				{
					if (evnt.Reflectance != null && evnt.Reflectance.HasValidMeasurementOrStatus)
					{
						return true;
					}
				}
				return false;
			}
		}
		public bool HasValidAttenCoeff
		{
			get
			{
				foreach (OtdrEvent evnt in m_events)
				{
					if (evnt.AttenCoeff != null && evnt.AttenCoeff.HasValidMeasurementOrStatus)
					{
						return true;
					}
				}
				return false;
			}
		}

		public int SplitterRatio
		{
			// A modification's new ratio hides the stored one. The setter writes only the stored
			// value, so a modified event keeps reporting the modification's ratio.
			get { return (IsModified) ?	m_modification.SplitterRatioNew	: m_splitterRatio; }
			set { m_splitterRatio = value; }
		}
		/// <summary>
		/// Returns a clone whose location is measured from the other end, for example end1Loc 1000
		/// and location 250 give 750. The contained events keep their own locations. With no valid
		/// inputs this same instance is returned, not a copy.
		/// </summary>
		public MergedEvent FlipLocation(double end1Loc)
		{
			if (!double.IsNaN(end1Loc) && m_mergedEventLoc != null && m_mergedEventLoc.IsValid)
			{
				MergedEvent evnt = Clone();
				evnt.m_mergedEventLoc.Value = end1Loc - m_mergedEventLoc.Value;
				return evnt;
			}

			return this;
		}
		public OtdrEvent.EventType Type
		{
			// The modification's type is reported unless it is a note-only change. The setter
			// writes the raw field, which EventTypePrecedent reads.
			get { return (IsModified && !IsNoteOnlyModifyType) ? m_modification.EventTypeNew : m_eventType; }
			set { m_eventType = value; }
		}

		public ResultStatus Status
		{
			get { return m_status; }
			set { m_status = value; }
		}

		public void AddEvent(OtdrEvent e)
		{
			if (e != null)
			{
				m_events.Add(e);
			}
		}
		/// <summary>
		/// Matches float wavelengths exactly and returns the first match, or null.
		/// </summary>
		public OtdrEvent GetEvent(float wavelength)
		{
			foreach (OtdrEvent e in m_events)
			{
				if (e.Wavelength == wavelength)
				{
					return e;
				}
			}
			return null;
		}
		/// <summary>
		/// Replaces the first event with the same wavelength; if none matches, nothing is added.
		/// </summary>
		public void ReplaceEvent(OtdrEvent e)
		{
			for (int i=0; i<m_events.Count; i++)
			{
				if (m_events[i] != null && m_events[i].Wavelength == e.Wavelength)
				{
					m_events[i] = e;
					return;
				}
			}
		}

		public OtdrTest.WavelengthByIndex GetWavelengthDelegate
		{
			set { m_getWaveLen = value; }
		}
		public int WavelengthCount
		{
			set { m_wavelengthCount = value; }
		}
		/// <summary>
		/// Maps an index to a wavelength through the delegate, then matches exactly; without a
		/// delegate this is always null.
		/// </summary>
		public OtdrEvent GetEvent(int wlIdx)
		{
			if (m_getWaveLen != null)
			{
				float wl = m_getWaveLen(wlIdx);
				return GetEvent(wl);
			}
			return null;
		}
		public OtdrEvent GetEventByIndex(int i)
		{
			if (m_events == null || i < 0 || i >= m_events.Count)
			{
				return null;
			}
			return m_events[i];
		}

		public void GetWavelengths(SortedWavelengthList wavelengths)
		{
			if (wavelengths == null)
			{
				return;
			}

			for (int i=0; i<(m_events != null ? m_events.Count : 0); i++)
			{
				if (m_events[i] != null)
				{
					wavelengths.AddWavelength(m_events[i].Wavelength);
				}
			}
		}


		/// <summary>
		/// Finds the worst loss in the other merged event, then returns true if any loss here is
		/// worse than it. A null other event counts as worse.
		/// </summary>
		public bool IsWorseLoss(MergedEvent compareMergedEvent)
		{
			if (compareMergedEvent == null)
			{
				return true;
			}

			SingleMeasurement worstCompareLoss = null;
			foreach (OtdrEvent e in compareMergedEvent)
			{
				SingleMeasurement eventLoss = (e != null) ? e.Loss : null;
				if (eventLoss != null)
				{
					if (worstCompareLoss == null)
					{
						worstCompareLoss = eventLoss;
					}
					else if (eventLoss.IsWorseThan(worstCompareLoss))
					{
						worstCompareLoss = eventLoss;
					}
				}
			}

			// if one event is worse that all events, bail out right away.
			foreach (OtdrEvent e in m_events)
			{
				SingleMeasurement eventLoss = (e != null) ? e.Loss : null;
				if (eventLoss != null && eventLoss.IsWorseThan(worstCompareLoss))
				{
					return true;
				}				
			}

			return false;
		}

		/// <summary>
		/// Keeps the lowest ResultStatus value among the losses, starting from NotSet. A status
		/// ordered above NotSet never replaces it, and with no losses NotSet is returned.
		/// </summary>
		public ResultStatus LossStatus
		{
			get
			{
				ResultStatus lossStatus = ResultStatus.NotSet;

				foreach (OtdrEvent e in m_events)
				{
					if (e != null && e.Loss != null)
					{
						if (e.Loss.Status < lossStatus)
						{
							lossStatus = e.Loss.Status;
						}
					}
				}
				return lossStatus;
			}
		}

		public ResultStatus ReflectanceStatus
		{
			get
			{
				ResultStatus refStatus = ResultStatus.NotSet;

				foreach (OtdrEvent e in m_events)
				{
					if (e != null && e.Reflectance != null)
					{
						if (e.Reflectance.Status < refStatus)
						{
							refStatus = e.Reflectance.Status;
						}
					}
				}
				return refStatus;
			}
		}

		public ResultStatus AttnCoefStatus
		{
			get
			{
				ResultStatus attnCoeff = ResultStatus.NotSet;

				foreach (OtdrEvent e in m_events)
				{
					if (e != null && e.AttenCoeff != null)
					{
						if (e.AttenCoeff.Status < attnCoeff)
						{
							attnCoeff = e.AttenCoeff.Status;
						}
					}
				}
				return attnCoeff;
			}
		}

		/// <summary>
		/// NaN when no event has a loss or the worst loss has no valid measured value.
		/// </summary>
		public double LossWorstValue
		{
			get
			{
				SingleMeasurement worstLoss = GetWorstLoss();
				if (worstLoss == null || worstLoss.Measured == null || !worstLoss.Measured.IsValid)
				{
					return double.NaN;
				}
	
				return worstLoss.Measured.Value;				
			}

		}
		public double ReflectanceWorstValue
		{
			get
			{
				SingleMeasurement worstRef = GetWorstReflectance();
				if (worstRef == null || worstRef.Measured == null || !worstRef.Measured.IsValid)
				{
					return double.NaN;
				}
	
				return worstRef.Measured.Value;				
			}
		}
		public double AttnCoeffWorstValue
		{
			get
			{
				SingleMeasurement worstAttnCoef = GetWorstAttnCoef();
				if (worstAttnCoef == null || worstAttnCoef.Measured == null || !worstAttnCoef.Measured.IsValid)
				{
					return double.NaN;
				}
	
				return worstAttnCoef.Measured.Value;				
			}
		}

		/// <summary>
		/// Keeps the first loss found and replaces it only when a later one is worse, so on ties
		/// the earliest event wins.
		/// </summary>
		public SingleMeasurement GetWorstLoss()
		{
			SingleMeasurement worstLoss = null;
			foreach (OtdrEvent e in m_events)
			{
				if (e != null && e.Loss != null)
				{
					if (worstLoss == null || e.Loss.IsWorseThan(worstLoss))
					{
						worstLoss = e.Loss;
					}
				}
			}
			return worstLoss;
		}
		public SingleMeasurement GetWorstReflectance()
		{
			SingleMeasurement worstRef = null;
			foreach (OtdrEvent e in m_events)
			{
				if (e != null && e.Reflectance != null)
				{
					if (worstRef == null || e.Reflectance.IsWorseThan(worstRef))
					{
						worstRef = e.Reflectance;
					}
				}
			}
			return worstRef;
		}
		public SingleMeasurement GetWorstAttnCoef()
		{
			SingleMeasurement worstAttnCoef = null;
			foreach (OtdrEvent e in m_events)
			{
				if (e != null && e.AttenCoeff != null)
				{
					if (worstAttnCoef == null || e.AttenCoeff.IsWorseThan(worstAttnCoef))
					{
						worstAttnCoef = e.AttenCoeff;
					}
				}
			}
			return worstAttnCoef;
		}

		/// <summary>
		/// One entry per wavelength index up to the set count, with null where the delegate or the
		/// event is missing; the other list builders follow the same pattern.
		/// </summary>
		public List<SingleMeasurement> GetLossMeasurements()
		{
			List<SingleMeasurement> loss = new List<SingleMeasurement>();
			for (int i=0; i<m_wavelengthCount; i++)
			{
				OtdrEvent wl = GetEvent(i);
				loss.Add((wl != null) ? wl.Loss : null);
			}
			return loss;
		}
		public List<SingleMeasurement> GetReflectanceMeasurements()
		{
			List<SingleMeasurement> refl = new List<SingleMeasurement>();
			for (int i=0; i<m_wavelengthCount; i++)
			{
				OtdrEvent wl = GetEvent(i);
				refl.Add(wl != null ? wl.Reflectance : null);
			}
			return refl;
		}
		public List<SingleMeasurement> GetAttenCoeffMeasurements()
		{
			List<SingleMeasurement> ac = new List<SingleMeasurement>();
			for (int i=0; i<m_wavelengthCount; i++)
			{
				OtdrEvent wl = GetEvent(i);
				ac.Add(wl != null ? wl.AttenCoeff : null);
			}
			return ac;
		}

		public List<MeasParam> GetLocations()
		{
			List<MeasParam> locs = new List<MeasParam>();
			for (int i=0; i<m_wavelengthCount; i++)
			{
				OtdrEvent wl = GetEvent(i);
				locs.Add(wl != null ? wl.Location : null);
			}
			return locs;
		}
		public List<OtdrEvent.EventType> GetEventTypes()
		{
			List<OtdrEvent.EventType> types = new List<OtdrEvent.EventType>();
			for (int i=0; i<m_wavelengthCount; i++)
			{
				OtdrEvent wl = GetEvent(i);
				types.Add(wl != null ? wl.Type : OtdrEvent.EventType.NotSet);
			}
			return types;
		}
		public List<int> GetSplitterRatios()
		{
			List<int> ratios = new List<int>();
			for (int i=0; i<m_wavelengthCount; i++)
			{
				OtdrEvent wl = GetEvent(i);
				ratios.Add(wl != null ? wl.SplitterRatio : 0);
			}
			return ratios;
		}

		/// <summary>
		/// Truncates the event wavelength before comparing, so 1310.9 matches 1310.
		/// </summary>
		public OtdrEvent FindWavelengthEvent(int wavelength)
		{
			foreach (OtdrEvent e in m_events)
			{
				if ((int)(e.Wavelength) == wavelength)
				{
					return e;
				}
			}

			return null;
		}

		public MeasParam WavelengthLocation(int wavelength)
		{
			OtdrEvent e = FindWavelengthEvent(wavelength);
			return (e != null) ? e.Location : null;
		}

		public OtdrEventModification Modification
		{
			get { return m_modification;  }
			set { m_modification = value; }
		}
		public string ModificationNotes { get { return (m_modification != null) ? m_modification.Note : ""; } }
		public bool IsModified {  get { return (m_modification != null); } }
		public bool IsDeleted { get { return IsModified && m_modification.IsDeletionModifyType; } }
		public bool IsNoteOnlyModifyType { get { return IsModified && m_modification.IsNoteOnlyModifyType; } }
		public OtdrEventModification.ModType TypeOfModification { get { return (IsModified) ? m_modification.ModifyType : OtdrEventModification.ModType.NotSet; } }

		/// <summary>
		/// The window grows with distance, for example location 1000, tolPct 0.01 and tolFloor 2
		/// give ±12, so 988 to 1012 matches. The merged location is tried first, then each event's
		/// location that is not NaN.
		/// </summary>
		public bool IsLocationClose(MeasParam location, double tolPct, double tolFloor)
		{
			if (location != null && location.IsValid)
			{
				double loc = location.Value;

				double tol = tolPct * loc + tolFloor;

				// compare with event loc
				if (m_mergedEventLoc != null &&
					loc >= (m_mergedEventLoc.Value - tol) &&
					loc <= (m_mergedEventLoc.Value + tol))
				{
					return true;
				}

				// Now compare with each wavelength event.
				foreach (OtdrEvent e in m_events)
				{
					double eventLoc = (e.Location != null) ? e.Location.Value : double.NaN;
					if (!double.IsNaN(eventLoc))
					{
						if (loc >= (eventLoc - tol) &&
							loc <= (eventLoc + tol))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		//**********************************************
		//*
		//*	Public Methods
		//*
		//**********************************************
		public void WhereFails(out bool failsLossOrReflect, out SingleMeasurement failingOnlyAttnCoeffMsmt, out OtdrEvent.EventType failingOnlyEventType)
		{
			failsLossOrReflect = false;
			failingOnlyAttnCoeffMsmt = null;
			failingOnlyEventType = OtdrEvent.EventType.NotSet;

			SingleMeasurement failingAttnCoef = null;
			OtdrEvent.EventType failingEventType = OtdrEvent.EventType.NotSet;
			if (Status == ResultStatus.Fail)
			{
				foreach (OtdrEvent e in m_events)
				{
					if (e.Status == ResultStatus.Fail)
					{
						// event type check
						if (EnumMapper.FailingEventType(e.Type))
						{
							failingEventType = e.Type;
						}

						// ac check
						if (e.AttenCoeff != null && e.AttenCoeff.Status == ResultStatus.Fail)								
						{
							failingAttnCoef = e.AttenCoeff;
						}

						// loss and reflectance check - if loss or reflect fails, then the ac and event type are moot. We set return values and exit
						if ((e.Loss != null && e.Loss.Status == ResultStatus.Fail) ||
							(e.Reflectance != null && e.Reflectance.Status == ResultStatus.Fail))
						{
							failsLossOrReflect = true;
							return;
						}
					}
				}
			}
			if (failingAttnCoef != null)
			{
				failingOnlyAttnCoeffMsmt = failingAttnCoef;
			
			}
			else if (failingEventType != OtdrEvent.EventType.NotSet)
			{
				failingOnlyEventType = failingEventType;
			}
		}

		/// <summary>
		/// Each event recomputes its own status first, then the lowest status is kept. If every
		/// event is NotSet, the previous status stays.
		/// </summary>
		public void RecalculateStatus()
		{
			ResultStatus newStatus = ResultStatus.NotSet;
			foreach (OtdrEvent e in m_events)
			{
				if (e != null)
				{
					e.RecalculateStatus();
					if (e.Status < newStatus)
					{
						newStatus = e.Status;
					}
				}
			}
			if (newStatus != ResultStatus.NotSet && newStatus != m_status)
			{
				m_status = newStatus;
			}
		}
		/// <summary>
		/// Each event is regraded against the limit for its truncated wavelength, and events with
		/// no matching limit are skipped. The merged status is refreshed only when something
		/// changed.
		/// </summary>
		public bool ReGrade(OtdrLimit otdrLimit)
		{
			if (otdrLimit == null)
			{
				return false;
			}

			bool anyRegraded = false;
			for (int i = 0; i < EventCount; i++)
			{
				OtdrEvent otdrEvent = GetEventByIndex(i);
				OtdrWavelengthLimit wavelenLimit = (otdrEvent != null) ? otdrLimit.GetOtdrWavelengthLimit((int)otdrEvent.Wavelength) : null;

				if (otdrEvent != null && wavelenLimit != null && otdrEvent.ReGrade(wavelenLimit))
				{
					anyRegraded = true;
				}
			}

			if (anyRegraded)
			{
				RecalculateStatus();
			}

			return anyRegraded;


		}
		/// <summary>
		/// Ranks the raw stored type, ignoring any modification; EventMapEvent.MergeEnd2 uses it to
		/// keep the higher-ranked type when two ends disagree.
		/// </summary>
		public int EventTypePrecedent
		{
			get
			{
				switch (m_eventType)
				{
					case OtdrEvent.EventType.Bulkhead:
					case OtdrEvent.EventType.Launch:
					case OtdrEvent.EventType.Tail:
					case OtdrEvent.EventType.End:
					case OtdrEvent.EventType.HiddenEnd:
						return 10;	// highest

					case OtdrEvent.EventType.Reflective:
						return 8;

					case OtdrEvent.EventType.Loss:
					case OtdrEvent.EventType.Gainer:
						return 6;

					case OtdrEvent.EventType.GhostSource:
						return 4;

					case OtdrEvent.EventType.Hidden:
						return 2;

					case OtdrEvent.EventType.NotSet:
						return 0;

					default:
						return 1;
				}
			}
		}


		//**********************************************
		//*
		//*	Static Methods
		//*
		//**********************************************
		private static int CompareLocations(MergedEvent event1, MergedEvent event2, double extraTol = 0.0)
		{
			if (event1 == null || event1.Location == null || !event1.Location.IsValid ||
				event2 == null || event2.Location == null || !event2.Location.IsValid)
			{
				return -2;
			}

			double loc1 = event1.Location.Value;
			double loc2 = event2.Location.Value;

			double tol = 0.0001f;	// SWAG
			if (extraTol > 0.0)
			{
				tol += extraTol;
			}

			if (loc1 > loc2)
			{
				tol += Math.Sqrt(Math.Pow(event1.LocNegTolerance, 2.0) + Math.Pow(event2.LocPosTolerance, 2.0));
				if ((loc1 - loc2) > tol)
				{
					return 1;
				}
			}
			else if (loc1 < loc2)
			{
				tol += Math.Sqrt(Math.Pow(event1.LocPosTolerance, 2.0) + Math.Pow(event2.LocNegTolerance, 2.0));
				if ((loc2 - loc1) > tol)
				{
					return -1;
				}
			}

			return 0;	// same locations
		}
		public static bool SameLocations(MergedEvent event1, MergedEvent event2)
		{
			return (CompareLocations(event1, event2) == 0);
		}
		public static bool SecondIsAfterFirst(MergedEvent event1, MergedEvent event2)
		{
			return (CompareLocations(event1, event2) == -1);
		}
		public static bool SecondIsBeforeFirst(MergedEvent event1, MergedEvent event2)
		{
			return (CompareLocations(event1, event2) == 1);
		}

		/// <summary>
		/// For example, event1 at 2000 adds 2000 × 0.02 + 5 = 45 to the allowed gap.
		/// </summary>
		public static bool EndofFiberSameLocations(MergedEvent event1, MergedEvent event2)
		{
			// tol is 2% of the location + 5m
			if (event1 != null && event1.Location != null && event1.Location.IsValid)
			{
				double extraTol = event1.Location.Value * 0.02 + 5.0;
				return (CompareLocations(event1, event2, extraTol) == 0);
			}
			return false;
		}

		/// <summary>
		/// Enumerates the contained events in list order; IsWorseLoss iterates another merged event
		/// this way.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			foreach (OtdrEvent evnt in m_events)
			{
				yield return evnt;
			}
			yield break;
		}

		protected override int CurrentVersion { get { return 2; } }	// changed for serialized modification

		/// <summary>
		/// Location of the merged event as a whole; the per-wavelength events keep their own
		/// locations.
		/// </summary>
		protected MeasParam m_mergedEventLoc;
		OtdrEvent.EventType m_eventType;
		ResultStatus m_status;
		/// <summary>
		/// Index-to-wavelength delegate used by GetEvent(int); m_wavelengthCount bounds the index
		/// loops in the list builders.
		/// </summary>
		OtdrTest.WavelengthByIndex m_getWaveLen;
		int m_wavelengthCount;

		List<OtdrEvent> m_events;
		int m_splitterRatio;

		double m_locPosTol;
		double m_locNegTol;

		/// <summary>
		/// When set, it overrides Type and SplitterRatio and drives the IsDeleted and note-only
		/// checks.
		/// </summary>
		OtdrEventModification m_modification;
	}

}
