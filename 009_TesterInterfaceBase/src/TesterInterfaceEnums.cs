/*
 * Shared value types for test results: units, tester models and platforms, test identifiers and
 * their categories, result statuses, and cabling enums for pins, pairs, wavelengths and path
 * levels. Several enums are views of another: PowerUnits and LengthUnits take their numbers from
 * MeasUnits, and TestIDScalar, TestIDFrequency and TestIDFiber take theirs from TestID. For any
 * member a view names, a cast between the view and its source keeps the same member. Most enums
 * start with NotSet at 0, which is also what a default or zeroed value reads as.
 */
namespace TesterInterfaceBase
{
    public enum PointAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Values count up from NotSet 0 in declaration order, for example Dbm 2, Feet 3, Meters 4 and
    /// Uw 10. Inserting a member renumbers every later one, and PowerUnits and LengthUnits follow
    /// at compile time.
    /// </summary>
    public enum MeasUnits
    {
        NotSet,
        Db,
        Dbm,
        Feet,
        Meters,
        Ns,
        MHz,
        KHz,
        Ohms,
        Nm,
        Uw,
        Mw,
        MHzkm,
        DbPerKm,
        Percent,
        Um,
        Seconds,
        Km,
        DbPerAdapter,
        DbPerSplice
    }

    /// <summary>
    /// Dbm is 2 and Uw is 10, the same numbers as in MeasUnits, so (MeasUnits)PowerUnits.Uw is
    /// MeasUnits.Uw; NotSet is 0 in both.
    /// </summary>
    public enum PowerUnits
    {
        NotSet,
        Dbm = MeasUnits.Dbm,
        Uw = MeasUnits.Uw,
    }

    /// <summary>
    /// Feet is 3 and Meters is 4, matching MeasUnits, so a cast either way keeps the unit.
    /// </summary>
    public enum LengthUnits
    {
        NotSet,
        Feet = MeasUnits.Feet,
        Meters = MeasUnits.Meters
    }

    /// <summary>
    /// OK is 1, not 0, so a zeroed status reads as NotSet rather than success.
    /// </summary>
    public enum SerializeStatus
    {
        NotSet,
        OK,
        UnrecognizedVersion,
        BadResult,
        StreamError,
        InternalError
    }

    /// <summary>
    /// Every value is explicit, so declaration order carries no meaning: Fm150 (285) and
    /// CertiFiberMax (601) sit among much larger numbers. Each Sr member is one below the member
    /// after it, as in Dsp100Sr 99 and Dsp100 100, or Dsp4000LtSr 349 and Dsp4000Lt 350.
    /// </summary>
    public enum TesterModel
    {
        NotSet = 0,

        // SDT510/520
        Dsp100Sr = 99,
        Dsp100 = 100,

        // SDT4100/4200
        Dsp2000Sr = 199,
        Dsp2000 = 200,

        // 2014/7
        Dsp4000Sr = 299,
        Dsp4000 = 300,

        // SDT4400
        Dsp4000LtSr = 349,
        Dsp4000Lt = 350,

        // DT4500v1
        Dsp4100Sr = 399,
        Dsp4100 = 400,

        // DT4500v2
        Dsp4300Sr = 499,
        Dsp4300 = 500,

        // FM150
        Fm150 = 285,

        // OptiFiber
        OptiFiber = 1000,

        // DTX-1800
        Dtx1800 = 2000,
        Dtx1200 = 2001,

        // DTX-LTX
        DtxLt = 2002,

        // DTX-1800R
        Dtx1800R = 2003,

        // DTX-1200R
        Dtx1200R = 2004,

        // DTX-LTXR
        DtxLtR = 2005,

        // DTX-ELTRT (TDDC v1)
        DtxElt = 2006,

        // DTX-ELTRTR
        DtxEltR = 2007,

        // DTX-CLTRT (TDDC v2)
        DtxClt = 2008,

        // DTX-CLTRT
        DtxCltR = 2009,

        // DTX-TF6RT
        DtxTf6 = 2010,

        // DTX-TF6RTR
        DtxTf6R = 2011,

        // DTX-1500
        Dtx1500 = 2012,

