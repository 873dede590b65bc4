/*
 * Holds the summary of one test: its type, an explicit or derived status, a shared metadata
 * record, a list of worst measurements, and for LinkIQ testers one attached sub-test. The
 * selection methods scan the measurement list with a type filter where 0 means any type, and
 * GetWorstMeasurement chains them as fallbacks. Serialize does not write the metadata itself, only
 * its SerializeID, so that ID must be assigned beforehand. Deserialize then resolves the ID
 * through an array of metadata read earlier. Both methods must agree on the field order and on the
 * single LinkIQ sub-test that follows the measurements.
 */
using System;
using System.Linq;

namespace TesterInterfaceBase
{
    public class TestBrief
    {
        /// <summary>
        /// A record whose first 16-bit value is below MIN_VERSION has no version field, and that
        /// value is the test type instead. Records above CURRENT_VERSION are refused.
        /// </summary>
        const int CURRENT_VERSION = 1000;
        const int MIN_VERSION = 1000;

        TestID m_testType;
        TestMetaData m_metaData;
        /// <summary>
        /// Entries may be null. Clone keeps such entries as null in the same positions, and
        /// Serialize refuses to write them.
        /// </summary>
        SmartRefTypeArray<SingleMeasurement> m_worstMsmts;
        /// <summary>
        /// Explicit overall status. NotSet means GetTestStatus derives a status from the
        /// measurements instead.
        /// </summary>
        ResultStatus m_testStatus;
        /// <summary>
        /// Neither Serialize nor Deserialize touches this field, so only the constructors and Clone
        /// carry it.
        /// </summary>
        public MpoLossTest lossTest;
        /// <summary>
        /// At most one of these five sub-tests is serialized. Serialize takes the first non-null
        /// one in the order cable, switch PoE, telco passive PoE, Wi-Fi connect, Wi-Fi graph.
        /// </summary>
        CableTest m_cableTest;
        SwitchPoETest m_switchPoETest;
        TelcoPassivePoeTest m_telcoPassivePoeTest;
        WifiConnectTest m_wifiConnectTest;
        WifiGraphTest m_wifiGraphTest;

        public TestBrief()
        {
            m_worstMsmts = new SmartRefTypeArray<SingleMeasurement>(4, 1);
            m_worstMsmts.MaxCapacity = 100;
            m_testStatus = ResultStatus.NotSet;
        }
        public TestBrief(TestID testType, int maxMsmts)
        {
            m_testType = testType;
            m_testStatus = ResultStatus.NotSet;
            // A non-positive size falls back to 4, the same size the parameterless constructor
            // uses.
            if (maxMsmts <= 0)
                maxMsmts = 4;
            m_worstMsmts = new SmartRefTypeArray<SingleMeasurement>(maxMsmts, 1);
            m_worstMsmts.MaxCapacity = 100;
        }
        public TestBrief(TestID testType, int maxMsmts, MpoLossTest mpoLossTest) : this(testType, maxMsmts)
        {
            lossTest = mpoLossTest;
        }
        public TestBrief Clone()
        {
            // MemberwiseClone copies every field, so the sub-test objects and lossTest are shared
            // with the original. Only the metadata and the measurements are re-created below.
            TestBrief tb = (TestBrief)MemberwiseClone();
            if (m_metaData != null)
                tb.m_metaData = m_metaData.Clone();
            // Each entry is cloned in order, and null entries stay null so positions match the
            // original.
            tb.m_worstMsmts = new SmartRefTypeArray<SingleMeasurement>(4, 1);
            for (int i = 0; i < m_worstMsmts.Count; i++)
            {
                SingleMeasurement SM = null;
                if (m_worstMsmts[i] != null)
                    SM = m_worstMsmts[i].Clone();
                tb.m_worstMsmts.Add(SM);
            }
            return tb;
        }

