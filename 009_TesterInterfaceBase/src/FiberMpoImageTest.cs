/*
 * Represents an image-based MPO end-face test: one composite image of the whole connector plus
 * per-fiber results added through AddFiber. The constructor takes the composite image away from
 * the source FiberImageTest, and this object then owns it along with every fiber it holds, all
 * released by Dispose. Per-fiber images are cut out of the composite on first request, using fiber
 * centres from the composite overlays. Overlay renderings of the composite are cached so that only
 * the latest one stays alive, and the pass and fail counts derive from the fibers' statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace TesterInterfaceBase
{
    public class FiberMpoImageTest : ResultTest, IMpoTest
    {        
        private MpoConfig m_mpoConfig;
        private Image m_compositeRawImage;
        private Image m_compositeOverlaysImage;
        private List<FiberMpoImageSingle> m_fibers;
        private FiberImageTest.WarningType m_warning;
        private FiberMpoImageOverlays m_overlays;
        private SortedWavelengthList m_wavelengths;

        public FiberMpoImageTest(FiberImageTest compositeImageTest, bool end1, MpoConfig config) : base(getTestID(end1))
        {
            // take ownership of image
            m_compositeRawImage = compositeImageTest.Image;
            // Clearing the source's reference leaves this test as the only holder of the image,
            // which Dispose here releases.
            compositeImageTest.Image = null;            

            m_warning = compositeImageTest.Warning;
            m_mpoConfig = config;
            // The capacity comes from the config's fiber count, but the list starts empty;
            // FiberCount reflects only fibers actually added.
            m_fibers = new List<FiberMpoImageSingle>(m_mpoConfig.FiberCount);

            m_overlays = new FiberMpoImageOverlays();
            
        }
        public float GetWavelength(int wlIdx)
        {
            return m_wavelengths.GetWavelength(wlIdx);
        }

        private static TestID getTestID(bool end1) 
        { 
            return end1 ? TestID.ImageMpoEnd1 : TestID.ImageMpoEnd2; 
        }


        /// <summary>
        /// Image based MPO test for a single fiber is mapped to ImageEnd1 or ImageEnd2, whereas
        /// MPO image based mapped to ImageMpoEnd1 or ImageMpoEnd2
        /// </summary>
        public TestID TestTypeForLabeling
        {
            get
            {
                // The MPO ID is remapped only when the config is single-fiber: ImageMpoEnd2
                // becomes ImageEnd2 and any other ID becomes ImageEnd1.
                return   m_mpoConfig.MultiFiber? m_testType : (m_testType == TestID.ImageMpoEnd2) ?TestID.ImageEnd2 : TestID.ImageEnd1;
            }
        }

        public override void Dispose()
        {
            if (m_compositeRawImage != null)
            {
                m_compositeRawImage.Dispose();
                m_compositeRawImage = null;
            }

            if (m_compositeOverlaysImage != null)
            {
                m_compositeOverlaysImage.Dispose();
                m_compositeOverlaysImage = null;
            }


            for (int i = 0; i < m_fibers.Count; i++)
            {
                if (m_fibers[i] != null)
                {
                    m_fibers[i].Dispose();
                    m_fibers[i] = null;
                }
            }

            // Replacing the list after disposing its items leaves FiberCount at zero and makes
            // GetFiber return null for every index.
            m_fibers = new List<FiberMpoImageSingle>();
        }

        /// <summary>
        /// Counts fibers actually added, which can differ from Config.MultiFiber, the value used
        /// for labeling.
        /// </summary>
        public bool MultiFiber  { get { return FiberCount > 1; } }
        
        public string LimitName { get; set; }

        public void AddFiber(FiberMpoImageSingle fiber)
        {
            m_fibers.Add(fiber);
        }

        public FiberMpoImageOverlays Overlays
        {
            get { return m_overlays; }
        }
        
        public Image CompositeImage 
        {
            get { return m_compositeRawImage; }
        }

        public Image CompositeWithOverlays(Size renderSize, FiberMpoImageOverlayDrawingTools drawingTools)
        {
            if (m_compositeRawImage == null)
                return null;
            Image image = new Bitmap(m_compositeRawImage, renderSize);

            // Overlays are stored in composite pixel coordinates, so they are scaled by the width
            // ratio; for example, a 1280-pixel-wide composite rendered 640 wide gives a scale of
            // 0.5.
            float scale = (float) renderSize.Width / (float) m_compositeRawImage.Width;

            Graphics graphics = Graphics.FromImage(image);
            m_overlays.Draw(graphics, drawingTools, scale);
            
            // The previous rendering is disposed, so an image returned by an earlier call must not
            // be used after this one.
            if (m_compositeOverlaysImage != null)
                m_compositeOverlaysImage.Dispose();

            m_compositeOverlaysImage = image;
            
            return image;
        }        
        public MpoConfig Config { get { return m_mpoConfig; }}

        public FiberMpoImageSingle GetFiber(int i)
        {            
            // An index outside the added fibers yields null instead of throwing.
            FiberMpoImageSingle fiber = (i >= 0 && i < m_fibers.Count) ? m_fibers[i] : null;

            if (fiber != null && fiber.Image == null)
            {
                Size fiberImageSize = fiber.ImageSize;
                Point fiberCenter = m_overlays.GetFiberCenterOnCompositePixels(i);
                // The crop rectangle is centred on the fiber's composite position and rounded to
                // the nearest pixel: a centre of (400, 300) and a 200 by 150 image give an origin
                // of (300, 225).
                int fiberImageTop = (int)((float)(fiberCenter.X - fiberImageSize.Width / 2.0f) + 0.5f);
                int fiberImageLeft = (int)((float)(fiberCenter.Y - fiberImageSize.Height / 2.0f) + 0.5f);
                Rectangle fiberRectangle = new Rectangle(fiberImageTop, fiberImageLeft, fiberImageSize.Width, fiberImageSize.Height);

                // The crop is taken from a temporary Bitmap copy of the composite, which is
                // disposed once the clone exists; the clone is stored in the fiber, so later calls
                // reuse it.
                Bitmap compositeBMP = new Bitmap(m_compositeRawImage);                
                fiber.Image = compositeBMP.Clone(fiberRectangle, compositeBMP.PixelFormat);      
                compositeBMP.Dispose();          
            }

            return fiber;
        }

        /// <summary>
        /// Sets this test to PassAcceptable and rewrites every failing fiber status to
        /// PassAcceptable, leaving passing and other statuses as they are.
        /// </summary>
        public void UpdateFailStatus()
        {
            // Determine Fail column futher down the stream
            Status = ResultStatus.PassAcceptable;
            for (int i = 0; i < m_fibers.Count; i++)
            {
                FiberMpoImageSingle fiber = m_fibers[i];
                if (fiber != null)
                {
                    if( EnumMapper.IsFailing(fiber.Status) )
                        fiber.Status = ResultStatus.PassAcceptable;                                   
                }
            }
        }
        public FiberImageTest.WarningType Warning { get { return m_warning; } }
      
      #region Accessors
        public int FiberCount
        {
            get { return m_fibers == null ? 0 : m_fibers.Count;  }            
        }

        public int PassCount
        {
            get 
            {
                int count = 0;
               foreach (FiberMpoImageSingle fiber in m_fibers)
                {
                    if (EnumMapper.IsPassing(fiber.Status))
                        ++count; 
                }                
               return count;
            }
        }

        public int FailCount
        {
            get 
            {
                int count = 0;
               foreach (FiberMpoImageSingle fiber in m_fibers)
                {
                    if (EnumMapper.IsFailing(fiber.Status))
                        ++count;
                }   
               return count;
            }           
        }
        #endregion       

        public int HitTest(Point scaledPt, float scale)
        {
            // Divides by the display scale and rounds to map the clicked point back to composite
            // pixels; at scale 0.5, a click at (100, 50) tests (200, 100).
            Point unscaledPt = new Point((int)((float)scaledPt.X / scale + 0.5f),
                                         (int)((float)scaledPt.Y / scale + 0.5f));

            // Returns the index of the first outline box containing the point, in OutlineBoxes
            // order, or -1 when none does.
            for (int i = 0; i < m_overlays.OutlineBoxes.Count; i++)
            {
                FiberImageOutline boundingBox = m_overlays.OutlineBoxes[i];
                if (boundingBox.HitTest(unscaledPt))
                {
                    return i;
                }
            }

            return -1;
        }

        #region Brief
        protected override TestBrief GenerateBrief()
        {
            // The brief carries only the overall status, with no individual measurements.
            TestBrief brief = new TestBrief(TestType, 1);
            brief.TestStatus = this.Status; 
            return brief;
        }
        #endregion

        public static Color UNTESTED_COLOR = Color.FromArgb(61, 91, 142);
        public static Color DOCUMENT_ONLY_COLOR =  Color.FromArgb(61, 91, 142);
        public static Color RING_COLOR = Color.FromArgb(255, 238, 0);
    }
}
