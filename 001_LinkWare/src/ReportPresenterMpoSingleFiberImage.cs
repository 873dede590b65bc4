using System;
using System.Drawing;
using TesterInterfaceBase;


namespace LinkWare
{
    public class ReportPresenterMpoSingleFiberImage
    {
        /// <summary>
        /// Shared by every fiber model; the false argument is passed to ForReport.
        /// </summary>
        private static FiberImageOverlayDrawingTools s_fiberDrawingTools = FiberImageOverlayDrawingTools.ForReport(false);

        private int m_fiberNumberIndex;
        private int m_fiberCount;
        private string m_cableId;
        private FiberMpoImageSingle m_end1Image;
        private FiberMpoImageSingle m_end2Image;

        /// <summary>
        /// True if this object was constructed with a valid end 1 fiber test
        /// </summary>
        public bool ValidEnd1
        {
            get { return m_end1Image != null; }
        }

        /// <summary>
        /// True if this object was constructed with a valid end 2 fiber test
        /// </summary>
        public bool ValidEnd2
        {
            get { return m_end2Image != null; }
        }

        /// <summary>
        /// True if this object was constructed with a valid end 1 fiber test AND
        /// the result of the fiber test was not 'not-tested'
        /// </summary>
        public bool IsTestedEnd1
        {
            get { return ValidEnd1 && m_end1Image.Tested; }
        }

        /// <summary>
        /// True if this object was constructed with a valid end 2 fiber test AND
        /// the result of the fiber test was not 'not-tested'
        /// </summary>
        public bool IsTestedEnd2
        {
            get { return ValidEnd2 && m_end2Image.Tested; }
        }

        public bool IsTestedEnd(TesterInterfaceBase.FiberEnd end)
        {
            return end == TesterInterfaceBase.FiberEnd.End1 ? IsTestedEnd1 : IsTestedEnd2;
        }

        /// <summary>
        /// The label containing a fiber-number and the number of fibers 
        /// </summary>
        public String FiberNumberLabel
        {
            // Both numbers are 1-based for display. Example: index 2 of 12 gives fiber number 3
            // and count 12.
            get { return string.Format(TextLib.Txt.MPO_FIBER_NUMBER_LABEL, m_fiberNumberIndex + 1, m_fiberCount); }
        }

        /// <summary>
        /// The label containing cable-id and fiber-number index (+1)
        /// </summary>
        public String CableIDLabel
        {
            // Example: cable "C7" with index 0 gives "C7-01"; two-digit padding keeps labels
            // sortable up to 99.
            get { return string.Format("{0}-{1:D2}", m_cableId, m_fiberNumberIndex + 1); }
        }

        /// <summary>
        /// String suitable for end-1 test name in report, e.g. "End 1 Image"
        /// </summary>
        public String End1TestName
        {
            get { return TextLib.Txt.VISUAL_END1; }
        }

        /// <summary>
        /// String suitable for end-2 test name in report, e.g. "End 2 Image"
        /// </summary>
        public String End2TestName
        {
            get { return TextLib.Txt.VISUAL_END2; }
        }

        /// <summary>
        /// Inspection image or null if no image/undocumented
        /// </summary>
        public Image End1Image
        {
            get { return ValidEnd1 ? m_end1Image.Image : null; }
        }

        /// <summary>
        /// Inspection image or null if no image/undocumented
        /// </summary>
        public Image End2Image
        {
            get { return ValidEnd2 ? m_end2Image.Image : null; }
        }

        /// <summary>
        /// Inspection image with rings/defects/grid or null if no image/undocumented
        /// </summary>
        public Image End1ImageWithOverlays(bool defects, bool rings, bool grid)
        {
            return ValidEnd1 ? m_end1Image.ImageWithOverlays(defects, rings, grid, s_fiberDrawingTools) : null;
        }

        /// <summary>
        /// Inspection image with rings/defects/grid or null if no image/undocumented
        /// </summary>
        public Image End2ImageWithOverlays(bool defects, bool rings, bool grid)
        {
            return ValidEnd2 ? m_end2Image.ImageWithOverlays(defects, rings, grid, s_fiberDrawingTools) : null;
        }

        /// <summary>
        /// True if end1 image is tested but results are marked as document-only
        /// </summary>
        public bool IsEnd1DocumentOnly
        {
            get { return IsTestedEnd1 && m_end1Image.DocumentOnly; }
        }

        /// <summary>
        /// True if end2 image is tested but results are marked as document-only
        /// </summary>
        public bool IsEnd2DocumentOnly
        {
            get { return IsTestedEnd2 && m_end2Image.DocumentOnly; }
        }