        // DTX-1500R
        Dtx1500R = 2013,

        // OptiFiberPro
        OptiFiberPro = 3000,

        // DTX-PRO
        DtxPro = 3001,

        // DTX-PROR
        DtxProR = 3002,

        // CertiFiberPRO
        CertiFiberPro = 3003,

        // CertiFiberPROR
        CertiFiberProR = 3004,

        // DSX5000
        Dsx5000 = 3005,

        // DSX5000R
        Dsx5000R = 3006,

        // DSX3000
        Dsx3000 = 3007,

        // DSX3000R
        Dsx3000R = 3008,

        // DSX8000
        Dsx8000 = 3009,

        // DSX8000R
        Dsx8000R = 3010,

        // DSX-600
        Dsx600 = 3011,

        // DSX-600R
        Dsx600R = 3012,

        // DSX-602
        Dsx602 = 3013,

        // DSX-602R
        Dsx602R = 3014,

        // Versiv
        Versiv = 3499,

        // OmniScanner
        OmniScanner = 5000,

        // OmniScanner 2
        OmniScanner2 = 5001,

        // OmniScannerLt
        OmniScannerLt = 5002,

        // OmniRemote
        OmniRemote = 5010,

        // SimpliFiber
        SimpliFiber = 6000,

        // SimpliFiberPro
        SimpliFiberPro = 6001,

        // Multifiber
        MultiFiberPro = 6002,

        // CertiFiber
        CertiFiber = 7000,

        // CertiFiberRemote
        CertiFiberRemote = 7001,

        // PentaScanner
        PentaScanner = 8000,

        // PentaScannerPlus
        PentaScannerPlus = 8001,

        // PentaRemote
        PentaRemote = 8010,

        // FI-3000
        FI3000 = 9000,

        // LinkIQ
        LinkIQ = 9001,

        // LinkIQDuo
        LinkIQDuo = 9002,

        // CertifiberMax revision2 (black)
        CertiFiberMax = 601,
    }

    // Not used in DSP100/DSP100SR. 
    public enum ResultPlatform
    {
        /// <summary>
        /// Values are implicit, from NotSet 0 to CertiFiberMax 18, so a member inserted mid-list
        /// shifts every later number. They do not match TesterModel: Fm150 is 5 here but 285 there,
        /// so a cast between the two enums gives a different member or none.
        /// </summary>
        NotSet = 0,
        DspDyna,
        DspGranite,
        OmniScanner,
        PentaScanner,
        Fm150,
        Simplifiber,
        Certifiber,
        OptiFiber,
        Dtx,
        SimplifiberPro,
        Mantis,
        Mantis2,
        MultiRefFiber,
        MultiFiberPro,
        Tesla,
        LinkIQ,
        LinkIQDuo,
        CertiFiberMax
    }

    public enum ReCertStatus
    {
        /// <summary>
        /// Good is 0, so a default value reads as success, and every other member is non-zero; a
        /// comparison against Good splits success from all other outcomes.
        /// </summary>
        Good = 0,
        TesterNotSupported,
        RecordError,
        SpecEngineError,
        NoPlotData,
        FreqToLow,
        MissingResistance,
        MissingUnbalancedResistance,
        MissingUnbalancedP2PResistance,
        MissingImpedance,
        MissingIL,
        MissingNEXT,
        MissingRL,
        MissingACRF,
        MissingTCL,
        MissingTCTL,
        MissingCDNEXT,
        MissingCMRL,
        TestNaForTester,
        FiberNotSupported,
        MissingLoss,
        MissingLoss850,
        MissingLoss1300,
        MissingLoss1310,
        MissingLoss1550,
        MissingLength,
        FailedOtdrBidirAvg,
        RefMethodNotSupported
    }

    public enum PeriodStyle
    {
        NotSet,
        Period,
        Comma
    }

    public enum TimeStyle
    {
        NotSet,
        AmPm,
        TwentyFourHour
    }

    public enum MediaType
    {
        /// <summary>
        /// NotSet is 0, so an unset media type is the default value.
        /// </summary>
        NotSet,
        TwistedPair,
        Fiber,
        Coax,
        Wireless,
        AutoTesting     // LinkIQ app testing results (no cable length)
    }

