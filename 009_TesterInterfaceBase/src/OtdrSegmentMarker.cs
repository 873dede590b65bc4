/*
 * Holds one boundary of a waveform segment: a location as a MeasParam, an optional event index and
 * an event type. Constructors and setters keep the location non-null and the event index at -1 or
 * above. Equality, Clone, unit conversion and serialization all work from these fields.
 */
using System;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// This class is meant to hold the value of a segment marker.
    /// </summary>
    public class OtdrSegmentMarker : OtdrSerializer
    {
        private const Byte VERSION = 1;
        private MeasParam m_location;
        private int m_eventIndex;

        public OtdrEvent.EventType EventType;

        protected override int CurrentVersion { get { return VERSION; } }

        public static Boolean operator ==(OtdrSegmentMarker left, OtdrSegmentMarker right)
        {
            Boolean left_is_always_null = (Object)left == null;
            Boolean right_is_always_null = (Object)right == null;
            // Only locations are compared, through Param's equality operator; event index and type
            // are ignored, so two markers at one location on different events are equal.
            return (left_is_always_null && right_is_always_null)
                || (!left_is_always_null && !right_is_always_null && ((Param)left.Location == (Param)right.Location));
        }

        public static Boolean operator !=(OtdrSegmentMarker left, OtdrSegmentMarker right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Constructor - default values.
        /// </summary>
        public OtdrSegmentMarker()
        {
            Location = new MeasParam();
            EventIndex = -1;
            EventType = OtdrEvent.EventType.NotSet;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OtdrSegmentMarker(MeasParam location, int eventIndex = -1, OtdrEvent.EventType eventType = OtdrEvent.EventType.NotSet)
        {
            // A null location becomes a default MeasParam; otherwise the result of
            // location.Clone() is stored rather than the argument itself, and Clone below relies
            // on this.
            Location = (Param)location != (Param)null ? location.Clone() as MeasParam : new MeasParam();
            EventIndex = eventIndex;
            EventType = eventType;
        }

        public OtdrSegmentMarker Clone()
        {
            return new OtdrSegmentMarker(Location, this.EventIndex, EventType);
        }

        public MeasParam Location
        {
            get { return m_location; }
            // Unlike the constructor, the setter stores the given MeasParam without cloning it.
            set { m_location = ((Param)value != (Param)null) ? value : new MeasParam(); }
        }

        public double Value
        {
            // NaN signals a missing location.
            get { return ((Param)m_location != (Param)null) ? m_location.Value : double.NaN; }
            set
            {
                if ((Param)m_location == (Param)null)
                {
                    m_location = new MeasParam();
                }
                m_location.Value = value;
            }
        }

        public int EventIndex
        {
            get { return m_eventIndex; }
            // Any negative index is stored as -1, so setting -5 gives -1 and OnEvent then reports
            // false.
            set { m_eventIndex = value >= 0 ? value : -1; }
        }

        public Boolean IsValid
        {
            get { return ((Param)Location != (Param)null) && Location.IsValid; }
        }

        public Boolean OnEvent
        {
            get { return (EventIndex != -1); }
        }

        public Boolean EqualValues(OtdrSegmentMarker compare)
        {
            return (Param)Location == (Param)compare.Location;
        }

        public Int32 Precision
        {
            get { return ((Param)m_location != (Param)null) ? m_location.Precision : 0; }
            set { if ((Param)m_location != (Param)null) { m_location.Precision = value; } }
        }

        public void ConvertUnits(MeasUnits units)
        {
            m_location = MeasUnitConverter.ConvertLengthUnits(m_location, units);
        }

        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter bw, BinaryReader br, int version)
        {
            // The order location, event index, event type fixes the binary layout. The index is
            // packed straight into the field, so a value that is read in skips the setter's -1
            // clamping.
            PackUnpack(ref m_location, ref status, bw, br);
            PackUnpack(ref m_eventIndex, bw, br);
            // The enum goes through an int local, which is what gets packed, and is cast back only
            // when reading.
            int eventType = (int)EventType;
            PackUnpack(ref eventType, bw, br);
            if (br != null)
            {
                EventType = (OtdrEvent.EventType)eventType;
            }
        }
    }
}