        //
        //Accessors
        //
        public TestID TestType
        {
            get { return m_testType; }
            set { m_testType = value; }
        }
        public CableTest cableTest
        {
            get { return m_cableTest; }
            set { m_cableTest = value; }
        }
        public SwitchPoETest switchPoETest
        {
            get { return m_switchPoETest; }
            set { m_switchPoETest = value; }
        }
        public WifiConnectTest wifiConnectTest
        {
            get { return m_wifiConnectTest; }
            set { m_wifiConnectTest = value; }
        }
        public WifiGraphTest wifiGraphTest
        {
            get { return m_wifiGraphTest; }
            set { m_wifiGraphTest = value; }
        }
        public TelcoPassivePoeTest telcoPassivePoeTest
        {
            get { return m_telcoPassivePoeTest; }
            set { m_telcoPassivePoeTest = value; }
        }
        public bool IsFiber()
        {
            return EnumMapper.IsFiber(m_testType);
        }
        public bool IsCopper()
        {
            return EnumMapper.IsCopper(m_testType);
        }

        /// <summary>
        /// The getter never returns null. Without stored metadata it hands back a new, unattached
        /// TestMetaData on each call, so changes made to that object are not kept. Use MetaDataRaw
        /// to tell whether metadata is actually present.
        /// </summary>
        public TestMetaData MetaData
        {
            get
            {
                if (m_metaData == null)
                    return new TestMetaData();
                return m_metaData;
            }
            set
            {
                m_metaData = value;
            }
        }
        public TestMetaData MetaDataRaw
        {
            get { return m_metaData; }
        }


        public SmartRefTypeArray<SingleMeasurement> WorstMeasurements
        {
            get { return m_worstMsmts; }
        }

        public ResultStatus TestStatus
        {
            set { m_testStatus = value; }
        }

        //
        //Convenience accessor methods
        //
        public string Limit
        {
            get
            {
                if (MetaData != null)
                    return MetaData.LimitName;
                return "";
            }
        }
        public string CableType
        {
            get
            {
                // MetaData and TestMetaData.CableInfo both substitute new objects for missing
                // ones, so when nothing is stored these reads return the defaults of a fresh
                // Cable.
                if (MetaData == null || MetaData.CableInfo == null)
                    return "";
                return MetaData.CableInfo.CableType;
            }
        }

        public string CableTypeModified
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return "";
                return MetaData.CableInfo.CableTypeModified;
            }