    public enum OpenProjRes
    {
        NotSet,
        OK,
        Failed
    }

    /// <summary>
    /// Lets a caller supply the text for a TesterModel; the signature fixes nothing about the
    /// string's form.
    /// </summary>
    public delegate string ModelStringDelegate(TesterModel model);

    public enum TestID
    {
        /// <summary>
        /// Values are implicit from NotSet 0 in declaration order: LengthCopper 1, InsertionLoss 7,
        /// Network 18, Tcl 34, UnbalancedRes 40. The three view enums copy these by name, so
        /// inserting a member mid-list renumbers everything after it in TestID and the views alike,
        /// and any number kept outside the program would no longer match.
        /// </summary>
        NotSet,

        // Test common to copper
        LengthCopper,
        PropDelay,
        DelaySkew,
        Resistance,
        Impedance,
        ImpedanceAnomalyM,

        // Test frequency related
        InsertionLoss,
        Next,
        PsNext,
        AcrN,
        PsAcrN,
        AcrF,
        PsAcrF,
        ReturnLoss,
        WireMap,

        // Time domain test
        Tdr,
        Tdx,

        // Common to all network media type
        Network,

        // Optical Test ID, Fiber
        LengthOnlyFiber,
        LossEnd1,
        LossEnd2,
        PowerEnd1,
        PowerEnd2,
        OtdrEnd1,
        OtdrEnd2,
        OtdrBidirAvgTable,
        ChannelMap,
        ImageEnd1,
        ImageEnd2,
        RealTimeTraceEnd1,
        RealTimeTraceEnd2,
        FaultMap,
        EventMapBidirAvg,

        // Additional test ID added for Simplifiber, Certifiber, DTX, OpFi, FM150, Multiref
        Tcl,
        Tctl,
        CmRl,
        CdNext,
        CdFext,
        ElTctl,
        UnbalancedRes,
        UnbalP2PRes,

        // Additional test ID added for FM150, OpFi, DSX3000/5000/8000
        OtdrBidirAvg,

        // Fiber additional test ID added for Multifiber
        OtdrEnd1Span,
        OtdrEnd2Span,
        OtdrBidirAvgSpan,

        ImageMpoEnd1,
        ImageMpoEnd2,

        // Test ID add for MultiFiberPro
        Cable,

        // Test ID added for Mantis
        SwitchAndPoe,
        CableTestLength,
        CableTestDataRate,
        CableWiremap,
        PoeSummary,
        SwitchSummary,

        // Test ID added for LinkIQ
        TelcoPassivePoe,
        PoeDualA,
        PoeDualB,
        Ping,
        WifiConnect,
        Wifigraph,

        // More fiber ID's
        MpoLossEnd1,
        MpoLossEnd2,

        // Overall certified result. Cat 'RECCERT' and 'SIPQ').
        Summary,

        // LinkIQ result types that its records name and that no member above means
        TelcoCripple,
        AutoSequence,
        verifyport,
        get_rxlevels,
        poe_dlpc,

