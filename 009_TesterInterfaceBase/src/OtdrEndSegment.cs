/*
 * Models one measured end of an OTDR segment: a segment location, per-wavelength results and an
 * optional list of merged events. The wavelength segments in m_wlData are kept in the same order
 * as the SortedWavelengthList m_wavelengths, so an index found in the wavelength list selects the
 * matching entry in m_wlData. AddWavelengthData, Clone and the unpack path each add to both lists
 * together. Most location-derived properties fall back to null, NaN, 0, -1 or false when there is
 * no location. PackUnpackData handles the location first and the wavelength list second, in both
 * directions.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class OtdrEndSegment : OtdrSerializer
    {
        private OtdrSegmentLocation m_location;
        /// <summary>
        /// Parallel to m_wavelengths: entry i holds the data for the wavelength at index i of that
        /// list.
        /// </summary>
        private List<OtdrWavelengthSegment> m_wlData;
        //If an end segment corresponds to a merged trace, these are the events that comprise it
        private List<MergedEvent> m_mergedEvents;
        /// <summary>
        /// Lookup index for m_wlData; it must gain one wavelength for each segment added to
        /// m_wlData, or the index-based lookups drift.
        /// </summary>
        private SortedWavelengthList m_wavelengths;

        public bool IsValid
        {
            get { return m_location.IsValid; }
        }

        protected override int CurrentVersion
        {
            get
            {
                return 1;
            }//reserve version structure for future use.
        }

        /// <summary>
        /// Starts with an empty location and empty lists; m_mergedEvents stays null until
        /// MergedEvents is set.
        /// </summary>
        public OtdrEndSegment()
        {
            m_location = new OtdrSegmentLocation();
            m_wlData = new List<OtdrWavelengthSegment>();
            m_wavelengths = new SortedWavelengthList();
        }

        public OtdrEndSegment(OtdrSegmentLocation segmentLocation)
            : this()
        {
            Location = segmentLocation;
        }

        /// <summary>
        /// Wavelength segments are cloned one by one, and the clone gets its own sorted wavelength
        /// list built from them.
        /// </summary>
        public OtdrEndSegment Clone()
        {
            OtdrEndSegment clone = new OtdrEndSegment();
            clone.Location = m_location.Clone();
            clone.m_wavelengths = new SortedWavelengthList();

            foreach (OtdrWavelengthSegment currWl in m_wlData)
            {
                clone.m_wlData.Add(currWl.Clone());
                // Wavelengths are re-added in m_wlData order, so the clone's two lists line up the
                // same way as the source's.
                clone.m_wavelengths.AddWavelength(currWl.Wavelength);
            }

            return clone;
        }

        public OtdrSegmentLocation Location
        {
            get { return m_location; }
            // A null location is replaced by an empty OtdrSegmentLocation, so access through
            // m_location after this setter does not meet null.
            set { m_location = (value != null) ? value : new OtdrSegmentLocation(); }
        }

        public MeasParam StartLocation
        {
            get { return (m_location != null) ? m_location.StartLocationValue : null; }
        }

        public OtdrSegmentMarker StartMarker
        {
            get { return (m_location != null) ? m_location.StartLocation : null; }
        }

        public OtdrSegmentMarker EndMarker
        {
            get { return (m_location != null) ? m_location.EndLocation : null; }
        }

        public Double StartLocationValue
        {
            get
            {
                MeasParam param = StartLocation;
                // NaN, not zero, marks a missing start, so it stays distinct from a start at
                // distance 0.
                return (param != null) ? param.Value : double.NaN;
            }
        }

        public MeasParam EndLocation
        {
            get { return (m_location != null) ? m_location.EndLocationValue : null; }
        }

        public Double EndLocationValue
        {
            get
            {
                MeasParam param = EndLocation;
                return (param != null) ? param.Value : double.NaN;
            }
        }


        public MeasParam Length
        {
            // Returns a new default MeasParam rather than null when there is no location.
            get { return (m_location != null) ? m_location.SegmentLength : new MeasParam(); }
        }

        public Boolean LocationIsValid
        {
            get { return ((m_location != null) && m_location.IsValid); }
        }

        public Boolean LengthIsZero
        {
            get { return m_location.IsZeroLength; }
        }

        public Boolean StartSegmentOnFirstEvent
        {
            get { return (m_location != null) ? (m_location.StartEventIndex == 0) : false; }
        }

        public int EndSegmentEventIndex
        {
            get { return (m_location != null) ? m_location.EndEventIndex : -1; }
        }

        public List<OtdrWavelengthSegment> WavelengthData
        {
            get { return m_wlData; }
        }

        public List<MergedEvent> MergedEvents
        {
            get { return m_mergedEvents; }
            set { m_mergedEvents = value; }
        }

        public int Precision
        {
            get { return (m_location != null) ? m_location.Precision : 0; }
            // Without a location the new precision is dropped, and the getter reports 0.
            set { if (m_location != null) m_location.Precision = value; }
        }
        public void AddWavelengthData(OtdrWavelengthSegment wlData)
        {
            // Null segments, segments whose wavelength is 0 (an OtdrWavelengthSegment without
            // overall results reports 0) and wavelengths already present are all ignored, so each
            // wavelength appears at most once.
            if (wlData != null && wlData.Wavelength != 0)
            {
                if (m_wavelengths.GetWavelengthIndex(wlData.Wavelength) == -1)
                {
                    // The index the wavelength takes in the sorted list is reused as the insert
                    // position to keep m_wlData in step; for example, with two entries an index of
                    // 1 puts the new segment between them, and an index of 2, equal to Count,
                    // appends it.
                    int wlInsertIdx = m_wavelengths.AddWavelength(wlData.Wavelength);

                    if (wlInsertIdx < m_wlData.Count)
                    {
                        m_wlData.Insert(wlInsertIdx, wlData);
                    }
                    else
                    {
                        m_wlData.Add(wlData);
                    }
                }
            }
        }

        public OtdrWavelengthSegment GetWavelengthData(Single wavelength, Boolean create = false)
        {
            int wlIdx = m_wavelengths.GetWavelengthIndex(wavelength);

            // With create set and no match, a fresh empty segment is returned; it is not added
            // here, so a later lookup for the same wavelength still finds nothing.
            if (create && wlIdx == -1)
            {
                return new OtdrWavelengthSegment();
            }

            // The bound is checked against the wavelength list, which relies on both lists having
            // the same length.
            return ((wlIdx >= 0) && (wlIdx < m_wavelengths.Count)) ? m_wlData[wlIdx] : null;
        }

        public MeasParam WorstSegmentLoss
        {
            get
            {
                // Keeps the largest valid loss across wavelengths, compared with MeasParam's >
                // operator; stays null when no wavelength has a valid loss.
                MeasParam worst = null;

                foreach (OtdrWavelengthSegment wlSegment in m_wlData)
                {
                    if ((wlSegment != null) && (wlSegment.OverallResults != null) && (wlSegment.OverallResults.Loss != null) && wlSegment.OverallResults.Loss.IsValid)
                    {
                        if ((worst == null) || (wlSegment.OverallResults.Loss > worst))
                        {
                            worst = wlSegment.OverallResults.Loss;
                        }
                    }
                }

                return worst;
            }
        }
        /// <summary>
        /// Converts the location and each wavelength's overall results to the given length units.
        /// </summary>
        public void ConvertLengthUnits(MeasUnits lengthUnits)
        {
            if (m_location != null)
            {
                m_location.ConvertUnits(lengthUnits);
            }

            foreach (OtdrWavelengthSegment wlData in m_wlData)
            {
                wlData.ConvertLengthUnits(lengthUnits);
            }
        }

        protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter bw, System.IO.BinaryReader br, int version)
        {
            //Do we need deep copies here? we end up with two OtdrEndSegments that share corresponding
            //OtdrEvents. I'm not sure that's really a problem
            OtdrSerializer location = m_location;

            // The location goes through a base-typed variable because PackUnpack takes an
            // OtdrSerializer by ref; when reading, the factory supplies a new OtdrSegmentLocation
            // and the result is cast back.
            PackUnpack(ref location, ref status, delegate () { return new OtdrSegmentLocation(); }, bw, br, "OtdrSegmentLocation");

            if (br != null) m_location = location as OtdrSegmentLocation;

            // The typed list is copied into an OtdrSerializer list for PackUnpack: on write it
            // supplies the items, and on read it comes back holding the unpacked segments.
            List<OtdrSerializer> wlData = new List<OtdrSerializer>();
            wlData.AddRange(m_wlData);

            PackUnpack(wlData, ref status, delegate () { return new OtdrWavelengthSegment(); }, bw, br, "OtdrWavelengthData");

            if (br != null)
            {
                foreach (OtdrSerializer wlSerializedData in wlData)
                {
                    OtdrWavelengthSegment wlSegmentData = wlSerializedData as OtdrWavelengthSegment;
                    
                    // Each unpacked segment is appended and its wavelength registered in the
                    // sorted list.
                    m_wlData.Add(wlSegmentData);
                    m_wavelengths.AddWavelength(wlSegmentData.Wavelength);
                }
            }
        }
    }
}
