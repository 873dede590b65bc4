/*
 * Describes one OTDR span between a start and a stop distance on a given fiber end, with a flat
 * list of per-wavelength, per-end overall results. Results are looked up by wavelength and end,
 * and a bidirectional average is computed on demand by pairing the End1 and End2 entries for a
 * wavelength rather than stored. Pack and Unpack turn a whole segment into a byte array and back
 * through the OtdrSerializer PackUnpack machinery, which calls PackUnpackData. That method reads
 * an older layout of two OtdrEndSegment objects when the stored version is 1. Otherwise it reads
 * or writes end, start, stop and the wavelength list, plus the full-trace flag from version 3 on.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class OtdrSegment : OtdrSerializer
    {
        /// <summary>
        /// One wavelength's overall results as measured from one fiber end; a segment's list can
        /// hold the same wavelength once per end.
        /// </summary>
        public class WavelengthData : OtdrSerializer
        {
            public int Wavelength;
            public FiberEnd End;
			public OtdrOverallResults OverallResults;

            public WavelengthData(int wl, FiberEnd end, OtdrOverallResults overall)
            {
                Wavelength = wl;
                End = end;
                OverallResults = overall;
            }

            /// <summary>
            /// The parameterless form is the factory target when unpacking; PackUnpackData fills
            /// the fields afterwards.
            /// </summary>
            public WavelengthData()
            {
            }

            /// <summary>
            /// Wavelength and End are copied as values, and the overall results are replaced by
            /// their Clone().
            /// </summary>
            public WavelengthData Clone()
            {
                return new WavelengthData(Wavelength, End, OverallResults.Clone());
            }

            /// <summary>
            /// This and the accessors below return null unless the value exists and reports
            /// IsValid, so callers need only one null check.
            /// </summary>
            public bool LossIsValid
            {
                get { return OverallResults != null && OverallResults.Loss != null && OverallResults.Loss.IsValid; }
            }

            public MeasParam OverallLoss
            {
                get { return LossIsValid ? OverallResults.Loss : null; }
            }

            public MeasParam OverallLength
            {
                get { return (OverallResults != null) && (OverallResults.Length != null) && OverallResults.Length.IsValid ? OverallResults.Length : null; }
            }

            public MeasParam Orl
            {
                get { return (OverallResults != null) && (OverallResults.Orl != null) && OverallResults.Orl.IsValid ? OverallResults.Orl : null; }
            }

            public MeasParam OverallAttnCoeff
            {
                get { return (OverallResults != null) && (OverallResults.AttnCoeff != null) && OverallResults.AttnCoeff.IsValid ? OverallResults.AttnCoeff : null; }
            }

            protected override int CurrentVersion
            {
                get { return 2; }
            }

            protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
            {
                // The enum goes through an int so it is stored as a fixed four-byte integer; the
                // order wavelength, end, overall results must be the same for reading and writing.
                int endInt = (int)End;
                OtdrSerializer overallSerialized = OverallResults;

                PackUnpack(ref Wavelength, writer, reader);
                PackUnpack(ref endInt, writer, reader);

                PackUnpack(ref overallSerialized, ref status, delegate () { return new OtdrOverallResults(); }, writer, reader, "OtdrOverallResults");

                if (reader != null)
                {
                    OverallResults = overallSerialized as OtdrOverallResults;
                }
               
                // An int that is not a defined FiberEnd value is ignored, leaving End at its
                // previous value.
                if (reader != null && Enum.IsDefined(typeof(FiberEnd), endInt))
                {
                    End = (FiberEnd)endInt;
                }
            }
        }


        private OtdrSpanLocation m_location;
        private List<WavelengthData> m_wavelengthData;

        /// <summary>
        /// Neither flag affects the lookups here; both are carried with the segment and passed on
        /// by Clone.
        /// </summary>
        private Boolean m_fullTrace;
        private Boolean m_edited;

        public OtdrSegment()
        {
            m_location = new OtdrSpanLocation();
            m_wavelengthData = new List<WavelengthData>();
        }

        public OtdrSegment(OtdrSpanLocation location, Boolean fullTrace, Boolean edited)
        {
            // The location is cloned, so this segment does not share it with the caller; a null
            // location stays null.
            m_location = (location != null) ? location.Clone() : null;
            m_fullTrace = fullTrace;
            m_edited = edited;

            m_wavelengthData = new List<WavelengthData>();
        }
        public OtdrSegment(MeasParam start, MeasParam stop, FiberEnd end, Boolean isFullTrace, Boolean isEdited)
        {
            // Builds a new span location from the two distances and the end.
            m_location = new OtdrSpanLocation(start, stop, end);
            m_wavelengthData = new List<WavelengthData>();
            m_fullTrace = isFullTrace;
            m_edited = isEdited;
        }

        public Boolean IsValid
        {
            get { return m_location.IsValid; }
        }

        public MeasParam StartLocation
        {
            get { return m_location.Start; }
        }

        public MeasParam StopLocation
        {
            get { return m_location.Stop; }
        }

        public OtdrSpanLocation Location
        {
            get { return m_location; }
            set { m_location = value; }
        }

        public FiberEnd End
        {
            get { return m_location.End; }
        }

        public Boolean InFeet
        {
            get { return m_location.InFeet; }
        }

        public Boolean FullTrace
        {
            get { return m_fullTrace; }
            set { m_fullTrace = value; }
        }
        public Boolean Edited
        {
            get { return m_edited; }
            set { m_edited = value; }
        }

        public MeasParam Length
        {
            //Return the longest wavelength length if available, otherwise
            //use the segment length derived from the cursors we used when taking the trace
            get
            {
                // Example: valid lengths of 10.2 km and 10.4 km at two wavelengths give 10.4 km;
                // null entries and entries with an invalid length are skipped.
                MeasParam longest = null;
                MeasParam currLength;

                foreach (WavelengthData worst in m_wavelengthData)
                {
                    currLength = (worst != null) ? worst.OverallLength : null;

                    if (currLength != null)
                    {
                        if (null == longest || currLength > longest)
                        {
                            longest = currLength;
                        }
                    }
                }

                return (longest != null ) ? longest : m_location.Length;
            }
        }

        public List<WavelengthData> WavelengthDataList
        {
            get { return m_wavelengthData; }
        }
        public void AddWavelengthData(int wl, FiberEnd end, OtdrOverallResults overallResults)
        {
			WavelengthDataList.Add(new WavelengthData(wl, end, overallResults));
        }

        public void AddWavelengthData(WavelengthData wlData)
        {
            WavelengthDataList.Add(wlData);
        }

        public WavelengthData GetWavelengthData(int wavelength, FiberEnd end)
        {
            // A bidirectional average is never looked up in the list; it is built from the End1
            // and End2 entries.
            if (end == FiberEnd.BidirAvg)
            {
                return GetBidirAvgWavelengthData(wavelength);
            }

            // Returns the first entry that matches both wavelength and end, or null.
            foreach (WavelengthData wavelengthData in WavelengthDataList)
            {
                if ((wavelengthData.Wavelength == wavelength) && (wavelengthData.End == end))
                {
                    return wavelengthData;
                }
            }

            return null;
        }

        public WavelengthData GetBidirAvgWavelengthData(int wavelength)
        {
            WavelengthData end1Data = null;
            WavelengthData end2Data = null;
            WavelengthData avgData = null;
            
            // The latest End1 and End2 entries for the wavelength are kept, and the scan stops as
            // soon as both are present, so entries after that point are not examined.
            foreach (WavelengthData wavelengthData in WavelengthDataList)
            {
                if (wavelengthData.Wavelength == wavelength)
                {
                    if (wavelengthData.End == FiberEnd.End1)
                    {
                        end1Data = wavelengthData;
                    }
                    else if (wavelengthData.End == FiberEnd.End2)
                    {
                        end2Data = wavelengthData;
                    }

                    if ((end1Data != null) && (end2Data != null))
                    {
                        // Combines the two ends into the longest length, the average loss, the
                        // smaller ORL and the larger attenuation coefficient, each taken from the
                        // null-for-invalid accessors.
                        MeasParam len = MeasParam.Max(end1Data.OverallLength, end2Data.OverallLength);
                        MeasParam loss = MeasParam.Average(end1Data.OverallLoss, end2Data.OverallLoss);
                        MeasParam orl = MeasParam.Min(end1Data.Orl, end2Data.Orl);   //Not sure if this is the correct ORL value to use for bidir averages
                        MeasParam attn = MeasParam.Max(end1Data.OverallAttnCoeff, end2Data.OverallAttnCoeff);  //Not sure if this is the correct attn value to use for bidir averages

						var avgOverallResults = new OtdrOverallResults((float)wavelength, len, loss, attn, orl);
						// The averaged entry is new and is not added to the list, so each call
						// rebuilds it; null comes back when either end is missing.
						avgData = new WavelengthData(wavelength, FiberEnd.BidirAvg, avgOverallResults);
                        break;
                    }
                }
            }

            return avgData;
        }

        protected override int CurrentVersion
        {
            get { return 3; }
        }

        public OtdrSegment Clone()
        {
            // The constructor clones the location and each wavelength entry is cloned, so the copy
            // gets its own location and list.
            OtdrSegment newSegment = new OtdrSegment(m_location, m_fullTrace, m_edited);

            foreach (WavelengthData wavelengthData in m_wavelengthData)
            {
                newSegment.AddWavelengthData(wavelengthData.Clone());
            }

            return newSegment;
        }

        public MeasParam GetSegmentLoss(FiberEnd end)
        {
            // "Worst" means the largest valid loss among entries for the requested end; null when
            // none qualify.
            MeasParam worst = null;

            foreach(WavelengthData wavelengthData in m_wavelengthData)
            {
                if ((wavelengthData != null) && (wavelengthData.End == end) && wavelengthData.LossIsValid)
                {
                    if ((worst == null) || (wavelengthData.OverallLoss > worst))
                    {
                        worst = wavelengthData.OverallLoss;
                    }
                }
            }

            return worst;
        }


        public byte[] Pack()
        {
            byte[] bytesBuffer = null;

            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream))
                {
                    try
                    {
                        SerializeStatus status = SerializeStatus.OK;
                        OtdrSerializer thisPtr = this;

                        // A null factory is passed because writing needs no new object.
                        PackUnpack(ref thisPtr, ref status, (CreateSerializerObject)null, bw, null, "OtdrSegment");

                        // Flush pushes anything the writer still holds into the stream before
                        // ToArray copies it.
                        bw.Flush();

                        // A non-OK status or an exception leaves the result null; exceptions are
                        // logged, not rethrown.
                        if (status == SerializeStatus.OK)
                        {
                            bytesBuffer = stream.ToArray();
                        }
                    }
                    catch (System.Exception e)
                    {
                        Log.ErrMsg("Exception while packing OtdrSegment: " + e.ToString());
                    }
                }
            }

            return bytesBuffer;
        }

        public static OtdrSegment Unpack(byte[] serializedData)
        {
            OtdrSegment dataPackage = null;

            // Null input yields null without reading.
            if (serializedData != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(serializedData))
                {
                    using (System.IO.BinaryReader br = new System.IO.BinaryReader(stream))
                    {
                        try
                        {
                            SerializeStatus status = SerializeStatus.OK;
                            OtdrSerializer thisPtr = null;

                            // The factory creates the OtdrSegment that PackUnpack fills; it is
                            // returned only if the status stays OK.
                            PackUnpack(ref thisPtr, ref status, delegate () { return new OtdrSegment(); }, null, br, "OtdrSegment");

                            if (status == SerializeStatus.OK)
                            {
                                dataPackage = thisPtr as OtdrSegment;
                            }
                        }
                        catch (System.Exception e)
                        {
                            Log.ErrMsg("Exception while unpacking OtdrSegment: " + e.ToString());
                        }
                    }
                }
            }

            return dataPackage;
        }

        protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter writer, System.IO.BinaryReader reader, int version)
        {
            //Note the use of enums in externally saved data is not very backwards compatibility friendly
            //as the size may vary between platforms. If necessary, we can cast them as longs at some future date
            //FiberEnd is always serialized as an integer here so it should always be "4 bytes" regardless of platform
            if (reader != null && version == 1)
            {
                //Changed the way end segments are saved. Handling it here
                OtdrSerializer end1 = null;
                OtdrSerializer end2 = null;
                PackUnpack(ref end1, ref status, delegate () { return new OtdrEndSegment(); }, writer, reader, "OtdrEndSegment End1");
                PackUnpack(ref end2, ref status, delegate () { return new OtdrEndSegment(); }, writer, reader, "OtdrEndSegment End2");
                OtdrEndSegment end1Segment = end1 as OtdrEndSegment;
                OtdrEndSegment end2Segment = end2 as OtdrEndSegment;
                // Start and stop come from End1 when it was read, otherwise from End2; the end is
                // End1 if End1 exists and End2 in every other case, including when neither was
                // read.
                OtdrEndSegment useForStart = (end1Segment != null) ? end1Segment : end2Segment;
                m_location.End = (end1Segment != null) ? FiberEnd.End1 : FiberEnd.End2;
                if (useForStart != null)
                {
                    m_location.Start = useForStart.StartLocation;
                    m_location.Stop = useForStart.EndLocation;
                }
                // Distances copied from the older data are converted to meters.
                if (m_location.InFeet)
                {
                    m_location.ToMeters();
                }
                if (end1Segment != null)
                {
                    foreach (OtdrWavelengthSegment wl in end1Segment.WavelengthData)
                    {
                        // Wavelengths are cast from float to int, dropping any fraction (1550.0
                        // becomes 1550), and the overall results objects are shared with the old
                        // end segments, not cloned.
                        m_wavelengthData.Add(new WavelengthData((int)wl.Wavelength, FiberEnd.End1, wl.OverallResults));
                    }
                }
                if (end2Segment != null)
                {
                    foreach (OtdrWavelengthSegment wl in end2Segment.WavelengthData)
                    {
                        m_wavelengthData.Add(new WavelengthData((int)wl.Wavelength, FiberEnd.End2, wl.OverallResults));
                    }
                }
            }
            else
            {
                // Writing and reading follow the same order: end, start, stop, wavelength list,
                // then the full-trace flag.
                int endInt = (int)m_location.End;

                PackUnpack(ref endInt, writer, reader);

                if (reader != null && Enum.IsDefined(typeof(FiberEnd), endInt))
                {
                    m_location.End = (FiberEnd)endInt;
                }

                // Start and Stop are passed by ref, so they are fields of OtdrSpanLocation that
                // PackUnpack reads into directly.
                PackUnpack(ref m_location.Start, ref status, writer, reader);
                PackUnpack(ref m_location.Stop, ref status, writer, reader);

                List<OtdrSerializer> wlDataList = new List<OtdrSerializer>();
                wlDataList.AddRange(m_wavelengthData);

                PackUnpack(wlDataList, ref status, delegate () { return new WavelengthData(); }, writer, reader, "OtdrWavelengthData");

                if (reader != null && wlDataList != null)
                {
                    // On read the list is replaced, keeping only items that are WavelengthData.
                    m_wavelengthData = new List<WavelengthData>();

                    foreach (OtdrSerializer serializedData in wlDataList)
                    {
                        WavelengthData wlData = serializedData as WavelengthData;

                        if (wlData != null)
                        {
                            m_wavelengthData.Add(wlData);
                        }
                    }
                }

                // Only version 3 or later data carries the flag; older data leaves m_fullTrace
                // unchanged, which is false for an object made by the parameterless constructor.
                if (version > 2)
                {
                    PackUnpack(ref this.m_fullTrace, writer, reader);
                }
            }
        }
    }
}
