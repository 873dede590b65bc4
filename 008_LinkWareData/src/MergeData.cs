using System;
using System.Collections.Generic;

using TesterInterfaceBase;

namespace LinkWareData
{
    /// <summary>
    /// One record of a fiber merge group: its metadata, its RecTbl hash and the part it plays in
    /// the group (a merged record, the tests a merged record was built from, a duplicate).
    /// </summary>
    public class RecMergeInfo
    {
        public RecMergeInfo(RecordMetaData metaData, long hashID)
        {
            MetaData = metaData;
            HashID = hashID;
        }

        public RecordMetaData MetaData { get; private set; }
        public long HashID { get; private set; }
        public int RecTblRowPos { get; set; }

        /// <summary>Rank of the record's test date within its group: the newest record is highest.</summary>
        public int Precedent { get; set; }

        public bool IsMergedRecord { get { return MetaData != null && MetaData.Merged; } }
        public bool IsMergedRecordMostRecent { get; set; }
        public bool IsBaseRecord { get; set; }
        public bool IsBaseRecordOfMostRecentMerged { get; set; }
        public bool IsDuplicateRecord { get; set; }

        ResultMultiTestReferences MultiRefs { get { return (MetaData != null) ? MetaData.ResultTestReferences as ResultMultiTestReferences : null; } }
        public ISerializableResultTest OtdrBidirAvgTest { get { return (MultiRefs != null) ? MultiRefs.OtdrBidirAvgTest : null; } }
        public FiberRecertResult RecertData { get { return (MultiRefs != null) ? MultiRefs.LossRecertData : null; } }
    }

    /// <summary>
    /// The tests of one test type found in the records of a merge group; SelectedTest is the one
    /// that goes into the merged record (null when every test of the type is excluded).
    /// </summary>
    public class TestTypeMergeInfo
    {
        List<TestMergeInfo> m_tests = new List<TestMergeInfo>();

        public TestTypeMergeInfo(TestIDFiber testType) { TestType = testType; }

        public TestIDFiber TestType { get; private set; }
        public TestMergeInfo SelectedTest { get; set; }
        public int TestInfoCount { get { return m_tests.Count; } }
        public TestMergeInfo GetTestInfo(int i) { return (i >= 0 && i < m_tests.Count) ? m_tests[i] : null; }
        public void AddTestInfo(TestMergeInfo info) { m_tests.Add(info); }

        public TestMergeInfo GetBaseRecordTest() { return GetBaseRecordTest2(null); }

        /// <summary>The next test of a base record of the most recent merged record that went into it, after 'first'.</summary>
        public TestMergeInfo GetBaseRecordTest2(TestMergeInfo first)
        {
            foreach (TestMergeInfo info in m_tests)
            {
                if (info != first && info.IsFromBaseOfMostRecentMergedRec && !info.HasError)
                    return info;
            }
            return null;
        }
    }

    /// <summary>
    /// A group of fiber records with the same cable ID and location, and the merged record made
    /// from their newest tests of each type.
    /// </summary>
    public class MergeData : ProcessedRecordData
    {
        public enum State
        {
            NotSet,
            AllTestsMerged,
            AllTestsMergedWithWarnings,
            SomeTestsNotMerged,
            NoTestsMerged,
            AlreadyMerged
        }

        DatabaseManager m_db;
        List<RecMergeInfo> m_recs = new List<RecMergeInfo>();
        SortedDictionary<TestIDFiber, TestTypeMergeInfo> m_testTypes = new SortedDictionary<TestIDFiber, TestTypeMergeInfo>();
        State m_mergeState = State.NotSet;

        public MergeData(DatabaseManager db) { m_db = db; }

        public long HashID { get; set; }
        public int RowPos { get; set; }
        public State MergeState { get { return m_mergeState; } }
        public void UpdateState(State state) { m_mergeState = state; }
        public bool AlreadyMerged { get { return m_mergeState == State.AlreadyMerged; } }
        public bool AllTestsMerged { get { return m_mergeState == State.AllTestsMerged; } }

