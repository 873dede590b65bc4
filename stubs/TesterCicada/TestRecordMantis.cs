// Plain stand-in for TesterCicada.TestRecordMantis (the tester library is not in the tree; its record format is shown
// nowhere). The record holds what the program stores in it, as TestRecord does; its result bytes cannot be read, so it
// extracts no metadata and LoadSummary reports failure.
using TesterInterfaceBase;

namespace TesterCicada
{
    public class TestRecordMantis : TestRecord
    {
        /// <summary>The result file's format is unknown here: nothing is loaded.</summary>
        public static bool LoadSummary(RecordSummary summary, byte[] data) { return false; }

        protected override RecordMetaData ExtractMetaDataFromResult() { return null; }
    }
}
