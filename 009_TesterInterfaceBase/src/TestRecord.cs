/*
 * Lazily builds and caches the metadata, result brief, serialized bytes and OTDR span for one
 * stored test result, and queues records for sequential loading by index. TestRecord reads from an
 * IResult source and from virtual accessors for copper, fiber, OTDR, image, network and LinkIQ
 * results, which return null here and are overridden per record kind. GetMetaData asks the
 * subclass for metadata once, then fills its brief by media type; most other members read that
 * shared metadata and see null until it exists. OTDR event edits are applied to a cloned metadata
 * object that the caller receives back. TestRecordQueue dequeues indices from a caller's queue and
 * turns each into a record through a delegate.
 */
namespace TesterInterfaceBase
{
    using System;
    using System.Collections.Generic;

    // Cached Serialized Data Record for the Reference Records.
    public abstract class TestRecord
    {
        /// <summary>
        /// Filled on first GetSerializedResult call or through the SerializedResult setter; once
        /// non-null it is returned as is and m_resultInterface is not asked again.
        /// </summary>
        private byte[] m_serializedResult;
        private long m_metaDataRecordHashID;
        protected IResult m_resultInterface;
        protected bool m_lastRecordTooNew;
        /// <summary>
        /// One status backs LastRecTooNew, IsCorrupt and DeserializeError; it starts as NotSet from
        /// the constructor, at which LastRecTooNew reads false.
        /// </summary>
        private SerializeStatus m_deserializeStatus;

        /// <summary>
        /// Built by GetMetaData while null or supplied through SetMetaData; members that read the
        /// field directly rather than through GetMetaData see null until one of those has run.
        /// </summary>
        protected RecordMetaData m_metaData;

        /// <summary>
        /// Cache for GetOtdrSpan; once set there or by SetOtdrSpan it is returned without touching
        /// the OTDR result again.
        /// </summary>
        private OtdrSpan m_span;

        /// <summary>
        /// Static, so shared by every record; AddLinkIQBrief sets it to zero on entry and raises it
        /// only when a SwitchAndPoe test lookup returns null, so it holds 0 or 1 for the latest
        /// call.
        /// </summary>
        public static int failedRecCnt;

        /// <summary>
        /// Called by GetMetaData only while m_metaData is null; returning null leaves the record
        /// without metadata, and the next GetMetaData call tries again.
        /// </summary>
        abstract protected RecordMetaData ExtractMetaDataFromResult();

        public TestRecord()
        {
            m_deserializeStatus = SerializeStatus.NotSet;
        }

        /// <summary>
        /// Returns null unless the m_metaData field is already set and reports fiber; it does not
        /// trigger extraction. The new record gets a clone marked MultiRefFiber and stamped with
        /// the current time. Only when the clone holds a single test reference is that replaced by
        /// a multi-reference set and this record cached under the reference's hash; otherwise the
        /// clone keeps its references unchanged.
        /// </summary>
        public TestRecordMultiRefFiber CreateReferenceRecord()
        {
            if (m_metaData == null || !m_metaData.IsFiber())
            {
                return null;
            }

            TestRecordMultiRefFiber multiRefFiberRec = new TestRecordMultiRefFiber();

            // Platform, TestDate and ResultTestReferences below are assigned on the clone, so this
            // record's m_metaData object keeps its own values.
            RecordMetaData multiMetaData = m_metaData.Clone();
            multiMetaData.Platform = ResultPlatform.MultiRefFiber;
            multiMetaData.TestDate = DateTime.Now;

            multiRefFiberRec.SetMetaData(multiMetaData);

            ResultSingleTestReference multiSingleRef = multiMetaData.ResultTestReferences as ResultSingleTestReference;
            if (multiSingleRef != null)
            {
                ResultMultiTestReferences refs = new ResultMultiTestReferences();
                // Every TestReference built in the loop shares this one hash, so a brief list with
                // three non-null test briefs yields three references, one per test type, all
                // pointing at the same stored result.
                long hashID = multiSingleRef.GetHashID(TestID.NotSet);
                // Iterates the original record's brief rather than the clone's; null entries are
                // skipped.
                if (m_metaData.Brief != null)
                {
                    foreach (TestBrief testBrief in m_metaData.Brief)
                    {
                        if (testBrief != null)
                        {
                            TestReference testRef = new TestReference(testBrief.TestType, hashID);
                            refs.SetTestReference(testRef);
                        }
                    }
                }
                // The span is carried into the reference set only when the metadata reports an
                // OTDR span.
                if (multiMetaData.IsOtdrSpan)
                {
                    refs.OtdrSpan = multiMetaData.OtdrSpan;
                }

                multiMetaData.ResultTestReferences = refs;
                // Registering this record under the hash lets the multi-reference record reach the
                // source record for that hash.
                multiRefFiberRec.CacheReferencedTestRecord(hashID, this);
            }

            // Share resultInterface.
            multiRefFiberRec.ResultInterface = m_resultInterface;

            return multiRefFiberRec;
        }

        /// <summary>
        /// A plain stored value; it is not computed from the metadata or its references.
        /// </summary>
        public long MetaDataRecHashID
        {
            get
            {
                return m_metaDataRecordHashID;
            }
            set
            {
                m_metaDataRecordHashID = value;
            }
        }

        public IResult ResultInterface
        {
            set
            {
                m_resultInterface = value;
            }

            get
            {
                return m_resultInterface;
            }
        }

        /// <summary>
        /// Goes through GetSerializedResult, so asking may fetch and cache the binary as a side
        /// effect.
        /// </summary>
        public virtual bool HasSerializedResult()
        {
            return (GetSerializedResult() != null);
        }

        public virtual void CheckSerializedResultValid()
        {
        }

        /// <summary>
        /// True only while the status is UnrecognizedVersion. Setting false switches to OK only
        /// from UnrecognizedVersion; any other status, such as BadResult, is left unchanged.
        /// </summary>
        public bool LastRecTooNew
        {
            get
            {
                return (m_deserializeStatus == SerializeStatus.UnrecognizedVersion);
            }

            set
            {
                if (value == true)
                {
                    m_deserializeStatus = SerializeStatus.UnrecognizedVersion;
                }
                else if (m_deserializeStatus == SerializeStatus.UnrecognizedVersion)
                {
                    // set to OK because we know deserialization worked.
                    m_deserializeStatus = SerializeStatus.OK;
                }
            }
        }

        public bool DeserializeError
        {
            get
            {
                return EnumMapper.SerializeError(m_deserializeStatus);
            }
        }

