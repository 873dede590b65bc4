/*
 * Collects the results of a bidirectional averaged OTDR test: a list of merged events, each
 * holding per-wavelength loss measurements, plus overall losses measured from end 1, from end 2
 * and averaged, for up to two wavelengths. Events come in through AddMergedEvent or are read back
 * by UnPack/Unpack, and both paths fill the wavelength table from the events and lower the test
 * status to the smallest status value seen. The getters look things up by event index and
 * wavelength index, and return null, 0, false or NotSet when either index is out of range. Pack
 * writes the status, the six overall losses and the events in a fixed order, and the two unpack
 * methods read them back in that same order. GenerateBrief builds the summary from the same data.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    #region

    // Class used to package up all the data from a bidirectional averaged OTDR test etup
    public class OtdrBidirAvgTest : ResultTest, ISerializableResultTest
    {
        #region Constructor

        // Constructor
        public OtdrBidirAvgTest()
            : base(TestID.OtdrBidirAvg)
        {
            // A capacity of 3 only presizes the list; any number of events can be added later.
            m_events = new List<MergedEventBidirAvg>(3);
            // Each overall array has one slot per wavelength index (0 or 1). A slot stays null
            // until a setter or an unpack fills it.
            m_overallLossEnd1 = new SingleMeasurement[2];   // Two wavelengths
            m_overallLossEnd2 = new SingleMeasurement[2];   // Two wavelengths
            m_overallLossAvg = new SingleMeasurement[2];    // Two wavelengths
            // A zero wavelength marks a slot as not yet known. AddMergedEvent and the unpack
            // methods fill it from the events, and GetWavelengthCount counts only the nonzero
            // slots.
            m_wavelengths = new float[2] { 0, 0 };
        }

        #endregion

        #region Comparison

        // Method to see if one result is the same as another
        public bool IsSameAs(OtdrBidirAvgTest other)
        {
            if (other == null)
            {
                return false;
            }

            // Compare events
            if (other.m_events.Count != m_events.Count)
            {
                return false;
            }
            // Events are compared position by position, so the same events in a different order do
            // not match. A null entry matches only a null entry at the same index. Only the events
            // and the three overall loss arrays take part, so status and wavelengths never affect
            // the result.
            for (int i = 0; i < m_events.Count; ++i)
            {
                if ((other.m_events[i] != null) && (m_events[i] != null))
                {
                    if (!other.m_events[i].IsSameAs(m_events[i]))
                    {
                        return false;
                    }
                }
                else if ((other.m_events[i] != null) || (m_events[i] != null))
                {
                    return false;
                }
            }

            // Compare overall losses
            if (other.m_overallLossEnd1.Length != m_overallLossEnd1.Length)
            {
                return false;
            }
            // Each wavelength slot follows the same rule as the events: both null is a match,
            // exactly one null fails, and otherwise the measurements' own IsSameAs decides.
            for (int wlIdx = 0; wlIdx < m_overallLossEnd1.Length; ++wlIdx)
            {
                if ((other.m_overallLossEnd1[wlIdx] != null) && (m_overallLossEnd1[wlIdx] != null))
                {
                    if (!other.m_overallLossEnd1[wlIdx].IsSameAs(m_overallLossEnd1[wlIdx]))
                    {
                        return false;
                    }
                }
                else if ((other.m_overallLossEnd1[wlIdx] != null) || (m_overallLossEnd1[wlIdx] != null))
                {
                    return false;
                }
            }
            if (other.m_overallLossEnd2.Length != m_overallLossEnd2.Length)
            {
                return false;
            }
            for (int wlIdx = 0; wlIdx < m_overallLossEnd2.Length; ++wlIdx)
            {
                if ((other.m_overallLossEnd2[wlIdx] != null) && (m_overallLossEnd2[wlIdx] != null))
                {
                    if (!other.m_overallLossEnd2[wlIdx].IsSameAs(m_overallLossEnd2[wlIdx]))
                    {
                        return false;
                    }
                }
                else if ((other.m_overallLossEnd2[wlIdx] != null) || (m_overallLossEnd2[wlIdx] != null))
                {
                    return false;
                }
            }
            if (other.m_overallLossAvg.Length != m_overallLossAvg.Length)
            {
                return false;
            }
            for (int wlIdx = 0; wlIdx < m_overallLossAvg.Length; ++wlIdx)
            {
                if ((other.m_overallLossAvg[wlIdx] != null) && (m_overallLossAvg[wlIdx] != null))
                {
                    if (!other.m_overallLossAvg[wlIdx].IsSameAs(m_overallLossAvg[wlIdx]))
                    {
                        return false;
                    }
                }
                else if ((other.m_overallLossAvg[wlIdx] != null) || (m_overallLossAvg[wlIdx] != null))
                {
                    return false;
                }
            }

            // That's it!  Everything is the same....
            return true;
        }

        #endregion

        #region Class Overrides

        // Method to get the number of wavelengths in the test results
        public int GetWavelengthCount()
        {
            // Counts the nonzero slots. For example, {1310, 0} gives 1, and {0, 1550} also gives 1
            // even though the known wavelength sits at index 1, so the count is not a bound on
            // valid indices.
            return ((m_wavelengths[0] == 0 ? 0 : 1) + (m_wavelengths[1] == 0 ? 0 : 1));
        }

        // Method to get the wavelength of interest
        public float GetWavelength(int wlIdx)
        {
            // Only indices 0 and 1 exist. Any other index falls through to 0, the same value a
            // not-yet-known wavelength has, so callers cannot tell the two cases apart.
            if (wlIdx == 0)
            {
                return m_wavelengths[0];
            }
            else if (wlIdx == 1)
            {
                return m_wavelengths[1];
            }

            // If we get here, the wavelength index is out of range
            return 0F;
        }

        // Method to get the index of refraction based on the wavelength
        public float GetIndexOfRefraction(int wlIdx)
        {
            TestBrief brief = this.Brief;

            // Index 0 maps to IndexOfRefraction1 and index 1 to IndexOfRefraction2 of the cable in
            // the brief's metadata. A missing brief, metadata or cable, or an index outside 0..1,
            // gives 0.
            if (brief != null && wlIdx >= 0 && wlIdx < 2)
            {
                TestMetaData metaData = brief.MetaData;

                if (metaData != null)
                {
                    Cable cableInfo = metaData.CableInfo;

                    if (cableInfo != null)
                    {
                        if (wlIdx == 0)
                        {
                            return cableInfo.IndexOfRefraction1;
                        }
                        else
                        {
                            return cableInfo.IndexOfRefraction2;
                        }
                    }
                }
            }

            // If we get here, something's wrong
            return 0;
        }

        // Method to insert more data.
        public void AddMergedEvent(MergedEventBidirAvg mrgdEvnt)
        {
            if (mrgdEvnt != null)
            {
                m_events.Add(mrgdEvnt);

                // Keeps the smaller of the current status and the event's status value, so adding
                // an event can lower the test status but never raise it.
                ResultStatus rslt = mrgdEvnt.Status;
                if (rslt < m_status)
                {
                    m_status = rslt;
                }

                // Note the second wavelength, if needed
                if (m_wavelengths[0] == 0)
                {
                    // Each slot is filled from the first event whose value for that index is
                    // nonzero. After that the slot is left alone, so a later event reporting a
                    // different wavelength does not change the table.
                    m_wavelengths[0] = mrgdEvnt.GetWavelength(0);
                }
                if (m_wavelengths[1] == 0)
                {
                    m_wavelengths[1] = mrgdEvnt.GetWavelength(1);
                }
            }
        }

        // Property to get the number of fiber events
        public int EventCount
        {
            get
            {
                return m_events.Count;
            }
        }

        // Methods to get the overall losses
        public SingleMeasurement GetOverallLossEnd1(int wlIdx)
        {
            // An out-of-range index returns null, which looks the same to a caller as an empty
            // slot; the other two getters behave alike.
            if ((wlIdx >= 0) && (wlIdx < 2))
            {
                return m_overallLossEnd1[wlIdx];
            }
            else
            {
                return null;
            }
        }
        public SingleMeasurement GetOverallLossEnd2(int wlIdx)
        {
            if ((wlIdx >= 0) && (wlIdx < 2))
            {
                return m_overallLossEnd2[wlIdx];
            }
            else
            {
                return null;
            }
        }
        public SingleMeasurement GetOverallLossAvg(int wlIdx)
        {
            if ((wlIdx >= 0) && (wlIdx < 2))
            {
                return m_overallLossAvg[wlIdx];
            }
            else
            {
                return null;
            }
        }
        public SingleMeasurement GetWorstOverallLossAvg()
        {
            // If neither wavelength has a valid measured average, the result is null. If exactly
            // one is valid, that one is returned even when the other slot holds an invalid
            // measurement.
            SingleMeasurement worstLossAvg1 = GetOverallLossAvg(0);
            SingleMeasurement worstLossAvg2 = GetOverallLossAvg(1);
            MeasParam lossValue1 = ((worstLossAvg1 != null) ? worstLossAvg1.Measured : null);
            MeasParam lossValue2 = ((worstLossAvg2 != null) ? worstLossAvg2.Measured : null);
            bool valid1 = ((lossValue1 != null) ? lossValue1.IsValid : false);
            bool valid2 = ((lossValue2 != null) ? lossValue2.IsValid : false);
            if (!valid1 && !valid2)
            {
                return null;
            }
            if (valid1 && !valid2)
            {
                return worstLossAvg1;
            }
            else if (!valid1 && valid2)
            {
                return worstLossAvg2;
            }
            // Both valid: IsValueGreaterThan picks the larger. When it reports false, including
            // for equal values, the wavelength-1 measurement is returned.
            if (worstLossAvg1.IsValueGreaterThan(worstLossAvg2))
            {
                return worstLossAvg1;
            }
            else
            {
                return worstLossAvg2;
            }
        }

        // Methods to set the overall losses
        public void SetOverallLossEnd1(int wlIdx, SingleMeasurement lossMsmt)
        {
            // An out-of-range index is ignored without any signal. A non-null measurement is
            // changed in place: its type is set to LossOverall, its test type to OtdrBidirAvg and
            // its fiber end to End1, and because it is a reference, the caller's object changes
            // too. Null clears the slot. Unlike SetOverallLossAvg, this does not touch the test
            // status.
            if ((wlIdx >= 0) && (wlIdx < 2))
            {
                if (lossMsmt != null)
                {
                    if (lossMsmt.MeasurementType != (int)OtdrTest.OtdrMsmtType.LossOverall)
                    {
                        lossMsmt.MeasurementType = (int)OtdrTest.OtdrMsmtType.LossOverall;
                    }
                    if (lossMsmt.TestType != TestID.OtdrBidirAvg)
                    {
                        lossMsmt.TestType = TestID.OtdrBidirAvg;
                    }
                    if (lossMsmt.FiberEnd != FiberEnd.End1)
                    {
                        lossMsmt.FiberEnd = FiberEnd.End1;
                    }
                }
                m_overallLossEnd1[wlIdx] = lossMsmt;
            }
        }
        /// <summary>
        /// Same as SetOverallLossEnd1, except the fiber end is forced to End2. The test status is
        /// again left unchanged.
        /// </summary>
        public void SetOverallLossEnd2(int wlIdx, SingleMeasurement lossMsmt)
        {
            if ((wlIdx >= 0) && (wlIdx < 2))
            {
                if (lossMsmt != null)
                {
                    if (lossMsmt.MeasurementType != (int)OtdrTest.OtdrMsmtType.LossOverall)
                    {
                        lossMsmt.MeasurementType = (int)OtdrTest.OtdrMsmtType.LossOverall;
                    }
                    if (lossMsmt.TestType != TestID.OtdrBidirAvg)
                    {
                        lossMsmt.TestType = TestID.OtdrBidirAvg;
                    }
                    if (lossMsmt.FiberEnd != FiberEnd.End2)
                    {
                        lossMsmt.FiberEnd = FiberEnd.End2;
                    }
                }
                m_overallLossEnd2[wlIdx] = lossMsmt;
            }
        }
        public void SetOverallLossAvg(int wlIdx, SingleMeasurement lossMsmt)
        {
            if ((wlIdx >= 0) && (wlIdx < 2))
            {
                if (lossMsmt != null)
                {
                    // Only the averaged overall loss feeds the test status; the end 1 and end 2
                    // losses do not. No fiber end is stamped on the averaged measurement.
                    ResultStatus rslt = lossMsmt.Status;
                    if (rslt < m_status)
                    {
                        m_status = rslt;
                    }
                    if (lossMsmt.MeasurementType != (int)OtdrTest.OtdrMsmtType.LossOverall)
                    {
                        lossMsmt.MeasurementType = (int)OtdrTest.OtdrMsmtType.LossOverall;
                    }
                    if (lossMsmt.TestType != TestID.OtdrBidirAvg)
                    {
                        lossMsmt.TestType = TestID.OtdrBidirAvg;
                    }
                }
                m_overallLossAvg[wlIdx] = lossMsmt;
            }
        }

        // Method to fix up the overall column average cells when there are errors in the column.
        public void FixOverallLossAvgErrors()
        {
            // Fix up the loss cells
            for (int wlIdx = 0; wlIdx < 2; ++wlIdx)
            {
                // For each wavelength index, a throwaway OtdrBidirAvgEvent is built from the
                // wavelength and the three overall measurements, and FixErrors is run on it. This
                // happens for both indices, even when the wavelength is still zero or the slots
                // are null.
                OtdrBidirAvgEvent subtest = new OtdrBidirAvgEvent();
                subtest.Wavelength = m_wavelengths[wlIdx];
                subtest.LossMsmtEnd1 = m_overallLossEnd1[wlIdx];
                subtest.LossMsmtEnd2 = m_overallLossEnd2[wlIdx];
                subtest.LossMsmtAvg = m_overallLossAvg[wlIdx];
                subtest.FixErrors();
                // After FixErrors, every non-null overall slot is stamped with LossOverall again,
                // so the overall measurements carry that type whatever FixErrors did to them.
                if (m_overallLossEnd1[wlIdx] != null)
                {
                    m_overallLossEnd1[wlIdx].MeasurementType = (int)OtdrTest.OtdrMsmtType.LossOverall;
                }
                if (m_overallLossEnd2[wlIdx] != null)
                {
                    m_overallLossEnd2[wlIdx].MeasurementType = (int)OtdrTest.OtdrMsmtType.LossOverall;
                }
                if (m_overallLossAvg[wlIdx] != null)
                {
                    m_overallLossAvg[wlIdx].MeasurementType = (int)OtdrTest.OtdrMsmtType.LossOverall;
                }
            }
        }

        // Methods to get a value from the test
        public MeasParam GetEventLocation(int eventIdx)
        {
            // Note that we only support one location meausrement per results, and the "location" is the
            // same location for all wavelengths.

            MergedEventBidirAvg mergedEvent = GetMergedEvent(eventIdx);
            if (mergedEvent == null)
            {
                return null;
            }
            return mergedEvent.Location;
        }
        public ResultStatus GetEventStatus(int eventIdx, int wlIdx)
        {
            // GetEvent returns null when either index is out of range or the event has nothing for
            // that wavelength. That case is reported as NotSet, and the other per-wavelength
            // getters report it as null or false.
            OtdrBidirAvgEvent bidirAvgEvent = GetEvent(eventIdx, wlIdx);
            if (bidirAvgEvent == null)
            {
                return ResultStatus.NotSet;
            }
            return bidirAvgEvent.Status;
        }
        /// <summary>
        /// This overload ignores wavelengths and returns the merged event's own status.
        /// </summary>
        public ResultStatus GetEventStatus(int eventIdx)
        {
            MergedEventBidirAvg mergedEvent = GetMergedEvent(eventIdx);
            if (mergedEvent == null)
            {
                return ResultStatus.NotSet;
            }
            return mergedEvent.Status;
        }
        public SingleMeasurement GetBidirAvgLossMsmt(int eventIdx, int wlIdx)
        {
            OtdrBidirAvgEvent bidirAvgEvent = GetEvent(eventIdx, wlIdx);
            if (bidirAvgEvent == null)
            {
                return null;
            }
            return bidirAvgEvent.LossMsmtAvg;
        }
        public SingleMeasurement GetEnd1LossMsmt(int eventIdx, int wlIdx)
        {
            OtdrBidirAvgEvent bidirAvgEvent = GetEvent(eventIdx, wlIdx);
            if (bidirAvgEvent == null)
            {
                return null;
            }
            return bidirAvgEvent.LossMsmtEnd1;
        }
        public SingleMeasurement GetEnd2LossMsmt(int eventIdx, int wlIdx)
        {
            OtdrBidirAvgEvent bidirAvgEvent = GetEvent(eventIdx, wlIdx);
            if (bidirAvgEvent == null)
            {
                return null;
            }
            return bidirAvgEvent.LossMsmtEnd2;
        }
        public SingleMeasurement GetBidirAvgWorstLossMsmt(int wlIdx)
        {
            MeasParam worstLoss = null;
            SingleMeasurement worstLossMsmt = null;
            // Finds the event whose averaged loss at this wavelength has the smallest Margin.
            // Events with no wavelength entry, no averaged measurement or no margin are skipped,
            // and null is returned if none qualifies.
            foreach (MergedEventBidirAvg mrgdMsmt in m_events)
            {
                if (mrgdMsmt != null)
                {
                    OtdrBidirAvgEvent bidirAvgEvent = mrgdMsmt.GetWavelengthEvent(wlIdx);
                    SingleMeasurement testMsmt = ((bidirAvgEvent != null) ? bidirAvgEvent.LossMsmtAvg : null);
                    MeasParam loss = ((testMsmt != null) ? testMsmt.Margin : null);
                    if (loss != null)
                    {
                        // Comparison uses MeasParam's < operator. A later event replaces the
                        // current pick only when strictly smaller, so ties keep the earlier event.
                        // For example, margins 2.0, -0.5, 1.0 select the second event.
                        if (worstLoss == null || loss < worstLoss)
                        {
                            worstLoss = loss;
                            worstLossMsmt = testMsmt;
                        }
                    }
                }
            }
            return worstLossMsmt;
        }
        public bool IsPatchCordEvent(int eventIdx, int wlIdx)
        {
            OtdrBidirAvgEvent bidirAvgEvent = GetEvent(eventIdx, wlIdx);
            if (bidirAvgEvent == null)
            {
                return false;
            }
            return bidirAvgEvent.IsPatchCordEvent;
        }

        // Method to get the index of the worst event result
        public int GetWorstEventIndex()
        {
            // We compute the worst event based on each event's worst loss.
            SingleMeasurement worstEventLoss = null;
            // Stays -1 when no event has a worst loss with a valid measured value.
            int worstEventIdx = -1;
            for (int eventIdx = 0; eventIdx < m_events.Count; ++eventIdx)
            {
                SingleMeasurement eventLoss = ((m_events[eventIdx] != null) ? m_events[eventIdx].GetWorstLoss() : null);
                if ((eventLoss != null) && (eventLoss.Measured != null) && (eventLoss.Measured.IsValid))
                {
                    // A later event replaces the current worst only when IsWorseThan reports it
                    // worse, so the earliest of equally bad events is kept.
                    if ((worstEventLoss == null) || (eventLoss.IsWorseThan(worstEventLoss)))
                    {
                        worstEventLoss = eventLoss;
                        worstEventIdx = eventIdx;
                    }
                }
            }
            return worstEventIdx;
        }

        // Method to find the index of the event that best matches a given location
        public int FindClosestEventIndex(double location)
        {
            // A NaN location has no distance to compare, so -1 is returned at once.
            if (Double.IsNaN(location))
            {
                return -1;
            }
            // NaN here means no event with a valid location has been seen yet.
            double smallestDist = Double.NaN;
            int closestIdx = -1;
            for (int eventIdx = 0; eventIdx < EventCount; ++eventIdx)
            {
                MergedEventBidirAvg mergedEvent = GetMergedEvent(eventIdx);
                if ((mergedEvent != null) && (mergedEvent.Location != null) && (mergedEvent.Location.IsValid))
                {
                    double eventLoc = mergedEvent.Location.Value;
                    // Absolute distance between event and target, written without Math.Abs.
                    double dist = (eventLoc > location) ? (eventLoc - location) : (location - eventLoc);
                    // The search stops as soon as a distance fails to shrink, so it finds the true
                    // nearest event only when events are ordered by location. For example, with
                    // events at 100, 250 and 400 and a target of 260, the distances are 160, 10
                    // and 140, so index 1 is returned at the third event. An equal distance also
                    // stops the search and keeps the earlier event. Events with invalid locations
                    // are skipped and do not end the search.
                    if (Double.IsNaN(smallestDist) || (dist < smallestDist))
                    {
                        smallestDist = dist;
                        closestIdx = eventIdx;
                    }
                    else
                    {
                        // The distance grew,so the last valid index was the closest
                        return closestIdx;
                    }
                }
            }
            // No event had a valid location.
            if (Double.IsNaN(smallestDist))
            {
                return -1;
            }
            // The distance kept shrinking to the end, so the last valid event is taken as the closest.
            return closestIdx;     // Last valid index if we got a distance, but never found it larger
        }

        #endregion
        
        #region Internal Methods

        // Method to get the specified merged event
        private MergedEventBidirAvg GetMergedEvent(int eventIdx)
        {
            // Bounds check shared by all the per-event getters, so a bad index gives null rather
            // than an exception.
            if ((eventIdx >= 0) && (eventIdx < m_events.Count))
            {
                return m_events[eventIdx];
            }
            return null;
        }

        // Method to get the specified event
        private OtdrBidirAvgEvent GetEvent(int eventIdx, int wlIdx)
        {
            MergedEventBidirAvg mergedEvent = GetMergedEvent(eventIdx);
            if (mergedEvent == null)
            {
                return null;
            }
            // Delegates the wavelength lookup to the merged event and returns whatever it gives
            // for wlIdx.
            return mergedEvent.GetWavelengthEvent(wlIdx);
        }

        #endregion

        #region Data Packing and Unpacking

        // Method to pack our data into a buffer
        public byte[] Pack()
        {
            // Layout: an Int16 status; then six entries, each a bool presence flag followed by the
            // serialized measurement when the flag is true; then an Int16 event count followed by
            // each event's own packed data. UnPack and Unpack read exactly this order, so any
            // change here must be matched there.
            using (var ctx = Log.StartContext("Packing Bidirectional Averaged OTDR Test"))
            {
                // Open a memory stream and binary writer
                System.IO.MemoryStream byteStrm = new System.IO.MemoryStream();
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(byteStrm);

                // Build up our data
                bool itemPacked = true;
                try
                {
                    // Overall status
                    bw.Write((short)m_status);

                    // Various overall losses
                    SerializeStatus rslt = SerializeStatus.NotSet;
                    // The order End1[0], End1[1], End2[0], End2[1], Avg[0], Avg[1] is the order
                    // the unpack methods assign the slots back.
                    SingleMeasurement[] overallMsmts = new SingleMeasurement[] { m_overallLossEnd1[0], m_overallLossEnd1[1], m_overallLossEnd2[0], m_overallLossEnd2[1], m_overallLossAvg[0], m_overallLossAvg[1] };
                    for (int elem = 0; elem < overallMsmts.Length; ++elem)
                    {
                        if (overallMsmts[elem] != null)
                        {
                            bw.Write(true);
                            rslt = overallMsmts[elem].Serialize(bw);
                            if (rslt != SerializeStatus.OK)
                            {
                                Log.ErrMsg(rslt.ToString());
                                itemPacked = false;
                                // The first measurement that fails to serialize stops the loop,
                                // and the whole pack returns null.
                                break;
                            }
                        }
                        else
                        {
                            bw.Write(false);
                        }
                    }

                    // Fiber events
                    if (itemPacked)
                    {
                        // The format carries the event count as an Int16.
                        bw.Write((short)m_events.Count);
                        foreach (MergedEventBidirAvg mergedBidirAvgEvent in m_events)
                        {
                            // A null entry in the list is logged and fails the whole pack, like an
                            // event whose own Pack fails.
                            itemPacked = (mergedBidirAvgEvent != null) ? mergedBidirAvgEvent.Pack(bw) : false;
                            if (mergedBidirAvgEvent == null)
                            {
                                Log.ErrMsg("Unexpected null merged bidir averaged otdr event in list");
                            }
                            if (!itemPacked)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.ErrMsg("Exception: " + ex.ToString());
                    itemPacked = false;
                }

                // If the data was packed in, return the byte array.  Otherwise clean up and return null.
                if (itemPacked)
                {
                    // Flushing pushes any bytes the writer still holds into the stream before the
                    // array is copied out.
                    bw.Flush();
                    return byteStrm.ToArray();
                }
                else
                {
                    // On any failure the caller gets null rather than a partial buffer.
                    byteStrm.Dispose();
                    return null;
                }
            }
        }

        // Method to unpack our data from a buffer which contains our serialized data
        public bool UnPack(byte[] data)
        {
            using (var ctx = Log.StartContext("Unpacking Bidirectional Averaged OTDR Test"))
            {
                // Validate the data
                if (data == null)
                {
                    Log.ErrMsg("null data");
                    return false;
                }

                // Open a memory stream and binary reader
                System.IO.MemoryStream byteStrm = new System.IO.MemoryStream(data);
                System.IO.BinaryReader br = new System.IO.BinaryReader(byteStrm);

                // Unpack our data
                bool okay = true;
                try
                {
                    // Overall status
                    short val16 = br.ReadInt16();
                    // A status value outside the ResultStatus enum becomes NotSet instead of
                    // failing the unpack.
                    if (Enum.IsDefined(typeof(ResultStatus), (int)val16))
                    {
                        m_status = (ResultStatus)val16;
                    }
                    else
                    {
                        m_status = ResultStatus.NotSet;
                    }

                    // Various overall losses
                    SerializeStatus rslt = SerializeStatus.NotSet;
                    // Measurements are read into a temporary array first, so a failed one leaves
                    // the current overall losses unchanged.
                    SingleMeasurement[] overallMsmts = new SingleMeasurement[6] { null, null, null, null, null, null };
                    for (int elem = 0; elem < 6; ++elem)
                    {
                        if (br.ReadBoolean())
                        {
                            overallMsmts[elem] = new SingleMeasurement();
                            rslt = overallMsmts[elem].Deserialize(br);
                            if (rslt != SerializeStatus.OK)
                            {
                                Log.ErrMsg(rslt.ToString());
                                okay = false;
                                break;
                            }
                        }
                    }
                    if (okay)
                    {
                        int useIdx = 0;
                        // useIdx walks the six entries in the same order Pack wrote them.
                        m_overallLossEnd1[0] = overallMsmts[useIdx++];
                        m_overallLossEnd1[1] = overallMsmts[useIdx++];
                        m_overallLossEnd2[0] = overallMsmts[useIdx++];
                        m_overallLossEnd2[1] = overallMsmts[useIdx++];
                        m_overallLossAvg[0] = overallMsmts[useIdx++];
                        m_overallLossAvg[1] = overallMsmts[useIdx++];

                        // Fiber events
                        int eventCnt = br.ReadInt16();
                        // The event list is replaced before the events are read. If one fails, the
                        // list keeps the events read before it and the method returns false. A
                        // negative count makes the List constructor throw, which the catch below
                        // turns into false.
                        m_events = new List<MergedEventBidirAvg>(eventCnt);
                        for (int evntIdx = 0; evntIdx < eventCnt; ++evntIdx)
                        {
                            MergedEventBidirAvg mergedEvent = new MergedEventBidirAvg();
                            okay = mergedEvent.Unpack(br);
                            if (!okay)
                            {
                                break;
                            }
                            m_events.Add(mergedEvent);

                            // Note the second wavelength, if any
                            if (m_wavelengths[0] == 0)
                            {
                                // Only zero slots are filled, so wavelengths already known on this
                                // object are kept rather than replaced by the unpacked ones.
                                m_wavelengths[0] = mergedEvent.GetWavelength(0);
                            }
                            if (m_wavelengths[1] == 0)
                            {
                                m_wavelengths[1] = mergedEvent.GetWavelength(1);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Truncated data makes BinaryReader throw EndOfStreamException, which ends up
                    // here and returns false.
                    Log.ErrMsg("Exception: " + ex.ToString());
                    okay = false;
                }

                // Clean up
                byteStrm.Dispose();

                // That's it
                return okay;
            }
        }

        // Method to unpack our data from an input stream
        public bool Unpack(System.IO.BinaryReader br)
        {
            // Unpack our data
            bool okay = true;
            // Reads the same format as UnPack, but from the caller's reader at its current
            // position. The reader is left open and positioned after this test's data, so more
            // data can follow. No log context is opened here.
            try
            {
                // Overall status
                short val16 = br.ReadInt16();
                if (Enum.IsDefined(typeof(ResultStatus), (int)val16))
                {
                    m_status = (ResultStatus)val16;
                }
                else
                {
                    m_status = ResultStatus.NotSet;
                }

                // Various overall losses
                SerializeStatus rslt = SerializeStatus.NotSet;
                SingleMeasurement[] overallMsmts = new SingleMeasurement[6] { null, null, null, null, null, null };
                for (int elem = 0; elem < 6; ++elem)
                {
                    if (br.ReadBoolean())
                    {
                        overallMsmts[elem] = new SingleMeasurement();
                        rslt = overallMsmts[elem].Deserialize(br);
                        if (rslt != SerializeStatus.OK)
                        {
                            Log.ErrMsg(rslt.ToString());
                            okay = false;
                            break;
                        }
                    }
                }
                if (okay)
                {
                    int useIdx = 0;
                    m_overallLossEnd1[0] = overallMsmts[useIdx++];
                    m_overallLossEnd1[1] = overallMsmts[useIdx++];
                    m_overallLossEnd2[0] = overallMsmts[useIdx++];
                    m_overallLossEnd2[1] = overallMsmts[useIdx++];
                    m_overallLossAvg[0] = overallMsmts[useIdx++];
                    m_overallLossAvg[1] = overallMsmts[useIdx++];

                    // Fiber events
                    int eventCnt = br.ReadInt16();
                    m_events = new List<MergedEventBidirAvg>(eventCnt);
                    for (int evntIdx = 0; evntIdx < eventCnt; ++evntIdx)
                    {
                        MergedEventBidirAvg mergedEvent = new MergedEventBidirAvg();
                        okay = mergedEvent.Unpack(br);
                        if (!okay)
                        {
                            break;
                        }
                        m_events.Add(mergedEvent);

                        // Note the second wavelength, if any
                        if (m_wavelengths[0] == 0)
                        {
                            m_wavelengths[0] = mergedEvent.GetWavelength(0);
                        }
                        if (m_wavelengths[1] == 0)
                        {
                            m_wavelengths[1] = mergedEvent.GetWavelength(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrMsg("Exception: " + ex.ToString());
                okay = false;
            }

            // That's it
            return okay;
        }

        #endregion

        #region Overrides from ResultTest

        // Method to generate the test summary
        protected override TestBrief GenerateBrief()
        {
            // Create and fill in the test summary
            TestBrief brief = new TestBrief(TestID.OtdrBidirAvg, 9);
            // The summary's status is the folded test status kept by AddMergedEvent,
            // SetOverallLossAvg and unpacking.
            brief.TestStatus = m_status;

            // Add the worst overall loss averages
            for (int wlIdx = 0; wlIdx < 2; ++wlIdx)
            {
                // WorstMeasurements receives the averaged overall loss for each wavelength first,
                // then the worst-margin event measurement per wavelength, giving at most four
                // entries in that order.
                if (m_overallLossAvg[wlIdx] != null)
                {
                    brief.WorstMeasurements.Add(m_overallLossAvg[wlIdx]);
                }
            }

            // Add the others, as available
            for (int wlIdx = 0; wlIdx < 2; ++wlIdx)
            {
                SingleMeasurement testMsmt = GetBidirAvgWorstLossMsmt(wlIdx);
                if (testMsmt != null)
                {
                    brief.WorstMeasurements.Add(testMsmt);
                }
            }

            // That's it!
            return brief;
        }

        #endregion

        #region Private Data

        // Fiber event measurements
        List<MergedEventBidirAvg> m_events;

        // Overall loss measurements (this test sees both ends, plus an overall average)
        SingleMeasurement[] m_overallLossEnd1;
        /// <summary>
        /// In all three arrays, index wlIdx refers to the same wavelength as m_wavelengths[wlIdx].
        /// </summary>
        SingleMeasurement[] m_overallLossEnd2;
        SingleMeasurement[] m_overallLossAvg;

        // Wavelengths being tested
        float[] m_wavelengths;

        #endregion
    }

    #endregion
}
