/*
 * Holds a WiFi connect result as a Count and a list of label/value TesterDataInfo entries, writes
 * and reads them on binary streams, and looks values up by label. Deserialize replaces the list,
 * so Count and lstTesterData reflect the last stream read. Static helpers with no instance state
 * turn status and ping response strings into ResultStatus values, localized text and yes/no
 * checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TextLib;

namespace TesterInterfaceBase
{
    public class WifiConnectTest : ResultTest
    {
        private int _Count;
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }


        public int NumberFormat { get; set; }

        public List<TesterDataInfo> lstTesterData = new List<TesterDataInfo>();

        public WifiConnectTest() : base(TestID.WifiConnect)
        {
        }

        /// <summary>
        /// Generate Wifi connect test brief
        /// </summary>
        protected override TestBrief GenerateBrief()
        {
            TestBrief brief = new TestBrief(TestID.WifiConnect, 1);
            brief.TestStatus = Status;
            return brief;
        }

        /// <summary>
        /// Serialize Wifi connect data to the binary stream
        /// </summary>
        public virtual SerializeStatus Serialize(BinaryWriter writer)
        {
            if (writer == null)
                return SerializeStatus.InternalError;

            try
            {
                // Count
                writer.Write(Count);
                // Count is written as a 32-bit int, and the loop runs to Count, not the list size;
                // if Count is larger, the index throws and the catch returns StreamError.
                for (int i = 0; i < Count; i++)
                {
                    // The first entry that fails stops the write, and its status is returned with
                    // the stream only partly written.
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
        /// De-serialize  Wifi connect data from the binary stream
        /// </summary>
        public virtual SerializeStatus Deserialize(BinaryReader reader)
        {
            if (reader == null)
                return SerializeStatus.InternalError;

            try
            {
                // Count
                Count = reader.ReadInt16();
                // Count was just read as a 16-bit value; two length-prefixed strings follow it and
                // are read and discarded.
                for (int i = 0; i < 2; i++)
                {
                    reader.ReadString();
                }

                //// Values
                lstTesterData = new List<TesterDataInfo>();
                // The list was replaced just above, so a failure partway leaves only the entries
                // read so far, while Count keeps the stream's value; a negative count reads no
                // entries.
                for (int i = 0; i < Count; i++)
                {
                    TesterDataInfo testerData = new TesterDataInfo();
                    // Each entry's status is also kept in the inherited m_deserializeStatus.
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
            // Walks a copy of the list and compares labels case-insensitively through ToLower; the
            // first match wins, so "Channel" finds a label "channel", and no match gives an empty
            // string.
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
            // Case-insensitive, so "PASS" gives Pass; any text other than pass, fail or notset
            // gives Invalid.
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
            // The "other" variants fold into plain FAIL and PASS; unlisted text comes back in
            // upper case, so "warning" becomes "WARNING".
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

        public static string GetLocalizedPingResult(string pingResult)
        {
            // Null or empty input shows as "-".
            if (string.IsNullOrEmpty(pingResult))
                return "-";

            // Matching is exact and case-sensitive, and a code not listed is returned unchanged.
            switch (pingResult)
            {
                case "destinationprohibited":
                    return Txt.ARROYO_DESTINATION_PROHIBITED;
                case "destinationunknown":
                    return Txt.ARROYO_DESTINATION_UNKNOWN;
                case "destinationunreachable":
                    return Txt.ARROYO_DESTINATION_UNREACHABLE;
                case "invalidinterface":
                    return Txt.ARROYO_INVALID_INTERFACE;
                case "invalidipaddress":
                    return Txt.ARROYO_INVALID_IPADDRESS;
                case "redirect":
                    return Txt.ARROYO_REDIRECT;
                case "requestfailed":
                    return Txt.ARROYO_REQUEST_FAILED;
                case "requesttimedout":
                    return Txt.ARROYO_REQUEST_TIMEDOUT;
                case "redirectreceived":
                    return Txt.ARROYO_REDIRECT_RECIEVED;
                case "dhcpunavailable":
                    return Txt.ARROYO_DHCP_UNAVAILABLE;
            }
            return pingResult;
        }

        public static bool IsPingReturned(string response)
        {
            if (string.IsNullOrEmpty(response))
                return false;

            // Empty input and each listed failure code mean no reply; any other text, including
            // codes not listed, counts as a returned ping.
            switch (response)
            {
                case "requesttimedout":
                case "destinationprohibited":
                case "redirect":
                case "destinationunknown":
                case "requestfailed":
                case "invalidipaddress":
                case "destinationunreachable":
                case "invalidinterface":
                case "dhcpunavailable":
                case "redirectreceived":
                    return false;
            }
            return true;
        }

        public static bool IsPingSent(string response)
        {
            // Only empty input and these three codes mean the ping was not sent, so a response
            // such as "requesttimedout" counts as sent but, by IsPingReturned, not returned.
            if (string.IsNullOrEmpty(response))
                return false;
            if (response == "invalidinterface")
                return false;
            if (response == "invalidipaddress")
                return false;
            if (response == "dhcpunavailable")
                return false;
            return true;
        }
    }
}
