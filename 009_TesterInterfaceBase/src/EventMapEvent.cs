/*
 * Combines one event location seen from both fiber ends into a single per-wavelength result. The
 * constructors allocate two-slot loss arrays, where each slot matches the wavelength index passed
 * to GetEvent(int). MergeEnd2 takes the far-end event, records each end's measured loss and
 * whether each end is a port or end event, and folds in the far end's worse reflectance and
 * attenuation. AverageLoss then either averages a hidden patch cord with the next event or
 * averages the two end losses per wavelength. After either path it updates the Loss/Gainer type
 * and recalculates status.
 */
using System;
using System.IO;

using TextLib;

namespace TesterInterfaceBase
{
	public class EventMapEvent : MergedEvent
	{
		/// <summary>
		/// Serialized version of this class, which the base class data also follows. Version 1
		/// kept only the first wavelength's raw losses; version 2 keeps both.
		/// </summary>
		protected override int CurrentVersion => 2;

		/// <summary>
		/// Wraps a copy made by the base copy constructor and gives it empty two-slot loss arrays,
		/// one slot per wavelength index.
		/// </summary>
		public EventMapEvent(MergedEvent mrgdEvnt) : base(mrgdEvnt)
		{
			m_end1Loss = new MeasParam[2];
			m_end2Loss = new MeasParam[2];
		}
		public EventMapEvent()
		{
			m_end1Loss = new MeasParam[2];
			m_end2Loss = new MeasParam[2];
		}

		/// <summary>
		/// Returns an empty instance whose loss arrays are already allocated, so PackUnpackData can
		/// fill their slots when reading.
		/// </summary>
		public static OtdrSerializer CreateNewObject()
		{
			return new EventMapEvent();
		}
		protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
		{
			base.PackUnpackData(ref status, writer, reader, version);
			if (status != SerializeStatus.OK)
			{
				return;
			}

			// Index 0 is the end-1 array and index 1 the end-2 array; reading must visit them in
			// the same order writing did.
			for (int nEnd = 0; nEnd < 2; nEnd++)
			{
				MeasParam[] arLoss = (nEnd == 0) ? m_end1Loss : m_end2Loss;
				// Version 1 data holds index 0 of each loss array only.
				for (int i=0; i<(version > 1 ? 2 : 1); i++)
				{
					// On write the flag records whether the slot is filled; on read PackUnpack
					// overwrites it with the stored flag, so an empty slot costs only the flag.
					bool hasLoss = (arLoss[i] != null);
					PackUnpack(ref hasLoss, writer, reader);
					if (hasLoss)
					{
						// Writing sends the existing parameter, while reading needs a fresh object
						// that PackUnpack fills before it is stored in the slot.
						MeasParam msmt = (writer != null) ? arLoss[i] : new MeasParam();
						PackUnpack(ref msmt, ref status, writer, reader);
						if (status != SerializeStatus.OK)
						{
							return;
						}

						if (reader != null)
						{
							arLoss[i] = msmt;
						}
					}
				}				
			}

			// The two port/end flags follow both loss arrays in the stream, so this order is part
			// of the format.
			PackUnpack(ref m_end1IsPortOrEndEvent, writer, reader);
			PackUnpack(ref m_end2IsPortOrEndEvent, writer, reader);
		}

		/// <summary>
		/// The base Clone deep-copies the events, and each non-null raw loss is cloned so the
		/// copy's arrays share no MeasParam with this one.
		/// </summary>
		public EventMapEvent Clone()
		{
			EventMapEvent clone = new EventMapEvent(base.Clone());
			for (int i=0; i<2; i++)
			{
				if (m_end1Loss[i] != null)
				{
					clone.m_end1Loss[i] = (MeasParam) m_end1Loss[i].Clone();
				}

				if (m_end2Loss[i] != null)
				{
					clone.m_end2Loss[i] = (MeasParam)m_end2Loss[i].Clone();
				}
			}
			return clone;		
		}

		/// <summary>
		/// Loads only the end-1 raw losses from the current wavelength events, leaving end-2 slots
		/// as they are; a wavelength with no event or no loss keeps its old slot value.
		/// </summary>
		public void InitForAveraging()
		{
			for (int i = 0; i < 2; i++)
			{
				OtdrEvent wavelenEvent = GetEvent(i);
				if (wavelenEvent != null && wavelenEvent.Loss != null)
				{
					m_end1Loss[i] = wavelenEvent.Loss.Measured;
				}
			}
		}

