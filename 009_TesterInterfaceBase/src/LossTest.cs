/*
 * Holds one fiber loss test result: loss measurements per wavelength, optional length and
 * propagation-delay measurements, the test setup, connector counts and optional length-based limit
 * details. The sorted wavelength list is shared by the loss measurements and the limit details, so
 * a wavelength's index in that list is meant to be its index in each of the two lists. Cable facts
 * such as adapters, splices and core size are read from the metadata of the base class's Brief,
 * with fallback values when there is none. GenerateBrief packs the measurements into a TestBrief,
 * and the static helpers later search such a brief for the length or delay measurement by its
 * MsmtType. LossLengthBasedLimitDetail builds a loss budget from per-connector, per-splice and
 * per-km losses, and writes or reads it as a revision number followed by values that each carry a
 * null flag.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    public class LossTest : ResultTest
    {
        public enum Method { None,  A, B, C,  A1, A2, A3, Jumper1, Jumper2, Jumper3, Jump1Modified }
        public enum Mode { None, SmartRemote, LoopBack, FarEndSource }
        /// <summary>
        /// Length and PropDelay are the values the static brief helpers store under the MsmtType
        /// parameter when they search a brief.
        /// </summary>
        public enum MsmtType { NotSet, Loss, Length, PropDelay  };

        /// <summary>
        /// Index of refraction; it stays 0 until set, and IsSameTestParamsAs compares it exactly as
        /// a float.
        /// </summary>
        private float m_ir = 0;
        private Mode m_mode = Mode.None;
        private Method m_method = Method.None;
        private Polarity m_polarity = Polarity.None;

        /// <summary>
        /// Starts as an empty string, while the connector type starts null; both getters return ""
        /// in place of null.
        /// </summary>
        private string m_jumperType = "";
        private string m_connectorType;

        /// <summary>
        /// Created with room for three entries and handed out as-is by JumperLength, so callers
        /// fill it directly; IsSameTestParamsAs compares it entry by entry, in order.
        /// </summary>
        private List<MeasParam> m_jumperLengths;

        private bool m_isSystimax;
        private int m_numStScConnectors;
        private int m_numLcConnectors;
        private int m_numLcLowLossConnectors;
        private int m_numLcUltraLowLossConnectors;
        private int m_numMpoConnectors;
        private int m_numMpoLowLossConnectors;
        private int m_numMpoUltraLowLossConnectors;

        /// <summary>
        /// Sorted wavelengths; HasLoss and WavelengthCount are based on this list, so a wavelength
        /// added only through a limit detail also counts.
        /// </summary>
        private SortedWavelengthList m_wavelengths;
        /// <summary>
        /// Loss measurements, at the same positions as their wavelengths in the sorted list, so
        /// with two entries the first is the shorter wavelength.
        /// </summary>
        private List<SingleMeasurement> m_lossMsmts;
        private SingleMeasurement m_lengthMeasurement;
        private SingleMeasurement m_propDelay;

        /// <summary>
        /// 1310 nm can be single-mode or multimode; this flag decides which for CoreSize and the
        /// short or long wavelength getters.
        /// </summary>
        private bool m_isMultimode1310;

        private bool m_lengthManuallyEntered;

        /// <summary>
        /// Stays null until a detail is added or a list is set, so its readers check for null.
        /// </summary>
        private List<LossLengthBasedLimitDetail> m_limitDetail;

        /// <summary>
        /// The fiber test ID is cast to the general TestID for the base class; all three lists
        /// except the limit details are created here.
        /// </summary>
        public LossTest(TestIDFiber testType)
            : base((TestID)testType)
        {
            m_wavelengths = new SortedWavelengthList();
            m_jumperLengths = new List<MeasParam>(3);
            m_lossMsmts = new List<SingleMeasurement>(2);
        }

        //***************************************************************************

        public bool IsSystimax { get { return m_isSystimax; } set { m_isSystimax = value; } }
        public int NumStScConnectors { get { return m_numStScConnectors; } set { m_numStScConnectors = value; } }
        public int NumLcConnectors { get { return m_numLcConnectors; } set { m_numLcConnectors = value; } }
        public int NumLcLowLossConnectors { get { return m_numLcLowLossConnectors; } set { m_numLcLowLossConnectors = value; } }
        public int NumLcUltraLowLossConnectors { get { return m_numLcUltraLowLossConnectors; } set { m_numLcUltraLowLossConnectors = value; } }
        public int NumMpoConnectors { get { return m_numMpoConnectors; } set { m_numMpoConnectors = value; } }
        public int NumMpoLowLossConnectors { get { return m_numMpoLowLossConnectors; } set { m_numMpoLowLossConnectors = value; } }
        public int NumMpoUltraLowLossConnectors { get { return m_numMpoUltraLowLossConnectors; } set { m_numMpoUltraLowLossConnectors = value; } }
        
        //***************************************************************************

        public float IndexOfRefraction { get { return m_ir; } set { m_ir = value; } }
        public Mode TestConfig { get { return m_mode; } set { m_mode = value; } }
        public Method TestMethod { get { return m_method; } set { m_method = value; } }
        public Polarity TestPolarity { get { return m_polarity; } set { m_polarity = value; } }

        public string JumperType { get { return m_jumperType == null ? "" : m_jumperType; } set { m_jumperType = value; } }
        public string ConnectorType { get { return m_connectorType == null ? "" : m_connectorType; } set { m_connectorType = value; } }

        public List<MeasParam> JumperLength { get { return m_jumperLengths; } }

        /// <summary>
        /// True once any wavelength is registered, even if no loss measurement is stored for it.
        /// </summary>
        public bool HasLoss { get { return m_wavelengths.Count > 0; } }
        public bool HasLength { get { return m_lengthMeasurement != null; } }

        public SingleMeasurement LengthMeasurement { get { return m_lengthMeasurement; } set { m_lengthMeasurement = value; } }

        /// <summary>
        /// Indicates if the length value was manually entered (for compensated fiber).
        /// In this case the length value in this test result will have segments and documents with a length of 
        /// 0 because this value was not measured.  The length value should be ignored by recipients of this result.
        /// </summary>
        public bool LengthManuallyEntered { get { return m_lengthManuallyEntered; } set { m_lengthManuallyEntered = value; } }

        public SingleMeasurement PropDelay { get { return m_propDelay; } set { m_propDelay = value; }}

        public int WavelengthCount { get { return m_wavelengths.Count; } }

        /// <summary>
        /// Returns -1 when there is no brief.
        /// </summary>
        public int Adapters { get {
                TestBrief m = Brief;
                return m != null ? m.MetaData.CableInfo.Adapters : -1;
            } }
        public int Splices { get {
                TestBrief m = Brief;
                return m != null ? m.MetaData.CableInfo.Splices : -1;
            }  }

        /// <summary>
        /// Uses the first loss measurement, which is the shortest wavelength, and returns the
        /// not-set date when there is none.
        /// </summary>
        public DateTime ReferenceDate { get {
                SingleMeasurement m1 = GetLossMsmt(0);
                return m1 != null ? m1.LossReferenceDate : LwDataDate.DateTimeNotSet; }
        }

        /// <summary>
        /// Returns 0 when there is no brief or no metadata.
        /// </summary>
        public int ModalBandwidth { get {
                TestBrief m = Brief;
                TestMetaData md = m != null ? m.MetaData : null;
                return md != null ? md.CableInfo.ModalBandwidth1 : 0;
            } }

        public FiberCategory FibCategory { get  {
                TestBrief m = Brief;
                TestMetaData md = m != null ? m.MetaData : null;
                return md != null ? md.CableInfo.CategoryFiber : FiberCategory.NotSpecified;
            } }

        /// <summary>
        /// Uses the metadata core type when set; otherwise infers it from the first wavelength.
        /// Example: core NotSet, first wavelength 850 and cable type "50/125" gives Multimode_50.
        /// With 1550, or 1310 with the multimode flag off, it gives Singlemode. Any other
        /// wavelength leaves NotSet.
        /// </summary>
        public FiberCoreType CoreSize { get {
                TestBrief m = Brief;
                TestMetaData md = m != null ? m.MetaData : null;
                FiberCoreType core = md != null ? md.CableInfo.CoreType : FiberCoreType.NotSet;
                if( core == FiberCoreType.NotSet) {
                    int wl = (int)GetWavelength(0);
                    // && binds tighter than ||, so this reads as (1310 and not multimode) or 1550.
                    if(wl == 1310 && !m_isMultimode1310 || wl == 1550)
                        return FiberCoreType.Singlemode;
                    if(wl == 850 || wl == 1300 || (wl == 1310 && m_isMultimode1310)) {
                        core = FiberCoreType.Multimode;
                        if(md != null && md.CableInfo != null && !String.IsNullOrEmpty(md.CableInfo.CableType)) {
                            string s = md.CableInfo.CableType;
                            // The 62 test comes first, so a cable type that contains both "62" and
                            // "50" is reported as 62.5.
                            if(s.Contains("62.5") || s.Contains("62"))
                                core = FiberCoreType.Multimode_62_5;
                            else if(s.Contains("50"))
                                core = FiberCoreType.Multimode_50;
                        }
                    }
                }
                return core;
            } }

        public bool IsMultimode1310 { get { return m_isMultimode1310; } set { m_isMultimode1310 = value; } }

        //***************************************************************************

        public float GetWavelength(int wlIdx)
        {
            return m_wavelengths.GetWavelength(wlIdx);
        }

        /// <summary>
        /// New wavelengths are registered in the sorted list, and the measurement goes in at the
        /// index returned. Example: wavelengths {1310} and a 1550 measurement gives index 1, which
        /// equals Count, so Insert appends it. A measurement for a wavelength already known
        /// replaces the stored one.
        /// </summary>
        public void AddLossMsmt(SingleMeasurement lossMsmt)
        {
            if(lossMsmt != null) {
                float wavelength = lossMsmt.Wavelength;
                int index = m_wavelengths.GetWavelengthIndex(wavelength);
                if(index != -1) {
                    // If the wavelength is known but has no stored slot, for example because it
                    // came from a limit detail, the measurement is not stored.
                    if(index < m_lossMsmts.Count) {
                        m_lossMsmts[index] = lossMsmt;
                    }
                } else {
                    index = m_wavelengths.AddWavelength(wavelength);
                    if(index != -1) {
                        // List.Insert throws for an index past Count, so such an index appends to
                        // the end instead.
                        if(index > m_lossMsmts.Count) {
                            m_lossMsmts.Add(lossMsmt);
                        } else {
                            m_lossMsmts.Insert(index, lossMsmt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An index out of range returns null instead of throwing.
        /// </summary>
        public SingleMeasurement GetLossMsmt(int wlIdx)
        {
            return wlIdx >= 0 && wlIdx < m_lossMsmts.Count ? m_lossMsmts[wlIdx] : null;
        }

        /// <summary>
        /// With exactly two measurements the first is the shorter one. With any other count, the
        /// first is returned only if it is 850, or 1310 with the multimode flag off. For example, a
        /// single 1300 returns null.
        /// </summary>
        public SingleMeasurement GetLossMsmtShortWavelength()
        {
            if(m_lossMsmts.Count > 0) {
                if(m_lossMsmts.Count == 2) {
                    return m_lossMsmts[0];
                }
                int wavelength = m_lossMsmts[0] != null ? (int)m_lossMsmts[0].Wavelength : 0;
                if(wavelength == 850 || (wavelength == 1310 && !m_isMultimode1310)) {
                    return m_lossMsmts[0];
                }
            }
            return null;
        }

        /// <summary>
        /// With exactly two measurements the second is the longer one. Otherwise the first is
        /// returned only for 1300, 1550, or 1310 with the multimode flag on.
        /// </summary>
        public SingleMeasurement GetLossMsmtLongWavelength()
        {
            if(m_lossMsmts.Count > 0) {
                if(m_lossMsmts.Count == 2) {
                    return m_lossMsmts[1];
                }
                int wavelength = m_lossMsmts[0] != null ? (int)m_lossMsmts[0].Wavelength : 0;
                if(wavelength == 1300 || wavelength == 1550 || (wavelength == 1310 && m_isMultimode1310)) {
                    return m_lossMsmts[0];
                }
            }
            return null;
        }

        //***************************************************************************

        /// <summary>
        /// Function to compare the parameters used when this result was tested to those used by another result.
        /// Pass and fail is not considered so it does not need to be set prior to this function being called
        /// Comparison is only done based on the Method, IOR, test mode, and TestFibers used in the test
        /// It will compare the parameters regardless of the gui used (iOLM, iOLM2, OLM1, or OLM2)
        /// </summary>
        /// <param name="other"></param>
        /// <returns>bool. True if the TestFiber lengths and types, IOR, test mode, and Method parameters match</returns>
        public bool IsSameTestParamsAs(LossTest other) {
            // A null result never matches.
            if(other == null)
                return false;
            // The same instance always matches without checking any field.
            if(other == this)
                return true;
            // Check the index of refraction;
            if(m_ir != other.m_ir)
                return false;
            // Check the test mode, (smart remote, loopback, or far end source).
            if(m_mode != other.m_mode)
                return false;
            // Check the test method
            if(m_method != other.m_method)
                return false;
            // check the jumper type
            if(m_jumperType != other.m_jumperType)
                return false;
            // Check that the jumper lengths are equal
            if(m_jumperLengths.Count != other.m_jumperLengths.Count)
                return false;
            // Lists holding the same lengths in a different order do not match; each pair is
            // compared through the Param type's != operator.
            for(int i = 0; i < m_jumperLengths.Count; ++i) {
                if((Param)m_jumperLengths[i] != (Param)other.m_jumperLengths[i])
                    return false;
            }
            return true;
        }

        public bool IsLengthOnlyTest()
        {
            // Reads the type field kept by the base class, which SetLengthOnly can change.
            return m_testType == TestID.LengthOnlyFiber;
        }

        public void SetLengthOnly()
        {
            // Later briefs take their type from this field, and the static helpers accept
            // LengthOnlyFiber.
            m_testType = TestID.LengthOnlyFiber; // Reset to this type now that we know this is a length only test
        }

        /// <summary>
        /// Both flags are reset before the scan, so an empty list gives false and false; the loop
        /// stops once both are found. Each stored measurement must be non-null.
        /// </summary>
        public void CheckLossLimitInfo(ref bool hasMaxLimits, ref bool hasMinLimits)
        {
            hasMaxLimits = false;
            hasMinLimits = false;
            foreach(SingleMeasurement s in m_lossMsmts)
            {
                if(s.LimitHi != null && s.LimitHi.IsValid)
                {
                    hasMaxLimits = true;
                }
                if (s.LimitLo != null && s.LimitLo.IsValid)
                {
                    hasMinLimits = true;
                }
                if(hasMinLimits && hasMaxLimits)
                    break;
            }
        }

        /// <summary>
        /// Registers the detail's wavelength if it is new, which also raises WavelengthCount. If
        /// the wavelength is already known, the detail is inserted at its index rather than
        /// replacing the entry there.
        /// </summary>
        public void AddLengthBasedLimitDetail(LossLengthBasedLimitDetail limDetail)
        {
            if(limDetail != null) {
                if(m_limitDetail == null)
                    m_limitDetail = new List<LossLengthBasedLimitDetail>(2);
                // Next add the limit info to the array
                float wavelength = limDetail.Wavelength;
                int index = m_wavelengths.GetWavelengthIndex(wavelength);
                if(index == -1)
                    index = m_wavelengths.AddWavelength(wavelength);
                // An index past the end appends, since Insert would throw there.
                if(index > m_limitDetail.Count) {
                    m_limitDetail.Add(limDetail);
                } else {
                    m_limitDetail.Insert(index, limDetail);
                }
            }
        }

        /// <summary>
        /// Keeps the caller's list by reference, so later changes by either side are seen by both;
        /// null clears the details.
        /// </summary>
        public void SetLengthBasedLimitDetailList(List<LossLengthBasedLimitDetail> list)
        {
            m_limitDetail = list;
        }

        /// <summary>
        /// May return null, and the returned list is the stored one.
        /// </summary>
        public List<LossLengthBasedLimitDetail> GetLengthBasedLimitDetail()
        {
            return m_limitDetail;
        }

        public LossLengthBasedLimitDetail GetLengthBasedLimitDetail(int wlIdx)
        {
            return m_limitDetail != null && wlIdx >= 0 && wlIdx < m_limitDetail.Count ? m_limitDetail[wlIdx] : null;
        }
        /// <summary>
        /// Only the first entry is checked, so a list whose first item is null counts as empty.
        /// </summary>
        public bool HasLengthBasedLimitDetail { get { return m_limitDetail != null && m_limitDetail.Count > 0 && m_limitDetail[0] != null; } }

        /// <summary>
        /// Generate a TestBrief (brief summary) of this test. This brief includes only the
        /// most basic pass/fail and result measurement information. It does not include any
        /// settings such as limits.
        /// </summary>
        /// <returns>TestBrief object.</returns>
        protected override TestBrief GenerateBrief()
        {
            // Adds the loss measurements in wavelength order, then length, then propagation delay;
            // the type comes from the current test type field.
            TestBrief brief = new TestBrief(m_testType, 3);
            foreach(SingleMeasurement sm in m_lossMsmts)
                brief.WorstMeasurements.Add(sm);
            if(m_lengthMeasurement != null)
                brief.WorstMeasurements.Add(m_lengthMeasurement);
            if(m_propDelay != null)
                brief.WorstMeasurements.Add(m_propDelay);
            return brief;
        }

        //***************************************************************

        public static MeasParam GetLengthMeasFromBrief(TestBrief brief)
        {
            // Only loss and length-only briefs are searched, using a key that holds just MsmtType
            // = Length.
            if(brief != null && (brief.TestType == TestID.LossEnd1 || brief.TestType == TestID.LossEnd2
                || brief.TestType == TestID.LengthOnlyFiber)) {
                ParamCollection param = new ParamCollection();
                param.SetValue((int)SingleMeasurement.ParamID.MsmtType, (int)MsmtType.Length);
                SingleMeasurement sm = brief.FindMeasurement(param);
                // Returns only the measured value, or null when there is no length measurement.
                return sm != null ? sm.Measured : null;
            }
            return null;
        }

        /// <summary>
        /// Same search as GetLengthMeasFromBrief, but returns the whole measurement.
        /// </summary>
        public static SingleMeasurement GetLengthMsmtFromBrief(TestBrief brief)
        {
            if(brief != null && (brief.TestType == TestID.LossEnd1 || brief.TestType == TestID.LossEnd2
                || brief.TestType == TestID.LengthOnlyFiber)) {
                ParamCollection param = new ParamCollection();
                param.SetValue((int)SingleMeasurement.ParamID.MsmtType, (int)MsmtType.Length);
                SingleMeasurement sm = brief.FindMeasurement(param);
                return sm;
            }
            return null;
        }

        /// <summary>
        /// Same type filter, searching for the propagation-delay measurement.
        /// </summary>
        public static SingleMeasurement GetPropDelayMsmtFromBrief(TestBrief brief)
        {
            if(brief != null && (brief.TestType == TestID.LossEnd1 || brief.TestType == TestID.LossEnd2
                || brief.TestType == TestID.LengthOnlyFiber)) 
            {
                ParamCollection param = new ParamCollection();
                param.SetValue( (int)SingleMeasurement.ParamID.MsmtType, (int)MsmtType.PropDelay );
                return brief.FindMeasurement(param);
            }
            return null;
        }
    }

    /// <summary>
    /// Loss budget for one wavelength: per-unit losses go in, and CalculateLimit fills in the
    /// component losses and the total.
    /// </summary>
    public class LossLengthBasedLimitDetail
    {
        /// <summary>
        /// Written first by Serialize; Deserialize rejects a revision of zero or less, or one above
        /// this value.
        /// </summary>
        private const short REV = 1;
        
        /// <summary>
        /// Serialized as a short, so any fractional part of the wavelength is dropped.
        /// </summary>
        public float Wavelength;
        public MeasParam LossPerSplice;
        public MeasParam LossPerConnector;
        public MeasParam LossPerKm;
        public int Splices;
        public int Connectors;
        public double LengthKm;

        public MeasParam SpliceLoss;
        public MeasParam ConnectorLoss;
        public MeasParam TestConnectorLoss;
        public MeasParam AttenLoss;
        public MeasParam TotalLoss;

        /// <summary>
        /// Each setter makes a new MeasParam with its own unit and two decimals by default,
        /// replacing any earlier value.
        /// </summary>
        public void SetLossPerSplice(double val, int precision = 2) { LossPerSplice = new MeasParam((int)SingleMeasurement.ParamID.NotSet, val, MeasUnits.DbPerSplice, precision); }
        public void SetLossPerConnector(double val, int precision = 2) { LossPerConnector = new MeasParam((int)SingleMeasurement.ParamID.NotSet, val, MeasUnits.DbPerAdapter, precision); }
        public void SetLossPerKm(double val, int precision = 2) { LossPerKm = new MeasParam((int)SingleMeasurement.ParamID.NotSet, val, MeasUnits.DbPerKm, precision); }
        public void SetTestConnectorLoss(double val, int precision = 2) { TestConnectorLoss = new MeasParam((int)SingleMeasurement.ParamID.NotSet, val, MeasUnits.Db, precision); }

        /// <summary>
        /// Example: 0.75 dB per connector for 2 connectors plus a 0.3 dB test connector loss gives
        /// 1.8; 0.3 dB per splice for 1 splice gives 0.3; 3.5 dB/km over 0.5 km gives 1.75; total
        /// 3.85 dB. A component whose per-unit value is null adds nothing and keeps its old result
        /// and count.
        /// </summary>
        public void CalculateLimit(int splices, int connectors, double lengthKm, int precision = 2)
        {
            double total = 0;
            if(LossPerConnector != null) {
                double val = ((double)LossPerConnector) * connectors;
                if(TestConnectorLoss != null) {
                    val += (double)TestConnectorLoss;
                }
                ConnectorLoss = new MeasParam((int)SingleMeasurement.ParamID.NotSet, val, MeasUnits.Db, precision);
                Connectors = connectors;
                total += val;
            } else if(TestConnectorLoss != null) {
                double val = (double)TestConnectorLoss;
                ConnectorLoss = new MeasParam((int)SingleMeasurement.ParamID.NotSet, val, MeasUnits.Db, precision);
                total += val;
            }
            if(LossPerSplice != null) {
                double val = ((double)LossPerSplice) * splices;
                SpliceLoss = new MeasParam((int)SingleMeasurement.ParamID.NotSet, val, MeasUnits.Db, precision);
                Splices = splices;
                total += val;
            }
            if(LossPerKm != null) {
                double val = ((double)LossPerKm) * lengthKm;
                AttenLoss = new MeasParam((int)SingleMeasurement.ParamID.NotSet, val, MeasUnits.Db, precision);
                LengthKm = lengthKm;
                total += val;
            }
            // Always set, and 0 dB when no per-unit loss is present.
            TotalLoss = new MeasParam((int)SingleMeasurement.ParamID.NotSet, total, MeasUnits.Db, precision);
        }

        /// <summary>
        /// Function to serialize this object into raw data prior to saving it to the database.
        /// </summary>
        /// <param name="writer">BinaryWriter to write the raw data into.</param>
        public SerializeStatus Serialize(BinaryWriter writer)
        {
            // A null writer is reported as an error instead of throwing.
            if(writer == null) {
                return SerializeStatus.InternalError;
            }
            try {
                SerializeStatus status = SerializeStatus.OK;
                // Layout: revision, wavelength, splices and connectors as Int16, then nine
                // optional values, each with a bool flag first. Deserialize reads them in this
                // same order.
                writer.Write(REV);
                writer.Write((short)this.Wavelength);
                writer.Write((short)this.Splices);
                writer.Write((short)this.Connectors);

                // LengthKm is wrapped with six decimals so it uses MeasParam serialization; it is
                // never null, so its flag is always true.
                MeasParam mpLen = new MeasParam((int)SingleMeasurement.ParamID.NotSet, this.LengthKm, MeasUnits.NotSet, 6);
                List<MeasParam> mps = new List<MeasParam>() {mpLen, LossPerSplice, LossPerConnector, LossPerKm,
                    SpliceLoss, ConnectorLoss, TestConnectorLoss, AttenLoss, TotalLoss};
                foreach(MeasParam mp in mps) {
                    if(mp != null) {
                        writer.Write(true);  // Indicates item non-null
                        status = mp.Serialize(writer);
                        // A failed nested write returns at once, leaving partial data in the
                        // stream.
                        if(status != SerializeStatus.OK)
                            return status;
                    } else {
                        writer.Write(false); // Indicates item is NULL
                    }
                }
            } catch {
                // Any exception while writing is reported as a stream error.
                return SerializeStatus.StreamError;
            }
            return SerializeStatus.OK;
        }

        /// <summary>
        /// Deserialize this object from the data read from the database.
        /// </summary>
        /// <param name="reader">BinaryReader with the serialized raw data read from the database</param>
        /// <returns>SerializeStatus. Returns the status which indicates success or the type of failure.</returns>
        public SerializeStatus Deserialize(BinaryReader reader)
        {
            if(reader == null) {
                return SerializeStatus.InternalError;
            }
            try {
                // The revision check runs before any other field is read.
                short rev = reader.ReadInt16();
                if(rev <= 0 || rev > REV)
                    return SerializeStatus.UnrecognizedVersion;

                // The Int16 values are widened back to float and int.
                this.Wavelength = reader.ReadInt16();
                this.Splices = reader.ReadInt16();
                this.Connectors = reader.ReadInt16();

                MeasParam mpLen = null;
                SerializeStatus status = DeserializeMeasParam(ref mpLen, reader);
                if(status != SerializeStatus.OK)
                    return status;
                // A missing length value becomes NaN.
                LengthKm = mpLen != null ? mpLen.ConvertToDouble() : Double.NaN;
                // Each field is passed by ref and overwritten in the same order Serialize wrote
                // them; the first failure stops the rest.
                status = DeserializeMeasParam(ref LossPerSplice, reader);
                if(status != SerializeStatus.OK)
                    return status;
                status = DeserializeMeasParam(ref LossPerConnector, reader);
                if(status != SerializeStatus.OK)
                    return status;
                status = DeserializeMeasParam(ref LossPerKm, reader);
                if(status != SerializeStatus.OK)
                    return status;
                status = DeserializeMeasParam(ref SpliceLoss, reader);
                if(status != SerializeStatus.OK)
                    return status;
                status = DeserializeMeasParam(ref ConnectorLoss, reader);
                if(status != SerializeStatus.OK)
                    return status;
                status = DeserializeMeasParam(ref TestConnectorLoss, reader);
                if(status != SerializeStatus.OK)
                    return status;
                status = DeserializeMeasParam(ref AttenLoss, reader);
                if(status != SerializeStatus.OK)
                    return status;
                status = DeserializeMeasParam(ref TotalLoss, reader);
                return status;
            } catch {
                return SerializeStatus.StreamError;
            }
        }

        /// <summary>
        /// A false flag sets the target to null. A true flag reads a Param and stores it only on
        /// success, so on failure the target keeps its old value. A value that is not a MeasParam
        /// becomes null through the as cast.
        /// </summary>
        private SerializeStatus DeserializeMeasParam(ref MeasParam mp, BinaryReader reader)
        {
            if(reader.ReadBoolean()) {
                // Param.Deserialize takes a ref Param, so the local must have that exact type
                // before being cast back.
                Param param = new MeasParam();
                SerializeStatus status = Param.Deserialize(ref param, reader);
                if(status == SerializeStatus.OK)
                    mp = param as MeasParam;
                return status;
            }
            mp = null;
            return SerializeStatus.OK;
        }
    }

}
