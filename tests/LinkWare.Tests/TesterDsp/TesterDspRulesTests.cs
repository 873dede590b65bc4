/*
 * Checks the DSP tester's code tables: test type and test-vector codes for near and far ends, how
 * a status code and star flag map to a ResultStatus, pair slots, what an empty setup block
 * returns, and that an empty record yields no summary.
 */
using TesterDsp;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using Xunit;

namespace LinkWare.Tests
{
    // Managed rules of the DSP part that run without its missing native half.
    public class TesterDspRulesTests
    {
        [Fact]
        public void TestType_FarEndUsesOnlyTheFarTable()
        {
            // NEXT has code 6 at the near end and 11 at the far end; length has no far-end entry,
            // so it gives 0 rather than its near-end code.
            Assert.Equal(6, EnumsDsp.DspTestType(TestID.Next, false));
            Assert.Equal(11, EnumsDsp.DspTestType(TestID.Next, true));
            Assert.Equal(0, EnumsDsp.DspTestType(TestID.LengthCopper, true));
            Assert.Equal(2048, EnumsDsp.DspTestVec(TestID.Next, true));
        }

        [Fact]
        public void Status_UnmatchedCodeAndStarIsInvalid()
        {
            // Code 2 with the star gives PassStar; code 1 with the star matches nothing and gives
            // Invalid.
            Assert.Equal(ResultStatus.PassStar, EnumsDsp.Status(2, true));
            Assert.Equal(ResultStatus.Invalid, EnumsDsp.Status(1, true));
        }

        [Fact]
        public void PairIndex_ElfextShiftsSlots()
        {
            // The flag moves Pair36_45 from slot 3 to slot 4, while the pair average stays at 0.
            Assert.Equal(4, EnumsDsp.DspPairIndex(PairID.Pair36_45, true));
            Assert.Equal(3, EnumsDsp.DspPairIndex(PairID.Pair36_45, false));
            Assert.Equal(0, EnumsDsp.DspPairIndex(PairID.PairAvg, true));
        }

        [Fact]
        public void Setups_ClosedBlockReadsNeutralValues()
        {
            // A DspSetups with no data read in gives -1 for an enum setting, null for a string and
            // false for the start/stop id check.
            DspSetups setups = new DspSetups();
            Assert.Equal(-1, setups.GetSettingEnum(SetupType.STYPE_SLOT_FILL));
            Assert.Null(setups.GetSettingString(SetupType.MLT_ANNOUNCEMENT_LIST, 0));
            Assert.False(setups.CheckStartStopId());
        }

        [Fact]
        public void LoadSummary_EmptyRecordGivesNoSummary()
        {
            // A zero-length record cannot be parsed, so LoadSummary returns false.
            Assert.False(TestRecordDsp.LoadSummary(new RecordSummary(), new byte[0]));
        }
    }
}
