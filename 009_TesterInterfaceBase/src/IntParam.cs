/*
 * Holds a 32-bit integer parameter that may be unset (null), with conversions, comparisons and
 * binary storage after the base Param data. Unset reads as 0 through Value and the numeric
 * conversions, and as an empty string through ConvertToString. Serialize and Deserialize must keep
 * the same order: base fields, then one 4-byte integer, with Int32.MinValue reserved for unset.
 */
using System;
using System.IO; // for Serialization

namespace TesterInterfaceBase
{
    /// <summary>
    /// Similar to basic parameter but an Integer type... 
    /// </summary>
    public class IntParam : Param
    {
        private System.Int32? m_value;

        public IntParam() { m_value = null; }
        public IntParam(int _id, int _val) : base(_id) { m_value = _val; }

        public override ParamType GetParamType() { return ParamType.IntParamType; }
        public override Param Clone()
        {
            IntParam clone = new IntParam();
            clone.Id = m_id;
            // Copies only a set value, so an unset source stays unset in the clone.
            if (m_value != null)
                clone.Value = (int)m_value;

            return clone;
        }

        public System.Int32 Value { get { return m_value.GetValueOrDefault(); } set { m_value = value; } }

        public override string ConvertToString() { if (m_value != null) return m_value.ToString(); return ""; }
        public override double ConvertToDouble() { return (m_value != null) ? (double)m_value : 0f; }
        public override float ConvertToFloat() { return (m_value != null) ? (float)m_value : 0f; }
        public override int ConvertToInt() { return m_value.GetValueOrDefault(); }
        public override long ConvertToLong() { return m_value.GetValueOrDefault(); }

        protected override bool EqualValues(Param compare)
        {
            IntParam ip = compare as IntParam;
            if (ip == null) return false;
            // Compares through Value, so unset equals 0 and another Param type is never equal.
            return (this.Value == ip.Value);
        }
        protected override bool IsLessThan(Param compare)
        {
            IntParam ip = compare as IntParam;
            if (ip == null) return false;
            // Unset reads as 0, so it is less than 1 but not less than -1.
            return (this.Value < ip.Value);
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
                        // Int32.MinValue stands for unset, so a set Int32.MinValue is written the
                        // same way and reads back as unset.
                        writer.Write(Int32.MinValue);
                    }
                    else
                    {
                        writer.Write((Int32)m_value);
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
                    Int32 val = reader.ReadInt32();
                    // Matches the writer's sentinel; every other value, 0 included, is kept as
                    // set.
                    if (val == Int32.MinValue)
                    {
                        m_value = null;
                    }
                    else
                    {
                        m_value = (Int32)val;
                    }
                }
                return ok;
            }
            catch (Exception)
            {
                // Exceptions from the base read or ReadInt32, such as end of stream, become
                // StreamError.
                return SerializeStatus.StreamError;
            }
        }
    }
}