            set
            {
                // The value reaches the stored Cable only when metadata with a cable is really
                // held. Otherwise it lands on a temporary object returned by the getters.
                if (MetaData != null && MetaData.CableInfo != null )
                    MetaData.CableInfo.CableTypeModified = value;
            }

        }
        public FiberCoreType CoreType
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return FiberCoreType.NotSet;
                return MetaData.CableInfo.CoreType;
            }
        }
        public FiberCategory Category
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return FiberCategory.NotSpecified;
                return MetaData.CableInfo.CategoryFiber;
            }
        }
        public float IndexOfRefraction1
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.IndexOfRefraction1;
            }
        }
        public float IndexOfRefraction2
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.IndexOfRefraction2;
            }
        }
        public float IndexOfRefraction3
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.IndexOfRefraction3;
            }
        }
        public int ModalBandwidth1
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return 0;
                return MetaData.CableInfo.ModalBandwidth1;
            }
        }
        public int ModalBandwidth2
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return 0;
                return MetaData.CableInfo.ModalBandwidth2;
            }
        }
        public int ModalBandwidth3
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return 0;
                return MetaData.CableInfo.ModalBandwidth3;
            }
        }

        public float BackScatter1
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.BackScatter1;
            }
        }
        public float BackScatter2
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.BackScatter2;
            }
        }
        public float BackScatter3
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.BackScatter3;
            }
        }
        public float Wavelength1
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.Wavelength1;
            }
        }
        public float Wavelength2
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.Wavelength2;
            }
        }
        public float Wavelength3
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return float.NaN;
                return MetaData.CableInfo.Wavelength3;
            }
        }
        public string End1Name
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return "";
                return MetaData.CableInfo.End1Name;
            }

            set
            {
                if (MetaData != null && MetaData.CableInfo != null)
                    MetaData.CableInfo.End1Name = value;
            }
        }
        public string End2Name
        {
            get
            {
                if (MetaData == null || MetaData.CableInfo == null)
                    return "";
                return MetaData.CableInfo.End2Name;
            }

            set
            {
                if (MetaData != null && MetaData.CableInfo != null)
                    MetaData.CableInfo.End2Name = value;
            }
        }
        
        public string OperatorName
        {
            get
            {
                if (MetaData == null)
                    return "";
                return MetaData.OperatorName;
            }
        }
        /// <summary>
        /// Writing here changes OperatorName, since TestMetaData prefers a non-empty modified
        /// operator over the one recorded with the result.
        /// </summary>
        public string OperatorModified
        {
            get
            {
                if (MetaData == null )
                    return "";
                return MetaData.OperatorModified;
            }

            set
            {
                if (MetaData != null)
                    MetaData.OperatorModified = value;
            }
        }

        public string OperatorFromResult
        {
            get
            {
                if (MetaData == null)
                    return "";
                return MetaData.OperatorFromResult;
            }

            set
            {
                if (MetaData != null )
                    MetaData.OperatorFromResult = value;
            }
        }

        
        public DateTime TestTime
        {
            get
            {
                // Without stored metadata, the fresh TestMetaData also has a zero-tick TestTime,
                // so the result is DateTime(0) in that case too.
                DateTime dt = new DateTime(0);
                if (MetaData != null)
                    dt = MetaData.TestTime;

                return dt;
            }
        }

        public Tester Tester1
        {
            get
            {
                if (MetaData != null)
                    return MetaData.Tester1;
                return null;
            }
        }

        public Tester Tester2
        {
            get
            {
                if (MetaData != null)
                    return MetaData.Tester2;
                return null;
            }
        }
        public bool IsOtdr()
        {
            return EnumMapper.TestTypeToCategory(m_testType) == TestIDCategory.FiberOtdr;
        }
        public bool IsFiberLoss()
        {
            return EnumMapper.TestTypeToCategory(m_testType) == TestIDCategory.FiberLoss;
        }
        public bool IsFiberImage()
        {
            return EnumMapper.TestTypeToCategory(m_testType) == TestIDCategory.FiberImage;
        }

        //
        //Measurement accessor methods
        //
        public ResultStatus GetTestStatus()
        {
            // An explicit status, set through TestStatus or read by Deserialize, takes priority
            // over anything derived from the measurements.
            if (m_testStatus != ResultStatus.NotSet)
                return m_testStatus;

            //Try to derive overall status from individual measurement status
            ResultStatus overall = ResultStatus.NotSet;
            bool hasGoodStatus = false;

            foreach (SingleMeasurement sm in m_worstMsmts)
            {
                // PassAcceptable is not ranked but only noted. The lowest other status wins; when
                // that is still at or above Pass, the result becomes PassAcceptable.
                if (sm.Status == ResultStatus.PassAcceptable)
                    hasGoodStatus = true;
                else if (sm.Status < overall)
                    overall = sm.Status;
            }
            // Whether a list holding only PassAcceptable entries yields PassAcceptable depends on
            // how NotSet compares with Pass, since overall is still NotSet then.
            if (hasGoodStatus && overall >= ResultStatus.Pass)
                overall = ResultStatus.PassAcceptable;

            if (overall != ResultStatus.NotSet)
                return overall;

            // An empty list, or one with no status below NotSet and no PassAcceptable upgrade,
            // ends as Invalid.
            return ResultStatus.Invalid;
        }

        public SingleMeasurement GetWorstMarginMeasurement(int measurementType = 0)
        {
            // Picks the smallest margin as judged by IsMarginLessThan, and the strict comparison
            // keeps the earlier entry on ties. Entries without a valid Margin are never candidates
            // in either pass.
            SingleMeasurement worst = null;
            foreach (SingleMeasurement sm in m_worstMsmts)
            {
                if (sm == null)
                    continue;
                if (sm.Margin == null || !sm.Margin.IsValid)
                    continue; //Try to only consider measurements that have a Margin defined
                if (!EnumMapper.IsSetAndValid(sm.Status))
                    continue; //Try to only consider measurements with valid status
                if (measurementType == 0 || sm.MeasurementType == measurementType)
                {
                    if (worst == null)
                        worst = sm;
                    else
                    {
                        if (sm.IsMarginLessThan(worst))
                            worst = sm;
                    }
                }
            }

            // Reached only when no entry has both a valid margin and a set, valid status. This
            // pass drops the status test, so a margin-bearing entry with an unset status can still
            // be returned.
            if (worst == null)
            {
                //Second pass, less restrictive in case of error
                foreach (SingleMeasurement sm in m_worstMsmts)
                {
                    if (sm == null)
                        continue;
                    if (sm.Margin == null || !sm.Margin.IsValid)
                        continue; //Try to only consider measurements that have a Margin defined
                    if (measurementType == 0 || sm.MeasurementType == measurementType)
                    {
                        if (worst == null)
                            worst = sm;
                        else
                        {
                            if (sm.IsMarginLessThan(worst))
                                worst = sm;
                        }
                    }
                }
            }

            // Null means no entry of the requested type has a valid margin.
            return worst;
        }
        public SingleMeasurement GetWorstValueMeasurement(int measurementType = 0) //Find relative worst value in the set
        {
            // This search applies no validity filters. The first matching entry is the starting
            // point, and a later one replaces it only when IsValueWorseThan says so.
            SingleMeasurement worst = null;
            foreach (SingleMeasurement sm in m_worstMsmts)
            {
                if (measurementType == 0 || sm.MeasurementType == measurementType)
                {
                    if (worst == null)
                        worst = sm;
                    else
                    {
                        if (sm.IsValueWorseThan(worst))
                            worst = sm;
                    }
                }
            }

            return worst;
        }

        public SingleMeasurement GetBestValueMeasurement(int measurementType = 0) //Find relative best value in the set
        {
            SingleMeasurement best = null;
            foreach (SingleMeasurement sm in m_worstMsmts)
            {
                if (sm.Measured == null)
                    continue;
                if (measurementType == 0 || sm.MeasurementType == measurementType)
                {
                    if (sm.Measured.IsValid) //Prefer valid measurements that are lowest
                    {
                        if (best == null)
                            best = sm;
                        else
                        {
                            if (sm.IsValueLessThan(best))
                                best = sm;
                        }
                    }
                }
            }

            // This fallback ignores measurementType. With a filter it can therefore return an
            // entry of another type, or one whose Measured is null or invalid.
            if (best == null && m_worstMsmts.Count > 0) //Could not find valid, might be safe to return the first one
                best = m_worstMsmts[0];

            return best;
        }
        public SingleMeasurement GetWorstStatusMeasurement(int measurementType = 0) //Find measurement with worst status
        {
            // NotSet doubles as "nothing chosen yet", so the first matching entry is always taken.
            // A later entry wins only with a numerically lower status, and ties keep the earlier
            // one.
            ResultStatus worstStatus = ResultStatus.NotSet;
            SingleMeasurement worstSM = null;
            foreach (SingleMeasurement sm in m_worstMsmts)
            {
                if (sm == null)
                    continue;
                if (measurementType == 0 || sm.MeasurementType == measurementType)
                {
                    if (worstStatus == ResultStatus.NotSet || sm.Status < worstStatus)
                    {
                        worstStatus = sm.Status;
                        worstSM = sm;
                    }
                }
            }
            return worstSM;
        }
        public SingleMeasurement GetWorstMeasurement()
        {
            // Falls back from margin to value to status to the first entry, and each later step
            // runs only when the earlier one returned null. Every step passes measurementType 0,
            // so all types compete.
            SingleMeasurement worst = GetWorstMarginMeasurement();
            if (worst == null)
                worst = GetWorstValueMeasurement();
            if (worst == null)
                worst = GetWorstStatusMeasurement();
            if (worst == null && m_worstMsmts.Count > 0)
                return m_worstMsmts[0];
            return worst;
        }


        public SingleMeasurement FindMeasurement(ParamCollection query)
        {
            // Returns the first entry in list order that matches, skipping entries with no
            // Measured value. The match rules are those of SingleMeasurement.Matches.
            foreach (SingleMeasurement sm in m_worstMsmts)
            {
                if (sm.Measured == null)
                    continue;
                if (sm.Matches(query))
                    return sm;
            }
            return null;
        }

        public void RemoveMeasurement(ParamCollection query)
        {
            SingleMeasurement sm = FindMeasurement(query);
            if (sm != null)
            {
                // Builds a new array instead of removing in place, so a reference obtained earlier
                // from WorstMeasurements keeps the old contents. Entries are compared by
                // reference, so every slot holding that same object is dropped.
                SmartRefTypeArray<SingleMeasurement> SRTA = new SmartRefTypeArray<SingleMeasurement>(m_worstMsmts.Count - 1, 1);
                foreach (SingleMeasurement worst in m_worstMsmts)
                {
                    if (worst != sm)
                        SRTA.Add(worst);
                }
                m_worstMsmts = SRTA;
            }
        }

        public void GetLimitInfo(ref bool hasMaxLimit, ref bool hasMinLimit)
        {
            // Both flags are in-out, and a flag that is already true is never cleared or
            // re-checked. A caller can pass the same pair through several briefs to accumulate
            // results, and must start them false to get a fresh answer. The loop stops early once
            // both are true.
            foreach (SingleMeasurement sm in m_worstMsmts)
            {
                if (sm != null)
                {
                    MeasParam MPmax = hasMaxLimit ? null : sm.LimitHi;
                    MeasParam MPmin = hasMinLimit ? null : sm.LimitLo;
                    if (MPmax != null && MPmax.IsValid)
                        hasMaxLimit = true;
                    if (MPmin != null && MPmin.IsValid)
                        hasMinLimit = true;
                }
                if (hasMaxLimit && hasMinLimit)
                    return;
            }
        }

        //
        //Serialization methods
        //
        public SerializeStatus Serialize(System.IO.BinaryWriter writer)
        {
            // Only the metadata's SerializeID is written. The metadata must therefore have an ID
            // other than -1 and be written separately for Deserialize to resolve it.
            if (writer == null || m_metaData == null)
                return SerializeStatus.InternalError;
            if (m_metaData.SerializeID == -1) //Not serializable until serialized on its own underneath a TestResult
                return SerializeStatus.InternalError;
            // Any exception thrown inside, including one from a nested Serialize call, is reported
            // as StreamError.
            try
            {
                // Layout: Int16 version, test type, status, metadata ID and measurement count,
                // then each measurement, then, for LinkIQ testers, a flag and one sub-test.
                writer.Write((short)CURRENT_VERSION);
                writer.Write((short)m_testType);
                writer.Write((short)m_testStatus);

                writer.Write((Int16)m_metaData.SerializeID);
                int numMeasurement = m_worstMsmts.Count;
                writer.Write((Int16)numMeasurement);
                SerializeStatus serRes;
                for (int i = 0; i < numMeasurement; i++)
                {
                    SingleMeasurement sm = m_worstMsmts[i];
                    // A null entry aborts with InternalError after the header fields are already
                    // in the stream, leaving a partial record.
                    if (sm == null)
                        return SerializeStatus.InternalError;
                    serRes = sm.Serialize(writer);
                    if (serRes != SerializeStatus.OK)
                        return serRes;
                }
                if (m_metaData != null && m_metaData.Tester1 != null)
                {
                    if (m_metaData.Tester1.ModelID == TesterModel.LinkIQ || m_metaData.Tester1.ModelID == TesterModel.LinkIQDuo)
                    {
                        SerializeStatus serRes1 = SerializeStatus.OK;
                        // Deserialize reads this flag only when Tester1 is a LinkIQ or LinkIQDuo
                        // model, the same test used here, so writer and reader must see the same
                        // Tester1 model.
                        writer.Write(true);
                        // Only the first non-null sub-test in this chain is written. Deserialize
                        // instead chooses by Tester1.TestType, so that sub-test has to match the
                        // type for the record to read back.
                        if (cableTest != null)
                        {
                            serRes1 = this.cableTest.Serialize(writer);
                        }
                        else if (switchPoETest != null)
                        {
                            serRes1 = this.switchPoETest.Serialize(writer);
                        }
                        else if (telcoPassivePoeTest != null)
                        {
                            serRes1 = this.telcoPassivePoeTest.Serialize(writer);
                        }
                        else if (wifiConnectTest != null)
                        {
                            serRes1 = this.wifiConnectTest.Serialize(writer);
                        }
                        else if (wifiGraphTest != null)
                        {
                            serRes1 = this.wifiGraphTest.Serialize(writer);
                        }
                        if (serRes1 != SerializeStatus.OK)
                            return serRes1;
                    }
                }
                return SerializeStatus.OK;
            }
            catch { return SerializeStatus.StreamError; }
        }

        public SerializeStatus Deserialize(System.IO.BinaryReader reader, TestMetaData[] tmdArray)
        {
            if (reader == null)
                return SerializeStatus.InternalError;
            // Any exception, such as reading past the end of the stream, is reported as BadResult.
            try
            {
                // The first Int16 is either a version or, in records without one, the test type
                // itself. Example: a value of 1000 is read as version 1000 and the test type
                // follows. A value of 7 is taken as test type 7 and version becomes 0.
                short version = reader.ReadInt16();
                if (version < MIN_VERSION)
                {
                    m_testType = (TestID)version;
                    version = 0;
                    //This assumes we will never exceed 999 for a version number
                }
                else
                {
                    if (version > CURRENT_VERSION)
                        return SerializeStatus.UnrecognizedVersion;
                    m_testType = (TestID)reader.ReadInt16();
                }
                m_testStatus = (ResultStatus)reader.ReadInt16();

                int metaRef = reader.ReadInt16();
                // An ID outside the array leaves m_metaData as it was, which is null on a new
                // instance, and a null tmdArray throws. The array element is shared, not copied,
                // so the Tester2 clearing below changes it for every brief that refers to it.
                if (metaRef >= 0 && metaRef < tmdArray.Length)
                    m_metaData = tmdArray[metaRef];
                Int16 numMeasurement = reader.ReadInt16();
                // Measurements are appended without clearing the list, so any entries already
                // present stay in front of those read here.
                for (int i = 0; i < numMeasurement; i++)
                {
                    SingleMeasurement sm = new SingleMeasurement();
                    SerializeStatus resDS = sm.Deserialize(reader);
                    if (resDS != SerializeStatus.OK)
                        return resDS;
                    m_worstMsmts.Add(sm);
                }

                // Versionless records carry one extra Boolean after the measurements. It is read
                // and discarded to keep the stream position aligned.
                if (version < 1000)
                {
                    reader.ReadBoolean();
                }

                if (m_metaData != null)
                {
                    // For test types outside the fiber loss category, a second tester of the
                    // CertiFiberPro or CertiFiberProR model is dropped from the metadata.
                    if (m_metaData.Tester2 != null && EnumMapper.TestTypeToCategory(m_testType) != TestIDCategory.FiberLoss)
                    {
                        if (m_metaData.Tester2.ModelID == TesterModel.CertiFiberProR || m_metaData.Tester2.ModelID == TesterModel.CertiFiberPro)
                        {
                            m_metaData.Tester2 = null;
                        }
                    }
                }

                if (m_metaData != null && m_metaData.Tester1 != null)
                {
                    if (m_metaData.Tester1.ModelID == TesterModel.LinkIQ || m_metaData.Tester1.ModelID == TesterModel.LinkIQDuo)
                    {
                        // The sub-test is chosen by comparing Tester1.TestType, a string, with
                        // each TestID member's name. At most one branch can match, since the names
                        // differ.
                        bool hasCableTest = reader.ReadBoolean();
                        if (hasCableTest == true)
                        {
                            if (m_metaData.Tester1.TestType == TestID.Cable.ToString())
                            {
                                cableTest = new CableTest();
                                SerializeStatus desRes = cableTest.Deserialize(reader);
                                if (desRes != SerializeStatus.OK)
                                    return desRes;
                            }
                            if (m_metaData.Tester1.TestType == TestID.SwitchAndPoe.ToString())
                            {
                                switchPoETest = new SwitchPoETest();
                                SerializeStatus desRes = switchPoETest.Deserialize(reader);
                                if (desRes != SerializeStatus.OK)
                                    return desRes;
                            }
                            if (m_metaData.Tester1.TestType == TestID.TelcoPassivePoe.ToString())
                            {
                                telcoPassivePoeTest = new TelcoPassivePoeTest();
                                SerializeStatus desRes = telcoPassivePoeTest.Deserialize(reader);
                                if (desRes != SerializeStatus.OK)
                                    return desRes;
                            }
                            if (m_metaData.Tester1.TestType == TestID.WifiConnect.ToString())
                            {
                                wifiConnectTest = new WifiConnectTest();
                                SerializeStatus desRes = wifiConnectTest.Deserialize(reader);
                                if (desRes != SerializeStatus.OK)
                                    return desRes;
                            }
                            if (m_metaData.Tester1.TestType == TestID.Wifigraph.ToString())
                            {
                                wifiGraphTest = new WifiGraphTest();
                                SerializeStatus desRes = wifiGraphTest.Deserialize(reader);
                                if (desRes != SerializeStatus.OK)
                                    return desRes;
                            }

                        }
                    }
                }

                return SerializeStatus.OK;
            }
            catch { return SerializeStatus.BadResult; }
        }
    }
}
