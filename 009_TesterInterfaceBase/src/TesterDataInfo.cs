/*
 * Represents one labelled result value as a cable test result: a label, value text, a data type
 * name, and summary and unit flags. It writes and reads those five fields as a fixed binary
 * record. Deserialize reads back in exactly the order Serialize writes: three length-prefixed
 * strings, then two booleans.
 */
using System.IO;

namespace TesterInterfaceBase
{
    public class TesterDataInfo : ResultTest
    {
        public TesterDataInfo() : base(TestID.Cable)
        {

        }

        protected override TestBrief GenerateBrief()
        {
            return new TestBrief(TestID.Cable, 1) { TestStatus = this.Status };
        }

        public virtual SerializeStatus Serialize(System.IO.BinaryWriter writer)
        {
            if (writer == null)
            {
                return SerializeStatus.InternalError;
            }

            try
            {
                writer.Write(this.Label);
                // BinaryWriter.Write(string) throws on null, so a null Value is replaced with an
                // empty string on the object itself before writing. A null Label or DataType still
                // ends in StreamError.
                if (this.Value == null)
                {
                    this.Value = string.Empty;
                }
                writer.Write(this.Value);
                writer.Write(this.DataType);
                writer.Write(this.IsSummary);
                writer.Write(this.IsUnit);
                return SerializeStatus.OK;
            }
            catch
            {
                // A failure part-way through leaves the fields written before it already in the
                // stream.
                return SerializeStatus.StreamError;
            }
        }

        public virtual SerializeStatus Deserialize(BinaryReader reader)
        {
            if (reader == null)
            {
                return SerializeStatus.InternalError;
            }

            try
            {
                this.Label = reader.ReadString();
                this.Value = reader.ReadString();
                this.DataType = reader.ReadString();
                this.IsSummary = reader.ReadBoolean();
                this.IsUnit = reader.ReadBoolean();
                return SerializeStatus.OK;
            }
            catch
            {
                // Fields assigned before the failing read keep their new values.
                return SerializeStatus.StreamError;
            }
        }

        public string Label { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        public string DataType { get; set; } = string.Empty;

        public bool IsSummary { get; set; }
        public bool IsUnit { get; set; }
    }
}
