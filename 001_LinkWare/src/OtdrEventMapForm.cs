/*
 * Draws an OTDR event map on a scrolling panel, using drawing code that works in report units. The
 * form turns those units into screen pixels with the DPI it reads in Load. Load also builds the
 * drawer, along with one or two graph writers when plot data is present. The drawer then lays out
 * the map for the panel size, paints it at the scroll offset and hit-tests clicks. A click sends
 * the event's location through the shared OtdrEventSync, and selections from other tabs pick the
 * nearest map event. Each selection or resize is followed by a new layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Shows the event map (or fault map) of an OTDR test on screen, drawn in pixels by the
    /// EventMapDrawer the reports use, with the detail-dialog options. Clicking an event selects
    /// it; the selection is shared with the other OTDR tabs of the dialog.
    /// </summary>
    public class OtdrEventMapForm : Form
    {
        private EventMapTable m_eventMapTbl;
        private OtdrPlotData m_plotData;
        private OtdrBulkheadQuality m_bulkheadQuality;
        private OtdrEventSync m_eventSync;
        private EventMapInfo m_drawInfo;
        private EventMapDrawer m_drawer;
        /// <summary>
        /// Set in Load and used by ConvertX and ConvertY for every report-unit value.
        /// </summary>
        private float m_dpiX;
        private float m_dpiY;
        private MapPanel m_panel;

        /// <summary>
        /// A panel that paints without flicker
        /// </summary>
        private class MapPanel : Panel
        {
            public MapPanel()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }

        public OtdrEventMapForm(EventMapTable eventMapTbl, OtdrPlotData plotData, OtdrBulkheadQuality bulkheadQuality, OtdrEventSync eventSync)
        {
            m_eventMapTbl = eventMapTbl;
            m_plotData = plotData;
            m_bulkheadQuality = bulkheadQuality;
            m_eventSync = eventSync;
            InitializeComponent();
        }

        private void OtdrEventMapForm_Load(object sender, EventArgs e)
        {
            if (m_eventMapTbl == null)
                return;

            // The DPI is read before the draw info and the drawer are built, because both get
            // ConvertX and ConvertY, which depend on these fields.
            using (Graphics g = m_panel.CreateGraphics())
            {
                m_dpiX = g.DpiX;
                m_dpiY = g.DpiY;
            }

            m_drawInfo = EventMapInfo.CreateForDetail(MeasureText, ConvertX, ConvertY, m_eventMapTbl.IsFaultMap);

            // The selected balloon shows the trace, as in the report's event map.
            ReportGraphWriter gw1 = null;
            ReportGraphWriter gw2 = null;
            if (m_plotData != null)
            {
                gw1 = new ReportGraphWriter(MeasureText, ConvertX, ConvertY);
                gw1.GraphingTools = ReportGraphWriterFontsAndPens.CreateDefaultTools(false);
                GraphConfig.SetupOtdrReportGraph(gw1, m_plotData, true, false, false, false, false);
                // A second writer is built only when the plot data holds exactly two items, with
                // the two selection flags swapped.
                if (m_plotData.Count == 2)
                {
                    gw2 = new ReportGraphWriter(MeasureText, ConvertX, ConvertY);
                    gw2.GraphingTools = ReportGraphWriterFontsAndPens.CreateDefaultTools(false);
                    GraphConfig.SetupOtdrReportGraph(gw2, m_plotData, false, true, false, false, false);
                }
            }
            // Without plot data both writers stay null and the drawer gets null for them.
            m_drawer = new EventMapDrawer(m_eventMapTbl, gw1, gw2, m_bulkheadQuality, m_drawInfo);

            if (m_eventSync != null)
            {
                // Passing null as the form keeps SelectLocation from skipping this call as the
                // form's own echo.
                if (!double.IsNaN(m_eventSync.SelectLocation))
                    SelectLocation(m_eventSync.SelectLocation, null);
                // The handler is added only after the starting selection and is removed in
                // Dispose.
                m_eventSync.EventSelected += SelectLocation;
            }
            LayoutMap();
        }

        private SizeF MeasureText(string text, Font font)
        {
            // A new Graphics is made for each measurement and disposed right after.
            using (Graphics g = m_panel.CreateGraphics())
            {
                return g.MeasureString(text, font);
            }
        }

        private float ConvertX(float val, ReportUnits units)
        {
            return ToPixels(val, units, m_dpiX);
        }

        private float ConvertY(float val, ReportUnits units)
        {
            return ToPixels(val, units, m_dpiY);
        }

        /// <summary>
        /// Inches multiply by the DPI, points are 1/72 inch and millimetres 1/25.4 inch. Example at
        /// 96 DPI: 12 pt gives 16 px and 25.4 mm gives 96 px. Any other unit is returned as is.
        /// </summary>
        private static float ToPixels(float val, ReportUnits units, float dpi)
        {
            switch (units)
            {
                case ReportUnits.Inches:
                    return val * dpi;
                case ReportUnits.Points:
                    return val * dpi / 72f;
                case ReportUnits.Millimieters:
                    return val * dpi / 25.4f;
                default:
                    return val;
            }
        }

        /// <summary>
        /// Lays the map out for the panel's width; the panel scrolls when the map is taller.
        /// </summary>
        private void LayoutMap()
        {
            // Resize can run before Load has built the drawer, and with no table the drawer is
            // never built.
            if (m_drawer == null)
                return;
            // Layout runs again after every selection change and resize, so the scroll area
            // follows the map's current size.
            m_drawer.ClearSize();
            m_drawer.AvailableSize = new SizeF(m_panel.ClientSize.Width, m_panel.ClientSize.Height);
            SizeF size = m_drawer.GetSize();
            // Rounding up keeps a fractional map size from being cut off by the scroll area.
            m_panel.AutoScrollMinSize = new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
            m_panel.Invalidate();
        }

        private void m_panel_Paint(object sender, PaintEventArgs e)
        {
            if (m_drawer == null)
                return;
            // AutoScrollPosition is zero or negative once the panel scrolls, so the map is drawn
            // moved up and left by the scrolled amount.
            m_drawer.SetLocation(new PointF(m_panel.AutoScrollPosition.X, m_panel.AutoScrollPosition.Y));
            m_drawer.Draw(new GraphicsWrap(e.Graphics));
        }

        private void m_panel_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_drawer == null)
                return;
            int eventIdx = m_drawer.GetEventIndexFromPoint(e.Location);
            // A negative index means the click hit no event.
            if (eventIdx < 0)
                return;
            m_drawer.SelectEvent(eventIdx);
            LayoutMap();

            // NaN means the event has no location, and then nothing is sent to the other tabs.
            double loc = m_eventMapTbl.GetEventLocationRelativeToEnd1(eventIdx);
            if (m_eventSync != null && !double.IsNaN(loc))
                m_eventSync.SelectEvent(loc, this);
        }

        /// <summary>
        /// Another view selected an event: select the map event nearest to its location
        /// </summary>
        private void SelectLocation(double location, Form form)
        {
            // Skips this form's own echo, NaN locations, and calls made before Load has built the
            // drawer.
            if (form == this || double.IsNaN(location) || m_drawer == null)
                return;

            int nearest = m_eventMapTbl.FindClosestEventIndex(location);
            // A negative index means no nearest event was found, and the selection stays as it is.
            if (nearest >= 0)
            {
                m_drawer.SelectEvent(nearest);
                LayoutMap();
            }
        }

        private void m_panel_Resize(object sender, EventArgs e)
        {
            LayoutMap();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler so the shared sync stops calling this form after it is
                // disposed.
                if (m_eventSync != null)
                    m_eventSync.EventSelected -= SelectLocation;
                if (m_drawInfo != null)
                    m_drawInfo.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_panel = new MapPanel();
            this.SuspendLayout();
            this.m_panel.AutoScroll = true;
            this.m_panel.BackColor = Color.White;
            this.m_panel.Dock = DockStyle.Fill;
            this.m_panel.Paint += new PaintEventHandler(this.m_panel_Paint);
            this.m_panel.MouseClick += new MouseEventHandler(this.m_panel_MouseClick);
            this.m_panel.Resize += new EventHandler(this.m_panel_Resize);
            this.ClientSize = new Size(717, 336);
            this.Controls.Add(this.m_panel);
            this.Name = "OtdrEventMapForm";
            this.Load += new EventHandler(this.OtdrEventMapForm_Load);
            this.ResumeLayout(false);
        }
    }
}
