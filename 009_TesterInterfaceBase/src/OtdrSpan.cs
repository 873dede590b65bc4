/*
 * Keeps an OTDR span selection for a fiber tested from one or both ends, with one OtdrSpanForEnd
 * per end, and keeps the two ends consistent. Locations are stored in meters. A location set on
 * one end is mirrored onto the other by flipping it against that end's fiber length, so both ends
 * describe the same stretch of fiber. InitializeBidirection has to run once tests for both ends
 * exist, because flipping needs both fiber lengths. Queries resolve an end through GetSpanForEnd,
 * where BidirAvg reads End1's data, and PackUnpackData writes and reads both ends in a fixed
 * order.
 */
namespace TesterInterfaceBase
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class OtdrSpan : OtdrSerializer
    {
        //*** OtdrSerializerDetails

        private const int s_currentVersion = 4;

        protected override int CurrentVersion => s_currentVersion;

        /// <summary>
        /// Span data measured from End1. It stays null until it is set, created on demand or read
        /// back. The span counts as bidirectional only when this field and m_spanEnd2 are both
        /// non-null.
        /// </summary>
        private OtdrSpanForEnd m_spanEnd1;
        private OtdrSpanForEnd m_spanEnd2;

        //*** OtdrSpan

        public OtdrSpan()
        {
        }

        public OtdrSpan(OtdrSpanForEnd spanEnd1, OtdrSpanForEnd spanEnd2)
        {
            m_spanEnd1 = spanEnd1;
            m_spanEnd2 = spanEnd2;
        }

        /// <summary>
        /// Deep copy: each end is cloned through its own Clone, and an unset end stays null.
        /// </summary>
        public OtdrSpan Clone()
        {
            var clone = new OtdrSpan();
            clone.m_spanEnd1 = m_spanEnd1 != null ? m_spanEnd1.Clone() : null;
            clone.m_spanEnd2 = m_spanEnd2 != null ? m_spanEnd2.Clone() : null;
            return clone;
        }

        private delegate OtdrSpanLocation GetSpanLocationDelegate(OtdrSpanForEnd spanForEnd);
        /// <summary>
        /// Lets one routine clone, convert and route a location while the caller picks the property
        /// it lands in: Location, LocationTester or LocationSaved.
        /// </summary>
        private delegate void SetSpanLocationDelegate(OtdrSpanForEnd spanForEnd, OtdrSpanLocation location);

        public override string ToString()
        {
            // An unset end prints a fixed placeholder, so the output still shows which side is
            // missing.
            string str1 = m_spanEnd1 != null ? m_spanEnd1.ToString() : "End1_Not_Set";
            string str2 = m_spanEnd2 != null ? m_spanEnd2.ToString() : "End2_Not_Set";
            return string.Format("{0}  |  {1}", str1, str2);
        }

        /// <summary>
        /// True only when the result holds tests for both ends but either end's span or fiber
        /// length is still missing, which is the gap InitializeBidirection fills.
        /// </summary>
        public bool NeedsBidirectionalIntialization(IOtdrResult otdrRes)
        {
            bool needsInit =
                otdrRes != null &&
                otdrRes.HasOtdrTest(FiberEnd.End1) &&
                otdrRes.HasOtdrTest(FiberEnd.End2) &&
                (
                    m_spanEnd1 == null || m_spanEnd2 == null ||
                    !MeasParam.Valid(m_spanEnd1.FiberLength) || !MeasParam.Valid(m_spanEnd2.FiberLength)
                );
            return needsInit;
        }

        public void InitializeBidirection(IOtdrResult otdrRes)
        {
            if (otdrRes != null && otdrRes.HasOtdrTest(FiberEnd.End1) && otdrRes.HasOtdrTest(FiberEnd.End2))
            {
                OtdrTest otdrTest1 = otdrRes.GetOtdrTestUnmodified(FiberEnd.End1);
                OtdrTest otdrTest2 = otdrRes.GetOtdrTestUnmodified(FiberEnd.End2);
                // Both ends are created before the length check, so a call with both tests present
                // leaves the span bidirectional even when no length gets copied.
                if (m_spanEnd1 == null)
                {
                    m_spanEnd1 = new OtdrSpanForEnd();
                }
                if (m_spanEnd2 == null)
                {
                    m_spanEnd2 = new OtdrSpanForEnd();
                }

                MeasParam overallLengEnd1 = otdrTest1 != null ? otdrTest1.OverallLengMeasuredValue : null;
                MeasParam overallLengEnd2 = otdrTest2 != null ? otdrTest2.OverallLengMeasuredValue : null;

                // Nothing is copied unless both lengths are valid, because flipping a location
                // onto the other end needs that end's length.
                if (MeasParam.Valid(overallLengEnd1) && MeasParam.Valid(overallLengEnd2))
                {
                    // Set length for each end
                    m_spanEnd1.FiberLength = MeasParam.Clone(overallLengEnd1);
                    m_spanEnd2.FiberLength = MeasParam.Clone(overallLengEnd2);

                    // If second span is set copy over tester and restored span parameters
                    OtdrSpanLocation tsEnd1 = m_spanEnd1.GetLocationTester();
                    OtdrSpanLocation tsEnd2 = m_spanEnd2.GetLocationTester();
                    // The tester location is picked only when exactly one end has it. If both or
                    // neither do, tsLoc is null and nothing is mirrored, so an existing location
                    // on the other end is not overwritten here.
                    OtdrSpanLocation tsLoc = tsEnd1 != null && tsEnd2 == null ? tsEnd1 : (tsEnd2 != null && tsEnd1 == null ? tsEnd2 : null);

                    if (tsLoc != null)
                    {
                        // The flipped tester location is stored both as the other end's tester
                        // location and as its current location.
                        SetSpanLocationForOtherEnd(tsLoc, (spanForEnd, loc) => spanForEnd.LocationTester = loc);
                        SetSpanLocationForOtherEnd(tsLoc, (spanForEnd, loc) => spanForEnd.Location = loc);
                    }

                    // Now do the resotred span
                    OtdrSpanLocation srEnd1 = m_spanEnd1.GetLocationSaved();
                    OtdrSpanLocation srEnd2 = m_spanEnd2.GetLocationSaved();
                    // Same exactly-one-end rule as for the tester location above.
                    OtdrSpanLocation srLoc = srEnd1 != null && srEnd2 == null ? srEnd1 : (srEnd2 != null && srEnd1 == null ? srEnd2 : null);

                    if (srLoc != null)
                    {
                        SetSpanLocationForOtherEnd(srLoc, (spanForEnd, loc) => spanForEnd.LocationSaved = loc);
                        SetSpanLocationForOtherEnd(srLoc, (spanForEnd, loc) => spanForEnd.Location = loc);
                    }
                }
            }
        }

        /// <summary>
        /// Stores a copy of the location, converted to meters, on the end named by location.End,
        /// creating that end if needed. Cloning first keeps ToMeters from changing the caller's
        /// object.
        /// </summary>
        private void SetSpanLocation(OtdrSpanLocation location, SetSpanLocationDelegate setLocation)
        {
            if (setLocation == null) return;

            location = location.Clone();
            if (location.InFeet)
            {
                location.ToMeters();
            }
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(location.End, true);
            setLocation(spanForEnd, location);
        }
        /// <summary>
        /// Converts to meters like SetSpanLocation, then stores the location flipped onto the
        /// opposite end. The store is skipped when that end's fiber length is invalid, since
        /// FlipLocation would return null.
        /// </summary>
        private void SetSpanLocationForOtherEnd(OtdrSpanLocation location, SetSpanLocationDelegate setLocation)
        {
            if (setLocation == null) return;

            location = location.Clone();
            if (location.InFeet)
            {
                location.ToMeters();
            }
            // GetSpanForOtherEnd does not pass the create flag on. Both callers reach this only
            // with both ends already present: InitializeBidirection creates them, and SetLocation
            // checks IsBidirectional.
            OtdrSpanForEnd spanForEnd = GetSpanForOtherEnd(location.End, true); // Flipping

            if (MeasParam.Valid(spanForEnd.FiberLength))
            {
                OtdrSpanLocation flippedLoc = FlipLocation(location, spanForEnd.FiberLength);
                setLocation(spanForEnd, flippedLoc);
            }
        }

        public void SetLocation(OtdrSpanLocation location)
        {
            SetSpanLocation(location, (spanForEnd, loc) => spanForEnd.Location = loc);

            // The mirrored copy is written only when both ends exist.
            if (IsBidirectional)
            {
                SetSpanLocationForOtherEnd(location, (spanForEnd, loc) => spanForEnd.Location = loc);
            }
        }

        public void Save()
        {
            if (m_spanEnd1 != null)
            {
                m_spanEnd1.Save();
            }
            if (m_spanEnd2 != null)
            {
                m_spanEnd2.Save();
            }
        }

        public void RestoreToTester()
        {
            if (m_spanEnd1 != null)
            {
                m_spanEnd1.RestoreToTester();
            }
            if (m_spanEnd2 != null)
            {
                m_spanEnd2.RestoreToTester();
            }
        }

        public void SetSpanMeasurements(List<OtdrSpanMeasurements> measurements, FiberEnd end)
        {
            // End1 and End2 are created on demand. BidirAvg resolves to End1 only when both ends
            // exist and is never created, so in other cases this is null and the list is dropped.
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end, true); // Create span if needed
            if (spanForEnd != null)
            {
                spanForEnd.Measurements = measurements;
            }
        }

        /// <summary>
        /// Asking for BidirAvg returns End1's location when both ends exist, and null otherwise.
        /// </summary>
        public OtdrSpanLocation GetLocation(FiberEnd end, bool inFeet = false, bool flip = false)
        {
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end);
            return spanForEnd != null ? spanForEnd.GetLocation(inFeet, flip) : null;
        }

        public OtdrSpanLocation GetLocationTester(FiberEnd end, bool inFeet = false)
        {
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end);
            return spanForEnd != null ? spanForEnd.GetLocationTester(inFeet) : null;
        }

        public OtdrSpanLocation GetLocationSaved(FiberEnd end, bool inFeet = false)
        {
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end);
            return spanForEnd != null ? spanForEnd.GetLocationSaved(inFeet) : null;
        }

        public OtdrSpanMeasurements GetMeasurements(FiberEnd end, int wavelength)
        {
            // BidirAvg figures are computed from both ends instead of being looked up.
            if (end == FiberEnd.BidirAvg)
            {
                return GetBidirectionalAverageMeasurements(wavelength);
            }

            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end);
            return spanForEnd != null ? spanForEnd.GetMeasurements(wavelength) : null;
        }

        public List<OtdrSpanMeasurements> GetMeasurements(FiberEnd end)
        {
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end);
            return spanForEnd != null ? spanForEnd.Measurements : null;
        }

        /// <summary>
        /// Combines the two ends' measurements for one wavelength into a BidirAvg entry. Returns
        /// null unless both ends exist. If only one end has data for the wavelength, a clone of
        /// that data is returned.
        /// </summary>
        public OtdrSpanMeasurements GetBidirectionalAverageMeasurements(int wavelength)
        {
            if (!IsBidirectional)
            {
                return null;
            }

            var mE1 = m_spanEnd1.GetMeasurements(wavelength);
            var mE2 = m_spanEnd2.GetMeasurements(wavelength);

            if (mE1 == null && mE2 == null)
            {
                return null;
            }
            else if (mE1 != null && mE2 == null)
            {
                return mE1.Clone();
            }
            else if (mE1 == null && mE2 != null)
            {
                return mE2.Clone();
            }

            // Length and attenuation coefficient take the larger value, ORL takes the smaller one,
            // and loss goes through MeasParam.Average.
            MeasParam length = MeasParam.Max(mE1.Length, mE2.Length);
            MeasParam loss = MeasParam.Average(mE1.Loss, mE2.Loss);
            MeasParam orl = MeasParam.Min(mE1.Orl, mE2.Orl);
            MeasParam attnCoeff = MeasParam.Max(mE1.AttnCoeff, mE2.AttnCoeff);

            return new OtdrSpanMeasurements(wavelength, FiberEnd.BidirAvg, length, loss, orl, attnCoeff);
        }

        /// <summary>
        /// This and the span-wide flags below are true when either end reports the state.
        /// </summary>
        public bool IsValidLocation
        {
            get { return (m_spanEnd1 != null && m_spanEnd1.IsValidLocation) || (m_spanEnd2 != null && m_spanEnd2.IsValidLocation); }
        }
        public bool IsValidLocationForEnd(FiberEnd end)
        {
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end);
            return spanForEnd != null && spanForEnd.IsValidLocation;
        }

        public bool IsValidSaved
        {
            get { return (m_spanEnd1 != null && m_spanEnd1.IsValidSaved) || (m_spanEnd2 != null && m_spanEnd2.IsValidSaved); }
        }
        public bool IsValidLocationSaved(FiberEnd end)
        {
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end);
            return spanForEnd != null && spanForEnd.IsValidSaved;
        }

        public bool IsValidTester
        {
            get { return (m_spanEnd1 != null && m_spanEnd1.IsValidTester) || (m_spanEnd2 != null && m_spanEnd2.IsValidTester); }
        }
        public bool IsTesterLocation
        {
            get { return (m_spanEnd1 != null && m_spanEnd1.IsTesterLocation) || (m_spanEnd2 != null && m_spanEnd2.IsTesterLocation); }
        }
        public bool IsValidLocationTester(FiberEnd end)
        {
            OtdrSpanForEnd spanForEnd = GetSpanForEnd(end);
            return spanForEnd != null && spanForEnd.IsValidTester;
        }
        /// <summary>
        /// Checks the end opposite the one given; any value other than End1 or End2 gives false.
        /// </summary>
        public bool IsValidLocationOtherEndTester(FiberEnd end)
        {
            OtdrSpanForEnd spanForEnd = GetSpanForOtherEnd(end);
            return spanForEnd != null && spanForEnd.IsValidTester;
        }

        public bool IsUnsaved
        {
            get { return (m_spanEnd1 != null && m_spanEnd1.IsUnsaved) || (m_spanEnd2 != null && m_spanEnd2.IsUnsaved); }
        }
        public bool IsTesterSpanRestorable
        {
            get { return (m_spanEnd1 != null && m_spanEnd1.IsTesterSpanRestorable) || (m_spanEnd2 != null && m_spanEnd2.IsTesterSpanRestorable); }
        }
        public bool IsDeletedTesterSpan
        {
            get { return (m_spanEnd1 != null && m_spanEnd1.IsDeletedTester) || (m_spanEnd2 != null && m_spanEnd2.IsDeletedTester); }
        }

        public bool IsBidirectional
        {
            get { return m_spanEnd1 != null && m_spanEnd2 != null; }
        }
        /// <summary>
        /// Requires both ends with valid fiber lengths, which is what flipping between ends needs.
        /// </summary>
        public bool HasFiberLengthSet
        {
            get { return m_spanEnd1 != null && MeasParam.Valid(m_spanEnd1.FiberLength) && m_spanEnd2 != null && MeasParam.Valid(m_spanEnd2.FiberLength); }
        }

        /// <summary>
        /// Maps a location measured from one end into the other end's coordinates. Distances are
        /// counted from the opposite side, so start and stop swap and each is subtracted from the
        /// other end's fiber length. Example: with a length of 1000, a span of 100–400 from End1
        /// becomes 600–900 from End2. Returns null if either input is invalid.
        /// </summary>
        public OtdrSpanLocation FlipLocation(OtdrSpanLocation location, MeasParam fiberLengthOtherEnd)
        {
            if (OtdrSpanLocation.Valid(location) && MeasParam.Valid(fiberLengthOtherEnd))
            {
                var newStart = fiberLengthOtherEnd - location.Stop;
                var newStop = fiberLengthOtherEnd - location.Start;
                FiberEnd newEnd = location.IsEnd1 ? FiberEnd.End2 : FiberEnd.End1;
                return new OtdrSpanLocation(newStart, newStop, newEnd);
            }
            return null;
        }

        public bool IsSameAsTester(MeasParam start, MeasParam stop, FiberEnd end)
        {
            // The units for the comparison come from start, else from stop, else meters, so the
            // tester span is fetched in the same units as the user's values.
            bool inFeet = start != null ? start.Units == MeasUnits.Feet : stop != null ? stop.Units == MeasUnits.Feet : false;

            var userSpan = new OtdrSpanLocation(start, stop, end);
            var testerSpan = GetLocationTester(end, inFeet);
            // With no valid tester span there is nothing to match, so the answer is false.
            if (!OtdrSpanLocation.Valid(testerSpan))
            {
                return false;
            }
            return !OtdrSpanLocation.IsDifferent(userSpan, testerSpan);
        }

        /// <summary>
        /// The same routine packs and unpacks; the reader check below separates the unpacking case.
        /// </summary>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            // Only the current layout is handled. Older data is logged and reported as
            // InternalError, and both ends are left untouched.
            if (version < s_currentVersion)
            {
                status = SerializeStatus.InternalError;
                Log.ErrMsg("Trying to unpack an older span format with code for current span format");
                return;
            }

            // Locals of the base type are needed for passing by ref. When reading, PackUnpack may
            // replace them with new OtdrSpanForEnd objects built by the factory.
            OtdrSerializer spanEnd1ToUnpack = m_spanEnd1;
            OtdrSerializer spanEnd2ToUnpack = m_spanEnd2;

            // End1 has to stay before End2 so the read order matches the written order.
            PackUnpack(ref spanEnd1ToUnpack, ref status, () => new OtdrSpanForEnd(), writer, reader, "Span for End1");
            PackUnpack(ref spanEnd2ToUnpack, ref status, () => new OtdrSpanForEnd(), writer, reader, "Span for End2");

            if (reader != null)
            {
                // The fields are replaced only when unpacking. The as cast yields null for
                // anything that is not an OtdrSpanForEnd.
                m_spanEnd1 = spanEnd1ToUnpack as OtdrSpanForEnd;
                m_spanEnd2 = spanEnd2ToUnpack as OtdrSpanForEnd;
            }
        }
        /// <summary>
        /// Maps an end to its stored span. End1 and End2 map to their fields and are created when
        /// create is true. BidirAvg maps to End1 only while the span is bidirectional and is never
        /// created. Every other case returns null.
        /// </summary>
        private OtdrSpanForEnd GetSpanForEnd(FiberEnd end, bool create = false)
        {
            if (end == FiberEnd.End1 || (end == FiberEnd.BidirAvg && IsBidirectional))
            {
                if (create && m_spanEnd1 == null && end != FiberEnd.BidirAvg)
                {
                    m_spanEnd1 = new OtdrSpanForEnd();
                }
                return m_spanEnd1;
            }
            else if (end == FiberEnd.End2)
            {
                if (create && m_spanEnd2 == null)
                {
                    m_spanEnd2 = new OtdrSpanForEnd();
                }
                return m_spanEnd2;
            }
            return null;
        }
        private OtdrSpanForEnd GetSpanForOtherEnd(FiberEnd end, bool create = false)
        {
            // Any end other than End1 or End2 maps to BidirAvg, which resolves to null. The create
            // flag is not forwarded, so the other end is never created here.
            FiberEnd otherEnd = (end == FiberEnd.End1 ? FiberEnd.End2 : (end == FiberEnd.End2 ? FiberEnd.End1 : FiberEnd.BidirAvg));
            return GetSpanForEnd(otherEnd);
        }
    }
}