        /// <summary>
        /// Result of end 1. ResultStatus will be 'NotSet' if no image
        /// </summary>
        public ResultStatus StatusEnd1
        {
            get { return null == m_end1Image ? ResultStatus.NotSet : m_end1Image.Status; }
        }

        /// <summary>
        /// Result of end 2. ResultStatus will be 'NotSet' if no image
        /// </summary>
        public ResultStatus StatusEnd2
        {
            get { return null == m_end2Image ? ResultStatus.NotSet : m_end2Image.Status; }
        }

        /// <summary>
        /// Which ever end is worst result overall status, or NotSet if both ends documented
        /// </summary>
        public ResultStatus Status
        {
            // Picks the lower enum value of the two ends. This treats lower ResultStatus values as
            // worse, so the enum order decides which end wins.
            get { return StatusEnd2 >= StatusEnd1 ? StatusEnd1 : StatusEnd2; }
        }

        /// <summary>
        /// String suitable for the statue column. "Not Tested" if not documented for the end
        /// </summary>
        public string StatusEnd1Text
        {
            get
            {
                if (!IsTestedEnd1)
                    return TextLib.Txt.UNTESTED;
                else if (IsEnd1DocumentOnly)
                    return " Document Only";
                else
                    return EnumString.Text(StatusEnd1);
            }
        }

        /// <summary>
        /// String suitable for the statue column. "Not Tested" if not documented for the end
        /// </summary>
        public string StatusEnd2Text
        {
            get
            {
                if (!IsTestedEnd2)
                    return TextLib.Txt.UNTESTED;
                else if (IsEnd2DocumentOnly)
                    return " Document Only";
                else
                    return EnumString.Text(StatusEnd2);
            }
        }

        /// <summary>
        /// String suitable for the statue column. "Not Tested" should never happen
        /// </summary>
        public string StatusText
        {
            get { return EnumString.Text(Status); }
        }

        /// <summary>
        /// Image indicating the worst result of either end, or a transparent null object if not tested
        /// </summary>
        public Image StatusImage
        {
            get 
            {
                // Null when Status is neither failing nor passing, e.g. NotSet; callers must
                // handle a missing image.
                return TesterInterfaceBase.EnumMapper.IsFailing(Status) ? LinkWare.Properties.Resources.fail_big : TesterInterfaceBase.EnumMapper.IsPassing(Status) ? LinkWare.Properties.Resources.pass_big : null;
            }
        }

        /// <summary>
        /// Aspec ratio of H to W for end-1 if the image is documented, else end-2's aspect ratio if that one is documented
        /// </summary>
        public float AspectRatio
        {
            // End1 signals "no image" with NaN, so End2 is used only when End1 has no image. End2
            // returns 1.0 when absent, so the result is never NaN.
            get { return !float.IsNaN(End1AspectRatio) ? End1AspectRatio : End2AspectRatio; }
        }

        /// <summary>
        /// Aspec ratio of H to W given by the Image.
        /// </summary>
        public float End1AspectRatio
        {
            get
            {
                var img = End1Image;
                return img == null ? float.NaN : (float)img.Height / (float)img.Width;
            }
        }

        /// <summary>
        /// Aspec ratio of H to W given by the Image.
        /// </summary>
        public float End2AspectRatio
        {
            get
            {
                var img = End2Image;
                // Unlike End1AspectRatio, this returns 1.0 rather than NaN when there is no image.
                return null == img ? 1.0f : (float)img.Height / (float)img.Width;
            }
        }

        /// <summary>
        /// Aspec ratio of H to W given by the Image.
        /// </summary>
        public float StatusImageAspectRatio
        {
            get
            {
                var img = StatusImage;
                return null == img ? 1.0f : (float)img.Height / (float)img.Width;
            }
        }

        /// <summary>
        /// constructor intended for use with per-fiber structuring of multi-fiber group test presentation model
        /// </summary>
        public ReportPresenterMpoSingleFiberImage(
            FiberMpoImageTest mpoImageEnd1,
            FiberMpoImageTest mpoImageEnd2,
            string cableId,
            int fiberNumberIndex,
            FiberImageDefectDrawingTools drawingTools)
        {
            m_cableId = cableId;
            m_fiberNumberIndex = fiberNumberIndex;
            // Uses the same End1-then-End2 precedence as the parent, so the "n of m" label agrees
            // with the number of models built.
            m_fiberCount = mpoImageEnd1?.FiberCount ?? mpoImageEnd2?.FiberCount ?? 0;

            // May be null...
            m_end1Image = mpoImageEnd1?.GetFiber(fiberNumberIndex);
            m_end2Image = mpoImageEnd2?.GetFiber(fiberNumberIndex);
        }
    }
}
