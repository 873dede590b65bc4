/*
 * Bundles the ring, grid and defect drawing tool sets used to paint a fiber image overlay, built
 * either for on-screen display or for a report.
 */
namespace TesterInterfaceBase
{
    public class FiberImageOverlayDrawingTools
    {
        /// <summary>
        /// These are public fields, so callers can swap any one tool set after construction.
        /// </summary>
        public FiberImageRingDrawingTools ZoneRings;
        public FiberImageGridDrawingTools Grid;
        public FiberImageDefectDrawingTools Defects;

        public static FiberImageOverlayDrawingTools ForDisplay(bool isMPO)
        {
            return CreateDrawingTools(false, isMPO);
        }

        public static FiberImageOverlayDrawingTools ForReport(bool isMPO)
        {
            return CreateDrawingTools(true, isMPO);
        }

        /// <summary>
        /// The same forReport flag chooses all three tool sets, so display and report styles are
        /// never mixed; isMPO reaches only the ring tools.
        /// </summary>
        private static FiberImageOverlayDrawingTools CreateDrawingTools(bool forReport, bool isMPO)
        {
            FiberImageRingDrawingTools rings = forReport ? FiberImageRingDrawingTools.ForReport(isMPO) : FiberImageRingDrawingTools.ForDisplay(isMPO);
            FiberImageGridDrawingTools grid = forReport ? FiberImageGridDrawingTools.ForReport() : FiberImageGridDrawingTools.ForDisplay();
            FiberImageDefectDrawingTools defects = forReport ? FiberImageDefectDrawingTools.ForReport() : FiberImageDefectDrawingTools.ForDisplay();
            return new FiberImageOverlayDrawingTools(rings, grid, defects);
        }

        public FiberImageOverlayDrawingTools(FiberImageRingDrawingTools zoneRings, FiberImageGridDrawingTools grid, FiberImageDefectDrawingTools defects)
        {
            ZoneRings = zoneRings;
            Grid = grid;
            Defects = defects;
        }
    }
}
