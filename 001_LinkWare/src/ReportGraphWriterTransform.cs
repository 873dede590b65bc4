using System;
using System.Linq;
using System.Drawing;

namespace LinkWare
{
    /// <summary>
    /// Can create a unique transform per graph instance, describing
    /// the transforms from graph domain to the page domain whichever is
    /// reqeusted. In the end, the printer wants the vector data to be organized
    /// relative to the printer page coordinates.
    /// </summary>
    public class ReportGraphWriterTransform
    {
        
        // Normal mapping of graph domain to page domain using graph axis.
        private double m_scaleX;
        private double m_offsetX;
        private double m_scaleY;
        private double m_offsetY;
        private Boolean m_valid;
        
        public ReportGraphWriterTransform(ReportGraphAxises axises, RectangleF rectOnPage)
        {
            m_valid = false;      // assume no...

            if ((axises == null)
                ||
                (rectOnPage.Height <= 0)
                ||
                (rectOnPage.Width <= 0))
            {
                return;           // no axises, so can't create graph transform..
            }

            // Maps XMin to rect.Left and XMax to rect.Right.
            m_scaleX = rectOnPage.Width / (axises.XMax - axises.XMin);
            m_offsetX = rectOnPage.Right - (m_scaleX * axises.XMax);

            // The scale is negative because page Y grows downward: YMax maps to Top and YMin to
            // Bottom. For Top 100, Height 200 and Y 0..50, the scale is -4 and the offset is 300,
            // so 50 maps to 100 and 0 maps to 300.
            m_scaleY = -rectOnPage.Height / (axises.YMax - axises.YMin);
            m_offsetY = rectOnPage.Top - (m_scaleY * axises.YMax);

            m_valid = true;
        }

        public Boolean IsValid
        {
            get { return m_valid; }
        }

        public double GraphToPageX(double graphX)
        {
            if(!m_valid)
            { return double.NaN; }

            return (m_scaleX * graphX) + m_offsetX; 
        }
        public double GraphToPageY(double graphY)
        {
            if (!m_valid)
            { return double.NaN; }

            return (m_scaleY * graphY) + m_offsetY; 
        }
        public double GraphToPageWidth(double graphWidth)
        {
            if (!m_valid)
            { return double.NaN; }

            // Scales only, with no offset, so use it for lengths, not positions.
            return graphWidth * m_scaleX; 
        }
        /// <summary>
        /// Map the graph trace data to printer page.
        /// </summary>
        /// <param name="trace"></param>
        /// <returns></returns>
        public PointF[] GraphToPageSeries(GraphTrace trace)
        {
            TesterInterfaceBase.SeriesMeasurement series = (trace == null) ? null : trace.GetData();

            // A null trace or null data gives null, not an empty array.
            if(series == null)
            { return null;}

            int size = series.Count;
            PointF[] page = new PointF[size];

            for (int i = 0; i < size; i++)
            {
                page[i].X = (Single)(m_scaleX * series.GetX(i) + m_offsetX);
                page[i].Y = (Single)(m_scaleY * series.GetY(i) + m_offsetY);
            }

            return page;
        }
    }
}
