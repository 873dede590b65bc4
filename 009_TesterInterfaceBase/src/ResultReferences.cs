/*
 * Describes which stored test records a result was built from, and packs that description to
 * bytes. IResultTestReferences is the common base, and its static Unpack reads a two-byte type
 * tag, then hands the rest of the stream to ResultSingleTestReference or
 * ResultMultiTestReferences. The single kind holds one record hash. The multi kind keeps
 * TestReference slots indexed by test type, plus optional bidirectional-average, recert and span
 * parts. Both answer CompareRecordRefInfo, which classifies how two records relate by comparing
 * the hashes they reference. ResultReferenceCache maps record hashes to TestRecord objects, with
 * null for a hash not yet loaded.
 */
using System.IO;
using System;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Common base for the single and multi reference kinds; callers work through it and get the
    /// concrete kind back from packed bytes with Unpack.
    /// </summary>
    public abstract class IResultTestReferences
    {
        #region IResultTestReferences Enums
        /// <summary>
        /// Values are the Int16 tag that each Pack writes first and that Unpack reads to choose the
        /// concrete class, so changing them breaks reading bytes already stored.
        /// </summary>
        public enum RefType
        {
            Single = 1,
            Multi = 2
        }

        /// <summary>
        /// Result of CompareRecordRefInfo, read from the side of the object it is called on:
        /// DerivedFrom means this record refers to data the other also holds, and IsBaseOf means
        /// the reverse.
        /// </summary>
        public enum CompareRecState
        {
            NoCompares = 0,
            Independent = 1,
            Related = 2,
            Duplicate = 3,
            DerivedFrom = 4,
            IsBaseOf = 5
        }
        #endregion // IResultTestReferences Enums

        #region Abstract properties and functions
        /// <summary>
        /// The single kind ignores the argument; the multi kind looks the type up in its slots and
        /// returns 0 when there is no reference for it.
        /// </summary>
        public abstract long GetHashID(TestID testTypeID = TestID.NotSet);

        /// <summary>
        /// Implementations return null rather than an empty list when no hash is set.
        /// </summary>
        public abstract System.Collections.Generic.List<long> GetUniqueHashIDList();

        public abstract bool IsDuplicate(IResultTestReferences other);

        public abstract IResultTestReferences Clone();

        public abstract CompareRecState CompareRecordRefInfo(IResultTestReferences otherRecRefInfo);

        public abstract bool IsMerged { get; }
        public abstract bool IsOtdrBidirAvg { get; }
        public abstract bool IsRecert { get; }
        public abstract bool IsOtdrSpan { get; }

        /// <summary>
        /// Packed bytes start with the RefType tag so that Unpack can pick the class.
        /// </summary>
        public abstract byte[] Pack();

        /// <summary>
        /// Returns null for null or empty data, for an unknown tag, or when the concrete Unpack
        /// reports failure. Data shorter than the fields it must hold makes BinaryReader throw
        /// EndOfStreamException instead.
        /// </summary>
        public static IResultTestReferences Unpack(byte[] data)
        {
            IResultTestReferences result = null;

            if (data != null)
            {
                if (data.Length > 0)
                {
                    // The stream is created not writable, so reading through it cannot change the
                    // caller's array.
                    MemoryStream ms = new MemoryStream(data, false);
                    BinaryReader br = new BinaryReader(ms);
                    // The first two bytes are the tag written by Pack; the rest stays in the
                    // reader for the concrete class to consume.
                    Int16 refTypeNum = br.ReadInt16();
                    if (refTypeNum == (Int16)RefType.Single)
                    {
                        ResultSingleTestReference singleRef = new ResultSingleTestReference();
                        if (singleRef.Unpack(br))
                        {
                            result = singleRef;
                        }
                    }
                    else if (refTypeNum == (Int16)RefType.Multi)
                    {
                        ResultMultiTestReferences multiRef = new ResultMultiTestReferences();
                        if (multiRef.Unpack(br))
                        {
                            result = multiRef;
                        }
                    }

                    ms.Dispose();
                    return result;
                }
            }

            return null;
        }
        #endregion // Abstract properties and functions

    } // end class IResultTestReferences //

    /// <summary>
    /// Reference to exactly one source record, held as a single 64-bit hash; a hash of 0 means no
    /// record is referenced.
    /// </summary>
    public class ResultSingleTestReference : IResultTestReferences
    {
        #region Members
        private Int64 m_hashID;
        #endregion // Members

        #region Construction / Management
        public ResultSingleTestReference()
        {
            // 0 is the no-record value: GetUniqueHashIDList returns null and CompareRecordRefInfo
            // returns NoCompares while it stands.
            m_hashID = 0;
        }

        public ResultSingleTestReference(Int64 hashID)
        {
            m_hashID = hashID;
        }

        /// <summary>
        /// Gives a one-element list, or null when the hash is 0.
        /// </summary>
        public override System.Collections.Generic.List<long> GetUniqueHashIDList()
        {
            if (m_hashID == 0) { return null; }

            return new System.Collections.Generic.List<long>() { m_hashID };
        }

        public override IResultTestReferences Clone()
        {
            return new ResultSingleTestReference(m_hashID);
        }
        #endregion Construction / Management

        #region Operations
        /// <summary>
        /// The test type is ignored, because this kind refers to one record for every test.
        /// </summary>
        public override Int64 GetHashID(TestID testTypeID = TestID.NotSet)
        {
            return m_hashID;
        }

        /// <summary>
        /// Only another single reference can be a duplicate; equal hashes count, including two zero
        /// hashes.
        /// </summary>
        public override bool IsDuplicate(IResultTestReferences other)
        {
            ResultSingleTestReference otherSingle = other as ResultSingleTestReference;
            if (otherSingle == null)
            {
                return false;
            }
            return otherSingle.m_hashID == m_hashID;
        }

        /// <summary>
        /// Two singles are Duplicate when their hashes match and Independent otherwise. Against a
        /// multi reference, this record IsBaseOf the other when any of its TestReference entries
        /// names this hash. For example, hash 42 against an entry with RecHash1 42 gives IsBaseOf;
        /// with no such entry the result is Independent.
        /// </summary>
        public override CompareRecState CompareRecordRefInfo(IResultTestReferences otherRecRefInfo)
        {
            // A zero hash has nothing to compare, so this check comes before the type dispatch.
            if (otherRecRefInfo == null || m_hashID == 0) 
            {
                return CompareRecState.NoCompares;
            }

            if (otherRecRefInfo is ResultSingleTestReference)
            {
                ResultSingleTestReference otherSingle = otherRecRefInfo as ResultSingleTestReference;
                if (m_hashID != otherSingle.m_hashID)
                {
                    return CompareRecState.Independent;
                }
                else
                {
                    return CompareRecState.Duplicate;
                }
            }
            else if (otherRecRefInfo is ResultMultiTestReferences)
            {
                ResultMultiTestReferences otherMulti = otherRecRefInfo as ResultMultiTestReferences;
                System.Collections.Generic.List<TestReference> otherTestRefs = otherMulti.GetTestReferenceList();
                if (otherTestRefs != null)
                {
                    foreach (TestReference testRef in otherTestRefs)
                    {
                        if (testRef == null)
                        {
                            continue;
                        }
                        // One match is enough; the loop stops at the first entry that points back
                        // at this record.
                        if (testRef.RecHash1 == m_hashID || testRef.RecHash2 == m_hashID)
                        {
                            return CompareRecState.IsBaseOf;
                        }
                    }
                }
                return CompareRecState.Independent;
            }
            // Reached for any other class derived from the base.
            return CompareRecState.NoCompares;
        }

        /// <summary>
        /// A single reference carries no merged, averaged, recert or span parts, so all four flags
        /// are fixed at false.
        /// </summary>
        public override bool IsMerged
        {
            get { return false; }
        }
        public override bool IsOtdrBidirAvg
        {
            get { return false; }
        }
        public override bool IsRecert
        {
            get { return false; }
        }
        public override bool IsOtdrSpan
        {
            get { return false; }
        }

        /// <summary>
        /// The layout is the Int16 tag 1 followed by the Int64 hash, 10 bytes in all, little-endian
        /// as BinaryWriter writes them.
        /// </summary>
        public override byte[] Pack()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((Int16)RefType.Single);
            bw.Write(m_hashID);

            // Flush before ToArray so that every written byte is in the stream.
            bw.Flush();

            byte[] result = ms.ToArray();
            
            bw.Close();
            ms.Close();
            ms.Dispose();
            
            return result;
        }

        /// <summary>
        /// Reads only the hash. The tag has already been consumed by the base Unpack, so this must
        /// run right after it on the same reader.
        /// </summary>
        public bool Unpack(BinaryReader reader)
        {
            if (reader != null)
            {
                m_hashID = reader.ReadInt64();

                return true;
            }

            return false;
        }
        #endregion Operations

    } // end class ResultSingleTestReference //

    /// <summary>
    /// Reference set for a result built from several tests. Each TestReference sits in the slot for
    /// its test type, so at most one reference per type is kept. The optional bidirectional-average
    /// test, recert data and span sit beside the slots.
    /// </summary>
    public class ResultMultiTestReferences : IResultTestReferences, System.Collections.IEnumerable
    {
        #region Enums
        /// <summary>
        /// Outcome of comparing one slot or one optional part of two multi references;
        /// UpdateCompareRecState folds these into a CompareRecState.
        /// </summary>
        public enum CompareTestState
        {
            Duplicate = 0,
            Different = 1,
            OnlyOtherHas = 2,
            OnlyMeHas = 3,
            NeitherHas = 4,
        }
        #endregion Enums

        #region Members
        /// <summary>
        /// Indexed by test type minus 18, so type 18 goes to slot 0 and type 62 to slot 44; other
        /// types are not stored.
        /// </summary>
        private TestReference[] m_testReferences;
        private ISerializableResultTest m_otdrBidirAvgTest;
        private FiberRecertResult m_lossRecertData;
        private OtdrSpan m_otdrSpan;
        /// <summary>
        /// Recomputed by SetTestReference from the hashes in the slots.
        /// </summary>
        private bool m_merged;
        #endregion Members

        #region Construction / Management
        public ResultMultiTestReferences()
        {
            // With the offset of 18 used by SetTestReference and GetTestReference, the 45 slots
            // cover test type values 18 to 62.
            int numTestTypes = 45;
            m_testReferences = new TestReference[numTestTypes];
        }

        /// <summary>
        /// Each TestReference is cloned into a fresh object, so changing a slot of the copy leaves
        /// this one alone. The three optional parts and the merged flag are assigned as they stand.
        /// </summary>
        public override IResultTestReferences Clone()
        {
            ResultMultiTestReferences result = new ResultMultiTestReferences();
            for (int i = 0; i < m_testReferences.Length; i++)
            {
                if (m_testReferences[i] != null)
                {
                    result.m_testReferences[i] = m_testReferences[i].Clone();
                }
            }
            result.m_otdrBidirAvgTest = m_otdrBidirAvgTest;
            result.m_lossRecertData = m_lossRecertData;
            result.m_otdrSpan = m_otdrSpan;
            result.m_merged = m_merged;

            return result;
        }

        /// <summary>
        /// Counts filled slots plus one for each optional part present; for example, two slots and
        /// recert data give 3. GetDuplicateTests uses this count to tell whether anything matched.
        /// </summary>
        public int Count
        {
            get
            {
                int result = 0;
                for (int i = 0; i < m_testReferences.Length; i++)
                {
                    if (m_testReferences[i] != null)
                    {
                        result++;
                    }
                }
                if (m_otdrBidirAvgTest != null) { result++; }
                if (m_lossRecertData != null) { result++; }
                if (m_otdrSpan != null) { result++; }
                return result;
            }
        }
        #endregion // Construction / Management

        #region References
        /// <summary>
        /// Adds the references in list order through SetTestReference, so a later one with the same
        /// test type replaces an earlier one. A null list does nothing.
        /// </summary>
        public void AddTestReferences(System.Collections.Generic.List<TestReference> testRefList)
        {
            if (testRefList != null)
            {
                foreach (TestReference testRef in testRefList)
                {
                    SetTestReference(testRef);
                }
            }
        }

        /// <summary>
        /// Stores the reference in its slot, then recomputes m_merged over all slots. A reference
        /// whose type is outside 18 to 62 is not stored, but the merged flag is still recomputed.
        /// </summary>
        public void SetTestReference(TestReference testRef)
        {
            if (testRef != null)
            {
                int id = (int)testRef.TestType;
                const int min = 18;
                id -= min;
                if (id >= 0 && id < m_testReferences.Length)
                {
                    m_testReferences[id] = testRef;
                }

                // Merged means the filled slots do not all point to one record. That is the case
                // when a slot's RecHash2 is not -1 and differs from its RecHash1, or when a
                // RecHash1 differs from the previous filled slot's. For example, slots with
                // RecHash1 5 and 5 and RecHash2 -1 stay unmerged, and a third slot with RecHash1 8
                // sets the flag.
                m_merged = false;
                // 0 means there is no previous slot yet, so the first filled slot is not compared
                // with anything.
                long lastHash = 0;
                for (int i = 0; i < m_testReferences.Length; i++)
                {
                    if (m_testReferences[i] == null)
                    {
                        continue;
                    }

                    // < -1 for an unusual merge condition for loss testing in tandem with end face results...
                    if ((m_testReferences[i].RecHash2 != -1 && m_testReferences[i].RecHash1 != m_testReferences[i].RecHash2) ||
                        (lastHash != 0 && m_testReferences[i].RecHash1 != lastHash))
                    {
                        m_merged = true;
                        break;
                    }
                    lastHash = m_testReferences[i].RecHash1;
                }
            }
        }

        /// <summary>
        /// Maps a test type number to its slot with the same offset of 18 that SetTestReference
        /// uses. Any number outside 18 to 62 gives null, as does an empty slot.
        /// </summary>
        public TestReference GetTestReference(int testType)
        {
            int id = testType;
            const int min = 18;
            id -= min;
            if (id >= 0 && id < m_testReferences.Length)
            {
                return m_testReferences[id];
            }
            return null;
        }

        /// <summary>
        /// Both enum overloads go through the int overload, so their numbering must match the slot
        /// numbering.
        /// </summary>
        public TestReference GetTestReference(TestIDFiber testType)
        {
            return GetTestReference((Int32)testType);
        }

        public TestReference GetTestReference(TestID testType)
        {
            return GetTestReference((Int32)testType);
        }

        /// <summary>
        /// Yields the filled slots in slot order; the bidirectional-average, recert and span parts
        /// are not included.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (TestReference testRef in m_testReferences)
            {
                if (testRef != null)
                {
                    yield return testRef;
                }
            }
        }

        public ISerializableResultTest OtdrBidirAvgTest
        {
            get { return m_otdrBidirAvgTest; }
            set { m_otdrBidirAvgTest = value; }
        }

        public FiberRecertResult LossRecertData
        {
            get { return m_lossRecertData; }
            set { m_lossRecertData = value; }
        }

        public OtdrSpan OtdrSpan
        {
            get { return m_otdrSpan; }
            set { m_otdrSpan = value; }
        }

        #endregion // References

        #region Operations
        /// <summary>
        /// Returns RecHash1 of the slot for the given type, or 0 when that slot is empty or the
        /// type is out of range.
        /// </summary>
        public override Int64 GetHashID(TestID testTypeID = TestID.NotSet)
        {
            return GetHashID((Int32)testTypeID);
        }

        public Int64 GetHashID(int testType)
        {
            TestReference testRef = GetTestReference(testType);
            if (testRef != null)
            {
                return testRef.RecHash1;
            }
            return 0;
        }

        /// <summary>
        /// Same lookup as GetHashID, but returns the second hash, which is -1 when the reference
        /// was built with one hash only.
        /// </summary>
        public Int64 GetHashID2(TestID testTypeID)
        {
            return GetHashID2((Int32)testTypeID);
        }

        public Int64 GetHashID2(int testType)
        {
            TestReference testRef = GetTestReference(testType);
            if (testRef != null)
            {
                return testRef.RecHash2;
            }
            return 0;
        }

        /// <summary>
        /// Collects RecHash1 and then RecHash2 of each filled slot in slot order. It skips 0, -1
        /// and any hash already listed. Returns null when nothing is collected, as the single kind
        /// does.
        /// </summary>
        public override System.Collections.Generic.List<long> GetUniqueHashIDList()
        {
            System.Collections.Generic.List<long> hashList = new System.Collections.Generic.List<long>();

            foreach (TestReference testRef in m_testReferences)
            {
                if (testRef == null) { continue; }

                if (testRef.IsRecHash1Set())
                {
                    if (hashList.IndexOf(testRef.RecHash1) == -1)
                    { hashList.Add(testRef.RecHash1); }
                }
                if (testRef.IsRecHash2Set())
                {
                    if (hashList.IndexOf(testRef.RecHash2) == -1)
                    { hashList.Add(testRef.RecHash2); }
                }
            }

            if (hashList.Count > 0) { return hashList; }
            return null;
        }

        /// <summary>
        /// Only a multi reference can be a duplicate, and only when the full comparison of slots,
        /// bidirectional-average test and recert data ends as Duplicate.
        /// </summary>
        public override bool IsDuplicate(IResultTestReferences other)
        {
            ResultMultiTestReferences otherMulti = other as ResultMultiTestReferences;

            if (otherMulti == null) { return false; }

            return CompareRecordRefInfo(otherMulti) == CompareRecState.Duplicate;
        }
        public override bool IsOtdrBidirAvg
        {
            get { return m_otdrBidirAvgTest != null; }
        }
        public override bool IsRecert
        {
            get { return m_lossRecertData != null; }
        }
        public override bool IsOtdrSpan
        {
            get { return m_otdrSpan != null; }
        }
        public override bool IsMerged
        {
            get { return m_merged; }
        }

        /// <summary>
        /// Builds a new set holding the slots and optional parts that compare as Duplicate with the
        /// other set. The result keeps the same TestReference instances, and its merged flag
        /// reflects only the kept slots because they pass through SetTestReference. Returns null
        /// when nothing matched or when other is null.
        /// </summary>
        public ResultMultiTestReferences GetDuplicateTests(ResultMultiTestReferences other)
        {
            if (other == null) { return null; }

            ResultMultiTestReferences result = new ResultMultiTestReferences();
            for (int i = 0; i < m_testReferences.Length; i++)
            {
                // Slots are compared index by index; both arrays have 45 entries because the
                // constructor is the only place the array is created.
                CompareTestState state = CompareTestReference(m_testReferences[i], other.m_testReferences[i]);
                if (state == CompareTestState.Duplicate)
                {
                    result.SetTestReference(m_testReferences[i]);
                }
            }
            if (CompareOtdrBidirAvgTest(other) == CompareTestState.Duplicate)
            {
                result.OtdrBidirAvgTest = m_otdrBidirAvgTest;
            }
            if (CompareRecertData(other) == CompareTestState.Duplicate)
            {
                result.LossRecertData = m_lossRecertData;
            }

            if (result.Count > 0) { return result; }
            return null;
        }

        /// <summary>
        /// In-place counterpart of GetDuplicateTests: clears every slot, bidirectional-average test
        /// and recert data that compare as Duplicate with the other set. The span part is left as
        /// it is.
        /// </summary>
        public void RemoveDuplicateTestReferences(ResultMultiTestReferences other)
        {
            if (other == null) { return; } // nothing to remove //

            // remove test reference that are duplicate //
            for (int i = 0; i < m_testReferences.Length; i++)
            {
                CompareTestState state = CompareTestReference(m_testReferences[i], other.m_testReferences[i]);
                if (state == CompareTestState.Duplicate)
                {
                    m_testReferences[i] = null;
                }
            }
            if (CompareOtdrBidirAvgTest(other) == CompareTestState.Duplicate)
            {
                m_otdrBidirAvgTest = null;
            }
            if (CompareRecertData(other) == CompareTestState.Duplicate)
            {
                m_lossRecertData = null;
            }
        }

        /// <summary>
        /// Compares this record ref info object with another one to determine the relationship 
        /// between them.  This can be used to determine if this record was derived from another
        /// record, whether this record is the source for other derived records, whether two
        /// records are duplicates, or whether two records are related.  
        /// </summary>
        /// <param name="otherRecRefInfo"></param>
        /// <returns>A CompareRecState object for determining the relationship between the records.  One 
        /// of the following values:
        /// NoCompares - there is no data to compare with that may have been passed in or this 
        ///     ref info object does not contain any reference data.
        /// Independent - the two records are not related at all.
        /// Related - the two records have some parts that are independent, but they share some common data.
        /// Duplicate - the two records have the same data
        /// DerivedFrom - this record contains external references where all reference data also exists in the record being compared to.
        /// IsBaseOf - the record being compared to contains external references where all reference data also exists in this record.</returns>
        public override CompareRecState CompareRecordRefInfo(IResultTestReferences otherRecRefInfo)
        {
            if (otherRecRefInfo == null)
            {
                return CompareRecState.NoCompares;
            }

            if (otherRecRefInfo is ResultMultiTestReferences)
            {
                ResultMultiTestReferences otherMulti = otherRecRefInfo as ResultMultiTestReferences;
                // Starts at NoCompares and folds in each slot's outcome. Slots that neither record
                // fills leave the state unchanged, so two empty sets stay NoCompares.
                CompareRecState result = CompareRecState.NoCompares;
                CompareTestState testState = CompareTestState.NeitherHas;
                for (int i = 0; i < m_testReferences.Length; i++) // loss and end face references //
                {
                    testState = CompareTestReference(m_testReferences[i], otherMulti.m_testReferences[i]);
                    result = UpdateCompareRecState(testState, result);
                    // UpdateCompareRecState never moves away from Related, so the scan stops
                    // early.
                    if (result == CompareRecState.Related)
                    {
                        return result;
                    }
                }
                // The optional parts are folded in after the slots under the same rules; the span
                // part takes no part in the comparison.
                testState = CompareOtdrBidirAvgTest(otherMulti);
                result = UpdateCompareRecState(testState, result);
                if (result == CompareRecState.Related)
                {
                    return result;
                }
                testState = CompareRecertData(otherMulti);
                return UpdateCompareRecState(testState, result);
            }
            else if (otherRecRefInfo is ResultSingleTestReference)
            {
                ResultSingleTestReference otherSingle = otherRecRefInfo as ResultSingleTestReference;
                // A multi record that names the single record's hash in any slot counts as
                // DerivedFrom it. This mirrors the IsBaseOf answer the single kind gives in the
                // other direction.
                long searchForHash = otherSingle.GetHashID();
                // is this a base, derived, or independent record //
                foreach (TestReference testRef in m_testReferences)
                {
                    if (testRef == null)
                    {
                        continue;
                    }
                    if (searchForHash == testRef.RecHash1 || searchForHash == testRef.RecHash2)
                    {
                        return CompareRecState.DerivedFrom;
                    }
                }
                return CompareRecState.Independent;
            }
            return CompareRecState.NoCompares;
        }

        /// <summary>
        /// Classifies one slot pair: NeitherHas when both are null, and OnlyMeHas or OnlyOtherHas
        /// when only one is. Otherwise it is Duplicate or Different according to
        /// TestReference.IsDuplicate.
        /// </summary>
        private CompareTestState CompareTestReference(TestReference myTestRef, TestReference otherTestRef)
        {
            if (otherTestRef == null)
            {
                if (myTestRef != null)
                {
                    return CompareTestState.OnlyMeHas;
                }
                return CompareTestState.NeitherHas;
            }
            if (myTestRef == null)
            {
                if (otherTestRef != null)
                {
                    return CompareTestState.OnlyOtherHas;
                }
                return CompareTestState.NeitherHas;
            }
            if (myTestRef.IsDuplicate(otherTestRef))
            {
                return CompareTestState.Duplicate;
            }
            return CompareTestState.Different;
        }

        /// <summary>
        /// When both sets hold a bidirectional-average test, the test objects themselves are not
        /// compared. They count as Duplicate when the OtdrEnd1 and OtdrEnd2 slots are each empty on
        /// both sides or duplicates. Otherwise, including when only one side fills one of those
        /// slots, they are Different.
        /// </summary>
        private CompareTestState CompareOtdrBidirAvgTest(ResultMultiTestReferences other)
        {
            // A null set behaves like a set without this test.
            ISerializableResultTest otherOtdrBidirAvgTest = other == null ? null : other.m_otdrBidirAvgTest;
            if (otherOtdrBidirAvgTest == null)
            {
                if (m_otdrBidirAvgTest != null)
                {
                    return CompareTestState.OnlyMeHas;
                }
                return CompareTestState.NeitherHas;
            }
            if (m_otdrBidirAvgTest == null)
            {
                if (otherOtdrBidirAvgTest != null)
                {
                    return CompareTestState.OnlyOtherHas;
                }
                return CompareTestState.NeitherHas;
            }

            TestID[] testIds = { TestID.OtdrEnd1, TestID.OtdrEnd2 };
            foreach (TestID testId in testIds)
            {
                TestReference myTestRef = GetTestReference(testId);
                TestReference otherTestRef = other.GetTestReference(testId);
                CompareTestState state = CompareTestReference(myTestRef, otherTestRef);
                if (state == CompareTestState.NeitherHas || state == CompareTestState.Duplicate) { continue; }
                return CompareTestState.Different;
            }

            return CompareTestState.Duplicate;
        }

        /// <summary>
        /// When both sets hold recert data, they are Different if either end's data is present on
        /// one side only or has another LimitName. They are also Different if the LossEnd1 or
        /// LossEnd2 slots differ, under the same rule as for the bidirectional test. Otherwise they
        /// are Duplicate.
        /// </summary>
        private CompareTestState CompareRecertData(ResultMultiTestReferences other)
        {
            FiberRecertResult otherLossRecertData = other == null ? null : other.m_lossRecertData;
            if (otherLossRecertData == null)
            {
                if (m_lossRecertData != null)
                {
                    return CompareTestState.OnlyMeHas;
                }
                return CompareTestState.NeitherHas;
            }
            if (m_lossRecertData == null)
            {
                if (otherLossRecertData != null)
                {
                    return CompareTestState.OnlyOtherHas;
                }
                return CompareTestState.NeitherHas;
            }

            // compare end data //
            FiberEnd[] endIDs = { FiberEnd.End1, FiberEnd.End2 };
            foreach (FiberEnd endID in endIDs)
            {
                FiberEndRecertResult myEndData = m_lossRecertData.GetEndData(endID);
                FiberEndRecertResult otherEndData = otherLossRecertData.GetEndData(endID);
                // An end missing on both sides is skipped, and only LimitName is compared for the
                // ends.
                if (myEndData != null || otherEndData != null)
                {
                    if (myEndData == null || otherEndData == null)
                    {
                        return CompareTestState.Different;
                    }
                    if (myEndData.LimitName != otherEndData.LimitName)
                    {
                        return CompareTestState.Different;
                    }
                }
            }

            // compare linked test data //
            TestID[] testIds = { TestID.LossEnd1, TestID.LossEnd2 };
            foreach (TestID testId in testIds)
            {
                TestReference myTestRef = GetTestReference(testId);
                TestReference otherTestRef = other.GetTestReference(testId);
                CompareTestState state = CompareTestReference(myTestRef, otherTestRef);
                if (state == CompareTestState.NeitherHas) { continue; }
                if (state == CompareTestState.Duplicate) { continue; }
                return CompareTestState.Different;
            }

            return CompareTestState.Duplicate;
        }

        /// <summary>
        /// Folds one part's outcome into the running record state. From NoCompares, the first
        /// filled part sets the state. A mix of directions, or of shared and differing data,
        /// becomes Related. For example, Duplicate followed by OnlyMeHas gives DerivedFrom, and a
        /// later OnlyOtherHas gives Related. NeitherHas, and any pair without a case here, keeps
        /// the current state.
        /// </summary>
        private CompareRecState UpdateCompareRecState(CompareTestState testCompState, CompareRecState recCompState)
        {
            switch (recCompState)
            {
                case CompareRecState.NoCompares:
                    switch (testCompState)
                    {
                        case CompareTestState.Duplicate:
                            return CompareRecState.Duplicate;
                        case CompareTestState.Different:
                            return CompareRecState.Independent;
                        case CompareTestState.OnlyOtherHas:
                            return CompareRecState.IsBaseOf;
                        case CompareTestState.OnlyMeHas:
                            return CompareRecState.DerivedFrom;
                    }
                    break;
                case CompareRecState.Duplicate:
                    switch (testCompState)
                    {
                        case CompareTestState.Different:
                            return CompareRecState.Related;
                        case CompareTestState.OnlyOtherHas:
                            return CompareRecState.IsBaseOf;
                        case CompareTestState.OnlyMeHas:
                            return CompareRecState.DerivedFrom;
                    }
                    break;
                // Once the records differ, only a shared part makes them Related; a part that only
                // one side has leaves them Independent.
                case CompareRecState.Independent:
                    switch (testCompState)
                    {
                        case CompareTestState.Duplicate:
                            return CompareRecState.Related;
                    }
                    break;
                // DerivedFrom holds while this record adds parts or shares them; a part that
                // differs, or that only the other has, turns it into Related.
                case CompareRecState.DerivedFrom:
                    switch (testCompState)
                    {
                        case CompareTestState.Different:
                        case CompareTestState.OnlyOtherHas:
                            return CompareRecState.Related;
                    }
                    break;
                // The mirror of DerivedFrom: a part that differs, or that only this record has,
                // turns it into Related.
                case CompareRecState.IsBaseOf:
                    switch (testCompState)
                    {
                        case CompareTestState.Different:
                        case CompareTestState.OnlyMeHas:
                            return CompareRecState.Related;
                    }
                    break;
            }
            return recCompState;
        }

        /// <summary>
        /// True only when the slot for testRef's type holds a reference with the same type and the
        /// same two hashes.
        /// </summary>
        public bool ContainsTestReference(TestReference testRef)
        {
            if (testRef == null)
            {
                return false;
            }

            TestReference myTestRef = GetTestReference(testRef.TestType);
            if (myTestRef == null)
            {
                return false;
            }
            return myTestRef.IsDuplicate(testRef);
        }

        /// <summary>
        /// Returns the filled slots in slot order as a new list; an empty set gives an empty list,
        /// not null.
        /// </summary>
        public System.Collections.Generic.List<TestReference> GetTestReferenceList()
        {
            System.Collections.Generic.List<TestReference> result = new System.Collections.Generic.List<TestReference>(m_testReferences.Length);
            for (int i = 0; i < m_testReferences.Length; i++)
            {
                if (m_testReferences[i] == null)
                {
                    continue;
                }
                result.Add(m_testReferences[i]);
            }

            return result;
        }

        /// <summary>
        /// The layout is the Int16 tag 2 and an Int16 count, then each reference as an Int16 type
        /// plus its parameters. Next comes a bool and the packed bidirectional-average test when
        /// present, then a bool and the packed recert data when present. Returns null if any part
        /// fails to pack.
        /// </summary>
        public override byte[] Pack()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((Int16)RefType.Multi);

            System.Collections.Generic.List<TestReference> testReferences = GetTestReferenceList();
            // The count is written as Int16, and Unpack needs it before it can read the
            // references.
            bw.Write((Int16)testReferences.Count);
            for (int i = 0; i < testReferences.Count; i++)
            {
                if (!testReferences[i].Pack(bw))
                {
                    return null;
                }
            }

            bool hasOtdrBidirAvg = m_otdrBidirAvgTest != null;
            bw.Write(hasOtdrBidirAvg);
            if (hasOtdrBidirAvg)
            {
                byte[] otdrBidirAvgData = m_otdrBidirAvgTest.Pack();
                if (otdrBidirAvgData == null)
                {
                    return null;
                }
                // Written as raw bytes with no length prefix, so on reading, the test's own Unpack
                // must know where its data ends.
                bw.Write(otdrBidirAvgData);
            }

            bool hasRecert = m_lossRecertData != null;
            bw.Write(hasRecert);
            if (hasRecert)
            {
                byte[] lossRecertData = m_lossRecertData.Pack();
                if (lossRecertData == null)
                {
                    return null;
                }
                bw.Write(lossRecertData);
            }

            bw.Flush();

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();
            ms.Dispose();

            return result;
        }

        /// <summary>
        /// Reads the layout Pack writes, after the tag already consumed by the base Unpack. Returns
        /// false as soon as a part fails, keeping whatever was read before it.
        /// </summary>
        public bool Unpack(BinaryReader reader)
        {
            if (reader == null)
            {
                return false;
            }

            int count = (int)reader.ReadInt16();
            System.Collections.Generic.List<TestReference> testReferences = new System.Collections.Generic.List<TestReference>(count);
            for (int i = 0; i < count; i++)
            {
                TestReference testRef = new TestReference();
                if (!testRef.UnPack(reader))
                {
                    return false;
                }
                testReferences.Add(testRef);
            }
            // The references go through AddTestReferences, so each lands in its type's slot and
            // the merged flag is recomputed rather than read from the bytes.
            AddTestReferences(testReferences);

            if (reader.ReadBoolean())
            {
                // The leading Int16 of the packed test decides which class to create. The position
                // is saved so the stream can be rewound and that class can read the Int16 itself.
                long position = reader.BaseStream.Position;
                int id = (int)reader.ReadInt16();
                // An id defined in ResultStatus selects OtdrBidirAvgTest, and the value 1776
                // selects an OtdrTest of the OtdrBidirAvg type.
                if (Enum.IsDefined(typeof(ResultStatus), id))
                {
                    m_otdrBidirAvgTest = new OtdrBidirAvgTest();
                }
                else if (id == 1776)
                {
                    m_otdrBidirAvgTest = new OtdrTest(TestIDFiber.OtdrBidirAvg);
                }
                reader.BaseStream.Seek(position, SeekOrigin.Begin);
                if (!m_otdrBidirAvgTest.Unpack(reader))
                {
                    return false;
                }
            }

            if (reader.ReadBoolean())
            {
                m_lossRecertData = new FiberRecertResult();
                if (!m_lossRecertData.Unpack(reader))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion Operations

    } // end class ResultMultiTestReferences //

    /// <summary>
    /// One link from a result to a source record for one test type: the type, plus a parameter
    /// collection holding one or two record hashes and up to two wavelengths.
    /// </summary>
    public class TestReference
    {
        #region TestReference ParamID Enums
        /// <summary>
        /// Keys into m_params; changing the numbers changes which stored parameter each property
        /// reads.
        /// </summary>
        public enum ParamID
        {
            NotSet = 0,
            TestType = 1,
            RecHash1 = 2,
            RecHash2 = 3,
            WaveLength1 = 4,
            WaveLength2 = 5,
        }
        #endregion // TestReference ParamID Enums

        #region Members
        private TestID m_testType;
        private ParamCollection m_params;
        #endregion

        #region Construction / Management
        /// <summary>
        /// -1 marks an unset hash; IsRecHash1Set and IsRecHash2Set treat 0 the same way.
        /// </summary>
        public TestReference()
        {
            m_params = new ParamCollection();
            TestType = TestID.NotSet;
            RecHash1 = -1;
            RecHash2 = -1;
        }
        /// <summary>
        /// A reference to one record sets only the first hash and leaves the second at -1.
        /// </summary>
        public TestReference(TestID testType, Int64 hash)
        {
            m_params = new ParamCollection();
            TestType = testType;
            RecHash1 = hash;
            RecHash2 = -1;
        }
        #endregion // Construction / Management

        #region Methods
        /// <summary>
        /// The parameter collection is cloned, so the copy's hashes and wavelengths can change on
        /// their own; the defaults set by the constructor are replaced by that clone.
        /// </summary>
        public TestReference Clone()
        {
            TestReference result = new TestReference();
            result.m_params = m_params.Clone();
            result.m_testType = m_testType;
            return result;
        }
        #endregion // Methods

        #region Accessors
        public TestID TestType
        {
            get { return m_testType; }
            set { m_testType = value; }
        }
        
        public Int64 RecHash1   	
        {
            get { return (Int64)m_params[(int)ParamID.RecHash1]; }
            set { m_params.SetValue((int)ParamID.RecHash1, value); }
        }

        public Int64 RecHash2   	
        {
            get { return (Int64)m_params[(int)ParamID.RecHash2]; }
            set { m_params.SetValue((int)ParamID.RecHash2, value); }
        }

        public bool ContainsValidHash()
        {
            return IsRecHash1Set() || IsRecHash2Set();
        }

        /// <summary>
        /// Both -1, the constructor default, and 0 count as unset.
        /// </summary>
        public bool IsRecHash1Set()
        {
            return (RecHash1 != -1 && RecHash1 != 0);
        }

        public bool IsRecHash2Set()
        {
            return (RecHash2 != 0 && RecHash2 != -1);
        }
        #endregion // Accessors

        #region WaveLengths
        public int WaveLength1
        {
            get { return (int)m_params[(int)ParamID.WaveLength1]; }
            set { m_params.SetValue((int)ParamID.WaveLength1, value); }
        }

        public int WaveLength2
        {
            get { return (int)m_params[(int)ParamID.WaveLength2]; }
            set { m_params.SetValue((int)ParamID.WaveLength2, value); }
        }
        #endregion // WaveLengths

        #region Operations
        /// <summary>
        /// Equal type and both equal hashes make a duplicate; the wavelengths take no part.
        /// </summary>
        public bool IsDuplicate(TestReference other)
        {
            if (other == null)
            {
                return false;
            }
            if (m_testType != other.m_testType)
            {
                return false;
            }
            if (RecHash1 != other.RecHash1)
            {
                return false;
            }
            if (RecHash2 != other.RecHash2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null if the parameters fail to serialize.
        /// </summary>
        public byte[] Pack()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            
            // The two-byte test type comes first, then the parameters, as in Pack(BinaryWriter)
            // and as UnPack(byte[]) reads them.
            bw.Write((Int16)m_testType);
            if (m_params.Serialize(bw) == SerializeStatus.OK)
            {
                bw.Flush();
                return ms.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Writes into the caller's stream without flushing; ResultMultiTestReferences.Pack calls
        /// it for each slot.
        /// </summary>
        public bool Pack(BinaryWriter bw)
        {
            bw.Write((Int16)m_testType);
            return m_params.Serialize(bw) == SerializeStatus.OK;
        }

        /// <summary>
        /// A type number not defined in TestID becomes NotSet rather than failing. The result
        /// reports only whether the parameters deserialized.
        /// </summary>
        public bool UnPack(byte[] data)
        {
            bool result = false;
            if (data != null)
            {
                MemoryStream ms = new MemoryStream(data);
                BinaryReader br = new BinaryReader(ms);
                int idNum = (Int16)br.ReadInt16();
                if (Enum.IsDefined(typeof(TestID), (int)idNum))
                {
                    m_testType = (TestID)idNum;
                }
                else
                {
                    m_testType = TestID.NotSet;
                }
                // A new collection replaces the old one, so no earlier values survive a read.
                m_params = new ParamCollection();
                result = m_params.Deserialize(br) == SerializeStatus.OK;
                ms.Dispose();
            }
            
            return result;
        }

        /// <summary>
        /// Reads the same fields as UnPack(byte[]), but from the caller's reader. It leaves the
        /// reader after this reference so the next one can follow. Returns false for a null reader.
        /// </summary>
        public bool UnPack(BinaryReader br)
        {
            if (br != null)
            {
                int idNum = (Int16)br.ReadInt16();
                if (Enum.IsDefined(typeof(TestID), (int)idNum))
                {
                    m_testType = (TestID)idNum;
                }
                else
                {
                    m_testType = TestID.NotSet;
                }
                m_params = new ParamCollection();
                return m_params.Deserialize(br) == SerializeStatus.OK;
            }

            return false;
        }
        #endregion // Operations

    } // end class TestReference //

    /// <summary>
    /// Maps record hashes to TestRecord objects; a null value marks a hash that is known but whose
    /// record has not been added.
    /// </summary>
    public class ResultReferenceCache
    {
        #region Construction / Management
        public ResultReferenceCache()
        {
            m_testRecCache = new System.Collections.Generic.Dictionary<long, TestRecord>();
        }
        #endregion Construction / Management

        #region Record Cache
        /// <summary>
        /// Adds the hash with a null record only when it is absent, so a record already stored is
        /// kept.
        /// </summary>
        public void AddHashID(Int64 hashID)
        {
            if (!m_testRecCache.ContainsKey(hashID))
            {
                m_testRecCache.Add(hashID, null);
            }
        }

        /// <summary>
        /// Adds the record for the hash or replaces the one already there.
        /// </summary>
        public void AddTestRecord(Int64 hashID, TestRecord testRec)
        {
            AddHashID(hashID);
            m_testRecCache[hashID] = testRec;
        }

        /// <summary>
        /// Null both for an unknown hash and for a hash added without a record, so the result alone
        /// cannot tell these apart.
        /// </summary>
        public TestRecord GetTestRecord(Int64 hashID)
        {
            if (m_testRecCache.ContainsKey(hashID))
            {
                return m_testRecCache[hashID];
            }
            return null;
        }

        /// <summary>
        /// Copies every key into a new list, with or without a stored record.
        /// </summary>
        public System.Collections.Generic.List<Int64> GetHashList()
        {
            System.Collections.Generic.List<Int64> result = new System.Collections.Generic.List<Int64>();
            foreach (System.Collections.Generic.KeyValuePair<Int64, TestRecord> kvp in m_testRecCache)
            {
                result.Add(kvp.Key);
            }
            return result;
        }
        #endregion Record Cache

        #region Members
        private System.Collections.Generic.Dictionary<Int64, TestRecord> m_testRecCache;
        #endregion Members

    } // end class ResultReferenceCache //
}
