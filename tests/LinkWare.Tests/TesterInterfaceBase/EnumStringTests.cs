/*
 * Checks that EnumString.Text returns the display strings from Txt, including an OTDR splitter's
 * ratio suffix.
 */
using TesterInterfaceBase;
using TextLib;
using Xunit;

namespace LinkWare.Tests
{
    public class EnumStringTests
    {
        [Fact]
        public void Text_ReadsTheDisplayTextFromTxt()
        {
            Assert.Equal(Txt.PASS_ACCEPTABLE, EnumString.Text(ResultStatus.PassAcceptable));
            // A splitter with ratio 32 gets " 1x32" appended; a splice ignores the ratio argument.
            Assert.Equal(Txt.EVENT_SPLITTER + " 1x32", EnumString.Text(OtdrEvent.EventType.Splitter, 32));
            Assert.Equal(Txt.EVENT_SPLICE, EnumString.Text(OtdrEvent.EventType.Splice, 0));
        }
    }
}
