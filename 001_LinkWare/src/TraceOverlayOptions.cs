/*
 * Holds the trace overlay mode, plus the fixed-trace, fiber-group and end/wavelength choices that
 * go with it, checked against a trace data description. LoadSettings and WriteSettings move these
 * values to and from MySettings. Setters that notify, and the mode methods, go through OnChange.
 * OnChange clears options the current overlay type does not use, then raises that category's event
 * followed by OptionChanged. A copy made by Clone keeps its source as a baseline for IsModified.
 * CalculateGroup numbers fiber groups from a fiber's list index, the first group index and the
 * group size, and the group queries build on that number.
 */
#region using

using System;
using System.Collections.Generic;
using TesterInterfaceBase;

#endregion

namespace LinkWare {
    public class TraceOverlayOptions {

        #region delegate

        public delegate void OptionChangedHandler();

        #endregion

        #region public enums

        /// <summary>
        /// Stored in settings as its integer value. LoadSettings accepts any defined member, NotSet
        /// included, and replaces any other value with Off.
        /// </summary>
        public enum OverlayType {
            NotSet = 0,
            Off = 1,
            FixedTrace,
            Wavelength,
            Bidirectional,
            MultiFiber
        };

        /// <summary>
        /// Picks which specific event OnChange raises, and for OverlayType also which dependent
        /// options it clears.
        /// </summary>
        public enum OptionCategory {
            OverlayType = 0,
            MultiFiberSelect,
            FixedFiber,
            FiberGroup,
            EndWavelength
        };

        public enum MultiTraceSelectMode {
            NotSet = 0,
            FromList = 1,
            Grouped
        };

        #endregion

        #region private consts
        /// <summary>
        /// Upper bound the GroupSize setter clamps to: 300 becomes 250, while smaller or negative
        /// values pass unchanged.
        /// </summary>
        public const int MAXIMUM_DISPLAYED_TRACES = 250;
        private const OverlayType DEFAULT_OVERLAY = OverlayType.Off;
        private const MultiTraceSelectMode DEFAULT_MULTIFIBER_SELECT_MODE = MultiTraceSelectMode.FromList;
        /// <summary>
        /// Group number meaning grouping is not in effect. SetActiveGroup uses it to mark no active
        /// group, and because it is even, IsInAlternateGroup reports false for it.
        /// </summary>
        private const int GROUP_NOT_SET = 100000;
        #endregion

        private OverlayType m_type;
        private TesterInterfaceBase.FiberEnd m_end;
        private int m_wavelength;
        private MultiTraceSelectMode m_multiFiberMode;
        /// <summary>
        /// Set to -1 by ClearFixedTrace, which OptionsComplete treats as no fixed trace chosen; the
        /// constructor starts it at 0.
        /// </summary>
        private int m_fixedTraceIndex;
        private OtdrFiberInfo m_fixedFiber;
        /// <summary>
        /// Set to -1 by ClearFiberGroupOptions; CalculateGroup needs it at 0 or above to form
        /// groups.
        /// </summary>
        private int m_firstGroupTraceIndex;
        private int m_groupSize;
        private int m_activeGroup;  // Calculated group of the trace being displayed
        private OtdrTraceDataDescript m_dataDescription;

        /// <summary>
        /// Source of this copy, set only by the copy constructor. While it is null, IsModified
        /// depends on completeness alone.
        /// </summary>
        private TraceOverlayOptions m_originalOptions;

        #region events
        /// <summary>
        /// Raised by OnChange for every category, after the category's own event.
        /// </summary>
        public event OptionChangedHandler OptionChanged;
        public event OptionChangedHandler OverlayTypeChanged;
        public event OptionChangedHandler MultFiberSelectChanged;
        public event OptionChangedHandler FixedFiberChanged;
        public event OptionChangedHandler FiberGroupChanged;
        public event OptionChangedHandler EndWavelengthChanged;

        #endregion

        #region constructor
        public TraceOverlayOptions(OtdrTraceDataDescript dataDescript) {
            m_type = OverlayType.Off;
            m_multiFiberMode = MultiTraceSelectMode.FromList;
            m_fixedTraceIndex = 0;
            m_firstGroupTraceIndex = 0;
            m_groupSize = 0;
            m_end = 0;
            m_wavelength = 0;
            // -1 means no active group computed yet; SetActiveGroup later uses GROUP_NOT_SET for
            // the same purpose.
            m_activeGroup = -1;
            m_dataDescription = dataDescript;
        }

