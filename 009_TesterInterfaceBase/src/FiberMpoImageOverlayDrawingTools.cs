/*
 * Bundles the pass/fail ring, rectangular outline and fiber-number text tool sets for an MPO image
 * overlay, built either for display or for a report.
 */
namespace TesterInterfaceBase
{
    public class FiberMpoImageOverlayDrawingTools
    {
        /// <summary>
        /// These are public, mutable fields; the constructor stores the given instances as they
        /// are, without checking them for null.
        /// </summary>
        public FiberImagePassFailRingDrawingTools PassFailRings;
        public FiberImageOutlineDrawingTools RectangularOutline;
        public FiberImageTextDrawingTools FiberNumber;

        public static FiberMpoImageOverlayDrawingTools ForDisplay()
        {
            return CreateDrawingTools(false);
        }

        public static FiberMpoImageOverlayDrawingTools ForReport()
        {
            return CreateDrawingTools(true);
        }

        /// <summary>
        /// All three tool sets follow the one forReport flag; there is no MPO flag here, since none
        /// of these tool factories takes an argument.
        /// </summary>
        private static FiberMpoImageOverlayDrawingTools CreateDrawingTools(bool forReport)
        {
            FiberImagePassFailRingDrawingTools ringTools = forReport ? FiberImagePassFailRingDrawingTools.ForReport() : FiberImagePassFailRingDrawingTools.ForDisplay();
            FiberImageOutlineDrawingTools rectOutline = forReport ? FiberImageOutlineDrawingTools.ForReport() : FiberImageOutlineDrawingTools.ForDisplay();
            FiberImageTextDrawingTools fiberNumber = forReport ? FiberImageTextDrawingTools.ForReport() : FiberImageTextDrawingTools.ForDisplay();
            return new FiberMpoImageOverlayDrawingTools(ringTools, rectOutline, fiberNumber);
        }

        public FiberMpoImageOverlayDrawingTools(FiberImagePassFailRingDrawingTools passFailRings, FiberImageOutlineDrawingTools rectOutline, FiberImageTextDrawingTools fiberNumber)
        {
            PassFailRings = passFailRings;
            RectangularOutline = rectOutline;
            FiberNumber = fiberNumber;
        }
    }
}
