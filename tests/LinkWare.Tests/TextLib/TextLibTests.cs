/*
 * Checks that the Txt resource manager gives neutral strings under the invariant culture and
 * Swedish strings under sv-SE, and that it falls back to neutral text where no Swedish text
 * exists.
 */
using System.Globalization;
using TextLib;
using Xunit;

namespace LinkWare.Tests
{
    public class TextLibTests
    {
        [Fact]
        public void TxtResolvesNeutralAndSwedishText()
        {
            Assert.Equal("ABORT", Txt.ResourceManager.GetString("ABORT", CultureInfo.InvariantCulture));
            Assert.Equal("Export to USB...", Txt.ResourceManager.GetString("EXPORT_TO_USB", CultureInfo.InvariantCulture));
            Assert.Equal("Projektnamn", Txt.ResourceManager.GetString("PROJECT_NAME", new CultureInfo("sv-SE")));
            // a key without Swedish text falls back to the neutral resources
            Assert.Equal("ABORT", Txt.ResourceManager.GetString("ABORT", new CultureInfo("sv-SE")));
        }
    }
}
