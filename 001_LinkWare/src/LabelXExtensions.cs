using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace LinkWare
{
    public static class LabelXExtensions
    {
        // Used for BM label when showing what the current selection is
        // This requires the file path fit in the BM label so it needs to shrink the path
        //
        public static void FitPath(this LabelX labelX, string path)
        {
            // A null or empty path, or a null label, leaves the label unchanged.
            if (!string.IsNullOrEmpty(path) && labelX != null)
            {
                // ModifyString writes the shortened path into the string it is given, so a copy
                // keeps the caller's string intact. The returned size isn't needed.
                string p = string.Copy(path);
                Size sz = TextRenderer.MeasureText(p, labelX.Font, new Size(labelX.Width, 0), TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis);     // ModifyString to shorten path string with ellipsis (...)
                labelX.Text = p;
            }
        }
    }
}