        public int RecordCount { get { return m_recs.Count; } }
        public RecMergeInfo GetRecordMergeInfo(int i) { return (i >= 0 && i < m_recs.Count) ? m_recs[i] : null; }
        public TestTypeMergeInfo GetTestTypeInfo(TestIDFiber testType)
        {
            TestTypeMergeInfo info;
            return m_testTypes.TryGetValue(testType, out info) ? info : null;
        }

        public RecMergeInfo GetAlreadyMergedRecInfo()
        {
            foreach (RecMergeInfo ri in m_recs)
            {
                if (ri.IsMergedRecordMostRecent)
                    return ri;
            }
            return null;
        }

        RecordMetaData FirstMetaData { get { return (m_recs.Count > 0) ? m_recs[0].MetaData : null; } }
        public override string FiberID { get { return (FirstMetaData == null) ? "" : FirstMetaData.RawCableID; } }
        public override string FiberIDAugmented { get { return (FirstMetaData == null) ? "" : FirstMetaData.GetCableID(); } }
        public override Node606APath Location606 { get { return (FirstMetaData == null) ? null : FirstMetaData.Node606APath; } }

        public void SetError(ErrorID id) { Error = new ProcessedRecErr(id); }

        /// <summary>All issues of the group's tests, errors first, each once.</summary>
        public List<TestMergeInfo.Issue> GetIssueList()
        {
            List<TestMergeInfo.Issue> issues = new List<TestMergeInfo.Issue>();
            foreach (TestTypeMergeInfo typeInfo in m_testTypes.Values)
            {
                for (int i = 0; i < typeInfo.TestInfoCount; i++)
                {
                    TestMergeInfo test = typeInfo.GetTestInfo(i);
                    if (test.HasError && !issues.Contains(test.ErrorIssue))
                        issues.Add(test.ErrorIssue);
                    for (int w = 0; w < test.WarningCount; w++)
                    {
                        if (!issues.Contains(test.GetWarningIssue(w)))
                            issues.Add(test.GetWarningIssue(w));
                    }
                }
            }
            return issues;
        }

        public override System.Collections.IEnumerable WarningIterator()
        {
            foreach (TestMergeInfo.Issue issue in GetIssueList())
                yield return new ProcessedRecErr(TestMergeInfo.IssueToErrorID(issue));
        }

        public override bool HasWarnings() { return GetIssueList().Count > 0; }

        /// <summary>
        /// A record belongs to the group when the group is empty or it has the group's cable ID
        /// and 606A location.
        /// </summary>
        public bool IsMergable(RecordMetaData metaData)
        {
            return metaData != null && (FirstMetaData == null || metaData.IsSameCableID606A(FirstMetaData));
        }

        public void AddRecordInfo(RecordMetaData metaData, long hash)
        {
            m_recs.Add(new RecMergeInfo(metaData, hash));
        }

