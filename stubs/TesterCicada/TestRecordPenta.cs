// Plain stand-in for TestRecordPenta (not in the tree; its record format is shown nowhere). Its namespace is taken as
// TesterCicada: the only namespace outside the tree that both of its users (TestRecordFactory, FlwdataImporter) import.
// The record holds what the program stores in it, as TestRecord does; its result bytes cannot be read.
using TesterInterfaceBase;

namespace TesterCicada
{
    public class TestRecordPenta : TestRecord
    {
        protected override RecordMetaData ExtractMetaDataFromResult() { return null; }
    }
}
