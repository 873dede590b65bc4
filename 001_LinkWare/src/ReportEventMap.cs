/*
 * Report element that lays out an OTDR event map. SetData builds graph writers for one or two plot
 * channels and an EventMapDrawer, and the drawer's size becomes the element's size. Truncate and
 * SetMinimumSize then adjust that drawer, and Draw places it at the element's location.
 * SelectedEvent and BottomEventIndex call the drawer directly, so SetData must have created it
 * first.
 */
using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Class that helps generate a portion of an OTDR report page.
    /// Specifically the portion showing the event map, OTDR traces and bulkhead images
    /// and quality results (when available).
    /// </summary>
    public class ReportEventMap : ReportCustomElement
    {
        EventMapDrawer m_drawer;

        public ReportEventMap(ReportWriter.TextMeasurer measureText,
                              ReportWriter.ConvertToReportUnits convertX,
                              ReportWriter.ConvertToReportUnits convertY)
               : base(measureText, convertX, convertY)
        {
        }

        public void SetData(EventMapTable evtMapTbl,
                            OtdrBulkheadQuality bhQual,
                            OtdrPlotData plotData,
                            EventMapInfo emi,
                            ReportGraphWriterFontsAndPens graphTools,
                            int topEventIdx = -1)
        {
            // The size is reset first, so a null table leaves the element with an empty size and
            // it creates no new drawer.
            m_size = SizeF.Empty;

            if (evtMapTbl == null)
            {
                return;
            }

            ReportGraphWriter rgwCh1 = null;
            ReportGraphWriter rgwCh2 = null;

            if (plotData != null)
            {
                rgwCh1 = new ReportGraphWriter(m_measureText, m_convertX, m_convertY);
                rgwCh1.GraphingTools = graphTools;
                GraphConfig.SetupOtdrReportGraph(rgwCh1, plotData, true, false, false, false, false);

                // A second channel writer is built only when the plot data holds exactly two
                // entries; otherwise rgwCh2 stays null. The two setup calls differ only in which
                // of the first two flags is true.
                if (plotData.Count == 2)
                {
                    rgwCh2 = new ReportGraphWriter(m_measureText, m_convertX, m_convertY);
                    rgwCh2.GraphingTools = graphTools;
                    GraphConfig.SetupOtdrReportGraph(rgwCh2, plotData, false, true, false, false, false);
                }
            }

            m_drawer = new EventMapDrawer(evtMapTbl, rgwCh1, rgwCh2, bhQual, emi, topEventIdx);
            // The drawer reports the space it needs, and that becomes the element size the page
            // uses for layout.
            m_size = m_drawer.GetSize();
        }

        public int SelectedEvent
        {
            set
            {
                m_drawer.SelectEvent(value);
            }
        }

        public void SetMinimumSize(SizeF sz)
        {
            if (m_drawer != null)
            {
                m_drawer.AvailableSize = sz;
            }
        }

        /// <summary>
        /// Removes events that can't fit in the space available.
        /// </summary>
        /// <param name="maxHeight">The max height - in graph page scale.</param>
        public void Truncate(float maxHeight)
        {
            if (m_drawer != null)
            {
                m_drawer.Truncate(maxHeight);
                // The size is read again after truncation so page layout sees the reduced height
                // rather than the size from SetData.
                m_size = m_drawer.GetSize();
            }
        }

        public int BottomEventIndex
        {
            get
            {
                return m_drawer.FirstEventIndex;
            }
        }

        public override void Draw(IGraphics graphics)
        {
            if (m_drawer != null)
            {
                // The drawer gets the element's current location each time it draws, because
                // nothing else here passes the location on.
                m_drawer.SetLocation(m_location);
                m_drawer.Draw(graphics);
            }
        }
    }
}