        /// <summary>
        /// Reads true when EnumMapper flags the status as an error and it is not
        /// UnrecognizedVersion. Setting true writes BadResult even over UnrecognizedVersion;
        /// setting false writes OK only if the getter currently reports corrupt, so an
        /// UnrecognizedVersion status stays as it is.
        /// </summary>
        public bool IsCorrupt
        {
            get
            {
                return DeserializeError && !LastRecTooNew;
            }

            set
            {
                if (value == true)
                {
                    m_deserializeStatus = SerializeStatus.BadResult;
                }
                else if (IsCorrupt == true)
                {
                    // Set to OK since we know deserialize worked.
                    m_deserializeStatus = SerializeStatus.OK;
                }
            }
        }

        /// <summary>
        /// Fetches only when nothing is cached, an IResult is attached, the metadata field is set
        /// and its references are a single reference; a multi-reference record returns null here
        /// unless bytes were given through SerializedResult. Metadata is read from the field, so
        /// this never triggers extraction.
        /// </summary>
        public byte[] GetSerializedResult()
        {
            if (m_serializedResult == null && m_resultInterface != null && m_metaData != null && m_metaData.ResultTestReferences is ResultSingleTestReference)
            {
                // TestID.NotSet asks the single reference for its hash without naming a test type,
                // matching the hash used in CreateReferenceRecord.
                long hashID = m_metaData.ResultTestReferences.GetHashID(TestID.NotSet);
                m_serializedResult = m_resultInterface.GetBinary(hashID);
            }

            return m_serializedResult;
        }

        public byte[] SerializedResult
        {
            set
            {
                m_serializedResult = value;
            }
        }

        /// <summary>
        /// The field is assigned before the brief is generated because
        /// GenerateResultBriefFromResult and the Add*Briefs methods read m_metaData, not the return
        /// value. ParentTestRecord is not set on this path, only in SetMetaData.
        /// </summary>
        public RecordMetaData GetMetaData()
        {
            if (m_metaData == null)
            {
                m_metaData = ExtractMetaDataFromResult();

                if (m_metaData != null)
                {
                    m_metaData.Brief = GenerateResultBriefFromResult();
                }
            }

            return m_metaData;
        }

        /// <summary>
        /// Passing null clears the metadata, and the next GetMetaData call extracts it again from
        /// the result.
        /// </summary>
        virtual public void SetMetaData(RecordMetaData meta)
        {
            m_metaData = meta;
            if (m_metaData != null)
            {
                m_metaData.ParentTestRecord = this;
            }
        }

        virtual public RecordSummary GetSummary()
        {
            return GetMetaData();
        }

        /// <summary>
        /// Like GetBrief below, it may trigger extraction and yields null when the record has no
        /// metadata.
        /// </summary>
        public IResultTestReferences GetResultTestReferences()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData == null)
            {
                return null;
            }

