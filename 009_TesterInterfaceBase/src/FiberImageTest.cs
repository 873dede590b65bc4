/*
 * Holds one inspection image together with sensor size, scale, center, warning, ring diameters and
 * a defect list. The image is set either directly or by decoding raw bytes into an independent
 * bitmap, and Dispose releases it. The ring getters delegate to a FiberImageRings object that is
 * never null. The brief carries only type and status.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Encapsulates an image taken by the real-time inspection probe.
    /// </summary>
    public class FiberImageTest : ResultTest
    {
        /// <summary>
        /// Any end other than End2 maps to the ImageEnd1 test id.
        /// </summary>
        public FiberImageTest(FiberEnd end)
            : base(end == FiberEnd.End2 ? TestID.ImageEnd2 : TestID.ImageEnd1)
        {
            m_image = null;
            this.ImagePixelsWidth = this.ImagePixelsHeight = 0;
            m_limitName = "";
            m_defects = new List<FiberImageDefectAbstract>();
            m_rings = new FiberImageRings(0, 0, 0, 0);
        }

        /// <summary>
        /// Write-only. Bytes that are not a supported image format make Image.FromStream throw, and
        /// in that case m_image keeps its previous value.
        /// </summary>
        public byte[] RawImageData
        {
            set
            {
                // The stream is disposed right after decoding. The decoded image is copied into a
                // bitmap that does not depend on the source stream.
                using (MemoryStream ms = new MemoryStream(value))
                using (Image decoded = Image.FromStream(ms))
                {
                    m_image = new Bitmap(decoded);
                }
            }
        }

        public Image Image
        {
            get { return m_image; }
            // The caller's instance is stored as it is, and Dispose will later dispose that same
            // object.
            set { m_image = value; }
        }

        /// <summary>
        /// The field is set to null after disposal, so Image then returns null and a repeated call
        /// does nothing.
        /// </summary>
        public override void Dispose()
        {
            if (m_image != null)
            {
                m_image.Dispose();
                m_image = null;
            }
        }

        // sensor dimensions
        public int ImagePixelsWidth
        {
            get { return m_width; }
            set { m_width = value; }
        }
        public int ImagePixelsHeight
        {
            get { return m_height; }
            set { m_height = value; }
        }

        public float PixelsPerMicron
        {
            get { return m_pixelsPerMicron; }
            set { m_pixelsPerMicron = value; }
        }

        public bool Show400Scale
        {
            get { return m_show400Scale; }
            set { m_show400Scale = value; }
        }

        #region Interferometer Results

        #region Analysis Limits

        public String LimitName
        {
            get { return m_limitName; }
            set { m_limitName = value; }
        }

        #endregion

        #endregion

        #region FIS Results

        #region Image Ring Results
        public int CenterX
        {
            get { return m_xCenter; }
            set { m_xCenter = value; }
        }
        public int CenterY
        {
            get { return m_yCenter; }
            set { m_yCenter = value; }
        }
        public bool ValidCenter
        {
            // Both coordinates must be positive. The fields default to 0 and are not set in the
            // constructor, so a new instance reports no valid center.
            get { return (m_xCenter > 0 && m_yCenter > 0); }
        }

        public FiberImageTest.WarningType Warning
        {
            get { return m_warning; }
            set { m_warning = value; }
        }

        public bool HasCoreRing => m_rings.HasCore;

        public bool HasRings => m_rings.NotEmpty;

        public FiberImageRings Rings
        {
            // Write-only; null is replaced by an all-zero rings object, so the delegating getters
            // below always have an instance to read.
            set { m_rings = value ?? new FiberImageRings(0, 0, 0, 0); }
        }

        public int Core => m_rings.CoreDiameterMicrons;

        public int Cladding => m_rings.CladdingDiameterMicrons;

        public int Adhesive => m_rings.AdhesiveDiameterMicrons;

        public int Contact => m_rings.ContactDiameterMicrons;

        public string CoreText => m_rings.CoreText;

        public string CladdingText => m_rings.CladdingText;

        public string AdhesiveText => m_rings.AdhesiveText;

        public string ContactText => m_rings.ContactText;

        #endregion

        #region Defects

        public int DefectCount { get { return m_defects.Count; } }

        public List<FiberImageDefectAbstract> Defects { get { return m_defects; } }
        /// <summary>
        /// Null defects are skipped.
        /// </summary>
        public void AddDefect(FiberImageDefectAbstract defect)
        {
            if (defect != null)
            {
                m_defects.Add(defect);
            }
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public FiberImageDefectAbstract GetDefect(int i)
        {
            if (i < 0 || i >= m_defects.Count)
            {
                return null;
            }

            return m_defects[i];
        }
        #endregion

        #endregion

        protected override TestBrief GenerateBrief()
        {
            // The brief uses the base status and holds no measurements.
            return new TestBrief(m_testType, 0) { TestStatus = m_status };
        }

        #region private objects

        Image m_image;
        int m_width;
        int m_height;
        float m_pixelsPerMicron;
        bool m_show400Scale;

        List<FiberImageDefectAbstract> m_defects;

        String m_limitName;

        int m_xCenter;
        int m_yCenter;
        public WarningType m_warning;

        FiberImageRings m_rings;

        #endregion

        #region enums

        public enum WarningType
        {
            NotSet = 0,
            Dirty,
            Blurry,
            Other
        };
        #endregion
    }
}
