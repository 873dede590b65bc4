/*
 * Holds a DateTime parameter that may be unset (null) and stores it as a tick count after the base
 * Param data. Value and ConvertToDateTime read unset as the default DateTime, while Clone and the
 * stream format keep unset apart. Serialize and Deserialize must keep the same order: base fields,
 * then one 64-bit tick count.
 */
using System;
using System.IO; // for Serialization

namespace TesterInterfaceBase
{
    /// <summary>
    /// Similar to basic parameter but a DateTime type... 
    /// </summary>
    public class DateParam : Param
    {
        private System.DateTime? m_value;


        public DateParam() { m_value = null; }
        public DateParam(int _id, DateTime _val) : base(_id) { m_value = _val; }
        public override ParamType GetParamType() { return ParamType.DateParamType; }
        public override Param Clone()
        {
            DateParam clone = new DateParam();
            clone.Id = m_id;
            // Copies the value only when set, so an unset source gives an unset clone.
            if (m_value != null)
                clone.Value = (DateTime)m_value;
            return clone;
        }
        public System.DateTime Value { get { return m_value.GetValueOrDefault(); } set { m_value = value; } }


        public override string ConvertToString() { if (m_value != null) return m_value.ToString(); return ""; }
        public override DateTime ConvertToDateTime() { return m_value.GetValueOrDefault(); }

        protected override bool EqualValues(Param compare)
        {
            DateParam dp = compare as DateParam;
            if (dp == null) return false;
            return (this.Value == dp.Value);
        }
        protected override bool IsLessThan(Param compare)
        {
            DateParam fp = compare as DateParam;
            if (fp == null) return false;
            // Compares through Value, so unset counts as the default DateTime and is less than any
            // later date.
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
                        // A tick count of 0 marks unset; only Ticks is written, so the DateTime
                        // Kind is not kept.
                        writer.Write((Int64)0);
                    }
                    else
                    {
                        writer.Write(((DateTime)m_value).Ticks);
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
                    // Rebuilds the date by adding the ticks to a default DateTime, so values read
                    // back have Unspecified kind; a tick count outside the DateTime range makes
                    // AddTicks throw, which becomes StreamError.
                    DateTime temp = new DateTime();
                    temp = temp.AddTicks(val);
                    // 0 ticks reads back as unset, matching what Serialize writes for null.
                    if (val == 0L)
                    {
                        m_value = null;
                    }
                    else
                    {
                        m_value = temp;
                    }
                }
                return ok;
            }
            catch (Exception)
            {
                return SerializeStatus.StreamError;
            }
        }
    }
}
