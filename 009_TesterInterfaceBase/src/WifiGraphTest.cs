/*
 * Holds a WiFi graph result as a Count and a list of label/value TesterDataInfo entries, with the
 * same binary layout, label lookup and static status mappings as WifiConnectTest, but reported
 * under TestID.Wifigraph.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TextLib;

namespace TesterInterfaceBase
{
    public class WifiGraphTest : ResultTest
    {
        private int _Count;
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }


        public int NumberFormat { get; set; }

        public List<TesterDataInfo> lstTesterData = new List<TesterDataInfo>();

        public WifiGraphTest() : base(TestID.Wifigraph)
        {
        }

        /// <summary>
        /// Generate Wifi graph test brief
        /// </summary>
        protected override TestBrief GenerateBrief()
        {
            TestBrief brief = new TestBrief(TestID.Wifigraph, 1);
            brief.TestStatus = Status;
            return brief;
        }

        /// <summary>
        /// Serialize Wifi graph data to the binary stream
        /// </summary>
        public virtual SerializeStatus Serialize(BinaryWriter writer)
        {
           
            if (writer == null)
                return SerializeStatus.InternalError;

            try
            {
                // Count
                writer.Write(Count);
                // Count is written as a 32-bit int, and the loop runs to Count rather than the
                // list size; a Count past the end throws inside the try and comes back as
                // StreamError.
                for (int i = 0; i < Count; i++)
                {
                    SerializeStatus status = lstTesterData[i].Serialize(writer);
                    if (status != SerializeStatus.OK)
                        return status;
                }

                return SerializeStatus.OK;
            }
            catch
            {
                return SerializeStatus.StreamError;
            }
        }

        /// <summary>
        /// De-serialize  Wifigraph data from the binary stream
        /// </summary>
        public virtual SerializeStatus Deserialize(BinaryReader reader)
        {
            if (reader == null)
                return SerializeStatus.InternalError;

            try
            {
                // Count
                Count = reader.ReadInt16();
                // These follow a 16-bit count; the two strings are read and dropped before the
                // entries.
                for (int i = 0; i < 2; i++)
                {
                    reader.ReadString();
                }

                //// Values
                lstTesterData = new List<TesterDataInfo>();
                // Entries go into a fresh list; a failed entry's status is returned and kept in
                // m_deserializeStatus, leaving only the entries read so far.
                for (int i = 0; i < Count; i++)
                {
                    TesterDataInfo testerData = new TesterDataInfo();
                    m_deserializeStatus = testerData.Deserialize(reader);
                    if (m_deserializeStatus != SerializeStatus.OK)
                        return m_deserializeStatus;

                    lstTesterData.Add(testerData);
                }
                return SerializeStatus.OK;
            }
            catch (Exception)
            {
                return SerializeStatus.StreamError;
            }
        }

        public string GetTesterInfomation(string param)
        {
            // Matches labels case-insensitively through ToLower over a copy of the list; the first
            // match wins, and no match gives an empty string.
            foreach (TesterDataInfo info in lstTesterData?.ToArray())
            {
                if (param.ToLower() == info.Label.ToLower())
                {
                    return info.Value;
                }
            }
            return string.Empty;
        }


        public static ResultStatus GetTestStatus(string status)
        {
            // Any text other than pass, fail or notset, in any letter case, maps to Invalid.
            string testStatus = status.ToLower();

            switch (testStatus)
            {
                case "pass":
                    return ResultStatus.Pass;
                case "fail":
                    return ResultStatus.Fail;
                case "notset":
                    return ResultStatus.NotSet;
                default:
                    return ResultStatus.Invalid;
            }
        }

        public static string GetLocalizedTestStatus(string status)
        {
            // "failother" and "passother" fold into FAIL and PASS, and unlisted text is returned
            // in upper case.
            switch (status.ToLower())
            {
                case "fail":
                case "failother":
                    return TextLib.Txt.FAIL;
                case "pass":
                case "passother":
                    return TextLib.Txt.PASS;
                case "INFO":
                case "info":
                    return TextLib.Txt.INFO;
                default:
                    return status.ToUpper();
            }
        }

    }
}