            return metaData.ResultTestReferences;
        }


        public ResultBrief GetBrief()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData == null)
            {
                return null;
            }

            return metaData.Brief;
        }

        /// <summary>
        /// NotSet stands for a missing brief or missing metadata; otherwise the brief's own status
        /// is returned.
        /// </summary>
        public SerializeStatus BriefDeserializeStatus
        {
            get
            {
                ResultBrief brief = GetBrief();
                if (brief == null)
                {
                    return SerializeStatus.NotSet;
                }
                else
                {
                    return brief.DeserializeStatus;
                }
            }
        }

        public bool BriefSerializeError
        {
            get
            {
                return EnumMapper.SerializeError(BriefDeserializeStatus);
            }
        }

        /// <summary>
        /// No-op when there is no metadata; setting null has the same effect as ClearBrief.
        /// </summary>
        public void SetBrief(ResultBrief brief)
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData != null)
            {
                metaData.Brief = brief;
            }
        }

        /// <summary>
        /// GetMetaData regenerates a brief only while the metadata itself is null, so a cleared
        /// brief stays null until SetBrief supplies one.
        /// </summary>
        public void ClearBrief()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData != null)
            {
                metaData.Brief = null;
            }
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        virtual public void Activate() { }

        // Optional for Optical test result access:
        virtual public ICopperResult GetCopperInterface()
        {
            return null;
        }
        virtual public IFiberResult GetFiberLossPowerInterface()
        {
            return null;
        }
        virtual public IOtdrResult GetOtdrInterface()
        {
            return null;
        }
        virtual public IFiberImageResult GetFiberImageInterface()
        {
            return null;
        }
        virtual public IMpoImageResult GetMpoImageInterface()
        {
            return null;
        }
        virtual public IMpoLossResult GetMpoLossInterface()
        {
            return null;
        }

        virtual public INetworkResult GetNetworkTestInterface()
        {
            return null;
        }

        /// <summary>
        /// Default null means every brief gets null metadata, and GenerateFiberBrief then skips
        /// core-type inference.
        /// </summary>
        virtual public TestMetaData GetTestMetaData(TestID testType)
        {
            return null;
        }

        virtual public IReCertification GetReCertInterface()
        {
            return null;
        }

        /// <summary>
        /// Adds insertion loss and TDR briefs only when those tests exist, and the scalar briefs
        /// except DelaySkew, in the order of GetScalarTests; a scalar test the copper result lacks
        /// still passes a null brief to AddTestBrief.
        /// </summary>
        public void AddCoaxBriefs(ResultBrief resBrief)
        {
            if (resBrief == null)
            {
                return; // Nothing to do!
            }

            // Used for Coax.
            ICopperResult copper = GetCopperInterface();
            if (copper == null)
            {
                return; // Nothing to do!
            }

            FrequencyTest il = copper.GetFrequencyTest(TestIDFrequency.InsertionLoss);
            if (il != null)
            {
                resBrief.AddTestBrief(GenerateTestBrief(il, GetTestMetaData(TestID.InsertionLoss)));
            }

            foreach (TestID test in GetScalarTests())
            {
                if (test != TestID.DelaySkew)
                {
                    // The cast keeps the numeric value of the TestID, so the lookup uses whichever
                    // TestIDScalar member has that value.
                    ScalarTest scalar = copper.GetScalarTest((TestIDScalar)test);
                    resBrief.AddTestBrief(GenerateTestBrief(scalar, GetTestMetaData(test)));
                }
            }

            TdrCoaxTest tdrCoax = copper.GetTdrCoaxTest();
            if (tdrCoax != null)
            {
                resBrief.AddTestBrief(GenerateTestBrief(tdrCoax, GetTestMetaData(TestID.Tdr)));
            }
        }

        /// <summary>
        /// A new list on each call, so callers may change it freely; it holds 13 IDs with
        /// InsertionLoss first and ReturnLoss eighth.
        /// </summary>
        static public List<TestID> GetFrequencyTests()
        {
            return new List<TestID>()
            {
                TestID.InsertionLoss

                ,
                TestID.Next,
                TestID.PsNext,
                TestID.AcrN,
                TestID.PsAcrN,
                TestID.AcrF,
                TestID.PsAcrF,

                TestID.ReturnLoss
                ,
                TestID.Tcl,
                TestID.Tctl,
                TestID.CmRl,
                TestID.CdNext,
                TestID.ElTctl
            };

        }

        /// <summary>
        /// Eight IDs, a new list on each call; DelaySkew is part of it but the coax path skips it.
        /// </summary>
        static public List<TestID> GetScalarTests()
        {
            return new List<TestID>()
            {
                TestID.LengthCopper,
                TestID.PropDelay,
                TestID.DelaySkew,
                TestID.Resistance,
                TestID.Impedance,
                TestID.ImpedanceAnomalyM,
                TestID.UnbalancedRes,
                TestID.UnbalP2PRes
            };
        }

        
        /// <summary>
        /// Unlike the coax and fiber paths, every test is added without a null check: 13 frequency
        /// briefs, 8 scalar briefs, wire map and network, 23 AddTestBrief calls in all, any of
        /// which may carry null.
        /// </summary>
        public void AddTwistedPairBriefs(ResultBrief resBrief)
        {
            if (resBrief == null)
            {
                return; // Nothing to do!
            }

            // Used for TP & LinkIQ.
            ICopperResult copper = GetCopperInterface();
            if (copper == null)
            {
                return; // Nothing to do!
            }

            foreach (TestID test in GetFrequencyTests())
            {
                // The cast keeps the TestID's numeric value, so the lookup uses the
                // TestIDFrequency member with that value.
                FrequencyTest frequency = copper.GetFrequencyTest((TestIDFrequency)test);
                resBrief.AddTestBrief(GenerateTestBrief(frequency, GetTestMetaData(test)));
            }

            foreach (TestID test in GetScalarTests())
            {
                ScalarTest scalar = copper.GetScalarTest((TestIDScalar)test);
                resBrief.AddTestBrief(GenerateTestBrief(scalar, GetTestMetaData(test)));
            }

            WireMapTest wiremap = copper.GetWireMapTest();
            resBrief.AddTestBrief(GenerateTestBrief(wiremap, GetTestMetaData(TestID.WireMap)));

            INetworkResult networkResult = GetNetworkTestInterface();
            // A record without a network interface still adds a brief slot, passing null.
            NetworkTest network = (networkResult != null) ? networkResult.GetNetworkTest() : null;
            resBrief.AddTestBrief(GenerateTestBrief(network, GetTestMetaData(TestID.Network)));

        }

        /// <summary>
        /// Adds fiber briefs in a fixed order: OTDR bidirectional table, OTDR tests for BidirAvg,
        /// End1 and End2, loss, multi-fiber loss, channel map, fault map, ISM images, MPO images,
        /// MPO loss, power, live OTDR and network. Only the two image sections add a brief even
        /// when the test is missing.
        /// </summary>
        public void AddFiberBriefs(ResultBrief resBrief)
        {
            if (resBrief == null)
            {
                return; // Nothing to do!
            }

            // Reused by each section to hold the test type whose metadata is looked up.
            TestID testMeta;

            // OTDR:
            IOtdrResult otdr = GetOtdrInterface();
            if (otdr != null)
            {
                OtdrBidirAvgTest bidirAvgTable = otdr.GetOtdrBidirAvgTable();
                if (bidirAvgTable != null)
                {
                    resBrief.AddTestBrief(GenerateFiberBrief(bidirAvgTable, GetTestMetaData(TestID.OtdrBidirAvgTable), bidirAvgTable.GetWavelength));
                }

                // EnumMapper turns each end into its OTDR test type, so the metadata matches the
                // end of each OTDR test found.
                FiberEnd[] ismOtdrEnds = new FiberEnd[] { FiberEnd.BidirAvg, FiberEnd.End1, FiberEnd.End2 };
                foreach (FiberEnd end in ismOtdrEnds)
                {
                    testMeta = (TestID) EnumMapper.EndToOtdrTestType(end);
                    OtdrTest otdrTest = otdr.GetOtdrTest(end);
                    if (otdrTest != null)
                    {
                        resBrief.AddTestBrief(GenerateFiberBrief(otdrTest, GetTestMetaData(testMeta), otdrTest.GetWavelength));
                    }
                }
            }

            IFiberResult lossResult = GetFiberLossPowerInterface();
            // Loss:
            for (FiberEnd end = FiberEnd.End1; end <= FiberEnd.End2; ++end)
            {
                // The loop steps the enum's underlying value, so it visits End1, End2 and any
                // member whose value lies between them.
                testMeta = (TestID)((end == FiberEnd.End1) ? TestID.LossEnd1 : TestID.LossEnd2);
                LossTest loss = (lossResult != null) ? lossResult.GetLossTest(end) : null;
                // A loss test that only measured length is filed under LengthOnlyFiber instead of
                // LossEnd1 or LossEnd2; both ends can end up with that type.
                if (loss != null && loss.IsLengthOnlyTest())
                {
                    testMeta = TestID.LengthOnlyFiber;
                }
                if (loss != null)
                {                    
                    resBrief.AddTestBrief(GenerateFiberBrief(loss, GetTestMetaData(testMeta), loss.GetWavelength));
                }
            }

            // Multi Loss:
            for (FiberEnd end = FiberEnd.End1; end <= FiberEnd.End2; ++end)
            {
                // Multi-fiber loss results reuse the LossEnd1 and LossEnd2 metadata of plain loss
                // results.
                testMeta = (TestID)((end == FiberEnd.End1) ? TestID.LossEnd1 : TestID.LossEnd2);
                MultiFiberTest multi = (lossResult != null) ? lossResult.GetMultiTest(end) : null;
                if (multi != null)
                {
                    resBrief.AddTestBrief(GenerateFiberBrief(multi, GetTestMetaData(testMeta), multi.GetWavelength));
                }
            }

            // Channel Map
            ChannelMapTest cmTest = (otdr != null) ? otdr.GetChannelMapTest() : null;
            if (cmTest != null)
            {
                // No wavelength delegate is passed, so any core-type inference relies only on the
                // cable type string.
                TestBrief b = GenerateFiberBrief(cmTest, GetTestMetaData(TestID.ChannelMap), null);
                TestMetaData metaDat = (b != null) ? b.MetaData : null;
                if (metaDat != null)
                {
                    // No limit name for this test.
                    metaDat.LimitName = "";
                }

                resBrief.AddTestBrief(b);
            }

            // Fault Map
            FaultMapTest fmTest = (otdr != null) ? otdr.GetFaultMapTest() : null;
            if (fmTest != null)
            {
                TestBrief b = GenerateFiberBrief(fmTest, GetTestMetaData(TestID.FaultMap), null);
                TestMetaData metaDat = (b != null) ? b.MetaData : null;
                if (metaDat != null)
                {
                    // No limit name for this test.
                    metaDat.LimitName = "";
                }
                resBrief.AddTestBrief(b);
            }

            IFiberImageResult ismImageResults = GetFiberImageInterface();
            // Fiber ISM Images
            for (FiberEnd end = FiberEnd.End1; end <= FiberEnd.End2; ++end)
            {
                // Image briefs are added for both ends even when no image exists, so AddTestBrief
                // may receive null here.
                testMeta = (TestID)((end == FiberEnd.End1) ? TestID.ImageEnd1 : TestID.ImageEnd2);
                FiberImageTest fibImage = (ismImageResults != null) ? ismImageResults.GetImageTest(end) : null;
                resBrief.AddTestBrief(GenerateFiberBrief(fibImage, GetTestMetaData(testMeta), null));
            }

            // Fiber MPO Images
            IMpoImageResult mpoImageResults = GetMpoImageInterface();
            for (FiberEnd end = FiberEnd.End1; end <= FiberEnd.End2; ++end)
            {
                testMeta = (TestID)((end == FiberEnd.End1) ? TestID.ImageMpoEnd1 : TestID.ImageMpoEnd2);
                FiberMpoImageTest mpoImage = (mpoImageResults != null) ? mpoImageResults.GetMpoImageTest(end) : null;
                resBrief.AddTestBrief(GenerateFiberBrief(mpoImage, GetTestMetaData(testMeta), null));
            }

            IMpoLossResult mpoLossResult = GetMpoLossInterface();
            // Mpo Loss:
            for (FiberEnd end = FiberEnd.End1; end <= FiberEnd.End2; ++end)
            {
                testMeta = (TestID)((end == FiberEnd.End1) ? TestID.MpoLossEnd1 : TestID.MpoLossEnd2);
                MpoLossTest mpoLoss = (mpoLossResult != null) ? mpoLossResult.GetMpoLossTest(end) : null;
                // Same length-only rule as the plain loss section, applied to MPO loss.
                if (mpoLoss != null && mpoLoss.IsLengthOnlyTest())
                {
                    testMeta = TestID.LengthOnlyFiber;
                }
                if (mpoLoss != null)
                {                    
                    resBrief.AddTestBrief(GenerateFiberBrief(mpoLoss, GetTestMetaData(testMeta), mpoLoss.GetWavelength));
                }
            }

            for (FiberEnd end = FiberEnd.End1; end <= FiberEnd.End2; ++end)
            {
                testMeta = (TestID)((end == FiberEnd.End1) ? TestID.PowerEnd1 : TestID.PowerEnd2);
                PowerTest power = (lossResult != null) ? lossResult.GetPowerTest(end) : null;
                if (power != null)
                {
                    // Power briefs keep the wavelength delegate, so they can still drive core-type
                    // inference.
                    TestBrief b = GenerateFiberBrief(power, GetTestMetaData(testMeta), power.GetWavelength);
                    TestMetaData metaDat = (b != null) ? b.MetaData : null;
                    if (metaDat != null)
                    {
                        // No limit name for this test.
                        metaDat.LimitName = "";
                    }

                    resBrief.AddTestBrief(b);
                }
            }

            // Live OTDR:
            for (FiberEnd end = FiberEnd.End1; end <= FiberEnd.End2; ++end)
            {
                testMeta = (TestID)((end == FiberEnd.End1) ? TestID.RealTimeTraceEnd1 : TestID.RealTimeTraceEnd2);
                OtdrTest liveOtdrTest = (otdr != null) ? otdr.GetRealTimeOtdrTest(end) : null;
                if (liveOtdrTest != null)
                {
                    // Live traces use their own RealTimeTrace metadata rather than the OTDR end
                    // metadata.
                    TestBrief b = GenerateFiberBrief(liveOtdrTest, GetTestMetaData(testMeta), liveOtdrTest.GetWavelength);
                    TestMetaData metaDat = (b != null) ? b.MetaData : null;
                    if (metaDat != null)
                    {
                        // No limit name for this test.
                        metaDat.LimitName = "";
                    }

                    resBrief.AddTestBrief(b);
                }
            }

            INetworkResult networkResult = GetNetworkTestInterface();
            NetworkTest network = (networkResult != null) ? networkResult.GetNetworkTest() : null;
            // Unlike the twisted-pair path, a missing network test adds nothing here.
            if (network != null)
            {
                resBrief.AddTestBrief(GenerateFiberBrief(network, GetTestMetaData(TestID.Network), null));
            }
        }

        /// <summary>
        /// Picks the LinkIQ test by the metadata's Type string matched against TestID names and
        /// adds at most one brief. Cable, SwitchAndPoe and TelcoPassivePoe use an exact match;
        /// WifiConnect and Wifigraph compare lowercased, so "WIFICONNECT" matches too. Each branch
        /// returns early when its interface is missing.
        /// </summary>
        public void AddLinkIQBrief(ResultBrief resBrief)
        {
            failedRecCnt = 0;
            if (resBrief == null)
            {
                return; // Nothing to do!
            }

            // Reads the field directly; the only caller shown, GenerateResultBriefFromResult,
            // reaches here only with metadata set.
            if (m_metaData.Type == TestID.Cable.ToString())
            {
                ICableTestResult cableInterface = GetCableTestInterface();

                if (cableInterface == null)
                {
                    return;
                }
                CableTest cableTest = cableInterface.GetCableTest(m_metaData.UUID);
                if (cableTest != null)
                {
                    // Links the brief back to its test before the brief is handed to the result
                    // brief; each branch below does the same for its own test kind.
                    cableTest.Brief.cableTest = cableTest;
                    resBrief.AddTestBrief(GenerateTestBrief(cableTest, GetLinkTestMetaData(m_metaData)));
                    return;
                }
            }
            else if (m_metaData.Type == TestID.SwitchAndPoe.ToString())
            {
                ISwitchPoETestResult switchPoeInterface = GetSwitchPoETestInterface();

                if (switchPoeInterface == null)
                {
                    return;
                }
                SwitchPoETest switchPoeTest = switchPoeInterface.GetSwitchPoETest(m_metaData.UUID);
                if (switchPoeTest != null)
                {
                    switchPoeTest.Brief.switchPoETest = switchPoeTest;                    
                    resBrief.AddTestBrief(GenerateTestBrief(switchPoeTest, GetLinkTestMetaData(m_metaData)));
                    return;
                }
                else
                {
                    // Only this branch counts a missing test; missing tests of the other kinds
                    // leave failedRecCnt at zero.
                    failedRecCnt += 1;
                }
            }
            else if (m_metaData.Type == TestID.TelcoPassivePoe.ToString())
            {
                ITelcoPassivePoe telcoPassivePoeInterface = GetTelcoPassivePoe();

                if (telcoPassivePoeInterface == null)
                {
                    return;
                }
                TelcoPassivePoeTest telcoPassivePoeTest = telcoPassivePoeInterface.GetTelcoPassivePoeTest(m_metaData.UUID);
                if (telcoPassivePoeTest != null)
                {
                    telcoPassivePoeTest.Brief.telcoPassivePoeTest = telcoPassivePoeTest;
                    resBrief.AddTestBrief(GenerateTestBrief(telcoPassivePoeTest, GetLinkTestMetaData(m_metaData)));
                    return;
                }
            }
            else if (m_metaData.Type.ToLower() == TestID.WifiConnect.ToString().ToLower())
            {
                IWifiConnectTestResult wifiConnectInterface = GetWifiConnectTest();

                if (wifiConnectInterface == null)
                {
                    return;
                }
                WifiConnectTest wifiConnectTest = wifiConnectInterface.GetWifiConnectTest(m_metaData.UUID);
                if (wifiConnectTest != null)
                {
                    wifiConnectTest.Brief.wifiConnectTest = wifiConnectTest;
                    resBrief.AddTestBrief(GenerateTestBrief(wifiConnectTest, GetLinkTestMetaData(m_metaData)));
                    return;
                }
            }
            else if (m_metaData.Type.ToLower() == TestID.Wifigraph.ToString().ToLower())
            {
                IWifiGraphTestResult wifiGraphInterface = GetWifiGraphTest();

                if (wifiGraphInterface == null)
                {
                    return;
                }
                WifiGraphTest wifiGraphTest = wifiGraphInterface.GetWifiGraphTest(m_metaData.UUID);
                if (wifiGraphTest != null)
                {
                    wifiGraphTest.Brief.wifiGraphTest = wifiGraphTest;
                    resBrief.AddTestBrief(GenerateTestBrief(wifiGraphTest, GetLinkTestMetaData(m_metaData)));
                    return;
                }
            }
        }


        /// <summary>
        /// Applies an event edit to the bidirectional test and, when ApplyToAllFiberEnds is set or
        /// the edit names that end, to End1 or End2, rebuilding each changed brief inside a cloned
        /// metadata. Returns null when there is no OTDR result, when no modification was produced,
        /// or when a bidirectional test exists and an end reports LossTooHiToDeleteTest.
        /// ApplyEventModifications runs on the OtdrTest objects before those last checks.
        /// </summary>
        public RecordMetaData AddEventModifications(OtdrEventModification eventMod, OtdrEventModificationApplication applicationOptions, OtdrEventModification.NotifyCallback notifyCallback)
        {
            IOtdrResult otdrResult = GetOtdrInterface();
            if (otdrResult == null)
            {
                return null;
            }
            OtdrTest otdrEnd1Test = otdrResult.GetOtdrTest(FiberEnd.End1);
            OtdrTest otdrEnd2Test = otdrResult.GetOtdrTest(FiberEnd.End2);
            OtdrTest otdrBidirTest = otdrResult.GetOtdrTest(FiberEnd.BidirAvg);

            // Copy result meta data & brief so we can make changes and check limititis.
            RecordMetaData metaDataModified = GetMetaData().Clone();
            ResultBrief brief = metaDataModified.Brief;
            
            OtdrEventModificationCollection collectionAll = new OtdrEventModificationCollection();
            // Each result stays Success unless its CreateEventModications call changes it, so an
            // end that was skipped never blocks saving.
            OtdrEventModification.Result bidirResult = OtdrEventModification.Result.Success;
            OtdrEventModification.Result end1Result = OtdrEventModification.Result.Success;
            OtdrEventModification.Result end2Result = OtdrEventModification.Result.Success;

            if (brief != null)
            {
                if (otdrBidirTest != null)
                {
                    // Captured before Brief is cleared, so the rebuilt bidirectional brief keeps
                    // its previous metadata; the end briefs instead get fresh metadata from
                    // GetTestMetaData.
                    TestMetaData metaDatBidir = otdrBidirTest.Brief.MetaData;
                    OtdrEventModificationCollection collectionBidir = otdrBidirTest.CreateEventModications(eventMod, applicationOptions, notifyCallback, ref bidirResult);
                    if (collectionBidir != null && collectionBidir.Count > 0)
                    {
                        collectionAll.Append(collectionBidir);
                        otdrBidirTest.ApplyEventModifications(collectionBidir);
                        // Clearing the brief makes the test build a new one from the edited
                        // events.
                        otdrBidirTest.Brief = null;
                        TestBrief bidirBrief = GenerateFiberBrief(otdrBidirTest, metaDatBidir, otdrBidirTest.GetWavelength);
                        if (bidirBrief != null)
                        {
                            bidirBrief.TestStatus = ResultStatus.NotSet; // Forces new test brief calc.
                        }
                        // Swaps the matching brief in the cloned result brief for the rebuilt one.
                        brief.ReplaceBrief(bidirBrief);
                    }
                }

                if (otdrEnd1Test != null)
                {
                    if (applicationOptions.ApplyToAllFiberEnds || eventMod.End == FiberEnd.End1)
                    {
                        OtdrEventModificationCollection collectionEnd1 = otdrEnd1Test.CreateEventModications(eventMod, applicationOptions, notifyCallback, ref end1Result);
                        if (collectionEnd1 != null && collectionEnd1.Count > 0)
                        {
                            collectionAll.Append(collectionEnd1);
                            otdrEnd1Test.ApplyEventModifications(collectionEnd1);
                            otdrEnd1Test.Brief = null; // Recompute brief.
                            TestBrief end1Brief = GenerateFiberBrief(otdrEnd1Test, GetTestMetaData(TestID.OtdrEnd1), otdrEnd1Test.GetWavelength);
                            if (end1Brief != null)
                            {
                                end1Brief.TestStatus = ResultStatus.NotSet; // Forces new test brief calc.
                            }
                            brief.ReplaceBrief(end1Brief);
                        }
                    }
                }

                if (otdrEnd2Test != null)
                {
                    if (applicationOptions.ApplyToAllFiberEnds || eventMod.End == FiberEnd.End2)
                    {
                        OtdrEventModificationCollection collectionEnd2 = otdrEnd2Test.CreateEventModications(eventMod, applicationOptions, notifyCallback, ref end2Result);
                        if (collectionEnd2 != null && collectionEnd2.Count > 0)
                        {
                            collectionAll.Append(collectionEnd2);
                            otdrEnd2Test.ApplyEventModifications(collectionEnd2);
                            otdrEnd2Test.Brief = null; // Recompute brief.
                            TestBrief end2Brief = GenerateFiberBrief(otdrEnd2Test, GetTestMetaData(TestID.OtdrEnd2), otdrEnd2Test.GetWavelength);
                            if (end2Brief != null)
                            {
                                end2Brief.TestStatus = ResultStatus.NotSet; // Forces new test brief calc.
                            }
                            brief.ReplaceBrief(end2Brief);
                        }
                    }
                }
            }
            // For example, if all three tests yield empty or null collections, nothing changed and
            // the clone is dropped.
            if (collectionAll.Count == 0)
            {
                return null; // No changes made.
            }

            // The rejection applies only when a bidirectional test exists; without it an end
            // result of LossTooHiToDeleteTest is still saved.
            if (otdrBidirTest != null)
            {
                if (end1Result == OtdrEventModification.Result.LossTooHiToDeleteTest ||
                    end2Result == OtdrEventModification.Result.LossTooHiToDeleteTest)
                {
                    return null; // Modification not saved!
                }
            }
            
            // Summary fields follow the updated brief; length falls back to 0 meters when the
            // brief has none, and feet are always derived from the meters value.
            metaDataModified.Status = brief.Status;
            metaDataModified.LengthMeters = (brief.LengthParamMeters != null) ? brief.LengthParamMeters.Value : 0;
            metaDataModified.LengthFeet = MeasUnitConverter.ToFeet(metaDataModified.LengthMeters);
            metaDataModified.Brief = brief;

            // A first edit stores the new collection; later edits merge into the existing one on
            // the clone.
            if (metaDataModified.OtdrEventModifications == null)
            {
                metaDataModified.OtdrEventModifications = collectionAll;
            }
            else
            {
                // Merge existing modifications with the new ones.
                metaDataModified.OtdrEventModifications.Merge(collectionAll);
            }

            return metaDataModified;
        }

        public void SetOtdrSpan(OtdrSpan span)
        {
            m_span = span;
        }

        /// <summary>
        /// Returns the cached span if any. Otherwise it takes the tester span from the OTDR result;
        /// if there is none, the span saved in metadata is used after bidirectional setup. If both
        /// exist and the saved location differs, the tester span takes the saved location and
        /// measurements. The chosen span is cached in m_span; null comes back when there is no OTDR
        /// result or neither span exists.
        /// </summary>
        public OtdrSpan GetOtdrSpan()
        {
            if (m_span != null)
            {
                return m_span;
            }

            IOtdrResult otdrResult = GetOtdrInterface();
            if (otdrResult == null)
            {
                return null;
            }

            OtdrSpan span = otdrResult.GetSpanTester(); // Fast, initial load.

            RecordMetaData metaData = GetMetaData();
            OtdrSpan savedSpan = (metaData != null) ? metaData.OtdrSpan : null;
            if (span == null && savedSpan != null)
            {
                // Bidirectional averages are loaded only when the span reports it needs them.
                if (savedSpan.NeedsBidirectionalIntialization(otdrResult))
                {
                    // Load Event averages
                    savedSpan.InitializeBidirection(otdrResult);
                }
                m_span = savedSpan;
                return m_span;
            }

            if (span != null)
            {
                // Always initialize the bidrectional averages before checking against saved span.
                if (span.NeedsBidirectionalIntialization(otdrResult))
                {
                    // Load Event averages
                    span.InitializeBidirection(otdrResult);
                }

                if (savedSpan != null)
                {
                    // Check if saved span Location is different from a newly fetched OtdrTest one!
                    OtdrSpanLocation otdrSpanLoc = savedSpan.GetLocation(FiberEnd.End1, false, false);
                    OtdrSpanLocation otdrSpanLocEnd2 = savedSpan.GetLocation(FiberEnd.End2, false, false);
                    // The End1 location is preferred and End2 used only when End1 has none; the
                    // tester location is read for that same end so the two are compared like for
                    // like.
                    OtdrSpanLocation savedSpanLocation = (otdrSpanLoc != null) ? otdrSpanLoc : otdrSpanLocEnd2;
                    OtdrSpanLocation urlReportLocation = (otdrSpanLoc != null) 
                                ? span.GetLocationTester(FiberEnd.End1, false) 
                                : span.GetLocationTester(FiberEnd.End2, false);
                    if (savedSpanLocation != null && OtdrSpanLocation.IsDifferent(savedSpanLocation, urlReportLocation))
                    {
                        // Use the Saved Span for now!
                        span.SetLocation(savedSpanLocation);
                        // Its important that the span location is saved here for the event measurements case.
                        // Otherwise migh cause the SetSpanMeasurements below to not have any cal to work with.
                        span.Save();
                        // Measurements are copied per end only when the saved span has a list for
                        // that end.
                        List<OtdrSpanMeasurements> measList1 = savedSpan.GetMeasurements(FiberEnd.End1);
                        List<OtdrSpanMeasurements> measListEnd2  = savedSpan.GetMeasurements(FiberEnd.End2);
                        if (measList1 != null)
                        {
                            span.SetSpanMeasurements(measList1, FiberEnd.End1);
                        }

                        if (measListEnd2 != null)
                        {
                            span.SetSpanMeasurements(measListEnd2, FiberEnd.End2);
                        }
                    }
                }

                m_span = span;

                return span;
            }

            return null;
        }

        /// <summary>
        /// Clears the span saved in metadata before building the validator from both OTDR ends and
        /// their plot data; m_span is not cleared, so a span already cached by GetOtdrSpan stays in
        /// use.
        /// </summary>
        public OtdrSpanValidator GetOtdrSpanValidator(bool inFeet)
        {
            IOtdrResult otdrResult = GetOtdrInterface();
            if (otdrResult == null)
            {
                return null;
            }

            GetMetaData().OtdrSpan = null;

            OtdrTest otdrEnd1Test = otdrResult.GetOtdrTest(FiberEnd.End1);
            OtdrTest otdrEnd2Test = otdrResult.GetOtdrTest(FiberEnd.End2);
            OtdrPlotData plotEnd1 = otdrResult.GetOtdrPlotData(FiberEnd.End1, false);
            OtdrPlotData plotEnd2 = otdrResult.GetOtdrPlotData(FiberEnd.End2, false);

            OtdrSpanValidator spanValidator = new OtdrSpanValidator(otdrEnd1Test, plotEnd1,
                                                                    otdrEnd2Test, plotEnd2,
                                                                    inFeet);

            return spanValidator;
        }

        /// <summary>
        /// Saved event edits are applied before the span, so the span applicator works on the
        /// edited test; nothing happens without metadata or a test.
        /// </summary>
        public void ApplyOtdrModificationsToTest(OtdrTest test)
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData != null && test != null)
            {
                if (metaData.OtdrEventModifications != null)
                {
                    test.ApplyEventModifications(metaData.OtdrEventModifications);
                }

                OtdrSpan span = GetOtdrSpan();
                if (span != null)
                {
                    OtdrSpanApplicator applicator = new OtdrSpanApplicator(span);
                    applicator.ApplyTo(test);
                }
            }
        }

        /// <summary>
        /// Acts only when an OTDR result, plot data and a span exist and the span is not a deleted
        /// tester span; the plot's end comes from its test type.
        /// </summary>
        public void ApplyOtdrModificationsToPlotData(OtdrPlotData plotData)
        {
            IOtdrResult otdrResult = GetOtdrInterface();
            if (otdrResult != null && plotData != null)
            {
                OtdrSpan span = GetOtdrSpan();
                if (span != null && !span.IsDeletedTesterSpan)
                {
                    FiberEnd end = EnumMapper.OtdrTestTypeToEnd(plotData.TestType);

                    // Load a copy of the unmodified test so we can properly validate the span changes.
                    OtdrTest updatedTest = otdrResult.GetOtdrTestUnmodified(end);

                    OtdrSpanLocation loc = span.GetLocation(end, false, false);
                    // Span bounds are written into the plot only for a location that passes Valid;
                    // otherwise the plot is left as it was.
                    if (OtdrSpanLocation.Valid(loc))
                    {
                        plotData.SetSpanValues(loc.Start.Value, loc.Stop.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Always returns a brief object, empty when there is no metadata. Twisted pair, coax and
        /// fiber each fill it and set its media type; NotSet media is filled only for LinkIQ and
        /// LinkIQDuo platforms and leaves the media type unset. Any other media gives an empty
        /// brief.
        /// </summary>
        public virtual ResultBrief GenerateResultBriefFromResult()
        {
            ResultBrief resBrief = new ResultBrief();
            if (m_metaData != null)
            {
                switch(m_metaData.Media)
                {
                    case MediaType.TwistedPair:
                        AddTwistedPairBriefs(resBrief);
                        resBrief.MediaType = MediaType.TwistedPair;
                        break;
                    case MediaType.Coax:
                        AddCoaxBriefs(resBrief);
                        resBrief.MediaType = MediaType.Coax;
                        break;
                    case MediaType.Fiber:
                        AddFiberBriefs(resBrief);
                        resBrief.MediaType = MediaType.Fiber;
                        break;
                    case MediaType.NotSet:
                        if (m_metaData.Platform == ResultPlatform.LinkIQ || m_metaData.Platform == ResultPlatform.LinkIQDuo)
                        {
                            AddLinkIQBrief(resBrief);
                        }
                        break;
                    default:
                        break;
                }
            }
            return resBrief;
        }

        /// <summary>
        /// Each media test below returns false when there is no metadata and may trigger extraction
        /// through GetMetaData.
        /// </summary>
        virtual public bool IsTwistedPair()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData == null)
            {
                return false;
            }
            return metaData.IsTwistedPair();
        }

        virtual public bool IsCoax()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData == null)
            {
                return false;
            }
            return metaData.IsCoax();
        }

        virtual public bool IsCopper()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData == null)
            {
                return false;
            }
            return metaData.IsCopper();
        }

        virtual public bool IsFiber()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData == null)
            {
                return false;
            }
            return metaData.IsFiber();
        }

        virtual public bool IsWireless()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData == null)
            {
                return false;
            }
            return metaData.IsWireless();
        }

        /// <summary>
        /// Case-sensitive match against the literal, unlike the lowercased comparison in
        /// AddLinkIQBrief: a Type of "wificonnect" is handled there as WifiConnect but reads false
        /// here.
        /// </summary>
        virtual public bool IsWifi()
        {
            RecordMetaData metaData = GetMetaData();
            if (metaData == null)
            {
                return false;
            }

            return metaData.Type == "WifiConnect";
        }

        // Fetch resolved length measure from a Test Brief.
        static public MeasParam GetLengthMeasFromBrief(TestBrief brief)
        {
            // The brief must be non-null. Power, the bidirectional table and any type not listed
            // give null.
            TestID testType = brief.TestType;
            switch (testType)
            {
                case TestID.OtdrEnd1:
                case TestID.OtdrEnd2:
                    return OtdrTest.GetLengthMeasFromBrief(brief); // For distance to event summary.
                case TestID.LengthOnlyFiber:
                case TestID.LossEnd1:
                case TestID.LossEnd2:
                case TestID.MpoLossEnd1:
                case TestID.MpoLossEnd2:
                    return LossTest.GetLengthMeasFromBrief(brief);
                case TestID.ChannelMap:
                    return ChannelMapTest.GetLengthMeasFromBrief(brief);
                case TestID.FaultMap:
                    return FaultMapTest.GetLengthMeasFromBrief(brief);
                case TestID.PowerEnd1:
                case TestID.PowerEnd2:
                case TestID.OtdrBidirAvgTable:
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Reads only the field, so unlike GetBrief it never triggers extraction.
        /// </summary>
        public ResultBrief GetResultBriefRaw()
        {
            if (m_metaData == null)
            {
                return null;
            }
            return m_metaData.Brief;
        }


        /// <summary>
        /// Returns the test's own Brief object with the metadata attached, even null metadata; a
        /// null test or a test without a brief yields null.
        /// </summary>
        static public TestBrief GenerateTestBrief(ResultTest test, TestMetaData metaData)
        {
            TestBrief brief = (test != null) ? test.Brief : null;
            if (brief != null)
            {
                brief.MetaData = metaData;
            }
            return brief;
        }

        /// <summary>
        /// Metadata is updated even when the returned brief is null. Core type is inferred only
        /// when metadata exists and its core type is NotSet. A first wavelength of 1310 or 1550
        /// settles Singlemode; 850 or 1300 sets Multimode but still lets the cable string refine
        /// it; other wavelengths or no delegate rely on the string alone.
        /// </summary>
        static public TestBrief GenerateFiberBrief(ResultTest fibTest, TestMetaData metaData, GetWavelengthDelegate getWL)
        {
            TestBrief brief = GenerateTestBrief(fibTest, metaData);

            if (metaData != null && metaData.CableInfo.CoreType == FiberCoreType.NotSet)
            {
                bool useCableTypeStr = true;

                if (getWL != null)
                {
                    // Only wavelength index 0 is checked, and the cast to int truncates, so 1310.9
                    // counts as 1310.
                    switch ((int)getWL(0))
                    {
                        case 850:
                        case 1300:
                            metaData.CableInfo.CoreType = FiberCoreType.Multimode;
                            break;
                        case 1310:
                        case 1550:
                            metaData.CableInfo.CoreType = FiberCoreType.Singlemode;
                            useCableTypeStr = false;
                            break;
                        default:
                            break;
                    }
                }
                // Checks run in order on the lowercased string: "single" or "sm", then "62", then
                // "50", then "multi" or "mm". For example, "OM3 50/125" becomes "om3 50/125",
                // finds no "sm" or "62", and matches "50", giving Multimode_50; "mm 62.5" matches
                // "62" before "mm".
                if (useCableTypeStr && !String.IsNullOrEmpty(metaData.CableInfo.CableType))
                {
                    // Try to guess core type from cable type string:
                    string cableTypeLower = metaData.CableInfo.CableType.ToLower();
                    if (cableTypeLower.Contains("single") || cableTypeLower.Contains("sm"))
                    {
                        metaData.CableInfo.CoreType = FiberCoreType.Singlemode;
                    }
                    else if (cableTypeLower.Contains("62"))
                    {
                        metaData.CableInfo.CoreType = FiberCoreType.Multimode_62_5;
                    }
                    else if (cableTypeLower.Contains("50"))
                    {
                        metaData.CableInfo.CoreType = FiberCoreType.Multimode_50;    
                    }
                    else if (cableTypeLower.Contains("multi") || cableTypeLower.Contains("mm"))
                    {
                        metaData.CableInfo.CoreType = FiberCoreType.Multimode;
                    }
                }
            }

            return brief;
        }

        /// <summary>
        /// Default reports 0 for records without raw data.
        /// </summary>
        virtual public int ContainsRawData()
        {
            return 0;
        }

        /// <summary>
        /// The default writes nothing and returns a fixed message string.
        /// </summary>
        virtual public string ExportRawDataToCSV(string csvFileName)
        {
            return "Not Implemented";
        }

        virtual public ICableTestResult GetCableTestInterface()
        {
            return null;
        }

        virtual public ISwitchPoETestResult GetSwitchPoETestInterface()
        {
            return null;
        }

        /// <summary>
        /// Default null, so AddLinkIQBrief attaches null metadata unless a subclass overrides this.
        /// </summary>
        virtual public TestMetaData GetLinkTestMetaData(RecordMetaData testType)
        {
            return null;
        }

        virtual public ITelcoPassivePoe GetTelcoPassivePoe()
        {
            return null;
        }

        virtual public IWifiConnectTestResult GetWifiConnectTest()
        {
            return null;
        }

        virtual public IWifiGraphTestResult GetWifiGraphTest()
        {
            return null;
        }

        /// <summary>
        /// Takes a wavelength index; GenerateFiberBrief only ever asks for index 0, and the code
        /// passes test methods such as GetWavelength as the delegate.
        /// </summary>
        public delegate float GetWavelengthDelegate(int wlIdx);
    }

    /// <summary>
    /// Works directly on the caller's queue, so each dequeue removes the index for the caller too.
    /// </summary>
    public class TestRecordQueue
    {
        protected Queue<int> m_recIndexQueue;
        protected GetTestRecDelegate m_getTestRecDelegate;
        /// <summary>
        /// Counts every dequeue, even when the delegate returns null for that index.
        /// </summary>
        protected int m_recDequeueCount;

        public TestRecordQueue(Queue<int> recIndexQueue, GetTestRecDelegate getTestRec)
        {
            m_recIndexQueue = recIndexQueue;
            m_getTestRecDelegate = getTestRec;
            m_recDequeueCount = 0;
        }

        /// <summary>
        /// Null comes back when indices run out or no delegate is set, but also when the delegate
        /// returns null, so use HasMoreRecords to test for the end.
        /// </summary>
        public TestRecord GetNextTestRecord()
        {
            if (m_recIndexQueue != null && m_getTestRecDelegate != null && m_recIndexQueue.Count > 0)
            {
                ++m_recDequeueCount;
                return m_getTestRecDelegate(m_recIndexQueue.Dequeue());
            }
            return null;
        }

        public bool HasMoreRecords()
        {
            return (m_recIndexQueue != null && m_getTestRecDelegate != null && m_recIndexQueue.Count > 0);
        }

        /// <summary>
        /// -1 is returned when the queue is empty or missing, and also when no delegate is set even
        /// though indices remain.
        /// </summary>
        public int PeekNextRecIndex()
        {
            if (m_recIndexQueue != null && m_getTestRecDelegate != null && m_recIndexQueue.Count > 0)
            {
                return m_recIndexQueue.Peek();
            }
            return -1;
        }

        /// <summary>
        /// Unlike HasMoreRecords, this ignores the delegate, so it can be above zero while
        /// HasMoreRecords is false.
        /// </summary>
        public int Count
        {
            get
            {
                return (m_recIndexQueue != null) ? m_recIndexQueue.Count : 0;
            }
        }

        public int RecordDequeueCount
        {
            get
            {
                return m_recDequeueCount;
            }
        }

        public delegate TestRecord GetTestRecDelegate(int index);
    }
}
