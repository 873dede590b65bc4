/*
 * Shows a PrintDocument one or two pages at a time, with page images and physical sizes kept in
 * two parallel lists. Each GenerateNextPage temporarily swaps in a PreviewPrintController, prints,
 * and appends the pages it produced. Every change of document, start page, zoom mode, zoom factor
 * or top margin goes through UpdateLayout. That method sizes the scroll area from the on-screen
 * page size and requests a repaint, and OnPaint then draws the pages centred with a shadow and a
 * border. The owning dialog drives rendering and listens to StartPageChanged and PageCountChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LinkWare
{
    /// <summary>
    /// The page view of CoolPrintPreviewDialog. Pages are rendered on demand: setting Document
    /// renders the first page and each GenerateNextPage renders one more, by printing the document
    /// into a PreviewPrintController (the document's PrintPage gives one page per run in preview).
    /// StartPage is 0-based.
    /// </summary>
    internal class CoolPrintPreviewControl : UserControl
    {
        private PrintDocument m_doc;
        /// <summary>
        /// m_pages and m_sizes are parallel lists in which index i of each describes page i. The
        /// images are owned here and disposed by ClearPages.
        /// </summary>
        private readonly List<Image> m_pages = new List<Image>();
        private readonly List<Size> m_sizes = new List<Size>();     // page sizes, hundredths of an inch
        private int m_startPage;
        private ZoomMode m_zoomMode = ZoomMode.FullPage;
        private double m_zoom = 1.0;
        private int m_topMargin;
        /// <summary>
        /// True while Print runs; a GenerateNextPage call during that time does nothing.
        /// </summary>
        private bool m_rendering;
        private bool m_cancel;
        /// <summary>
        /// Pixels left between pages and around them.
        /// </summary>
        private const int Gap = 10;

        public event EventHandler StartPageChanged;
        public event EventHandler PageCountChanged;
        public event EventHandler EndPreview;

        public CoolPrintPreviewControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public PrintDocument Document
        {
            get { return m_doc; }
            set
            {
                m_doc = value;
                // Old page images are disposed before the new document renders. StartPageChanged
                // is not raised for the reset to 0.
                ClearPages();
                m_startPage = 0;
                if (m_doc != null)
                    GenerateNextPage();
                UpdateLayout();
            }
        }

        public int PageCount
        {
            get { return m_pages.Count; }
        }

        public int StartPage
        {
            get { return m_startPage; }
            set
            {
                // Clamped to the rendered pages: with 5 pages, 7 becomes 4 and -2 becomes 0. With
                // no pages, Min gives -1 and Max lifts it to 0. The event fires only on a real
                // change.
                int page = Math.Max(0, Math.Min(value, m_pages.Count - 1));
                if (page != m_startPage)
                {
                    m_startPage = page;
                    UpdateLayout();
                    StartPageChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public ZoomMode ZoomMode
        {
            get { return m_zoomMode; }
            set
            {
                m_zoomMode = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// Setting a zoom factor switches to the Custom mode.
        /// </summary>
        public double Zoom
        {
            get { return m_zoom; }
            set
            {
                // A zero or negative factor keeps the old one but still switches the mode to
                // Custom.
                if (value > 0)
                    m_zoom = value;
                m_zoomMode = ZoomMode.Custom;
                UpdateLayout();
            }
        }

        /// <summary>
        /// Room kept free at the top for the dialog's tool bar.
        /// </summary>
        public int TopMargin
        {
            get { return m_topMargin; }
            set
            {
                m_topMargin = value;
                UpdateLayout();
            }
        }

        public bool IsRendering
        {
            get { return m_rendering; }
        }

        public void Cancel()
        {
            m_cancel = true;
        }

        /// <summary>
        /// Renders the next page of the document and adds it to the pages shown.
        /// </summary>
        public void GenerateNextPage()
        {
            if (m_doc == null || m_rendering)
                return;

            // The document's own controller is put back in finally, even when Print throws.
            PrintController savedController = m_doc.PrintController;
            PreviewPrintController controller = new PreviewPrintController();
            m_rendering = true;
            m_cancel = false;
            try
            {
                m_doc.PrintController = controller;
                m_doc.Print();
                // If Cancel was called during Print, the pages just rendered are dropped, but the
                // layout update and PageCountChanged still follow.
                if (!m_cancel)
                {
                    foreach (PreviewPageInfo info in controller.GetPreviewPageInfo())
                    {
                        m_pages.Add(info.Image);
                        m_sizes.Add(info.PhysicalSize);
                    }
                }
            }
            finally
            {
                m_doc.PrintController = savedController;
                m_rendering = false;
            }
            UpdateLayout();
            PageCountChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RefreshPreview()
        {
            UpdateLayout();
        }

        public void CleanupPrintController()
        {
            ClearPages();
        }

        public void OnEndPreview(EventArgs e)
        {
            EndPreview?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ClearPages();
            base.Dispose(disposing);
        }

        private void ClearPages()
        {
            foreach (Image img in m_pages)
                img.Dispose();
            m_pages.Clear();
            m_sizes.Clear();
        }

        // Pages drawn at once: two in TwoPages mode when a second page exists.
        private int VisiblePages
        {
            get { return (m_zoomMode == ZoomMode.TwoPages && m_startPage + 1 < m_pages.Count) ? 2 : 1; }
        }

        // Page size in pixels at the current zoom.
        private Size PageSizeOnScreen(Size inch100)
        {
            double dpiX, dpiY;
            using (Graphics g = CreateGraphics())
            {
                dpiX = g.DpiX;
                dpiY = g.DpiY;
            }
            // Hundredths of an inch times dots per inch, divided by 100, give pixels. A Letter
            // page of 850×1100 at 96 DPI is therefore 816×1056.
            double w = inch100.Width * dpiX / 100.0;
            double h = inch100.Height * dpiY / 100.0;
            int pages = VisiblePages;
            // The available width loses a Gap at each side and between the pages. The available
            // height loses the top margin plus a Gap above and below. Both are kept at least 1 so
            // the divisions below stay positive.
            double availW = Math.Max(1, ClientSize.Width - Gap * (pages + 1));
            double availH = Math.Max(1, ClientSize.Height - m_topMargin - 2 * Gap);
            double zoom;
            switch (m_zoomMode)
            {
                case ZoomMode.ActualSize:
                    zoom = 1.0;
                    break;
                case ZoomMode.PageWidth:
                    zoom = availW / w;
                    break;
                case ZoomMode.FullPage:
                case ZoomMode.TwoPages:
                    // This is the largest factor at which all visible pages fit both ways. In an
                    // 800×600 client with a top margin of 30 and one page, availW is 780 and
                    // availH is 550. So zoom is min(780/816, 550/1056) ≈ 0.52, and the page draws
                    // at about 425×550.
                    zoom = Math.Min(availW / (w * pages), availH / h);
                    break;
                default:
                    zoom = m_zoom;
                    break;
            }
            // The size is truncated to whole pixels and never less than 1×1.
            return new Size(Math.Max(1, (int)(w * zoom)), Math.Max(1, (int)(h * zoom)));
        }

        private void UpdateLayout()
        {
            if (m_pages.Count > 0)
            {
                // Both visible pages are laid out with the start page's size.
                Size size = PageSizeOnScreen(m_sizes[m_startPage]);
                int pages = VisiblePages;
                // The scroll area matches the layout OnPaint draws, so pages zoomed larger than
                // the client can be scrolled fully into view.
                AutoScrollMinSize = new Size(size.Width * pages + Gap * (pages + 1), size.Height + m_topMargin + 2 * Gap);
            }
            else
            {
                AutoScrollMinSize = Size.Empty;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (m_pages.Count == 0)
                return;

            Size size = PageSizeOnScreen(m_sizes[m_startPage]);
            int pages = VisiblePages;
            int totalW = size.Width * pages + Gap * (pages - 1);
            // The pages are centred when they fit, otherwise pinned at Gap. AutoScrollPosition,
            // which is zero or negative, shifts the drawing with the scroll bars.
            int x = Math.Max(Gap, (ClientSize.Width - totalW) / 2) + AutoScrollPosition.X;
            int y = m_topMargin + Gap + AutoScrollPosition.Y;
            for (int i = 0; i < pages; ++i)
            {
                Rectangle rc = new Rectangle(x + i * (size.Width + Gap), y, size.Width, size.Height);
                // A gray rectangle offset by 3 pixels forms the shadow, white fills behind the
                // page image, and a black outline frames it.
                e.Graphics.FillRectangle(Brushes.Gray, rc.X + 3, rc.Y + 3, rc.Width, rc.Height);
                e.Graphics.FillRectangle(Brushes.White, rc);
                e.Graphics.DrawImage(m_pages[m_startPage + i], rc);
                e.Graphics.DrawRectangle(Pens.Black, rc);
            }
        }
    }
}