        // Test ids that 001's reports and dialogs name and that no member above means; no record
        // of the testers in this build gives them.
        ACR_FDb, ACRdB, ACRdb, Aformer, AttenuationDb, BEST_REF, CalcDiffMode_Arroyo, CalcPSDiffMode,
        ConnectionCheck_End1, ConnectionCheck_End2, CopperLengthDiff, CopperPoeDetect, CopperPoePortCheck, CopperT568,
        Copper_CrossTalk, Copper_Rx, Copper_Rx1G, Copper_Tx, EqualLevelFextPair, EqualLevelFextPs, FIBER_POLARITY, FIM,
        FIMKey, FextDb, FiberAutoStopLoss, FiberAutoStopLossLength, FiberAutoStopOpticalPower, FiberAutoStopRlLength,
        FiberPMDAuto, FiberRL, FiberRLLength, Fiber_LinkIq, IECStandardizedQualityGrade_End1,
        IECStandardizedQualityGrade_End2, INSPECTION, LMargin, LengthDiff, LossThreshold, MODAL_BAND, MPO_LINK,
        MarginModem1, Media, MultimodeLimit, MultimodeLoss, SinglemodeLoss, NOT_POWER, NextDb, NoiseFar,
        OTDRFiberLength, OTDRFiberLoss, OTDR_Length, OTDR_WDRL, OpticalID, OtdrFiberType, OtdrSmFaultFIMap,
        Overall454to1, POF_COR_RESULTS, POF_EXT_RESULTS, PowerMeter, PsAcrFDb, PsFextDb, PsachrNear, PsanextNear,
        Reflectance, RlPs, SCR_IL_DIFFERENTIAL, SCR_LENGTH_DIFFERENTIAL, SCR_SETTING, TEST_CONFIGURATION, Txc,
        VISUAL_INSPECT, AlPxTalk, AlPxTalkPL, CouplingLoss, CouplingLossPct, OtsPxTalk, Pair12XFext, Pair12XNear,
        Pair36XNear, Pair45XNear, Pair78XNear, PairXpFext, PairXpNear, ResNxTalkPL, ResPxTalkPL, SystemSetupLoss,
        SystemSetupLossPct, MinCouplingLossPct, MinCouplingLossTot, WideBandNoise, DirectionalLoss1, DirectionalLoss2,
        DirectionalLoss3, DirectionalLoss4, DirectionalLoss5, DirectionalLoss6, DirectionalLoss7, DirectionalLoss8,
        DirectionalLoss9, DirectionalLoss10, InspectionSummary, Loss3, MpoLossSummary
    }

    public enum TestIDCategory
    {
        NotSet,
        CopperFrequency,
        CopperScalar,
        CopperTimeDomain,
        CopperWireMap,
        FiberLoss,
        FiberOtdr,
        FiberPower,
        FiberChannelMap,
        FiberImage,
        FiberRealTimeTrace,
        Network,
        FiberOtdrBidirAvgTable,
        FiberFaultMap,
        FiberEventMap,
        CableTestLength,
        CableTestDataRate,
        CableTestWiremap,
        TelcoPassivePoe,
        SwitchSummary,
        PoeSummary,
        PoeDualA,
        PoeDualB,
        Ping,
        WifiConnect,
        WifiGraph,
        FiberMpoLoss,
        /// <summary>
        /// Count is 27, the number of members before it. Summary 28, MpoLossEnd1 29 and
        /// MpoLossSummary 30 come after it, so a range from 0 up to Count leaves those three out.
        /// </summary>
        Count,

        // Overall certified result. Cat 'RECCERT' or 'SIPQ').
        Summary,
        MpoLossEnd1,

        // Summary of the MPO loss tests of both ends (TestID.MpoLossSummary)
        MpoLossSummary
    }

    public enum TestIDScalar
    {
        NotSet,
        /// <summary>
        /// Each member takes the value of the TestID member of the same name, so LengthCopper is 1
        /// and Impedance is 5. Casting a TestID this enum does not name, such as Next (8), gives an
        /// unnamed value.
        /// </summary>
        LengthCopper = TestID.LengthCopper,
        PropDelay = TestID.PropDelay,
        DelaySkew = TestID.DelaySkew,
        Resistance = TestID.Resistance,
        Impedance = TestID.Impedance,
        ImpedanceAnomalyM = TestID.ImpedanceAnomalyM,

        /// <summary>
        /// These are 40 and 41, taken from TestID, not 7 and 8 counting on from ImpedanceAnomalyM.
        /// </summary>
        UnbalancedRes = TestID.UnbalancedRes,
        UnbalP2PRes = TestID.UnbalP2PRes,

        // named by 001's copper reports
        Aformer = TestID.Aformer, MinCouplingLossPct = TestID.MinCouplingLossPct,
        MinCouplingLossTot = TestID.MinCouplingLossTot, WideBandNoise = TestID.WideBandNoise
    }

