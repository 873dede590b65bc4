/*
 * Represents a checksum section: a fixed section name and a 16-bit checksum value, serialized in
 * binary or dumped as labeled text lines.
 */
namespace LinkWare {
    /// <summary>
    /// Checksum class
    /// </summary>
    public class BellcoreChecksum : BellcoreBase
    {
        public string sectionName;
        public ushort checkSum;

        /// <summary>
        /// Constructor
        /// </summary>
        public BellcoreChecksum(ushort val)
        {
            sectionName = "Cksum";
            checkSum = val;
        }

        /// <summary>
        /// The section name is written before the checksum value, which fixes their order in the
        /// output.
        /// </summary>
        protected override void SerializeData() {
            Write(sectionName, true);
            Write(checkSum); 
        }

        public override void OutputText(System.IO.StreamWriter writer, string indent)
        {
            m_sw = writer;
            m_indent = indent;
            WriteLine("sectionName", sectionName);
            WriteLine("checkSum", checkSum);
        }
     
     }
}