		/// <summary>
		/// Folds the far-end view of the same event into this one; a null argument leaves
		/// everything unchanged.
		/// </summary>
		public void MergeEnd2(EventMapEvent end2Event)
		{
			if (end2Event == null)
			{
				return;
			}
			// Both flags are taken from the types before the type below may change, and Average
			// later reads them to decide whether one-sided losses are halved.
			m_end1IsPortOrEndEvent = ((this.Type == OtdrEvent.EventType.Bulkhead) || (this.Type == OtdrEvent.EventType.End));
			m_end2IsPortOrEndEvent = ((end2Event.Type == OtdrEvent.EventType.Bulkhead) || (end2Event.Type == OtdrEvent.EventType.End));

			// EventTypePrecedent ranks raw types, for example End at 10 beats Loss at 6, so a
			// far-end End replaces a near-end Loss.
			if (end2Event.EventTypePrecedent > EventTypePrecedent)
			{
				Type = end2Event.Type;
			}

			// The raw losses are copied from the events before any merging, so the averaging later
			// sees each end's own measurement.
			for (int i=0; i<2; i++)
			{				
				OtdrEvent end1WavelenEvent = GetEvent(i);
				OtdrEvent end2WavelenEvent = end2Event.GetEvent(i);
				if (end1WavelenEvent != null && end1WavelenEvent.Loss != null)
				{
					m_end1Loss[i] = end1WavelenEvent.Loss.Measured;
				}

				if (end2WavelenEvent != null && end2WavelenEvent.Loss != null)
				{
					m_end2Loss[i] = end2WavelenEvent.Loss.Measured;
				}
				else if (end2WavelenEvent == null)
				{
					continue;
				}


				// If only the far end saw this wavelength, its event object itself is added to
				// this merged event.
				if (end1WavelenEvent == null)
				{
					this.AddEvent(end2WavelenEvent);
				}
				else  // we have a valid valid wavelength event, set it up.
				{
					if (end1WavelenEvent.Loss == null	 && end2WavelenEvent.Loss != null)	// replace
					{
						end1WavelenEvent.Loss = end2WavelenEvent.Loss;
					}
					else if (end1WavelenEvent != null && end1WavelenEvent.Loss != null && end2WavelenEvent.Loss != null)  // compare and update limits
					{
						if (end1WavelenEvent.Loss.LimitHi == null && end2WavelenEvent.Loss.LimitHi != null)
						{
							end1WavelenEvent.Loss.AddParam(end2WavelenEvent.Loss.LimitHi);
						}
						if (end1WavelenEvent.Loss.LimitLo == null && end2WavelenEvent.Loss.LimitLo != null)
						{
							end1WavelenEvent.Loss.AddParam(end2WavelenEvent.Loss.LimitLo);
						}
					}

					// A far-end reflectance is taken when this end has none or the far end's is
					// worse; attenuation below follows the same rule.
					bool replaceReflectOk = ((end1WavelenEvent.Reflectance == null) && (end2WavelenEvent.Reflectance != null));
					if (!replaceReflectOk && (end1WavelenEvent.Reflectance != null) && (end2WavelenEvent.Reflectance != null)) // need to compare the results
					{
						replaceReflectOk = end2WavelenEvent.Reflectance.IsWorseThan(end1WavelenEvent.Reflectance);
					}
					if (replaceReflectOk)
					{
						end1WavelenEvent.Reflectance = end2WavelenEvent.Reflectance;
					}

					bool replaceAttnCoef = ((end1WavelenEvent.AttenCoeff == null) && (end2WavelenEvent.AttenCoeff != null));
					if (!replaceAttnCoef && (end1WavelenEvent.AttenCoeff != null) && (end2WavelenEvent.AttenCoeff != null))	// need to compare the results
					{
						replaceAttnCoef = end2WavelenEvent.AttenCoeff.IsWorseThan(end1WavelenEvent.AttenCoeff);
					}

					if (replaceAttnCoef)
					{
						end1WavelenEvent.AttenCoeff = end2WavelenEvent.AttenCoeff;
					}

					// Status is recomputed only when reflectance or attenuation changed; the loss
					// branch above does not trigger it.
					if (replaceAttnCoef || replaceReflectOk)
					{
						RecalculateStatus();
					}
				}
			}
		}

