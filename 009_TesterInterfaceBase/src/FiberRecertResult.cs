using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Holds the recertification data for both ends of one fiber and packs them into one revisioned
    /// record. Both ends start as empty objects, so IsEmpty can be called on them without a null
    /// check.
    /// </summary>
    public class FiberRecertResult
    {
        /// <summary>
        /// Current pack format revision. Unpack rejects any larger revision. Revision 2 added the
        /// end 1 flag and the IR and length doubles, and revision 3 added the limit detail list.
        /// </summary>
        public static byte Rev = 3;

        public FiberRecertResult()
        {
            m_end1RecertData = new FiberEndRecertResult();
            m_end2RecertData = new FiberEndRecertResult();
        }

        #region Public Properties

        public FiberEndRecertResult End1
        {
            get { return m_end1RecertData; }
            set { m_end1RecertData = value; }
        }

        public FiberEndRecertResult End2
        {
            get { return m_end2RecertData; }
            set { m_end2RecertData = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns null for any FiberEnd value other than End1 or End2.
        /// </summary>
        public FiberEndRecertResult GetEndData(FiberEnd end)
        {
            switch (end)
            {
                case FiberEnd.End1:
                    return m_end1RecertData;
                case FiberEnd.End2:
                    return m_end2RecertData;
                default:
                    return null;
            }
        }


        /// <summary>
        /// checks if the given object contains the same information as the current one.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsDuplicate(FiberRecertResult other)
        {
            // A missing end on both sides counts as equal. A missing end on only one side makes
            // the results differ.
            if (other == null)
            {
                // not same info!
                return false;
            }

            // compare pass/fail information only
            if (other.m_end1RecertData != null && m_end1RecertData != null)
            {
                if (!other.m_end1RecertData.IsSameAs(m_end1RecertData))
                {
                    // not same information
                    return false;
                }
            }
            // check for null
            else if (other.m_end1RecertData != null || m_end1RecertData != null)
            {
                return false;
            }

            // compare pass/fail information only
            if (other.m_end2RecertData != null && m_end2RecertData != null)
            {
                if (!other.m_end2RecertData.IsSameAs(m_end2RecertData))
                {
                    return false;
                }
            }
            // check for null
            else if (other.m_end2RecertData != null || m_end2RecertData != null)
            {
                return false;
            }

            // at this point everything is the same - it's a dup.
            return true;
        }


        /// <summary>
        /// Layout is the revision byte, then for each end a bool flag followed by that end's packed
        /// bytes. Returns null if an end fails to pack or if any exception is thrown.
        /// </summary>
        public byte[] Pack()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            try
            {
                // write the revision
                writer.Write(FiberRecertResult.Rev);

                // get the packed data for end 1, if there is valid end1 data
                if (!m_end1RecertData.IsEmpty())
                {
                    byte[] end1Data = m_end1RecertData.Pack();
                    if (end1Data == null || end1Data.Length == 0)
                    {
                        // A non-empty end that packs to nothing makes the whole record fail,
                        // rather than writing a flag with no data behind it.
                        return null;
                    }

                    // end 1 data is valid, write it
                    writer.Write(true);     // valid end data for end 1
                    // Writes the raw bytes with no length prefix. The reader depends on the end
                    // data parsing itself to find where it stops.
                    writer.Write(end1Data);
                }
                else
                {
                    writer.Write(false);    // no data for end1
                }

                // get the packed data for end 2, if it has data
                if (!m_end2RecertData.IsEmpty())
                {
                    byte[] end2Data = m_end2RecertData.Pack();
                    if (end2Data == null || end2Data.Length == 0)
                    {
                        return null;
                    }

                    // end 2 data is valid, write it
                    writer.Write(true);     // valid end data for end2
                    writer.Write(end2Data);
                }
                else
                {
                    writer.Write(false);    // no data for end2
                }

                writer.Flush();
                return stream.ToArray();
            }
            catch (Exception)
            {
            }

            return null;
        }


        /// <summary>
        /// unpack recert result data
        /// </summary>
        /// <param name="br">BinaryReader object associated to data buffer</param>
        /// <returns>true on success, false on fail</returns>
        public bool Unpack(BinaryReader br)
        {
            if (br == null)
            {
                return false;
            }

            try
            {
                byte rev = br.ReadByte();
                if (rev > FiberRecertResult.Rev)
                    return false;

                bool bHasEnd1 = false;
                // Before revision 2 there was no end 1 flag. End 1 data was present whenever the
                // revision was not 0, so a revision 0 record has no end 1 data.
                if (rev < 2)
                {
                    bHasEnd1 = rev != 0;    // we always included end 1 data before rev 2
                }
                else
                {
                    bHasEnd1 = br.ReadBoolean();    // read in the valid end indicator
                }
                if (bHasEnd1)
                {
                    if (!m_end1RecertData.UnPack(br, rev))
                    {
                        return false;
                    }
                }

                // The end 2 flag is read for every revision, including the old ones.
                if (br.ReadBoolean())   // valid end 2 indicator
                {
                    if (!m_end2RecertData.UnPack(br, rev))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
        #endregion

        #region object members

        private FiberEndRecertResult m_end1RecertData;
        private FiberEndRecertResult m_end2RecertData;

        #endregion
    }

    /// <summary>
    /// object to store recertification data for a SET fiber end.
    /// 
    /// LimitWL1, LimitWL2, LimitLength store the limits that this fiber end will be certified at.  Limits will only be
    /// filled in for parameters that are being recerted.  If no wavelength1 loss limit is being recertified, then
    /// WL1Limit will be null.
    /// 
    /// LimitName is a name given to the collection of limits.  The UI application must maintain the lookup table between
    /// the name, and the actual limit values.
    /// </summary>
    public class FiberEndRecertResult
    {
        #region Public Methods

        public FiberEndRecertResult()
        {
            m_limitName = "";
            m_limitWL1 = null;
            m_limitWL2 = null;
            m_limitLength = null;
            m_statusWL1 = ResultStatus.NotSet;
            m_statusWL2 = ResultStatus.NotSet;
            m_statusLength = ResultStatus.NotSet;
            // NaN marks IR and length as not measured. Records older than revision 2 leave them
            // NaN on unpack.
            m_ir = double.NaN;
            m_lengthM = double.NaN;

            // Capacity 2, one detail for each wavelength index 0 and 1.
            m_limitDetailList = new List<LossLengthBasedLimitDetail>(2);
        }

        /// <summary>
        /// returns true if no recert data is assigned to any end.
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            return m_limitWL1 == null &&
                   m_limitWL2 == null &&
                   m_limitLength == null;
        }

        #endregion

        #region object members

        private String m_limitName;
        private MeasParam m_limitWL1;
        private MeasParam m_limitWL2;
        private MeasParam m_limitLength;

        private ResultStatus m_statusWL1;
        private ResultStatus m_statusWL2;
        private ResultStatus m_statusLength;

        private double m_ir;
        private double m_lengthM;

        private List<LossLengthBasedLimitDetail> m_limitDetailList;

        #endregion

        #region Public Properties

        public string LimitName
        {
            get { return m_limitName; }
            set { m_limitName = value; }
        }

        public MeasParam LimitWL1
        {
            get { return m_limitWL1; }
            set { m_limitWL1 = value; }
        }

        public MeasParam LimitWL2
        {
            get { return m_limitWL2; }
            set { m_limitWL2 = value; }
        }

        public MeasParam LimitLength
        {
            get { return m_limitLength; }
            set { m_limitLength = value; }
        }

        public double newIR
        {
            get { return m_ir; }
            set { m_ir = value; }
        }

        public double newLengthM
        {
            get { return m_lengthM; }
            set { m_lengthM = value; }
        }


        /// <summary>
        /// Index 0 is wavelength 1 and index 1 is wavelength 2. Any other index gives null or
        /// NotSet, and the setter ignores it.
        /// </summary>
        public MeasParam GetLossLimit(int wlIdx)
        {
            if (wlIdx == 0 || wlIdx == 1)
            {
                return wlIdx == 0 ? m_limitWL1 : m_limitWL2;
            }
            return null;
        }

        public ResultStatus GetLossStatus(int wlIdx)
        {
            if (wlIdx == 0 || wlIdx == 1)
            {
                return wlIdx == 0 ? m_statusWL1 : m_statusWL2;
            }
            return ResultStatus.NotSet;
        }

        public ResultStatus GetLengthStatus()
        {
            return m_statusLength;
        }

        public void SetLossStatus(int wlIdx, ResultStatus stat)
        {
            if (wlIdx == 0 || wlIdx == 1)
            {
                if (wlIdx == 0)
                {
                    m_statusWL1 = stat;
                }
                else
                {
                    m_statusWL2 = stat;
                }
            }
        }

        public void SetLengthStatus(ResultStatus stat)
        {
            m_statusLength = stat;
        }


        /// <summary>
        /// checks if the given object contains the same pass/fail information as this object.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsSameAs(FiberEndRecertResult other)
        {
            if (other == null)
            {
                // not same info!
                return false;
            }

            // compare pass/fail information only

            // limit name
            if (!String.IsNullOrEmpty(other.m_limitName) && !String.IsNullOrEmpty(m_limitName))
            {
                if (other.m_limitName != m_limitName)
                {
                    return false;
                }
            }
            else if (!String.IsNullOrEmpty(other.m_limitName) || !String.IsNullOrEmpty(m_limitName))
            {
                return false;   // one is empty the others not
            }

            // loss limit wavelength 1
            if (other.m_limitWL1 != null && m_limitWL1 != null)
            {
                // These use MeasParam's != operator, so the meaning of equality comes from that
                // type.
                if (other.m_limitWL1 != m_limitWL1)
                {
                    return false;
                }
            }
            else if (other.m_limitWL1 != null || m_limitWL1 != null)
            {
                return false;   // one is null the others not
            }

            // loss limit wavelength 2
            if (other.m_limitWL2 != null && m_limitWL2 != null)
            {
                if (other.m_limitWL2 != m_limitWL2)
                {
                    return false;
                }
            }
            else if (other.m_limitWL2 != null || m_limitWL2 != null)
            {
                return false;   // one is null the others not
            }

            // limit length
            if (other.m_limitLength != null && m_limitLength != null)
            {
                if (other.m_limitLength != m_limitLength)
                {
                    return false;
                }
            }
            else if (other.m_limitLength != null || m_limitLength != null)
            {
                return false;
            }

            // results wavelength 1
            if (other.m_statusWL1 != m_statusWL1)
            {
                return false;
            }

            // results wavelength 2
            if (other.m_statusWL2 != m_statusWL2)
            {
                return false;
            }

            // results length
            if (other.m_statusLength != m_statusLength)
            {
                return false;
            }

            // at this point everything is the same - it's a dup.
            return true;
        }

        #endregion

        #region Loss Limit Detail

        public List<LossLengthBasedLimitDetail> LimitDetailList
        {
            get { return m_limitDetailList; }
        }

        /// <summary>
        /// Keeps wavelength 0 first. If the wavelength 1 detail arrived before it, the wavelength 0
        /// detail is inserted in front. Null details are dropped, so the list can end up shorter
        /// than the packed count.
        /// </summary>
        public void AddLimitDetail(LossLengthBasedLimitDetail limDetail, int wlIdx)
        {
            if (limDetail == null)
            {
                return;
            }

            if (wlIdx == 0 && m_limitDetailList.Count == 1)
            {
                // need to move the second start order to position 1
                m_limitDetailList.Insert(0, limDetail);
            }
            else
            {
                // since we don't really care about the list, just add it
                m_limitDetailList.Add(limDetail);
            }
        }

        #endregion

        #region Packing and Unpacking

        /// <summary>
        /// Field order must match UnPack exactly: name, three flagged limits, three Int16 statuses,
        /// IR and length doubles, then the Int16 detail count with a flag for each entry.
        /// </summary>
        public byte[] Pack()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            try
            {
                // limit name first
                if (!String.IsNullOrEmpty(m_limitName))
                {
                    writer.Write(m_limitName);
                }
                else
                {
                    // An empty name is written as a marker string, and UnPack turns it back into
                    // an empty string. A real limit name equal to the marker would also come back
                    // empty.
                    writer.Write("NOT-SET");
                }

                // limits
                if (m_limitWL1 != null)
                {
                    writer.Write(true);
                    if (m_limitWL1.Serialize(writer) != SerializeStatus.OK)
                    {
                        return null;
                    }
                }
                else
                {
                    writer.Write(false);
                }
                if (m_limitWL2 != null)
                {
                    writer.Write(true);
                    if (m_limitWL2.Serialize(writer) != SerializeStatus.OK)
                    {
                        return null;
                    }
                }
                else
                {
                    writer.Write(false);
                }
                if (m_limitLength != null)
                {
                    writer.Write(true);
                    if (m_limitLength.Serialize(writer) != SerializeStatus.OK)
                    {
                        return null;
                    }
                }
                else
                {
                    writer.Write(false);
                }

                // pass/fail statuses
                writer.Write((short)m_statusWL1);
                writer.Write((short)m_statusWL2);
                writer.Write((short)m_statusLength);

                // BACK IR AND LENGTH (rev 2)
                writer.Write((double)m_ir);
                writer.Write((double)m_lengthM);

                // Loss limit start detail
                writer.Write((short)m_limitDetailList.Count);
                for (int i = 0; i < m_limitDetailList.Count; i++)
                {
                    if (m_limitDetailList[i] != null)
                    {
                        writer.Write(true);
                        if (m_limitDetailList[i].Serialize(writer) != SerializeStatus.OK)
                        {
                            return null;
                        }
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }

                writer.Flush();
                return stream.ToArray();
            }
            catch (Exception)
            {
            }

            return null;
        }


        /// <summary>
        /// UnPack the end data from file
        /// </summary>
        /// <param name="br">Binary Reader</param>
        /// <param name="rev">file revision</param>
        /// <returns>true with success, false on fail.</returns>
        public bool UnPack(BinaryReader br, byte rev)
        {
            if (br == null)
            {
                return false;
            }

            try
            {
                // limit name first
                m_limitName = br.ReadString();
                if (m_limitName == "NOT-SET")
                {
                    m_limitName = "";
                }

                // limits
                if (br.ReadBoolean())
                {
                    Param param = null;
                    SerializeStatus stat = Param.Deserialize(ref param, br);
                    if (stat != SerializeStatus.OK)
                    {
                        return false;
                    }
                    // A parameter that deserializes but is not a MeasParam leaves the limit null,
                    // even though its bytes were read.
                    m_limitWL1 = param as MeasParam;
                }
                if (br.ReadBoolean())
                {
                    Param param = null;
                    SerializeStatus stat = Param.Deserialize(ref param, br);
                    if (stat != SerializeStatus.OK)
                    {
                        return false;
                    }
                    m_limitWL2 = param as MeasParam;
                }
                if (br.ReadBoolean())
                {
                    Param param = null;
                    SerializeStatus stat = Param.Deserialize(ref param, br);
                    if (stat != SerializeStatus.OK)
                    {
                        return false;
                    }
                    m_limitLength = param as MeasParam;
                }

                // pass/fail statuses
                m_statusWL1 = (ResultStatus)br.ReadInt16();
                m_statusWL2 = (ResultStatus)br.ReadInt16();
                m_statusLength = (ResultStatus)br.ReadInt16();

                // Older revisions stop before these fields. IR and length keep their current
                // values, which is NaN for a new object.
                if (rev >= 2)
                {
                    m_ir = br.ReadDouble();
                    m_lengthM = br.ReadDouble();
                }

                if (rev >= 3)
                {
                    // Loss limit start detail
                    Int16 nLimitDetailCount = br.ReadInt16();
                    for (int i = 0; i < nLimitDetailCount; i++)
                    {
                        if (br.ReadBoolean())
                        {
                            LossLengthBasedLimitDetail limDetail = new LossLengthBasedLimitDetail();
                            SerializeStatus stat = limDetail.Deserialize(br);
                            if (stat != SerializeStatus.OK)
                            {
                                return false;
                            }

                            // The loop index doubles as the wavelength index, so AddLimitDetail
                            // can reorder the entries when detail 0 comes after detail 1.
                            AddLimitDetail(limDetail, i);
                        }
                        else
                        {
                            AddLimitDetail(null, i);
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        #endregion
    }
}
