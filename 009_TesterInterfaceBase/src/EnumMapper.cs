/*
 * Translates between the library's enumerations with switch lookups. It maps test IDs to
 * categories, media families, fiber ends and OTDR span variants. It groups result statuses into
 * pass, fail, warning and star sets, maps tester models and model strings to result platforms,
 * splits compound pair IDs into single pairs and pair numbers, and maps OTDR event types and
 * warnings to warnings and error IDs. The methods keep no state, so they can be called in any
 * order. Some can be chained, such as ModelStringToID into ModelToPlatform into
 * PlatformToMainframe, or OtdrTestTypeToEnd, EndToOtdrTestType and OtdrTestID to move between ends
 * and span IDs. No method throws: unmatched input gets a NotSet, None, false or 0 default, and
 * PlatformToMainframe and OtdrTestID return the input unchanged.
 */
namespace TesterInterfaceBase
{
    public static class EnumMapper
    {
        #region Test
        /// <summary>
        /// Puts each test ID into one category. Copper IDs split into scalar, frequency, wire map
        /// and time domain. Fiber IDs split by measurement kind. Cable, switch, PoE, ping, Wi-Fi
        /// and summary IDs each get a category of their own. Any TestID without a case, such as a
        /// newly added member, returns NotSet, so a new test must get a case here before it has a
        /// category.
        /// </summary>
        public static TestIDCategory TestTypeToCategory(TestID testType)
        {
            switch (testType)
            {
                case TestID.LengthCopper:
                case TestID.PropDelay:
                case TestID.DelaySkew:
                case TestID.Resistance:
                case TestID.Impedance:
                case TestID.UnbalancedRes:
                case TestID.UnbalP2PRes:
                    return TestIDCategory.CopperScalar;

                case TestID.InsertionLoss:
                case TestID.Next:
                case TestID.PsNext:
                case TestID.AcrN:
                case TestID.PsAcrN:
                case TestID.AcrF:
                case TestID.PsAcrF:
                case TestID.ReturnLoss:
                case TestID.Tcl:
                case TestID.Tctl:
                case TestID.CmRl:
                case TestID.CdNext:
                case TestID.CdFext:
                case TestID.ElTctl:
                    return TestIDCategory.CopperFrequency;

                case TestID.WireMap:
                    return TestIDCategory.CopperWireMap;

                case TestID.Tdr:
                case TestID.Tdx:
                    return TestIDCategory.CopperTimeDomain;

                // LengthOnlyFiber shares FiberLoss with the two loss IDs; no separate length
                // category exists for fiber.
                case TestID.LengthOnlyFiber:
                case TestID.LossEnd1:
                case TestID.LossEnd2:
                    return TestIDCategory.FiberLoss;

                case TestID.OtdrEnd1:
                case TestID.OtdrEnd2:
                case TestID.OtdrBidirAvg:
                case TestID.OtdrEnd1Span:
                case TestID.OtdrEnd2Span:
                case TestID.OtdrBidirAvgSpan:
                    return TestIDCategory.FiberOtdr;

                // The bidirectional table gets its own category apart from the six FiberOtdr IDs
                // above, so a check for FiberOtdr alone does not match it.
                case TestID.OtdrBidirAvgTable:
                    return TestIDCategory.FiberOtdrBidirAvgTable;

                case TestID.PowerEnd1:
                case TestID.PowerEnd2:
                    return TestIDCategory.FiberPower;

                case TestID.ChannelMap:
                    return TestIDCategory.FiberChannelMap;

                case TestID.FaultMap:
                    return TestIDCategory.FiberFaultMap;

                // MPO image IDs share FiberImage with the single-end image IDs, while MPO loss IDs
                // get FiberMpoLoss further down rather than FiberLoss.
                case TestID.ImageEnd1:
                case TestID.ImageEnd2:
                case TestID.ImageMpoEnd1:
                case TestID.ImageMpoEnd2:
                    return TestIDCategory.FiberImage;

                case TestID.RealTimeTraceEnd1:
                case TestID.RealTimeTraceEnd2:
                    return TestIDCategory.FiberRealTimeTrace;

                // Network has its own category here, yet IsCopper(TestID) below counts it as
                // copper.
                case TestID.Network:
                    return TestIDCategory.Network;

                case TestID.EventMapBidirAvg:
                    return TestIDCategory.FiberEventMap;

                case TestID.CableTestLength:
                    return TestIDCategory.CableTestLength;

                case TestID.CableTestDataRate:
                    return TestIDCategory.CableTestDataRate;

                case TestID.CableWiremap:
                    return TestIDCategory.CableTestWiremap;

                case TestID.SwitchSummary:
                    return TestIDCategory.SwitchSummary;

                case TestID.PoeSummary:
                    return TestIDCategory.PoeSummary;

                case TestID.PoeDualA:
                    return TestIDCategory.PoeDualA;

                case TestID.PoeDualB:
                    return TestIDCategory.PoeDualB;

                case TestID.TelcoPassivePoe:
                    return TestIDCategory.TelcoPassivePoe;

                case TestID.Ping:
                    return TestIDCategory.Ping;

                case TestID.WifiConnect:
                    return TestIDCategory.WifiConnect;

                case TestID.Wifigraph:
                    return TestIDCategory.WifiGraph;

                case TestID.MpoLossEnd1:
                case TestID.MpoLossEnd2:
                    return TestIDCategory.FiberMpoLoss;

                case TestID.Summary:
                    return TestIDCategory.Summary;

                case TestID.MpoLossSummary:
                    return TestIDCategory.MpoLossSummary;

                default:
                    return TestIDCategory.NotSet;

            }

        }

