using System;
using System.IO;

namespace TesterInterfaceBase
{
    // child param class used to store strings
    /// <summary>String parameter.</summary>
    public class StringParam : Param
    {
        private string m_value;

        public StringParam() : base() { m_value = null; }
        public StringParam(int _id, string _val) : base(_id) { m_value = _val; }

        public override ParamType GetParamType() { return ParamType.StringParamType; }
        public override Param Clone()
        {
            StringParam p = new StringParam();

            // paste the copy's data into the new object
            p.Id = this.m_id;

            // copy the string
            if (this.m_value != null) { p.Value = this.m_value; }

            return p;
        }

        public string Value
        {
            // A null value reads back as an empty string, so callers never see null here even
            // though the field can hold it.
            get { return (m_value == null) ? "" : m_value; }
            set { m_value = value; }
        }

        public override string ConvertToString()
        {
            // Matches the Value getter: null converts to an empty string.
            if (m_value != null) { return m_value; }

            return "";
        }

        /// <summary>
        /// Compares only against another StringParam; any other param type is never equal, even
        /// with the same text.
        /// </summary>
        protected override bool EqualValues(Param compare)
        {
            // Check the type first - should they be the same? Or make it so the string params can show up in int 
            // searches of the params?
            StringParam p = compare as StringParam;
            if (p == null) { return false; }

            // Uses Value, so a null string and an empty string compare as equal.
            return (Value == p.Value);
        }

        /// <summary>
        /// Strings have no ordering here, so this is always false in both directions.
        /// </summary>
        protected override bool IsLessThan(Param compare) { return false; }

        // cannot compare StringParams with less than'
        public override SerializeStatus Serialize(BinaryWriter writer)
        {
            if (writer == null) { return SerializeStatus.InternalError; }

            try
            {
                // binary write the parent's stuff
                SerializeStatus ss = base.Serialize(writer);
                if (ss == SerializeStatus.OK)
                {
                    // now this guy's stuff after the ids
                    if (m_value == null) { writer.Write("_NULL"); }
                    else { writer.Write(m_value); }
                }

                return ss;
            }
            catch { return SerializeStatus.StreamError; }
        }

        protected override SerializeStatus Deserialize(BinaryReader reader)
        {
            if (reader == null) { return SerializeStatus.InternalError; }

            try
            {
                // read the parent's stuff
                SerializeStatus ss = base.Deserialize(reader);
                if (ss == SerializeStatus.OK)
                {
                    string strStg = reader.ReadString();
                    // A value equal to the marker itself also reads back as null, so "_NULL"
                    // cannot round-trip as real text.
                    if (strStg == "_NULL")
                    {
                        m_value = null;
                    }
                    else
                    {
                        m_value = strStg;
                    }
                }

                return ss;
            }
            catch { return SerializeStatus.StreamError; }
        }


    }   // end of class StringParam

}   // end of namespace
