using System;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// A location on one fiber end with a tolerance, used to match event modifications.
    /// </summary>
    public class OtdrEventModLocation : OtdrSerializer
    {
        private MeasParam   m_location;
        private FiberEnd    m_end;
        bool                m_toleranceIsUserSet;
        double              m_tolerance;

        protected override int CurrentVersion { get { return 1; } }

        public static OtdrSerializer CreateNewObject()
        {
            return new OtdrEventModLocation();
        }

        public OtdrEventModLocation()
        {
            m_end = FiberEnd.None;
            m_tolerance = 0.0;
        }

        public OtdrEventModLocation(MeasParam location, FiberEnd end, double locTolerance, bool toleranceIsUserSet)
        {
            m_location = location;
            m_end = end;
            m_tolerance = locTolerance;
            m_toleranceIsUserSet = toleranceIsUserSet;
        }

        /// <summary>
        /// An invalid or null tolerance is stored as 0.0 rather than NaN.
        /// </summary>
        public OtdrEventModLocation(MeasParam location, FiberEnd end, MeasParam locTolParam, bool toleranceIsUserSet)
        {
            m_location = location;
            m_end = end;
            //if this value has not been set from defaults the double will be NaN, making sure it is 0.0 simplifies code elsewhere 
            m_tolerance = (locTolParam != null && locTolParam.IsValid) ? locTolParam.Value : 0.0;
            m_toleranceIsUserSet = toleranceIsUserSet;
        }


        /// <summary>
        /// Compares the location with MeasParam's != operator, then end, tolerance and the user-set
        /// flag; two null references are equal.
        /// </summary>
        public static bool operator ==(OtdrEventModLocation loc1, OtdrEventModLocation loc2)
        {
            if (ReferenceEquals(loc1, loc2)) return true;
            if (ReferenceEquals(loc1, null) || ReferenceEquals(loc2, null)) return false;

            if (loc1.m_location != loc2.m_location) return false;
            if (loc1.m_end != loc2.m_end) return false;
            if (loc1.m_tolerance != loc2.m_tolerance) return false;
            if (loc1.m_toleranceIsUserSet != loc2.m_toleranceIsUserSet) return false;
            return true;
        }

        public static bool operator !=(OtdrEventModLocation loc1, OtdrEventModLocation loc2)
        {
            return !(loc1 == loc2);
        }


        public OtdrEventModLocation Clone()
        {
            // The location is cloned, so the copy can be converted without changing this object.
            return new OtdrEventModLocation(m_location != null ? m_location.Clone() as MeasParam : null, m_end, m_tolerance, m_toleranceIsUserSet);
        }

        public MeasParam LocParam { get { return m_location; } set { m_location = value; } }

        /// <summary>
        /// NaN when no valid location is set.
        /// </summary>
        public double Value { get { return IsValid ? m_location.Value : double.NaN; } }
        public bool IsValid { get { return (m_location != null && m_location.IsValid); } }

        public FiberEnd End { get { return m_end; } }

        /// <summary>
        /// Returns a copy of the location carrying the tolerance value, so the tolerance takes the
        /// location's units; with no location it gets MeasUnits.NotSet.
        /// </summary>
        public MeasParam ToleranceParam
        {
            get
            {
                MeasParam tol = (m_location != null) ? m_location.Clone() as MeasParam : new MeasParam(0, 0.0, MeasUnits.NotSet, 0);
                tol.Value = m_tolerance;
                return tol;
            }
            // Null or invalid input sets the tolerance to 0.0.
            set { m_tolerance = (value != null && value.IsValid) ? value.Value : 0.0; }
        }

        public double ToleranceValue { get { return m_tolerance; } set { m_tolerance = value; } }
        public bool ToleranceIsUserSet { get { return m_toleranceIsUserSet; } }

        public MeasUnits Units { get { return (m_location!= null) ? m_location.Units : MeasUnits.NotSet; } }
        /// <summary>
        /// Reports meters when no location is set.
        /// </summary>
        public bool IsMeters { get { return (m_location != null) ? (m_location.Units == MeasUnits.Meters) : true; } }

        /// <summary>
        /// Location and tolerance are converted together so the tolerance stays in the same units
        /// as the location; with no location nothing changes.
        /// </summary>
        public void ConvertLengthUnits(bool meters)
        {
            MeasUnits units = meters ? MeasUnits.Meters : MeasUnits.Feet;

            if (m_location != null)
            {
                MeasParam tolerance = ToleranceParam;
                m_location = MeasUnitConverter.ConvertLengthUnits(m_location, units);
                // ToleranceParam is read before m_location is reassigned, so it carries the old
                // units; the tolerance value is still in the old units and is converted here.
                MeasParam convertedTolerance = MeasUnitConverter.ConvertLengthUnits(tolerance, units);
                m_tolerance = (convertedTolerance != null) ? convertedTolerance.Value : 0.0;
            }
        }

    /// <summary>
    /// If this represents a location that defines the Span's start then this methods converts this location to a point relative to the span's stop location as defined by tailOrEndLocation
    /// Or if this represents a location that defines the Span's stop location then this methods converts this location to a point relative to the span's start location as defined by tailOrEndLocation
    /// </summary>
    /// <param name="tailOrEndLocation"></param>
    public void ConvertToOtherEnd(MeasParam tailOrEndLocation)
    {
            if (IsValid && tailOrEndLocation != null && tailOrEndLocation.IsValid)
            {
                // The reference point is converted to this location's units before subtracting.
                if (tailOrEndLocation.Units != m_location.Units)
                    tailOrEndLocation = MeasUnitConverter.ConvertLengthUnits(tailOrEndLocation, m_location.Units);
                // Mirrors the position, e.g. a 1200 end position and a 200 location give 1000
                // measured from the other end.
                m_location = tailOrEndLocation - m_location;
            }
        }

        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            // The field order here is the stream format; reading and writing must keep it the
            // same.
            OtdrSerializer.PackUnpack(ref m_location, ref status, writer, reader);

            int end = (int)m_end;
            OtdrSerializer.PackUnpack(ref end, writer, reader);
            // An end value not defined in FiberEnd is dropped and the previous end is kept.
            if (reader != null && Enum.IsDefined(typeof(FiberEnd), end))
                m_end = (FiberEnd)end;

            OtdrSerializer.PackUnpack(ref m_tolerance, writer, reader);

            OtdrSerializer.PackUnpack(ref m_toleranceIsUserSet, writer, reader);
        }

        public override string ToString()
        {
            string locationStr = m_location != null ? m_location.ToString() : "Not-Set";
            string endStr = m_end == FiberEnd.End1 ? "End1" : (m_end == FiberEnd.End2 ? "End2" : (m_end == FiberEnd.BidirAvg) ? "BidiAvg" : "");

            //display the tolerance in the current unit of measure
            string locTolStr = (!double.IsNaN(m_tolerance)) ? ToleranceParam.ToString() : "0.0";
            string toleranceIsUserSetStr = m_toleranceIsUserSet ? "[user set]" : "";

            return string.Format("{0} {1} +/- {2}  {3}", locationStr, endStr, locTolStr, toleranceIsUserSetStr);
        }

    }
}
