/*
 * Report element that draws one or two OTDR graphs stacked vertically in its rectangle.
 * SetGraphData stores the graphs and, when both exist, a gap converted to report units. Draw
 * splits the element's height between the graphs it has and places the second below the first.
 */
using System.Drawing;

namespace LinkWare
{
    /// <summary>
    /// A report element class that is drawn as one or two OTDR plots
    /// stacked vertically in the drawing space.
    /// </summary>
    public class ReportOtdrVerticalPlots : ReportCustomElement
    {
        private Graph m_graphOtdrEnd1;
        private Graph m_graphOtdrEnd2;
        private float m_spacing;

        public ReportOtdrVerticalPlots(ReportWriter.TextMeasurer measureText,
                                       ReportWriter.ConvertToReportUnits convertX,
                                       ReportWriter.ConvertToReportUnits convertY)
               : base(measureText, convertX, convertY)
        {
        }

        public void SetGraphData(Graph otdrEnd1,
                                 Graph otdrEnd2,
                                 float spacing = 0,
                                 ReportUnits units = ReportUnits.ReportPageUnits)
        {
            m_graphOtdrEnd1 = otdrEnd1;
            m_graphOtdrEnd2 = otdrEnd2;

            // The spacing is converted only when both graphs are given; otherwise m_spacing keeps
            // its earlier value, which Draw cannot use because there is no second graph to place.
            if (otdrEnd1 != null && otdrEnd2 != null)
            {
                m_spacing = m_convertX(spacing, units);
            }
        }

        public override void Draw(IGraphics graphics)
        {
            if (graphics == null || m_size.Width == 0 || m_size.Height == 0)
            {
                return;
            }

            // Example: height 300 with spacing 20 gives two graphs 139.999 units high each. Taking
            // 0.001 off each keeps the second graph's bottom just inside the element; a single
            // graph gets the full height.
            float graphHeight = (m_graphOtdrEnd1 != null && m_graphOtdrEnd2 != null) ?
                                (m_size.Height - m_spacing) / 2 - 0.001f : m_size.Height;

            PointF location = m_location;
            RectangleF drawRect = new RectangleF(location, new SizeF(m_size.Width, graphHeight));

            // If only the second graph exists, it is drawn in the first slot at the top, at full
            // height.
            if (m_graphOtdrEnd1 != null)
            {
                graphics.DrawGraph(m_graphOtdrEnd1, drawRect);
                location.Y += graphHeight + m_spacing;
                drawRect.Location = location;
            }

            if (m_graphOtdrEnd2 != null)
            {
                graphics.DrawGraph(m_graphOtdrEnd2, drawRect);
            }
        }
    }
}
