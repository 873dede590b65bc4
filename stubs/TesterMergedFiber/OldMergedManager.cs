// Plain stand-in for TesterMergedFiber.OldMergedManager and MergeFileFormat (the library is not in the tree; the layout of
// the old merged records is shown nowhere). Only the members DbConvert calls. UnpackRecs reports that it cannot read the
// record, so it holds no tests.
using System.Collections.Generic;
using TesterInterfaceBase;

namespace TesterMergedFiber
{
    /// <summary>Format id of an old merged record; DbConvert knows only MixedFormat (its value is not shown anywhere).</summary>
    public enum MergeFileFormat
    {
        MixedFormat = 1
    }

    public class OldMergedManager
    {
        private byte[] m_binCbl;
        private byte[] m_binRec;
        private List<TestRecord> m_records = new List<TestRecord>();
        private List<int> m_platforms = new List<int>();
        private List<long> m_hashIDs = new List<long>();
        private IResultTestReferences m_references;
        private ResultBrief m_brief;

        public OldMergedManager(byte[] binCbl, byte[] binRec)
        {
            m_binCbl = binCbl;
            m_binRec = binRec;
        }

        /// <summary>The old merged format is unknown here: nothing is unpacked.</summary>
        public bool UnpackRecs() { return false; }

        public int TestRecordCount() { return m_records.Count; }
        public TestRecord GetTestRecord(int index) { return m_records[index]; }
        public int GetPlatform(int index) { return m_platforms[index]; }
        public void SetHashID(int index, long hashID) { m_hashIDs[index] = hashID; }
        public IResultTestReferences GetMergedResultReferences() { return m_references; }
        public ResultBrief GetMergedBrief() { return m_brief; }
    }
}
