/*
 * Describes the setting of a test run (time, limit, operator, up to two testers and a cable) and
 * writes it as a standalone record that TestBrief refers to by SerializeID. Optional parts are
 * written as a presence flag followed by their own record, and Deserialize reads them back in the
 * same order. Getters turn null strings into empty ones and a missing cable into a new Cable.
 */
using System;

namespace TesterInterfaceBase
{
    public class TestMetaData
    {
        const int MIN_VERSION = 10000;
        const int CURRENT_VERSION = 10000;

        /// <summary>
        /// -1, set by the constructor, means no ID has been assigned. Serialize here and in
        /// TestBrief refuse to run until an ID is set.
        /// </summary>
        int m_serialID; //Used to cross reference TestMetaData with TestResult object and TestBrief objects when serializing
        DateTime m_testTime;
        string m_limitName;
        string m_limitVersion;
        string m_operatorModified;
        string m_operator;
        Tester m_tester1;
        Tester m_tester2;
        Cable m_cableInfo;

        public TestMetaData Clone()
        {
            // MemberwiseClone copies the strings, the time and the ID. The testers and the cable
            // are cloned so the copy can be changed independently.
            TestMetaData tmd = (TestMetaData)MemberwiseClone();
            if (m_tester1 != null)
                tmd.m_tester1 = m_tester1.Clone();
            if (m_tester2 != null)
                tmd.m_tester2 = m_tester2.Clone();
            if (m_cableInfo != null)
                tmd.m_cableInfo = m_cableInfo.Clone();
            return tmd;
        }


        public int SerializeID
        {
            get { return m_serialID; }
            set { m_serialID = value; }
        }
        public DateTime TestTime
        {
            get { return m_testTime; }
            set { m_testTime = value; }
        }
        
        public string LimitName
        {
            get
            {
                if (!string.IsNullOrEmpty(m_limitName))
                    return m_limitName;
                return "";
            }
            set { m_limitName = value; }
        }

        public string LimitVersion
        {
            get
            {
                if (!string.IsNullOrEmpty(m_limitVersion))
                    return m_limitVersion;
                return "";
            }
            set { m_limitVersion = value; }
        }

        public string OperatorName
        {
            get
            {
                // A non-empty modified operator overrides the one recorded with the result. Both
                // getters return "" for null, so comparing with "" covers null too.
                if (OperatorModified != "")
                    return OperatorModified;
                return OperatorFromResult;
            }
        }

        public string OperatorFromResult
        {
            get 
            {
                if (!string.IsNullOrEmpty(m_operator))
                    return m_operator;
                return "";
            }

            set { m_operator = value; }


        }

        public string OperatorModified
        {
            get
            {
                if (!string.IsNullOrEmpty(m_operatorModified))
                    return m_operatorModified;
                return "";
            }

            set { m_operatorModified = value; }
        }

        public Tester Tester1
        {
            get { return m_tester1; }
            set { m_tester1 = value; }
        }

        public Tester Tester2
        {
            get { return m_tester2; }
            set { m_tester2 = value; }
        }
        public Cable CableInfo
        {
            get
            {
                // A missing cable yields a new Cable that is not stored, so assignments to its
                // members do not persist.
                if (m_cableInfo == null)
                    return new Cable();
                return m_cableInfo;
            }
            set { m_cableInfo = value; }
        }  
        public TestMetaData()
        {
            m_serialID = -1;
            m_cableInfo = new Cable();
        }

        public bool IsSameAs(TestMetaData rhs)
        {
            if (rhs == null)
                return false;

            // The same reference is equal at once. Otherwise, a tester present on one side but not
            // the other makes the two differ before any field is compared.
            if (this == rhs)
                return true;

            if (Tester1 != null && rhs.Tester1 == null || Tester1 == null && rhs.Tester1 != null)
                return false;

            if (Tester2 != null && rhs.Tester2 == null || Tester2 == null && rhs.Tester2 != null)
                return false;

            if (Tester1 != null)
            {
                if (!Tester1.IsSameAs(rhs.Tester1))
                    return false;
            }
            if (Tester2 != null)
            {
                if (!Tester2.IsSameAs(rhs.Tester2))
                    return false;
            }

            if (LimitName != rhs.LimitName)
                return false;

            if (LimitVersion != rhs.LimitVersion)
                return false;

            // Compares the effective operator, so a modified name on one side and the same name
            // from the result on the other count as equal.
            if (OperatorName != rhs.OperatorName)
                return false;

            if (TestTime != rhs.TestTime)
                return false;

            if (CableInfo != rhs.CableInfo)
                return false;

            return true;
        }

