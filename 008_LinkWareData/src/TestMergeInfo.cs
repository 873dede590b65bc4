/*
 * Wraps one fiber test of a record that is a candidate for merging. Record-level facts come from
 * RecMergeInfo: merge flags, recert data, precedence, row and result hash. Per-test metadata comes
 * from a TestBrief assigned through Brief after construction. Metadata getters filter by test type
 * and return 0, "" or NotSet when a type carries no such value or data is missing; the consistency
 * checks treat those values as unrecorded. The merge code marks exclusions through the Set
 * methods, or runs CheckForConsistency against another test or against a TestMergeCompareInfo. A
 * failed check becomes the single error, which deselects the test, or is appended as a warning.
 * IssuePriority and IssueToErrorID turn issues into a rank and a reportable ErrorID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TesterInterfaceBase;

namespace LinkWareData
{
    public class TestMergeInfo
    {
        public enum Issue
        {
            NotSet,
            ExcludedByNewer,
            AlreadyMerged,
            DuplicateTest,
            InconsistentFiberMode,
            InconsistentCoreSize,
            InconsistentLength,
            InconsistentLimit,
            InconsistentModalBW,
            InconsistentIR,
            InconsistentModel,
            InconsistentModule,
            InconsistentFiberType,
            InconsistentEndName,
            InconsistentEndface,
            CantGenerateBidirAvg,
            Count
        };

        /// <summary>
        /// May be null. Every getter that reads it checks for null first and falls back to 0, false
        /// or null.
        /// </summary>
        RecMergeInfo m_recInfo;
        /// <summary>
        /// Stays 0 when there is no record info, no metadata, no result references, or the type is
        /// NotSet.
        /// </summary>
        long m_resultHashID;

        public TestMergeInfo(TestIDFiber testType, RecMergeInfo recMergeData)
        {
            m_recInfo = recMergeData;
            m_fiberTestType = testType;
            if ((m_recInfo != null) && (m_recInfo.MetaData != null) && (m_fiberTestType != TestIDFiber.NotSet))
            {
                IResultTestReferences results = m_recInfo.MetaData.ResultTestReferences;
                // The fiber test type is cast to TestID to look up this test's hash among the
                // record's result references.
                m_resultHashID = (results != null) ? results.GetHashID((TestID)m_fiberTestType) : 0;
            }

            m_mergeableSingleWavelength = 0;
            m_error = Issue.NotSet;
            m_errors = new List<Issue>();
            m_warnings = new List<Issue>();
            m_otherEndIssues = new List<Issue>();
        }

        public RecMergeInfo RecordMergeInfo { get { return m_recInfo; } }
        public long ResultDataHash { get { return m_resultHashID; } }

        /// <summary>
        /// Null until Brief is set. Until then, every metadata getter returns its empty value, so
        /// consistency checks pass.
        /// </summary>
        private TestBrief m_brief;
        public TestBrief Brief
        {
            get { return m_brief; }
            set { m_brief = value; }
        }

        TestIDFiber m_fiberTestType;
        public TestIDFiber TestType { get { return m_fiberTestType; } }

        public bool HasError { get { return m_error != Issue.NotSet; } }
        /// <summary>
        /// Only one error is held. A later Set method or a failing check with failIsError
        /// overwrites an earlier error.
        /// </summary>
        Issue m_error;
        public Issue ErrorIssue { get { return m_error; } set { m_error = value; } }

        List<Issue> m_errors;
        /// <summary>
        /// Warnings may repeat. Each failing non-error check, and each SetCantGenerateBidirAvgWarn
        /// call, appends one entry.
        /// </summary>
        List<Issue> m_warnings;
        public int WarningCount { get { return m_warnings.Count; } }

        /// <summary>
        /// Only compared against zero here. Any nonzero value means mergeable as single wavelength.
        /// </summary>
        int m_mergeableSingleWavelength;
        public int MergableSingleWavelength { get { return m_mergeableSingleWavelength; } set { m_mergeableSingleWavelength = value; } }
        public bool IsMergeableSingleWavelength() { return m_mergeableSingleWavelength != 0; }
        public int RecTblRow { get { if (m_recInfo == null) return 0; return m_recInfo.RecTblRowPos; } }

        /// <summary>
        /// Returned by reference for callers to fill and read. Nothing in this class adds to it.
        /// </summary>
        List<Issue> m_otherEndIssues;
        public List<Issue> OtherEndIssues { get { return m_otherEndIssues; } }

        public bool IsFromMergedRec { get { if (m_recInfo == null) return false; return m_recInfo.IsMergedRecord; } }
        public bool IsFromMergedRecMostRecent { get { if (m_recInfo == null) return false; return m_recInfo.IsMergedRecordMostRecent; } }
        public bool IsFromBaseOfMostRecentMergedRec { get { if (m_recInfo == null) return false; return m_recInfo.IsBaseRecordOfMostRecentMerged; } }
        public bool IsFromDuplicateOrBaseRec { get { if (m_recInfo == null) return false; return (m_recInfo.IsDuplicateRecord || m_recInfo.IsBaseRecord); } }
        public ISerializableResultTest OtdrBidirAvgTest { get { return (m_recInfo != null) ? m_recInfo.OtdrBidirAvgTest : null; } }

        /// <summary>
        /// Picks End1 or End2 of the record's recert data to match a LossEnd1 or LossEnd2 test.
        /// Every other type, and a missing record or recert data, gives null.
        /// </summary>
        public FiberEndRecertResult RecertEndData
        {
            get
            {
                if ((m_recInfo != null) && (m_recInfo.RecertData != null))
                {
                    if (m_fiberTestType == TestIDFiber.LossEnd1)
                        return m_recInfo.RecertData.End1;
                    else
                        if (m_fiberTestType == TestIDFiber.LossEnd2)
                            return m_recInfo.RecertData.End2;
                }
                return null;
            }
        }
        /// <summary>
        /// Same selection as RecertEndData, but for the MPO loss test types.
        /// </summary>
        public FiberEndRecertResult RecertMpoEndData
        {
            get
            {
                if ((m_recInfo != null) && (m_recInfo.RecertData != null))
                {
                    if (m_fiberTestType == TestIDFiber.MpoLossEnd1)
                        return m_recInfo.RecertData.End1;
                    else
                        if (m_fiberTestType == TestIDFiber.MpoLossEnd2)
                            return m_recInfo.RecertData.End2;
                }
                return null;
            }
        }
        
        /// <summary>
        /// The record's precedence, which is separate from the test-type ranking used by
        /// TestMergeCompareInfo.
        /// </summary>
        public int Precedent { get { if (m_recInfo == null) return 0; return m_recInfo.Precedent; } }

        public ErrorID GetErrorID() { return IssueToErrorID(m_error); }
        /// <summary>
        /// An out-of-range index gives NotSet, so GetWarning then reports ErrorID.NotSet.
        /// </summary>
        public Issue GetWarningIssue(int i) { if ((i < 0) || (i >= m_warnings.Count)) return Issue.NotSet;  return m_warnings[i]; }
        /// <summary>
        /// Matches either the current error or any warning.
        /// </summary>
        public bool HasIssue(Issue issue) { return ((m_error == issue) || (m_warnings.IndexOf(issue) != -1)); }
        public ErrorID GetWarning(int i) { return IssueToErrorID(GetWarningIssue(i)); }

        /// <summary>
        /// Ranks issues from 1 (DuplicateTest) to 11. Model and Module share 10, and four issues
        /// share 11. NotSet, Count and any unlisted value rank 0.
        /// </summary>
        public static int IssuePriority(Issue issue)
        {
            switch (issue)
            {
            case Issue.DuplicateTest: return 1;
            case Issue.ExcludedByNewer: return 2;
            case Issue.InconsistentEndName: return 3;
            case Issue.CantGenerateBidirAvg: return 4;
            case Issue.InconsistentLimit: return 5;
            case Issue.InconsistentFiberType: return 6;
            case Issue.InconsistentLength: return 7;
            case Issue.InconsistentModalBW: return 8;
            case Issue.InconsistentIR: return 9;
            case Issue.InconsistentModel:
            case Issue.InconsistentModule: return 10;
            case Issue.AlreadyMerged:
            case Issue.InconsistentFiberMode:
            case Issue.InconsistentCoreSize:
            case Issue.InconsistentEndface: return 11;
            default: return 0;
            }
        }

        /// <summary>
        /// Issues without a mapping, including NotSet, Count and InconsistentLimit's neighbours not
        /// listed, return ErrorID.NotSet.
        /// </summary>
        public static ErrorID IssueToErrorID(Issue issue)
        {
            switch (issue)
            {
            case Issue.ExcludedByNewer: return ErrorID.MergedOlderTestsExcluded;
            case Issue.DuplicateTest: return ErrorID.MergedNotDuplicateTestType;
            case Issue.InconsistentFiberMode: return ErrorID.MergedInconsistentFiberMode;
            case Issue.InconsistentCoreSize: return ErrorID.MergedInconsistentCore;
            case Issue.InconsistentEndName: return ErrorID.MergedInconsistentEndName;
            case Issue.InconsistentFiberType: return ErrorID.MergedInconsistentFiberType;
            case Issue.InconsistentIR: return ErrorID.MergedInconsistentIR;
            case Issue.InconsistentLength: return ErrorID.MergedInconsistentLength;
            case Issue.InconsistentLimit: return ErrorID.MergedInconsistentLimit;
            case Issue.InconsistentModalBW: return ErrorID.MergedInconsistentMBW;
            case Issue.InconsistentModel: return ErrorID.MergedInconsistentModel;
            case Issue.InconsistentModule: return ErrorID.MergedInconsistentModule;
            case Issue.AlreadyMerged: return ErrorID.MergedRecordAlready;
            case Issue.CantGenerateBidirAvg: return ErrorID.OtdrBidirAvgFailed;
            default: return ErrorID.NotSet;
            }
        }

        /// <summary>
        /// Only the error decides selection; warnings alone never exclude a test.
        /// </summary>
        public bool SelectedForMerge() { return (m_error == Issue.NotSet); }

        /// <summary>
        /// Without a brief, the library's DateTimeNotSet marker is returned instead of a time.
        /// </summary>
        public DateTime GetTestTime() { return (m_brief == null) ? LwDataDate.DateTimeNotSet : m_brief.TestTime; }
        public ResultStatus Status { get { return (m_brief == null) ? ResultStatus.NotSet : m_brief.GetTestStatus(); } }

        /// <summary>
        /// Reads the same cable field as FiberMode.
        /// </summary>
        public FiberCoreType CoreType { get { Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null; return (cableData == null) ? FiberCoreType.NotSet : cableData.CoreType; } }
        /// <summary>
        /// Power, image and fault-map tests report 0, which IsConsistentValue treats as unrecorded,
        /// so those tests never conflict on core size.
        /// </summary>
        public float CoreSize
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.PowerEnd2:
                case TestIDFiber.ImageEnd1:
                case TestIDFiber.ImageEnd2:
                case TestIDFiber.FaultMap:
                    return 0;
                }

                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                return (cableData == null) ? 0 : cableData.CoreSize;
            }
        }
        public FiberCoreType FiberMode
        {
            get
            {
                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                if (cableData != null)
                {
                    return cableData.CoreType;
                }
                return FiberCoreType.NotSet;
            }
        }
        /// <summary>
        /// Tester model and module both come from the first tester in the brief's metadata.
        /// </summary>
        public TesterModel Tester { get { Tester testerData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.Tester1 : null; return (testerData == null) ? TesterModel.NotSet : testerData.ModelID; } }
        public string Module { get { Tester testerData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.Tester1 : null; return (testerData == null) ? "" : testerData.ModuleName; } }
        /// <summary>
        /// Only length, loss, bidirectional OTDR and MPO loss types, plus NotSet, report the limit
        /// name. All others give "", so their limits never conflict.
        /// </summary>
        public string Limit
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.LengthOnlyFiber:
                case TestIDFiber.LossEnd1:
                case TestIDFiber.LossEnd2:
                case TestIDFiber.OtdrBidirAvg:
                case TestIDFiber.NotSet:
                case TestIDFiber.MpoLossEnd1:
                case TestIDFiber.MpoLossEnd2: return ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.LimitName : "";
                }
                return "";
            }
        }
        public string FiberType
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.PowerEnd2:
                case TestIDFiber.ImageEnd1:
                case TestIDFiber.ImageEnd2:
                case TestIDFiber.FaultMap:
                    return "";
                }
                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                return (cableData == null) ? "" : cableData.CableType;
            }
        }
        /// <summary>
        /// Derived from the brief by TestRecord.GetLengthMeasFromBrief. Without a brief it is null,
        /// which the length check treats as passing.
        /// </summary>
        public MeasParam Length { get { return (m_brief == null) ? null : TestRecord.GetLengthMeasFromBrief(m_brief); } }
        /// <summary>
        /// Unlike CoreSize, RealTimeTraceEnd1 also reports 0 here. The same exclusions apply to the
        /// second index and to both wavelengths.
        /// </summary>
        public float IndexOfRefraction1
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.RealTimeTraceEnd1:
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.PowerEnd2:
                case TestIDFiber.ImageEnd1:
                case TestIDFiber.ImageEnd2:
                case TestIDFiber.FaultMap:
                return 0;
                }
                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                return (cableData == null) ? 0 : cableData.IndexOfRefraction1;
            }
        }
        public float IndexOfRefraction2
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.RealTimeTraceEnd1:
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.PowerEnd2:
                case TestIDFiber.ImageEnd1:
                case TestIDFiber.ImageEnd2:
                case TestIDFiber.FaultMap:
                return 0;
                }
                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                return (cableData == null) ? 0 : cableData.IndexOfRefraction2;
            }
        }
        /// <summary>
        /// Pairs with IndexOfRefraction1 and returns the cable's first wavelength.
        /// </summary>
        public float Ir1Wavelength
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.RealTimeTraceEnd1:
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.PowerEnd2:
                case TestIDFiber.ImageEnd1:
                case TestIDFiber.ImageEnd2:
                case TestIDFiber.FaultMap:
                return 0;
                }
                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                return (cableData == null) ? 0 : cableData.Wavelength1;
            }
        }
        public float Ir2Wavelength
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.RealTimeTraceEnd1:
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.PowerEnd2:
                case TestIDFiber.ImageEnd1:
                case TestIDFiber.ImageEnd2:
                case TestIDFiber.FaultMap:
                return 0;
                }
                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                return (cableData == null) ? 0 : cableData.Wavelength2;
            }
        }
        /// <summary>
        /// Only the cable's first modal bandwidth is reported, and only for the length, loss,
        /// bidirectional OTDR and MPO types.
        /// </summary>
        public int ModalBW
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.LengthOnlyFiber:
                case TestIDFiber.LossEnd1:
                case TestIDFiber.LossEnd2:
                case TestIDFiber.OtdrBidirAvg:
                case TestIDFiber.MpoLossEnd1:
                case TestIDFiber.MpoLossEnd2:
                    Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                    return (cableData == null) ? 0 : cableData.ModalBandwidth1;
                }
                return 0;
            }
        }
        /// <summary>
        /// RealTimeTraceEnd1 and power tests report blank end names; every other type reads them
        /// from the cable.
        /// </summary>
        public string End1Name
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.RealTimeTraceEnd1:
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.PowerEnd2: return "";
                }
                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                return (cableData == null) ? "" : cableData.End1Name;
            }
        }
        public string End2Name
        {
            get
            {
                switch (m_fiberTestType)
                {
                case TestIDFiber.RealTimeTraceEnd1:
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.PowerEnd2: return "";
                }
                Cable cableData = ((m_brief != null) && (m_brief.MetaData != null)) ? m_brief.MetaData.CableInfo : null;
                return (cableData == null) ? "" : cableData.End2Name;
            }
        }

        /// <summary>
        /// Each of these three overwrites any earlier error. The bidirectional-average warning
        /// instead appends a warning, so the test stays selected.
        /// </summary>
        public void SetExcludedByNewer() { m_error = Issue.ExcludedByNewer; }
        public void SetAlreadyMerged() { m_error = Issue.AlreadyMerged; }
        public void SetDuplicateExcluded() { m_error = Issue.DuplicateTest; }
        public void SetCantGenerateBidirAvgWarn() { m_warnings.Add(Issue.CantGenerateBidirAvg); }
        public bool IsExcludedDuplicate() { return (m_error == Issue.DuplicateTest); }
        public bool IsOlderExcludedTest() { return (m_error == Issue.ExcludedByNewer); }
        public bool AlreadyMerged() { return (m_error == Issue.AlreadyMerged); }

        /// <summary>
        /// Returns false and records the issue when this test and comparedTo disagree. A null
        /// comparedTo, or an issue type with no case here, such as InconsistentEndface, passes
        /// without recording anything.
        /// </summary>
        public bool CheckForConsistency(Issue issue, TestMergeInfo comparedTo, bool failIsError)
        {
            bool result = true;
            if (comparedTo != null)
            {
                switch (issue)
                {
                case Issue.InconsistentFiberMode: result = IsConsistentValue((int)FiberMode, (int)comparedTo.FiberMode); break;
                case Issue.InconsistentCoreSize: result = IsConsistentValue(CoreSize, comparedTo.CoreSize); break;
                case Issue.InconsistentFiberType: result = IsConsistentValue(FiberType, comparedTo.FiberType); break;
                // The tolerance is 20 in the measurement's units with strict bounds. For example,
                // 100 against 119.9 passes, but 100 against 120 fails.
                case Issue.InconsistentLength: result = IsConsistentValue(Length, comparedTo.Length, 20); break;
                case Issue.InconsistentLimit: result = IsConsistentValue(Limit, comparedTo.Limit); break;
                case Issue.InconsistentModel: result = IsConsistentValue((int)Tester, (int)comparedTo.Tester); break;
                case Issue.InconsistentModule: result = IsConsistentValue(Module, comparedTo.Module); break;
                // Both indices are compared, and a mismatch in either one fails the check.
                case Issue.InconsistentIR:
                    result = IsConsistentValue(IndexOfRefraction1, comparedTo.IndexOfRefraction1);
                    if (!IsConsistentValue(IndexOfRefraction2, comparedTo.IndexOfRefraction2))
                        result = false;
                    break;
                case Issue.InconsistentModalBW: result = IsConsistentValue(ModalBW, comparedTo.ModalBW); break;
                case Issue.InconsistentEndName:
                    result = IsConsistentValue(End1Name, comparedTo.End1Name);
                    if (!IsConsistentValue(End2Name, comparedTo.End2Name))
                        result = false;
                    break;
                }
                if (!result)
                {
                    // With failIsError, the issue replaces the current error and deselects the
                    // test. Otherwise it is appended to the warnings.
                    if (failIsError)
                        m_error = issue;
                    else
                        m_warnings.Add(issue);
                }
            }
            return result;
        }
        /// <summary>
        /// Same checks as the overload above, but against the merged values of a
        /// TestMergeCompareInfo. Only the IR check differs.
        /// </summary>
        public bool CheckForConsistency(Issue issue, TestMergeCompareInfo comparedTo, bool failIsError)
        {
            bool result = true;
            if (comparedTo != null)
            {
                switch (issue)
                {
                case Issue.InconsistentFiberMode: result = IsConsistentValue((int)FiberMode, (int)comparedTo.Mode); break;
                case Issue.InconsistentCoreSize: result = IsConsistentValue(CoreSize, comparedTo.CoreSize); break;
                case Issue.InconsistentFiberType: result = IsConsistentValue(FiberType, comparedTo.FiberType); break;
                case Issue.InconsistentLength: result = IsConsistentValue(Length, comparedTo.Length, 20); break;
                case Issue.InconsistentLimit: result = IsConsistentValue(Limit, comparedTo.Limit); break;
                case Issue.InconsistentModel: result = IsConsistentValue((int)Tester, (int)comparedTo.Tester); break;
                case Issue.InconsistentModule: result = IsConsistentValue(Module, comparedTo.ModuleName); break;
                // Indices are compared only when the fiber type names differ, when either name is
                // blank, or when this test's type starts with '*'. Example: "OM3" against "om 3"
                // counts as equal and is skipped, so the check passes; "*OM3" against "*OM3" is
                // still compared.
                case Issue.InconsistentIR:
                    {
                        string after = FiberType;
                        string before = comparedTo.FiberType;
                        bool fibTypesEqual = IsConsistentValue(after, before);
                        // Needed because the string check counts a blank name as a match. Without
                        // this, a missing type would skip the IR comparison.
                        if ((string.IsNullOrEmpty(after)) || (string.IsNullOrEmpty(before)))
                        {
                            // one is missing a type, don't use this within consistency check
                            fibTypesEqual = false;
                        }
                        bool overrideIOR = (!string.IsNullOrEmpty(after) && after[0] == '*');
                        if (!fibTypesEqual || overrideIOR)
                        {
                            result = IsConsistentValue(IndexOfRefraction1, comparedTo.Ir1);
                            if (!IsConsistentValue(IndexOfRefraction2, comparedTo.Ir2))
                                result = false;
                        }
                    }
                    break;
                case Issue.InconsistentModalBW: result = IsConsistentValue(ModalBW, comparedTo.ModalBW); break;
                case Issue.InconsistentEndName:
                    result = IsConsistentValue(End1Name, comparedTo.End1Name);
                    if (!IsConsistentValue(End2Name, comparedTo.End2Name))
                        result = false;
                    break;
                }
                if (!result)
                {
                    if (failIsError)
                        m_error = issue;
                    else
                        m_warnings.Add(issue);
                }
            }
            return result;
        }

        /// <summary>
        /// A zero or NaN (the model's unset value) on either side counts as "not recorded" and always
        /// passes, so only two recorded values can disagree. Equal within 0.00001, e.g. 1.4682 and 1.46821 pass.
        /// </summary>
        bool IsConsistentValue(float val1, float val2) { if ((val1 == 0) || (val2 == 0) || float.IsNaN(val1) || float.IsNaN(val2) || ((val1 >= val2 - 0.00001f) && (val1 <= val2 + 0.00001f))) return true; return false; }
        /// <summary>
        /// Zero counts as unrecorded and passes. Fiber mode and tester model are cast to int, so an
        /// enum member whose value is 0 matches anything.
        /// </summary>
        bool IsConsistentValue(int val1, int val2) { if ((val1 == 0) || (val2 == 0) || (val1 == val2)) return true; return false; }
        /// <summary>
        /// Lower-cases both strings and strips every space before comparing, so "OM 3" matches
        /// "om3". An empty string on either side passes.
        /// </summary>
        bool IsConsistentValue(string val1, string val2) { string before = (val1 != "") ? val1.ToLower() : ""; string after = (val2 != "") ? val2.ToLower() : ""; before = (before != "") ? before.Replace(" ", "") : ""; after = (after != "") ? after.Replace(" ", "") : ""; if ((before == "") || (after == "") || (before == after)) return true; return false; }
        /// <summary>
        /// Passes when either measurement is null or not IsGood. Otherwise each is converted to
        /// float and the two must lie strictly within the tolerance of each other.
        /// </summary>
        bool IsConsistentValue(MeasParam val1, MeasParam val2, float tolerance) { if ((val1 != null) && (val2 != null) && val1.IsGood && val2.IsGood) { float before = (float)val1; float after = (float)val2; return ((after > before - tolerance) && (after < before + tolerance)); } return true; }
    }
}
