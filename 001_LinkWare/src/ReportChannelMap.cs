/*
 * Report element that draws a channel map test. The caller sets the test data and the launch-fiber
 * flag through write-only properties and can set an indent. Draw then gives all of these to a new
 * ChannelMapDrawer, sized to the element's rectangle and shifted right by that indent.
 */
using System.Drawing;
using TesterInterfaceBase;

namespace LinkWare
{
    public class ReportChannelMap : ReportCustomElement
    {
        private TesterInterfaceBase.ChannelMapTest m_data;
        private bool m_hideLaunchFibers;
        private float m_indent;

        public ReportChannelMap(ReportWriter.TextMeasurer measureText,
                                ReportWriter.ConvertToReportUnits convertX,
                                ReportWriter.ConvertToReportUnits convertY)
               : base(measureText, convertX, convertY)
        {
        }

        public TesterInterfaceBase.ChannelMapTest TestData
        {
            set
            {
                m_data = value;
            }
        }

        public bool HideLaunchFibers
        {
            set
            {
                m_hideLaunchFibers = value;
            }
        }

        /// <summary>
        /// The indent is converted to report units along X once, here, so Draw can add it directly
        /// without knowing which units the caller used.
        /// </summary>
        public void SetIndent(float indent, ReportUnits units)
        {
            m_indent = ConvertX(indent, units);
        }

        public override void Draw(IGraphics graphics)
        {
            PointF drawLocation = m_location;
            // Only the start point moves right while m_size stays the same, so a nonzero indent
            // pushes the drawn area's right edge past the element's rectangle by the same amount.
            drawLocation.X += m_indent;

            ChannelMapDrawer drawer = new ChannelMapDrawer(m_data,
                                                           graphics,
                                                           new RectangleF(drawLocation, m_size))
                {
                    HideLaunchFibers = m_hideLaunchFibers
                };

            drawer.Draw();
        }
    }
}