        //
        //Serialization methods
        //
        public SerializeStatus Serialize(System.IO.BinaryWriter writer)
        {
            if (writer == null || SerializeID == -1)
                return SerializeStatus.InternalError;
            try
            {
                // Layout: Int32 version and ID, Int64 ticks, three strings, then flag-prefixed
                // Tester1, Tester2 and cable records. The getters never return null, so
                // BinaryWriter.Write(string) receives "" rather than null.
                writer.Write(CURRENT_VERSION);
                writer.Write(m_serialID);
                writer.Write(m_testTime.Ticks);
                writer.Write(LimitName);
                writer.Write(LimitVersion);
                // The effective operator is written, and Deserialize stores it as
                // OperatorFromResult. After a round trip, a modified name therefore becomes the
                // result operator and OperatorModified is empty.
                writer.Write(OperatorName);

                SerializeStatus serRes = SerializeStatus.OK;
                if (m_tester1 != null)
                {
                    writer.Write(true);
                    serRes = m_tester1.Serialize(writer);
                    if (serRes != SerializeStatus.OK)
                        return serRes;
                }
                else
                    writer.Write(false);
                if (m_tester2 != null)
                {
                    writer.Write(true);
                    serRes = m_tester2.Serialize(writer);
                    if (serRes != SerializeStatus.OK)
                        return serRes;
                }
                else
                    writer.Write(false);
                if (m_cableInfo != null)
                {
                    writer.Write(true);
                    serRes = m_cableInfo.Serialize(writer);
                    if (serRes != SerializeStatus.OK)
                        return serRes;
                }
                else
                    writer.Write(false);

                return SerializeStatus.OK;
            }
            catch { return SerializeStatus.StreamError; }
        }
        public SerializeStatus Deserialize(System.IO.BinaryReader reader)
        {
            if (reader == null)
                return SerializeStatus.InternalError;
            try
            {
                SerializeStatus desRes;
                int version = reader.ReadInt32();
                // A first Int32 below 10000 is taken as the ID of a versionless record. In that
                // older format, an ID of 10000 or more cannot be told apart from a version number.
                if (version < MIN_VERSION)
                {
                    SerializeID = version;
                    version = 0;
                }
                else
                {
                    if (version > CURRENT_VERSION)
                        return SerializeStatus.UnrecognizedVersion;
                    SerializeID = reader.ReadInt32();
                }
                // AddTicks adds to the current value, which is tick 0 on a new instance, giving
                // exactly the stored ticks.
                m_testTime = m_testTime.AddTicks(reader.ReadInt64());
                LimitName = reader.ReadString();
                LimitVersion = reader.ReadString();
                OperatorFromResult = reader.ReadString();

                // A false flag leaves that tester or the cable as it was. On a new instance this
                // means null testers and the constructor's empty Cable.
                if (reader.ReadBoolean() == true)
                {
                    Tester1 = new Tester();
                    desRes = Tester1.Deserialize(reader);
                    if (desRes != SerializeStatus.OK)
                        return desRes;
                }
                if (reader.ReadBoolean() == true)
                {
                    Tester2 = new Tester();
                    desRes = Tester2.Deserialize(reader);
                    if (desRes != SerializeStatus.OK)
                        return desRes;
                }
                if (reader.ReadBoolean() == true)
                {
                    m_cableInfo = new Cable();
                    desRes = m_cableInfo.Deserialize(reader);
                    if (desRes != SerializeStatus.OK)
                        return desRes;
                }

                return SerializeStatus.OK;
            }
            catch { return SerializeStatus.StreamError; }
        }
    }
}
