using System.Drawing;
using System.Collections.Generic;
using TesterInterfaceBase;


namespace LinkWare
{
    /// <summary>
    /// Provides presentation models of the given MPO image test objects, suitable for
    /// subsequent rendering in whatever manner.
    /// </summary>
    public class ReportPresenterMpoImage
    {
        // Test summary model
        private ReportPresenterMpoSummary m_summary;

        // End 1 and End 2 composite image models
        private ReportPresenterMpoCompositeImage m_imageEnd1;
        private ReportPresenterMpoCompositeImage m_imageEnd2;

        // End 1 and 2 pass/fail models, each end with 0 or more fibers
        private List<ReportPresenterMpoSingleFiberImage> m_singleFiberImages;

        /// <summary>
        /// True when rendering to fixed-width text; Graphical and Indent depend on it.
        /// </summary>
        private bool m_textOutputType;

        /// <summary>
        /// True if the End 1 composite image model is valid
        /// </summary>
        public bool HasImageEnd1
        {
            // Never null: the constructor always creates both composite models, even for a missing
            // end, so Valid is safe to read.
            get { return CompositeImageEnd1.Valid; }
        }

        /// <summary>
        /// True if the End 2 composite image model is valid
        /// </summary>
        public bool HasImageEnd2
        {
            get { return CompositeImageEnd2.Valid; }
        }

        /// <summary>
        /// Test summary, applicable to all ends and fibers
        /// </summary>
        public ReportPresenterMpoSummary Summary
        {
            get { return m_summary; }
        }

        /// <summary>
        /// Composite image model for End1 or null if none/invalid/undocumented
        /// </summary>
        public ReportPresenterMpoCompositeImage CompositeImageEnd1
        {
            get { return m_imageEnd1; }
        }

        /// <summary>
        /// Composite image model for End2 or null if none/invalid/undocumented
        /// </summary>
        public ReportPresenterMpoCompositeImage CompositeImageEnd2
        {
            get { return m_imageEnd2; }
        }

        /// <summary>
        /// List of per-fiber pass/fail models. Will be an empty list if only
        /// 'CompositeImageEnd1' and/or 'CompositeImageEnd2' are non-null
        /// </summary>
        public List<ReportPresenterMpoSingleFiberImage> SingleImage
        {
            get { return m_singleFiberImages; }
        }

        /// <summary>
        /// The number of fibers present. If zero, then the mentioned composite models
        /// are likely non-zero/valid and should be rendered instead
        /// </summary>
        public int FiberCount
        {
            // The list is always created in the constructor, so the null check only guards against
            // future changes.
            get { return null == m_singleFiberImages ? 0 : m_singleFiberImages.Count; }
        }

        /// <summary>
        /// True if more than 1 fiber present in the per-fiber pass/fail list
        /// </summary>
        public bool MultiFiber
        {
            get { return FiberCount > 1; }
        }

        /// <summary>
        /// True for models constructed for Graphical output type
        /// </summary>
        public bool Graphical
        {
            // Images appear only when output is graphical and the user setting allows them; text
            // output never gets images.
            get { return !m_textOutputType && MySettings.FiberShowImages; }
        }

        /// <summary>
        /// Indent size based on render for text or graphics output type
        /// </summary>
        public float Indent
        {
            // Text output indents by 1.0 and graphics by 0.5, in the renderer's units.
            get { return m_textOutputType ? 1.0f : 0.5f; }
        }

        /// <summary>
        /// User configuration attribute
        /// </summary>
        public bool ShowDefects
        {
            get { return MySettings.ShowImageDefectsOnReport; }
        }

        /// <summary>
        /// User configuration attribute
        /// </summary>
        public bool ShowRings
        {
            get { return MySettings.ShowImageRingsOnReport; }
        }

        /// <summary>
        /// User configuration attribute
        /// </summary>
        public bool ShowGrid
        {
            // The grid is drawn only together with rings; turning rings off hides it whatever the
            // grid setting is.
            get { return ShowRings ? MySettings.ShowImageGridOnReport : false; }
        }

        /// <summary>
        /// Text (from resources) to be used in the 'with defects' image description
        /// </summary>
        public string ImageWithDefectsText
        {
            get { return TextLib.Txt.DEFECTS; }
        }