    /// <summary>
    /// Values are copied from TestID, so declaration order here does not matter: Tcl 34, CdNext 37
    /// and Tctl 35 keep their TestID numbers even though CdNext is listed between them.
    /// </summary>
    public enum TestIDFrequency
    {
        NotSet,
        InsertionLoss = TestID.InsertionLoss,
        Next = TestID.Next,
        PsNext = TestID.PsNext,
        AcrN = TestID.AcrN,
        PsAcrN = TestID.PsAcrN,
        AcrF = TestID.AcrF,
        PsAcrF = TestID.PsAcrF,
        ReturnLoss = TestID.ReturnLoss,

        Tcl = TestID.Tcl,
        CdNext = TestID.CdNext,
        Tctl = TestID.Tctl,
        CmRl = TestID.CmRl,
        ElTctl = TestID.ElTctl,
        CdFext = TestID.CdFext,

        // named by 001's copper reports
        AlPxTalk = TestID.AlPxTalk, AlPxTalkPL = TestID.AlPxTalkPL, CouplingLoss = TestID.CouplingLoss,
        CouplingLossPct = TestID.CouplingLossPct, OtsPxTalk = TestID.OtsPxTalk, Pair12XFext = TestID.Pair12XFext,
        Pair12XNear = TestID.Pair12XNear, Pair36XNear = TestID.Pair36XNear, Pair45XNear = TestID.Pair45XNear,
        Pair78XNear = TestID.Pair78XNear, PairXpFext = TestID.PairXpFext, PairXpNear = TestID.PairXpNear,
        ResNxTalkPL = TestID.ResNxTalkPL, ResPxTalkPL = TestID.ResPxTalkPL, SystemSetupLoss = TestID.SystemSetupLoss,
        SystemSetupLossPct = TestID.SystemSetupLossPct
    }

    public enum TestIDFiber
    {
        NotSet,

        // Optical Test ID, Fiber
        NetworkFiber = TestID.Network,

        /// <summary>
        /// A second name for 18, equal to NetworkFiber. The two compare equal, and Enum.ToString on
        /// 18 may return either name.
        /// </summary>
        StartTest = NetworkFiber,
        LengthOnlyFiber = TestID.LengthOnlyFiber,
        LossEnd1 = TestID.LossEnd1,
        LossEnd2 = TestID.LossEnd2,
        PowerEnd1 = TestID.PowerEnd1,
        PowerEnd2 = TestID.PowerEnd2,
        OtdrEnd1 = TestID.OtdrEnd1,
        OtdrEnd2 = TestID.OtdrEnd2,
        OtdrBidirAvgTable = TestID.OtdrBidirAvgTable,
        ChannelMap = TestID.ChannelMap,
        ImageEnd1 = TestID.ImageEnd1,
        ImageEnd2 = TestID.ImageEnd2,
        RealTimeTraceEnd1 = TestID.RealTimeTraceEnd1,
        RealTimeTraceEnd2 = TestID.RealTimeTraceEnd2,
        FaultMap = TestID.FaultMap,
        EventMapBidirAvg = TestID.EventMapBidirAvg,

        // Additional test ID added for FM150, OpFi, DSX3000/5000/8000
        OtdrBidirAvg = TestID.OtdrBidirAvg,

        // Fiber additional test ID added for Multifiber
        OtdrEnd1Span = TestID.OtdrEnd1Span,
        OtdrEnd2Span = TestID.OtdrEnd2Span,
        OtdrBidirAvgSpan = TestID.OtdrBidirAvgSpan,
        ImageMpoEnd1 = TestID.ImageMpoEnd1,
        ImageMpoEnd2 = TestID.ImageMpoEnd2,

        MpoLossEnd1 = TestID.MpoLossEnd1,
        MpoLossEnd2 = TestID.MpoLossEnd2,

        // named by 001's fiber merge report
        DirectionalLoss1 = TestID.DirectionalLoss1, DirectionalLoss2 = TestID.DirectionalLoss2,
        DirectionalLoss3 = TestID.DirectionalLoss3, DirectionalLoss4 = TestID.DirectionalLoss4,
        DirectionalLoss5 = TestID.DirectionalLoss5, DirectionalLoss6 = TestID.DirectionalLoss6,
        DirectionalLoss7 = TestID.DirectionalLoss7, DirectionalLoss8 = TestID.DirectionalLoss8,
        DirectionalLoss9 = TestID.DirectionalLoss9, DirectionalLoss10 = TestID.DirectionalLoss10,
        InspectionSummary = TestID.InspectionSummary, Loss3 = TestID.Loss3
    }

