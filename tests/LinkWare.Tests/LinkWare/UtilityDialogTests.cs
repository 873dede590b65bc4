using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LinkWare;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// Tester utilities: the screen dump a tester sends in pixel-map form (DisplayDialog), and the
    /// cable ID sequence the ID list and rename dialogs build.
    /// </summary>
    public class UtilityDialogTests
    {
        private static MemoryStream Dump(string header, params byte[] samples)
        {
            MemoryStream ms = new MemoryStream();
            byte[] h = Encoding.ASCII.GetBytes(header);
            ms.Write(h, 0, h.Length);
            ms.Write(samples, 0, samples.Length);
            ms.Position = 0;
            return ms;
        }

        [Fact]
        public void ScreenDumpPixelMapGivesTheTestersPicture()
        {
            // 2 x 1 pixels with a comment line and samples up to 15: red, then mid grey.
            using (MemoryStream ms = Dump("P6\n# tester display\n2 1\n15\n", 15, 0, 0, 5, 5, 5))
            using (PixelMap.PixelMap map = new PixelMap.PixelMap(ms))
            {
                Assert.Equal(new Size(2, 1), map.BitMap.Size);
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), map.BitMap.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.FromArgb(85, 85, 85).ToArgb(), map.BitMap.GetPixel(1, 0).ToArgb());
            }
        }

        [Fact]
        public void ScreenDumpCutShortIsRefused()
        {
            using (MemoryStream ms = Dump("P6 2 2 255 ", 1, 2, 3, 4))
            {
                Assert.Throws<EndOfStreamException>(() => new PixelMap.PixelMap(ms));
            }
        }

        [Fact]
        public void CableIdSequenceCarriesIntoTheNextDigit()
        {
            using (CableIdSequenceDialog dlg = new CableIdSequenceDialog())
            {
                dlg.MaxChars = 10;
                dlg.MaxIds = 100;
                dlg.Shown += (s, e) => ((Form)s).AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, dlg.ShowDialog("A08", "A12"));
                Assert.Equal(new List<string> { "A08", "A09", "A10", "A11", "A12" }, dlg.IdList);
            }
        }
    }
}