        /// <summary>
        /// True for exactly the IDs that TestTypeToCategory puts in the four Copper categories,
        /// plus Network. Cable test, PoE, ping, Wi-Fi and summary IDs return false. Both lists are
        /// kept by hand, so a new copper test must be added to each.
        /// </summary>
        public static bool IsCopper(TestID testType)
        {
            switch (testType)
            {
                case TestID.LengthCopper:
                case TestID.PropDelay:
                case TestID.DelaySkew:
                case TestID.Resistance:
                case TestID.Impedance:
                case TestID.InsertionLoss:
                case TestID.Next:
                case TestID.PsNext:
                case TestID.AcrN:
                case TestID.PsAcrN:
                case TestID.AcrF:
                case TestID.PsAcrF:
                case TestID.ReturnLoss:
                case TestID.WireMap:
                case TestID.Tdr:
                case TestID.Tdx:
                case TestID.Network:
                case TestID.Tcl:
                case TestID.Tctl:
                case TestID.CmRl:
                case TestID.CdNext:
                case TestID.CdFext:
                case TestID.ElTctl:
                case TestID.UnbalancedRes:
                case TestID.UnbalP2PRes:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// True for exactly the 23 IDs whose TestTypeToCategory category begins with Fiber. Summary
        /// and MpoLossSummary return false.
        /// </summary>
        public static bool IsFiber(TestID testType)
        {
            switch (testType)
            {
                case TestID.LengthOnlyFiber:
                case TestID.LossEnd1:
                case TestID.LossEnd2:
                case TestID.PowerEnd1:
                case TestID.PowerEnd2:
                case TestID.OtdrEnd1:
                case TestID.OtdrEnd2:
                case TestID.OtdrEnd1Span:
                case TestID.OtdrEnd2Span:
                case TestID.OtdrBidirAvgSpan:
                case TestID.OtdrBidirAvgTable:
                case TestID.ChannelMap:
                case TestID.ImageEnd1:
                case TestID.ImageEnd2:
                case TestID.RealTimeTraceEnd1:
                case TestID.RealTimeTraceEnd2:
                case TestID.FaultMap:
                case TestID.EventMapBidirAvg:
                case TestID.OtdrBidirAvg:
                case TestID.ImageMpoEnd1:
                case TestID.ImageMpoEnd2:
                case TestID.MpoLossEnd1:
                case TestID.MpoLossEnd2:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Works on TestIDFiber rather than TestID and gives the end a fiber test belongs to.
        /// Single-end IDs give End1 or End2, and the two bidirectional OTDR IDs give BidirAvg. IDs
        /// without a case give None, among them ChannelMap, FaultMap, OtdrBidirAvgTable and
        /// EventMapBidirAvg, which IsOtdrBasedTest still accepts.
        /// </summary>
        public static FiberEnd FiberTestTypeToEnd(TestIDFiber fiberTestType)
        {
            switch (fiberTestType)
            {
                case TestIDFiber.PowerEnd1:
                case TestIDFiber.LossEnd1:
                case TestIDFiber.OtdrEnd1:
                // LengthOnlyFiber has no End2 counterpart in this switch and is counted as End1.
                case TestIDFiber.LengthOnlyFiber:
                case TestIDFiber.ImageEnd1:
                case TestIDFiber.RealTimeTraceEnd1:
                case TestIDFiber.OtdrEnd1Span:
                case TestIDFiber.ImageMpoEnd1:
                case TestIDFiber.MpoLossEnd1:
                    return FiberEnd.End1;

                case TestIDFiber.PowerEnd2:
                case TestIDFiber.LossEnd2:
                case TestIDFiber.OtdrEnd2:
                case TestIDFiber.ImageEnd2:
                case TestIDFiber.RealTimeTraceEnd2:
                case TestIDFiber.OtdrEnd2Span:
                case TestIDFiber.ImageMpoEnd2:
                case TestIDFiber.MpoLossEnd2:
                    return FiberEnd.End2;

                case TestIDFiber.OtdrBidirAvg:
                case TestIDFiber.OtdrBidirAvgSpan:
                    return FiberEnd.BidirAvg;

                default:
                    return FiberEnd.None;
            }
        }

        /// <summary>
        /// Takes TestID and accepts a subset of the fiber IDs: both loss and MPO loss ends, the
        /// plain end and bidirectional OTDR IDs, the bidirectional table, channel map, fault map
        /// and event map. Span OTDR, power, image, real-time trace and LengthOnlyFiber IDs return
        /// false. For example, OtdrEnd1 gives true but OtdrEnd1Span gives false.
        /// </summary>
        public static bool IsFiberAcceptableTest(TestID testType)
        {
            switch (testType)
            {
                case TestID.LossEnd1:
                case TestID.LossEnd2:
                case TestID.OtdrEnd1:
                case TestID.OtdrEnd2:
                case TestID.OtdrBidirAvgTable:
                case TestID.ChannelMap:
                case TestID.FaultMap:
                case TestID.EventMapBidirAvg:
                case TestID.OtdrBidirAvg:
                case TestID.MpoLossEnd1:
                case TestID.MpoLossEnd2:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// True for all six IDs covered by IsOtdrBidirAvgTest and IsOtdrNonBidirAvgTest. It is also
        /// true for the bidirectional table, channel map, fault map, event map and both real-time
        /// trace IDs. Loss, power, image, MPO and LengthOnlyFiber IDs return false.
        /// </summary>
        public static bool IsOtdrBasedTest(TestIDFiber fiberTestType)
        {
            switch (fiberTestType)
            {
                case TestIDFiber.OtdrEnd1:
                case TestIDFiber.OtdrEnd2:
                case TestIDFiber.OtdrBidirAvgTable:
                case TestIDFiber.ChannelMap:
                case TestIDFiber.RealTimeTraceEnd1:
                case TestIDFiber.RealTimeTraceEnd2:
                case TestIDFiber.FaultMap:
                case TestIDFiber.EventMapBidirAvg:
                case TestIDFiber.OtdrBidirAvg:
                case TestIDFiber.OtdrEnd1Span:
                case TestIDFiber.OtdrEnd2Span:
                case TestIDFiber.OtdrBidirAvgSpan:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the plain and span bidirectional-average IDs count; the bidirectional table does
        /// not.
        /// </summary>
        public static bool IsOtdrBidirAvgTest(TestIDFiber fiberTestType)
        {
            if ((fiberTestType == TestIDFiber.OtdrBidirAvg) || (fiberTestType == TestIDFiber.OtdrBidirAvgSpan))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Covers the four single-end OTDR IDs, plain and span. Together with IsOtdrBidirAvgTest it
        /// splits six OTDR IDs. The table, channel map, fault map, event map and real-time trace
        /// IDs fall in neither set, though IsOtdrBasedTest accepts them.
        /// </summary>
        public static bool IsOtdrNonBidirAvgTest(TestIDFiber fiberTestType)
        {
            if ((fiberTestType == TestIDFiber.OtdrEnd1) || (fiberTestType == TestIDFiber.OtdrEnd2) ||
                (fiberTestType == TestIDFiber.OtdrEnd1Span) || (fiberTestType == TestIDFiber.OtdrEnd2Span))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reverses the end lookups but returns only non-span IDs: End2 gives OtdrEnd2, never
        /// OtdrEnd2Span, and None or any other end gives NotSet. The result is a TestIDFiber. The
        /// span variant comes from OtdrTestID, which works on TestID instead.
        /// </summary>
        public static TestIDFiber EndToOtdrTestType(FiberEnd fiberEnd)
        {
            switch (fiberEnd)
            {
                case FiberEnd.End1:
                    return TestIDFiber.OtdrEnd1;

                case FiberEnd.End2:
                    return TestIDFiber.OtdrEnd2;

                case FiberEnd.BidirAvg:
                    return TestIDFiber.OtdrBidirAvg;

                default:
                    return TestIDFiber.NotSet;
            }
        }

        /// <summary>
        /// Same end mapping as FiberTestTypeToEnd, limited to the six OTDR IDs and taking TestID.
        /// For example, OtdrEnd2Span gives End2, and any non-OTDR ID, LossEnd1 included, gives None
        /// rather than an end.
        /// </summary>
        public static FiberEnd OtdrTestTypeToEnd(TestID testType)
        {
            switch (testType)
            {
                case TestID.OtdrEnd1:
                case TestID.OtdrEnd1Span:
                    return FiberEnd.End1;

                case TestID.OtdrEnd2:
                case TestID.OtdrEnd2Span:
                    return FiberEnd.End2;

                case TestID.OtdrBidirAvg:
                case TestID.OtdrBidirAvgSpan:
                    return FiberEnd.BidirAvg;

                default:
                    return FiberEnd.None;
            }  
        }

        /// <summary>
        /// Gainers, losses, splitters, APC connectors and splices are the events treated
        /// as non-reflective.
        /// </summary>
        public static bool IsOtdrNonReflectiveEvent(OtdrEvent.EventType eventType)
        {
            // Any other event type returns false, including the four types that FailingEventType
            // reports.
            switch (eventType)
            {
                case OtdrEvent.EventType.Gainer:
                case OtdrEvent.EventType.Loss:
                case OtdrEvent.EventType.Splitter:
                case OtdrEvent.EventType.ApcConnector:
                case OtdrEvent.EventType.Splice:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns a fixed literal. It is not counted from TestIDFiber or any other enumeration, so
        /// adding or removing enum members does not change it.
        /// </summary>
        public static int FiberTestTypeCount()
        {
            return 45;
        }
        #endregion

        #region Result
        /// <summary>
        /// Extension method, so it can be written status.IsSetAndValid(). Only Invalid and NotSet
        /// give false. Every other status, Fail and Warning included, counts as set and valid.
        /// </summary>
        public static bool IsSetAndValid(this ResultStatus status)
        {
            if (status == ResultStatus.Invalid)
                return false;
            else if (status == ResultStatus.NotSet)
                return false;
            else 
                return true;
        }

        /// <summary>
        /// Not an extension method, unlike IsSetAndValid and IsFailing, so it must be called as
        /// EnumMapper.IsPassing(status). The three pass variants count; Warning, NotSet and Invalid
        /// do not.
        /// </summary>
        public static bool IsPassing(ResultStatus status)
        {
            if (status == ResultStatus.Pass)
                return true;
            else if (status == ResultStatus.PassStar)
                return true;
            else if (status == ResultStatus.PassAcceptable)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds Warning to the IsPassing set, so Pass, PassStar, PassAcceptable and Warning give
        /// true.
        /// </summary>
        public static bool IsPassingOrWarning(ResultStatus status)
        {
            if (IsPassing(status))
                return true;
            else if (status == ResultStatus.Warning)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Extension method mirroring IsPassing for the three fail variants. No status is both
        /// passing and failing, and Warning is neither.
        /// </summary>
        public static bool IsFailing(this ResultStatus status)
        {
            if (status == ResultStatus.Fail)
                return true;
            else if (status == ResultStatus.FailStar)
                return true;
            else if (status == ResultStatus.FailAcceptable)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds Warning to the IsFailing set. Since IsPassingOrWarning also accepts Warning, a
        /// Warning status gives true from both methods.
        /// </summary>
        public static bool IsFailingOrWarning(ResultStatus status)
        {
            if (IsFailing(status))
                return true;
            else if (status == ResultStatus.Warning)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True for PassStar and FailStar only; PassAcceptable and FailAcceptable are not star
        /// statuses.
        /// </summary>
        public static bool IsStarStatus(ResultStatus status)
        {
            if (status == ResultStatus.PassStar)
                return true;
            else if (status == ResultStatus.FailStar)
                return true;
            else
                return false;
        }
        #endregion

        #region Test Result
        /// <summary>
        /// Overload on MediaType, separate from IsCopper(TestID) and chosen by the argument's type;
        /// both Coax and TwistedPair count as copper.
        /// </summary>
        public static bool IsCopper(MediaType mediaType)
        {
            if (mediaType == MediaType.Coax)
                return true;
            else if (mediaType == MediaType.TwistedPair)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only Fiber gives true; Wireless and every other media type give false.
        /// </summary>
        public static bool IsFiber(MediaType mediaType)
        {
            if (mediaType == MediaType.Fiber)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This and the next two checks each compare against one MediaType member; a twisted pair
        /// is copper but not coax.
        /// </summary>
        public static bool IsTwistedPair(MediaType mediaType)
        {
            if (mediaType == MediaType.TwistedPair)
                return true;
            else
                return false;
        }

        public static bool IsCoax(MediaType mediaType)
        {
            if (mediaType == MediaType.Coax)
                return true;
            else
                return false;
        }

        public static bool IsWireless(MediaType mediaType)
        {
            if (mediaType == MediaType.Wireless)
                return true;
            else
                return false;
        }
        #endregion
       
        #region Tester
        /// <summary>
        /// Maps a tester model to its result platform. Two separate groups reach Dtx, and
        /// CertiFiberMax alone goes to Mantis2. Models without a case give NotSet. The shown cases
        /// never return Tesla or the CertiFiberMax platform, the two values that
        /// PlatformToMainframe folds.
        /// </summary>
        public static ResultPlatform ModelToPlatform(TesterModel model)
        {
            switch (model)
            {
                case TesterModel.DtxPro:
                case TesterModel.DtxProR:
                    return ResultPlatform.Dtx;

                case TesterModel.OptiFiberPro:
                case TesterModel.CertiFiberPro:
                case TesterModel.CertiFiberProR:
                case TesterModel.Dsx5000:
                case TesterModel.Dsx5000R:
                case TesterModel.Dsx3000:
                case TesterModel.Dsx3000R:
                case TesterModel.Dsx8000:
                case TesterModel.Dsx8000R:
                case TesterModel.Dsx600:
                case TesterModel.Dsx600R:
                case TesterModel.Dsx602:
                case TesterModel.Dsx602R:
                case TesterModel.Versiv:
                case TesterModel.FI3000:
                    return ResultPlatform.Mantis;

                case TesterModel.CertiFiberMax:
                    return ResultPlatform.Mantis2;

                case TesterModel.Dsp100Sr:
                case TesterModel.Dsp100:
                case TesterModel.Dsp2000Sr:
                case TesterModel.Dsp2000:
                    return ResultPlatform.DspDyna;

                case TesterModel.Dsp4000Sr:
                case TesterModel.Dsp4000:
                case TesterModel.Dsp4000LtSr:
                case TesterModel.Dsp4000Lt:
                case TesterModel.Dsp4100Sr:
                case TesterModel.Dsp4100:
                case TesterModel.Dsp4300Sr:
                case TesterModel.Dsp4300:
                    return ResultPlatform.DspGranite;

                // Second group that reaches Dtx, along with DtxPro and DtxProR at the top.
                case TesterModel.Dtx1800:
                case TesterModel.Dtx1200:
                case TesterModel.DtxLt:
                case TesterModel.Dtx1800R:
                case TesterModel.Dtx1200R:
                case TesterModel.DtxLtR:
                case TesterModel.DtxElt:
                case TesterModel.DtxEltR:
                case TesterModel.DtxClt:
                case TesterModel.DtxCltR:
                case TesterModel.DtxTf6:
                case TesterModel.DtxTf6R:
                case TesterModel.Dtx1500:
                case TesterModel.Dtx1500R:
                    return ResultPlatform.Dtx;

                case TesterModel.Fm150:
                    return ResultPlatform.Fm150;

                case TesterModel.OptiFiber:
                    return ResultPlatform.OptiFiber;

                case TesterModel.OmniScanner:
                case TesterModel.OmniScanner2:
                case TesterModel.OmniScannerLt:
                case TesterModel.OmniRemote:
                    return ResultPlatform.OmniScanner;

                case TesterModel.SimpliFiber:
                    return ResultPlatform.Simplifiber;

                case TesterModel.SimpliFiberPro:
                    return ResultPlatform.SimplifiberPro;

                case TesterModel.MultiFiberPro:
                    return ResultPlatform.MultiFiberPro;

                case TesterModel.CertiFiber:
                case TesterModel.CertiFiberRemote:
                    return ResultPlatform.Certifiber;

                case TesterModel.PentaScanner:
                case TesterModel.PentaScannerPlus:
                case TesterModel.PentaRemote:
                    return ResultPlatform.PentaScanner;

                case TesterModel.LinkIQ:
                    return ResultPlatform.LinkIQ;

                case TesterModel.LinkIQDuo:
                    return ResultPlatform.LinkIQDuo;

                default:
                    return ResultPlatform.NotSet;
            }
        }

        /// <summary>
        /// Folds platform variants onto a mainframe platform. Tesla becomes Mantis and the
        /// CertiFiberMax platform becomes Mantis2, while Mantis and Mantis2 map to themselves.
        /// Every other platform, NotSet included, passes through the return after the switch
        /// unchanged.
        /// </summary>
        public static ResultPlatform PlatformToMainframe(ResultPlatform platform)
        {
            switch (platform)
            {
                case ResultPlatform.Tesla:
                case ResultPlatform.Mantis:
                    return ResultPlatform.Mantis;

                case ResultPlatform.CertiFiberMax:
                case ResultPlatform.Mantis2:
                    return ResultPlatform.Mantis2;
            }
            return platform;
        }

        /// <summary>
        /// Works as a deny list: the listed platforms, NotSet included, return false, and all
        /// others return true, such as Mantis, Mantis2, Dtx and LinkIQ. A new platform member
        /// therefore supports recertify unless it is added to this list.
        /// </summary>
        public static bool SupportsFiberRecertify(ResultPlatform platform)
        {
            switch (platform)
            {
                case ResultPlatform.NotSet:
                case ResultPlatform.DspDyna:
                case ResultPlatform.DspGranite:
                case ResultPlatform.OmniScanner:
                case ResultPlatform.PentaScanner:
                case ResultPlatform.Fm150:
                case ResultPlatform.Simplifiber:
                case ResultPlatform.Certifiber:
                case ResultPlatform.SimplifiberPro:
                case ResultPlatform.MultiRefFiber:
                case ResultPlatform.MultiFiberPro:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Matches the model string exactly and case-sensitively, with no trimming, so "dtx-1800",
        /// "DTX-1800 " and null all give NotSet. Several models, such as Dsx5000, Versiv and
        /// LinkIQ, have no string here, so this method never produces them.
        /// </summary>
        public static TesterModel ModelStringToID(string modelStr)
        {
            switch (modelStr)
            {
                // Two different strings map to the same OptiFiber model.
                case "OptiFiber":
                case "Mirror":
                    return TesterModel.OptiFiber;

                case "DTX-1800":
                    return TesterModel.Dtx1800;

                case "DTX-1800R":
                    return TesterModel.Dtx1800R;

                case "DTX-1200":
                    return TesterModel.Dtx1200;

                case "DTX-1200R":
                    return TesterModel.Dtx1200R;

                case "DTX-LT":
                    return TesterModel.DtxLt;

                case "DTX-LTR":
                    return TesterModel.DtxLtR;

                case "DTX-ELT":
                    return TesterModel.DtxElt;

                case "DTX-ELTR":
                    return TesterModel.DtxEltR;

                case "DTX-CLT":
                    return TesterModel.DtxClt;

                case "DTX-CLTR":
                    return TesterModel.DtxCltR;

                case "DTX-TF6":
                    return TesterModel.DtxTf6;

                case "DTX-TF6R":
                    return TesterModel.DtxTf6R;

                case "DTX-1500":
                    return TesterModel.Dtx1500;

                case "DTX-1500R":
                    return TesterModel.Dtx1500R;

                case "DSP-2000":
                    return TesterModel.Dsp2000;

                case "DSP-2000SR":
                    return TesterModel.Dsp2000Sr;

                case "DSP-100":
                    return TesterModel.Dsp100;

                case "DSP-100SR":
                    return TesterModel.Dsp100Sr;

                case "DSP-4000":
                    return TesterModel.Dsp4000;

                case "DSP-4000SR":
                    return TesterModel.Dsp4000Sr;

                case "DSP-4100":
                    return TesterModel.Dsp4100;

                case "DSP-4100SR":
                    return TesterModel.Dsp4100Sr;

                case "DSP-4300":
                    return TesterModel.Dsp4300;

                case "DSP-4300SR":
                    return TesterModel.Dsp4300Sr;

                // The DSP-LT strings map to the Dsp4000Lt models rather than a model with the
                // string's exact name.
                case "DSP-LT":
                    return TesterModel.Dsp4000Lt;

                case "DSP-LTSR":
                    return TesterModel.Dsp4000LtSr;

                case "SimpliFiber":
                    return TesterModel.SimpliFiber;

                case "OMNIScanner":
                    return TesterModel.OmniScanner;

                case "OMNIRemote":
                    return TesterModel.OmniRemote;

                case "OMNIScanner2":
                    return TesterModel.OmniScanner2;

                case "OMNIScannerLT":
                    return TesterModel.OmniScannerLt;

                case "SimpliFiber Pro":
                    return TesterModel.SimpliFiberPro;

                case "MultiFiber Pro":
                    return TesterModel.MultiFiberPro;

                case "CertiFiber":
                    return TesterModel.CertiFiber;

                // The bare string "Remote" maps only to CertiFiberRemote; OMNIRemote has its own
                // case above.
                case "Remote":
                    return TesterModel.CertiFiberRemote;

                case "FM150":
                    return TesterModel.Fm150;

                case "OptiFiber Pro":
                    return TesterModel.OptiFiberPro;

                // DSX and DSXR map to DtxPro and DtxProR, which ModelToPlatform sends to Dtx, not
                // Mantis.
                case "DSX":
                    return TesterModel.DtxPro;

                case "DSXR":
                    return TesterModel.DtxProR;

                case "CertiFiber Pro":
                    return TesterModel.CertiFiberPro;

                case "CertiFiber ProR":
                    return TesterModel.CertiFiberProR;

                default:
                    return TesterModel.NotSet;
            }
        }

        #endregion

        #region Pair
        /// <summary>
        /// Compound IDs hold two pairs in named order, and both orders exist, such as Pair12_36 and
        /// Pair36_12. When first is true the method returns the half before the underscore, and
        /// when false the half after it. A single pair returns itself for first and NotSet for
        /// second, so asking for the second half shows there is none. Every other value, COAX
        /// included, gives NotSet.
        /// </summary>
        public static PairID PairSingle(PairID pair, bool first)
        {
            switch (pair)
            {
                case PairID.Pair12:
                case PairID.Pair36:
                case PairID.Pair45:
                case PairID.Pair78:
                    return (first == true ? pair : PairID.NotSet);

                case PairID.Pair12_36:
                    return (first == true ? PairID.Pair12 : PairID.Pair36);

                case PairID.Pair12_45:
                    return (first == true ? PairID.Pair12 : PairID.Pair45);

                case PairID.Pair12_78:
                    return (first == true ? PairID.Pair12 : PairID.Pair78);

                case PairID.Pair36_12:
                    return (first == true ? PairID.Pair36 : PairID.Pair12);

                case PairID.Pair36_45:
                    return (first == true ? PairID.Pair36 : PairID.Pair45);

                case PairID.Pair36_78:
                    return (first == true ? PairID.Pair36 : PairID.Pair78);

                case PairID.Pair45_12:
                    return (first == true ? PairID.Pair45 : PairID.Pair12);

                case PairID.Pair45_36:
                    return (first == true ? PairID.Pair45 : PairID.Pair36);

                case PairID.Pair45_78:
                    return (first == true ? PairID.Pair45 : PairID.Pair78);

                case PairID.Pair78_12:
                    return (first == true ? PairID.Pair78 : PairID.Pair12);

                case PairID.Pair78_36:
                    return (first == true ? PairID.Pair78 : PairID.Pair36);

                case PairID.Pair78_45:
                    return (first == true ? PairID.Pair78 : PairID.Pair45);

                default:
                    return PairID.NotSet;

            }
        }

        /// <summary>
        /// Numbers the pair picked by PairSingle as 1 to 4 in the order 12, 36, 45, 78. For
        /// example, Pair45_12 with first false gives Pair12 and so 1. Pair36 with first false gives
        /// NotSet and so 0.
        /// </summary>
        public static int PairNumber(PairID pair, bool first)
        {
            switch (PairSingle(pair, first))
            {
                case PairID.Pair12:
                case PairID.COAX:
                    return 1;

                case PairID.Pair36:
                    return 2;

                case PairID.Pair45:
                    return 3;

                case PairID.Pair78:
                    return 4;

                default:
                    return 0;
            }
        }
        #endregion

        #region Otdr
        /// <summary>
        /// True for four event types only; NoFiber, NoSignal and WeakSignal, which
        /// EventTypeToWarning maps, return false here.
        /// </summary>
        public static bool FailingEventType(OtdrEvent.EventType eventType)
        {
            if (eventType == OtdrEvent.EventType.NoBackscatter)
                return true;
            else if (eventType == OtdrEvent.EventType.NoLaunch)
                return true;
            else if (eventType == OtdrEvent.EventType.NoReceive)
                return true;
            else if (eventType == OtdrEvent.EventType.NoTail)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Maps four event types to the matching warning; every other type gives NotSet. This
        /// includes the four types that FailingEventType accepts, so no event type gives both a
        /// failure and a warning.
        /// </summary>
        public static OtdrTest.OtdrWarnings EventTypeToWarning(OtdrEvent.EventType eventType)
        {
            switch (eventType)
            {
                case OtdrEvent.EventType.NoFiber:
                    return OtdrTest.OtdrWarnings.NoFiber;

                case OtdrEvent.EventType.NoSignal:
                    return OtdrTest.OtdrWarnings.NoSignal;

                case OtdrEvent.EventType.WeakSignal:
                    return OtdrTest.OtdrWarnings.WeakSignal;

                case OtdrEvent.EventType.OutOfRange:
                    return OtdrTest.OtdrWarnings.OutOfRange;

                default:
                    return OtdrTest.OtdrWarnings.NotSet;
            }
        }

        /// <summary>
        /// Maps each listed warning to an ErrorID with the OtdrBidirAvg prefix. Only the warning is
        /// passed in, so the error ID is chosen the same way whichever test raised it. NotSet and
        /// unlisted warnings give ErrorID.NotSet.
        /// </summary>
        public static ErrorID OtdrWarningToErrorID(OtdrTest.OtdrWarnings warning)
        {
            switch (warning)
            {
                case OtdrTest.OtdrWarnings.OutOfRange:
                    return ErrorID.OtdrBidirAvgOutOfRange;

                case OtdrTest.OtdrWarnings.NoFiber:
                    return ErrorID.OtdrBidirAvgNoFiber;

                case OtdrTest.OtdrWarnings.NoSignal:
                    return ErrorID.OtdrBidirAvgNoSignal;

                case OtdrTest.OtdrWarnings.WeakSignal:
                    return ErrorID.OtdrBidirAvgWeakSignal;

                case OtdrTest.OtdrWarnings.NoLoopback:
                    return ErrorID.OtdrBidirAvgNoLoopback;

                case OtdrTest.OtdrWarnings.NoLaunch:
                    return ErrorID.OtdrBidirAvgNoLaunch;

                case OtdrTest.OtdrWarnings.NoReceive:
                    return ErrorID.OtdrBidirAvgNoTail;

                case OtdrTest.OtdrWarnings.EndMismatch:
                    return ErrorID.OtdrBidirAvgEndMismatch;

                case OtdrTest.OtdrWarnings.NoLoopbackSplit:
                    return ErrorID.OtdrBidirAvgNoLoopbackSplit;

                case OtdrTest.OtdrWarnings.FiberMismatch:
                    return ErrorID.OtdrBidirAvgFiberMismatch;

                case OtdrTest.OtdrWarnings.NoLaunchTailVirtual:
                    return ErrorID.OtdrBidirAvgNoLaunchTailVirtual;

                case OtdrTest.OtdrWarnings.NoLaunchVirtual:
                    return ErrorID.OtdrBidirAvgNoLaunchVirtual;

                case OtdrTest.OtdrWarnings.NoTailVirtual:
                    return ErrorID.OtdrBidirAvgNoTailVirutal;

                case OtdrTest.OtdrWarnings.NoBackScatter:
                    return ErrorID.OtdrBidirAvgNoBackscatter;

                case OtdrTest.OtdrWarnings.FiberOnOtherPort:
                    return ErrorID.OtdrBidirAvgFiberOnOtherPort;

                case OtdrTest.OtdrWarnings.PoorConnection:
                    return ErrorID.OtdrBidirAvgPoorConnection;

                default:
                    return ErrorID.NotSet;
            }
        }
        #endregion

        #region Platforms
        /// <summary>
        /// Takes the platform as an int, so callers cast their ResultPlatform. The value is
        /// compared with the cast DspDyna and OmniScanner members, and any other int, out-of-range
        /// ones included, gives false.
        /// </summary>
        public static bool AllowLengthManualEntry(int platFormType)
        {
            if (platFormType == (int)ResultPlatform.DspDyna)
                return true;
            else if (platFormType == (int)ResultPlatform.OmniScanner)
                return true;
            else
                return false;
        }
        #endregion

        #region Otdr Segment
        /// <summary>
        /// Swaps in the span variant of a base OTDR ID when isSegment is true. For example,
        /// OtdrEnd2 gives OtdrEnd2Span with true and OtdrEnd2 with false. Any other ID comes back
        /// unchanged, already-span IDs like OtdrEnd1Span included, so a second call changes
        /// nothing.
        /// </summary>
        public static TestID OtdrTestID (TestID baseOtdrTestType, bool isSegment)
        {
            if (isSegment == false)
                return baseOtdrTestType;
            else
            {
                switch (baseOtdrTestType)
                {
                    case TestID.OtdrEnd1:
                        return TestID.OtdrEnd1Span;

                    case TestID.OtdrEnd2:
                        return TestID.OtdrEnd2Span;

                    case TestID.OtdrBidirAvg:
                        return TestID.OtdrBidirAvgSpan;

                    default:
                        return baseOtdrTestType;
                }
            }
        }
        #endregion

        #region CableId Server
        /// <summary>
        /// Returns true when the status reports an error. Only NotSet and OK count as no error, and
        /// any other SerializeStatus value gives true.
        /// </summary>
        public static bool SerializeError (SerializeStatus status)
        {
            if (status == SerializeStatus.NotSet)
                return false;
            else if (status == SerializeStatus.OK)
                return false;
            else
                return true;
        }
        #endregion
    }
}