    /// <summary>
    /// Fail 0 through Pass 4 run from worst to best, so comparing the numbers or ordering by this
    /// enum puts Fail first. Invalid 5 to FailAcceptable 9 sort after Pass, and FailAcceptable (9)
    /// sorts above PassAcceptable (7).
    /// </summary>
    public enum ResultStatus
    {
        // Must maintain the order of what follows for sorting purposes
        Fail,
        FailStar,
        Warning,
        PassStar,
        Pass,
        Invalid,
        NotSet,
        PassAcceptable,
        Info,
        FailAcceptable
    }

    public enum Polarity
    {
        None,
        A,
        B,
        C,
        ASameRow,
        BSameRow,
        CSameRow,
        DocumentOnly,
        Other,
        Unknown
    }

    public enum Zone
    {
        Core,
        Cladding,
        Adhesive,
        Contact,
        /// <summary>
        /// Count is 4, equal to the number of members before it.
        /// </summary>
        Count
    }

    public enum LimitSegmentType
    {
        NotSet,
        Rule3Db,
        Rule4Db,
        Rule67Db,
        Rule70Db
    }

    /// <summary>
    /// Each value is the number in its name. No member is 0, so a default Wavelength matches none.
    /// WL1490 is declared after WL1550, but Enum.GetValues returns values sorted by number, so 1490
    /// comes before 1550 there.
    /// </summary>
    public enum Wavelength
    {
        WL850 = 850,
        WL1300 = 1300,
        WL1310 = 1310,
        WL1550 = 1550,
        WL1490 = 1490,
        WL1625 = 1625
    }

    public enum WireMapPin
    {
        /// <summary>
        /// Pin1 to Pin8 equal their pin numbers 1 to 8 and PinShield is 9, so a pin number casts
        /// straight to a member; 0 is NotSet.
        /// </summary>
        NotSet,
        Pin1 = 1,
        Pin2 = 2,
        Pin3 = 3,
        Pin4 = 4,
        Pin5 = 5,
        Pin6 = 6,
        Pin7 = 7,
        Pin8 = 8,
        PinShield = 9
    }

    // For validity upload to SAS.
    public enum PairID
    {
        /// <summary>
        /// Single pairs are 1 to 4 and PairAvg is 5. Values 6 to 17 are the twelve ordered pair
        /// combinations, three for each first pair, so Pair12_36 (6) and Pair36_12 (9) differ; COAX
        /// is 18.
        /// </summary>
        NotSet,
        Pair12 = 1,
        Pair36 = 2,
        Pair45 = 3,
        Pair78 = 4,
        PairAvg = 5,

        Pair12_36 = 6,
        Pair12_45 = 7,
        Pair12_78 = 8,

        Pair36_12 = 9,
        Pair36_45 = 10,
        Pair36_78 = 11,

        Pair45_12 = 12,
        Pair45_36 = 13,
        Pair45_78 = 14,

        Pair78_12 = 15,
        Pair78_36 = 16,
        Pair78_45 = 17,

        COAX = 18
    }

    public enum LightSrcType
    {
        None,
        Led,
        Laser,
        VcSel,
        Fp,

        /// <summary>
        /// Count is 5, the number of members before it, None included.
        /// </summary>
        Count
    }

    // Inserted to TestTable's path member.
    public enum Node606ALevel
    {
        /// <summary>
        /// Root is 1, Folder1 to Folder5 are 2 to 6, and Project to Patch are 7 to 13. Values are
        /// explicit, so moving a line changes nothing, but changing a number does; NotSet 0 is not
        /// a level.
        /// </summary>
        NotSet = 0,
        Root = 1,
        Folder1 = 2,
        Folder2 = 3,
        Folder3 = 4,
        Folder4 = 5,
        Folder5 = 6,
        Project = 7,
        Site = 8,
        Building = 9,
        Floor = 10,
        Room = 11,
        Rack = 12,
        Patch = 13
    }
}