        /// <summary>
        /// Picks the newest test of each fiber test type from the group's records, checks the picked
        /// tests against each other and builds the merged record referencing them. Returns null
        /// (and sets the state) when the tests are already merged or none can be merged.
        /// </summary>
        public TestRecordMultiRefFiber CreateTestRecord(DatabaseManager db)
        {
            if (db != null)
                m_db = db;
            m_testTypes.Clear();

            // Newest record last; the precedent is the position in that order.
            List<RecMergeInfo> byDate = new List<RecMergeInfo>(m_recs);
            byDate.Sort((a, b) => a.MetaData.TestDate.CompareTo(b.MetaData.TestDate));
            for (int i = 0; i < byDate.Count; i++)
                byDate[i].Precedent = i + 1;
            MarkMergedRecords(byDate);

            // Collect the tests of each type; among tests stored once (same result hash) only the
            // first is kept, the others are duplicates. The newest test of a type is selected.
            for (int r = byDate.Count - 1; r >= 0; r--)
            {
                RecMergeInfo ri = byDate[r];
                ResultBrief brief = ri.MetaData.Brief;
                if (brief == null)
                    continue;
                foreach (TestBrief testBrief in brief)
                {
                    if (!testBrief.IsFiber())
                        continue;
                    TestIDFiber testType = (TestIDFiber)testBrief.TestType;
                    TestMergeInfo test = new TestMergeInfo(testType, ri);
                    test.Brief = testBrief;
                    TestTypeMergeInfo typeInfo = GetTestTypeInfo(testType);
                    if (typeInfo == null)
                    {
                        typeInfo = new TestTypeMergeInfo(testType);
                        m_testTypes.Add(testType, typeInfo);
                    }

                    if (IsStoredTwice(typeInfo, test))
                        test.SetDuplicateExcluded();
                    else if (typeInfo.SelectedTest == null || test.GetTestTime() > typeInfo.SelectedTest.GetTestTime())
                    {
                        if (typeInfo.SelectedTest != null)
                            typeInfo.SelectedTest.SetExcludedByNewer();
                        typeInfo.SelectedTest = test;
                    }
                    else
                        test.SetExcludedByNewer();
                    typeInfo.AddTestInfo(test);
                }
            }

            // Check the picked tests against the values of the whole group: another fiber mode or
            // core size excludes a test, the other differences are warnings.
            TestMergeCompareInfo compare = new TestMergeCompareInfo();
            foreach (TestTypeMergeInfo typeInfo in m_testTypes.Values)
                compare.AddTestTypeMergeInfo(typeInfo);
            bool someExcluded = false;
            bool warnings = false;
            List<TestMergeInfo> merged = new List<TestMergeInfo>();
            foreach (TestTypeMergeInfo typeInfo in m_testTypes.Values)
            {
                TestMergeInfo test = typeInfo.SelectedTest;
                if (test == null)
                    continue;
                if (!test.CheckForConsistency(TestMergeInfo.Issue.InconsistentFiberMode, compare, true) ||
                    !test.CheckForConsistency(TestMergeInfo.Issue.InconsistentCoreSize, compare, true))
                {
                    typeInfo.SelectedTest = null;
                    someExcluded = true;
                    continue;
                }
                foreach (TestMergeInfo.Issue issue in new[] { TestMergeInfo.Issue.InconsistentFiberType, TestMergeInfo.Issue.InconsistentLength,
                    TestMergeInfo.Issue.InconsistentLimit, TestMergeInfo.Issue.InconsistentModalBW, TestMergeInfo.Issue.InconsistentIR,
                    TestMergeInfo.Issue.InconsistentModel, TestMergeInfo.Issue.InconsistentModule, TestMergeInfo.Issue.InconsistentEndName })
                {
                    test.CheckForConsistency(issue, compare, false);
                }
                warnings |= test.WarningCount > 0;
                merged.Add(test);
            }

            // Nothing new to merge when the picked tests all come from one record: a merged record
            // then already holds them.
            long firstRecHash = (merged.Count > 0) ? merged[0].RecordMergeInfo.HashID : 0;
            if (merged.Count > 0 && merged[0].RecordMergeInfo.IsMergedRecord && merged.TrueForAll(t => t.RecordMergeInfo.HashID == firstRecHash))
            {
                UpdateState(State.AlreadyMerged);
                Error = new ProcessedRecErr(ErrorID.MergedRecordAlready);
                return null;
            }
            if (merged.Count == 0 || merged.TrueForAll(t => t.RecordMergeInfo.HashID == firstRecHash))
            {
                UpdateState(State.NoTestsMerged);
                List<TestMergeInfo.Issue> issues = GetIssueList();
                Error = new ProcessedRecErr(issues.Count > 0 ? TestMergeInfo.IssueToErrorID(issues[0]) : ErrorID.NotSet);
                return null;
            }

            ResultMultiTestReferences refs = new ResultMultiTestReferences();
            ResultBrief mergedBrief = new ResultBrief();
            TestRecordMultiRefFiber mergedRec = new TestRecordMultiRefFiber();
            foreach (TestMergeInfo test in merged)
            {
                refs.SetTestReference(new TestReference((TestID)test.TestType, test.ResultDataHash));
                mergedBrief.AddTestBrief(test.Brief.Clone());
            }

            RecordMetaData metaData = byDate[byDate.Count - 1].MetaData.Clone();
            metaData.ResultTestReferences = refs;
            metaData.Brief = mergedBrief;
            metaData.Merged = true;
            metaData.Status = ResultStatus.NotSet;   // worked out again from the merged brief
            mergedRec.SetMetaData(metaData);
            mergedRec.ResultInterface = m_db;
            m_metaData = metaData;

            // As the merge leaves the group: the new record is its most recent merged record and the records of the
            // merged tests its base records; the merge report lists the merged tests through them.
            RecMergeInfo mergedInfo = new RecMergeInfo(metaData, 0) { IsMergedRecordMostRecent = true };
            m_recs.ForEach(ri => ri.IsMergedRecordMostRecent = ri.IsBaseRecordOfMostRecentMerged = false);
            foreach (TestMergeInfo test in merged)
            {
                test.RecordMergeInfo.IsBaseRecord = test.RecordMergeInfo.IsBaseRecordOfMostRecentMerged = true;
                GetTestTypeInfo(test.TestType).AddTestInfo(new TestMergeInfo(test.TestType, mergedInfo) { Brief = test.Brief });
            }

            UpdateState(someExcluded ? State.SomeTestsNotMerged : (warnings ? State.AllTestsMergedWithWarnings : State.AllTestsMerged));
            return mergedRec;
        }

