/*
 * Holds the inspection result for one fiber of an MPO connector: defect counts per zone and defect
 * type, the fiber's cropped image and its size, a pass/fail status, a limit name and an overlay
 * set. The owning MPO test fills the image lazily through the Image setter and later disposes the
 * fiber through Dispose. ImageWithOverlays keeps its most recent rendering so that Dispose can
 * release it as well. IsMpo is fixed to true and Warning is fixed to NotSet.
 */
using System.Collections.Generic;
using System.Drawing;

namespace TesterInterfaceBase
{
    public class FiberMpoImageSingle :  ISingleFiberImageTest
    {

        public List<FiberImageDefectCount> CoreScratchCounts { get; set; }
        public List<FiberImageDefectCount> CoreGlobCounts { get; set; }
        public List<FiberImageDefectCount> CladdingScratchCounts { get; set; }
        public List<FiberImageDefectCount> CladdingGlobCounts { get; set; }
        public List<FiberImageDefectCount> AdhesiveScratchCounts { get; set; }
        public List<FiberImageDefectCount> AdhesiveGlobCounts { get; set; }
        public List<FiberImageDefectCount> ContactScratchCounts { get; set; }
        public List<FiberImageDefectCount> ContactGlobCounts { get; set; }


        public bool IsMpo { get { return true; } }
        public FiberImageTest.WarningType Warning { get { return FiberImageTest.WarningType.NotSet; } }

        /// <summary>
        /// Any defect type other than Scratch selects the glob list, and a zone outside the four
        /// handled cases returns null; the returned list is whatever was assigned to the property
        /// and may itself be null.
        /// </summary>
        public List<FiberImageDefectCount> DefectCounts(Zone zone, DefectType defectType)
        {
            switch (zone)
            {
                case Zone.Core:
                    return defectType == DefectType.Scratch ? CoreScratchCounts : CoreGlobCounts;

                case Zone.Cladding:
                    return defectType == DefectType.Scratch ? CladdingScratchCounts : CladdingGlobCounts;

                case Zone.Adhesive:
                    return defectType == DefectType.Scratch ? AdhesiveScratchCounts : AdhesiveGlobCounts;

                case Zone.Contact:
                    return defectType == DefectType.Scratch ? ContactScratchCounts : ContactGlobCounts;
            }

            return null;
        }


        private Image m_image;
        private Image m_imageWithOverlays;
        private Size m_size;
        private ResultStatus m_status;
        
        #region Accessors

        public FiberMpoImageSingle()
        {
            m_overlays = new FiberImageOverlays();
        }
        private FiberImageOverlays m_overlays;
        public FiberImageOverlays Overlays { get { return m_overlays; } }

        /// <summary>
        /// Releases both the source image and the last overlay rendering and nulls the fields, so a
        /// second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_image != null)
            {
                m_image.Dispose();
                m_image = null;
            }

            if (m_imageWithOverlays != null)
            {
                m_imageWithOverlays.Dispose();
                m_imageWithOverlays = null;
            }
        }

        public Size ImageSize 
        { 
            get { return m_size; } 
            set { m_size = value; } 
        }
        public Image Image 
        { 
            get { return m_image; } 
            set { m_image = value; } 
        }

        public bool Tested { get; set; }
      private string m_limit;
      private bool m_documentOnly;

      public ResultStatus Status
      {
          get{ return m_status;}
          set { m_status = value;}
      }
      public string LimitName { get { return m_limit; } set { m_limit = value; } }
      public bool DocumentOnly { get { return m_documentOnly; } set { m_documentOnly = value; } }


      #endregion

      #region Image 

      /// <summary>
      /// Draws on a fresh copy at scale 1.0 and leaves Image untouched; the image returned by the
      /// previous call is disposed here, so callers must not keep using it after asking again.
      /// </summary>
      public Image ImageWithOverlays(bool defects, bool rings, bool grid, FiberImageOverlayDrawingTools drawingTools)
        {
            Image image = new Bitmap(Image);
            Graphics graphics = Graphics.FromImage(image);            
            Overlays.Draw(graphics, drawingTools, 1.0f, rings, grid, defects);

            if (m_imageWithOverlays != null)
                m_imageWithOverlays.Dispose();

            m_imageWithOverlays = image;

            return image;
        }      
      #endregion
    } 
}