        /// <summary>
        /// Text (from resources) to be used in the 'raw' image description
        /// </summary>
        public string ImageRawText
        {
            get { return TextLib.Txt.RAW_IMAGE; }
        }

        /// <summary>
        /// Creates a multi-fiber group test presentation model (suitable for later graphical or text rendering)
        /// </summary>
        /// <param name="testRec">Result whose interface may contain end1, end2 or both image tests</param>
        /// <param name="textOutputType">True for text/fixed-width or false for graphics output render type</param>
        public ReportPresenterMpoImage(TesterInterfaceBase.TestRecord testRec, bool textOutputType)
        {
            m_textOutputType = textOutputType;

            // Any missing link (null record, no MPO interface, missing end) becomes null here, so
            // either end may be absent.
            var mpoImageResult = testRec?.GetMpoImageInterface();
            var mpoImageTestEnd1 = mpoImageResult?.GetMpoImageTest(FiberEnd.End1);
            var mpoImageTestEnd2 = mpoImageResult?.GetMpoImageTest(FiberEnd.End2);

            // assume end 1 and 2 configured for common end type, use either...
            var mpoConfig = mpoImageTestEnd1?.Config ?? mpoImageTestEnd2?.Config;

            // McableID should be common for all tests involved, use either's from
            // meta data
            var mcableID = testRec?.GetMetaData()?.GetCableID() ?? ""; 

            // Build up a list of IMpoTest (both end1, end 2 derived from IMpoTest)
            List<IMpoTest> mpoTests = new List<IMpoTest>();
            // Order is End1 then End2, so the summary lists End1's line first.
            if (null != mpoImageTestEnd1)
                mpoTests.Add(mpoImageTestEnd1);
            if (null != mpoImageTestEnd2)
                mpoTests.Add(mpoImageTestEnd2);

            // Overlay drawing parameters
            FiberImageTextDrawingTools fontsByImageSize = new FiberImageTextDrawingTools(
                new Font("Arial", 6f), new Font("Arial", 12f), new Font("Arial", 16f), Brushes.White);

            // Composite images, one for each end...
            m_imageEnd1 = new ReportPresenterMpoCompositeImage(mpoImageTestEnd1, fontsByImageSize);
            m_imageEnd2 = new ReportPresenterMpoCompositeImage(mpoImageTestEnd2, fontsByImageSize);

            // Summary metrics to be presented on the report, page 1
            m_summary = new ReportPresenterMpoSummary(mpoTests, mpoConfig);

            // Size for fiber count
            int fiberCount = mpoImageTestEnd1?.FiberCount ?? mpoImageTestEnd2?.FiberCount ?? 0;
            m_singleFiberImages = new List<ReportPresenterMpoSingleFiberImage>(fiberCount); 

            // Scaling for single fiber defect overlays...
            FiberImageDefectDrawingTools pfTools = FiberImageDefectDrawingTools.CreateDefaultToolsForReport();

            // In case the interface indicates is not mult-fiber, list will be zero length
            for (int i=0; i < fiberCount; i++)
                m_singleFiberImages.Add(new ReportPresenterMpoSingleFiberImage(mpoImageTestEnd1, mpoImageTestEnd2, mcableID, i, pfTools));
        }

        /// <summary>
        /// True if the specified fiber can/should be displayed with overlays such as ring maps.
        /// </summary>
        /// <param name="end">Which end to test for</param>
        /// <param name="fiberIndex">Which fiber within the fiber-count (default 0)</param>
        public bool ShowImagesWithOverlays(TesterInterfaceBase.FiberEnd end, int fiberIndex = 0)
        {
            // An out-of-range index returns false instead of throwing.
            if (0 <= fiberIndex && fiberIndex < SingleImage.Count)
            {
                if (SingleImage[fiberIndex].IsTestedEnd(end))
                {
                    // Rings are always worth drawing on a tested fiber; defect overlays are
                    // skipped for document-only results, which have no pass/fail grading.
                    if (ShowRings)
                        return true;

                    if (ShowDefects)
                        return ! (end == TesterInterfaceBase.FiberEnd.End1 ? SingleImage[fiberIndex].IsEnd1DocumentOnly : SingleImage[fiberIndex].IsEnd2DocumentOnly);
                }
            }

            return false;
        }
    }
}
