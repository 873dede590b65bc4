/*
 * Holds a Boolean parameter that may be unset (null), on top of the Param base for id, cloning,
 * conversion, comparison and binary storage. Value and the conversions treat unset as false, while
 * Clone and the stream format keep unset apart from false. Serialize writes the base part first
 * and then the value, and Deserialize reads in that same order, so the two must stay matched.
 */
using System;
using System.IO; // for Serialization

namespace TesterInterfaceBase
{
    /// <summary>
    /// Similar to basic parameter but a Boolean type... 
    /// </summary>
    public class BoolParam : Param
    {
        /// <summary>
        /// Null means no value was given; the parameterless constructor leaves it so.
        /// </summary>
        private System.Boolean? m_value;

        public BoolParam() { m_value = null; }
        public BoolParam(int _id, bool _val) : base(_id) { m_value = _val; }
        public override ParamType GetParamType() { return ParamType.BoolParamType; }
        public override Param Clone()
        {
            BoolParam clone = new BoolParam();
            clone.Id = m_id;
            // Only a set value is copied, so cloning an unset parameter yields an unset clone
            // rather than one holding false.
            if (m_value != null)
                clone.Value = (Boolean)m_value;
            return clone;
        }
        public System.Boolean Value { get { return m_value.GetValueOrDefault(); } set { m_value = value; } }
        public override string ConvertToString() { if (m_value != null) return m_value.ToString(); return ""; }
        public override double ConvertToDouble() { return (m_value != null && (bool)m_value == true) ? 1.0 : 0.0; }
        public override float ConvertToFloat() { return (m_value != null && (bool)m_value == true) ? 1.0f : 0.0f; }
        public override int ConvertToInt() { return (m_value != null && (bool)m_value == true) ? 1 : 0; }
        public override long ConvertToLong() { return (m_value != null && (bool)m_value == true) ? 1L : 0L; }
        public override bool ConvertToBool() { return (m_value.GetValueOrDefault()); }

        protected override bool EqualValues(Param compare)
        {
            BoolParam bp = compare as BoolParam;
            if (bp == null) return false;
            // Compares through Value, so an unset parameter equals one holding false; any other
            // Param type is never equal.
            return (this.Value == bp.Value);
        }
        protected override bool IsLessThan(Param compare)
        {
            BoolParam bp = compare as BoolParam;
            if (bp == null) return false;
            // Only false < true counts as less; unset reads as false here, so unset is less than
            // true.
            return (this.Value == false && bp.Value == true);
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
                    // Writes a 16-bit code: 2 for unset, 1 for true, 0 for false; nothing is
                    // written when the base part fails.
                    if (m_value == null)
                    { // special case here
                        writer.Write((Int16)2);
                    }
                    else
                    {
                        if ((Boolean)m_value == true)
                            writer.Write((Int16)1);
                        else
                            writer.Write((Int16)0);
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
                    Int16 val = reader.ReadInt16();
                    // Any code other than 2 or 1 is read as false, not rejected.
                    if (val == (Int16)2)
                    {
                        m_value = null;
                    }
                    else if (val == (Int16)1)
                    {
                        m_value = (Boolean)true;
                    }
                    else
                    {
                        m_value = (Boolean)false;
                    }
                }
                return ok;
            }
            catch (Exception)
            {
                // An exception from the base read or ReadInt16, such as end of stream, is reported
                // as StreamError.
                return SerializeStatus.StreamError;
            }
        }
    }
}
