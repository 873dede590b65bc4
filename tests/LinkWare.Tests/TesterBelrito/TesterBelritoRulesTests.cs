/*
 * Checks table lookups and defaults in the OMNI/CertiFiber tester part: how a tester status code
 * and star flag map to a ResultStatus, the tester's test and pair codes, which tests a record
 * offers for a given media type, and what records with no stored result return.
 */
using TesterBelrito;
using TesterInterfaceBase;
using Xunit;

namespace LinkWare.Tests
{
    // Managed rules of the OMNI/CertiFiber part that run without its missing native half.
    public class TesterBelritoRulesTests
    {
        [Fact]
        public void Status_StarFlagPicksBetweenStatusesOfOneTesterCode()
        {
            // Code 0 yields Fail or FailStar depending on the star flag, while code 1 with the
            // star set has no match and gives NotSet.
            Assert.Equal(ResultStatus.Fail, EnumsMT.Status(0, false));
            Assert.Equal(ResultStatus.FailStar, EnumsMT.Status(0, true));
            Assert.Equal(ResultStatus.NotSet, EnumsMT.Status(1, true));
        }

        [Fact]
        public void TestCodes_BothLossEndsShareOneCodeAndUnlistedTestsHaveNone()
        {
            // Both loss ends map to the same code 16; Network is not in the table and gives -1.
            Assert.Equal(16, EnumsMT.MTTestType(TestID.LossEnd1));
            Assert.Equal(16, EnumsMT.MTTestType(TestID.LossEnd2));
            Assert.Equal(-1, EnumsMT.MTTestType(TestID.Network));
            // The flag moves Pair78 from slot 3 to slot 4.
            Assert.Equal(4, EnumsMT.MTPairIndex(PairID.Pair78, true));
            Assert.Equal(3, EnumsMT.MTPairIndex(PairID.Pair78, false));
        }

        [Fact]
        public void OmniRecord_FrequencyAndPlotTestsOnlyForTwistedPair()
        {
            TestRecordOmni rec = new TestRecordOmni();
            // A fiber record offers no NEXT frequency test.
            rec.SetOmniRecTypeFromMediaType(MediaType.Fiber);
            Assert.False(rec.HasFrequencyTest(TestIDFrequency.Next));
            rec.SetOmniRecTypeFromMediaType(MediaType.TwistedPair);
            // Even as twisted pair, the record has no plot data for the fiber length-only test.
            Assert.False(rec.HasPlotData(TestID.LengthOnlyFiber, CopperEnd.Main));
        }

        [Fact]
        public void Records_WithoutStoredResultGiveNoMetaData()
        {
            // New records hold no result, so their metadata is null, and a null file name gives
            // MediaType.NotSet.
            Assert.Null(new TestRecordFM150().GetMetaData());
            Assert.Null(new TestRecordSimpliFiber().GetMetaData());
            Assert.Equal(MediaType.NotSet, TestRecordOmni.MediaTypeFromFile(null));
        }
    }
}