        /// <summary>
        /// Copies the option fields and keeps toCopy as the baseline for IsModified. The fixed
        /// fiber is not copied, and the active group starts at -1.
        /// </summary>
        public TraceOverlayOptions(TraceOverlayOptions toCopy)
            : this(toCopy.m_dataDescription) {
            if (toCopy != null) {
                this.m_type = toCopy.m_type;
                this.m_end = toCopy.m_end;
                this.m_wavelength = toCopy.m_wavelength;
                this.m_multiFiberMode = toCopy.m_multiFiberMode;
                this.m_fixedTraceIndex = toCopy.m_fixedTraceIndex;
                this.m_firstGroupTraceIndex = toCopy.m_firstGroupTraceIndex;
                this.m_groupSize = toCopy.m_groupSize;
                this.m_originalOptions = toCopy;
            }
        }

        /// <summary>
        /// The clone's baseline is this instance, so edits made to the clone show up in the clone's
        /// IsModified.
        /// </summary>
        public TraceOverlayOptions Clone() {
            return new TraceOverlayOptions(this);
        }

        public void LoadSettings() {
            int nSetting = MySettings.TraceOverlayType;
            if (Enum.IsDefined(typeof(OverlayType), nSetting))
                m_type = (OverlayType)nSetting;
            else
                m_type = OverlayType.Off;

            // An undefined stored mode becomes NotSet rather than FromList.
            nSetting = MySettings.TraceOverlayMultiFiberSelectMode;
            if (Enum.IsDefined(typeof(MultiTraceSelectMode), nSetting))
                m_multiFiberMode = (MultiTraceSelectMode)nSetting;
            else
                m_multiFiberMode = MultiTraceSelectMode.NotSet;

            nSetting = MySettings.TraceOverlayEnd;
            if (Enum.IsDefined(typeof(TesterInterfaceBase.FiberEnd), nSetting))
                m_end = (TesterInterfaceBase.FiberEnd)nSetting;
            else
                m_end = 0;

            // Read directly into the field, so the MAXIMUM_DISPLAYED_TRACES clamp of the GroupSize
            // setter is not applied here.
            m_groupSize = MySettings.TraceOverlayGroupSize;
            m_wavelength = MySettings.TraceOverlayWavelength;

            // A saved overlay type the current data cannot support is turned off. OverlayOff goes
            // through OnChange, which also resets the loaded group size to 0 and the first group
            // index to -1 and raises events. With no fibers, loading stops here.
            if ((IsOverlayMultipleFibers && !MultipleFiberOverlayOptionSettable)
                    || (IsOverlayWavelengths && !WavelengthOverlayOptionSettable)
                    || (IsOverlayFixedTrace && !FixedTraceOptionSettable)
                    || (IsOverlayBidirTraces && !BidirectionOverlayOptionSettable))  {
                OverlayOff();
                if (m_dataDescription.FiberCount == 0)
                    return;
            }
            // Unless loading returned above, the end and wavelength just read are replaced: the
            // end becomes the data's first end (End1 when the list is empty or null), and the
            // wavelength becomes the first one listed for that end (0 when there is none).
            List<TesterInterfaceBase.FiberEnd> eEndList = m_dataDescription.EndList;
            m_end = eEndList != null && eEndList.Count > 0 ?  eEndList[0] : TesterInterfaceBase.FiberEnd.End1;

            List<int> wavelengthList = m_dataDescription.WavelengthList(m_end);
            m_wavelength = (wavelengthList != null && wavelengthList.Count > 0) ? wavelengthList[0] : 0;
        }

