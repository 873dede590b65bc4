/*
 * Holds a waveform segment as a start and an end OtdrSegmentMarker, and derives the segment's
 * length, validity and precision from those two markers. The setters and both constructors replace
 * null with a default marker. Equality compares the two markers in turn. Clone and ConvertUnits
 * hand the work to each marker. Serialization writes or reads the start marker before the end
 * marker through the OtdrSerializer base.
 */
using System;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// This class is meant to hold segment on a waveform.
    /// </summary>
    public class OtdrSegmentLocation : OtdrSerializer
    {
        private const byte VERSION = 1;

        private OtdrSegmentMarker m_segmentStart;
        private OtdrSegmentMarker m_segmentEnd;

        public static Boolean operator ==(OtdrSegmentLocation left, OtdrSegmentLocation right)
        {
            // The casts to Object make these null tests reference comparisons, so they do not call
            // this operator again.
            Boolean left_is_always_null = (Object)left == null;
            Boolean right_is_always_null = (Object)right == null;

            // Two nulls are equal and one null is not; otherwise both pairs of markers must be
            // equal under the marker's operator, which compares only locations.
            return (left_is_always_null && right_is_always_null)
                || (!left_is_always_null && !right_is_always_null
                && left.m_segmentStart == right.m_segmentStart
                && left.m_segmentEnd == right.m_segmentEnd);
        }

        public static Boolean operator !=(OtdrSegmentLocation left, OtdrSegmentLocation right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Returns the start location of the segment.
        /// </summary>
        public OtdrSegmentMarker StartLocation
        {
            get { return m_segmentStart; }
            set { m_segmentStart = (value != null) ? value : new OtdrSegmentMarker(); }
        }

        /// <summary>
        /// Returns the end location of the segment.
        /// </summary>
        public OtdrSegmentMarker EndLocation
        {
            get { return m_segmentEnd; }
            set { m_segmentEnd = (value != null) ? value : new OtdrSegmentMarker(); }
        }

        /// <summary>
        /// Returns true if both boundaries are valid.
        /// </summary>
        public Boolean IsValid
        {
            get { return m_segmentStart.IsValid && m_segmentEnd.IsValid; }
        }

        /// <summary>
        /// The total length of the segment.
        /// </summary>
        public MeasParam SegmentLength
        {
            get
            {
                // An invalid boundary yields a default MeasParam rather than a difference.
                if (!IsValid) { return new MeasParam(); }
                // Computed as end minus start through MeasParam's subtraction operator.
                return m_segmentEnd.Location - m_segmentStart.Location;
            }
        }

        /// <summary>
        /// True if the segment length is below a threshold value.
        /// </summary>
        public Boolean IsZeroLength
        {
            // A length value under 0.1 counts as zero. IsValid is checked first, so an invalid
            // segment is never reported as zero length.
            get { return IsValid && SegmentLength.Value < 0.1f; }
        }

        /// <summary>
        /// Returns the start location's value.
        /// </summary>
        public MeasParam StartLocationValue
        {
            get { return (m_segmentStart != null) ? m_segmentStart.Location : null; }
        }

        /// <summary>
        /// Returns the end location's value.
        /// </summary>
        public MeasParam EndLocationValue
        {
            get { return (m_segmentEnd != null) ? m_segmentEnd.Location : null; }
        }

        public int StartEventIndex
        {
            get { return (m_segmentStart != null) ? m_segmentStart.EventIndex : -1; }
        }
        public int EndEventIndex
        {
            get { return (m_segmentEnd != null) ? m_segmentEnd.EventIndex : -1; }
        }

        public Int32 Precision
        {
            // Reads the start marker's precision, falling back to the end marker's and then to 0;
            // the setter writes the value to both markers.
            get { return (m_segmentStart != null) ? m_segmentStart.Precision : ((m_segmentEnd != null) ? m_segmentEnd.Precision : 0); }
            set
            {
                if (m_segmentStart != null) { m_segmentStart.Precision = value; }
                if (m_segmentEnd != null) { m_segmentEnd.Precision = value; }
            }
        }

        protected override int CurrentVersion { get { return VERSION; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public OtdrSegmentLocation()
        {
            m_segmentStart = new OtdrSegmentMarker();
            m_segmentEnd = new OtdrSegmentMarker();
        }

        public OtdrSegmentLocation(OtdrSegmentMarker start, OtdrSegmentMarker end)
        {
            // Going through the properties turns a null argument into a default marker.
            StartLocation = start;
            EndLocation = end;
        }

        public OtdrSegmentLocation Clone()
        {
            // Each marker is cloned, so the new segment does not share marker objects with this
            // one.
            return new OtdrSegmentLocation(m_segmentStart.Clone(), m_segmentEnd.Clone());
        }

        public void ConvertUnits(MeasUnits units)
        {
            if (m_segmentStart != null)
            {
                m_segmentStart.ConvertUnits(units);
            }
            if (m_segmentEnd != null)
            {
                m_segmentEnd.ConvertUnits(units);
            }
        }

        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter bw, BinaryReader br, int version)
        {
            // A ref argument must match the parameter type exactly, so the markers are copied into
            // OtdrSerializer locals before packing.
            OtdrSerializer start = m_segmentStart;
            OtdrSerializer end = m_segmentEnd;
            // Start is packed before end; this order fixes the binary layout, so swapping it would
            // read stored data into the wrong boundary.
            PackUnpack(ref start, ref status, () => new OtdrSegmentMarker(), bw, br, "OtdrSegmentMarker");
            PackUnpack(ref end, ref status, () => new OtdrSegmentMarker(), bw, br, "OtdrSegmentMarker");
            // Results are stored back only when reading, that is when a reader is present; the as
            // casts turn an object of any other type into null.
            if (br != null)
            {
                m_segmentStart = start as OtdrSegmentMarker;
                m_segmentEnd = end as OtdrSegmentMarker;
            }
        }
    }
}