        /// <summary>A test whose result is already held by another test of its type.</summary>
        static bool IsStoredTwice(TestTypeMergeInfo typeInfo, TestMergeInfo test)
        {
            for (int i = 0; i < typeInfo.TestInfoCount; i++)
            {
                if (test.ResultDataHash != 0 && typeInfo.GetTestInfo(i).ResultDataHash == test.ResultDataHash)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Marks the newest merged record of the group and the records whose tests it references
        /// (its base records); a record referencing exactly the same results as another is a
        /// duplicate.
        /// </summary>
        void MarkMergedRecords(List<RecMergeInfo> byDate)
        {
            RecMergeInfo mostRecent = null;
            for (int i = byDate.Count - 1; i >= 0 && mostRecent == null; i--)
            {
                if (byDate[i].IsMergedRecord)
                    mostRecent = byDate[i];
            }
            if (mostRecent != null)
                mostRecent.IsMergedRecordMostRecent = true;

            List<long> mergedHashes = (mostRecent != null && mostRecent.MetaData.ResultTestReferences != null) ?
                mostRecent.MetaData.ResultTestReferences.GetUniqueHashIDList() : null;
            for (int i = 0; i < byDate.Count; i++)
            {
                RecMergeInfo ri = byDate[i];
                IResultTestReferences refs = ri.MetaData.ResultTestReferences;
                if (refs == null)
                    continue;
                for (int j = 0; j < i; j++)
                {
                    if (byDate[j].MetaData.ResultTestReferences != null && refs.IsDuplicate(byDate[j].MetaData.ResultTestReferences))
                        ri.IsDuplicateRecord = true;
                }
                if (ri.IsMergedRecord || mergedHashes == null)
                    continue;
                List<long> hashes = refs.GetUniqueHashIDList();
                if (hashes != null && hashes.Count > 0 && hashes.TrueForAll(h => mergedHashes.Contains(h)))
                {
                    ri.IsBaseRecord = true;
                    ri.IsBaseRecordOfMostRecentMerged = true;
                }
            }
        }
    }
}
