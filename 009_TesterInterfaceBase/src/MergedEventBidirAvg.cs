/*
 * Holds one bidirectionally averaged event: a location shared by all wavelengths, the
 * per-wavelength OtdrBidirAvgEvent entries in the order they were added, and a status that follows
 * the lowest status among them. AddWavelengthEvent both extends the list and lowers the status, so
 * the two stay in step when events arrive that way. Unpack instead overwrites status, location and
 * events straight from the stream. Pack and Unpack write and read the same fields in the same
 * order, so a change to one needs the same change to the other.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// One bidirectionally averaged event on the fiber: one location for the group and one
    /// OtdrBidirAvgEvent per wavelength, held in wavelength-index order.
    /// </summary>
    public class MergedEventBidirAvg
    {
        public MergedEventBidirAvg()
        {
            m_location = null;
            // Starting value: AddWavelengthEvent only ever replaces it with a lower enum value, so
            // an event whose status is numerically at or above NotSet leaves it unchanged.
            m_status = ResultStatus.NotSet;
            // The capacity is only a hint, so the list still grows past two wavelengths.
            m_events = new List<OtdrBidirAvgEvent>(2);
        }

        // Location of the event, the same for all wavelengths
        public MeasParam Location
        {
            get { return m_location; }
            set { m_location = value; }
        }

        // Overall status of the event: the lowest status of its wavelength events
        public ResultStatus Status
        {
            get { return m_status; }
        }

        // Method to add the event of the next wavelength
        public void AddWavelengthEvent(OtdrBidirAvgEvent evnt)
        {
            // A null event is dropped, not stored, so the next event added takes that wavelength
            // index and later indexes shift down by one.
            if (evnt != null)
            {
                m_events.Add(evnt);
                if (evnt.Status < m_status)
                {
                    m_status = evnt.Status;
                }
            }
        }

        public OtdrBidirAvgEvent GetWavelengthEvent(int wlIdx)
        {
            // An index out of range gives null instead of throwing, and GetWavelength turns that
            // null into 0.
            return ((wlIdx >= 0) && (wlIdx < m_events.Count)) ? m_events[wlIdx] : null;
        }

        // A wavelength of 0 means there is no event for that index
        public float GetWavelength(int wlIdx)
        {
            OtdrBidirAvgEvent evnt = GetWavelengthEvent(wlIdx);
            return (evnt != null) ? evnt.Wavelength : 0F;
        }

        // Method to get the worst averaged loss of all wavelengths
        public SingleMeasurement GetWorstLoss()
        {
            SingleMeasurement worstLoss = null;
            foreach (OtdrBidirAvgEvent evnt in m_events)
            {
                SingleMeasurement loss = (evnt != null) ? evnt.LossMsmtAvg : null;
                // The first non-null loss seeds the result, and a later one replaces it only if
                // IsWorseThan says so, so on a tie the earlier wavelength is kept. With no events,
                // or no averaged losses, the result is null.
                if (loss != null && (worstLoss == null || loss.IsWorseThan(worstLoss)))
                {
                    worstLoss = loss;
                }
            }
            return worstLoss;
        }

        public bool IsSameAs(MergedEventBidirAvg other)
        {
            if (other == null)
            {
                return false;
            }
            // Status and count are checked first, so the loop below can index both lists at the
            // same positions without going out of range.
            if ((other.m_location != m_location) || (other.m_status != m_status) || (other.m_events.Count != m_events.Count))
            {
                return false;
            }
            for (int i = 0; i < m_events.Count; ++i)
            {
                if (!m_events[i].IsSameAs(other.m_events[i]))
                {
                    return false;
                }
            }
            return true;
        }

        // Layout: status (short), location (presence bool + MeasParam), event count (short), events.
        public bool Pack(BinaryWriter bw)
        {
            if (bw == null)
            {
                Log.ErrMsg("Internal error: null binary writer");
                return false;
            }
            try
            {
                // Unpack reads this back as a short and maps a value that is not a defined
                // ResultStatus to NotSet.
                bw.Write((short)m_status);
                SerializeStatus status = SerializeStatus.OK;
                // The location is passed with a writer and no reader here, and with a reader and
                // no writer in Unpack; any status other than OK stops packing after the status has
                // already been written.
                OtdrSerializer.PackUnpack(ref m_location, ref status, bw, null);
                if (status != SerializeStatus.OK)
                {
                    Log.ErrMsg(status.ToString());
                    return false;
                }
                bw.Write((short)m_events.Count);
                foreach (OtdrBidirAvgEvent evnt in m_events)
                {
                    // If one event fails, packing stops there and the writer is left holding a
                    // partial record.
                    if (!evnt.Pack(bw))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrMsg("Exception: " + ex.ToString());
                return false;
            }
            return true;
        }

        public bool Unpack(BinaryReader br)
        {
            if (br == null)
            {
                Log.ErrMsg("Internal error: null binary reader");
                return false;
            }
            try
            {
                short val16 = br.ReadInt16();
                // A stored value that is not one of ResultStatus's defined values becomes NotSet
                // instead of an undefined enum value.
                m_status = Enum.IsDefined(typeof(ResultStatus), (int)val16) ? (ResultStatus)val16 : ResultStatus.NotSet;
                SerializeStatus status = SerializeStatus.OK;
                OtdrSerializer.PackUnpack(ref m_location, ref status, null, br);
                if (status != SerializeStatus.OK)
                {
                    Log.ErrMsg(status.ToString());
                    return false;
                }
                // A negative count makes the List constructor below throw
                // ArgumentOutOfRangeException, which the catch turns into a false result.
                int eventCnt = br.ReadInt16();
                // The old list is replaced before any event is read. After a failure midway, the
                // object holds the new status and location and only the events read so far.
                m_events = new List<OtdrBidirAvgEvent>(eventCnt);
                for (int i = 0; i < eventCnt; ++i)
                {
                    OtdrBidirAvgEvent evnt = new OtdrBidirAvgEvent();
                    if (!evnt.Unpack(br))
                    {
                        return false;
                    }
                    m_events.Add(evnt);
                }
            }
            catch (Exception ex)
            {
                Log.ErrMsg("Exception: " + ex.ToString());
                return false;
            }
            return true;
        }

        MeasParam m_location;
        ResultStatus m_status;
        List<OtdrBidirAvgEvent> m_events;
    }
}
