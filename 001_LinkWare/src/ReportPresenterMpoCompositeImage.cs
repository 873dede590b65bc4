using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare
{
    public class ReportPresenterMpoCompositeImage
    {
         /// <summary>
         /// One set of overlay tools is shared by all instances.
         /// </summary>
         private static FiberMpoImageOverlayDrawingTools s_mpoDrawingTools = FiberMpoImageOverlayDrawingTools.ForReport();

        private FiberMpoImageTest m_mpoTest;
        private ReportPresenterMpoImageHeader m_testHeader;
        private FiberImageTextDrawingTools m_fontsFiberNumber;

        /// <summary>
        /// True if a test was given (iow this is a valid image after all)
        /// </summary>
        public bool Valid
        {
            get { return null != m_mpoTest; }
        }

        /// <summary>
        /// The image composite without overlays (not Valid if null image returned)
        /// </summary>
        public Image Image
        {
            get { return Valid ? m_mpoTest.CompositeImage : null; }
        }

        /// <summary>
        /// The image composite with overlays (not Valid if null image returned)
        /// </summary>
        public Image ImageWithOverlays(System.Drawing.Size renderSize)
        {
            return Valid ? m_mpoTest.CompositeWithOverlays(renderSize, s_mpoDrawingTools) : null;
        }

        /// <summary>
        /// The underlying test object (image)
        /// </summary>
        public IMpoTest Test
        {
            get { return m_mpoTest; }
        }

        /// <summary>
        /// The test header built in the constructor
        /// </summary>
        public ReportPresenterMpoImageHeader TestHeader
        {
            get { return m_testHeader; }
        }

        /// <summary>
        /// Passed-thru from underlying test (mpo config)
        /// </summary>
        public MpoConfig Config
        {
            get { return Valid ? m_mpoTest.Config : null; }
        }

        /// <summary>
        /// Passed-thru from underlying test
        /// </summary>
        public ResultStatus Status
        {
            get { return Valid ? m_mpoTest.Status : ResultStatus.NotSet; }
        }

        /// <summary>
        /// Image aspect-ratio (h to w) used when rendering presentation to a correct size
        /// </summary>
        public float HtoW_AspectRatio
        {
            get
            {
                var img = Image;
                // Returns 1.0 when there is no image, so layout still reserves a square area. A
                // zero-width image would give infinity or NaN.
                return null == img ? 1.0f : (float)img.Height / (float)img.Width;
            }
        }

        /// <summary>
        /// Constructor will only skip creating the test-header presentation model if
        /// given a null test
        /// </summary>
        /// <param name="mpoTest">Composite image containing one or more fibers</param>
        /// <param name="fontsFiberNumber">Some overlays draw a fiber number</param>
        public ReportPresenterMpoCompositeImage(FiberMpoImageTest mpoTest, FiberImageTextDrawingTools fontsFiberNumber)
        {
            m_mpoTest = mpoTest;

            // Test header will not be valid when this is true, else is valid
            if (null != m_mpoTest)
            {
                // Brief and its MetaData are dereferenced without checks, so a non-null test must
                // carry both.
                m_testHeader = new ReportPresenterMpoImageHeader(
                    mpoTest.Config,
                    mpoTest.Brief.MetaData,
                    mpoTest.TestTypeForLabeling,
                    mpoTest.Status);
            }

            // Stored, but nothing shown here reads it; ImageWithOverlays uses the static tools.
            m_fontsFiberNumber = fontsFiberNumber;
        }
    }
}
