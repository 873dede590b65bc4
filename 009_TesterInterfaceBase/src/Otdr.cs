/*
 * Holds OTDR test data that can be written to and read from a binary stream: acquisition settings,
 * a bulkhead quality reading, and single trace events. Each class derives from OtdrSerializer and
 * overrides PackUnpackData. That routine runs one sequence of PackUnpack calls for both
 * directions: the shown overloads write when given a BinaryWriter and read when given only a
 * BinaryReader, so the call order is the stream layout. A version number gates fields that later
 * versions added, and reads of older versions consume and discard retired values so later fields
 * stay aligned. OtdrEvent also layers an optional user modification and a location offset over its
 * measured values, and can re-grade itself against wavelength limits.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Acquisition settings for an OTDR test. Each setting has a mode (NotSet, Auto or Manual) and
    /// a MeasParam value. Extra PON data holds a splitter list and macrobend thresholds per
    /// wavelength pair.
    /// </summary>
    public class OtdrSettings : OtdrSerializer
    {
        /// <summary>
        /// NotSet is value 0, so it is also the fallback when a byte read from the stream is not a
        /// defined mode.
        /// </summary>
        public enum OtdrMode { NotSet, Auto, Manual };
        /// <summary>
        /// Each name after the underscore joins two wavelengths. End closes the list and is the
        /// placeholder used while reading macrobend entries.
        /// </summary>
        public enum BendWavelength
        {
            _850_1300,
            _1310_1490,
            _1310_1550,
            _1310_1625,
            _1310_1650,
            _1490_1550,
            _1550_1625,
            _1550_1650,
            _1490_1625,
            _1490_1650,
            End
        };

        /// <summary>
        /// Pairs a wavelength combination with its threshold. The PackUnpack overload for
        /// List&lt;MacrobendThreshold&gt; writes these pairs in sequence.
        /// </summary>
        public class MacrobendThreshold
        {
            public BendWavelength bendWavelength;
            public MeasParam thresholdParam;

            public MacrobendThreshold(BendWavelength bw, MeasParam threshold)
            {
                bendWavelength = bw;
                thresholdParam = threshold;
            }
        }


        /// <summary>
        /// Version 5 is written. PackUnpackData reads older streams and skips fields that those
        /// versions lack.
        /// </summary>
        protected override int CurrentVersion { get { return 5; } }
        /// <summary>
        /// The explicit values matter, because the type is stored as a single byte and read back by
        /// number. A byte that matches none of them reads back as OtdrAuto.
        /// </summary>
        public enum OtdrType
        {
            OtdrAuto = 0,
            OtdrManual = 1,
            DataCenter = 2,
            SmartLoopAuto = 3,
            SmartLoopManual = 4,
            PonOtdrAuto = 5,
            PonOtdrManual = 6,
        };

        OtdrType m_otdrType;

        OtdrMode m_rangeMode = OtdrMode.NotSet;
        OtdrMode m_resolutionMode = OtdrMode.NotSet;
        OtdrMode m_pulseWidthMode = OtdrMode.NotSet;
        OtdrMode m_averagingMode = OtdrMode.NotSet;
        OtdrMode m_lossThresholdMode = OtdrMode.NotSet;
        OtdrMode m_endThresholdMode = OtdrMode.NotSet;

        MeasParam m_range = null;
        MeasParam m_resolution = null;
        MeasParam m_pulseWidth = null;
        MeasParam m_pulseWidthGain = null;
        MeasParam m_averagingTime = null;
        MeasParam m_lossThreshold = null;
        MeasParam m_backScatter = null;
        MeasParam m_endThreshold = null;
        float m_ir = 0;

        /// <summary>
        /// Stored in the stream by its int ordinal, so reordering these names changes what saved
        /// data means.
        /// </summary>
        public enum SplitterRatio
        {
            _1x2,
            _1x4,
            _1x8,
            _1x16,
            _1x32,
            _1x64,
            _1x128,
            _1x256,
            _2x2,
            _2x4,
            _2x8,
            _2x16,
            _2x32,
            _2x64,
            _2x128,
            _2x256,
            End
        };

        /// <summary>
        /// Both PackUnpack list overloads append while reading. The collections therefore must be
        /// empty before unpacking, as the constructor leaves them.
        /// </summary>
        List<SplitterRatio> m_splitterSetup = new List<SplitterRatio>();

        bool m_macrobendDetectionEnabled = false;
        Dictionary<BendWavelength, MeasParam> m_macroBendThresholds = new Dictionary<BendWavelength, MeasParam>();
        List<MacrobendThreshold> m_macrobendThresholdList = new List<MacrobendThreshold>();
        /// <summary>
        /// Defaults are an OtdrAuto test with every mode NotSet, every parameter null, an index of
        /// refraction of 0, detection off and empty PON collections.
        /// </summary>
        public OtdrSettings()
        {
            m_otdrType = OtdrType.OtdrAuto;
            m_rangeMode = OtdrMode.NotSet;
            m_resolutionMode = OtdrMode.NotSet;
            m_pulseWidthMode = OtdrMode.NotSet;
            m_averagingMode = OtdrMode.NotSet;
            m_lossThresholdMode = OtdrMode.NotSet;
            m_endThresholdMode = OtdrMode.NotSet;

            m_range = null;
            m_resolution = null;
            m_pulseWidth = null;
            m_pulseWidthGain = null;
            m_averagingTime = null;
            m_lossThreshold = null;
            m_backScatter = null;
            m_endThreshold = null;

            m_ir = 0;

            m_macrobendDetectionEnabled = false;
            m_macroBendThresholds = new Dictionary<BendWavelength, MeasParam>();
            m_macrobendThresholdList = new List<MacrobendThreshold>();
            m_splitterSetup = new List<SplitterRatio>();
        }

        /// <summary>
        /// Returns a default-constructed instance typed as the OtdrSerializer base.
        /// </summary>
        public static OtdrSerializer CreateNewObject()
        {
            return new OtdrSettings();
        }

        /// <summary>
        /// A status other than OK stops all further work, and each nested MeasParam call receives
        /// status so it can report its own failure. Field order here is the on-disk layout and must
        /// stay in step for reading and writing.
        /// </summary>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            if (status != SerializeStatus.OK) return;

            // Streams older than version 5 carry a leading int before the modes. It is read into a
            // local and thrown away so that the modes line up. Writing never emits it.
            if (version < 5 && reader != null)
            {
                int dummy = 0;
                PackUnpack(ref dummy, writer, reader);
            }

            PackUnpack(ref m_rangeMode, writer, reader);
            PackUnpack(ref m_resolutionMode, writer, reader);
            PackUnpack(ref m_pulseWidthMode, writer, reader);
            PackUnpack(ref m_averagingMode, writer, reader);
            PackUnpack(ref m_lossThresholdMode, writer, reader);
            PackUnpack(ref m_endThresholdMode, writer, reader);

            PackUnpack(ref m_ir, writer, reader);

            PackUnpack(ref m_range, ref status, writer, reader);
            PackUnpack(ref m_resolution, ref status, writer, reader);
            PackUnpack(ref m_pulseWidth, ref status, writer, reader);
            PackUnpack(ref m_pulseWidthGain, ref status, writer, reader);
            PackUnpack(ref m_averagingTime, ref status, writer, reader);
            PackUnpack(ref m_lossThreshold, ref status, writer, reader);
            PackUnpack(ref m_backScatter, ref status, writer, reader);
            PackUnpack(ref m_endThreshold, ref status, writer, reader);

            // Version 1 data has no test type, so reading it keeps the constructor's OtdrAuto.
            if (version > 1)
            {
                PackUnpack(ref m_otdrType, writer, reader);
            }

            // The splitter list and macrobend list arrived together in version 3. The detection
            // flag followed in version 4, so a version 3 read leaves detection off even when
            // thresholds are present.
            if (version > 2)
            {
                PackUnpack(ref m_splitterSetup, writer, reader);
                PackUnpack(ref m_macrobendThresholdList, ref status, writer, reader);
            }

            if (version > 3)
            {
                PackUnpack(ref m_macrobendDetectionEnabled, writer, reader);
            }

        }
        /// <summary>
        /// Writes a count followed by one int per ratio. When reading, PackUnpack replaces count
        /// with the stored value, and each entry is then read and appended.
        /// </summary>
        protected void PackUnpack(ref List<SplitterRatio> splitterRatios, BinaryWriter writer, BinaryReader reader)
        {
            int count = splitterRatios.Count;
            PackUnpack(ref count, writer, reader);

            for (int i = 0; i < count; i++)
            {
                // When reading, the list is still empty, so no index is taken. The placeholder
                // value is only there to give sri a starting value before it is overwritten.
                SplitterRatio sr = writer != null ? splitterRatios[i] : SplitterRatio._1x2;
                int sri = (int)sr;
                PackUnpack(ref sri, writer, reader);

                // An undefined number is still consumed from the stream but is dropped, so the
                // list can come back shorter than the stored count. For example, a stored count of
                // 3 with values 0, 99 and 4 gives [_1x2, _1x32].
                if (reader != null && Enum.IsDefined(typeof(SplitterRatio), sri))
                {
                    sr = (SplitterRatio)sri;
                    splitterRatios.Add(sr);
                }
            }
        }
        /// <summary>
        /// Writes a count and then, for each entry, a bend int followed by its MeasParam. On read,
        /// every pair is consumed. A pair is added only when its int names a BendWavelength, but
        /// this includes End itself.
        /// </summary>
        protected void PackUnpack(ref List<MacrobendThreshold> macrobendThresholds, ref SerializeStatus status, BinaryWriter writer, BinaryReader reader)
        {
            int count = macrobendThresholds.Count;
            PackUnpack(ref count, writer, reader);

            for (int i = 0; i < count; i++)
            {
                int bendInt = writer != null ? (int)macrobendThresholds[i].bendWavelength : (int)BendWavelength.End;
                MeasParam param = writer != null ? macrobendThresholds[i].thresholdParam : null;
                PackUnpack(ref bendInt, writer, reader);
                PackUnpack(ref param, ref status, writer, reader);

                if (reader != null && Enum.IsDefined(typeof(BendWavelength), bendInt))
                {
                    macrobendThresholds.Add(new MacrobendThreshold((BendWavelength)bendInt, param));
                }
            }
        }


        /// <summary>
        /// Stored as one byte. On read, any value that is not a defined OtdrMode becomes NotSet
        /// rather than an out-of-range enum.
        /// </summary>
        protected void PackUnpack(ref OtdrMode mode, BinaryWriter writer = null, BinaryReader reader = null)
        {
            if (writer != null) writer.Write((byte)mode);
            else if (reader != null)
            {
                int intMode = (int)reader.ReadByte();
                mode = Enum.IsDefined(typeof(OtdrMode), intMode) ? (OtdrMode)intMode : OtdrMode.NotSet;
            }
        }

        /// <summary>
        /// Same single-byte scheme as the mode overload, with OtdrAuto as the fallback for unknown
        /// values.
        /// </summary>
        protected void PackUnpack(ref OtdrType otdrType, BinaryWriter writer = null, BinaryReader reader = null)
        {
            if (writer != null) writer.Write((byte)otdrType);
            else if (reader != null)
            {
                int intValue = (int)reader.ReadByte();
                otdrType = Enum.IsDefined(typeof(OtdrType), intValue) ? (OtdrType)intValue : OtdrType.OtdrAuto;
            }
        }

        public OtdrType TestType { get { return m_otdrType; } set { m_otdrType = value; } }

        public OtdrMode RangeMode { get { return m_rangeMode; } set { m_rangeMode = value; } }
        public OtdrMode ResolutionMode { get { return m_resolutionMode; } set { m_resolutionMode = value; } }
        public OtdrMode PulseWidthMode { get { return m_pulseWidthMode; } set { m_pulseWidthMode = value; } }
        public OtdrMode AveragingTimeMode { get { return m_averagingMode; } set { m_averagingMode = value; } }
        public OtdrMode LossThresholdMode { get { return m_lossThresholdMode; } set { m_lossThresholdMode = value; } }
        public OtdrMode EndThresholdMode { get { return m_endThresholdMode; } set { m_endThresholdMode = value; } }

        public MeasParam Range { get { return m_range; } set { m_range = value; } }
        public MeasParam Resolution { get { return m_resolution; } set { m_resolution = value; } }
        public MeasParam PulseWidth { get { return m_pulseWidth; } set { m_pulseWidth = value; } }
        public MeasParam PulseWidthGain { get { return m_pulseWidthGain; } set { m_pulseWidthGain = value; } }
        public MeasParam AveragingTime { get { return m_averagingTime; } set { m_averagingTime = value; } }
        public MeasParam LossThreshold { get { return m_lossThreshold; } set { m_lossThreshold = value; } }
        public MeasParam EndThreshold { get { return m_endThreshold; } set { m_endThreshold = value; } }
        public MeasParam BackScatter { get { return m_backScatter; } set { m_backScatter = value; } }
        public float IndexOfRefraction { get { return m_ir; } set { m_ir = value; } }

        // For pon series of OTDR
        public bool HasPonSettings { get { return m_splitterSetup.Count > 0 || m_macrobendThresholdList.Count > 0; } }
        /// <summary>
        /// True when at least one splitter ratio is configured.
        /// </summary>
        public bool HasSplitterSetup { get { return m_splitterSetup.Count > 0; } }

        /// <summary>
        /// Both the enable flag and a non-empty threshold list are required. Enabling detection
        /// with no thresholds reports false.
        /// </summary>
        public bool UsingMacrobendThresholds { get { return m_macrobendDetectionEnabled && m_macrobendThresholdList.Count > 0; } }

        /// <summary>
        /// Returns the live list, not a copy. Changes made through it are what the next write
        /// stores.
        /// </summary>
        public List<SplitterRatio> SplitterRatioList { get { return m_splitterSetup; } }

        public bool MacrobendDetectionEnabled
        {
            get { return m_macrobendDetectionEnabled; }
            set { m_macrobendDetectionEnabled = value; }
        }

        /// <summary>
        /// Also the live list. Entries added here are serialized on the next write.
        /// </summary>
        public List<MacrobendThreshold> MacrobendThresholdList { get { return m_macrobendThresholdList; } }
    }


    /// <summary>
    /// A bulkhead connector quality reading. It holds a raw value, the valid range and two grade
    /// thresholds, and from these it derives a grade and values scaled to 0..1.
    /// </summary>
    public class OtdrBulkheadQuality : OtdrSerializer
    {
        public enum BulkheadGrade
        {
            Ungraded,
            Poor,
            Fair,
            Good
        }

        int m_minimum;
        int m_maximum;
        int m_poorThreshold;
        int m_goodThreshold;
        int m_quality;
        /// <summary>
        /// Only version 1 exists, so PackUnpackData has no version branches.
        /// </summary>
        protected override int CurrentVersion { get { return 1; } }
        public OtdrBulkheadQuality()
        {
            m_minimum = 0;
            m_maximum = 0;
            m_poorThreshold = 0;
            m_goodThreshold = 0;
            m_quality = 0;
        }
        public OtdrBulkheadQuality(int min, int max, int poor, int good, int value)
        {
            m_minimum = min;
            m_maximum = max;
            m_poorThreshold = poor;
            m_goodThreshold = good;
            m_quality = value;
        }

        public static OtdrSerializer CreateNewObject()
        {
            return new OtdrBulkheadQuality();
        }
        /// <summary>
        /// Five ints in a fixed order: minimum, maximum, poor threshold, good threshold and value.
        /// </summary>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            if (status != SerializeStatus.OK) return;
            PackUnpack(ref m_minimum, writer, reader);
            PackUnpack(ref m_maximum, writer, reader);
            PackUnpack(ref m_poorThreshold, writer, reader);
            PackUnpack(ref m_goodThreshold, writer, reader);
            PackUnpack(ref m_quality, writer, reader);
        }

        public int Minimum { get { return m_minimum; } set { m_minimum = value; } }
        public int Maximum { get { return m_maximum; } set { m_maximum = value; } }
        public int PoorThreshold { get { return m_poorThreshold; } set { m_poorThreshold = value; } }
        public int GoodThreshold { get { return m_goodThreshold; } set { m_goodThreshold = value; } }
        public int Value { get { return m_quality; } set { m_quality = value; } }

        /// <summary>
        /// The tests run in order. A value outside [min,max] is Ungraded. Otherwise it is Poor at
        /// or below the poor threshold, then Good at or above the good threshold, and otherwise
        /// Fair. With min 0, max 100, poor 30 and good 70: 20 is Poor, 50 is Fair, 80 is Good and
        /// 120 is Ungraded. If the thresholds overlap, Poor wins.
        /// </summary>
        public BulkheadGrade Grade
        {
            get
            {
                if (m_quality < m_minimum || m_quality > m_maximum) return BulkheadGrade.Ungraded;
                if (m_quality <= m_poorThreshold) return BulkheadGrade.Poor;
                if (m_quality >= m_goodThreshold) return BulkheadGrade.Good;
                return BulkheadGrade.Fair;
            }
        }

        public float ScaledPoorThreshold { get { return GetScaledQuality(m_poorThreshold); } }
        public float ScaledGoodThreshold { get { return GetScaledQuality(m_goodThreshold); } }
        public float ScaledValue { get { return GetScaledQuality(m_quality); } }
        /// <summary>
        /// Maps a value linearly from [min,max] onto [0,1] and clamps at both ends. A range that is
        /// empty or reversed gives 0. For example, min 10, max 110 and value 25 give 15/100 = 0.15.
        /// </summary>
        private float GetScaledQuality(int qualVal)
        {
            if (m_maximum <= m_minimum || qualVal <= m_minimum) return 0;
            if (qualVal >= m_maximum) return 1;
            else return ((float)(qualVal - m_minimum)) / ((float)(m_maximum - m_minimum));
        }

    }


    // Do not change the ordering of values in this list unless it is in sync with
    // OtdrEventTypes in HidOtdr.h
    // The ordering is also important for comparison by the GUI I/F
    public class OtdrEvent : OtdrSerializer
    {
        /// <summary>
        /// The numeric order is stored in the stream as a byte and also compared with &gt;= by
        /// IsEnd, so inserting or moving names shifts both meanings.
        /// </summary>
        public enum EventType
        {
            NotSet,
            Bulkhead,      // only used for smartloop connector adapter results that don't have a result
            Launch,
            Tail,
            Loss,
            Reflective,
            Gainer,        // increase in event loss across wavelengths (no longer used)
            Ghost,         // NLS is an event but displayed as old status data
            GhostSource,   // source of NLS events is old status data
            Hidden,        // conditional loss (for PON OTDR2) OR manual hidden event (for generic tests)
            End,           // marker - not event types below are all events that can indicate a TPE
            HiddenEnd,     // marker
            WeakSignal,    // marker
            OutOfRange,    // marker
            NoSignal,      // marker
            NoFiber,       // marker
            Bend,
            Splitter,
            ApcConnector,
            Splice,
            NoBackscatter,
            NoLaunch,
            NoReceive,
            NoTail
        }

        /// <summary>
        /// Deep copy. The MeasParam, measurement and modification fields are cloned, so edits to
        /// the copy do not reach this event. Enums, numbers and flags are copied by value.
        /// </summary>
        public OtdrEvent Clone()
        {
            OtdrEvent clone = new OtdrEvent();
            clone.m_location = (m_location != null) ? m_location.Clone() as MeasParam : null;
            clone.m_locPosTol = m_locPosTol;
            clone.m_locNegTol = m_locNegTol;
            clone.m_locMetersOffset = (m_locMetersOffset != null) ? m_locMetersOffset.Clone() as MeasParam : null;
            clone.m_type = m_type;
            clone.m_splitterRatio = m_splitterRatio;
            clone.m_status = m_status;
            clone.m_wavelength = m_wavelength;
            clone.m_lossMsmt = (m_lossMsmt != null) ? m_lossMsmt.Clone() : null;
            clone.m_reflectMsmt = (m_reflectMsmt != null) ? m_reflectMsmt.Clone() : null;
            clone.m_attnCoeff = (m_attnCoeff != null) ? m_attnCoeff.Clone() : null;
            clone.m_clipped = m_clipped;
            clone.m_endNotFound = m_endNotFound;
            clone.m_modification = (m_modification != null) ? m_modification.Clone() : null;
            clone.m_isHidden = m_isHidden;
            clone.m_bsIsQuestionable = m_bsIsQuestionable;
            clone.m_bsPrior = (m_bsPrior != null) ? m_bsPrior.Clone() as MeasParam : null;
            return clone;
        }

        /// <summary>
        /// A missing location counts as meters. Only a location explicitly in feet reports false.
        /// </summary>
        public bool InMeters { get { return m_location == null || m_location.Units != MeasUnits.Feet; } }

        /// <summary>
        /// Runs only while the event is in meters, so a second call does nothing. NaN tolerances
        /// are left as NaN rather than passed to the converter.
        /// </summary>
        public void ToFeet()
        {
            if (InMeters)
            {
                m_location = MeasUnitConverter.ToFeet(m_location);
                if (!Double.IsNaN(m_locPosTol)) { m_locPosTol = MeasUnitConverter.ToFeet(m_locPosTol); }
                if (!Double.IsNaN(m_locNegTol)) { m_locNegTol = MeasUnitConverter.ToFeet(m_locNegTol); }
                m_locMetersOffset = MeasUnitConverter.ToFeet(m_locMetersOffset);
            }
        }

        public static OtdrSerializer CreateNewObject()
        {
            return new OtdrEvent();
        }

        /// <summary>
        /// Builds a synthetic event from a modification, with 0.0 dB loss and reflectance. It
        /// returns null when no modification is given. The modification is cloned so the caller's
        /// object is not shared with the event.
        /// </summary>
        public static OtdrEvent CreateZeroLossEvent(MeasParam location, float wavenglenth, FiberEnd end, OtdrEventModification eventInfo, MeasParam eventLossLimit)
        {
            if (eventInfo == null) return null;

            eventInfo = eventInfo.Clone();

            OtdrEvent newEvent = new OtdrEvent();
            newEvent.Status = ResultStatus.NotSet;
            // Wavelength is set before Loss and Reflectance are assigned, so their setters can
            // copy it into measurements whose wavelength is still 0.
            newEvent.Wavelength = wavenglenth;
            newEvent.Location = (((Param)location) != null) ? location.Clone() as MeasParam : null;
            newEvent.Type = eventInfo.EventTypeNew;
            newEvent.SplitterRatio = eventInfo.SplitterRatioNew;
            newEvent.Modification = eventInfo;
            SingleMeasurement lossMsmt = new SingleMeasurement();

            // We need to initialize the events loss measurement to a
            // message indicating we didn't compute one.
            MeasParam lossValue = new MeasParam(1, 0.0, MeasUnits.Db, 2);
            lossMsmt.AddParam(lossValue);

            // Only a valid limit makes the event Pass. Otherwise both the loss measurement and the
            // event keep NotSet. The caller's limit object itself gets Id 3 and is added, not a
            // copy.
            if (((Param)eventLossLimit) != null && eventLossLimit.IsValid == true)
            {
                eventLossLimit.Id = 3;
                lossMsmt.AddParam(eventLossLimit);
                lossMsmt.Status = ResultStatus.Pass;
                newEvent.Status = ResultStatus.Pass;
            }

            newEvent.Loss = lossMsmt;
            SingleMeasurement reflMsmt = new SingleMeasurement();
            MeasParam reflValue = new MeasParam(1, 0.0, MeasUnits.Db, 2);
            reflMsmt.AddParam(reflValue);
            newEvent.Reflectance = reflMsmt;
            return newEvent;
        }

        /// <summary>
        /// False for a null event or a location that MeasParam.Valid rejects. Location here
        /// includes any offset.
        /// </summary>
        public static bool ValidLocation(OtdrEvent otdrEvent)
        {
            return otdrEvent != null && MeasParam.Valid(otdrEvent.Location);
        }
        public static bool ValidAttenuationCoefficient(OtdrEvent otdrEvent)
        {
            return (otdrEvent != null && otdrEvent.AttenCoeff != null && MeasParam.Valid(otdrEvent.AttenCoeff.Measured));
        }

        /// <summary>
        /// Version 3 is written. Reads of versions 1 and 2 skip the fields added later.
        /// </summary>
        protected override int CurrentVersion { get { return 3; } }

        /// <summary>
        /// The splitter ratio, modification and prior backscatter are not part of the stream, so a
        /// read leaves them at their defaults. Both the raw location and the offset copy are
        /// stored.
        /// </summary>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            if (status != SerializeStatus.OK) return;

            PackUnpack(ref m_type, writer, reader);

            PackUnpack(ref m_status, writer, reader);
            PackUnpack(ref m_wavelength, writer, reader);
            PackUnpack(ref m_clipped, writer, reader);
            PackUnpack(ref m_endNotFound, writer, reader);

            // Streams older than version 3 carry two doubles at this point. They are read into
            // locals and discarded to keep the following MeasParams aligned.
            if (version < 3 && reader != null)
            {
                double dummy1 = 0.0;
                double dummy2 = 0.0;
                PackUnpack(ref dummy1, writer, reader);
                PackUnpack(ref dummy2, writer, reader);
            }

            PackUnpack(ref m_location, ref status, writer, reader);
            PackUnpack(ref m_locMetersOffset, ref status, writer, reader);
            PackUnpack(ref m_lossMsmt, ref status, writer, reader);
            PackUnpack(ref m_reflectMsmt, ref status, writer, reader);
            PackUnpack(ref m_attnCoeff, ref status, writer, reader);

            // Version 1 has no tolerances, so they stay at their constructed value of 0 after
            // reading.
            if (version >= 2)
            {
                PackUnpack(ref m_locPosTol, writer, reader);
                PackUnpack(ref m_locNegTol, writer, reader);
            }

            if (version >= 3)
            {
                PackUnpack(ref m_isHidden, writer, reader);

                PackUnpack(ref m_bsIsQuestionable, writer, reader);
            }


        }

        /// <summary>
        /// Single-byte storage. An unknown byte reads back as NotSet. This overload is public
        /// static, unlike the settings overloads.
        /// </summary>
        public static void PackUnpack(ref EventType evType, BinaryWriter writer = null, BinaryReader reader = null)
        {
            if (writer != null) writer.Write((byte)evType);
            else if (reader != null)
            {
                int intEvType = (int)reader.ReadByte();
                evType = Enum.IsDefined(typeof(EventType), intEvType) ? (EventType)intEvType : EventType.NotSet;
            }
        }

        public float Wavelength { get { return m_wavelength; } set { m_wavelength = value; } }

        /// <summary>
        /// Reads the offset copy when OffsetLocation has made one, and the raw location otherwise.
        /// Setting a new location discards any offset.
        /// </summary>
        public MeasParam Location
        {
            get { return m_locMetersOffset != null ? m_locMetersOffset : m_location; }
            set { m_location = value; m_locMetersOffset = null; }
        }
        /// <summary>
        /// Checks the raw location only and ignores any offset copy.
        /// </summary>
        public bool LocationIsValid { get { return m_location != null && m_location.IsValid; } }

        public double LocPosTolerance { get { return m_locPosTol; } set { m_locPosTol = value; } }
        public double LocNegTolerance { get { return m_locNegTol; } set { m_locNegTol = value; } }
        /// <summary>
        /// Adds together whichever tolerances are positive numbers. Positive 0.5 and negative 0.3
        /// give 0.8, and positive 0.5 with negative NaN gives 0.5. When neither side is positive,
        /// the default derived from the location is used instead.
        /// </summary>
        public double LocationToleranceValue
        {
            get
            {
                if ((!Double.IsNaN(m_locPosTol) && m_locPosTol > 0.0) || (!Double.IsNaN(m_locNegTol) && m_locNegTol > 0.0))
                {
                    double locTolerance = 0.0;
                    if (!Double.IsNaN(m_locPosTol) && m_locPosTol > 0.0) locTolerance += m_locPosTol;
                    if (!Double.IsNaN(m_locNegTol) && m_locNegTol > 0.0) locTolerance += m_locNegTol;
                    return locTolerance;
                }
                else
                    return DefaultLocationTolerance;
            }
        }
        /// <summary>
        /// A clone keeps the location's units and other fields and replaces only the value with the
        /// tolerance. The result is null when there is no location.
        /// </summary>
        public MeasParam LocationTolerance
        {
            get
            {
                if (m_location == null) return null;
                MeasParam eventTolerance = m_location.Clone() as MeasParam;
                eventTolerance.Value = LocationToleranceValue;
                return eventTolerance;
            }
        }

        /// <summary>
        /// Equals 0.2% of the location plus a fixed 4.0 when the location is in feet, or 1.3 in any
        /// other unit. A location of 1000 m gives 2 + 1.3 = 3.3, and 5000 ft gives 10 + 4 = 14. The
        /// result is NaN when there is no location.
        /// </summary>
        public double DefaultLocationTolerance
        {
            get
            {
                if (Double.IsNaN((m_location != null) ? m_location.Value : Double.NaN))
                    return Double.NaN;

                double defEventTolerance = m_location.Value * 0.002f + ((m_location.Units == MeasUnits.Feet) ? 4.0f : 1.3f);
                return defEventTolerance;
            }
        }

        /// <summary>
        /// Offsets build up across calls on a copy of the location, and the raw location is left
        /// untouched. Starting at 100 and offsetting by 5 and then by 3 reads back as 108. A feet
        /// offset is converted to meters before it is added.
        /// </summary>
        public void OffsetLocation(double locOffset, bool isFeet)
        {
            if (m_location != null && !Double.IsNaN(locOffset))
            {
                if (isFeet) locOffset = MeasUnitConverter.ToMeters(locOffset);

                if (m_locMetersOffset == null)
                {
                    m_locMetersOffset = m_location.Clone() as MeasParam;
                }

                double curLocOffset = (m_locMetersOffset != null) ? (double)m_locMetersOffset : 0.0;
                if (!Double.IsNaN(curLocOffset))
                {
                    curLocOffset += locOffset;
                    m_locMetersOffset.Value = curLocOffset;
                }
            }
        }
        /// <summary>
        /// After this, Location again returns the raw location.
        /// </summary>
        public void ClearLocationOffset()
        {
            m_locMetersOffset = null;
        }

        /// <summary>
        /// A modification overrides the stored type unless it only adds a note. Without a
        /// modification, the stored type is returned. The setter always writes the stored type.
        /// </summary>
        public EventType Type
        {
            get { return (!IsModified || IsNoteOnlyModifyType) ? m_type : m_modification.EventTypeNew; }
            set { m_type = value; }
        }

        /// <summary>
        /// Unlike Type, any modification overrides the ratio here, including a note-only one.
        /// </summary>
        public int SplitterRatio
        {
            get { return (!IsModified) ? m_splitterRatio : m_modification.SplitterRatioNew; }
            set { m_splitterRatio = value; }
        }

        public ResultStatus Status { get { return m_status; } set { m_status = value; } }

        /// <summary>
        /// A measurement whose wavelength is 0 takes this event's wavelength on assignment. Setting
        /// Wavelength afterwards does not update it.
        /// </summary>
        public SingleMeasurement Loss
        {
            get { return m_lossMsmt; }
            set
            {
                m_lossMsmt = value; if (m_lossMsmt != null && m_lossMsmt.Wavelength == 0) m_lossMsmt.Wavelength = m_wavelength;
            }
        }
        /// <summary>
        /// NaN when there is no loss measurement, no measured value, or the value is invalid.
        /// </summary>
        public double LossValue
        {
            get { return (m_lossMsmt != null && m_lossMsmt.Measured != null && m_lossMsmt.Measured.IsValid) ? m_lossMsmt.Measured.Value : Double.NaN; }
        }

        public SingleMeasurement Reflectance { get { return m_reflectMsmt; } set { m_reflectMsmt = value; if (m_reflectMsmt != null && m_reflectMsmt.Wavelength == 0) m_reflectMsmt.Wavelength = m_wavelength; } }
        public SingleMeasurement AttenCoeff { get { return m_attnCoeff; } set { m_attnCoeff = value; if (m_attnCoeff != null && m_attnCoeff.Wavelength == 0) m_attnCoeff.Wavelength = m_wavelength; } }

        public bool Clipped { get { return m_clipped; } set { m_clipped = value; } }
        public bool EndNotFound { get { return m_endNotFound; } set { m_endNotFound = value; } }

        /// <summary>
        /// Uses the stored type, not a modified one. Every name declared from End onward counts,
        /// including Bend, Splitter, ApcConnector, Splice and the No* types.
        /// </summary>
        public bool IsEnd { get { return (m_type >= EventType.End); } }


        MeasParam m_bsPrior;
        bool m_bsIsQuestionable;
        public MeasParam Backscatter
        {
            get { return m_bsPrior; }
            set
            {
                m_bsPrior = value;
            }
        }
        public bool BackscatterIsQuestionable
        {
            get { return m_bsIsQuestionable; }
            set
            {
                m_bsIsQuestionable = value;
            }
        }


        public bool IsHidden { get { return m_isHidden; } set { m_isHidden = value; } }

        public OtdrEventModification Modification { get { return m_modification; } set { m_modification = value; } }
        public string ModificationNotes { get { return (m_modification != null) ? m_modification.Note : ""; } }

        /// <summary>
        /// Every modification-based property below, and the Type and SplitterRatio getters, depend
        /// on this null test.
        /// </summary>
        public bool IsModified { get { return m_modification != null; } }
        public bool IsDeleted { get { return IsModified && m_modification.IsDeletionModifyType; } }
        public bool IsAdded { get { return IsModified && m_modification.IsAddtionModifyType; } }
        public bool IsNoteOnlyModifyType { get { return IsModified && m_modification.IsNoteOnlyModifyType; } }

        public OtdrEventModification.ModType TypeOfModification { get { return (m_modification != null) ? m_modification.ModifyType : OtdrEventModification.ModType.NotSet; } }

        /// <summary>
        /// Only event measurement types are looked up. For any other type, or an event type without
        /// a case here, the result is null.
        /// </summary>
        public SingleMeasurement GetMeasurement(OtdrTest.OtdrMsmtType msmtType)
        {
            if (OtdrTest.IsEventMsmtType(msmtType))
                switch (msmtType)
                {
                    case OtdrTest.OtdrMsmtType.LossEvent: return Loss;
                    case OtdrTest.OtdrMsmtType.AttnCoeffSegment: return AttenCoeff;
                    case OtdrTest.OtdrMsmtType.Reflectance: return Reflectance;
                }
            return null;
        }


        /// <summary>
        /// Replaces the high limit on each measurement that has both a measurement and a matching
        /// spec, then re-derives that measurement's status. The loss limit is chosen using the
        /// possibly modified Type and SplitterRatio. Returns true if any measurement changed, and
        /// only then recalculates the event status.
        /// </summary>
        public bool ReGrade(OtdrWavelengthLimit wlLimit)
        {
            if (wlLimit == null) return false;
            bool madeChanges = false;

            MeasParam eventLossLimit = wlLimit.GetEventLossLimitValue(this.Type, this.SplitterRatio);
            MeasParam eventReflSpec = wlLimit.EventReflectanceSpec();
            MeasParam segmntAttnSpec = wlLimit.SegmentAttenuationCoeffSpec();

            if (m_lossMsmt != null && eventLossLimit != null)
            {
                m_lossMsmt.RemoveLimitHi();
                m_lossMsmt.AddParam(eventLossLimit);
                m_lossMsmt.Status = m_lossMsmt.GetValLimStatus();
                madeChanges = true;
            }
            if (m_reflectMsmt != null && eventReflSpec != null)
            {
                m_reflectMsmt.RemoveLimitHi();
                m_reflectMsmt.AddParam(eventReflSpec);
                m_reflectMsmt.Status = m_reflectMsmt.GetValLimStatus();
                madeChanges = true;
            }
            if (m_attnCoeff != null && segmntAttnSpec != null)
            {
                m_attnCoeff.RemoveLimitHi();
                m_attnCoeff.AddParam(segmntAttnSpec);
                m_attnCoeff.Status = m_attnCoeff.GetValLimStatus();
                madeChanges = true;
            }

            if (madeChanges) RecalculateStatus();
            return madeChanges;
        }


        /// <summary>
        /// Re-derives the status of each measurement from its value and limits, and keeps the one
        /// that sorts lowest in ResultStatus order, starting from NotSet. The event status changes
        /// only when that result differs from the current one and is not NotSet.
        /// </summary>
        public void RecalculateStatus()
        {
            ResultStatus worstStatus = ResultStatus.NotSet;
            SingleMeasurement[] msmts = { this.m_lossMsmt, this.m_reflectMsmt, this.m_attnCoeff };
            foreach (SingleMeasurement msmt in msmts)
            {
                if (msmt != null)
                {
                    ResultStatus actualStatus = msmt.GetValLimStatus();
                    if (actualStatus != msmt.Status) msmt.Status = actualStatus;
                    if (actualStatus < worstStatus) worstStatus = actualStatus;
                }
            }

            if (worstStatus != m_status && worstStatus != ResultStatus.NotSet)
                m_status = worstStatus;
        }


        /// <summary>
        /// The window on each side is at least 0.01. When asked, a side widens to its own tolerance
        /// if that is larger. A location of 100 with tolerances +0.5 and −0.2 accepts 99.8 through
        /// 100.5. The comparison uses the raw location and assumes the argument is in its units.
        /// </summary>
        public bool IsSameLocation(double location, bool withinEventTolerance)
        {
            double posDelta = (withinEventTolerance && !Double.IsNaN(m_locPosTol) && m_locPosTol > 0.01f) ? m_locPosTol : 0.01f;
            double negDelta = (withinEventTolerance && !Double.IsNaN(m_locNegTol) && m_locNegTol > 0.01f) ? m_locNegTol : 0.01f;
            return MeasParam.Valid(m_location) ? (location >= m_location.Value - negDelta && location <= m_location.Value + posDelta) : false;
        }

        /// <summary>
        /// Converts this location to the argument's units, then accepts an open window of tolerance
        /// plus both stored tolerances. Tolerance 1 with +0.5 and −0.5 around 100 accepts anything
        /// strictly between 98 and 102. A NaN tolerance makes every comparison fail, so the result
        /// is false.
        /// </summary>
        public bool IsLocationClose(MeasParam location, double tolerance)
        {

            if (location != null && location.IsValid && m_location != null)
            {
                double locTolerance = tolerance + m_locPosTol + m_locNegTol;
                MeasParam thisLocation = (m_location.Units != location.Units) ? MeasUnitConverter.ConvertLengthUnits(m_location, location.Units) : m_location;
                return (location.Value > thisLocation.Value - locTolerance && location.Value < thisLocation.Value + locTolerance);
            }
            return false;
        }

        /// <summary>
        /// Passing null removes the modification, so Type and SplitterRatio fall back to the stored
        /// values.
        /// </summary>
        public void ModifyEvent(OtdrEventModification modification)
        {
            m_modification = modification;
        }


        /// <summary>
        /// The location as measured. Offsets never change it.
        /// </summary>
        private MeasParam m_location;
        private double m_locPosTol;
        private double m_locNegTol;
        /// <summary>
        /// Null until OffsetLocation runs. From then on it shadows m_location in the Location
        /// getter.
        /// </summary>
        private MeasParam m_locMetersOffset;
        private EventType m_type;
        private bool m_isHidden;
        private int m_splitterRatio;
        private ResultStatus m_status;
        private float m_wavelength;
        private SingleMeasurement m_lossMsmt;
        private SingleMeasurement m_reflectMsmt;
        private SingleMeasurement m_attnCoeff;
        private bool m_clipped;
        private bool m_endNotFound;
        private OtdrEventModification m_modification;
    }
}
