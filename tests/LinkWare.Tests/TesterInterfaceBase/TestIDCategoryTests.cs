using TesterInterfaceBase;
using Xunit;

namespace LinkWare.Tests
{
    public class TestIDCategoryTests
    {
        // The detail dialog picks each tab's page by the category of the tab's test id, and the
        // subset enums are cast to TestID, so both must hold for the ids the dialog uses.
        [Fact]
        public void TabIds_GetTheCategoryOfTheirPage_AndSubsetValuesStayTestIDs()
        {
            Assert.Equal(TestIDCategory.MpoLossSummary, EnumMapper.TestTypeToCategory(TestID.MpoLossSummary));
            Assert.Equal(TestIDCategory.FiberMpoLoss, EnumMapper.TestTypeToCategory(TestID.MpoLossEnd2));
            Assert.Equal(TestIDCategory.CableTestWiremap, EnumMapper.TestTypeToCategory(TestID.CableWiremap));
            Assert.Equal(TestIDCategory.NotSet, EnumMapper.TestTypeToCategory(TestID.Cable));
            Assert.Equal(TestID.AlPxTalk, (TestID)TestIDFrequency.AlPxTalk);
            Assert.Equal(TestID.WideBandNoise, (TestID)TestIDScalar.WideBandNoise);
            Assert.Equal(TestID.Loss3, (TestID)TestIDFiber.Loss3);
        }
    }
}
