/*
 * Holds the overlay geometry laid on fiber end-face images and draws it onto a Graphics with the
 * tool sets from ResultDrawingTools. Positions are stored in unscaled image pixels and ring sizes
 * in microns with a pixels-per-micron factor. Every Draw multiplies by scale and rounds to whole
 * pixels, so one model serves any zoom. FiberImageOverlays combines zone rings, a grid and defects
 * for a single fiber. FiberMpoImageOverlays keeps parallel per-fiber rings, number labels and
 * outline boxes for a multi-fiber composite, where the fiber index links all three. Shapes are
 * skipped rather than failing when graphics, tools, pens or scale are missing or not positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace TesterInterfaceBase
{
    /*
     *  FiberMpoImageOverlays  class -----------------------------------------------------------
     */

    public class FiberMpoImageOverlays
    {
        /// <summary>
        /// One pass/fail ring per fiber, added in the same order as the outline boxes, so both
        /// share the fiber index.
        /// </summary>
        private FiberMPOImagePassFailRings m_passFailRings;
        private List<FiberImageOutline> m_outlineBoxes;
        private List<FiberImageTextOverlay> m_fiberNumbers;
        /// <summary>
        /// Index into m_outlineBoxes of the fiber to highlight. -1 means none is selected.
        /// </summary>
        private int m_selectedFiberIndex;

        public FiberMpoImageOverlays()
        {
            m_passFailRings = new FiberMPOImagePassFailRings();
            m_outlineBoxes = new List<FiberImageOutline>();
            m_fiberNumbers = new List<FiberImageTextOverlay>();
            m_selectedFiberIndex = -1;
        }

        /// <summary>
        /// NotSet results still get a ring, but a hidden one. This keeps ring positions aligned
        /// with fiber indices, and the ring center stays available through
        /// GetFiberCenterOnCompositePixels.
        /// </summary>
        public void AddPassFailRing(Point center, int diameterMicrons, float pixelsPerMicron, ResultStatus status)
        {
            bool show = status != ResultStatus.NotSet;
            m_passFailRings.AddRing(center, diameterMicrons, pixelsPerMicron, status, show);
        }

        public void AddOutlineBox(Rectangle outlineRectPixels)
        {
            m_outlineBoxes.Add(new FiberImageOutline(outlineRectPixels));
        }

        /// <summary>
        /// Returns the live list, so callers can hit-test or change boxes in place.
        /// </summary>
        public List<FiberImageOutline> OutlineBoxes { get { return m_outlineBoxes; } }

        /// <summary>
        /// upperCenter is the top middle of the label in unscaled pixels. widthPixels is the room
        /// available and, once scaled, chooses the font size.
        /// </summary>
        public void AddFiberNumber(string text, Point upperCenter, int widthPixels)
        {
            m_fiberNumbers.Add( new FiberImageTextOverlay(text, upperCenter, widthPixels) );
        }

        /// <summary>
        /// Values outside 0 to Count-1 just suppress the highlight in Draw.
        /// </summary>
        public int SelectedFiberIndex { set { m_selectedFiberIndex = value; } }
        /// <summary>
        /// Returns (0,0) when the index is past the end or the ring has no size. A negative index
        /// reaches the list indexer, which throws.
        /// </summary>
        public Point GetFiberCenterOnCompositePixels(int i) { return m_passFailRings.CenterPixels(i); }

        /// <summary>
        /// Rings go down first, then the labels, then the selected box, so later items paint over
        /// earlier ones.
        /// </summary>
        public void Draw(System.Drawing.Graphics graphics, FiberMpoImageOverlayDrawingTools drawingTools, float scale)
        {
            m_passFailRings.Draw(graphics, drawingTools.PassFailRings, scale);

            foreach (FiberImageTextOverlay overlay in m_fiberNumbers)
            {
                overlay.Draw(graphics, drawingTools.FiberNumber, scale);
            }

            if (m_selectedFiberIndex >= 0 && m_selectedFiberIndex < m_outlineBoxes.Count)
                m_outlineBoxes[m_selectedFiberIndex].Draw(graphics, drawingTools.RectangularOutline, scale);
        }
    }

    /*
     * FiberImageOverlays  class -------------------------------------------------------------------
     */
    
    public class FiberImageOverlays
    {
        private FiberImageZoneRings m_zoneRings;
        private FiberImageGrid m_grid;
        private List<FiberImageDefectAbstract> m_defects;

        /// <summary>
        /// m_grid stays null until AddGrid is called, and Draw skips it while it is null.
        /// </summary>
        public FiberImageOverlays()
        {
            m_defects = new List<FiberImageDefectAbstract>();
            m_zoneRings = new FiberImageZoneRings();
        }

        public FiberImageZoneRings ZoneRings { get { return m_zoneRings; } }
        public List<FiberImageDefectAbstract> Defects { get { return m_defects; } }
        public FiberImageGrid Grid { get { return m_grid; } }

        /// <summary>
        /// The grid gets the zone-ring object itself, not a copy of its current rings.
        /// </summary>
        public void AddGrid(Size imageSizePixels)
        {
            if(m_zoneRings!=null)
                m_grid = new FiberImageGrid(m_zoneRings, imageSizePixels);
        }

        /// <summary>
        /// Each flag turns off one layer. The layers are drawn as rings, then grid, then defects,
        /// so defects end up on top.
        /// </summary>
        public void Draw(Graphics graphics, FiberImageOverlayDrawingTools drawingTools, float scale, bool drawRings, bool drawGrid, bool drawDefects)
        {
            if (drawRings && m_zoneRings != null)
                m_zoneRings.Draw(graphics, drawingTools.ZoneRings, scale);

            if (drawGrid && m_grid != null)
                m_grid.Draw(graphics, drawingTools.Grid, scale);

            if (drawDefects && m_defects != null)
            {
                foreach (FiberImageDefectAbstract defect in m_defects)
                {
                    defect.Draw(graphics, drawingTools.Defects, scale);
                }
            }
        }
    }

    /*
     * FiberImageRing class -----------------------------------------------------------------
     */
    public class FiberImageRing
    {
        /// <summary>
        /// Center in unscaled image pixels. The diameter is in microns and becomes pixels only
        /// through m_pixelsPerMicron.
        /// </summary>
        private Point m_centerPixels;
        private int m_diameterMicrons;
        private float m_pixelsPerMicron;
        private bool m_show;
        private Pen m_pen;

        /// <summary>
        /// Gives a placeholder with zero diameter, zero scale factor and Show false, so it is not
        /// Valid and neither Draw renders it.
        /// </summary>
        public FiberImageRing()
        { }

        public FiberImageRing(Point center, int diameterMicrons, float pixelsPerMicron, bool show)
        {
            this.m_centerPixels = center;
            this.m_diameterMicrons = diameterMicrons;
            this.m_pixelsPerMicron = pixelsPerMicron;
            this.m_show = show;
        }

        public bool Show { get { return this.m_show; } }
        /// <summary>
        /// True when the ring has real geometry. It ignores Show, so hidden rings can still supply
        /// a center and scale.
        /// </summary>
        public bool Valid { get { return m_diameterMicrons > 0 && m_pixelsPerMicron > 0; } }
        public Point CenterPixels { get { return this.m_centerPixels; } set { this.m_centerPixels = value; } }
        public int DiameterMicrons { get { return this.m_diameterMicrons; } set { this.m_diameterMicrons = value;  } }
        public float PixelsPerMicron { get { return this.m_pixelsPerMicron; } set { this.m_pixelsPerMicron = value; } }
        /// <summary>
        /// Used only by Draw(graphics, scale). It starts null, and DrawEllipse rejects a null pen,
        /// so set it before using that overload.
        /// </summary>
        public Pen Pen { set { this.m_pen = value; } }

        public override string ToString()
        {
            return m_diameterMicrons.ToString() + " µm";
        }

        /// <summary>
        /// Scales the diameter to pixels and centers a square box of that side on the scaled
        /// center, and the ellipse is inscribed in that box. Example: 125 µm at 0.8 px/µm and scale
        /// 0.5 gives a 50-pixel side and halfside 25. Center (400,300) becomes (200,150), so the
        /// box is 50x50 at (175,125). radiusPixels / 2 is integer division, so a 51-pixel side also
        /// gives halfside 25.
        /// </summary>
        public void Draw(Graphics graphics, float scale)
        {
            if (m_pixelsPerMicron > 0 && scale > 0 && graphics != null)
            {
                int radiusPixels = (int)((m_diameterMicrons * m_pixelsPerMicron * scale) + 0.5f);
                int halfside = (int)(radiusPixels / 2 + 0.5f);
                Point cscaled = new Point( (int)(m_centerPixels.X*scale + 0.5f), (int)(m_centerPixels.Y*scale + 0.5f) );
                Point upperleft = new Point(cscaled.X - halfside, cscaled.Y - halfside);
                Rectangle containCircle = new Rectangle(upperleft, new Size(radiusPixels, radiusPixels));

                graphics.DrawEllipse(m_pen, containCircle);
            }
        }

        /// <summary>
        /// Same geometry as the other overload, but it takes the pen from the caller and also skips
        /// hidden rings and a null pen. StatusPen and the zone tools rely on that null check to
        /// leave rings undrawn.
        /// </summary>
        public void Draw(Graphics graphics, Pen pen, float scale)
        {
            if (graphics != null && m_pixelsPerMicron > 0 && scale > 0 && graphics != null && pen != null && m_show)
            {
                int radiusPixels = (int)((m_diameterMicrons * m_pixelsPerMicron * scale) + 0.5f);
                int halfside = (int)(radiusPixels / 2 + 0.5f);
                Point cscaled = new Point((int)(m_centerPixels.X * scale + 0.5f), (int)(m_centerPixels.Y * scale + 0.5f));
                Point upperleft = new Point(cscaled.X - halfside, cscaled.Y - halfside);
                Rectangle containCircle = new Rectangle(upperleft, new Size(radiusPixels, radiusPixels));

                graphics.DrawEllipse(pen, containCircle);
            }
        }

        /// <summary>
        /// Compares a radial distance with half the diameter, using integer halving. Example:
        /// diameter 125 gives 62, so 60 µm with tolerance 3 has delta 2 and returns true. Show is
        /// not checked here.
        /// </summary>
        public bool NearRing(int micronsFromCenter, int toleranceMicrons)
        {
            int halfDiameter = m_diameterMicrons / 2;
            int delta = micronsFromCenter > halfDiameter ? micronsFromCenter - halfDiameter : halfDiameter - micronsFromCenter;
            return delta <= toleranceMicrons;
        }
    }

    /*
     *  FiberImageZoneRings class ----------------------------------------------------------------
     */
    public class FiberImageZoneRings
    {
        private FiberImageRing m_coreRing;
        private FiberImageRing m_claddingRing;
        private FiberImageRing m_adhesiveRing;
        private FiberImageRing m_contactRing;
        public bool DocumentOnly;
        public bool Tested;

        public FiberImageRing CoreRing { get { return this.m_coreRing; } }
        public FiberImageRing CladdingRing { get { return this.m_claddingRing; } }
        public FiberImageRing AdhesiveRing { get { return this.m_adhesiveRing; } }
        public FiberImageRing ContactRing { get { return this.m_contactRing; } }

        /// <summary>
        /// Every zone starts as a placeholder ring, so the ring properties are never null and unset
        /// zones stay hidden and not Valid.
        /// </summary>
        public FiberImageZoneRings()
        {
            m_coreRing = new FiberImageRing();
            m_claddingRing = new FiberImageRing();
            m_adhesiveRing = new FiberImageRing();
            m_contactRing = new FiberImageRing();
        }

        public FiberImageZoneRings(bool tested, bool documentOnly)
            :this()
        {
            this.Tested = tested;
            this.DocumentOnly = documentOnly;
        }

        /// <summary>
        /// Replaces the zone's ring object, so a second call for the same zone keeps only the
        /// latest. A zone value not listed leaves all rings unchanged.
        /// </summary>
        public void AddRing(Point center, int diameterMicrons, float pixelsPerMicron, Zone zone, bool show)
        {
            switch (zone)
            {
                case Zone.Core:
                    m_coreRing = new FiberImageRing(center, diameterMicrons, pixelsPerMicron, show);
                    break;
                case Zone.Cladding:
                    m_claddingRing = new FiberImageRing(center, diameterMicrons, pixelsPerMicron, show);
                    break;
                case Zone.Adhesive:
                    m_adhesiveRing = new FiberImageRing(center, diameterMicrons, pixelsPerMicron, show);
                    break;
                case Zone.Contact:
                    m_contactRing = new FiberImageRing(center, diameterMicrons, pixelsPerMicron, show);
                    break;
            }
        }

        /// <summary>
        /// Draws core, cladding, adhesive, contact in that order. When the core ring is hidden, the
        /// cladding uses DocumentOnlyPen instead of CladdingPen. A null pen skips only that ring.
        /// </summary>
        public void Draw(Graphics graphics, FiberImageRingDrawingTools drawingTools, float scale)
        {
            if (graphics == null || drawingTools == null || scale <= 0)
                return;

            if (this.CoreRing.Show && drawingTools.CorePen != null)
                this.CoreRing.Draw(graphics, drawingTools.CorePen, scale);

            if (this.CladdingRing.Show)
            {
                Pen pen = this.CoreRing.Show ? drawingTools.CladdingPen : drawingTools.DocumentOnlyPen;
                if(pen!=null)
                    this.CladdingRing.Draw(graphics, pen, scale);
            }

            if (this.AdhesiveRing.Show && drawingTools.AdhesivePen != null)
                this.AdhesiveRing.Draw(graphics, drawingTools.AdhesivePen, scale);

            if (this.ContactRing.Show && drawingTools.ContactPen != null)
                this.ContactRing.Draw(graphics, drawingTools.ContactPen, scale);
        }

        /// <summary>
        /// Takes the factor from the first Valid ring in the order core, cladding, adhesive,
        /// contact, whether or not it is shown. Returns 0 if none is valid.
        /// </summary>
        public float PixelsPerMicron
        {
            get
            {

                List<FiberImageRing> rings = new List<FiberImageRing>();
                rings.Add(this.CoreRing);
                rings.Add(this.CladdingRing);
                rings.Add(this.AdhesiveRing);
                rings.Add(this.ContactRing);
                foreach (FiberImageRing ring in rings)
                {
                    if (ring.Valid)
                        return ring.PixelsPerMicron;
                }
                return 0;
            }
        }

        /// <summary>
        /// Same search as PixelsPerMicron. Returns (0,0) when no ring is Valid.
        /// </summary>
        public System.Drawing.Point CenterPixels
        {
            get
            {
                List<FiberImageRing> rings = new List<FiberImageRing>();
                rings.Add(this.CoreRing);
                rings.Add(this.CladdingRing);
                rings.Add(this.AdhesiveRing);
                rings.Add(this.ContactRing);
                foreach (FiberImageRing ring in rings)
                {
                    if (ring.Valid)
                        return ring.CenterPixels;
                }
                return default(Point);
            }
        }

        /// <summary>
        /// Takes the absolute distance, then checks only shown rings and returns true on the first
        /// one within tolerance of its radius.
        /// </summary>
        public bool NearRing(int micronsFromCenter, int toleranceMicrons)
        {
            if (micronsFromCenter < 0)
                micronsFromCenter *= -1;

            List<FiberImageRing> rings = new List<FiberImageRing>();
            rings.Add(this.CoreRing);
            rings.Add(this.CladdingRing);
            rings.Add(this.AdhesiveRing);
            rings.Add(this.ContactRing);
            foreach (FiberImageRing ring in rings)
            {
                if (ring.Show && ring.NearRing(micronsFromCenter, toleranceMicrons))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Moves only Valid rings, so placeholders stay at their default center. The list holds the
        /// ring objects themselves, so setting CenterPixels through it updates the stored rings.
        /// </summary>
        public void UpdateZoneCenter(Point centerPixel)
        {
            List<FiberImageRing> rings = new List<FiberImageRing>();
            rings.Add(this.CoreRing);
            rings.Add(this.CladdingRing);
            rings.Add(this.AdhesiveRing);
            rings.Add(this.ContactRing);
            foreach (FiberImageRing ring in rings)
            {
                if (ring.Valid)
                    ring.CenterPixels = centerPixel;
            }
        }
    }

    /*
     *  FiberMPOImagePassFailRings class -----------------------------------------------------
     */

    public class FiberMPOImagePassFailRings
    {
        /// <summary>
        /// Parallel lists. AddRing appends to both together, so m_status[i] is always the result
        /// for m_passFailRings[i].
        /// </summary>
        private List<FiberImageRing> m_passFailRings;
        private List<ResultStatus> m_status;

        /// <summary>
        /// fiberCount only sets the initial list capacity, clamped to at least 1. The lists still
        /// grow past it.
        /// </summary>
        public FiberMPOImagePassFailRings(int fiberCount = 1)
        {
            if (fiberCount < 1)
                fiberCount = 1;

            m_passFailRings = new List<FiberImageRing>(fiberCount);
            m_status = new List<ResultStatus>(fiberCount);
        }

        public void AddRing(Point center, int diameterMicrons, float pixelsPerMicron, ResultStatus status, bool show)
        {
            m_passFailRings.Add(new FiberImageRing(center, diameterMicrons, pixelsPerMicron, show));            
            m_status.Add(status);
        }

        /// <summary>
        /// Returns (0,0) for an index past the end or a ring without geometry.
        /// </summary>
        public Point CenterPixels(int fiberIndex)
        {
            if (fiberIndex < m_passFailRings.Count && m_passFailRings[fiberIndex].Valid)
                return m_passFailRings[fiberIndex].CenterPixels;

            return default(Point);
        }

        /// <summary>
        /// The pen comes from each ring's status. Rings whose status gives no pen, or which are
        /// hidden, are skipped inside FiberImageRing.Draw.
        /// </summary>
        public void Draw(Graphics graphics, FiberImagePassFailRingDrawingTools drawingTools, float scale)
        {
            if (graphics == null || drawingTools == null || scale <= 0)
                return;

            for (int i = 0; i < m_passFailRings.Count; i++)
            {
                Pen pen = drawingTools.StatusPen(m_status[i]);
                m_passFailRings[i].Draw(graphics, pen, scale);
            }
        }
    }
    
    /*
     * FiberImageRings class ---------------------------------------------------------------------
     */
    public class FiberImageRings
    {
        private int m_coreDiameterMicrons;
        private int m_adhesiveDiameterMicrons;
        private int m_contactDiameterMicrons;
        private int m_claddingDiameterMicrons;

        public FiberImageRings(int coreMicrons, int adhesiveMicrons, int contactMicrons, int claddingMicrons) 
        {
            this.m_coreDiameterMicrons = coreMicrons;
            this.m_adhesiveDiameterMicrons = adhesiveMicrons;
            this.m_contactDiameterMicrons = contactMicrons;
            this.m_claddingDiameterMicrons = claddingMicrons;
        }
        public bool HasCore { get { return this.m_coreDiameterMicrons > 0; } }
        /// <summary>
        /// Non-empty is decided by the cladding diameter alone, even if the other three are set.
        /// </summary>
        public bool NotEmpty { get { return m_claddingDiameterMicrons > 0;  } }
        public int CoreDiameterMicrons { get { return this.m_coreDiameterMicrons; } }
        public int AdhesiveDiameterMicrons { get { return this.m_adhesiveDiameterMicrons; } }
        public int ContactDiameterMicrons { get { return this.m_contactDiameterMicrons; } }
        public int CladdingDiameterMicrons { get { return this.m_claddingDiameterMicrons; } }

        /// <summary>
        /// Formats a diameter for display. For example, 125 gives "125 µm".
        /// </summary>
        public string CoreText { get { return this.m_coreDiameterMicrons.ToString() + " µm"; } }
        public string AdhesiveText { get { return this.m_adhesiveDiameterMicrons.ToString() + " µm"; } }
        public string ContactText { get { return this.m_contactDiameterMicrons.ToString() + " µm"; } }
        public string CladdingText { get { return this.m_claddingDiameterMicrons.ToString() + " µm"; } }
    }

    /*
     * FiberImageOutline class ------------------------------------------------------------------------------
     */
    public class FiberImageOutline
    {
        private Rectangle m_outlineRect;
        private Pen m_pen;

        public FiberImageOutline(Rectangle outlineRectPixels, Pen pen)
        {
            m_outlineRect = outlineRectPixels;
            m_pen = pen;
        }

        /// <summary>
        /// Leaves m_pen null, so only the overload that takes drawing tools can render this box.
        /// </summary>
        public FiberImageOutline(Rectangle outlineRectPixels)
        {
            m_outlineRect = outlineRectPixels;
        }

        /// <summary>
        /// Only a positive height is required before drawing. Left, top, width and height are each
        /// rounded on their own, so the scaled right edge may differ by a pixel from the scaled
        /// original right edge.
        /// </summary>
        public void Draw(Graphics graphics, float scale)
        {
            if (m_outlineRect.Size.Height > 0 && scale > 0 && graphics != null)
            {
                int left = Scale( m_outlineRect.Left , scale);
                int top = Scale(m_outlineRect.Top , scale);
                int width = Scale(m_outlineRect.Width , scale);
                int height = Scale(m_outlineRect.Height , scale);

                Rectangle outlineScaled = new Rectangle(left, top, width, height);

                graphics.DrawRectangle(m_pen, outlineScaled);
            }
        }

        /// <summary>
        /// Same scaling as the other overload, but the pen comes from the tools and a null pen
        /// draws nothing.
        /// </summary>
        public void Draw(Graphics graphics, FiberImageOutlineDrawingTools drawingTools, float scale)
        {
            if (m_outlineRect.Size.Height > 0 && scale > 0 && graphics != null && drawingTools != null)
            {
                int left = Scale(m_outlineRect.Left, scale);
                int top = Scale(m_outlineRect.Top, scale);
                int width = Scale(m_outlineRect.Width, scale);
                int height = Scale(m_outlineRect.Height, scale);

                Rectangle outlineScaled = new Rectangle(left, top, width, height);

                Pen pen = drawingTools.OutlinePen;
                if(pen!=null)
                    graphics.DrawRectangle(pen, outlineScaled);
            }
        }

        /// <summary>
        /// The point must be in unscaled image pixels, so divide a screen point by the display
        /// scale first. Rectangle.Contains excludes the right and bottom edges.
        /// </summary>
        public bool HitTest(Point pt)
        {
            return m_outlineRect.Contains(pt);
        }

        /// <summary>
        /// Rounds half up for non-negative values. For example, 101 at scale 0.5 gives 50.5, plus
        /// 0.5 makes 51. Negative products are truncated toward zero, so -2.5 becomes -2.
        /// </summary>
        private int Scale(int val, float scale)
        {
            return (int)((val * scale) + 0.5f);
        }
    }

    /*
     * FiberImageTextOverlay  class---------------------------------------------------------------
     */
    public class FiberImageTextOverlay
    {
        /// <summary>
        /// Anchor stored in unscaled pixels as the top middle of the text.
        /// </summary>
        private PointF m_upperCenter;
        private int m_unscaledWidthPixels;
        private string m_text;
        private Brush m_brush;

        public FiberImageTextOverlay(string text, Point upperCenter, Brush brush, int widthPixels)
        {
            m_text = text;
            m_upperCenter = upperCenter;
            m_unscaledWidthPixels = widthPixels;
            m_brush = brush;
        }

        public FiberImageTextOverlay(string text, Point upperCenter, int widthPixels)
        {
            m_text = text;
            m_upperCenter = upperCenter;
            m_unscaledWidthPixels = widthPixels;
        }

        /// <summary>
        /// Scales the anchor and centers the text horizontally on it, with the anchor's Y as the
        /// top. The font comes from the scaled width, so for example 20 pixels at scale 0.5 becomes
        /// 10 and gives the 6pt font. Under 8 pixels no font is returned and the label is not
        /// drawn. The brush comes from the tools, not from m_brush.
        /// </summary>
        public void Draw(Graphics graphics, FiberImageTextDrawingTools drawingTools, float scale)
        {
            if (graphics == null || drawingTools == null || scale <= 0)
                return;

            PointF posn =  new PointF(m_upperCenter.X * scale, m_upperCenter.Y * scale);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            int scaledWidthPixels = (int)(m_unscaledWidthPixels * scale + 0.5f);

            Font font = drawingTools.GetFontsForPixels(scaledWidthPixels);
            Brush brush = drawingTools.TextColorBrush;

            if (font != null && brush != null)
                graphics.DrawString(m_text, font, brush, posn, format);
        }
    }
}
