/*
 * Supplies the fonts, brushes, pens and margin sizes that report drawing code shares. The
 * constructor builds the fonts, the two custom pens and the blue brush once, and each property
 * then returns that same instance. The black, green and red brushes and the thin pen come from
 * System.Drawing's shared Brushes and Pens instead.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TesterInterfaceBase;

namespace LinkWare
{
    public class ReportConfigOptions
    {
        public enum HorizontalAlignment
        {
            Left,
            Center,
            Right,
            EqualSpacing
        }

        public enum VerticalAlignment
        {
            Top,
            Center,
            Bottom,
            EqualSpacing
        }
        private Font m_textFont;
        public Font TextFont { get { return m_textFont; } }

        private Font m_textBoldFont;
        public Font TextBoldFont { get { return m_textBoldFont; } }

        private Font m_constantWidthFont;
        public Font ConstantWidthFont { get { return m_constantWidthFont; } }

        private Font m_headingFont;
        public Font HeadingFont { get { return m_headingFont; } }

        private Font m_headingBoldFont;
        public Font HeadingBoldFont { get { return m_headingBoldFont; } }

        private Font m_titleFont;
        public Font TitleFont { get { return m_titleFont; } }
        
        private Font m_titleBoldFont;
        public Font TitleBoldFont { get { return m_titleBoldFont; } }

        private Font m_smallerCellFont;
        public Font SmallerCellFont { get { return m_smallerCellFont; } }
        
        private Font m_smallestCellFont;
        public Font SmallestCellFont { get { return m_smallestCellFont; } }

        /// <summary>
        /// Returns the shared System.Drawing instance, which this object does not own, so callers
        /// must not dispose it.
        /// </summary>
        public Brush BlackBrush { get { return Brushes.Black; } }

        private Brush m_blueBrush;
        /// <summary>
        /// The color comes from FiberMpoImageTest.UNTESTED_COLOR, set in the constructor, so it
        /// follows that constant rather than the property name.
        /// </summary>
        public Brush BlueBrush { get { return m_blueBrush; } }

        public Brush GreenBrush { get { return Brushes.Green; } }

        public Brush RedBrush { get { return Brushes.Red; } }

        public Pen PenThinSolid { get { return Pens.Black; } }

        /// <summary>
        /// Width 0 makes GDI+ draw a line one device pixel wide at any scale; the constructor sets
        /// its Dot dash style.
        /// </summary>
        private Pen m_dashDotPen;
        private Pen m_penMediumSolid;
        public Pen PenMediumSolid { get { return m_penMediumSolid; } }

        private Pen m_penThickSolid;
        public Pen PenThickSolid { get { return m_penThickSolid; } }

        public Pen DashDotPen { get { return m_dashDotPen; } }

        /// <summary>
        /// Graphics draw methods throw ArgumentNullException for a null pen, so code given this
        /// value must test for null before drawing.
        /// </summary>
        public Pen NoPen { get { return null; } }
        
        /// <summary>
        /// The four margins in inches are 0.05, 0.1, 0.2 and 0.4, each double the one before.
        /// </summary>
        public float MarginInchesSmall { get { return 0.05f; } }

        public float MarginInchesMedium { get { return 0.1f; } }

        public float MarginInchesBig { get { return 0.2f; } }

        public float MarginInchesBiggest { get { return 0.4f; } }

        public ReportConfigOptions()
        {
            // Sizes are in points through GraphicsUnit.Point, so text keeps its physical size on
            // any device; the sizes run 6, 7, 8, 9, 10 and 12.
            m_smallestCellFont = new Font("Arial", 6, FontStyle.Regular, GraphicsUnit.Point);
            m_smallerCellFont = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point);
            m_textFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
            m_textBoldFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point);
            // This is the only Courier New font and the only fixed-pitch one, so it is the font
            // that keeps characters lined up in columns.
            m_constantWidthFont = new Font("Courier New", 8, FontStyle.Bold, GraphicsUnit.Point);
            m_headingFont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point);
            m_headingBoldFont = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
            m_titleFont = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point);
            m_titleBoldFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point);
            m_dashDotPen = new Pen(Color.Black, 0);
            m_dashDotPen.DashStyle = DashStyle.Dot;
            // Pen widths of 2 and 5 are measured in the world units of whatever Graphics draws
            // with them.
            m_penMediumSolid = new Pen(Color.Black, 2);
            m_penThickSolid = new Pen(Color.Black, 5);
            m_blueBrush = new SolidBrush(FiberMpoImageTest.UNTESTED_COLOR);
        }
    }
}
