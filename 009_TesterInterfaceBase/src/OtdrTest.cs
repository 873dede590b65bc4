/*
 * Holds one OTDR test result: per-wavelength data kept in the same order as a sorted wavelength
 * list, a merged event table that groups each wavelength's events at one location, warnings, the
 * overall length, and the launch and tail lengths that drive compensation. Wavelength data must be
 * added before merged events, because AddMergedEvent files each event into the matching
 * wavelength's event table and records the wavelength count at that moment. Event edits are a
 * two-step flow. CreateEventModications checks a requested edit against the summary table and each
 * wavelength table and builds a collection; ApplyEventModification(s) then inserts or marks events
 * and re-grades statuses. Status helpers treat a lower ResultStatus as worse, and Pack/Unpack
 * write and read every field in one fixed order behind a header and version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Implements ISerializableResultTest through Pack and Unpack. Many readers index
    /// m_waveLengthData with indexes bounded by m_wavelengths.Count, so the two lists must always
    /// have the same length and order.
    /// </summary>
    public class OtdrTest : ResultTest, ISerializableResultTest
    {
        /// <summary>
        /// The numeric values are compared with SingleMeasurement.MeasurementType in
        /// AddOverallLength and used as a query value in GetLengthMeasFromBrief, so reordering
        /// members changes what those lookups match.
        /// </summary>
        public enum OtdrMsmtType
        {
            NotSet,
            LossOverall,
            Length,
            Orl,
            AttnCoeff,
            LossEvent,
            Reflectance,
            AttnCoeffSegment,
        }

        /// <summary>
        /// Warning writes this value as a single byte, and reading maps any undefined value to
        /// NotSet. Values must stay below 256, and the existing order must stay fixed so that
        /// stored warnings read back as the same type.
        /// </summary>
        public enum OtdrWarnings
        {
            NotSet,
            NoFiber,
            NoSignal,
            WeakSignal,
            OutOfRange,
            NarrowPulseWidth,
            NoLaunch,
            NoReceive,
            NoBackScatter,
            FiberOnOtherPort,
            FiberMismatch,
            Gainer,
            EndMismatch,
            PoorConnection,
            NoLaunchVirtual,
            NoTailVirtual,
            NoLaunchTailVirtual,
            NoLoopback,
            NoLoopbackSplit,
            EventLossTooBig,
            SplittersNotFound,
            SpanStartNoBackscatter,
            SpanStopNoBackscatter,
            DamagingReflection
        }

        /// <summary>
        /// The value is never stored; CompensationType works it out each time from the validity of
        /// the launch and tail lengths.
        /// </summary>
        public enum Compensation { NoComp=0, LaunchOnly=1, LaunchTail=2 }
        /// <summary>
        /// The signature matches GetWavelength(int), which is the method handed to every merged
        /// event as its wavelength lookup.
        /// </summary>
        public delegate float WavelengthByIndex(int wlIdx);

        /// <summary>
        /// A sentinel passed in place of a real wavelength to CreateEventModification,
        /// FindEventIndex and FindEventInsertIndex; it selects the merged event table instead of a
        /// wavelength's event table, so it must never equal a measured wavelength.
        /// </summary>
        private const int SummaryWavelength = 1234567;

        private SingleMeasurement       m_overallLength;
        /// <summary>
        /// Kept parallel to m_wavelengths by AddWavelengthData, which inserts at the sorted
        /// position that the wavelength list reports.
        /// </summary>
        private List<OtdrWavelengthData>m_waveLengthData; // wavelength index is same as m_wavelengths
        /// <summary>
        /// Searches and insertions assume this table is ordered by ascending location.
        /// FindInsertMergedEventIndex inserts before the first later event, and
        /// FindClosestEventIndex stops once distances start to grow.
        /// </summary>
        private List<MergedEvent>       m_mergedEventTbl;
        private EventMapTable           m_eventMapTbl;
        private SortedWavelengthList    m_wavelengths;
        private OtdrBulkheadQuality     m_bulkheadQuality;
        private OtdrSpanLocation        m_spanLocation;
        private List<Warning>           m_warnings;
        /// <summary>
        /// The launch and tail lengths decide CompensationType. A valid tail length also marks
        /// HasTailEvent, and GetEnd1Location subtracts it.
        /// </summary>
        private MeasParam               m_launchLength;
        private MeasParam               m_tailLength;
        private DateTime                m_compensationDate;
        private bool                    m_launchLengthManualEntry;

        private OtdrLimit m_limit; // not serialized

        /// <summary>
        /// Only the lists and the date are initialised. The overall length, launch and tail
        /// lengths, bulkhead quality, span, event map and limit start as null, and their readers
        /// check for null.
        /// </summary>
        public OtdrTest(TestIDFiber testType) : base((TestID)testType)
        {
            m_waveLengthData = new List<OtdrWavelengthData>(2);
            m_mergedEventTbl = new List<MergedEvent>(3);
            m_wavelengths = new SortedWavelengthList();
            m_warnings = new List<Warning>(3);
            m_compensationDate = LwDataDate.DateTimeNotSet;
        }

        #region public functions

        public OtdrBulkheadQuality BulkheadQuality { get=>m_bulkheadQuality; set => m_bulkheadQuality=value; }



        /// <summary>
        /// A tail length counts only together with a valid launch length. Launch valid with tail
        /// null gives LaunchOnly, and tail valid with launch invalid gives NoComp.
        /// </summary>
        public Compensation CompensationType
        {
            get
            {
                bool launchValid = m_launchLength!=null ? m_launchLength.IsValid : false;
                bool tailValid   = m_tailLength!=null   ? m_tailLength.IsValid   : false;

                if (launchValid && tailValid)
                    return Compensation.LaunchTail;

                if (launchValid)
                    return Compensation.LaunchOnly;

                return Compensation.NoComp;
            }
        }

        /// <summary>
        /// True for both LaunchOnly and LaunchTail.
        /// </summary>
        public bool LaunchCompensationUsed
        {
            get => CompensationType !=Compensation.NoComp;
        }

        public MeasParam LaunchLength { get => m_launchLength; set => m_launchLength = value; }

        public MeasParam TailLength { get => m_tailLength; set => m_tailLength = value; }

        public DateTime CompensationDate
        {
            get { return m_compensationDate; }
            // Any date at or before the not-set marker is stored as the marker itself, so callers
            // can test for "not set" with one value.
            set
            {
                if (value > LwDataDate.DateTimeNotSet)
                    m_compensationDate = value;
                else
                    m_compensationDate = LwDataDate.DateTimeNotSet;
            }
        }

        public bool LaunchLengthManuallyEntered { get => m_launchLengthManualEntry; set => m_launchLengthManualEntry = value; }

        /// <summary>
        /// Reads the core type from the brief's cable metadata, but only while compensation is in
        /// use. NotSet is returned when compensation is off or when the brief, its metadata or the
        /// cable info is missing.
        /// </summary>
        public FiberCoreType LaunchCoreType
        {
            get
            {
                if (CompensationType != Compensation.NoComp)
                {
                    TestBrief tb = Brief;
                    if (tb != null)
                    {
                        TestMetaData meta = tb.MetaData;
                        if (meta != null && meta.CableInfo != null)
                            return meta.CableInfo.CoreType;
                    }
                }

                return FiberCoreType.NotSet;
            }
        }

        public FiberEnd End
        {
            get
            {
                // The stored test type is cast back to TestIDFiber, the type the constructor
                // received.
                return EnumMapper.FiberTestTypeToEnd((TestIDFiber)m_testType);
            }
        }

        public EventMapTable EventMapTbl { get => m_eventMapTbl; set => m_eventMapTbl = value; }

        public bool HasEventMapTbl { get => m_eventMapTbl != null; }

        public bool HasValidOverallLength
        {
            get
            {
                SingleMeasurement msmt = GetOverallLength();
                return msmt == null ? false : msmt.HasValidMeasurementOrStatus;
            }
        }

        /// <summary>
        /// The loop bounds come from m_wavelengths while the reads come from m_waveLengthData,
        /// which relies on the two lists having equal length. The same holds for HasValidOrl and
        /// HasValidAttenCoeff.
        /// </summary>
        public bool HasValidOverallLoss
        {
            get
            {
                for (int i = 0; i < m_wavelengths.Count; i++)
                {
                    if (m_waveLengthData[i].OverallLoss != null 
                      && m_waveLengthData[i].OverallLoss.HasValidMeasurementOrStatus)
                        return true;
                }

                return false;
            }
        }

        public bool HasValidOrl
        {
            get
            {
                for (int i = 0; i < m_wavelengths.Count; i++)
                {
                    if (m_waveLengthData[i].Orl != null
                         && m_waveLengthData[i].Orl.HasValidMeasurementOrStatus)
                        return true;
                }

                return false;
            }
        }

        public bool HasValidAttenCoeff
        {
            get
            {
                for (int i = 0; i < m_wavelengths.Count; i++)
                {
                    if (m_waveLengthData[i].AttnCoeff != null
                        && m_waveLengthData[i].AttnCoeff.HasValidMeasurementOrStatus)
                        return true;
                }

                return false;
            }
        }

        public OtdrSpanLocation SpanLocation { get => m_spanLocation; set => m_spanLocation = value; }

        /// <summary>
        /// A span counts only when a location object exists and reports itself valid.
        /// </summary>
        public bool IsSpan { get => m_spanLocation != null && m_spanLocation.IsValid; }

        public OtdrLimit Limit { get => m_limit; set => m_limit = value; }

        public List<MergedEvent> MergedEventTable { get => m_mergedEventTbl; set => m_mergedEventTbl = value; }

        /// <summary>
        /// Uses the units of the first merged event's location as the table's units, or NotSet when
        /// the table is empty or that location is missing.
        /// </summary>
        private MeasUnits LengthUnits
        {
            get {
                if (m_mergedEventTbl.Count > 0
                      && m_mergedEventTbl[0] != null
                      && m_mergedEventTbl[0].Location != null)
                    return m_mergedEventTbl[0].Location.Units;

                return MeasUnits.NotSet;
            }
        }

        /// <summary>
        /// Defaults to true when there are no events or the first event has no location. Event
        /// modifications use this value to convert their lengths into this test's units.
        /// </summary>
        public bool IsMeters
        {
            get
            {
                if (m_mergedEventTbl.Count > 0
                      && m_mergedEventTbl[0] != null
                      && m_mergedEventTbl[0].Location != null)
                    return (m_mergedEventTbl[0].Location.Units == MeasUnits.Meters);

                return true;
            }
        }

        public MeasParam  OverallLengMeasuredValue
        {
                get {
                    if (m_overallLength == null)
                        return null;
                    return m_overallLength.Measured;
                }
        }
        public SingleMeasurement GetOverallLength()
        {
            return m_overallLength;
        }

        /// <summary>
        /// Always a one-element list, and that element may be null when no length is stored.
        /// </summary>
        public List<SingleMeasurement> GetOverallLengtheMeasurements()
        {
            return new List<SingleMeasurement>() { GetOverallLength() };
        }

        /// <summary>
        /// Returns null for an out-of-range index instead of throwing.
        /// </summary>
        public OtdrWavelengthData GetWavelengthData(int wlIdx)
        {
            if (!IsValidWLIndex(wlIdx)) return null;

            return m_waveLengthData[wlIdx];
        }
        /// <summary>
        /// A wavelength that is not in the list gives index -1, which the int overload turns into
        /// null.
        /// </summary>
        public OtdrWavelengthData GetWavelengthData(float wavelength)
        {
            int idx = m_wavelengths.GetWavelengthIndex(wavelength);
            return GetWavelengthData(idx);
        }

        public int GetWavelengthCount()
        {
            return m_wavelengths.Count;
        }

        /// <summary>
        /// No bounds check is made here; an out-of-range index gets whatever
        /// SortedWavelengthList.GetWavelength does with it.
        /// </summary>
        public float GetWavelength(int wlIdx)
        {
            return m_wavelengths.GetWavelength(wlIdx);
        }

        public OtdrSettings GetSettings(int wlIdx)
        {
            if (!IsValidWLIndex(wlIdx))
               return null;

            return m_waveLengthData[wlIdx].Settings;
        }

        /// <summary>
        /// Has one entry per wavelength, and an entry is null where that wavelength has no
        /// settings.
        /// </summary>
        public List<OtdrSettings> GetSettingsList()
        {
            List<OtdrSettings> sl = new List<OtdrSettings>();
            for (int i = 0; i < m_wavelengths.Count; i++)
                sl.Add(GetSettings(i));
            return sl;
        }

        /// <summary>
        /// This property and the splitter, macrobend and bend-detection ones below read only the
        /// first wavelength's settings. With no wavelengths they give false or null.
        /// </summary>
        public bool HasPonSettings
        {
            get
            {
                OtdrSettings x = GetSettings(0);
                return (x != null ? x.HasPonSettings : false);
            }
        }

        public bool UsingMacrobendThresholds
        {
            get
            {
                OtdrSettings x = GetSettings(0);
                return (x!=null ? x.UsingMacrobendThresholds : false);
            }
        }

        public bool HasSplitterSetup
        {
            get
            {
                OtdrSettings x = GetSettings(0);
                return (x != null ? x.HasSplitterSetup : false);
            }
        }

        public List<OtdrSettings.SplitterRatio> SplitterSettings
        {
            get
            {
                OtdrSettings x = GetSettings(0);
                return (x != null ? x.SplitterRatioList : null);
            }
        }

        public List<OtdrSettings.MacrobendThreshold> BendThresholdSettings
        {
            get
            {
                OtdrSettings x = GetSettings(0);
                return (x != null ? x.MacrobendThresholdList : null);
            }
        }

        public bool BendDetectionEnabled
        {
            get
            {
                OtdrSettings x = GetSettings(0);
                return (x != null ? x.MacrobendDetectionEnabled : false);
            }
        }

        /// <summary>
        /// Only indexes 0, 1 and 2 map to the brief's refraction fields. Any other index, or a
        /// missing brief, gives 0.
        /// </summary>
        public float GetIndexOfRefraction(int wlIdx)
        {
            TestBrief tstBrief = Brief;
            if (tstBrief != null)
            {
                switch (wlIdx)
                {
                    case 0:
                        return tstBrief.IndexOfRefraction1;
                    case 1:
                        return tstBrief.IndexOfRefraction2;
                    case 2:
                        return tstBrief.IndexOfRefraction3;
                }
            }

            return 0.0F;
        }

        public SingleMeasurement GetOverallLoss(int wlIdx)
        {
            if (!IsValidWLIndex(wlIdx))
                return null;

            return m_waveLengthData[wlIdx].OverallLoss;
        }

        /// <summary>
        /// Looks only at the first two wavelengths. When both have a loss, the second is returned
        /// only if IsWorseThan says it is worse, so in a tie the first wins. When neither has a
        /// loss, the result is null.
        /// </summary>
        public SingleMeasurement GetOverallLoss()
        {
            SingleMeasurement loss1 = GetOverallLoss(0);
            SingleMeasurement loss2 = GetOverallLoss(1);

            if (loss1 != null && loss2 != null)
            {
                return loss2.IsWorseThan(loss1) ? loss2 : loss1;
            }
            else if (loss1 != null)
            {
                return loss1;
            }
            else if (loss2 != null)
            {
                return loss2;
            }
            else
                return null;
        }

        /// <summary>
        /// Has one entry per wavelength, with null where the data or its loss is missing. The loss,
        /// attenuation-coefficient and ORL lists therefore line up index for index with
        /// GetWavelength.
        /// </summary>
        public List<SingleMeasurement> GetOverallLossMeasurements()
        {
            List<SingleMeasurement> msmtList = new List<SingleMeasurement>();
            for (int i = 0; i < GetWavelengthCount(); i++)
            {
                msmtList.Add(m_waveLengthData[i] != null ? m_waveLengthData[i].OverallLoss : null);
            }

            return msmtList;
        }

        public SingleMeasurement GetAttenuationCoefficient(int wlIdx)
        {
            if (!IsValidWLIndex(wlIdx))
                return null;

            return m_waveLengthData[wlIdx].AttnCoeff;
        }

        public List<SingleMeasurement> GetAttenCoeffMeasurements()
        {
            List<SingleMeasurement> msmtList = new List<SingleMeasurement>();
            for (int i = 0; i < GetWavelengthCount(); i++)
            {
                msmtList.Add(m_waveLengthData[i] != null ? m_waveLengthData[i].AttnCoeff : null);
            }

            return msmtList;
        }

        public SingleMeasurement GetOrl(int wlIdx)
        {
            if (!IsValidWLIndex(wlIdx))
                return null;

            return m_waveLengthData[wlIdx].Orl;
        }

        public List<SingleMeasurement> GetOrlMeasurements()
        {
            List<SingleMeasurement> msmtList = new List<SingleMeasurement>();
            for (int i = 0; i < GetWavelengthCount(); i++)
            {
                msmtList.Add(m_waveLengthData[i] != null ? m_waveLengthData[i].Orl : null);
            }

            return msmtList;
        }

        /// <summary>
        /// Makes three separate passes over the merged events to find the worst loss, worst
        /// reflectance and worst attenuation coefficient. Only measurements with a valid measured
        /// value count, and a later event replaces the current worst only when IsWorseThan returns
        /// true. The final choice between the three indexes is made below; -1 means no event had
        /// any usable measurement.
        /// </summary>
        public int GetWorstEventIndex()
        {
            SingleMeasurement worstLoss = null;
            int idxLoss = -1;
            List<MergedEvent> evntTbl = MergedEventTable;
            for (int i = 0; i < evntTbl.Count; i++)
            {
                SingleMeasurement loss = evntTbl[i] != null
                    ? evntTbl[i].GetWorstLoss() : null;
                if (loss != null && loss.Measured != null && loss.Measured.IsValid)
                {
                    if (worstLoss == null 
                          || loss.IsWorseThan(worstLoss))
                    {
                        worstLoss = loss;
                        idxLoss = i;
                    }
                }
            }

            SingleMeasurement worstReflectance = null;
            int idxReflectance = -1;
            for (int i = 0; i < evntTbl.Count; i++)
            {
                SingleMeasurement reflectance = evntTbl[i] != null
                    ? evntTbl[i].GetWorstReflectance() : null;
                if (reflectance != null && reflectance.Measured != null 
                   && reflectance.Measured.IsValid)
                {
                    if (worstReflectance == null
                          || reflectance.IsWorseThan(worstReflectance))
                    {
                        worstReflectance = reflectance;
                        idxReflectance = i;
                    }
                }
            }

            SingleMeasurement worstAttnCoef = null;
            int idxAttnCoef = -1;
            for (int i = 0; i < evntTbl.Count; i++)
            {
                SingleMeasurement attnCoef = evntTbl[i] != null
                    ? evntTbl[i].GetWorstAttnCoef() : null;
                if (attnCoef != null && attnCoef.Measured != null
                   && attnCoef.Measured.IsValid)
                {
                    if (worstAttnCoef == null
                          || attnCoef.IsWorseThan(worstAttnCoef))
                    {
                        worstAttnCoef = attnCoef;
                        idxAttnCoef = i;
                    }
                }
            }

            // Loss has priority unless it is not failing while another category is failing. For
            // example, a passing worst loss at index 2 and a failing worst reflectance at index 5
            // give 5. If both reflectance and attenuation coefficient fail, reflectance is checked
            // first and wins.
            if (worstLoss != null)
            {
                if (worstLoss.Status != ResultStatus.Fail)
                {
                    if (worstReflectance != null
                        && worstReflectance.Status == ResultStatus.Fail)
                        return idxReflectance;

                    if (worstAttnCoef != null
                        && worstAttnCoef.Status == ResultStatus.Fail)
                        return idxAttnCoef;
                }

                return idxLoss;
            }
            else if (worstReflectance != null)
            {
                if (worstReflectance.Status != ResultStatus.Fail)
                {
                    if (worstAttnCoef != null
                        && worstAttnCoef.Status == ResultStatus.Fail)
                        return idxAttnCoef;
                }

                return idxReflectance;
            }
            else if (worstAttnCoef != null)
                return idxAttnCoef;

            return -1;
        }

        /// <summary>
        /// Reflectance, event loss and segment attenuation coefficient are searched over every
        /// wavelength event inside every merged event. Other types are searched over each
        /// wavelength's fiber measurements. The result is the one with the smallest margin
        /// according to IsMarginLessThan, or null when none exists.
        /// </summary>
        public SingleMeasurement GetWorstMarginTest(OtdrMsmtType msmtType)
        {
            SingleMeasurement worstMsmt = null;

            if (IsEventMsmtType(msmtType))
            {
                foreach (MergedEvent me in MergedEventTable)
                {
                    foreach (OtdrEvent evnt in me)
                    {
                        SingleMeasurement msmt = evnt.GetMeasurement(msmtType);
                        if (msmt != null)
                        {
                            if (worstMsmt == null || msmt.IsMarginLessThan(worstMsmt))
                                worstMsmt = msmt;
                        }
                    }
                }
            }
            else
            {
                foreach (OtdrWavelengthData wld in m_waveLengthData)
                {
                    SingleMeasurement msmt = wld.GetFiberMeasurement(msmtType);
                    if (msmt != null)
                    {
                        if (worstMsmt == null || msmt.IsMarginLessThan(worstMsmt))
                            worstMsmt = msmt;
                    }
                }
            }

            return worstMsmt;
        }

        /// <summary>
        /// Null is ignored. The event is given this test's GetWavelength and the wavelength count
        /// as it stands now; wavelengths added later do not update this event's count.
        /// </summary>
        public void AddMergedEvent(MergedEvent mrgdEvnt)
        {
            if (mrgdEvnt == null)
                return;

            mrgdEvnt.GetWavelengthDelegate = GetWavelength;
            mrgdEvnt.WavelengthCount = GetWavelengthCount();

            m_mergedEventTbl.Add(mrgdEvnt);

            // Each wavelength event is also copied into the event table of its own wavelength. An
            // event whose wavelength is not in the list stays only in the merged table.
            foreach (OtdrEvent e in mrgdEvnt)
            {
                float wavelength = e.Wavelength;
                int wlIdx = m_wavelengths.GetWavelengthIndex(wavelength);
                if (wlIdx >= 0 && wlIdx < m_waveLengthData.Count)
                    m_waveLengthData[wlIdx].EventTable.Add(e);
            }
        }

        /// <summary>
        /// Null data, a wavelength of 0 and a wavelength already present are all ignored, so the
        /// first data added for a wavelength is the one kept.
        /// </summary>
        public void AddWavelengthData(OtdrWavelengthData wlData)
        {
            if (wlData == null)
                return;

            float wavelength = wlData.Wavelength;
            if (wavelength == 0.0F)
                return;

            if (m_wavelengths.GetWavelengthIndex(wavelength) != -1)
            {
                // we have already added this wave length data
                return;
            }

            // The data list is inserted at the index that the wavelength list reports for the new
            // wavelength, which keeps the two lists parallel. An index at or past the end appends.
            int insertIdx = m_wavelengths.AddWavelength(wavelength);
            if (insertIdx < m_waveLengthData.Count)
                m_waveLengthData.Insert(insertIdx, wlData);
            else
                m_waveLengthData.Add(wlData);
        }

        public void AddOverallLength(SingleMeasurement overallLengthMsmt, bool replace=false)
        {
            // With replace set and a null measurement, the stored length is cleared. Only a
            // Length measurement is stored.
            if (overallLengthMsmt != null || replace)
            {
                // A non-null measurement of another type returns here and leaves the stored length
                // unchanged, even when replace is set.
                if (overallLengthMsmt != null && overallLengthMsmt.MeasurementType != (int)OtdrMsmtType.Length)
                    return;

                m_overallLength = overallLengthMsmt;
            }
        }

        /// <summary>
        /// Only OtdrEnd1 and OtdrEnd2 briefs are searched. The query asks the brief for its Length
        /// measurement and returns that measurement's measured value. Any other brief type, a null
        /// brief or no match gives null.
        /// </summary>
        public static MeasParam GetLengthMeasFromBrief(TestBrief brief)
        {
            if (brief != null)
            {
                if (brief.TestType == TestID.OtdrEnd1 || brief.TestType == TestID.OtdrEnd2)
                {
                    ParamCollection queryParamCode = new ParamCollection();
                    queryParamCode.SetValue(7, Convert.ToInt32(OtdrMsmtType.Length));
                    SingleMeasurement msmt = brief.FindMeasurement(queryParamCode);
                    return msmt == null ? null : msmt.Measured;
                }
            }

            return null;
        }

        public int GetMergedEventCount()
        {
            return MergedEventTable.Count;
        }

        /// <summary>
        /// Returns null for any index outside the table, including -1, so callers can pass a failed
        /// search result straight in.
        /// </summary>
        public MergedEvent GetMergedEvent(int i)
        {
            List < MergedEvent > l = MergedEventTable;
            if (i >= 0 && i < l.Count)
                return l[i];

            return null;
        }

        /// <summary>
        /// The iterator is lazy and walks the live list. Adding or removing merged events while it
        /// is being enumerated makes List&lt;T&gt; throw.
        /// </summary>
        public IEnumerable MergedEventIterator()
        {
            foreach (MergedEvent me in MergedEventTable)
            {
                yield return me;
            }
        }

        /// <summary>
        /// Checks for a merged event of type Launch. HasTailEvent below does not look at events at
        /// all; it checks whether a tail length is valid.
        /// </summary>
        public bool HasLaunchEvent()
        {
            foreach (MergedEvent me in MergedEventTable)
            {
                if (me.Type == OtdrEvent.EventType.Launch)
                    return true;

            }
            return false;
        }

        public bool HasTailEvent()
        {
            return m_tailLength != null ? m_tailLength.IsValid : false;
        }

        #endregion

        #region Warnings
        /// <summary>
        /// Duplicates are allowed; the same warning type can be added more than once.
        /// </summary>
        public void AddWarning(OtdrWarnings warning, bool failing = false)
        {
            m_warnings.Add(new Warning(warning, failing));
        }

        public int GetWarningCount()
        {
            return m_warnings.Count;
        }

        /// <summary>
        /// NotSet is returned both for an index out of range and for a null entry, so callers
        /// cannot tell these apart from a stored NotSet warning.
        /// </summary>
        public OtdrWarnings GetWarning(int i)
        {
            if (i >= 0 && i < m_warnings.Count)
            {
                if (m_warnings[i] == null)
                    return OtdrWarnings.NotSet;

                return m_warnings[i].Type;
            }

            return OtdrWarnings.NotSet;
        }

        public bool HasFailWarnings
        {
            get
            {
                for (int i = 0; i < m_warnings.Count; i++)
                {
                    if (m_warnings[i] != null && m_warnings[i].Failing)
                        return true;
                }

                return false;
            }
        }

        public bool IsFailWarning(int i)
        {
            if (i >= 0 && i < m_warnings.Count)
            {
                if (m_warnings[i] == null)
                    return false;

                return m_warnings[i].Failing;
            }

            return false;
        }

        /// <summary>
        /// Null entries are skipped.
        /// </summary>
        public bool HasThisWarning(OtdrWarnings warnType)
        {
            foreach (Warning w in m_warnings)
            {
                if (w != null && w.Type == warnType)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Removes only the first matching warning. Removing every copy means calling this until
        /// HasThisWarning returns false.
        /// </summary>
        public void RemoveWarning(OtdrWarnings warnType)
        {
            int foundIdx = -1;
            for (int i = 0; i < m_warnings.Count; i++)
            {
                if (m_warnings[i] != null && warnType == m_warnings[i].Type)
                {
                    foundIdx = i;
                    break;
                }
            }

            if (foundIdx >= 0)
                m_warnings.RemoveAt(foundIdx);
        }
        #endregion

        #region Status
        /// <summary>
        /// Takes the worst of the wavelengths for both the non-loss and loss statuses, using arrays of
        /// at least size two, sized to the wavelength count when there are more. Indexes with no
        /// data stay Invalid.
        /// </summary>
        public ResultStatus GetNonLossStatus()
        {
            // At least two slots are used, so a test with a single wavelength still compares
            // against slot 1, which stays Invalid. Whether that Invalid lowers the result depends
            // on where Invalid sits in the ResultStatus ordering.
            int wlCount = Math.Max(2, GetWavelengthCount());
            ResultStatus[] lossStatuses = new ResultStatus[wlCount];
            ResultStatus[] nonLossStatuses = new ResultStatus[wlCount];

            for (int i = 0; i < wlCount; i++)
            {
                lossStatuses[i] = ResultStatus.Invalid;
                nonLossStatuses[i] = ResultStatus.Invalid;
                OtdrWavelengthData d = GetWavelengthData(i);
                if (d != null)
                    d.GetSplitLossStatus(out nonLossStatuses[i], out lossStatuses[i]);
            }

            ResultStatus lossStatus = lossStatuses[0];
            ResultStatus nonLossStatus = nonLossStatuses[0];
            // Keeps the lowest status per category over all slots, because the code treats a lower
            // ResultStatus as worse.
            for (int i = 1; i < wlCount; i++)
            {
                if (lossStatuses[i] < lossStatus)
                    lossStatus = lossStatuses[i];
                if (nonLossStatuses[i] < nonLossStatus)
                    nonLossStatus = nonLossStatuses[i];
            }
            // The test's own status replaces the non-loss status only when it is worse than both
            // per-wavelength minima.
            if (Status < nonLossStatus && Status < lossStatus)
                nonLossStatus = Status;

            return nonLossStatus;
        }
        #endregion

        /// <summary>
        /// The two flags are first cleared, so their incoming values are ignored. Each flag is then
        /// set if any non-null wavelength reports that kind of limit.
        /// </summary>
        public void GetLimitInfo(ref bool hasMaxLimits, ref bool hasMinLimits)
        {
            hasMaxLimits = false;
            hasMinLimits = false;

            foreach (OtdrWavelengthData owd in m_waveLengthData)
            {
                if (owd != null)
                {
                    bool wlHasMaxLimits = false;
                    bool wlHasMinLimits = false;
                    owd.CheckForLimits(ref wlHasMaxLimits, ref wlHasMinLimits);
                    if (wlHasMaxLimits)
                        hasMaxLimits = true;
                    if (wlHasMinLimits)
                        hasMinLimits = true;
                }
            }
        }

        /// <summary>
        /// Does anything only when the test itself is Fail. All three outputs start as "nothing
        /// found": null, NotSet and -1.
        /// </summary>
        public void EvaluateForUnusualEventFailures(out SingleMeasurement failingAttnCoeffMsmt, out OtdrWarnings failingEventTypeWarn, out int failingEventIdx)
        {
            failingAttnCoeffMsmt = null;
            failingEventTypeWarn = OtdrWarnings.NotSet;
            failingEventIdx = -1;
            bool shouldNotShow = false;

            if (Status == ResultStatus.Fail)
            {
                List<MergedEvent> mergedList = MergedEventTable;

                // Only merged events that are themselves failing are asked where they fail, via
                // WhereFails.
                for (int i = 0; i < mergedList.Count; i++)
                {
                    MergedEvent me = mergedList[i];
                    if (me != null && me.Status == ResultStatus.Fail)
                    {
                        me.WhereFails(out shouldNotShow, out SingleMeasurement attnCoeffMsmt, out OtdrEvent.EventType eventType);
                        // One event that says the failure should not be shown stops the scan, and
                        // the block after the loop clears every output.
                        if (shouldNotShow) break; // found a sure reason to display status as non fail

                        if (attnCoeffMsmt != null)
                        {
                            // always show attn coef fails as fail
                            if (failingAttnCoeffMsmt == null)
                            {
                                failingAttnCoeffMsmt = attnCoeffMsmt;
                                failingEventIdx = i;
                            }
                        }
                        else if (eventType != OtdrEvent.EventType.NotSet) // no attn coef fails but at least one event fails
                        {
                            // record first failing event as the reason for event fails
                            if (failingEventTypeWarn == OtdrWarnings.NotSet && failingAttnCoeffMsmt == null)
                            {
                                failingEventTypeWarn = EnumMapper.EventTypeToWarning(eventType);
                                failingEventIdx = i;
                            }
                        }
                        else // no attn coef fails and no event fails -> it's a sure thing that this test has more than one event fail
                            failingEventIdx = i;
                    }
                }

                if (shouldNotShow)
                {
                    failingAttnCoeffMsmt = null;
                    failingEventTypeWarn = OtdrWarnings.NotSet;
                    failingEventIdx = -1;
                }
                else if (failingAttnCoeffMsmt != null)
                    failingEventTypeWarn = OtdrWarnings.NotSet;
            }
        }

        /// <summary>
        /// Measures from the tail or end merged event back to the given point, in the given
        /// location's units. For example, an end event at 1000 m and a location of 250 m give 750
        /// m. The argument must not be null when a valid end event exists, because its units are
        /// read. Null is returned when there is no valid end event.
        /// </summary>
        public MeasParam GetOtherEndLocation(MeasParam thisEndlocation)
        {
            MergedEvent me = TailOrEndMergedEvent;
            if (me!= null && me.Location != null && me.Location.IsValid)
            {
                return MeasUnitConverter.ConvertLengthUnits(me.Location, thisEndlocation.Units) - thisEndlocation;
            }
            return null;
        }

        /// <summary>
        /// Scans backwards from the last event down to index 1, so index 0 is never considered. The
        /// first Tail met while scanning wins at once. Without a Tail, each End overwrites the
        /// candidate, so the lowest-index End wins. A HiddenEnd is used only if no End is found,
        /// and then the highest-index one. For example, End at 3 and HiddenEnd at 5 give 3.
        /// </summary>
        public MergedEvent TailOrEndMergedEvent
        {
            get
            {
                int hiddenEndIdx = -1;

                for (int i = (m_mergedEventTbl.Count - 1); i >= 1; i--)
                {
                    switch (m_mergedEventTbl[i].Type)
                    {
                        case OtdrEvent.EventType.End:
                            hiddenEndIdx=i;
                            continue;
                        case OtdrEvent.EventType.Tail:
                            return m_mergedEventTbl[i];
                        case OtdrEvent.EventType.HiddenEnd:
                            if (hiddenEndIdx == -1)
                                hiddenEndIdx = i;
                            break;


                    }
                }

                if (hiddenEndIdx == -1)
                    return null;

                return m_mergedEventTbl[hiddenEndIdx];                
            }
        }

        /// <summary>
        /// For an End1 test, End1 is the origin, so 0 is returned. An end of None gives NaN. For
        /// other ends, End1 lies at the last merged event's location minus the tail length when one
        /// is valid. For example, a last event at 1200 with a tail of 200 gives 1000.
        /// </summary>
        public double GetEnd1Location()
        {
            FiberEnd end = EnumMapper.FiberTestTypeToEnd((TestIDFiber)m_testType);
            if (end == FiberEnd.End1)
                return 0.0;
            else if (end == FiberEnd.None)
                return double.NaN;
            else
            {
                // get end2 location
                int numEvents = GetMergedEventCount();
                int i = numEvents - 1;

                MergedEvent mergedEvent = GetMergedEvent(i);
                if (mergedEvent == null || mergedEvent.Location == null || !mergedEvent.Location.IsValid)
                    return double.NaN;

                double tailLocation = HasTailEvent() ? m_tailLength.Value : 0.0;
                return mergedEvent.Location.Value - tailLocation;
            }
        }

        /// <summary>
        /// When End1 lies at a positive distance, the event location is measured back from End1;
        /// otherwise the raw location is returned. For example, End1 at 1000 and an event at 300
        /// give 700. An event index out of range, or an event with no valid location, gives NaN.
        /// </summary>
        public double GetEventLocationRelativeToEnd1(int i)
        {
            MergedEvent mergedEvent = GetMergedEvent(i);
            if (mergedEvent == null || mergedEvent.Location == null || !mergedEvent.Location.IsValid)
                return double.NaN;

            double eventLoc = mergedEvent.Location.Value;
            double end1Location = GetEnd1Location();

            return (double.IsNaN(end1Location) || end1Location <= 0.0) ? eventLoc : (end1Location - eventLoc);
        }

        /// <summary>
        /// This assumes event locations grow with the index; it stops at the first increase in
        /// distance and returns the closest valid index so far. Events without a valid location are
        /// skipped. Returns -1 for NaN or when no event has a location; otherwise the last valid
        /// index when the distance never grows. When
        /// locations are flipped to End1 the order is reversed, so the early stop can end on the
        /// first event.
        /// </summary>
        public int FindClosestEventIndex(double location, bool locationAlwaysReferenceToEnd1 = true)
        {
            if (double.IsNaN(location))
                return -1;

            bool shouldRelativeToEnd = false;
            double end1Location = 0.0;

            // With the flag false, as FindMergedEventIndex passes it, the raw stored locations are
            // compared and no End1 lookup is made.
            if (locationAlwaysReferenceToEnd1)
            {
                end1Location = GetEnd1Location();
                shouldRelativeToEnd = !double.IsNaN(end1Location) && end1Location > 0.0;
            }

            double leastDifference = double.NaN;
            int closestIdx = -1;
            int numEvents = GetMergedEventCount();
            for (int i = 0; i < numEvents; i++)
            {
                MergedEvent mergedEvent = GetMergedEvent(i);
                if (mergedEvent == null || mergedEvent.Location == null || !mergedEvent.Location.IsValid)
                    continue;

                double loc = mergedEvent.Location.Value;
                if (shouldRelativeToEnd)
                    loc = end1Location - loc;

                // Example with events at 0, 100, 250 and 400 and a target of 230: the distances
                // are 230, 130, 20 and 170, so the scan stops at index 3 and returns 2. An equal
                // distance also stops the scan, so ties keep the earlier event.
                double diff = loc > location ? loc - location : location - loc;
                if (double.IsNaN(leastDifference) || diff < leastDifference) // first diff or closer
                {
                    leastDifference = diff;
                    closestIdx = i;
                }
                else
                    return closestIdx; // diff just increased
            }

            if (double.IsNaN(leastDifference))
                return -1;

            return closestIdx;
        }

        /// <summary>
        /// The request is cloned, converted to this test's units and stamped with this test's end,
        /// so the caller's object is never changed. A mismatched end is rejected unless the request
        /// applies to all ends or this is a bidirectional-average test.
        /// </summary>
        public OtdrEventModificationCollection CreateEventModications(OtdrEventModification eventMod, OtdrEventModificationApplication applyOptions, OtdrEventModification.NotifyCallback notifyCallback, ref OtdrEventModification.Result result)
        {
            OtdrEventModificationCollection eventMods = new OtdrEventModificationCollection();

            if (eventMod == null || !eventMod.LocationIsValid || applyOptions == null)
                return null;

            FiberEnd end = EnumMapper.OtdrTestTypeToEnd(m_testType);
            if (!applyOptions.ApplyToAllFiberEnds && end != eventMod.End && end != FiberEnd.BidirAvg)
                return null;

            eventMod = eventMod.Clone();
            eventMod.ConvertLengthUnits(IsMeters);
            eventMod.End = end;

            result = OtdrEventModification.Result.Success;
            // The summary (merged table) modification is built first. If it fails, the whole
            // request fails with null and no per-wavelength modifications are built.
            OtdrEventModification em = CreateEventModification(eventMod, SummaryWavelength, applyOptions, notifyCallback, ref result);

            if (em == null)
                return null;

            eventMods.AddOrReplaceModification(em);

            // Wavelengths that do not match are skipped unless the request applies to all
            // wavelengths. A wavelength whose modification comes back null is simply left out. The
            // result value afterwards reflects the last modification built.
            foreach (OtdrWavelengthData wlData in m_waveLengthData)
            {
                if (wlData != null && wlData.EventTable != null)
                {
                    if (!applyOptions.ApplyToAllWavelengths && eventMod.Wavelength != wlData.Wavelength)
                        continue;

                    em = CreateEventModification(eventMod, (int)wlData.Wavelength, applyOptions, notifyCallback, ref result);
                    if (em != null)
                        eventMods.AddOrReplaceModification(em);

                    // A deletion refused because the loss is too high aborts the whole collection,
                    // so no partial deletion is returned.
                    if (eventMod.IsDeletionModifyType && result == OtdrEventModification.Result.LossTooHiToDeleteTest)
                        return null;
                }
            }

            return eventMods;
        }

        /// <summary>
        /// Works on a clone stamped with the target wavelength, or with SummaryWavelength for the
        /// merged table. The existing event at the originating location is looked up first, and its
        /// type, splitter ratio, current modification and worst loss steer the choice of branch
        /// below.
        /// </summary>
        private OtdrEventModification CreateEventModification(OtdrEventModification eventMod, int wavelength,
            OtdrEventModificationApplication applyOptions, OtdrEventModification.NotifyCallback notifyCallback, ref OtdrEventModification.Result result)
        {
            eventMod = eventMod.Clone();
            eventMod.Wavelength = wavelength;

            result = OtdrEventModification.Result.Success;

            OtdrEvent.EventType existingEventType = OtdrEvent.EventType.NotSet;
            int splitterRatio = 0;
            OtdrEventModification existingEventMod = null;
            double existingLoss = double.NaN;
            MeasParam loc = null;

            int origEventIdx = FindEventIndex(eventMod.OriginatingLocation, wavelength, ref loc,
                ref existingEventType, ref splitterRatio, ref existingEventMod, ref existingLoss);

            bool origEventExists = (origEventIdx != -1);

            // An addition at a spot that already has an event needs AutoEdit, or a callback that
            // returns true. Otherwise the result is EventAlreadyExists. A callback is asked even
            // with AutoEdit when the existing type cannot be changed. If all checks pass, the
            // addition becomes a type change of the existing event.
            if (eventMod.IsAddtionModifyType && origEventExists) // event exists, check auto edit
            {
                if (!applyOptions.AutoEdit)
                {
                    if (notifyCallback == null || !notifyCallback(OtdrEventModification.Result.EventAlreadyExists, eventMod, loc, OtdrEvent.EventType.NotSet))
                    {
                        result = OtdrEventModification.Result.EventAlreadyExists;
                        return null;
                    }
                }

                // even with auto import, check if event type change is ok
                if (!OtdrEventModification.IsEventTypeChangeable(existingEventType))
                {
                    notifyCallback?.Invoke(OtdrEventModification.Result.EventTypeNotAllowed, eventMod, loc, existingEventType);
                    return null;
                }

                if (!eventMod.ConvertToChangeType(existingEventType, splitterRatio, ""))
                    return null;
            }
            else if (eventMod.IsEventTypeChangeModifyType && !origEventExists) // event doesn't exist, check auto add
            {
                if (!applyOptions.AutoAdd)
                {
                    if (notifyCallback == null || !notifyCallback(OtdrEventModification.Result.NoEventToEdit, eventMod, loc, OtdrEvent.EventType.NotSet))
                    {
                        result = OtdrEventModification.Result.NoEventToEdit;
                        return null;
                    }
                }

                eventMod.ConvertToAddType();
            }
            else if (eventMod.IsEventTypeChangeModifyType) // event type change => cannot change type of event end events
            {
                if (!OtdrEventModification.IsEventTypeChangeable(existingEventType))
                {
                    result = OtdrEventModification.Result.EventTypeNotAllowed;
                    notifyCallback?.Invoke(result, eventMod, loc, existingEventType);
                    return null;
                }
            }
            else if (eventMod.IsDeletionModifyType && !origEventExists) // event to delete doesn't exist
                return null;
            else if (eventMod.IsDeletionModifyType && !double.IsNaN(existingLoss) && existingLoss > OtdrEventModification.DELETABLE_LOSS_THRESHOLD)
            {
                result = OtdrEventModification.Result.LossTooHiToDeleteTest;
                notifyCallback?.Invoke(result, eventMod, loc, OtdrEvent.EventType.NotSet);
                return null;
            }

            // An event that does not exist must have an insert position. For the summary table,
            // FindInsertMergedEventIndex returns -1 when no event lies beyond the location, so an
            // addition past the last merged event is rejected.
            if (!origEventExists && FindEventInsertIndex(eventMod.OriginatingLocation, wavelength) == -1) // now know for sure the event doesn't yet exist, make sure we can insert it
                return null;

            // Combines the new request with the modification already attached to the found event
            // through MergeNewAndPrevious, so the returned object carries both.
            if (existingEventMod != null)
                eventMod = OtdrEventModification.MergeNewAndPrevious(eventMod, existingEventMod);

            return eventMod;
        }

        /// <summary>
        /// Modifications are applied in the collection's order, each one independently.
        /// </summary>
        public void ApplyEventModifications(OtdrEventModificationCollection eventMods)
        {
            if (eventMods != null)
            {
                foreach (OtdrEventModification em in eventMods)
                    ApplyEventModification(em);
            }
        }

        /// <summary>
        /// Unlike creation, only an exact end match is applied, so each end's test applies just the
        /// modifications built for it. The request is cloned and converted into this test's units
        /// before use.
        /// </summary>
        public void ApplyEventModification(OtdrEventModification eventMod)
        {
            if (eventMod == null || !eventMod.LocationIsValid)
                return;

            FiberEnd end = EnumMapper.OtdrTestTypeToEnd(m_testType);
            if (eventMod.End != end)
                return;

            eventMod = eventMod.Clone();
            eventMod.ConvertLengthUnits(IsMeters);

            // A bidirectional-average test flips only locations referenced to End2. Any other test
            // flips whenever the location's end differs from its own.
            bool convertLocToOther = (end == FiberEnd.BidirAvg) ? eventMod.LocationEnd == FiberEnd.End2 : (end != eventMod.LocationEnd);
            int eventIdx = -1;
            MeasParam loc = eventMod.Location;

            if (eventMod.IsAddtionModifyType)
            {
                // A merged addition creates a new MergedEvent with this test's wavelength lookup
                // and inserts it before the first later event. If no later event exists, the index
                // is -1 and nothing is inserted.
                if (eventMod.IsMergedEvent)
                {
                    if (convertLocToOther)
                        loc = ConvertMergedEventLocationToOtherEnd(loc);

                    MergedEvent me = new MergedEvent(loc, eventMod.EventTypeNew, eventMod.SplitterRatioNew);
                    me.GetWavelengthDelegate = GetWavelength;
                    me.WavelengthCount = GetWavelengthCount();
                    me.Modification = eventMod;

                    // make sure we can insert it
                    eventIdx = FindInsertMergedEventIndex(loc);
                    if (eventIdx >= 0 && eventIdx <= m_mergedEventTbl.Count)
                    {
                        m_mergedEventTbl.Insert(eventIdx, me);

                        // update evnt map
                        if (m_eventMapTbl != null)
                            m_eventMapTbl.ModifyEvent(me, 0.0, false);
                    }
                }
                else
                {
                    // A per-wavelength addition inserts a zero-loss event graded against the limit
                    // for the new type and splitter ratio; the limit is null when no limit is set.
                    // The event is then attached to the merged event found within tolerance, if
                    // there is one.
                    MeasParam limit = m_limit != null ? m_limit.GetEventLossLimitValue(eventMod.Wavelength, eventMod.EventTypeNew, eventMod.SplitterRatioNew) : null;

                    OtdrWavelengthData owld = GetWavelengthData((float)eventMod.Wavelength);
                    if (owld != null && owld.EventTable != null)
                    {
                        if (convertLocToOther)
                            loc = owld.ConvertLocationToOtherEnd(loc);

                        OtdrEvent overrideEvent = OtdrEvent.CreateZeroLossEvent(loc, eventMod.Wavelength, end, eventMod, limit);

                        // make sure we can insert it
                        eventIdx = owld.EventTable.FindInsertEventIndex(loc);
                        owld.EventTable.InsertEvent(eventIdx, overrideEvent);

                        eventIdx = FindMergedEventIndex(loc, eventMod.LocationToleranceValue, eventMod.ToleranceIsUserSet);
                        if (eventIdx >= 0 && eventIdx < m_mergedEventTbl.Count && m_mergedEventTbl[eventIdx] != null)
                        {
                            m_mergedEventTbl[eventIdx].AddEvent(overrideEvent);

                            // The added event can only make things worse: it lowers the merged
                            // event's status, and then the test's status, when its own status is
                            // lower.
                            if (overrideEvent.Status < m_mergedEventTbl[eventIdx].Status)
                                m_mergedEventTbl[eventIdx].Status = overrideEvent.Status;

                            if (overrideEvent.Status < m_status) m_status = overrideEvent.Status;

                            // update evnt map
                            if (m_eventMapTbl != null)
                                m_eventMapTbl.ModifyEvent(m_mergedEventTbl[eventIdx], eventMod.LocationToleranceValue, eventMod.ToleranceIsUserSet);
                        }
                    }
                }
            }
            else if (eventMod.IsMergedEvent)
            {
                if (convertLocToOther)
                    loc = ConvertMergedEventLocationToOtherEnd(loc);

                eventIdx = FindMergedEventIndex(loc, eventMod.LocationToleranceValue, eventMod.ToleranceIsUserSet);
                if (eventIdx >= 0 && eventIdx < m_mergedEventTbl.Count && m_mergedEventTbl[eventIdx] != null)
                {
                    List<MergedEvent> mergedList = MergedEventTable;
                    if (eventMod.IsUndoModificationType)
                        mergedList[eventIdx].Modification = null;
                    else
                        mergedList[eventIdx].Modification = eventMod;

                    // update evnt map
                    if (m_eventMapTbl != null)
                        m_eventMapTbl.ModifyEvent(mergedList[eventIdx], eventMod.LocationToleranceValue, eventMod.ToleranceIsUserSet);
                }
            }
            else // event is not supposed to be appended (not merged), it's supposed to be modified in place
            {
                OtdrWavelengthData owld = GetWavelengthData((float)eventMod.Wavelength);
                if (owld != null && owld.EventTable != null)
                {
                    if (convertLocToOther)
                        loc = owld.EventTable.ConvertLocationToOtherEnd(loc);

                    eventIdx = owld.EventTable.FindEventIndex(loc, eventMod.LocationToleranceValue, eventMod.ToleranceIsUserSet);
                    if (eventIdx >= 0 && eventIdx < owld.EventTable.Count && owld.EventTable[eventIdx] != null)
                    {
                        OtdrEvent wlEvent = owld.EventTable[eventIdx];
                        if (wlEvent != null)
                        {
                            if (eventMod.IsUndoModificationType)
                                wlEvent.Modification = null;
                            else 
                                wlEvent.Modification = eventMod;

                            // A type change or an undo can change which loss limit applies. The
                            // loss is therefore re-graded: the old upper limit is removed, the new
                            // limit is added, and the status is recomputed, both on the wavelength
                            // event and on the matching event inside the merged event.
                            if (eventMod.IsEventTypeChangeModifyType || eventMod.IsUndoModificationType)
                            {
                                if (wlEvent.Loss != null)
                                {
                                    MeasParam limit = m_limit != null ? m_limit.GetEventLossLimitValue((int)wlEvent.Wavelength, wlEvent.Type, wlEvent.SplitterRatio) : null;

                                    //adjust event's status in wavelength's event table
                                    if (wlEvent != null && wlEvent.Loss != null)
                                    {
                                        wlEvent.Loss.RemoveLimitHi();
                                        wlEvent.Loss.AddParam(limit);
                                        wlEvent.Loss.Status = wlEvent.Loss.GetValLimStatus();
                                        wlEvent.RecalculateStatus();
                                    }

                                    //adjust event's status in merged event's event table
                                    eventIdx = FindMergedEventIndex(wlEvent.Location, wlEvent.LocationToleranceValue, false);
                                    List<MergedEvent> mergedList = MergedEventTable;
                                    if (eventIdx >= 0 && eventIdx < mergedList.Count && mergedList[eventIdx] != null)
                                    {
                                        OtdrEvent e = mergedList[eventIdx].FindWavelengthEvent(eventMod.Wavelength);
                                        if (e != null && e.Loss != null)
                                        {
                                            e.Loss.RemoveLimitHi();
                                            e.Loss.AddParam(limit);
                                            e.Loss.Status = e.Loss.GetValLimStatus();
                                            e.RecalculateStatus();
                                        }

                                        // The merged event's status, the event map and the test
                                        // status are refreshed only when a matching merged event
                                        // is found.
                                        mergedList[eventIdx].RecalculateStatus();
                                        if (m_eventMapTbl != null)
                                            m_eventMapTbl.ModifyEvent(mergedList[eventIdx], 0.0, false);

                                        m_status = RecalculateStatus();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public bool HasModifiedEvents
        {
            get
            {
                foreach (MergedEvent mevent in m_mergedEventTbl)
                {
                    if (mevent != null && mevent.IsModified) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Nothing is done unless the span can be restored and a limit is set. Merged events, every
        /// wavelength's events and the event map's events are re-graded whenever their location
        /// lies outside the span's start and stop. Only changes reported by the merged-event pass
        /// trigger RecalculateStatus, and that runs before the per-wavelength and event-map passes.
        /// </summary>
        public void GradeEventsOutsideTesterSpan(OtdrSpan span, FiberEnd end)
        {
            if (span == null || !span.IsTesterSpanRestorable || m_limit == null)
                return;

            OtdrSpanLocation spanLoc = span.GetLocation(end, false, false);

            if (!OtdrSpanLocation.Valid(spanLoc))
                return;

            MeasParam start = spanLoc.Start;
            MeasParam stop = spanLoc.Stop;

            // merged events
            bool anyChanges = false;
            foreach (MergedEvent me in m_mergedEventTbl)
            {
                if (me != null && me.Location != null && me.Location.IsValid)
                {
                    // Events exactly at start or stop count as inside and are not re-graded.
                    if (me.Location < start || me.Location > stop)
                    {
                        if (me.ReGrade(m_limit))
                            anyChanges = true;
                    }
                }
            }

            // if necessary, overall status of entire result
            if (anyChanges)
                m_status = RecalculateStatus();

            // events in each wavelength
            foreach (OtdrWavelengthData owd in m_waveLengthData)
            {
                OtdrEventTable eventTbl = owd != null ? owd.EventTable : null;
                if (eventTbl != null)
                {
                    int wl = (int)owd.Wavelength;
                    foreach (OtdrEvent e in eventTbl)
                    {
                        if (e != null && e.Location != null && e.Location.IsValid)
                        {
                            if (e.Location < start || e.Location > stop)
                            {
                                OtdrWavelengthLimit owl = m_limit.GetOtdrWavelengthLimit(wl);
                                e.ReGrade(owl);
                            }
                        }
                    }
                }
            }

            // event map table events
            if (m_eventMapTbl != null)
            {
                for (int i = 0; i < m_eventMapTbl.EventCount; i++)
                {
                    MergedEvent me = m_eventMapTbl.GetEvent(i);
                    if (me != null && me.Location != null && me.Location.IsValid)
                    {
                        if (me.Location < start || me.Location > stop)
                            me.ReGrade(m_limit);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when the tester span is restorable or deleted. Signal and fiber-presence
        /// warnings are always kept. Gainer is kept only while a Gainer merged event remains. The
        /// span start and stop backscatter warnings are always dropped. Every other type is kept
        /// only when the span was deleted. The field ends up holding the filtered list.
        /// </summary>
        public void FilterWarnings(OtdrSpan span)
        {
            if (m_warnings == null || m_warnings.Count == 0)
                return;

            if (!span.IsTesterSpanRestorable && !span.IsDeletedTesterSpan)
                return;

            List<Warning> newWarns = new List<Warning>();
            foreach (Warning w in m_warnings)
            {
                switch (w.Type)
                {
                    case OtdrWarnings.NoFiber:
                    case OtdrWarnings.NoSignal:
                    case OtdrWarnings.WeakSignal:
                    case OtdrWarnings.NoBackScatter:
                    case OtdrWarnings.FiberOnOtherPort:
                    case OtdrWarnings.FiberMismatch:
                    case OtdrWarnings.SplittersNotFound:
                        newWarns.Add(w);
                        break;
                    case OtdrWarnings.Gainer:
                        foreach (MergedEvent me in m_mergedEventTbl)
                            if (me.Type == OtdrEvent.EventType.Gainer)
                            {
                                newWarns.Add(w);
                                break;
                            }
                        break;
                    case OtdrWarnings.SpanStartNoBackscatter:
                    case OtdrWarnings.SpanStopNoBackscatter:
                        break;
                    case OtdrWarnings.OutOfRange:
                    case OtdrWarnings.NarrowPulseWidth:
                    case OtdrWarnings.NoLaunch:
                    case OtdrWarnings.NoReceive:
                    default:
                        if (span.IsDeletedTesterSpan)
                            newWarns.Add(w);
                        break;
                }
                m_warnings = newWarns;
            }
        }

        #region Event Table

        /// <summary>
        /// Takes the nearest event by raw stored location and accepts it only if it lies within the
        /// tolerance. When the flag is false, the event's own LocationTolerance is added. For
        /// example, with a tolerance of 1, an event tolerance of 2 and an event at 100, a location
        /// of 102.5 matches only in that mode. Values are compared directly, so the location must
        /// already be in the table's units.
        /// </summary>
        public int FindMergedEventIndex(MeasParam location, double tolerance = 1.0, bool isEventCompareTolerance = true)
        {
            if (location != null && location.IsValid)
            {
                int i = FindClosestEventIndex(location.Value, false);
                if (i != -1)
                {
                    MergedEvent me = GetMergedEvent(i);
                    if (me != null && me.Location != null && me.Location.IsValid)
                    {
                        double diff = tolerance;
                        if (!isEventCompareTolerance)
                            diff += me.LocationTolerance;

                        if (me.Location.Value >= location.Value - diff
                             && me.Location.Value <= location.Value + diff)
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Converts the requested location to this test's end, then searches either the merged
        /// table (for SummaryWavelength) or that wavelength's event table. For a merged match, all
        /// the ref outputs are filled from the found event. Without a match, only eventLoc is set,
        /// to the converted location, and the other refs keep their incoming values. An unknown
        /// wavelength gives -1 with eventLoc null.
        /// </summary>
        public int FindEventIndex(OtdrEventModLocation modLoc, int wavelength, ref MeasParam eventLoc,
            ref OtdrEvent.EventType eventType, ref int splitterRatio, ref OtdrEventModification eventMod, ref double lossValue)
        {
            MeasParam loc = modLoc.LocParam;

            FiberEnd end = EnumMapper.OtdrTestTypeToEnd(m_testType);
            bool convertLocToOther = end == FiberEnd.BidirAvg ? modLoc.End == FiberEnd.End2 : end != modLoc.End;

            int idx = -1;
            eventLoc = null;

            if (wavelength == SummaryWavelength)
            {
                if (convertLocToOther)
                    loc = ConvertMergedEventLocationToOtherEnd(loc);

                idx = FindMergedEventIndex(loc, modLoc.ToleranceValue, modLoc.ToleranceIsUserSet);

                MergedEvent me = GetMergedEvent(idx);
                if (me != null)
                {
                    eventType = me.Type;
                    eventLoc = me.Location;
                    splitterRatio = me.SplitterRatio;
                    eventMod = me.Modification;
                    lossValue = me.LossWorstValue;
                }
                else
                    eventLoc = loc;
            }
            else
            {
                OtdrWavelengthData owld = GetWavelengthData((float)wavelength);
                if (owld != null && owld.EventTable != null)
                {
                    if (convertLocToOther)
                        loc = owld.ConvertLocationToOtherEnd(loc);

                    idx = owld.EventTable.FindEventIndex(loc, modLoc.ToleranceValue, modLoc.ToleranceIsUserSet,
                        ref eventLoc, ref eventType, ref splitterRatio, ref eventMod, ref lossValue);
                }
            }

            return idx;
        }

        /// <summary>
        /// Uses the same end conversion and summary-or-wavelength choice as FindEventIndex, but
        /// returns where a new event would go.
        /// </summary>
        public int FindEventInsertIndex(OtdrEventModLocation loc, int wavelength)
        {
            MeasParam mLoc = loc.LocParam;

            FiberEnd end = EnumMapper.OtdrTestTypeToEnd(m_testType);
            bool convertLocToOther = end == FiberEnd.BidirAvg ? loc.End == FiberEnd.End2 : end != loc.End;

            int idx = -1;

            if (wavelength == SummaryWavelength)
            {
                if (convertLocToOther)
                    mLoc = ConvertMergedEventLocationToOtherEnd(mLoc);

                idx = FindInsertMergedEventIndex(mLoc);
            }
            else
            {
                OtdrWavelengthData owld = GetWavelengthData((float)wavelength);
                if (owld != null && owld.EventTable != null)
                {
                    if (convertLocToOther)
                        mLoc = owld.ConvertLocationToOtherEnd(mLoc);

                    idx = owld.EventTable.FindInsertEventIndex(mLoc);
                }
            }

            return idx;
        }

        /// <summary>
        /// On a match, this overload also overwrites the caller's location object with the found
        /// event's location value, in addition to filling the ref outputs.
        /// </summary>
        public int FindMergedEventIndex(MeasParam location, double tolerance, bool isEventCompareTolerance,
            ref OtdrEvent.EventType eventType, ref int splitterRatio, ref OtdrEventModification eventMod, ref double lossValue)
        {
            int idx = FindMergedEventIndex(location, tolerance, isEventCompareTolerance);
            if (idx != -1)
            {
                eventType = m_mergedEventTbl[idx].Type;
                location.Value = m_mergedEventTbl[idx].Location.Value;
                splitterRatio = m_mergedEventTbl[idx].SplitterRatio;
                eventMod = m_mergedEventTbl[idx].Modification;
                lossValue = m_mergedEventTbl[idx].LossWorstValue;
            }

            return idx;
        }

        /// <summary>
        /// Returns the index of the first event strictly beyond the location. With events at 0, 500
        /// and 1000, a location of 700 gives 2, 500 gives 2, and 1200 gives -1. Before each
        /// comparison the location is converted to that event's units. An invalid location, or
        /// nothing beyond it, gives -1.
        /// </summary>
        public int FindInsertMergedEventIndex(MeasParam locationOfEventToInsert)
        {
            if (locationOfEventToInsert != null && locationOfEventToInsert.IsValid)
            {
                for (int i = 0; i < m_mergedEventTbl.Count; i++)
                {
                    if (m_mergedEventTbl[i] != null && m_mergedEventTbl[i].Location != null && m_mergedEventTbl[i].Location.IsValid)
                    {
                        MeasUnits units = m_mergedEventTbl[i].Location.Units;
                        if (locationOfEventToInsert.Units != units)
                            locationOfEventToInsert = MeasUnitConverter.ConvertLengthUnits(locationOfEventToInsert, units);

                        if (m_mergedEventTbl[i].Location > locationOfEventToInsert)
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Gives the distance from the tail or end event back to the location. For example, an end
        /// at 1000 and a location of 300 give 700. Null is returned when the input is invalid or
        /// there is no valid end event.
        /// </summary>
        private MeasParam ConvertMergedEventLocationToOtherEnd(MeasParam location)
        {
            if (location != null && location.IsValid)
            {
                MergedEvent me = TailOrEndMergedEvent;
                if (me != null && me.LocationIsValid)
                    return me.Location - location;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// The brief starts with the test status, each wavelength's overall loss, the overall
        /// length and the loss measurements of the worst-loss non-deleted merged event, while
        /// tracking the worst of their statuses. If the test status is worse still, the
        /// measurements that explain it are added as well: attenuation coefficient or ORL for every
        /// wavelength, and the worst event's segment attenuation coefficient or reflectance.
        /// </summary>
        protected override TestBrief GenerateBrief()
        {
            TestBrief Brief = new TestBrief(m_testType, 9);
            Brief.TestStatus = m_status;

            ResultStatus worstStatus = ResultStatus.NotSet;

            int wlCnt = GetWavelengthCount();
            for (int i = 0; i < wlCnt; i++)
            {
                SingleMeasurement loss = GetOverallLoss(i);
                if (loss != null)
                {
                    Brief.WorstMeasurements.Add(loss);
                    if (loss.Status < worstStatus)
                        worstStatus = loss.Status;
                }
            }
            SingleMeasurement msmt = GetOverallLength();
            if (msmt != null)
            {
                Brief.WorstMeasurements.Add(msmt);
                if (msmt.Status < worstStatus)
                    worstStatus = msmt.Status;
            }

            MergedEvent worstLossEvent = null;
            MergedEvent worstStatusEvent = null;
            foreach (MergedEvent me in MergedEventTable)
            {
                // Deleted events are left out of both the worst-status and the worst-loss choice.
                if (!me.IsDeleted)
                {
                    if (worstStatusEvent == null || me.Status < worstStatusEvent.Status)
                        worstStatusEvent = me;

                    if (worstLossEvent == null || me.IsWorseLoss(worstLossEvent))
                        worstLossEvent = me;
                }
            }

            if (worstLossEvent != null)
            {
                foreach (OtdrEvent e in worstLossEvent)
                {
                    if (e.Loss != null)
                        Brief.WorstMeasurements.Add(e.Loss);
                }

                if (worstLossEvent.LossStatus < worstStatus)
                worstStatus = worstLossEvent.LossStatus;
            }

            // Reached only when something other than overall loss, length or event loss made the
            // test worse than all of those.
            if (m_status < worstStatus)
            {
                SingleMeasurement m = null;
                OtdrMsmtType msmtType = OtdrMsmtType.NotSet;
                // For each wavelength, the attenuation coefficient is checked before ORL, and the
                // first match stops the search. If wavelength 0's ORL matches the test status, ORL
                // is chosen even when wavelength 1's attenuation coefficient also matches.
                for (int i = 0; i < wlCnt; i++)
                {
                    m = GetAttenuationCoefficient(i);
                    if (m != null && m.Status == m_status)
                    {
                        msmtType = OtdrMsmtType.AttnCoeff;
                        break;
                    }

                    m = GetOrl(i);
                    if (m != null && m.Status == m_status)
                    {
                        msmtType = OtdrMsmtType.Orl;
                        break;
                    }
                }

                // The chosen type is added for every wavelength, not only for the one that
                // matched.
                for (int i = 0; i < wlCnt; i++)
                {
                    m = null;
                    if (msmtType == OtdrMsmtType.AttnCoeff)
                        m = GetAttenuationCoefficient(i);
                    else if (msmtType == OtdrMsmtType.Orl)
                        m = GetOrl(i);

                    if (m != null)
                        Brief.WorstMeasurements.Add(m);
                }

                if (worstStatusEvent != null && worstStatusEvent.Status == m_status)
                {
                    msmtType = OtdrMsmtType.NotSet;

                    // Within one event, a matching attenuation coefficient takes precedence over
                    // reflectance, and the first event with either match decides the type for all
                    // of them.
                    foreach (OtdrEvent oe in worstStatusEvent)
                    {
                        if (oe.AttenCoeff != null && oe.AttenCoeff.Status == m_status)
                            msmtType = OtdrMsmtType.AttnCoeffSegment;
                        else if (oe.Reflectance != null && oe.Reflectance.Status == m_status)
                            msmtType = OtdrMsmtType.Reflectance;

                        if (msmtType != OtdrMsmtType.NotSet)
                            break;
                    }

                    foreach (OtdrEvent oe in worstStatusEvent)
                    {
                        msmt = null;
                        if (msmtType == OtdrMsmtType.AttnCoeffSegment)
                            msmt = oe.AttenCoeff;
                        else if (msmtType == OtdrMsmtType.Reflectance)
                            msmt = oe.Reflectance;

                        if (msmt != null)
                            Brief.WorstMeasurements.Add(msmt);
                    }
                }
            }
            return Brief;
        }

        /// <summary>
        /// Reads the End1 brief and then the End2 brief, or their real-time-trace versions when rtt
        /// is set. Non-zero wavelengths are collected from their worst measurements, and the method
        /// returns as soon as the list holds two. Null is returned when no wavelength is found.
        /// </summary>
        public static SortedWavelengthList OtdrWavelengthListFromBrief(ResultBrief briefs, bool rtt = false)
        {
            TestBrief tstBrief1 = briefs != null ? (rtt ? briefs[TestID.RealTimeTraceEnd1] : briefs[TestID.OtdrEnd1]) : null;
            TestBrief tstBrief2 = briefs != null ? (rtt ? briefs[TestID.RealTimeTraceEnd2] : briefs[TestID.OtdrEnd2]) : null;

            TestBrief[] tstBriefs = new TestBrief[] { tstBrief1, tstBrief2 };

            SortedWavelengthList wls = new SortedWavelengthList();
            foreach (TestBrief tb in tstBriefs)
            {
                if (tb != null)
                {
                    foreach (SingleMeasurement msmt in tb.WorstMeasurements)
                    {
                        float wv = msmt != null ? msmt.Wavelength : 0.0F;
                        if (wv != 0.0F)
                        {
                            wls.AddWavelength(wv);
                            if (wls.Count == 2)
                                return wls;
                        }
                    }
                }
            }

            return (wls.Count > 0 ? wls : null);
        }

        /// <summary>
        /// Collects every non-zero wavelength from a single brief, with no limit on how many. Null
        /// is returned for a null brief or when none are found.
        /// </summary>
        public static SortedWavelengthList OtdrWavelengthsFromBrief(TestBrief otdrBrief)
        {
            if (otdrBrief == null)
                return null;

            SortedWavelengthList wls = new SortedWavelengthList();
            foreach (SingleMeasurement msmt in otdrBrief.WorstMeasurements)
            {
                float wv = msmt != null ? msmt.Wavelength : 0.0F;
                if (wv != 0.0F)
                    wls.AddWavelength(wv);
            }

            return (wls.Count > 0 ? wls : null);
        }

        #region Long Term Storage

        /// <summary>
        /// HeaderID is written as a 16-bit value and CurrentVersion as a byte. Unpack rejects a
        /// wrong header or a newer version and accepts older ones. Warning uses the same version
        /// number.
        /// </summary>
        public enum SerializeHeader { CurrentVersion = 1, HeaderID = 1776 }

        public class Warning : OtdrSerializer
        {
            public OtdrWarnings Type;
            public bool Failing;

            public Warning(OtdrWarnings warnType, bool isFailing)
            {
                Type = warnType;
                Failing = isFailing;
            }

            public Warning()
            {
                Type = OtdrWarnings.NotSet;
                Failing = false;
            }

            /// <summary>
            /// Factory handed to the list serializer so that reading can create empty warnings to
            /// fill.
            /// </summary>
            public static OtdrSerializer CreateNewObject()
            {
                return new Warning();
            }

            protected override int CurrentVersion
            {
                get { return (int)SerializeHeader.CurrentVersion; }
            }

            protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
            {
                // Once an earlier step has failed, this and later steps do nothing, so one bad
                // field stops the rest.
                if (status != SerializeStatus.OK) return;

                // Writes the type before the failing flag; reading must use the same order.
                PackUnpack(ref Type, writer, reader);
                OtdrSerializer.PackUnpack(ref Failing, writer, reader);
            }

            private void PackUnpack(ref OtdrWarnings warn, BinaryWriter writer, BinaryReader reader)
            {
                if (writer != null)
                    writer.Write((byte)warn);
                else if (reader != null)
                {
                    // A byte that is not a defined warning reads back as NotSet instead of an
                    // undefined enum value.
                    int val = reader.ReadByte();
                    warn = Enum.IsDefined(typeof(OtdrWarnings), val) ? (OtdrWarnings)val : OtdrWarnings.NotSet;
                }
            }
        }

        /// <summary>
        /// Writes the header and version and then every field. Any exception is logged and makes
        /// the method return null. On success the stream's bytes are returned.
        /// </summary>
        public byte[] Pack()
        {
            using (Log.StartContext("Packing Versiv Otdr Bidirectional Average Test"))
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(ms);
                SerializeStatus stat = SerializeStatus.OK;

                try
                {
                    writer.Write((short)(int)SerializeHeader.HeaderID);
                    writer.Write((byte)SerializeHeader.CurrentVersion);

                    // Argument order is reader first, then writer, so null then writer selects
                    // packing.
                    PackUnpack(ref stat, null, writer);

                }
                catch (Exception ex)
                {
                    Log.ErrMsg("Exception: " + ex.ToString());
                    stat = SerializeStatus.StreamError;
                }

                if (stat == SerializeStatus.OK)
                {
                    writer.Flush();
                    return ms.ToArray();
                }

                ms.Dispose();
                return null;
            }
        }

        /// <summary>
        /// The reader must be positioned at the header. Nothing more is read after a wrong header
        /// or a newer version. The list fields are appended to what is already there, so this
        /// should be called on a freshly constructed test.
        /// </summary>
        public bool Unpack(BinaryReader reader)
        {
            using (Log.StartContext("Unpacking Versiv OTDR Bidirectional Average Test"))
            {
                SerializeStatus stat = SerializeStatus.OK;

                try
                {
                    //  required: "read header"
                    short id = reader.ReadInt16();
                    if (id != (int)SerializeHeader.HeaderID)
                    {
                        Log.ErrMsg(String.Format("Serialized data header: expecting {0}, got {1}", (int)SerializeHeader.HeaderID, id));
                        return false;
                    }

                    byte version = reader.ReadByte();
                    if (version > (int)SerializeHeader.CurrentVersion)
                    {
                        Log.ErrMsg(String.Format("Serialized data version: expecting {0}, got {1}", SerializeHeader.CurrentVersion, version));
                        return false;
                    }

                    PackUnpack(ref stat, reader, null);
                }
                catch (Exception ex)
                {
                    Log.ErrMsg("Exception: " + ex.ToString());
                    stat = SerializeStatus.StreamError;
                }

                return stat == SerializeStatus.OK;
            }
        }

        /// <summary>
        /// Packing and unpacking share this one sequence, and the direction is chosen by which of
        /// reader and writer is non-null. Changing the order or adding a field makes existing
        /// packed data unreadable. The span location and the limit are not part of the stream.
        /// </summary>
        private void PackUnpack(ref SerializeStatus status, BinaryReader reader, BinaryWriter writer)
        {
            if (status != SerializeStatus.OK)
                return;

            OtdrSerializer.PackUnpack(ref m_status, writer, reader);
            OtdrSerializer.PackUnpack(ref m_launchLengthManualEntry, writer, reader);
            OtdrSerializer.PackUnpack(ref m_compensationDate, writer, reader);
            // The wavelength list comes before the merged events, which matters because merged
            // events read their wavelength count from it during unpacking.
            m_wavelengths.PackUnpack(writer, reader);
            OtdrSerializer.PackUnpack(ref m_launchLength, ref status, writer, reader);
            OtdrSerializer.PackUnpack(ref m_tailLength, ref status, writer, reader);
            OtdrSerializer.PackUnpack(ref m_overallLength, ref status, writer, reader);

            // The object is passed as its base serializer type. On read, the result is kept only
            // if every step so far succeeded.
            OtdrSerializer serializableObj = m_bulkheadQuality;
            OtdrSerializer.PackUnpack(ref serializableObj, ref status, OtdrBulkheadQuality.CreateNewObject, writer, reader, "Bulkhead Quality");
            if (reader != null && status == SerializeStatus.OK)
                m_bulkheadQuality = serializableObj as OtdrBulkheadQuality;

            serializableObj = m_eventMapTbl;
            OtdrSerializer.PackUnpack(ref serializableObj, ref status, EventMapTable.CreateNewObject, writer, reader, "EventMap Table");
            if (reader != null && status == SerializeStatus.OK)
                m_eventMapTbl = serializableObj as EventMapTable;

            // When writing, the list holds the current data. When reading, the items produced by
            // the serializer are appended, whatever the final status.
            List<OtdrSerializer> listSer = new List<OtdrSerializer>();
            listSer.AddRange(m_waveLengthData);
            OtdrSerializer.PackUnpack(listSer, ref status, OtdrWavelengthData.CreateNewObject, writer, reader, "OtdrWavelengthData");
            if (reader != null)
                foreach (OtdrSerializer s in listSer)
                    m_waveLengthData.Add(s as OtdrWavelengthData);

            listSer = new List<OtdrSerializer>();
            listSer.AddRange(m_mergedEventTbl);
            OtdrSerializer.PackUnpack(listSer, ref status, MergedEvent.CreateNewObject, writer, reader, "Merged Event");
            // Each unpacked merged event gets the same wavelength lookup and count that
            // AddMergedEvent would give it.
            if (reader != null)
                foreach (MergedEvent me in listSer)
                {
                    me.GetWavelengthDelegate = GetWavelength;
                    me.WavelengthCount = GetWavelengthCount();
                    m_mergedEventTbl.Add(me);
                }

            listSer = new List<OtdrSerializer>();
            listSer.AddRange(m_warnings);
            OtdrSerializer.PackUnpack(listSer, ref status, Warning.CreateNewObject, writer, reader, "Otdr Warning");
            if (reader != null)
                foreach (OtdrSerializer w in listSer)
                    m_warnings.Add(w as Warning);
        }

        #endregion


        #region private functions

        #region utilities

        /// <summary>
        /// The check is against the data list, not the wavelength list; the two are meant to have
        /// the same length.
        /// </summary>
        private bool IsValidWLIndex(int wlIdx) { return wlIdx >= 0 && wlIdx < m_waveLengthData.Count; }

        /// <summary>
        /// These three types live on individual events; all others live on a wavelength's fiber
        /// measurements. GetWorstMarginTest uses this split to decide where to search.
        /// </summary>
        public static bool IsEventMsmtType(OtdrMsmtType msmtType)
        {
            switch (msmtType)
            {
                case OtdrMsmtType.Reflectance:
                case OtdrMsmtType.LossEvent:
                case OtdrMsmtType.AttnCoeffSegment:
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Returns a clone of sm whose measured value is replaced by the segment's
        /// precision-adjusted value and precision; the original is left unchanged. Null sm gives
        /// null. segmentMeas must be non-null whenever sm is.
        /// </summary>
        private SingleMeasurement GetSegmentMeasurement(MeasParam segmentMeas, SingleMeasurement sm)
        {
            if (sm != null)
            {
                SingleMeasurement rv = sm.Clone();
                rv.UpdateMeasuredValue(segmentMeas.ValuePrecisionAdjusted, segmentMeas.Precision); 
                return rv;
            }

            return null;
        }

        #endregion

        // worst of otdr wavelength's status, wavelengths each event's status, warnings' status
        private ResultStatus RecalculateStatus()
        {
            // Starts at NotSet and moves down to the lowest status met, returning as soon as Fail
            // is reached.
            ResultStatus resultStatus = ResultStatus.NotSet;

            foreach (OtdrWavelengthData owld in m_waveLengthData)
            {
                ResultStatus wldStatus = owld.Status;
                if (wldStatus < resultStatus)
                    resultStatus = wldStatus;
                if (resultStatus == ResultStatus.Fail)
                    return resultStatus;
            }

            foreach (MergedEvent me in MergedEventTable)
            {
                ResultStatus eventStatus = me != null ? me.Status : ResultStatus.NotSet;
                if (eventStatus < resultStatus)
                    resultStatus = eventStatus;
                if (resultStatus == ResultStatus.Fail)
                    return resultStatus;
            }

            // Any failing warning forces Fail, even when every measurement and event status is
            // better.
            foreach (Warning w in m_warnings)
            {
                if (w.Failing)
                    return ResultStatus.Fail;
            }

            return resultStatus;
        }


        #endregion
    }
}
