using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class TestRecordMultiRefFiber : TestRecord, IFiberResult, IFiberImageResult, IMpoImageResult, IMpoLossResult, IOtdrResult, INetworkResult
    {
        private TesterInterfaceBase.ResultReferenceCache m_resultCache;

        public TestRecordMultiRefFiber()
            : base()
        {
        }

        public override bool HasSerializedResult()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData != null)
            {
                if (m_resultInterface != null)
                {
                    ResultMultiTestReferences result_reference = metaData.ResultTestReferences as ResultMultiTestReferences;
                    if (result_reference != null)
                    {
                        // The record counts as serialized as soon as any one referenced hash
                        // resolves to stored binary data. An empty hash list returns false.
                        List<long> hash_id_list = result_reference.GetUniqueHashIDList();
                        if (hash_id_list != null)
                        {
                            foreach (long hash_id_long in hash_id_list)
                                if (m_resultInterface.GetBinary(hash_id_long) != null)
                                    return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool HasMultiTest() { return false; }
        public bool HasMultiTest(FiberEnd end) { return false; }
        public MultiFiberTest GetMultiTest(FiberEnd end) { return null; }

        public bool HasOtdrBidirAvgTable()
        {
            var result_ref = GetResultMultiTestReferences();
            // The second null check is redundant with the type test, which already returns false
            // for null. True is returned only when the stored averaged test is the table form.
            return result_ref != null
                && result_ref.OtdrBidirAvgTest != null
                && result_ref.OtdrBidirAvgTest as OtdrBidirAvgTest != null;
        }

        public bool HasOtdrBidirAvgTest()
        {
            var result_ref = GetResultMultiTestReferences();
            // The conditional operator binds more loosely than &&. So when references exist and
            // hold an averaged test, the result is whether that test is an OtdrTest. Otherwise the
            // result falls back to whether a BidirAvg OTDR brief is present.
            return result_ref != null
                && result_ref.OtdrBidirAvgTest != null
                ? result_ref.OtdrBidirAvgTest as OtdrTest != null
                : HasOtdrTest(FiberEnd.BidirAvg);
        }

        public OtdrBidirAvgTest GetOtdrBidirAvgTable()
        {
            var result_ref = GetResultMultiTestReferences();
            return result_ref != null
                ? result_ref.OtdrBidirAvgTest as OtdrBidirAvgTest
                : null;
        }

        /// <summary>
        /// Gets the span tester from the end 1 or end 2 test if available
        /// </summary>
        /// <returns>OTDR span connector or null</returns>
        public OtdrSpan GetSpanTester()
        {
            // End1 is preferred; End2 is used only when End1's record cannot be loaded.
            TestRecord trec = GetResult(TestID.OtdrEnd1);
            if (trec == null)
                trec = GetResult(TestID.OtdrEnd2);
            IOtdrResult otdr_iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (otdr_iface == null)
                return null;
            return otdr_iface.GetSpanTester();
        }

        /// <summary>
        /// Gets the bidir averaged OTDR test from the referenced result or from the multi-reference info.
        /// </summary>
        private ISerializableResultTest GetOtdrBidirAvg()
        {
            ISerializableResultTest otdrBidirAvg = null;
            TestRecord trec = GetResult(TestID.OtdrBidirAvg);
            IOtdrResult otdr_iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (otdr_iface != null)
            {
                RecordMetaData recmeta = GetMetaData();
                // A span defined on this record is copied onto the referenced record's metadata
                // before the averaged trace is read, so the trace reflects that span.
                if (recmeta != null && recmeta.IsOtdrSpan)
                {
                    RecordMetaData trmeta = trec.GetMetaData();
                    if (trmeta != null)
                        trmeta.OtdrSpan = recmeta.OtdrSpan;
                }
                otdrBidirAvg = otdr_iface.GetOtdrTest(FiberEnd.BidirAvg);
            }
            var result_ref = GetResultMultiTestReferences();
            // If no stored averaged test is found, this falls back to the averaged test held
            // directly in the multi-reference info, for example one attached by
            // AddOtdrBidirAvgTest.
            if (otdrBidirAvg == null)
                otdrBidirAvg = result_ref != null ? result_ref.OtdrBidirAvgTest : null;
            if (otdrBidirAvg as OtdrTest != null)
            {
                var otdr = (OtdrTest)otdrBidirAvg;
                var briefs = GetResultBriefRaw();
                if (otdr != null && briefs != null)
                    otdr.Brief = briefs[TestID.OtdrBidirAvg];
            }

            return otdrBidirAvg; // may be null!
        }

        /// <summary>
        /// Generate avg bidir report from E1 and E2 reports.  This function will be called
        /// when user wants to create avg bidir before the automatic avg bidir was created
        /// during the test.  The following functions use this information for trace comparisons
        /// and sparse limit optimizer which only attempt to create avg after missing avg is
        /// detected.  This is done in order to yield faster gui results when avg bidir doesn't
        /// already exist.
        /// Define this in a separate function in order to remove direct dependencies on TestMgr.
        /// </summary>
        /// <returns>Resulting status of operation: Success, Failed, Redundant, etc</returns>
        public OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult()
        {
            // If an averaged test already exists, it is wrapped and returned, and no new one is
            // generated.
            ISerializableResultTest otdrBidirAvg = GetOtdrBidirAvg();
            if (otdrBidirAvg != null)
                return new OtdrBidirAvgGenStatus(otdrBidirAvg);

            TestRecord trecE1 = GetResult(TestID.OtdrEnd1);
            TestRecord trecE2 = GetResult(TestID.OtdrEnd2);
            IOtdrResult otdr_iface1 = (trecE1 != null) ? trecE1.GetOtdrInterface() : null;
            IOtdrResult otdr_iface2 = (trecE2 != null) ? trecE2.GetOtdrInterface() : null;
            if (otdr_iface1 == null || otdr_iface2 == null)
                return new OtdrBidirAvgGenStatus(ErrorID.OtdrBidirAvgFailed);

            if (otdr_iface1 == otdr_iface2)
                return otdr_iface1.GenerateOtdrBidirAvgFromResult();   // fail condition is returned above!
            // When the ends are in separate records, End1's record does the averaging and is
            // handed End2's record.
            return otdr_iface1.GenerateOtdrBidirAvgFromResult(trecE2);
        }

        /// <summary>
        /// Generate avg bidir report from E1 and E2 reports.  This function will be called
        /// when user wants to create avg bidir at the time of summarize so user doesn't
        /// have to do it manually.
        /// </summary>
        /// <param name="testRecEnd2">OTDR test record for end 2</param>
        /// <returns>If end2 not passed in, NULL is returned.
        /// Resulting status of operation: Success, Failed, Redundant, etc
        /// </returns>
        public OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult(TestRecord testRecEnd2)
        {
            // Without an End2 record there is nothing to average, so null is returned rather than
            // a failure status.
            if (testRecEnd2 == null)
                return null;

            ISerializableResultTest otdrBidirAvg = GetOtdrBidirAvg();
            if (otdrBidirAvg != null)
                return new OtdrBidirAvgGenStatus(otdrBidirAvg);

            TestRecord tRecEnd1 = GetResult(TestID.OtdrEnd1);
            IOtdrResult otdr_iface = (tRecEnd1 != null) ? tRecEnd1.GetOtdrInterface() : null;
            if (otdr_iface != null)
                return otdr_iface.GenerateOtdrBidirAvgFromResult(testRecEnd2);

            // This method returns null, not a failure status, when the End1 record cannot be
            // loaded. Callers must handle both forms.
            return null;
        }

        /// <summary>
        /// Replaces the OtdrBidirAvg test object (if it exists) otherwise add new.
        /// </summary>
        /// <param name="bidirAvgOtdr">New OTDR bidir averaged test</param>
        public void SetOtdrBidirAvgTest(OtdrBidirAvgTest bidirAvgOtdr)
        {
            var resultRef = GetResultMultiTestReferences();
            if (resultRef != null)
                resultRef.OtdrBidirAvgTest = bidirAvgOtdr;
        }

        public OtdrBidirAvgGenStatus AddOtdrBidirAvgTest()
        {
            using (Log.StartContext("TestRecordMultiRefFiber Is Adding Otdr Bidir Avg Test"))
            {
                // If an averaged table already exists, the method returns without building a new
                // one. The NotSet status signals that nothing was added.
                if (HasOtdrBidirAvgTable())
                    return new OtdrBidirAvgGenStatus(ErrorID.NotSet);

                ResultBrief briefs = m_metaData?.Brief;
                if (briefs == null)
                {
                    Log.ErrMsg("Test record in wrong state.  Missing Result Brief");
                    return new OtdrBidirAvgGenStatus(ErrorID.InternalErr);
                }

                OtdrTest otdr1 = GetOtdrTest(FiberEnd.End1);
                OtdrTest otdr2 = GetOtdrTest(FiberEnd.End2);
                if (otdr1 == null || otdr2 == null)
                {
                    Log.ErrMsg("Missing one or both OTDR tests");
                    return new OtdrBidirAvgGenStatus(ErrorID.InternalErr);
                }

                TestBrief otdr1_brief = briefs[TestID.OtdrEnd1];
                TestBrief otdr2_brief = briefs[TestID.OtdrEnd2];
                if (otdr1_brief == null || otdr2_brief == null)
                {
                    Log.ErrMsg("Missing OTDR brief");
                    return new OtdrBidirAvgGenStatus(ErrorID.InternalErr);
                }

                var multirefInfo = GetResultMultiTestReferences();
                if (multirefInfo == null)
                {
                    Log.ErrMsg("Missing Result Multireference info");
                    return new OtdrBidirAvgGenStatus(ErrorID.InternalErr);
                }

                // Generate new avg test  
                OtdrBidirAvgGenStatus status = GenerateOtdrBidirAvgFromResult();
                // If failure due to previously existing OtdrBidirAvgTest, don't continue
                if (status.OtdrBidirAvgTest == null)
                {
                    // Check for specific errors
                    if (status.SpecificErrorIsSet)
                        return status;

                    // OK, generation is truly failed.  Identify the culprint results.
                    // These results should be a replication from first test generation

                    for (int idx = 0; idx < otdr1.GetWarningCount(); idx++)
                        status.SetError(otdr1.GetWarning(idx), FiberEnd.End1);

                    for (int idx = 0; idx < otdr2.GetWarningCount(); idx++)
                        status.SetError(otdr2.GetWarning(idx), FiberEnd.End2);

                    // Warnings on either end trace are reported as the reason generation failed,
                    // and they take priority over the fatal checks below.
                    if (status.ErrorIsSet)
                        return status;

                    // Check the possible failure cases fatal errors

                    // check limits are the same
                    string limit1 = otdr1_brief.MetaData.LimitName;
                    string limit2 = otdr2_brief.MetaData.LimitName;
                    // Averaging requires both ends to have been measured against the same named
                    // limit.
                    if (limit1 != limit2)
                    {
                        Log.ErrMsg("Otdr End1 and End2 limits are different", $"End1={limit1}  End2={limit2}");
                        return new OtdrBidirAvgGenStatus(ErrorID.MergedInconsistentLimit);
                    }

                    // OTDR End or Receive event tests
                    bool foundOIL = false;
                    // The loop walks the End2 merged events from last to first. The search stops
                    // at the first Tail, End or HiddenEnd event found. A Tail event counts only
                    // when its measured loss is good. A Tail with bad or missing loss breaks out
                    // of the inner loop without setting the flag, so the search moves on to the
                    // next earlier merged event.
                    for (int idx = otdr2.GetMergedEventCount() - 1; idx >= 0; idx--)
                    {
                        var evMrg = otdr2.GetMergedEvent(idx);
                        if (evMrg != null)
                        {
                            for (int evIdx = 0; evIdx < evMrg.EventCount; evIdx++)
                            {
                                var ev = evMrg.GetEvent(evIdx);
                                if (ev != null)
                                {
                                    if (ev.Type == OtdrEvent.EventType.Tail)
                                    {
                                        if (ev.Loss != null && ev.Loss.Measured != null && ev.Loss.Measured.IsGood)
                                        {
                                            foundOIL = true;
                                            break;
                                        }
                                        else
                                        {
                                            Log.ErrMsg("Otdr has a receive event but quality is not good");
                                            break;
                                        }
                                    }
                                    else if (ev.Type == OtdrEvent.EventType.End || ev.Type == OtdrEvent.EventType.HiddenEnd)
                                    {
                                        foundOIL = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (foundOIL)
                            break;
                    }

                    if (!foundOIL)
                    {
                        Log.ErrMsg("Otdr End2 has missing end event and missing or bad receive event");
                        return new OtdrBidirAvgGenStatus(ErrorID.OtdrBidirAvgNoEndEvent);
                    }

                    // This point is reached only when no warnings were found, the limits match,
                    // and End2 has a usable end event, yet no averaged test was produced.
                    Log.ErrMsg("Platform specific code failed to create bidir averaged test for an unspecified reason");
                    return new OtdrBidirAvgGenStatus(ErrorID.OtdrBidirAvgFailed);
                }

                // Set new avg test
                multirefInfo.OtdrBidirAvgTest = status.OtdrBidirAvgTest;
                // These metadata updates are made only after a new averaged test is attached.
                // Every early return above leaves m_metaData unchanged.
                m_metaData.TestDate = DateTime.Now;
                m_metaData.Bidir = true;

                // Refresh the status.
                m_metaData.Status = CalculateResultStatus(otdr1, otdr2);

                // Add brief into record.
                TestBrief avgBriefTest = status.OtdrBidirAvgTest.Brief;
                if (avgBriefTest != null)
                {
                    // MetaData is picked from most recently tested brief (end2) for end1=>end2 test or (end1) for end2=>end1 test
                    avgBriefTest.MetaData = (otdr2_brief.TestTime > otdr1_brief.TestTime) ? otdr2_brief.MetaData : otdr1_brief.MetaData;
                    briefs.InsertTestBrief(avgBriefTest);
                }

                return status;
            }
        }

        private ResultMultiTestReferences GetResultMultiTestReferences()
        {
            return GetResultTestReferences() as ResultMultiTestReferences;
        }

        /// <summary>
        /// Add new loss tests as a result of recertification.  If both end 1 and end 2
        /// loss tests exist then new loss tests will be added to record and old loss tests
        /// will be deleted
        /// </summary>
        /// <param name="recertData">Recertification data indicating which type or recalculations
        /// need to be applied to the old data</param>
        public void AddRecertData(FiberRecertResult recertData)
        {
            using (Log.StartContext("TestRecordMultiRefFiber Is Adding Loss Recertify Info"))
            {
                if (recertData == null)
                {
                    Log.ErrMsg("recertify info not supplied");
                    return;
                }
                ResultBrief briefs = GetBrief();
                if (briefs == null)
                {
                    Log.ErrMsg("No existing briefs");
                    return;
                }
                if (m_metaData == null)
                {
                    Log.ErrMsg("No existing record meta data");
                    return;
                }
                ResultMultiTestReferences resultInfo = GetResultMultiTestReferences();
                if (resultInfo == null)
                {
                    Log.ErrMsg("Test record is missing result reference info");
                    return;
                }
                // Store the recert data for access to GUI summary results screen
                resultInfo.LossRecertData = recertData;

                // Modify the new briefs to replace Loss End1 and Loss End2 with corrected
                ResultBrief newBriefs = new ResultBrief();
                newBriefs.MediaType = MediaType.Fiber;

                TestBrief newLossBrief1 = null;
                LossTest lossTest1 = GetLossTest(FiberEnd.End1);
                if (lossTest1 != null)
                {
                    // access to old test clears brief
                    lossTest1.Brief = null;
                    // Assigning null to Brief and then reading it back returns a brief rebuilt
                    // from the test's current measurements, not the stored one. Both lines must
                    // stay together and in this order.
                    newLossBrief1 = lossTest1.Brief;
                    if (newLossBrief1 != null)
                    {
                        newLossBrief1.MetaData = GetTestMetaData(TestID.LossEnd1);
                        if (newLossBrief1.MetaData != null)
                        {
                            Cable cable = newLossBrief1.MetaData.CableInfo;
                            if (cable != null && cable.CoreType == FiberCoreType.NotSet)
                                cable.CoreType = lossTest1.CoreSize;
                        }
                    }
                }
                TestBrief newLossBrief2 = null;
                LossTest lossTest2 = GetLossTest(FiberEnd.End2);
                if (lossTest2 != null)
                {
                    // access to old test clears brief
                    lossTest2.Brief = null;
                    // The End2 loss brief is rebuilt the same way as End1: clear Brief, then read
                    // it back to get a freshly built brief.
                    newLossBrief2 = lossTest2.Brief;
                    if (newLossBrief2 != null)
                    {
                        newLossBrief2.MetaData = GetTestMetaData(TestID.LossEnd2);
                        if (newLossBrief2.MetaData != null)
                        {
                            Cable cable = newLossBrief2.MetaData.CableInfo;
                            if (cable != null && cable.CoreType == FiberCoreType.NotSet)
                                cable.CoreType = lossTest2.CoreSize;
                        }
                    }
                }

                // Briefs are copied in their original order, and only the LossEnd1 and LossEnd2
                // entries are swapped for the rebuilt ones. If a loss test could not be loaded,
                // its rebuilt brief is null and that null is what gets added.
                for (int idx = 0; idx < briefs.TestCount; idx++)
                {
                    TestBrief testBrief = briefs[idx];
                    if (testBrief == null) continue;

                    // Replace Loss End1 or Loss End2
                    if (testBrief.TestType == TestID.LossEnd1)
                    {
                        newBriefs.AddTestBrief(newLossBrief1);
                    }
                    else if (testBrief.TestType == TestID.LossEnd2)
                    {
                        newBriefs.AddTestBrief(newLossBrief2);
                    }
                    else
                    {
                        newBriefs.AddTestBrief(testBrief);
                    }
                }

                m_metaData.Brief = newBriefs;
            }

            // These steps run after the logging context has closed. Each early return above leaves
            // the record untouched, but reaching here requires m_metaData and recertData to be
            // non-null.
            m_metaData.Recert = true;
            m_metaData.TestDate = DateTime.Now;
            // The End1 limit name wins unless it is the empty string, in which case End2's limit
            // name is used.
            m_metaData.TestLimit = (recertData.End1.LimitName != "")
                                        ? recertData.End1.LimitName

                                        : recertData.End2.LimitName;

            // Refresh the status.
            m_metaData.Status = CalculateResultStatus();
        }

        /// <summary>
        /// Calculate ResultStatus of TestRecord based on avg bidir otdr tests and test briefs.
        /// If called within the context of TestArchiver.AddTest(), optional parameters may be used
        /// to provide test objects for OTDR End1/End2 results which have not been assigned to the
        /// records yet.
        /// </summary>
        /// <param name="otdrEnd1Test">If passed in, will be used to make ResultStatus</param>
        /// <param name="otdrEnd2Test">If passed in, will be used to make ResultStatus</param>
        /// <returns>Overall test result status</returns>
        public ResultStatus CalculateResultStatus(OtdrTest otdrEnd1Test = null, OtdrTest otdrEnd2Test = null)
        {
            ResultBrief briefs = GetResultBriefRaw();
            if (briefs == null)
                return ResultStatus.NotSet;

            ISerializableResultTest otdrBidirAvg = GetOtdrBidirAvg();
            if (otdrBidirAvg != null)
            {
                if (otdrEnd1Test == null)
                    otdrEnd1Test = GetOtdrTest(FiberEnd.End1);
                if (otdrEnd2Test == null)
                    otdrEnd2Test = GetOtdrTest(FiberEnd.End2);

                // The overall status is the lowest of several values: the averaged trace status,
                // the non-loss status of each end's OTDR test, and the status of every other
                // brief. This only works because a lower ResultStatus value ranks as worse.
                ResultStatus min_result_status = otdrBidirAvg.Status;
                // Both end tests are dereferenced without a null check. This means a bidirectional
                // average is expected to exist only when End1 and End2 OTDR tests can both be
                // loaded.
                ResultStatus tmp_result_status = otdrEnd1Test.GetNonLossStatus();
                if (tmp_result_status < min_result_status)
                    min_result_status = tmp_result_status;
                tmp_result_status = otdrEnd2Test.GetNonLossStatus();
                if (tmp_result_status < min_result_status)
                    min_result_status = tmp_result_status;
                foreach (TestBrief briefTest in briefs)
                {
                    TestID testID = briefTest.TestType;
                    // The individual OTDR end briefs and the averaged table brief are skipped here
                    // because OTDR status was already folded in above: non-loss status from each
                    // end, and overall status from the average.
                    if (testID == TestID.OtdrEnd1 || testID == TestID.OtdrEnd2 || testID == TestID.OtdrBidirAvgTable)
                        continue;
                    tmp_result_status = briefTest.GetTestStatus();
                    if (tmp_result_status < min_result_status)
                        min_result_status = tmp_result_status;
                }

                return min_result_status;
            }

            // Use results in brief
            return briefs.Status;
        }

        /// <summary>
        /// Gets the hash id
        /// </summary>
        /// <param name="type">Type of test</param>
        /// <param name="idx">0=primary hash, 1=second reference</param>
        /// <returns>2 64-bit hashes assigned to/from this TestRecord</returns>
        public long GetHashID(TestID type, int idx)
        {
            // Only indexes 0 and 1 are valid. Any other index, or a record without
            // multi-references, yields 0, which GetResult treats as "no reference".
            if (idx == 0 || idx == 1)
            {
                ResultMultiTestReferences resultInfo = GetResultMultiTestReferences();
                if (resultInfo != null)
                {
                    if (idx == 0)
                        return ((IResultTestReferences)resultInfo).GetHashID(type);
                    return resultInfo.GetHashID2(type);
                }
            }
            return 0;
        }

        public long GetHashID(TestID testType)
        { return GetHashID(testType, 0); }

        public void ClearResultCache()
        {
            m_resultCache = null;
        }

        /// <summary>
        /// Store a referenced test record in the cache, usually so that it will not have to
        /// be re-read from a subordinate file when read again.
        /// </summary>
        /// <param name="hashID">Key into the cache</param>
        /// <param name="testRec">TestRecord to store into the cache</param>
        public void CacheReferencedTestRecord(long hashID, TestRecord testRec)
        {
            if (m_resultCache == null)
            {
                m_resultCache = new ResultReferenceCache();
            }
            else if (m_resultCache.GetTestRecord(hashID) != null)
            {
                return;
            }
            m_resultCache.AddTestRecord(hashID, testRec);
        }

        private TestRecord GetResult(TestID type, int idx)
        {
            long hashID = GetHashID(type, idx);
            // Both 0 and -1 mean the reference is empty, so no lookup is attempted.
            if (hashID == 0 || hashID == -1) return null;

            if (m_resultCache == null)
            {
                m_resultCache = new ResultReferenceCache();
            }
            TestRecord testRec = m_resultCache.GetTestRecord(hashID);
            if (testRec == null)
            {
                testRec = m_resultInterface.GetTestRecord(hashID);
                if (testRec != null)
                {
                    RecordMetaData metaData = testRec.GetMetaData();
                    if (metaData != null)
                    {
                        // Records loaded through this container are marked as fiber media before
                        // caching, so every later cache hit returns the marked record.
                        metaData.Media = MediaType.Fiber;
                    }
                    m_resultCache.AddTestRecord(hashID, testRec);
                }
            }
            if (testRec != null)
            {
                // Activate runs on every fetch, both for cache hits and for fresh loads.
                testRec.Activate();
            }

            return testRec;
        }

        public TestRecord GetResult(TestID type)
        { return GetResult(type, 0); }

        public TestRecord GetResult2(TestID type)
        { return GetResult(type, 1); }

        protected override RecordMetaData ExtractMetaDataFromResult()
        {
            // Metadata is not extracted from a result here, because this record holds references
            // rather than a serialized result of its own.
            return null;
        }

        /// <summary>
        /// Get the meta data structure with no FileResultReferences (they're ref'ed directly).
        /// </summary>
        public override TestMetaData GetTestMetaData(TestID testType)
        {
            TestRecord testRec = GetResult(testType);
            if (testRec != null)
            {
                TestMetaData metaData = testRec.GetTestMetaData(testType);
                // In FRM, loss record might contain different limit name for each fiber end.
                // Instead of copying the same data twice in memory, we're just adding LossRecertData
                // to the record, and when external code asks for test record brief, we're putting
                // limit name from that record's loss test to this GetTestMetaData place.
                if (EnumMapper.TestTypeToCategory(testType) == TestIDCategory.FiberLoss)
                {
                    ResultMultiTestReferences resultRef = GetResultMultiTestReferences();
                    FiberRecertResult recertForLoss = resultRef != null ? resultRef.LossRecertData : null;
                    if (metaData != null && recertForLoss != null)
                    {
                        if (testType == TestID.LossEnd1)
                            metaData.LimitName = recertForLoss.End1.LimitName;
                        else if (testType == TestID.LossEnd2)
                            metaData.LimitName = recertForLoss.End2.LimitName;
                    }
                }
                return metaData;
            }
            return null;
        }

        #region IResult Derived Interfaces

        public override IFiberResult GetFiberLossPowerInterface() { return this; }
        public override IOtdrResult GetOtdrInterface() { return this; }
        public override IFiberImageResult GetFiberImageInterface() { return this; }
        public override IMpoImageResult GetMpoImageInterface() { return this; }
        public override IMpoLossResult GetMpoLossInterface() { return this; }
        public override INetworkResult GetNetworkTestInterface() { return this; }

        #endregion // IResult Derived Interfaces

        /// <summary>
        /// Does this record have a Loss test of either end?
        /// </summary>
        /// <returns>true if it has one or more LossTests, false otherwise.</returns>
        public bool HasLossTest()
        {
            // Not only does test really have a Loss test but also the query for the Loss Test
            // as well. Originally, some functions called this to determine if the loss test
            // existed but then assumed it was valid when the query failed. This is a mismatch
            // of logic.
            ResultBrief briefs = GetBrief();
            return briefs != null && (briefs[TestID.LossEnd1] != null || briefs[TestID.LossEnd2] != null || briefs[TestID.LengthOnlyFiber] != null);
        }

        /// <summary>
        /// Does this record have a Loss test on the specified fiber end?
        /// </summary>
        /// <param name="end">Specifies if the end1 or end2 Loss test.</param>
        /// <returns>true if it has a LossTest on that end, false otherwise.</returns>
        public bool HasLossTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.LossEnd1 : TestID.LossEnd2;
            ResultBrief briefs = GetBrief();
            if (briefs == null) return false;

            // A length-only fiber brief counts as an End1 loss test, mirroring the fallback in
            // GetLossTest.
            return briefs[testType] != null || (end == FiberEnd.End1 && briefs[TestID.LengthOnlyFiber] != null);
        }

        /// <summary>
        /// Returns the Loss test from the specified fiber end.
        /// </summary>
        /// <param name="end">Specifies if the end1 or end2 Loss test.</param>
        /// <returns>null if there is no such test or we can't get it.</returns>
        public LossTest GetLossTest(FiberEnd end)
        {
            LossTest returnVal = null;
            TestID testType = (end == FiberEnd.End1) ? TestID.LossEnd1 : TestID.LossEnd2;

            TestRecord trec = GetResult(testType);
            // length only fiber is always base A module A ONLY
            if (trec == null && end == FiberEnd.End1)
                trec = GetResult(TestID.LengthOnlyFiber);
            var iface = (trec != null) ? trec.GetFiberLossPowerInterface() : null;
            if (iface != null)
            {
                returnVal = iface.GetLossTest(end);
                if (returnVal != null)
                {
                    TestRecord trec2 = GetResult2(testType);
                    var iface2 = (trec2 != null) ? trec2.GetFiberLossPowerInterface() : null;
                    LossTest lossTestRef2 = (iface2 != null) ? iface2.GetLossTest(end) : null;
                    if (lossTestRef2 != null)
                    {
                        // The second reference contributes only its first loss measurement, which
                        // is appended to the primary test. Nothing is added when the second record
                        // holds no loss test for the same end.
                        SingleMeasurement SM = lossTestRef2.GetLossMsmt(0);
                        returnVal.AddLossMsmt(SM);
                    }
                    var briefs = GetResultBriefRaw();
                    if (returnVal != null && briefs != null)
                        returnVal.Brief = briefs[testType];

                    var resultRef = GetResultMultiTestReferences();
                    FiberRecertResult recertData = (resultRef != null) ? resultRef.LossRecertData : null;
                    if(recertData != null)
                    {
                        // A tester module named "DTX-GFM" causes the test to be treated as a
                        // multimode 1310 test before the recertified limits are applied.
                        if (returnVal.Brief != null && returnVal.Brief.Tester1 != null &&
                            returnVal.Brief.Tester1.ModuleName == "DTX-GFM")
                            returnVal.IsMultimode1310 = true;

                        var recertEnd = recertData.GetEndData(end);
                        // The trial status starts from the test's current status and only ever
                        // drops. Each measurement that receives a new limit can lower it, but none
                        // can raise it.
                        ResultStatus trialResStatus = returnVal.Status;

                        // update limit for short and long lambda
                        SingleMeasurement[] lossMsmts = { returnVal.GetLossMsmtShortWavelength(), returnVal.GetLossMsmtLongWavelength() };
                        // Index 0 is the short-wavelength measurement and index 1 is the
                        // long-wavelength one. The recertification data is indexed the same way
                        // for limits and statuses.
                        for (ushort idx = 0; idx < 2; idx++)
                        {
                            var lossMsmt = lossMsmts[idx];
                            if (lossMsmt != null)
                            {
                                // remove existing limit and status
                                lossMsmt.RemoveMarginHi();
                                lossMsmt.RemoveLimitHi();
                                // If no recertified limit exists for a measurement, it is left
                                // without a limit and with Invalid status, and the overall status
                                // is not lowered for it.
                                lossMsmt.Status = ResultStatus.Invalid;

                                // update it
                                MeasParam newLossLimit = (recertEnd != null) ? recertEnd.GetLossLimit(idx) : null;
                                if (newLossLimit != null)
                                {
                                    lossMsmt.AddParam(newLossLimit);
                                    lossMsmt.Status = recertEnd.GetLossStatus(idx);
                                    if (lossMsmt.Status < trialResStatus)
                                        trialResStatus = lossMsmt.Status;
                                }
                            }
                        }

                        // firstly we need to update detail limit list which won't be recalculated by the following lines of code
                        if (recertEnd != null)
                            returnVal.SetLengthBasedLimitDetailList(recertEnd.LimitDetailList);

                        // Update Length Measurement
                        SingleMeasurement lengthMsmt = returnVal.LengthMeasurement;
                        if (lengthMsmt != null)
                        {
                            // Everywhere in TestRecord Measurement is changed on object 
                            float measuredMeters = (recertEnd != null) ? ((float)recertEnd.newLengthM) : float.NaN;
                            if (!float.IsNaN(measuredMeters))
                                lengthMsmt.Measured.Value = measuredMeters;

                            // remove limit and status
                            lengthMsmt.RemoveMarginHi();
                            lengthMsmt.RemoveLimitHi();
                            lengthMsmt.Status = ResultStatus.Invalid;

                            // update it
                            MeasParam newLengthLimit = (recertEnd != null) ? recertEnd.LimitLength : null;
                            if (newLengthLimit != null)
                            {
                                lengthMsmt.AddParam(newLengthLimit);
                                lengthMsmt.Status = recertEnd.GetLengthStatus();
                                if (lengthMsmt.Status < trialResStatus)
                                    trialResStatus = lengthMsmt.Status;
                            }
                        }

                        returnVal.Status = trialResStatus;
                    }
                }
            }
            return returnVal;
        }

        public bool HasOtdrTest()
        {
            ResultBrief briefs = GetBrief();
            return briefs != null && (briefs[TestID.OtdrEnd1] != null || briefs[TestID.OtdrEnd2] != null);
        }

        public bool HasOtdrTest(FiberEnd end)
        {
            TestID testType = (TestID)EnumMapper.EndToOtdrTestType(end);
            ResultBrief briefs = GetBrief();
            return briefs != null && briefs[testType] != null;
        }

        public OtdrTest GetOtdrTestUnmodified(FiberEnd end)
        {
            return GetOtdrTest(end, false);
        }

        public OtdrTest GetOtdrTest(FiberEnd end)
        {
            return GetOtdrTest(end, true);
        }

        private OtdrTest GetOtdrTest(FiberEnd end, bool applyModifications)
        {
            TestID testType = (TestID)EnumMapper.EndToOtdrTestType(end);
            if (testType == TestID.OtdrBidirAvg)
                return GetOtdrBidirAvg() as OtdrTest;

            TestRecord trec = GetResult(testType);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
            {
                RecordMetaData recMeta = GetMetaData();
                if ((recMeta != null && recMeta.IsOtdrSpan) && applyModifications)
                {
                    // Sets new test's MetaData span info to the OTDR under result
                    RecordMetaData thisMeta = trec.GetMetaData();
                    if (thisMeta != null)
                        thisMeta.OtdrSpan = recMeta.OtdrSpan;
                }
                // Generate the OTDR test from the file.  Gets a full trace even for large-trace automation
                // unless asked not to, e.g. for plotting or trace retrieval
                OtdrTest otdr = (applyModifications) ? iface.GetOtdrTest(end) : iface.GetOtdrTestUnmodified(end);
                var briefs = GetResultBriefRaw();
                if (otdr != null && briefs != null)
                    otdr.Brief = briefs[testType];

                // When an averaged table is present, the Gainer warning is removed from the
                // individual end traces.
                if (otdr != null && GetOtdrBidirAvgTable() != null && otdr.HasThisWarning(OtdrTest.OtdrWarnings.Gainer))
                {
                    otdr.RemoveWarning(OtdrTest.OtdrWarnings.Gainer);
                }

                // Apply user-created or otherwise event modifications.
                OtdrEventModificationCollection modifications = (recMeta != null) ? recMeta.OtdrEventModifications : null;
                if (modifications != null && applyModifications && otdr != null)
                    otdr.ApplyEventModifications(modifications);
                return otdr;
            }
            return null;
        }

        public OtdrPlotData GetOtdrPlotData(FiberEnd end, bool forceFullData)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.OtdrEnd1 : TestID.OtdrEnd2;
            TestRecord trec = GetResult(testType);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
                return iface.GetOtdrPlotData(end, forceFullData);
            return null;
        }

        public bool LoadBellcoreData(OtdrPlotData plotData, FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.OtdrEnd1 : TestID.OtdrEnd2;
            TestRecord trec = GetResult(testType);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            return iface != null && iface.LoadBellcoreData(plotData, end);
        }

        /// <summary>
        /// Does this record have a Event Map Table test?
        /// </summary>
        /// <returns></returns>
        public bool HasEventMapTest()
        {
            return GetEventMapTest() != null;
        }

        /// <summary>
        /// Returns the Otdr Table test object for the Event Map if the test
        /// was executed.
        /// </summary>
        /// <returns></returns>
        public OtdrTest GetEventMapTest()
        {
            // An averaged trace with an event map table is preferred. Otherwise the first end
            // trace that has one is used, checking End1 and then End2.
            OtdrTest avg = GetOtdrTest(FiberEnd.BidirAvg);
            if (avg != null && avg.HasEventMapTbl)
                return avg;
            // Otherwise return the first otdr test that has an event map table
            foreach (var end in new FiberEnd[] { FiberEnd.End1, FiberEnd.End2 })
            {
                TestIDFiber ttype = EnumMapper.EndToOtdrTestType(end);
                TestRecord trec = GetResult((TestID)ttype);
                IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
                OtdrTest test = (iface != null) ? iface.GetOtdrTest(end) : null;
                if (test != null && test.HasEventMapTbl)
                    return test;
            }
            return null;
        }

        public bool HasPowerTest()
        {
            ResultBrief briefs = GetBrief();
            return briefs != null && (briefs[TestID.PowerEnd1] != null || briefs[TestID.PowerEnd2] != null);
        }

        public bool HasPowerTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.PowerEnd1 : TestID.PowerEnd2;
            ResultBrief briefs = GetBrief();
            return briefs != null && briefs[testType] != null;
        }

        public PowerTest GetPowerTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.PowerEnd1 : TestID.PowerEnd2;

            TestRecord trec = GetResult(testType);
            IFiberResult iface = (trec != null) ? trec.GetFiberLossPowerInterface() : null;
            if (iface != null)
            {
                PowerTest test = iface.GetPowerTest(end);
                ResultBrief briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                    test.Brief = briefs[testType];
                return test;
            }
            return null;
        }

        public bool HasChannelMapTest()
        {
            ResultBrief briefs = GetBrief();
            return briefs != null && briefs[TestID.ChannelMap] != null;
        }

        public ChannelMapTest GetChannelMapTest()
        {
            TestRecord trec = GetResult(TestID.ChannelMap);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
            {
                ChannelMapTest test = iface.GetChannelMapTest();
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                    test.Brief = briefs[TestID.ChannelMap];
                return test;
            }
            return null;
        }

        public OtdrTest GetChannelMapOtdrTest()
        {
            TestRecord trec = GetResult(TestID.ChannelMap);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
            {
                OtdrTest test = iface.GetChannelMapOtdrTest();
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                    test.Brief = briefs[TestID.ChannelMap];
                return test;
            }
            return null;
        }

        public OtdrPlotData GetChannelMapPlotData()
        {
            TestRecord trec = GetResult(TestID.ChannelMap);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
            {
                return iface.GetChannelMapPlotData();
            }
            return null;
        }

        public bool HasFaultMapTest()
        {
            ResultBrief briefs = GetBrief();
            return briefs != null && briefs[TestID.FaultMap] != null;
        }

        public FaultMapTest GetFaultMapTest()
        {
            TestRecord trec = GetResult(TestID.FaultMap);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
            {
                FaultMapTest test = iface.GetFaultMapTest();
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                    test.Brief = briefs[TestID.FaultMap];
                return test;
            }
            return null;
        }

        public OtdrTest GetFaultMapOtdrTest()
        {
            TestRecord trec = GetResult(TestID.FaultMap);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
            {
                OtdrTest test = iface.GetFaultMapOtdrTest();
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                    test.Brief = briefs[TestID.FaultMap];
                return test;
            }
            return null;
        }

        public OtdrPlotData GetFaultMapPlotData()
        {
            TestRecord trec = GetResult(TestID.FaultMap);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
            {
                return iface.GetFaultMapPlotData();
            }
            return null;
        }

        public bool HasImageTest()
        {
            ResultBrief briefs = GetBrief();
            return briefs != null && (briefs[TestID.ImageEnd1] != null || briefs[TestID.ImageEnd2] != null);
        }

        public bool HasImageTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.ImageEnd1 : TestID.ImageEnd2;
            ResultBrief briefs = GetBrief();
            return briefs != null && briefs[testType] != null;
        }

        public FiberImageTest GetImageTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.ImageEnd1 : TestID.ImageEnd2;
            TestRecord trec = GetResult(testType);
            IFiberImageResult iface = (trec != null) ? trec.GetFiberImageInterface() : null;
            if (iface != null)
            {
                FiberImageTest test = iface.GetImageTest(end);
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                {
                    test.Brief = briefs[testType];
                    // support change of status only if all fibers pass.
                    if (test.Status == ResultStatus.FailAcceptable && EnumMapper.IsPassingOrWarning(test.Brief.GetTestStatus()))
                        test.Status = ResultStatus.PassAcceptable;
                }
                return test;
            }
            return null;
        }

        #region MPO Image
        public bool HasMpoFiberImage()
        {
            ResultBrief briefs = GetBrief();
            return briefs != null && (briefs[TestID.ImageMpoEnd1] != null || briefs[TestID.ImageMpoEnd2] != null);
        }

        public bool HasMpoFiberImage(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.ImageMpoEnd1 : TestID.ImageMpoEnd2;
            ResultBrief briefs = GetBrief();
            return briefs != null && briefs[testType] != null;
        }

        public FiberMpoImageTest GetMpoImageTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.ImageMpoEnd1 : TestID.ImageMpoEnd2;
            TestRecord trec = GetResult(testType);
            IMpoImageResult iface = (trec != null) ? trec.GetMpoImageInterface() : null;
            if (iface != null)
            {
                FiberMpoImageTest test = iface.GetMpoImageTest(end);
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                {
                    test.Brief = briefs[testType];
                    // support change of status only if all fibers pass.
                    if (test.Status == ResultStatus.FailAcceptable && EnumMapper.IsPassingOrWarning(test.Brief.GetTestStatus()))
                        test.UpdateFailStatus();
                }
                return test;
            }
            return null;
        }

        public bool isMpoImageSingle(TestID testType)
        {
            if (testType == TestID.ImageMpoEnd1 || testType == TestID.ImageMpoEnd2)
            {
                FiberEnd end = EnumMapper.FiberTestTypeToEnd((TestIDFiber)testType);
                if (end == FiberEnd.End1 || end == FiberEnd.End2)
                {
                    FiberMpoImageTest test = GetMpoImageTest(end);
                    // This is true only for an MPO image test that loaded and is not multi-fiber.
                    // Any other test type returns false.
                    return (test != null && !test.MultiFiber);
                }
            }
            return false;
        }
        #endregion

        #region MPO Loss

        public bool HasMpoLossTest()
        {
            ResultBrief briefs = GetBrief();
            return briefs != null && (briefs[TestID.MpoLossEnd1] != null || briefs[TestID.MpoLossEnd2] != null);
        }

        public bool HasMpoLossTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.MpoLossEnd1 : TestID.MpoLossEnd2;
            ResultBrief briefs = GetBrief();
            return briefs != null && briefs[testType] != null;
        }

        public MpoLossTest GetMpoLossTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.MpoLossEnd1 : TestID.MpoLossEnd2;
            TestRecord trec = GetResult(testType);
            IMpoLossResult iface = (trec != null) ? trec.GetMpoLossInterface() : null;
            if (iface != null)
            {
                MpoLossTest test = iface.GetMpoLossTest(end);
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                    test.Brief = briefs[testType];
                return test;
            }
            return null;
        }
        #endregion // MPO Loss

        public bool HasRealTimeOtdrTest()
        {
            ResultBrief briefs = GetBrief();
            return briefs != null && (briefs[TestID.RealTimeTraceEnd1] != null || briefs[TestID.RealTimeTraceEnd2] != null);
        }

        public bool HasRealTimeOtdrTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.RealTimeTraceEnd1 : TestID.RealTimeTraceEnd2;
            ResultBrief briefs = GetBrief();
            return briefs != null && briefs[testType] != null;
        }

        public OtdrTest GetRealTimeOtdrTest(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.RealTimeTraceEnd1 : TestID.RealTimeTraceEnd2;
            TestRecord trec = GetResult(testType);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
            {
                OtdrTest test = iface.GetRealTimeOtdrTest(end);
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                    test.Brief = briefs[testType];
                return test;
            }
            return null;
        }

        public OtdrPlotData GetRealTimeOtdrPlotData(FiberEnd end)
        {
            TestID testType = (end == FiberEnd.End1) ? TestID.RealTimeTraceEnd1 : TestID.RealTimeTraceEnd2;
            TestRecord trec = GetResult(testType);
            IOtdrResult iface = (trec != null) ? trec.GetOtdrInterface() : null;
            if (iface != null)
                return iface.GetRealTimeOtdrPlotData(end);
            return null;
        }

        #region Result NetworkTest

        /// <summary>
        /// Returns true if our network results has a valid test.
        /// </summary>
        public bool HasNetworkTest()
        {
            ResultBrief briefs = GetBrief();
            if (briefs != null)
                return briefs[TestID.Network] != null;
            return false;
        }

        /// <summary>
        /// Returns the network test of the referenced result, or null if there is none.
        /// </summary>
        public NetworkTest GetNetworkTest()
        {
            TestRecord trec = GetResult(TestID.Network);
            INetworkResult iface = (trec != null) ? trec.GetNetworkTestInterface() : null;
            if (iface != null)
            {
                NetworkTest test = iface.GetNetworkTest();
                var briefs = GetResultBriefRaw();
                if (test != null && briefs != null)
                    test.Brief = briefs[TestID.Network];
                return test;
            }
            return null;
        }

        #endregion
    }
}
