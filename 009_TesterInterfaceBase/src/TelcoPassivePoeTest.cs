/*
 * Holds the labelled values of a Telco passive PoE test as a list of TesterDataInfo entries and
 * turns them into display strings. Serialize writes Count followed by that many entries, and
 * Deserialize rebuilds the list from a stream. Both stop at the first entry that does not report
 * OK and turn any exception into StreamError. GetTesterInfomation finds an entry by its label and,
 * for unit values, formats the number and appends the unit found by GetOverallUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TesterInterfaceBase
{
    public class TelcoPassivePoeTest : ResultTest
    {
        /// <summary>
        /// Count is kept apart from lstTesterData and does not follow changes to the list, so it
        /// must be set to match the list before Serialize.
        /// </summary>
        private int _Count;

        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }

        public List<TesterDataInfo> lstTesterData = new List<TesterDataInfo>();

        public TelcoPassivePoeTest()
                    : base(TestID.TelcoPassivePoe)
        { }

        /// <summary>
        /// Nonzero selects a comma as the decimal separator in GetTesterInfomation; zero selects a
        /// period.
        /// </summary>
        public int NumberFormat { get; set; }

        protected override TestBrief GenerateBrief()
        {
            // The brief carries only the test status, with no worst measurement.
            return new TestBrief(TestID.TelcoPassivePoe, 1) { TestStatus = Status };
        }

        /// <summary>
        /// Serialize Reconstruct Data
        /// </summary>
        public virtual SerializeStatus Serialize(System.IO.BinaryWriter writer)
        {
            if (writer == null)
            {
                return SerializeStatus.InternalError;
            }
            try
            {
                // Count is written as a 32-bit int. Deserialize reads the same bytes as a 16-bit
                // value and two empty header strings.
                writer.Write(Count);
                // Writes the first Count entries of the list, so a Count above the list length
                // throws, and that is reported as StreamError.
                int n = Count;
                for (int i = 0; i < n; i++)
                {
                    SerializeStatus status = lstTesterData[i].Serialize(writer);
                    if (status != SerializeStatus.OK)
                    {
                        return status;
                    }
                }
                return SerializeStatus.OK;
            }
            catch
            {
                return SerializeStatus.StreamError;
            }
        }

        /// <summary>
        /// Deserialize Reconstruct Data
        /// </summary>
        public virtual SerializeStatus Deserialize(System.IO.BinaryReader reader)
        {
            if (reader == null)
            {
                return SerializeStatus.InternalError;
            }
            try
            {
                Count = reader.ReadInt16();
                for (int l = 0; l < 2; l++)
                    reader.ReadString();                     // skip two header strings

                // The old list is replaced before reading, so a failure partway through leaves
                // only the entries read so far.
                lstTesterData = new List<TesterDataInfo>();
                for (int i = 0; i < Count; i++)
                {
                    TesterDataInfo ta = new TesterDataInfo();
                    // The entry's status is also kept in the inherited m_deserializeStatus, so
                    // after a failure that field holds the failing code.
                    m_deserializeStatus = ta.Deserialize(reader);
                    if (m_deserializeStatus != SerializeStatus.OK)
                    {
                        return m_deserializeStatus;
                    }
                    lstTesterData.Add(ta);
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
            TesterDataInfo[] testerinfomation = lstTesterData?.ToArray();
            foreach (TesterDataInfo info in testerinfomation)
            {
                // Labels match ignoring case, and the first match wins.
                if ((param.ToLower() == info.Label.ToLower()))
                {
                    if ((info.IsUnit))
                    {
                        // added for the 1,9 FT Conversion.
                        if (NumberFormat != 0)
                        {
                            // PadLeft(1) on an empty string yields a single space, so a value of
                            // 48.5 with NumberFormat 1 and unit Volts becomes "48,5 V".
                            return info.Value.Replace(".", ",") + string.Empty.PadLeft(1) + GetOverallUnit();
                        }
                        else
                        {
                            return info.Value.Replace(",", ".") + string.Empty.PadLeft(1) + GetOverallUnit();
                        }
                    }
                    else
                    {
                        // Unlike the label match, this check is case-sensitive. The replacement is
                        // written into the stored entry itself, so later lookups return "SH"
                        // directly.
                        if (param == "negative" || param == "positive")
                        {
                            if (info.Value == "9")
                            {
                                info.Value = "SH";
                            }
                        }
                        return info.Value;
                    }
                }
            }
            return string.Empty;
        }

        private string GetOverallUnit()
        {
            TesterDataInfo[] testerinfomation = lstTesterData.ToArray();
            foreach (TesterDataInfo info in testerinfomation)
            {
                // The label is compared exactly against lowercase "unit", and only the value
                // "Volts" maps to a unit text. Any other value gives an empty unit, which leaves a
                // trailing space in the formatted result.
                if (info.Label == "Unit".ToLower())
                {
                    if (info.Value == "Volts")
                    {
                        return "V";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            return string.Empty;
        }

    }
}