		/// <summary>
		/// Uses a 20 distance window in Location units to spot a short patch cord before the next
		/// event. The flag is reassigned on each pass, so the caller sees the outcome for
		/// wavelength index 1.
		/// </summary>
		public void AverageLoss(EventMapEvent nextEvent, ref bool averagedHiddenPatchCord)
		{
			// check for patch cord, check for overlap, check for valid losses
			// average where we can...
			bool isPatchCord = IsPatchCord(nextEvent, 20);

			// After this loop we will have updated
			// each wavelength set.
			bool typeAveraged = false;
			for (int i = 0; i < 2; i++)
			{
				// A hidden patch cord handled for a wavelength skips normal averaging for that
				// wavelength.
				averagedHiddenPatchCord = isPatchCord && AveragePatchCordHidden(nextEvent, i);

				if (!averagedHiddenPatchCord)
				{
					if (Average(i))
					{
						typeAveraged = true;
					}
				}
			}

			// we need to do the following if and only if typeAveraged == true.
			// note: we ignore averaging of the hidden patch cord for event type... 
			if (typeAveraged)
			{
				// Type and status are refreshed only when at least one wavelength was averaged
				// here, since AveragePatchCordHidden refreshes both events itself.
				UpdateEventType();
				RecalculateStatus();
			}
		}