        public void WriteSettings() {
            // A fixed trace overlay is saved as Off, so LoadSettings never restores it; the fixed
            // trace index is not written.
            MySettings.TraceOverlayType = (m_type == OverlayType.FixedTrace) ? (int)OverlayType.Off : (int)m_type;
            MySettings.TraceOverlayMultiFiberSelectMode = (int)m_multiFiberMode;
            MySettings.TraceOverlayGroupSize = m_groupSize;
            MySettings.TraceOverlayEnd = (int)m_end;
            MySettings.TraceOverlayWavelength = m_wavelength;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Assigning goes through OnChange, so changing the type can clear the fixed trace and
        /// group options.
        /// </summary>
        public OverlayType OverlayOption {
            get { return m_type; }
            set {
                m_type = value;
                OnChange(OptionCategory.OverlayType);
            }
        }

        /// <summary>
        /// End and Wavelength both report under EndWavelength, so one handler covers either change.
        /// </summary>
        public TesterInterfaceBase.FiberEnd End {
            get { return m_end; }
            set {
                m_end = value;
                OnChange(OptionCategory.EndWavelength);
            }
        }

        public int Wavelength {
            get { return m_wavelength; }
            set {
                m_wavelength = value;
                OnChange(OptionCategory.EndWavelength);
            }
        }

        /// <summary>
        /// For example, wavelength 1550 gives "1550nm " followed by EnumString.Text of the end.
        /// </summary>
        public string WavelengthEndString {
            get { return String.Format("{0}nm {1}", m_wavelength, EnumString.Text(m_end)); }
        }

        public MultiTraceSelectMode MultiFiberMode {
            get { return m_multiFiberMode; }
            set {
                m_multiFiberMode = value;
                OnChange(OptionCategory.MultiFiberSelect);
            }
        }

        public int IndexFixedTrace {
            get { return m_fixedTraceIndex; }
            set {
                m_fixedTraceIndex = value;
                OnChange(OptionCategory.FixedFiber);
            }
        }

        /// <summary>
        /// Unlike the other setters this raises no event. IsTraceViewable uses it only while the
        /// overlay type is FixedTrace.
        /// </summary>
        public OtdrFiberInfo FixedFiber {
            get { return m_fixedFiber; }
            set { m_fixedFiber = value; }
        }

        public int IndexFirstGroupTrace {
            get { return m_firstGroupTraceIndex; }
            set {
                m_firstGroupTraceIndex = value;
                OnChange(OptionCategory.FiberGroup);
            }
        }

        public int GroupSize {
            get { return m_groupSize; }
            set {
                m_groupSize = (value <= MAXIMUM_DISPLAYED_TRACES) ? value : MAXIMUM_DISPLAYED_TRACES;
                OnChange(OptionCategory.FiberGroup);
            }
        }

        /// <summary>
        /// The setter stores the value as given; SetActiveGroup is the computed route.
        /// </summary>
        public int ActiveGroup {
            get { return m_activeGroup; }
            set { m_activeGroup = value; }
        }

        /// <summary>
        /// Yields GROUP_NOT_SET unless the fiber is non-null and the overlay is multi-fiber in
        /// Grouped mode. CalculateGroup can still return GROUP_NOT_SET when the first index or the
        /// group size is unset.
        /// </summary>
        public void SetActiveGroup(OtdrFiberInfo activeFiber) {
            m_activeGroup = GROUP_NOT_SET;
            if (activeFiber != null && IsOverlayFiberGroups) {
                m_activeGroup = CalculateGroup(activeFiber.ListIndex);
            }
        }

        /// <summary>
        /// Needs SetActiveGroup to have stored a real group. The fiber's group is computed from the
        /// current group settings at call time.
        /// </summary>
        public bool IsInActiveGroup(OtdrFiberInfo fi) {
            return ((fi != null) && IsOverlayFiberGroups && (m_activeGroup != GROUP_NOT_SET)
                && (CalculateGroup(fi.ListIndex) == m_activeGroup));
        }

        /// <summary>
        /// Odd group numbers count as alternate. C# remainder keeps the sign, so group -1, just
        /// before the first group index, is alternate too.
        /// </summary>
        public bool IsInAlternateGroup(OtdrFiberInfo fi) {
            return ((fi != null) && IsOverlayFiberGroups && (CalculateGroup(fi.ListIndex) % 2 != 0));
        }

        /// <summary>
        /// Does not check the overlay mode. Two fibers that both fall outside grouping get
        /// GROUP_NOT_SET and compare equal.
        /// </summary>
        public bool IsSameGroup(OtdrFiberInfo fi1, OtdrFiberInfo fi2) {
            if (fi1 == null || fi2 == null)
                return false;
            int nGroup1 = CalculateGroup(fi1.ListIndex);
            int nGroup2 = CalculateGroup(fi2.ListIndex);
            return nGroup1 == nGroup2;
        }
        
        public OtdrTraceDataDescript Data {
            get { return m_dataDescription; }
        }

        #endregion

        #region public behaviors

        public void OverlayOff() {
            m_type = OverlayType.Off;
            OnChange(OptionCategory.OverlayType);
        }

        public void OverlayFixedTrace() {
            m_type = OverlayType.FixedTrace;
            OnChange(OptionCategory.OverlayType);
        }

        public void OverlayWavelengths() {
            m_type = OverlayType.Wavelength;
            OnChange(OptionCategory.OverlayType);
        }

        public void OverlayBidirTraces() {
            m_type = OverlayType.Bidirectional;
            OnChange(OptionCategory.OverlayType);
        }

        public void OverlayMultipleFibers() {
            m_type = OverlayType.MultiFiber;
            OnChange(OptionCategory.OverlayType);
        }

        public bool IsOverlayOff { get { return m_type == OverlayType.Off; } }
        public bool IsOverlayFixedTrace { get { return m_type == OverlayType.FixedTrace; } }
        public bool IsOverlayWavelengths { get { return m_type == OverlayType.Wavelength; } }
        public bool IsOverlayBidirTraces { get { return m_type == OverlayType.Bidirectional; } }
        public bool IsOverlayMultipleFibers { get { return m_type == OverlayType.MultiFiber; } }

        /// <summary>
        /// Same test as MultipleFiberOverlayOptionSettable: there must be more than one fiber.
        /// </summary>
        public bool FixedTraceOptionSettable {
            get { return (m_dataDescription.FiberCount > 1); }
        }

        public bool WavelengthOverlayOptionSettable {
            get { return m_dataDescription.HasRecordsWithMultipleWavelengths; }
        }

        public bool BidirectionOverlayOptionSettable {
            get { return m_dataDescription.HasRecordsWithBothEnds; }
        }

        public bool MultipleFiberOverlayOptionSettable {
            get { return m_dataDescription.FiberCount > 1; }
        }

        public void OverlaySelectedFibers() {
            m_multiFiberMode = MultiTraceSelectMode.FromList;
            OnChange(OptionCategory.MultiFiberSelect);
        }

        public void OveralayFiberGroups() {
            m_multiFiberMode = MultiTraceSelectMode.Grouped;
            OnChange(OptionCategory.MultiFiberSelect);
        }

        public bool IsOverlaySelectedFibers {
            get { return IsOverlayMultipleFibers && (m_multiFiberMode == MultiTraceSelectMode.FromList); }
        }

        public bool IsOverlayFiberGroups {
            get { return IsOverlayMultipleFibers && (m_multiFiberMode == MultiTraceSelectMode.Grouped); }
        }

        #endregion

        #region true/false properties
        /// <summary>
        /// True only when the options differ from the copy source and also hold every value their
        /// mode needs.
        /// </summary>
        public bool IsModified {
            get {
                return IsDifferentFrom(m_originalOptions) && OptionsComplete();
            }
        }

        // return true if the trace should be included on the trace overlay
        public bool IsTraceViewable(OtdrTraceInfo ti) {
            // Only a fixed trace overlay with a fixed fiber filters traces. A trace passes when
            // that fiber has a record with the trace's end and wavelength. In every other case any
            // trace, even null, is viewable.
            if (IsOverlayFixedTrace && (m_fixedFiber != null)) {
                return((ti != null) && m_fixedFiber.HasEndAndWavelength(ti.End, ti.Wavelength));
            }
            else {
                return true;
            }
        }

        #endregion

        #region private functions

        private void DefaultMultipleFiberOptions() {
            m_multiFiberMode = MultiTraceSelectMode.FromList;
        }

        private void ClearFiberGroupOptions() {
            m_firstGroupTraceIndex = -1;
            m_groupSize = 0;
        }

        private void ClearFixedTrace() {
            m_fixedTraceIndex = -1;
        }

        public void OnChange(OptionCategory optionCategory) {
            switch (optionCategory) {
            case OptionCategory.OverlayType:
                // Off, Wavelength and Bidirectional reset everything. FixedTrace keeps its fixed
                // index. MultiFiber keeps group settings only in Grouped mode. NotSet changes
                // nothing.
                switch (m_type) {
                case OverlayType.Off:
                case OverlayType.Wavelength:
                case OverlayType.Bidirectional:
                    DefaultMultipleFiberOptions();
                    ClearFixedTrace();
                    ClearFiberGroupOptions();
                    break;
                case OverlayType.FixedTrace:
                    DefaultMultipleFiberOptions();
                    ClearFiberGroupOptions();
                    break;
                case OverlayType.MultiFiber:
                    ClearFixedTrace();
                    // m_type is MultiFiber here, so this tests only whether the select mode is
                    // Grouped.
                    if (!IsOverlayFiberGroups)
                        ClearFiberGroupOptions();
                    break;
                }
                OverlayTypeChanged?.Invoke();
                break;
            case OptionCategory.MultiFiberSelect:
                MultFiberSelectChanged?.Invoke();
                break;
            case OptionCategory.FixedFiber:
                FixedFiberChanged?.Invoke();
                break;
            case OptionCategory.FiberGroup:
                FiberGroupChanged?.Invoke();
                break;
            case OptionCategory.EndWavelength:
                EndWavelengthChanged?.Invoke();
                break;
            }
            // OptionChanged event should always be fired
            OptionChanged?.Invoke();
        }

        // return true if the trace overlay options in "this"
        // is different than the trace overlay options in "otherTOO".
        private bool IsDifferentFrom(TraceOverlayOptions otherOptions) {
            // A null baseline counts as different, so options built from the data constructor are
            // modified whenever they are complete.
            if (otherOptions == null)
                return true;

            if (m_type != otherOptions.m_type)
                return true;

            // End and wavelength are compared only for FixedTrace and MultiFiber. For Off,
            // Wavelength and Bidirectional, only the type decides.
            if (m_type == OverlayType.FixedTrace) {
                if ((m_fixedTraceIndex != otherOptions.m_fixedTraceIndex)
                    || (m_end != otherOptions.m_end)
                    || (m_wavelength != otherOptions.m_wavelength))
                    return true;
            }

            if (m_type == OverlayType.MultiFiber) {
                if (m_multiFiberMode != otherOptions.m_multiFiberMode)
                    return true;

                if (m_end != otherOptions.m_end)
                    return true;

                if (m_wavelength != otherOptions.m_wavelength)
                    return true;

                if (m_multiFiberMode == MultiTraceSelectMode.Grouped) {
                    if (m_groupSize != m_originalOptions.m_groupSize)
                        return true;
                    if (m_firstGroupTraceIndex != m_originalOptions.m_firstGroupTraceIndex)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The -1 indexes checked here come from the Clear helpers run by OnChange. A zero end or
        /// wavelength is what the constructor, or LoadSettings when the data lists no wavelength,
        /// leaves behind.
        /// </summary>
        private bool OptionsComplete() {
            if (IsOverlayFixedTrace && m_fixedTraceIndex == -1)
                return false;

            if (IsOverlayMultipleFibers && IsOverlayFiberGroups) {
                if (m_groupSize == 0 || m_firstGroupTraceIndex == -1)
                    return false;
            }

            if ((IsOverlayFixedTrace || IsOverlayMultipleFibers)) {
                if ((m_end == 0) || m_wavelength == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Groups count from the first group index in steps of the group size, with negative
        /// numbers for fibers before it. With first index 10, size 4 and 20 fibers, indexes 10 to
        /// 13 give 0 and 14 gives 1. Index 9 gives (9-10+1)/4-1 = -1, index 6 gives (-3)/4-1 = -1,
        /// and index 5 gives (-4)/4-1 = -2. The +1 and -1 offset the truncation toward zero, so
        /// groups below the first keep full size.
        /// </summary>
        private int CalculateGroup(int listIndex) {
            // Grouping needs a first index of 0 or more and a group size above one; otherwise
            // every fiber gets GROUP_NOT_SET.
            if ((m_firstGroupTraceIndex >= 0) && (m_groupSize > 1)) {
                // When one group can hold every fiber, all fibers fall in group 0.
                if (m_groupSize >= m_dataDescription.FiberCount)
                    return 0;
                else if (listIndex >= m_firstGroupTraceIndex)
                    return (listIndex - m_firstGroupTraceIndex) / m_groupSize;
                else
                    return (listIndex - m_firstGroupTraceIndex + 1) / m_groupSize - 1;
            }
            else {
                return GROUP_NOT_SET;
            }
        }
        #endregion
    }
}
