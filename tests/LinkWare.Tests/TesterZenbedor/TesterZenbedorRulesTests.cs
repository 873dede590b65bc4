/*
 * Checks the managed DTX/OptiFiber rules directly: that the setup list agrees with its own
 * lookups, that opened setup data lands in a temp file, how OTDR limits are chosen by wavelength
 * and event type, and how tester codes map to library enums. The OTDR test builds native-layout
 * limit structs on the stack and passes their address in, so that data lives only while the test
 * runs.
 */
using System;
using System.IO;
using System.Linq;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TesterZenbedor;
using Xunit;

namespace LinkWare.Tests
{
    // Managed rules of the DTX/OptiFiber part that run without its missing native half.
    public class TesterZenbedorRulesTests
    {
        [Fact]
        public void DtxSetups_EveryListedSettingIsSupportedAndEachChoiceHasItsOptions()
        {
            DtxSetups setups = new DtxSetups();
            SetupTypeInfo[] infos = setups.GetSetupInfo();
            Assert.All(infos, info => Assert.True(setups.HasType(info.type)));
            Assert.All(infos.Where(info => info.format == SetupItemFormat.Enum), info => Assert.NotNull(setups.GetEnumArray(info.type)));
            // No setup type may be listed twice: the distinct count must equal the list length.
            Assert.Equal(infos.Length, infos.Select(info => info.type).Distinct().Count());
            // Language is a listed setup, yet the test expects -1 for it as a setting enum.
            Assert.Equal(-1, setups.GetSettingEnum(SetupType.Language));
        }

        [Fact]
        public void DtxSetups_OpenDataWritesTheSetupsFileInTheTempFolder()
        {
            // The path OpenData is expected to write to; the test reads it back byte for byte and
            // then deletes it.
            string file = Path.Combine(Path.GetTempPath(), "temp-open.dset");
            byte[] data = { 1, 2, 3 };
            Assert.True(new DtxSetups().OpenData(data));
            Assert.Equal(data, File.ReadAllBytes(file));
            File.Delete(file);
        }

        [Fact]
        public unsafe void OtdrLimit_GivesTheLimitsOfTheTestedWavelengthAsUpperLimits()
        {
            // Stack memory stays valid only in this method, which is long enough for the pointer
            // given to OptifiberOtdrLimit.
            ValteVikOTDRWLLimits* wl = stackalloc ValteVikOTDRWLLimits[2];
            // A NaN reflectance at 1310 is expected to give no reflectance spec.
            wl[0] = new ValteVikOTDRWLLimits { wavelength = 1310, spliceLoss = 0.3f, connectorLoss = 0.75f, reflectance = float.NaN, attenuationCoeff = 0.4f };
            wl[1] = new ValteVikOTDRWLLimits { wavelength = 1550, spliceLoss = 0.2f, connectorLoss = 0.5f, reflectance = -35f, attenuationCoeff = 0.3f };
            ValteVikOTDRLimits limits = new ValteVikOTDRLimits { count = 2, wavelengths = wl };
            OptifiberOtdrLimit limit = new OptifiberOtdrLimit(&limits);

            // At 1550 a splice takes spliceLoss 0.2, which becomes the measurement's upper limit
            // once added.
            MeasParam splice = limit.GetEventLossLimitValue(1550, OtdrEvent.EventType.Splice);
            SingleMeasurement loss = new SingleMeasurement(TestID.OtdrEnd1);
            loss.AddParam(splice);
            Assert.Equal(0.2, loss.LimitHi.Value, 5);
            Assert.Equal(MeasUnits.Db, splice.Units);
            // A reflective event at 1310 takes connectorLoss 0.75.
            Assert.Equal(0.75, limit.GetEventLossLimitValue(1310, OtdrEvent.EventType.Reflective).Value, 5);
            Assert.Null(limit.GetOtdrWavelengthLimit(1310).EventReflectanceSpec());
            // Splitter events have no limit here, and an 850 wavelength is absent from the table,
            // so both give null.
            Assert.Null(limit.GetEventLossLimitValue(1310, OtdrEvent.EventType.Splitter));
            Assert.Null(limit.GetOtdrWavelengthLimit(850));
        }

        [Fact]
        public void EnumConverter_PairCodesRoundTripAndStarPicksTheStatus()
        {
            // Each pair is split into source and receive codes and decoded back to the same pair.
            foreach (PairID pair in new[] { PairID.Pair12, PairID.Pair36_45, PairID.Pair78_12 })
                Assert.Equal(pair, EnumConverter.PairId(EnumConverter.UluShareSrcPair(pair), EnumConverter.UluShareRcvPair(pair)));
            // Codes 5 and 1 form no known pair.
            Assert.Equal(PairID.NotSet, EnumConverter.PairId(5, 1));
            // With the star flag set, 0 gives PassStar, 2 gives FailStar and 1 gives Invalid.
            Assert.Equal(ResultStatus.PassStar, EnumConverter.Status(0, true));
            Assert.Equal(ResultStatus.FailStar, EnumConverter.Status(2, true));
            Assert.Equal(ResultStatus.Invalid, EnumConverter.Status(1, true));
            Assert.Equal(5, EnumConverter.UluShareStatus(ResultStatus.Info));
        }

        [Fact]
        public void EnumConverters_MapTesterCodesAndUnknownCodesToNotSet()
        {
            Assert.Equal(TestID.WireMap, EnumConverter.TestId(2, 1));
            // An unknown test code such as 99 falls back to NotSet, as does event code 99.
            Assert.Equal(TestID.NotSet, EnumConverter.TestId(99, 1));
            Assert.Equal(14, EnumConverter.UlushareModel(TesterModel.Dtx1800));
            Assert.Equal(OtdrEvent.EventType.Reflective, OptiEnumConverter.OtdrEventType((EventEnums)4));
            Assert.Equal(OtdrEvent.EventType.Launch, OptiEnumConverter.OtdrEventType((EventEnums)0));
            Assert.Equal(OtdrEvent.EventType.NotSet, OptiEnumConverter.OtdrEventType((EventEnums)99));
        }
    }
}