		//**********************************************
		//*
		//*	Private Methods
		//*
		//**********************************************
		private bool Average(int wlIdx)
		{
			// Picks a loss for one wavelength from the two raw end losses and writes it into that
			// wavelength's event. It returns true only when a value was written or chosen.
			if (wlIdx < 0 || wlIdx > 1)
			{
				return false;
			}

			if (m_end1Loss[wlIdx] == null && m_end2Loss[wlIdx] == null)
			{
				return false;
			}

			double averageedLoss = 0.0;
			bool shouldWeUpdate = true;
			// With both losses present, both valid gives their average and only end 2 valid gives
			// end 2's value. Any other mix, including only end 1 valid, writes nothing.
			if (m_end1Loss[wlIdx] != null && m_end2Loss[wlIdx] != null)
			{
				if (m_end1Loss[wlIdx].IsValid && m_end2Loss[wlIdx].IsValid)
				{
					averageedLoss = MeasParam.AverageValue(m_end1Loss[wlIdx], m_end2Loss[wlIdx]);
				}
				else if (m_end2Loss[wlIdx].IsValid)
				{
					averageedLoss = m_end2Loss[wlIdx].ValuePrecisionAdjusted;
				}				
				else
				{
					shouldWeUpdate = false;
				}
			}
			else if (m_end1Loss[wlIdx] != null && m_end2Loss[wlIdx] == null)
			{
				// A loss seen from end 1 only is halved through DivideBy2, unless end 2 is a port
				// or end event, in which case nothing is written.
				if (!m_end2IsPortOrEndEvent)
				{
					averageedLoss = m_end1Loss[wlIdx].DivideBy2();
				}
				else
				{
					shouldWeUpdate = false;
				}
			}
			else if (m_end2Loss[wlIdx] != null && m_end1Loss[wlIdx] == null)
			{
				// A loss seen from end 2 only is halved unless end 1 is a port or end event, in
				// which case end 2's value is used unchanged.
				if (!m_end1IsPortOrEndEvent)
				{
					averageedLoss = m_end2Loss[wlIdx].DivideBy2();
				}
				else  // this really should not ever happen.  If there is only 2 merged events with one wavelength, each should
					  // have a loss.  Above, we would only have a loss if one of the events if a Bulkhead or End event.
				{
					averageedLoss = m_end2Loss[wlIdx].ValuePrecisionAdjusted;
				}
			}
			else   // THIS SHOULD NEVER HAPPEN
			{
				return false;
			}

			if (shouldWeUpdate)
			{
				// The result keeps the finer of the two precisions; for example precisions 2 and 3
				// give 3, and a missing end-1 loss starts the comparison from 0.
				int precision = (m_end1Loss[wlIdx] != null) ? m_end1Loss[wlIdx].Precision : 0;
				if (m_end2Loss[wlIdx] != null && m_end2Loss[wlIdx].Precision > precision)
				{
					precision = m_end2Loss[wlIdx].Precision;
				}
				OtdrEvent wlEvent = GetEvent(wlIdx);
				if (wlEvent != null && wlEvent.Loss != null)
				{
					wlEvent.Loss.UpdateMeasuredValue(averageedLoss, precision);
				}
			}
			return shouldWeUpdate;
		}
		/// <summary>
		/// Handles a loss split across two neighboring events: this event saw it only from end 1,
		/// and the next event saw it only from end 2.
		/// </summary>
		private bool AveragePatchCordHidden(EventMapEvent nextEvent, int wlIdx)
		{
			if (nextEvent != null)
			{
				bool end1Valid = (m_end1Loss[wlIdx] != null && !Double.IsNaN(m_end1Loss[wlIdx].Value));
				bool end2HasLoss = (m_end2Loss[wlIdx] != null && !Double.IsNaN(m_end2Loss[wlIdx].Value) && m_end2Loss[wlIdx].Value != 0.0);
				bool nextEnd1HasLoss = (nextEvent.m_end1Loss[wlIdx] != null && !Double.IsNaN(nextEvent.m_end1Loss[wlIdx].Value) && nextEvent.m_end1Loss[wlIdx].Value != 0.0);
				bool nextEnd2Valid = (nextEvent.m_end2Loss[wlIdx] != null && !Double.IsNaN(nextEvent.m_end2Loss[wlIdx].Value));

				// A loss counts as missing when it is null, NaN or exactly 0. The outer losses
				// need only a non-NaN value.
				if (end1Valid && !end2HasLoss && !nextEnd1HasLoss && nextEnd2Valid)
				{
					double averageedLoss = MeasParam.AverageValue(m_end1Loss[wlIdx], nextEvent.m_end2Loss[wlIdx]);

					OtdrEvent wlEvent = this.GetEvent(wlIdx);
					if (wlEvent != null && wlEvent.Loss != null)
					{
						// The same averaged value is written to both events with precision -1, and
						// both then get their type and status refreshed.
						wlEvent.Loss.UpdateMeasuredValue(averageedLoss, -1);
					}

					wlEvent = nextEvent.GetEvent(wlIdx);
					if (wlEvent != null && wlEvent.Loss != null)
					{
						wlEvent.Loss.UpdateMeasuredValue(averageedLoss, -1);
					}

					UpdateEventType();
					nextEvent.UpdateEventType();

					RecalculateStatus();
					nextEvent.RecalculateStatus();

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Flips Loss and Gainer to match the sign of the worst valid loss; 0 counts as a loss, and
		/// all other types are left alone.
		/// </summary>
		private void UpdateEventType()
		{
			SingleMeasurement worstLoss = GetWorstLoss();
			if (worstLoss != null && worstLoss.Measured != null && worstLoss.Measured.IsValid)
			{
				double worstLossValue = worstLoss.Measured.Value;

				if (worstLossValue >= 0 && Type == OtdrEvent.EventType.Gainer)
				{
					Type = OtdrEvent.EventType.Loss;
				}
				else if (worstLossValue < 0 && Type == OtdrEvent.EventType.Loss)
				{
					Type = OtdrEvent.EventType.Gainer;
				}
			}
		}
		/// <summary>
		/// True when both locations are valid and the next event lies at most maxPatchCordLength
		/// beyond this one; a next event before this one also passes.
		/// </summary>
		private bool IsPatchCord(EventMapEvent nextEvent, double maxPatchCordLength)
		{
			return (nextEvent != null && nextEvent.Location != null && nextEvent.Location.IsValid
						&& Location != null && Location.IsValid
						&& (nextEvent.Location.Value - Location.Value <= maxPatchCordLength));
		}

		/// <summary>
		/// Raw measured losses per wavelength index from end 1 and end 2; a null slot means that
		/// end gave no loss for that wavelength.
		/// </summary>
		MeasParam[] m_end1Loss;
		MeasParam[] m_end2Loss;

		/// <summary>
		/// Set by MergeEnd2 from the Bulkhead and End types of each end; Average reads them.
		/// </summary>
		bool m_end1IsPortOrEndEvent;
		bool m_end2IsPortOrEndEvent;
	}
}
