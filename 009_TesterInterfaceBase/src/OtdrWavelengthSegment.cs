/*
 * Holds one wavelength's overall results and an event table. The wavelength itself is read from
 * the results and is 0 when there are none. PackUnpackData passes only the overall results to the
 * serializer.
 */
using System;

namespace TesterInterfaceBase
{
    public class OtdrWavelengthSegment : OtdrSerializer
    {
        private const Byte  VERSION = 1;

        private OtdrOverallResults m_segmentResults;
        private OtdrEventTable m_eventTbl;

        public Single Wavelength
        {
            get { return (m_segmentResults == null) ? 0 : m_segmentResults.Wavelength; }
        }

        public OtdrOverallResults OverallResults
        {
            get { return m_segmentResults; }
            set { m_segmentResults = value; }
        }

        public OtdrEventTable EventTable
        {
            get { return m_eventTbl; }
            set { m_eventTbl = value; }
        }

        protected override int CurrentVersion
        {
            get { return 1; }
        }

        public OtdrWavelengthSegment Clone()
        {
            // The overall results are cloned, while both objects share the same event table
            // reference.
            OtdrWavelengthSegment retVal = new OtdrWavelengthSegment()
            {
                m_eventTbl = m_eventTbl,
                m_segmentResults = m_segmentResults.Clone()
            };

            return retVal;
        }

		public OtdrWavelengthSegment() : base()
		{
		}

        /// <summary>
        /// Copies both references without cloning, so this object and toCopy share results and
        /// event table; a null argument changes nothing.
        /// </summary>
        public void CopyFrom(OtdrWavelengthSegment toCopy)
        {
            if (toCopy != null)
            {
                m_segmentResults = toCopy.m_segmentResults;
                m_eventTbl = toCopy.m_eventTbl;
            }
        }

        public void ConvertLengthUnits(MeasUnits lengthUnits)
        {
            if (OverallResults != null)
            {
                OverallResults.ConvertLengthUnits(lengthUnits);
            }
        }

        protected override void PackUnpackData(ref SerializeStatus status, System.IO.BinaryWriter bw, System.IO.BinaryReader br, int version)
        {
            OtdrSerializer segment = m_segmentResults;

            // Goes through a base-typed variable for the by-ref call; on read, the object built by
            // the factory is cast back.
            PackUnpack(ref segment, ref status, delegate () { return new OtdrOverallResults(); }, bw, br, "OtdrOverallResults");

            if (br != null) m_segmentResults = segment as OtdrOverallResults;
        }
    }
}
