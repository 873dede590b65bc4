/*
 * Holds a single-precision float parameter that may be unset (null), with numeric conversions,
 * comparisons and binary storage after the base Param data. Unset reads as 0 through Value and the
 * numeric conversions, and is stored as NaN in the stream. Serialize and Deserialize must keep the
 * same order: base fields, then one 4-byte float.
 */
using System;
using System.IO; // for Serialization

namespace TesterInterfaceBase
{
    /// <summary>
    /// Similar to basic parameter but a Float type... 
    /// </summary>
    public class FloatParam : Param
    {
        private System.Single? m_value;

        public FloatParam() { m_value = null; }
        public FloatParam(int _id, float _val) : base(_id) { m_value = _val; }
        public override ParamType GetParamType() { return ParamType.FloatParamType; }
        public override Param Clone()
        {
            FloatParam clone = new FloatParam();
            clone.Id = m_id;
            // Copies only a set value, so an unset source yields an unset clone.
            if (m_value != null)
                clone.Value = (float)m_value;
            return clone;
        }
        public System.Single Value { get { return m_value.GetValueOrDefault(); } set { m_value = value; } }

        public override string ConvertToString() { if (m_value != null) return m_value.ToString(); return ""; }
        public override double ConvertToDouble() { return m_value.GetValueOrDefault(); }
        public override float ConvertToFloat() { return m_value.GetValueOrDefault(); }
        public override int ConvertToInt()
        {
            if (m_value == null)
                return 0;
            // Adds 0.5 and casts, and the cast truncates toward zero: 2.5 gives 3 and 2.4 gives 2,
            // while -2.6 gives -2.1 and then -2.
            return (int)(m_value + 0.5);
        }
        public override long ConvertToLong()
        {
            if (m_value == null)
                return 0L;
            return (long)(m_value + 0.5);
        }
        protected override bool EqualValues(Param compare)
        {
            FloatParam fp = compare as FloatParam;
            if (fp == null) return false;
            // Compares through Value, so unset equals 0; a NaN value is never equal to anything,
            // itself included.
            return (this.Value == fp.Value);
        }
        protected override bool IsLessThan(Param compare)
        {
            FloatParam fp = compare as FloatParam;
            if (fp == null) return false;
            // Unset reads as 0 here too; any comparison with NaN is false.
            return (this.Value < fp.Value);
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
                        // NaN marks unset in the stream, so a set NaN value is written the same
                        // way.
                        writer.Write(Single.NaN);
                    }
                    else
                    {
                        writer.Write((Single)m_value);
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
                    Single val = reader.ReadSingle();
                    // Any NaN read back, whatever its bit pattern, makes the value unset.
                    if (Single.IsNaN(val))
                    {
                        m_value = null;
                    }
                    else
                    {
                        m_value = (Single)val;
                    }
                }
                return ok;
            }
            catch (Exception)
            {
                // Exceptions from the base read or ReadSingle, such as end of stream, become
                // StreamError.
                return SerializeStatus.StreamError;
            }
        }
    }
}
