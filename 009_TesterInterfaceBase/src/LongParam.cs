/*
 * Holds a 64-bit integer parameter that may be unset (null), with conversions, comparisons and
 * binary storage after the base Param data. Unset reads as 0 through Value and the numeric
 * conversions, and as an empty string through ConvertToString. Serialize and Deserialize must keep
 * the same order: base fields, then one 8-byte integer, with Int64.MinValue reserved for unset.
 */
using System;
using System.IO; // for Serialization

namespace TesterInterfaceBase
{
    /// <summary>
    /// Similar to basic parameter but a Long type... 
    /// </summary>
    public class LongParam : Param
    {
        private System.Int64? m_value;

        public LongParam() { m_value = null; }
        public LongParam(int _id, long _val) : base(_id) { m_value = _val; }
        public override ParamType GetParamType() { return ParamType.LongParamType; }
        public override Param Clone()
        {
            LongParam clone = new LongParam();
            clone.Id = m_id;
            // Copies only a set value, so an unset source stays unset in the clone.
            if (m_value != null)
                clone.Value = (Int64)m_value;

            return clone;
        }
        public System.Int64 Value { get { return m_value.GetValueOrDefault(); } set { m_value = value; } }

        public override string ConvertToString() { if (m_value != null) return m_value.ToString(); return ""; }
        public override double ConvertToDouble() { return (m_value != null) ? (double)m_value : 0f; }
        /// <summary>
        /// A float keeps 24 bits of mantissa, so large values round: 16777217 becomes 16777216.
        /// </summary>
        public override float ConvertToFloat() { return (m_value != null) ? (float)m_value : 0f; }
        /// <summary>
        /// Narrows to 32 bits; in an unchecked context the high bits are dropped, so 4294967297
        /// gives 1.
        /// </summary>
        public override int ConvertToInt() { return (int)m_value.GetValueOrDefault(); }
        public override long ConvertToLong() { return m_value.GetValueOrDefault(); }
        protected override bool EqualValues(Param compare)
        {
            LongParam lp = compare as LongParam;
            if (lp == null) return false;
            return (this.Value == lp.Value);
        }
        protected override bool IsLessThan(Param compare)
        {
            LongParam lp = compare as LongParam;
            if (lp == null) return false;
            // Unset reads as 0, so it is less than any positive value.
            return (this.Value < lp.Value);
        }
        public override SerializeStatus Serialize(BinaryWriter writer)
        {
            if (writer == null)
                return SerializeStatus.InternalError;
            try
            {
                SerializeStatus ok = base.Serialize(writer);
                if (ok == SerializeStatus.OK)
                {
                    if (m_value == null)
                    { // special case here
                        // Int64.MinValue stands for unset, so a set Int64.MinValue reads back as
                        // unset too.
                        writer.Write(Int64.MinValue);
                    }
                    else
                    {
                        writer.Write((Int64)m_value);
                    }
                }
                return ok;
            }
            catch (Exception)
            {
                return SerializeStatus.StreamError;
            }
        }

        protected override SerializeStatus Deserialize(BinaryReader reader)
        {
            if (reader == null)
                return SerializeStatus.InternalError;
            try
            {
                SerializeStatus ok = base.Deserialize(reader);
                if (ok == SerializeStatus.OK)
                {
                    Int64 val = reader.ReadInt64();
                    if (val == Int64.MinValue)
                    {
                        m_value = null;
                    }
                    else
                    {
                        m_value = (Int64)val;
                    }
                }
                return ok;
            }
            catch (Exception)
            {
                // Exceptions from the base read or ReadInt64, such as end of stream, become
                // StreamError.
                return SerializeStatus.StreamError;
            }
        }
    }
}
