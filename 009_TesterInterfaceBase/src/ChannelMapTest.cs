/*
 * Builds a channel's list of link lengths, either from explicit lengths or from successive event
 * locations, and keeps a running end position in m_channelLength. Links can be marked as launch or
 * receive cable by matching a location against cumulative link ends. Every getter can then hide
 * those end links. Links must be added before SetLaunchFiberIndex or SetReceiveFiberIndex is
 * called, because the stored indices are not recomputed when links are added later. GenerateBrief
 * puts the channel length, with launch and receive hidden, into the brief that
 * GetLengthMeasFromBrief reads back.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class ChannelMapTest : ResultTest
    {
        /// <summary>
        /// Per-link lengths in the order they were added; the launch and receive indices are
        /// positions in this list.
        /// </summary>
        private List<MeasParam> m_linkLengths;
        /// <summary>
        /// Links 0 through this index, inclusive, count as launch cable; -1 means none are marked.
        /// </summary>
        private int m_lastLaunchFiberIndex;
        /// <summary>
        /// Links from this index to the end of the list count as receive cable; -1 means none are
        /// marked.
        /// </summary>
        private int m_firstReceiveFiberIndex;
        /// <summary>
        /// When non-null, this replaces the sum of the links as the full channel length.
        /// </summary>
        private MeasParam m_channelLengthParam;
        /// <summary>
        /// Running end position: the sum of the added links, or the last accepted event location;
        /// AddEventLocation measures each new link from it.
        /// </summary>
        private double m_channelLength;
        MeasUnits m_units = MeasUnits.NotSet;
        private End m_leftSideEnd;
        OtdrTest m_detailData;

        public ChannelMapTest(TestID type) : base(type)
        {
            m_linkLengths = new List<MeasParam>(3);
            m_channelLengthParam = null;
            m_channelLength = 0.0D;
            m_lastLaunchFiberIndex = -1;
            m_firstReceiveFiberIndex = -1;
            m_units = MeasUnits.NotSet;
            m_detailData = null;
        }

        public void SetChannelLength(MeasParam channelLengthParam)
        {
            m_channelLengthParam = channelLengthParam;
        }

        public void SetChannelLength(float length)
        {
            m_channelLengthParam = new MeasParam(0, length, MeasUnits.Meters, MeasParam.ValueQualify.Good, 1);
        }

        /// <summary>
        /// The full length comes from the explicit value or the summed links, and the hidden links
        /// are subtracted from it. Example: links [10, 200, 300, 15], launch index 0, receive index
        /// 3 give 525 − 10 − 15 = 500. The link values are subtracted even when an explicit length
        /// was set.
        /// </summary>
        public MeasParam GetChannelLength(bool hideLaunchReceive)
        {
            MeasParam channelLength;
            // special case where we use the passed channel length
            if (m_channelLengthParam != null)
            {
                // The stored explicit parameter is cloned, so the subtraction below works on the
                // returned object only.
                channelLength = (MeasParam)m_channelLengthParam.Clone();
            }
            else
            {
                channelLength = GenerateChannelLengthFromData();
            }

            if (hideLaunchReceive)
            {
                if (m_lastLaunchFiberIndex != -1)
                {
                    for (int i = 0; i <= m_lastLaunchFiberIndex; i++)
                    {
                        channelLength.Value -= (float)m_linkLengths[i].Value;
                    }
                }

                if (m_firstReceiveFiberIndex != -1)
                {
                    for (int i = m_firstReceiveFiberIndex; i < m_linkLengths.Count; i++)
                    {
                        channelLength.Value -= (float)m_linkLengths[i].Value;
                    }
                }
            }

            channelLength.Id = 1;
            if (channelLength.Units == MeasUnits.NotSet)
            {
                channelLength.Units = MeasUnits.Meters;
            }
            return channelLength;
        }

        /// <summary>
        /// Sums the non-null links. Units come from the first link, and precision is one above the
        /// first link's. Qualify starts from the first link's value; once it is Good, it drops to
        /// the first non-Good qualifier met later, and after that it no longer changes.
        /// </summary>
        private MeasParam GenerateChannelLengthFromData()
        {
            MeasParam channelLength = new MeasParam();
            foreach (MeasParam linkLength in m_linkLengths)
            {
                if (linkLength != null)
                {
                    channelLength.Value += linkLength.Value;

                    // units
                    if (channelLength.Units == MeasUnits.NotSet)
                    {
                        channelLength.Units = linkLength.Units;
                    }

                    // precision
                    if (channelLength.Precision == 0)
                    {
                        channelLength.Precision = linkLength.Precision + 1;   // 1 more than link length
                    }

                    // qualifiers
                    if (channelLength.Qualify == MeasParam.ValueQualify.NotSet)
                    {
                        channelLength.Qualify = linkLength.Qualify;
                    }
                    else if (channelLength.Qualify == MeasParam.ValueQualify.Good &&
                             linkLength.Qualify != MeasParam.ValueQualify.Good)
                    {
                        channelLength.Qualify = linkLength.Qualify;
                    }
                }
            }
            return channelLength;
        }

        /// <summary>
        /// Counts the links that remain visible. Example: 4 links, launch index 0, receive index 3:
        /// count becomes 3, then 3 − 1 = 2 (links 1 and 2). With no receive mark the result is 4 −
        /// 1 = 3.
        /// </summary>
        public int GetLinkCount(bool hideLaunchReceive)
        {
            int count = m_linkLengths.Count;

            if (hideLaunchReceive)
            {
                if (m_firstReceiveFiberIndex != -1)
                {
                    count = m_firstReceiveFiberIndex;
                }
                if (m_lastLaunchFiberIndex != -1)
                {
                    count -= m_lastLaunchFiberIndex + 1;
                }
            }

            return count;
        }

        public int GetLinkCount()
        {
            return GetLinkCount(false);
        }

        /// <summary>
        /// i is a visible index, range-checked against the visible count (null when outside) and
        /// then shifted past the launch links. With launch index 0, visible index 0 reads stored
        /// link 1.
        /// </summary>
        public MeasParam GetLinkLength(int i, bool hideLaunchReceive)
        {
            if (i < 0 || i >= GetLinkCount(hideLaunchReceive))
            {
                return null;
            }

            if (hideLaunchReceive && m_lastLaunchFiberIndex != -1)
            {
                i += m_lastLaunchFiberIndex + 1;
            }

            return m_linkLengths[i];
        }

        public MeasParam GetLinkLength(int i)
        {
            return GetLinkLength(i, false);
        }

        /// <summary>
        /// Scans the same range the hidden view exposes, using MeasParam's &gt; operator. Example:
        /// launch index 0 and receive index 3 scan links 1..2. An empty range returns null. A null
        /// entry is taken only while no maximum has been found yet.
        /// </summary>
        public MeasParam GetMaximumLinkLength(bool hideLaunchReceive)
        {
            int first;
            if (hideLaunchReceive && m_lastLaunchFiberIndex != -1)
            {
                first = (m_lastLaunchFiberIndex + 1);
            }
            else
            {
                first = 0;
            }

            int last;
            if (hideLaunchReceive && m_firstReceiveFiberIndex != -1)
            {
                last = (m_firstReceiveFiberIndex - 1);
            }
            else
            {
                last = m_linkLengths.Count - 1;
            }

            MeasParam maxLength = null;
            for (int i = first; i <= last; i++)
            {
                if (maxLength == null ||
                    (m_linkLengths[i] != null && m_linkLengths[i] > maxLength))
                {
                    maxLength = m_linkLengths[i];
                }
            }

            return maxLength;
        }

        public MeasParam GetMaximumLinkLength()
        {
            return GetMaximumLinkLength(false);
        }

        #region Adding Data To Channel Map

        /// <summary>
        /// Null or NaN lengths are dropped without error. Otherwise the link is appended and the
        /// running end position grows by its value.
        /// </summary>
        private void AddLinkLength(MeasParam linkLength)
        {
            if (linkLength == null || Double.IsNaN(linkLength.Value))
            {
                return;
            }

            // sets the units if they haven't been set yet
            SetUnits(linkLength.Units);

            m_linkLengths.Add(linkLength);
            m_channelLength += linkLength.Value;
        }

        public void AddLinkLength(float length)
        {
            // Float lengths are wrapped as meters with Good quality and precision 0.
            MeasParam linkLength = new MeasParam(0, length, MeasUnits.Meters, MeasParam.ValueQualify.Good, 0);
            AddLinkLength(linkLength);
        }

        /// <summary>
        /// Turns an absolute location into a link: the new link is the distance from the running
        /// end position to this location. Units come from the first unit seen, while precision and
        /// quality come from the event.
        /// </summary>
        public void AddEventLocation(MeasParam eventLocation)
        {
            if (eventLocation == null || Double.IsNaN(eventLocation.Value))
            {
                return;
            }

            // sets the units if they haven't been set yet
            SetUnits(eventLocation.Units);

            // special case, first event location and total is 0
            if (eventLocation.Value < m_channelLength && m_channelLength == 0.0D)
            {
                m_channelLength = eventLocation.Value;
            }

            // A location at or before the current end adds nothing, so repeated or earlier events
            // are dropped. Example: events 0, 120, 120, 350 give links [120, 230] and an end
            // position of 350.
            if (eventLocation.Value > m_channelLength)
            {
                MeasParam linkLength = new MeasParam(0, (eventLocation.Value - m_channelLength));
                linkLength.Units = m_units;
                linkLength.Precision = eventLocation.Precision;
                linkLength.Qualify = eventLocation.Qualify;
                m_linkLengths.Add(linkLength);
                m_channelLength = eventLocation.Value;
            }
        }

        public void AddEventLocation(float eventLocation)
        {
            MeasParam linkLength = new MeasParam(0, eventLocation, MeasUnits.Meters, MeasParam.ValueQualify.Good, 0);
            AddEventLocation(linkLength);
        }

        #endregion

        #region Fiber links marked as launch or receive cables

        // returns true if launch or receive cable is defined
        public bool Compensated
        {
            get { return m_firstReceiveFiberIndex != -1 || m_lastLaunchFiberIndex != -1; }
        }

        public int LastLaunchFiberIndex
        {
            get { return m_lastLaunchFiberIndex; }
        }

        public int FirstReceiveFiberIndex
        {
            get { return m_firstReceiveFiberIndex; }
        }

        /// <summary>
        /// Marks the link whose cumulative end lies within 5 units of the location, together with
        /// every link before it, as launch cable. Example: links [10, 200, 300, 15] have ends 10,
        /// 210, 510 and 525, so a location of 12 gives index 0. When nothing matches, the result is
        /// -1 and any earlier launch mark is cleared.
        /// </summary>
        public int SetLaunchFiberIndex(float launchLocationMeters)
        {
            m_lastLaunchFiberIndex = FindLinkIndex(launchLocationMeters, 5.0f);

            return m_lastLaunchFiberIndex;
        }

        /// <summary>
        /// for a receive cable, the link 1 fiber later will be the first used
        /// </summary>
        /// <param name="receiveLocationMeters"></param>
        /// <returns></returns>
        public int SetReceiveFiberIndex(float receiveLocationMeters)
        {
            // With the same links, a location of 508 matches index 2, so link 3 becomes the first
            // receive link. A match at index 0, a match on the last link, or no match stores -1.
            int index = FindLinkIndex(receiveLocationMeters, 5.0f);
            m_firstReceiveFiberIndex = index > 0 && index + 1 < m_linkLengths.Count ? index + 1 : -1;

            return m_firstReceiveFiberIndex;
        }

        /// <summary>
        /// Walks the cumulative link ends, skipping null or NaN links, and keeps the index of the
        /// closest end within tolerance. After a match, it returns as soon as the distance starts
        /// growing. The location is compared with link values in whatever units they hold; no
        /// conversion is made. Example: links [2, 2, 2], location 4: end 2 matches (distance 2),
        /// end 4 matches better (0), end 6 grows to 2, so 1 is returned.
        /// </summary>
        private int FindLinkIndex(float location, float tolerance)
        {
            // verify that the location makes sense
            if (Single.IsNaN(location))
            {
                return -1;
            }

            int linkIndex = -1;
            float length1;
            float last = Single.NaN;
            float length = 0.0f;

            for (int i = 0; i < m_linkLengths.Count; i++)
            {
                // verify the link is valid
                if (m_linkLengths[i] == null || Double.IsNaN(m_linkLengths[i].Value))
                {
                    continue;
                }

                length += (float)m_linkLengths[i].Value;
                length1 = location > length ? location - length : length - location;

                // not having any luck moving closer...
                if (linkIndex != -1 && length1 > last)
                {
                    return linkIndex;
                }

                // if match is within tolerance...
                if (length1 <= tolerance)
                {
                    // if we haven't found a match, or this match is better than the previous
                    if (Single.IsNaN(last) || length1 < last)
                    {
                        linkIndex = i;
                        last = length1;
                    }
                }
            }
            // no matching link fiber was found
            return linkIndex;
        }
        #endregion

        #region Handling for Tiered Larger file

        public OtdrTest OtdrData
        {
            get { return m_detailData; }
            set { m_detailData = value; }
        }

        public End LeftSideEnd
        {
            get { return m_leftSideEnd; }
            set { m_leftSideEnd = value; }
        }

        public string End1Name { get { return GetEndName(End.End1); } }
        public string End2Name { get { return GetEndName(End.End2); } }

        /// <summary>
        /// Walks Brief → MetaData → CableInfo and returns an empty string when any step is missing
        /// or the end is None.
        /// </summary>
        private string GetEndName(End end)
        {
            TestBrief brief = this.Brief;
            TestMetaData metaData = ((brief != null) ? brief.MetaData : null);
            Cable cableInfo = ((metaData != null) ? metaData.CableInfo : null);
            if (cableInfo == null || end == End.None)
            {
                return "";
            }
            return end == End.End1 ? cableInfo.End1Name : cableInfo.End2Name;
        }

        #endregion

        #region private methods

        /// <summary>
        /// The first units seen win; later calls with other units neither change them nor convert
        /// any values.
        /// </summary>
        private void SetUnits(MeasUnits units)
        {
            if (m_units == MeasUnits.NotSet)
            {
                m_units = units;
            }
        }

        protected override TestBrief GenerateBrief()
        {
            // always generate an invalid brief (no result available for brief generation)
            TestBrief brief = new TestBrief(m_testType, 0) { TestStatus = ResultStatus.Invalid };
            // The single measurement holds the channel length with launch and receive hidden, so
            // GetLengthMeasFromBrief returns that hidden-view length.
            MeasParam cl = GetChannelLength(true);
            SingleMeasurement sm = new SingleMeasurement();
            sm.AddParam(cl);
            brief.WorstMeasurements.Add(sm);
            return brief;
        }

        /// <summary>
        /// Returns the first worst measurement's Measured parameter, and only for ChannelMap
        /// briefs; any other test type yields null.
        /// </summary>
        public static MeasParam GetLengthMeasFromBrief(TestBrief brief)
        {
            if (brief.TestType == TestID.ChannelMap)
            {
                SingleMeasurement measure = brief.WorstMeasurements[0];
                if (measure != null)
                {
                    return measure.Measured;
                }
            }
            return null;
        }

        #endregion
    }
}
