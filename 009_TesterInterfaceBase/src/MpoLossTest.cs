/*
 * Holds the settings and results of one multi-fiber loss test. These include per-fiber loss
 * measurements at one or more wavelengths, one worst-case row per wavelength, optional length and
 * propagation-delay measurements, connector counts and a fiber mask. A single sorted wavelength
 * list is shared by AddLossMsmt and AddLengthBasedLimitDetail, and entries in each fiber's list
 * and in the limit-detail list are placed by wavelength so that a wavelength index can look them
 * up. The four GetMpoWorst methods pick one row from the worst-per-wavelength list with the same
 * ranking and report its loss or margin, either as a SingleMeasurement or as a double that is NaN
 * when nothing qualifies. GetOverallStatus folds loss, length and polarity status into one result,
 * and GenerateBrief flattens every stored loss measurement plus length and delay into the brief's
 * measurement list.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;


namespace TesterInterfaceBase
{
    /// <summary>
    /// Fiber IDs are bytes, and the per-fiber and worst-case lookups in this class match
    /// wavelengths within a tolerance of 0.1 rather than by exact equality.
    /// </summary>
    public class MpoLossTest : ResultTest
    {
        /// <summary>
        /// The fiber test type is cast to TestID for the base. Every list and dictionary is created
        /// here so the getters never hand out null collections, except m_limitDetail, which stays
        /// null until first use.
        /// </summary>
        public MpoLossTest(TestIDFiber testType)
            : base((TestID)testType)
        {
            m_jumperType = "";
            m_wavelengths = new SortedWavelengthList();
            m_jumperLengths = new List<MeasParam>(3);
            m_lossMsmtsiPerFiberId = new Dictionary<byte, List<SingleMeasurement>>();
            m_wavelengthLossData = new List<WavelengthLossData>();
            m_reflossdata = new List<RefLossData>();
            m_worstLossDataPerWavelength = new List<WorstLossDataPerWavelength>();
        }

        public int TestCounterCurrentValue { get; set; }
        public int TestCounterEndValue { get; set; }
        public int TestTimerCurrentValue { get; set; }
        public int TestTimerEndValue { get; set; }
        public bool Pinned { get; set; }
        public bool IsEnabledCounter { get; set; }
        public bool IsEnabledTimer { get; set; }
        public bool IsSystimax
        {
            get { return m_isSystimax; }
            set { m_isSystimax = value; }
        }
        public int NumberOfFibers
        {
            get { return m_numberOfFibers; }
            set { m_numberOfFibers = value; }
        }
        public int NumberOfFibersTested
        {
            get { return m_numberOfFibersTested; }
            set { m_numberOfFibersTested = value; }
        }
        public int NumStScConnectors
        {
            get { return m_numStScConnectors; }
            set { m_numStScConnectors = value; }
        }
        public int NumLcConnectors
        {
            get { return m_numLcConnectors; }
            set { m_numLcConnectors = value; }
        }
        public int NumLcLowLossConnectors
        {
            get { return m_numLcLowLossConnectors; }
            set { m_numLcLowLossConnectors = value; }
        }
        public int NumLcUltraLowLossConnectors
        {
            get { return m_numLcUltraLowLossConnectors; }
            set { m_numLcUltraLowLossConnectors = value; }
        }
        public int NumMpoConnectors
        {
            get { return m_numMpoConnectors; }
            set { m_numMpoConnectors = value; }
        }
        public int NumMpoLowLossConnectors
        {
            get { return m_numMpoLowLossConnectors; }
            set { m_numMpoLowLossConnectors = value; }
        }
        public int NumMpoUltraLowLossConnectors
        {
            get { return m_numMpoUltraLowLossConnectors; }
            set { m_numMpoUltraLowLossConnectors = value; }
        }
        public float IndexOfRefraction
        {
            get { return m_ir; }
            set { m_ir = value; }
        }
        public Mode TestConfig
        {
            get { return m_mode; }
            set { m_mode = value; }
        }
        public Method TestMethod
        {
            get { return m_method; }
            set { m_method = value; }
        }
        public int UpperLimit
        {
            get { return m_upperlimit; }
            set { m_upperlimit = value; }
        }
        public int LowerLimit
        {
            get { return m_lowerlimit; }
            set { m_lowerlimit = value; }
        }
        public Polarity TestPolarity
        {
            get { return m_polarity; }
            set { m_polarity = value; }
        }
        /// <summary>
        /// GetOverallStatus treats Invalid here as meaning that no polarity result exists.
        /// </summary>
        public ResultStatus PolarityStatus { get; set; }
        public Polarity ExpectedPolarity { get; set; }
        public Polarity MeasuredPolarity { get; set; }
        /// <summary>
        /// The getter maps null to an empty string, but IsSameTestParamsAs compares the raw field,
        /// so there a null jumper type and an empty one count as different.
        /// </summary>
        public string JumperType
        {
            get
            {
                if (m_jumperType == null)
                    return "";
                return m_jumperType;
            }
            set { m_jumperType = value; }
        }
        public string ConnectorType
        {
            get
            {
                if (m_connectorType == null)
                    return "";
                return m_connectorType;
            }
            set { m_connectorType = value; }
        }
        public List<MeasParam> JumperLength
        {
            get { return m_jumperLengths; }
        }
        /// <summary>
        /// True as soon as the shared wavelength list has any entry, and AddLengthBasedLimitDetail
        /// can also add wavelengths, so this can be true with no loss measurement stored.
        /// </summary>
        public bool HasLoss
        {
            get
            {
                return m_wavelengths.Count > 0;
            }
        }
        public bool HasLength
        {
            get { return (m_lengthMeasurement != null); }
        }
        public SingleMeasurement LengthMeasurement
        {
            get { return m_lengthMeasurement; }
            set { m_lengthMeasurement = value; }
        }
        public bool LengthManuallyEntered
        {
            get { return m_lengthManuallyEntered; }
            set { m_lengthManuallyEntered = value; }
        }
        public SingleMeasurement PropDelay
        {
            get { return m_propDelay; }
            set { m_propDelay = value; }
        }
        public int WavelengthCount
        {
            get { return m_wavelengths.Count; }
        }
        /// <summary>
        /// Returns -1 when there is no brief, so callers can tell a missing brief from a zero
        /// count; Splices below follows the same rule.
        /// </summary>
        public int Adapters
        {
            get
            {
                var b = Brief;
                if (b == null) return -1;
                return b.MetaData.CableInfo.Adapters;
            }
        }
        public int Splices
        {
            get
            {
                var b = Brief;
                if (b == null) return -1;
                return b.MetaData.CableInfo.Splices;
            }
        }
        /// <summary>
        /// Takes whichever fiber key the dictionary enumerates first and reads that fiber's entry
        /// at index 0. It falls back to DateTimeNotSet when no fiber has been added or that slot is
        /// empty.
        /// </summary>
        public DateTime ReferenceDate
        {
            get
            {
                if (m_lossMsmtsiPerFiberId.Keys.Count==0)
                    return LwDataDate.DateTimeNotSet;
                var msmt = GetLossMsmt(m_lossMsmtsiPerFiberId.Keys.First(), 0);
                if (msmt == null)
                {
                    return LwDataDate.DateTimeNotSet;
                }
                else
                {
                    return msmt.LossReferenceDate;
                }
            }
        }
        /// <summary>
        /// Returns 0 when there is no brief or no metadata.
        /// </summary>
        public int ModalBandwidth
        {
            get
            {
                var brief = Brief;
                var md = brief != null ? brief.MetaData : null;
                if (md == null) return 0;
                return md.CableInfo.ModalBandwidth1;
            }
        }
        public FiberCategory FibCategory
        {
            get
            {
                var brief = Brief;
                var md = brief != null ? brief.MetaData : null;
                if (md == null) return FiberCategory.NotSpecified;
                return md.CableInfo.CategoryFiber;
            }
        }
        /// <summary>
        /// Uses the core type from the cable metadata and infers it only when that is NotSet.
        /// Example: with no metadata and a first wavelength of 850 the result is Multimode; with a
        /// CableType of 50/125 it becomes Multimode_50, and with 62.5/125 it becomes
        /// Multimode_62_5.
        /// </summary>
        public FiberCoreType CoreSize
        {
            get
            {
                var brief = Brief;
                var md = brief != null ? brief.MetaData : null;
                // Without metadata the core type is the enum's 0 value, and only when that equals
                // NotSet does inference from the first wavelength run.
                FiberCoreType ct = (FiberCoreType)(md != null ? (int)md.CableInfo.CoreType : 0);
                if (ct == FiberCoreType.NotSet)
                {
                    // The cast truncates the first (shortest) shared wavelength, so only exact
                    // whole values hit the cases below; any other wavelength leaves the result as
                    // NotSet.
                    int wl = (int)GetWavelength(0);
                    // Whether 1310 counts as single-mode or multimode depends on
                    // m_isMultimode1310, which the short- and long-wavelength lookups also
                    // consult.
                    if ((wl == 1310 && !m_isMultimode1310) || wl == 1550)
                    {
                        ct = FiberCoreType.Singlemode;
                    }
                    else
                    {
                        switch (wl)
                        {
                            case 1300:
                            case 850:
                            case 1310 when m_isMultimode1310:
                                ct = FiberCoreType.Multimode;
                                if (md != null && md.CableInfo != null && !string.IsNullOrEmpty(md.CableInfo.CableType))
                                {
                                    string testType = md.CableInfo.CableType;
                                    // The 62 test runs first, so a cable type containing both 62
                                    // and 50 resolves to 62.5.
                                    if (testType.Contains("62.5") || testType.Contains("62"))
                                    {
                                        ct = FiberCoreType.Multimode_62_5;
                                    }
                                    else if (testType.Contains("50"))
                                    {
                                        ct = FiberCoreType.Multimode_50;
                                    }
                                }
                                break;
                        }
                    }
                }
                return ct;
            }
        }
        public bool IsMultimode1310
        {
            get { return m_isMultimode1310; }
            set { m_isMultimode1310 = value; }
        }
        public int[] FiberMask
        {
            get { return m_fiberMask; }
            set { m_fiberMask = value; }
        }
        /// <summary>
        /// Entries whose limit and margin are both zero are dropped before ranking. A broken fiber
        /// among the rest wins outright and gives Fail at its wavelength with an open-qualified
        /// loss parameter. Otherwise the choice is the largest positive loss among Pass rows;
        /// failing that, the most negative loss of any status; failing that, the largest
        /// non-negative loss. Example: rows 850 Fail 3.1 and 1300 Fail -0.2 yield -0.2 at 1300.
        /// </summary>
        public SingleMeasurement GetMpoWorstValueMeasurement()
        {
            if (WorstLossDataPerWavelengthList == null || WorstLossDataPerWavelengthList.Count == 0)
            {
                return null;
            }
            var filtered = WorstLossDataPerWavelengthList
                .Where(d => d.LimitValue != 0 || d.Margin != 0)
                .ToList();
            if(!filtered.Any())
            {
                return null;
            }
            SingleMeasurement msmt = new SingleMeasurement(TestType);
            // The first broken row in list order supplies the wavelength.
            var fiberBroken = filtered.FirstOrDefault(d => d.IsFiberBroken);
            if (fiberBroken != null)
            {
                msmt.Wavelength = fiberBroken.Wavelength;
                msmt.Status = ResultStatus.Fail;
                MeasParam mpLossValue = new MeasParam((int)SingleMeasurement.ParamID.MeasValue) { Qualify = MeasParam.ValueQualify.Open, Units = MeasUnits.Db, Precision = 2, };
                mpLossValue.Precision = 2;
                msmt.UpdateMeasuredValue(mpLossValue);
                
            }
            else
            {
                WorstLossDataPerWavelength wcase = null;
                var passCandidates = filtered
                    .Where(d => d.Status == ResultStatus.Pass && d.LossValue>0)
                    .ToList();

                if (passCandidates.Any())
                {
                    wcase = passCandidates
                        .OrderByDescending(d => d.LossValue)
                        .FirstOrDefault();
                }
                else
                {
                    // Reached only when no Pass row has a positive loss, and from here on status
                    // no longer limits the choice.
                    var lossorvaneg = filtered
                        .Where(d => d.LossValue < 0)
                        .ToList();

                    if (lossorvaneg.Any())
                    {
                        wcase = lossorvaneg
                            .OrderBy(d => d.LossValue)
                            .FirstOrDefault();
                    }
                    else
                    {
                        // What remains is zero losses and non-passing positive losses, which
                        // covers every comparable value, so wcase stays null only when every loss
                        // is NaN.
                        var lossorzero = filtered
                            .Where(d => d.LossValue >= 0)
                            .ToList();

                        if (lossorzero.Any())
                        {
                            wcase = lossorzero
                                .OrderByDescending(d => d.LossValue)
                                .FirstOrDefault();
                        }
                    }
                }
                // When no row was chosen, the measurement is returned without a value, status or
                // wavelength being set here.
                if (wcase != null)
                {
                    // The loss is written both as the measured value and as a separate MeasValue
                    // parameter, each with two decimals.
                    msmt.UpdateMeasuredValue(wcase.LossValue, 2);
                    MeasParam mpLossValue = new MeasParam((int)SingleMeasurement.ParamID.MeasValue, (double)wcase.LossValue,
                                                            MeasUnits.Db, 2);
                    msmt.AddParam(mpLossValue);
                    msmt.Status = wcase.Status;
                    msmt.Wavelength = wcase.Wavelength;
                }
                
            }
            return msmt;
        }
        /// <summary>
        /// Uses the same filtering and loss-based ranking as GetMpoWorstValueMeasurement, so the
        /// margin reported belongs to the row with the worst loss and is not necessarily the
        /// smallest margin in the list. A broken fiber gives Fail with an open-qualified MarginHi
        /// parameter and no measured value.
        /// </summary>
        public SingleMeasurement GetMpoWorstMarginMeasurement()
        {
            if (WorstLossDataPerWavelengthList == null || WorstLossDataPerWavelengthList.Count == 0)
            {
                return null;
            }
            var filtered = WorstLossDataPerWavelengthList
                .Where(d => d.LimitValue != 0 || d.Margin != 0)
                .ToList();
            if(!filtered.Any())
            {
                return null;
            }
            SingleMeasurement msmt = new SingleMeasurement(TestType);
            var fiberBroken = filtered.FirstOrDefault(d => d.IsFiberBroken);
            if (fiberBroken != null)
            {
                msmt.Wavelength = fiberBroken.Wavelength;
                msmt.Status = ResultStatus.Fail;
                MeasParam mpMargin = new MeasParam((int)SingleMeasurement.ParamID.MarginHi) { Qualify = MeasParam.ValueQualify.Open, Units = MeasUnits.Db, Precision = 2};
                msmt.AddParam(mpMargin);
            }
            else
            {
                WorstLossDataPerWavelength wcase = null;
                var passCandidates = filtered
                    .Where(d => d.Status == ResultStatus.Pass && d.LossValue > 0)
                    .ToList();

                if (passCandidates.Any())
                {
                    wcase = passCandidates
                        .OrderByDescending(d => d.LossValue)
                        .FirstOrDefault();
                }
                else
                {
                    var lossorvaneg = filtered
                        .Where(d => d.LossValue < 0)
                        .ToList();

                    if (lossorvaneg.Any())
                    {

                        wcase = lossorvaneg
                            .OrderBy(d => d.LossValue)
                            .FirstOrDefault();
                    }
                    else
                    {
                        var lossorzero = filtered
                            .Where(d => d.LossValue >= 0)
                            .ToList();

                        if (lossorzero.Any())
                        {
                            wcase = lossorzero
                                .OrderByDescending(d => d.LossValue)
                                .FirstOrDefault();
                        }
                    }
                }
                if (wcase != null)
                {
                    // The margin becomes the measured value and is also added as a MarginHi
                    // parameter with two decimals.
                    msmt.UpdateMeasuredValue(wcase.Margin, 2);
                    msmt.Status = wcase.Status;
                    msmt.Wavelength = wcase.Wavelength;
                    MeasParam mpMargin = new MeasParam((int)SingleMeasurement.ParamID.MarginHi, (double)wcase.Margin, MeasUnits.Db, 2);
                    msmt.AddParam(mpMargin);
                }
               
            }
            return msmt;
        }
        /// <summary>
        /// Applies the same ranking as the measurement form but returns a plain number. NaN means
        /// there is no row, no row has a limit or margin, a fiber is broken, or every loss is NaN.
        /// </summary>
        public double GetMpoWorstLossValue()
        {
            if (WorstLossDataPerWavelengthList == null || WorstLossDataPerWavelengthList.Count == 0)
            {
                return double.NaN;
            }
            var filtered = WorstLossDataPerWavelengthList
                .Where(d => d.LimitValue != 0 || d.Margin != 0)
                .ToList();
            if(!filtered.Any())
            {
                return double.NaN;
            }
            var fiberBroken = filtered.FirstOrDefault(d => d.IsFiberBroken);
            if (fiberBroken != null)
            {
                return double.NaN;
            }
            WorstLossDataPerWavelength wcase = null;
            var passCandidates = filtered
                .Where(d => d.Status == ResultStatus.Pass && d.LossValue > 0)
                .ToList();

            if (passCandidates.Any())
            {
                wcase = passCandidates
                    .OrderByDescending(d => d.LossValue)
                    .FirstOrDefault();
            }
            else
            {
                var lossorvaneg = filtered
                    .Where(d => d.LossValue < 0)
                    .ToList();

                if (lossorvaneg.Any())
                {
                    wcase = lossorvaneg
                        .OrderBy(d => d.LossValue)
                        .FirstOrDefault();
                }
                else
                {
                    var lossorzero = filtered
                        .Where(d => d.LossValue >= 0)
                        .ToList();

                    if (lossorzero.Any())
                    {
                        wcase = lossorzero
                            .OrderByDescending(d => d.LossValue)
                            .FirstOrDefault();
                    }
                }
            }


            if (wcase == null)
            {
                return double.NaN;
            }
            
                return wcase.LossValue;
        }
        /// <summary>
        /// Picks the row by worst loss exactly as GetMpoWorstLossValue does and returns that row's
        /// margin, with NaN for the same cases.
        /// </summary>
        public double GetMpoWorstMarginValue()
        {
            if (WorstLossDataPerWavelengthList == null || WorstLossDataPerWavelengthList.Count == 0)
            {
                return double.NaN;
            }
            var filtered = WorstLossDataPerWavelengthList
                .Where(d => d.LimitValue != 0 || d.Margin != 0)
                .ToList();
            if(!filtered.Any())
            {
                return double.NaN;
            }
            var fiberBroken = filtered.FirstOrDefault(d => d.IsFiberBroken);
            if (fiberBroken != null)
            {
                return double.NaN;
            }
            WorstLossDataPerWavelength wcase = null;
            var passCandidates = filtered
                .Where(d => d.Status == ResultStatus.Pass && d.LossValue > 0)
                .ToList();

            if (passCandidates.Any())
            {
                wcase = passCandidates
                    .OrderByDescending(d => d.LossValue)
                    .FirstOrDefault();
            }
            else
            {
                var lossorvaneg = filtered
                    .Where(d => d.LossValue < 0)
                    .ToList();

                if (lossorvaneg.Any())
                {
                    wcase = lossorvaneg
                        .OrderBy(d => d.LossValue)
                        .FirstOrDefault();
                }
                else
                {
                    var lossorzero = filtered
                        .Where(d => d.LossValue >= 0)
                        .ToList();

                    if (lossorzero.Any())
                    {
                        wcase = lossorzero
                            .OrderByDescending(d => d.LossValue)
                            .FirstOrDefault();
                    }
                }
            }


            if (wcase == null)
            {
                return double.NaN;
            }
            
            return wcase.Margin;
        }
        /// <summary>
        /// Index into the shared ascending wavelength list, so index 0 is the shortest wavelength
        /// seen so far.
        /// </summary>
        public float GetWavelength(int wlIdx)
        {
            return m_wavelengths.GetWavelength(wlIdx);
        }
        /// <summary>
        /// Flat list that gets one row per AddLossMsmt call that has both measured and reference
        /// values, without merging by fiber or wavelength.
        /// </summary>
        public List<WavelengthLossData> WavelengthLossDataList
        {
            get
            {
                return m_wavelengthLossData;
            }
        }
        /// <summary>
        /// Holds at most one row per wavelength (within 0.1), as maintained by
        /// AddWorstLossDataForWavelength.
        /// </summary>
        public List<WorstLossDataPerWavelength> WorstLossDataPerWavelengthList
        {
            get
            {
                return m_worstLossDataPerWavelength;
            }
        }
        
        /// <summary>
        /// Returns the object's own list, so items callers add to it stay with this test.
        /// </summary>
        public List<RefLossData> refLossData{
            get
            {
                return m_reflossdata;
            }
        }

        /// <summary>
        /// Combines loss Status, the length measurement's status and PolarityStatus, where NotSet
        /// (Invalid for polarity) marks a part as absent. It returns Info when all three are
        /// absent, Fail when any present part holds a fail variant, Pass when any part holds a pass
        /// variant, and NotSet otherwise. Example: Status NotSet, length PassStar and polarity
        /// Invalid give Pass.
        /// </summary>
        public ResultStatus GetOverallStatus()
        {
            ResultStatus lengthResultStatus = HasLength ?  LengthMeasurement.Status : ResultStatus.NotSet;
            if (Status == ResultStatus.NotSet && lengthResultStatus == ResultStatus.NotSet && PolarityStatus == ResultStatus.Invalid)
            {
                return ResultStatus.Info;
            }

            List<ResultStatus> statusList = new List<ResultStatus>();

            if (Status != ResultStatus.NotSet)
                statusList.Add(Status);

            if (lengthResultStatus != ResultStatus.NotSet)
                statusList.Add(lengthResultStatus);

            if (PolarityStatus != ResultStatus.Invalid)
                statusList.Add(PolarityStatus);

            // FailAcceptable and FailStar are folded into a plain Fail.
            if (statusList.Any(s => (s == ResultStatus.Fail || s == ResultStatus.FailAcceptable || s == ResultStatus.FailStar)))
                return ResultStatus.Fail;

            // Reads the raw values; absent parts hold NotSet or Invalid, which are never pass
            // variants, so they cannot force a Pass.
            if (Status == ResultStatus.Pass || Status == ResultStatus.PassStar || Status == ResultStatus.PassAcceptable ||
                lengthResultStatus == ResultStatus.Pass || lengthResultStatus == ResultStatus.PassStar || lengthResultStatus == ResultStatus.PassAcceptable ||
                PolarityStatus == ResultStatus.Pass || PolarityStatus == ResultStatus.PassStar || PolarityStatus == ResultStatus.PassAcceptable)
                return ResultStatus.Pass;

            return ResultStatus.NotSet;
        }
        /// <summary>
        /// Returns null unless the mask exists and exactly 8 of 12 or 16 of 24 entries equal 1; any
        /// value other than 1 counts as not set.
        /// </summary>
        public string GetFiberPatternType()
        {
            if (FiberMask == null || FiberMask.Length == 0)
            {
                return null;
            }

            int[] pattern = FiberMask;
            int coloredFibers = pattern.Count(f => f == 1);
            
            // Example: 12 fibers with mask 0,0,1,1,1,1,1,1,1,1,0,0 reach the analysis as inner,
            // while 1,1,1,1,0,0,0,0,1,1,1,1 also has 8 set entries and comes out outer.
            if ((NumberOfFibers == 12 && coloredFibers == 8) || 
                (NumberOfFibers == 24 && coloredFibers == 16))
            {
                return AnalyzeFiberPattern(pattern, NumberOfFibers);
            }

            return null;
        }
        /// <summary>
        /// Any layout that is not the exact inner one is reported as outer, including scattered
        /// layouts. For 24 fibers both 12-fiber halves must be inner.
        /// </summary>
        private string AnalyzeFiberPattern(int[] fiberMask, int totalFibers)
        {
            if (totalFibers == 12)
            {
                if (IsInnerPattern12(fiberMask))
                {
                    return "fibers-inner";
                }
                else
                {
                    return "fibers-outer";
                }
            }
            else if (totalFibers == 24)
            {
                int[] first12 = fiberMask.Take(12).ToArray();
                // If the mask holds fewer than 24 entries, this half is shorter than 12,
                // IsInnerPattern12 rejects it, and the result is outer.
                int[] last12 = fiberMask.Skip(12).Take(12).ToArray();

                if (IsInnerPattern12(first12) && IsInnerPattern12(last12))
                {
                    return "fibers-inner";
                }
                else
                {
                    return "fibers-outer";
                } 
            }

            return null;
        }

        /// <summary>
        /// Inner means exactly 12 entries with positions 0, 1, 10 and 11 at 0 and positions 2
        /// through 9 all at 1.
        /// </summary>
        private bool IsInnerPattern12(int[] pattern)
        {
            if (pattern.Length != 12)
                return false;

            if (pattern[0] == 0 && pattern[1] == 0 && pattern[10] == 0 && pattern[11] == 0)
            {
                for (int i = 2; i <= 9; i++)
                {
                    if (pattern[i] != 1)
                        return false;
                }
                return true;
            }

            return false;
        }
        /// <summary>
        /// Files one fiber's measurement at one wavelength, ignoring null input. It first appends a
        /// flat loss row when the measured and reference values exist. It then places the
        /// measurement in that fiber's list, created on first use, and adds new wavelengths to the
        /// shared sorted list. A later measurement for the same fiber within 0.1 of a stored
        /// wavelength replaces the stored one.
        /// </summary>
        public void AddLossMsmt(byte fiberId, SingleMeasurement lossMsmt,
            bool isFiberBroken, bool hasMaxLossLimitResult ,
            Direction direction = Direction.NotSet)
        {
            if (lossMsmt != null)
            {
                // The flat list is appended on every call, including replacements, so it can hold
                // several rows for one fiber and wavelength.
                if (lossMsmt.Measured != null && lossMsmt.LossReference != null)
                {
                    //lossMsmts are added to wavelength data according to direction
                    WavelengthLossData wldata = new WavelengthLossData(
                       (float)lossMsmt.Measured.Value,
                        lossMsmt.LossReferenceDate,
                        (float)lossMsmt.LossReference.Value,
                        lossMsmt.Status, lossMsmt.Wavelength,
                        (float)lossMsmt.Margin,
                        (float)lossMsmt.LimitHi,
                        isFiberBroken,
                        hasMaxLossLimitResult,
                        direction
                        );
                    WavelengthLossDataList.Add(wldata);
                }


                if (!m_lossMsmtsiPerFiberId.TryGetValue(fiberId, out List<SingleMeasurement> lossMsmts))
                {
                    lossMsmts = new List<SingleMeasurement>(2);

                    m_lossMsmtsiPerFiberId.Add(fiberId, lossMsmts);
                }
                float wl = lossMsmt.Wavelength;
                int wlIdx = m_wavelengths.GetWavelengthIndex(wl);
                if (wlIdx != -1)
                {
                    // wavelength already exists in shared list
                    // -> update this fiber's msmt info, or insert it in wavelength order
                    int fiberIdx = lossMsmts.FindIndex(m => m != null && Math.Abs(m.Wavelength - wl) < 0.1f);
                    // A new entry goes at the count of this fiber's shorter wavelengths. Example:
                    // the shared list holds 850 and 1300 and fiber 5 first gets 1300, so it lands
                    // at position 0 and GetLossMsmt(5, 0) returns the 1300 entry until an 850
                    // arrives and takes position 0.
                    if (fiberIdx != -1)
                        lossMsmts[fiberIdx] = lossMsmt;
                    else
                        lossMsmts.Insert(lossMsmts.Count(m => m != null && m.Wavelength < wl), lossMsmt);
                }
                else
                {
                    // add wavelength and lossMsmt to respective lists at same index as sorted wavelength list
                    wlIdx = m_wavelengths.AddWavelength(wl);
                    // When AddWavelength returns -1, the measurement is not put in the fiber's
                    // list.
                    if (wlIdx != -1)
                    {
                        // If the shared index lies past the end of this fiber's list, the entry is
                        // appended instead of inserted.
                        if (wlIdx <= lossMsmts.Count)
                        {
                            lossMsmts.Insert(wlIdx, lossMsmt);
                        }
                        else // wlIdx > lossMsmts.Count
                        {
                            lossMsmts.Add(lossMsmt);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps one row per wavelength: a later call within 0.1 of an existing wavelength
        /// overwrites it whether or not its loss is larger, so choosing the worst fiber is left to
        /// the caller.
        /// </summary>
        public void AddWorstLossDataForWavelength(float wavelength, int fiberId, float lossValue,
            float margin, float limitValue, ResultStatus status, bool isFiberBroken,
            float refValue, Direction direction = Direction.NotSet)
        {
            var currentlossdata = new WorstLossDataPerWavelength(wavelength, fiberId, lossValue,
                margin, limitValue, status, isFiberBroken, refValue, direction);
            int index = m_worstLossDataPerWavelength.FindIndex(w => (Math.Abs(w.Wavelength - wavelength) < 0.1f));
            if (index != -1)
                m_worstLossDataPerWavelength[index] = currentlossdata;
            else
                m_worstLossDataPerWavelength.Add(currentlossdata);
        }
        /// <summary>
        /// The index counts within this fiber's own list, and the method returns null for an
        /// unknown fiber or an out-of-range index.
        /// </summary>
        public SingleMeasurement GetLossMsmt(byte fiberId, int wlIdx)
        {
            if (!m_lossMsmtsiPerFiberId.TryGetValue(fiberId, out List<SingleMeasurement> lossMsmts))
                return null;

            if (wlIdx >= 0 && wlIdx < lossMsmts.Count)
                return lossMsmts[wlIdx];
            return null;
        }
        /// <summary>
        /// With exactly two entries it returns the first. With one or more than two, it returns the
        /// first entry only when its whole-number wavelength is 850, or 1310 while 1310 is not
        /// treated as multimode; otherwise, and for an empty list, it returns null.
        /// </summary>
        public SingleMeasurement GetLossMsmtShortWavelength(byte fiberId)
        {
            if (!m_lossMsmtsiPerFiberId.TryGetValue(fiberId, out List<SingleMeasurement> lossMsmts))
                return null;

            if (lossMsmts.Count > 0)
            {
                if (lossMsmts.Count == 2 )
                {
                    return lossMsmts[0];
                }
                else
                {
                    var wl1 = lossMsmts[0] != null ? (int)lossMsmts[0].Wavelength : 0;
                    switch (wl1)
                    {
                            case 1310 when !m_isMultimode1310:
                            case 850:
                                return lossMsmts[0];
                            default:
                            { return null; }
                    }
                 }
               
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Mirrors the short-wavelength lookup: with two entries it returns the second, otherwise
        /// it returns the first only when it is 1300, 1550, or 1310 treated as multimode.
        /// </summary>
        public SingleMeasurement GetLossMsmtLongWavelength(byte fiberId)
        {
            if (!m_lossMsmtsiPerFiberId.TryGetValue(fiberId, out List<SingleMeasurement> lossMsmts))
                return null;

            if (lossMsmts.Count > 0)
            {
                if (lossMsmts.Count == 2 )
                {
                   
                    return lossMsmts[1];
                   
                }
                else
                {
                    var wl1 = lossMsmts[0] != null ? (int)lossMsmts[0].Wavelength : 0;
                    switch(wl1)
                    {
                        case 1300 :
                        case 1550 :
                            return lossMsmts[0];
                        case 1310 when m_isMultimode1310:
                            return lossMsmts[0];
                        default: { return null; }
                    }

                }

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// compares all the parameters that need input from TX and RX with the previous test.
        /// </summary>
        public bool IsSameTestParamsAs(MpoLossTest other)
        {
            if (other == null)
                return false;
            if (other == this)
                return true;

            // The index of refraction is a float compared exactly. Jumper lengths are compared
            // pairwise with MeasParam's != operator. Connector counts, limits and polarity are not
            // part of the comparison.
            if (m_ir != other.m_ir)
                return false;
            if (m_mode != other.m_mode)
                return false;
            if (m_method != other.m_method)
                return false;
            if (m_jumperType != other.m_jumperType)
                return false;
            if (m_jumperLengths.Count != other.m_jumperLengths.Count)
                return false;
            for (int i = 0; i < m_jumperLengths.Count; i++)
            {
                if (m_jumperLengths[i] != other.m_jumperLengths[i])
                    return false;
            }
            
            return true;
        }

        /// <summary>
        /// checks if this test is a length only test by checking the test ID
        /// </summary>
        public bool IsLengthOnlyTest()
        {
            return (m_testType == TestID.LengthOnlyFiber);
        }

        /// <summary>
        /// Overwrites the test type, which changes what IsLengthOnlyTest reports and the type
        /// GenerateBrief gives the brief.
        /// </summary>
        public void SetLengthOnly()
        {
            m_testType = TestID.LengthOnlyFiber;
        }

        /// <summary>
        /// For an unknown fiber both flags stay as the caller passed them. For a known fiber both
        /// are reset to false, then each is set when any stored measurement has a valid limit of
        /// that kind, and the loop stops once both are found.
        /// </summary>
        public void CheckLossLimitInfo(byte fiberId, ref bool hasMaxLimits, ref bool hasMinLimits)
        {
            if (!m_lossMsmtsiPerFiberId.TryGetValue(fiberId, out List<SingleMeasurement> lossMsmts))
                return;

            hasMaxLimits = false;
            hasMinLimits = false;
            foreach (SingleMeasurement msmt in lossMsmts)
            {
                if (msmt.LimitHi != null && msmt.LimitHi.IsValid)
                {
                    hasMaxLimits = true;
                }
                if (msmt.LimitLo != null && msmt.LimitLo.IsValid)
                {
                    hasMinLimits = true;
                }
                if (hasMinLimits && hasMaxLimits)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Registers the wavelength in the shared list if it is new, then inserts the detail at
        /// that shared index, or appends it when the index is past the end. A second detail for a
        /// wavelength already present is inserted in front of the earlier one rather than replacing
        /// it. Null is ignored.
        /// </summary>
        public void AddLengthBasedLimitDetail(MpoLossLengthBasedLimitDetail limDetail)
        {
            if (limDetail != null)
            {
                if (m_limitDetail == null)
                {
                    m_limitDetail = new List<MpoLossLengthBasedLimitDetail>(2);
                }
                float wl = limDetail.Wavelength;
                int wlIdx = m_wavelengths.GetWavelengthIndex(wl);
                if (wlIdx == -1)
                {
                    wlIdx = m_wavelengths.AddWavelength(wl);
                }

                if (wlIdx <= m_limitDetail.Count)
                {
                    m_limitDetail.Insert(wlIdx, limDetail);
                }
                else
                {
                    m_limitDetail.Add(limDetail);
                }
            }
        }

        /// <summary>
        /// Replaces the list wholesale, null included, without touching the shared wavelength list,
        /// so lookups by index follow the order of the list given.
        /// </summary>
        public void SetLengthBasedLimitDetailList(List<MpoLossLengthBasedLimitDetail> list)
        {
            m_limitDetail = list;
        }

        public List<MpoLossLengthBasedLimitDetail> GetLengthBasedLimitDetail()
        {
            return m_limitDetail;
        }

        /// <summary>
        /// Returns null when no list exists or the index is out of range.
        /// </summary>
        public MpoLossLengthBasedLimitDetail GetLengthBasedLimitDetail(int wlIdx)
        {
            if (m_limitDetail != null && wlIdx >= 0 && wlIdx < m_limitDetail.Count)
                return m_limitDetail[wlIdx];
            return null;
        }

        /// <summary>
        /// Only the first slot is checked for null.
        /// </summary>
        public bool HasLengthBasedLimitDetail
        {
            get
            {
                return (m_limitDetail != null && m_limitDetail.Count > 0 && m_limitDetail[0] != null);
            }
        }

        /// <summary>
        /// Adds every stored loss measurement of every fiber in dictionary enumeration order, then
        /// length and propagation delay when present. Example: 12 fibers at 2 wavelengths give 24
        /// loss entries plus up to 2 more.
        /// </summary>
        protected override TestBrief GenerateBrief()
        {
            var brief = new TestBrief(m_testType, 0, this);
            //add the worst msmt per loss wavelength as WorstMeasurements
            foreach (var wllist in m_lossMsmtsiPerFiberId.Values)
            {
                foreach (var m in wllist)
                {
                    brief.WorstMeasurements.Add(m);
                }
            }
            //add the other measurements
            if (m_lengthMeasurement != null)
                brief.WorstMeasurements.Add(m_lengthMeasurement);
            if (m_propDelay != null)
                brief.WorstMeasurements.Add(m_propDelay);

            return brief;
        }

        /// <summary>
        /// Returns only the measured parameter of the length measurement. It accepts LossEnd1,
        /// LossEnd2 and LengthOnlyFiber briefs, a different set from the two helpers below, which
        /// accept MpoLossEnd1 and MpoLossEnd2. Any other type or a null brief gives null.
        /// </summary>
        public static MeasParam GetLengthMeasFromBrief(TestBrief brief)
        {
            if (brief != null)
            {
                if (brief.TestType == TestID.LossEnd1 ||
                    brief.TestType == TestID.LossEnd2 ||
                    brief.TestType == TestID.LengthOnlyFiber)
                {
                    // The query sets parameter 7 to the Length type, and a null result from
                    // FindMeasurement is passed on as not found.
                    var paramCollection = new ParamCollection();
                    paramCollection.SetValue(7, (int)MsmtType.Length);
                    var msmt = brief.FindMeasurement(paramCollection);
                    if (msmt == null)
                        return null;
                    return msmt.Measured;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the whole length measurement rather than just its measured parameter, using the
        /// same query as GetLengthMeasFromBrief.
        /// </summary>
        public static SingleMeasurement GetLengthMsmtFromBrief(TestBrief brief)
        {
            if (brief != null)
            {
                if (brief.TestType == TestID.MpoLossEnd1 ||
                    brief.TestType == TestID.MpoLossEnd2 ||
                    brief.TestType == TestID.LengthOnlyFiber)
                {
                    var paramCollection = new ParamCollection();
                    paramCollection.SetValue(7, (int)MsmtType.Length);
                    return brief.FindMeasurement(paramCollection);
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetLengthMsmtFromBrief, with the query set to the PropDelay type instead
        /// of Length.
        /// </summary>
        public static SingleMeasurement GetPropDelayMsmtFromBrief(TestBrief brief)
        {
            if (brief != null)
            {
                if (brief.TestType == TestID.MpoLossEnd1 ||
                    brief.TestType == TestID.MpoLossEnd2 ||
                    brief.TestType == TestID.LengthOnlyFiber)
                {
                    var paramCollection = new ParamCollection();
                    paramCollection.SetValue(7, (int)MsmtType.PropDelay);
                    return brief.FindMeasurement(paramCollection);
                }
            }
            return null;
        }

        /// <summary>
        /// One row per wavelength; the GetMpoWorst methods filter these rows on LimitValue and
        /// Margin and rank them by LossValue.
        /// </summary>
        public class WorstLossDataPerWavelength
        {
            public float Wavelength { get; set; }
            public int FiberId { get; set; }
            public float LossValue { get; set; }
            public float Margin { get; set; }
            public float LimitValue { get; set; }
            public ResultStatus Status { get; set; }
            public bool IsFiberBroken { get; set; }
            public float ReferencePower { get; set; }
            public Direction TestDirection { get; set; }

            public WorstLossDataPerWavelength(float wavelength, int fiberId, float lossValue, float margin,
                float limitvalue, ResultStatus status, bool isFiberBroken, float refPower, Direction direction = Direction.NotSet)
            {
                LossValue = lossValue;
                FiberId = fiberId;
                Status = status;
                Wavelength = wavelength;
                Margin = margin;
                LimitValue = limitvalue;
                IsFiberBroken = isFiberBroken;
                ReferencePower = refPower;
                TestDirection = direction;
            }
            
        }
        /// <summary>
        /// One row per AddLossMsmt call that carried both measured and reference values, copied
        /// from the measurement at that time.
        /// </summary>
        public class WavelengthLossData
        {
            public float LossValue { get; set; }
            public DateTime ReferenceDate { get; set; }
            public float ReferencePower { get; set; }
            public ResultStatus Status { get; set; }
            public float WaveLength { get; set; }
            public float Margin { get; set; }
            public float Limit { get; set; }
            public bool IsFiberBroken { get; set; }
            public bool HasMaxLossLimitResult { get; set; }
            public Direction TestDirection { get; set; }

            public WavelengthLossData(float lossValue, DateTime referenceDate,
                float referencePower, ResultStatus status, float wavelength, float margin, float limit,
                bool isFiberBroken, bool hasMaxLossLimitResult, Direction direction = Direction.NotSet)
            {
                LossValue = lossValue;
                ReferenceDate = referenceDate;
                ReferencePower = referencePower;
                Status = status;
                WaveLength = wavelength;
                Margin = margin;
                Limit = limit;
                IsFiberBroken = isFiberBroken;
                HasMaxLossLimitResult = hasMaxLossLimitResult;
                TestDirection = direction;
            }
        }
        /// <summary>
        /// Reference power and status for one wavelength, held in the list exposed through
        /// refLossData.
        /// </summary>
        public class RefLossData
        {
            public float RefPower { get;set; }
            public ResultStatus RefStatus { get; set; }
            public float WaveLength { get; set; }
            public RefLossData(float refpower, ResultStatus refstatus, float wavelength)
            {
                RefPower = refpower;
                RefStatus = refstatus;
                WaveLength = wavelength;
            }
        }

        private int m_numberOfFibers;
        private int m_numberOfFibersTested;
        private int m_upperlimit;
        private int m_lowerlimit;
        private float m_ir;
        private Mode m_mode;
        private Method m_method;
        private Polarity m_polarity;
        private string m_jumperType;
        private string m_connectorType;
        private List<MeasParam> m_jumperLengths;
        /// <summary>
        /// Shared ascending wavelength list; its indices position entries in m_limitDetail and new
        /// entries in each fiber's list.
        /// </summary>
        private SortedWavelengthList m_wavelengths;
        private bool m_isSystimax;
        private int m_numStScConnectors;
        private int m_numLcConnectors;
        private int m_numLcLowLossConnectors;
        private int m_numLcUltraLowLossConnectors;
        private int m_numMpoConnectors;
        private int m_numMpoLowLossConnectors;
        private int m_numMpoUltraLowLossConnectors;
        /// <summary>
        /// Loss measurements per fiber ID, each list ordered by wavelength as AddLossMsmt places
        /// them.
        /// </summary>
        private Dictionary<byte, List<SingleMeasurement>> m_lossMsmtsiPerFiberId;
        private SingleMeasurement m_lengthMeasurement;
        private SingleMeasurement m_propDelay;
        /// <summary>
        /// Decides whether 1310 is treated as multimode in CoreSize and in the short- and
        /// long-wavelength lookups.
        /// </summary>
        private bool m_isMultimode1310;
        private bool m_lengthManuallyEntered;
        /// <summary>
        /// Null until AddLengthBasedLimitDetail or SetLengthBasedLimitDetailList is called.
        /// </summary>
        private List<MpoLossLengthBasedLimitDetail> m_limitDetail;
        private List<WavelengthLossData> m_wavelengthLossData;
        private List<WorstLossDataPerWavelength> m_worstLossDataPerWavelength;
        private List<RefLossData> m_reflossdata;
        /// <summary>
        /// Entries equal to 1 are what GetFiberPatternType counts and compares against the inner
        /// layout.
        /// </summary>
        private int[] m_fiberMask;

        public enum Mode
        {
            None = 0,
            SmartRemote = 1,
            LoopBack = 2,
            FarEndSource = 3
        }
        public enum Method
        {
            None = 0,
            A = 1,
            B = 2,
            C = 3,
            A1 = 4,
            A2 = 5,
            A3 = 6,
            Jumper1 = 7,
            Jumper2 = 8,
            Jumper3 = 9,
            Jump1Modified = 10
        }
        /// <summary>
        /// Length and PropDelay are the values placed in the brief queries of the static helpers.
        /// </summary>
        public enum MsmtType
        {
            NotSet,
            Loss,
            Length,
            PropDelay
        }
        /// <summary>
        /// Stored on both loss row types; NotSet is the default whenever a caller omits the
        /// direction.
        /// </summary>
        public enum Direction
        {
            NotSet,
            Main,
            Remote
        }
    }
}
