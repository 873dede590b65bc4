using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using LinkWareData;

namespace LinkWare
{
    /// <summary>
    /// Holds the set of fonts, brushes, and pens for Report Writing of Graphs (all types)
    /// </summary>
    public class ReportGraphWriterFontsAndPens:IDisposable
    {
        // This defines the image resolution of the small render image
        // that gets sent to the printer.  The article from codeproject at http://tinyurl.com/lbco3oo
        // recommended 300to600.
        private static int SmallGraphImageResolution = 500; // Dots per inch.

        // These 3 master size values are used to calculate all other sizes
        // and can be multiplied by the "largeGraphImageMultiplier" when creating the tools
        // and hence have different size values on the page.
        private static float NormalPenPixelWidth = 3.0f;    // Base for trace width
        /// <summary>
        /// Also the width of every pen from GetTracePen, which gets no large-graph multiplier.
        /// </summary>
        private static float ThinPenPixelWidth = 2.0f;      // Base for graph horizontal and vertical lines.
        private static float BigDashLinePixelLength = 3.0f; // With spaces
        private static float BigDashSpacePixelLength = 5.0f; // Base for graph horizontal and vertical lines.
        private static float SmallDashLinePixelLength = 1.0f; // With spaces
        private static float SmallDashSpacePixelLength = 2.0f; // Base for graph horizontal and vertical lines.

        // **********************************************
        // Colored Pens for drawing shapes and lines (porbe off and on, span lines, limits, grid lines etc)
        // Immutable, so can reuse between series plots on a graph.
        private Dictionary<Color, Pen> m_tracePens;
        /// <summary>
        /// Validate requires every one of these public tools to be non-null.
        /// </summary>
        public Pen OutlinePen;
        public Pen GridLinePen;
        public Pen LaunchTailPen;
        public Pen EventMarkerPen;
        public Pen RedLimitPen;
        public Pen GrayLimitPen;
        public Pen OtdrSpanMarkerPen;

        // **********************************************
        // Fonts for various graph text items.
        public Font GraphTitleFont;
        public Font AxisTitleFont;
        public Font TicLabelFont;

        public Brush TitleColorBrush;       // Text color
        public Brush TicLabelColorBrush;    // Text font

        public Font GraphTitleFontBig;
        public Font AxisTitleFontBig;
        public Font TicLabelFontBig;

        /// <summary>
        /// False until DevicesOwner is set, and while false Dispose releases only the cached trace
        /// pens.
        /// </summary>
        private Boolean m_ownAllDevices;    // Don't own the graph device (which is disposed elsewhere

        private Boolean m_valid;
        public Boolean Valid
        { get { return m_valid; } }

        private int m_graphImageResolution;
        

        /// <summary>
        /// Default and only constructor.  Creates empty graph.
        /// Note, the device context isn't set here, leaving it in place from an
        /// external client.
        /// </summary>
        public ReportGraphWriterFontsAndPens()
        {
            m_tracePens = new Dictionary<Color, Pen>();
            
        }

        /// <summary>
        /// NULL OK
        /// </summary>
        /// <returns></returns>
        public Boolean Validate()
        {
            // Trace pens are not checked, since they are created on demand. Valid reflects only
            // the last call, so reassigning a field later does not update it.
            m_valid = false; // assume invalid...

            if (OutlinePen == null)
            { return false; }
            if (GridLinePen == null)
            { return false; }
            if (LaunchTailPen == null)
            { return false; }
            if (OtdrSpanMarkerPen == null)
            { return false; }
            if (EventMarkerPen == null)
            { return false; }
            if (RedLimitPen == null)
            { return false; }
            if (GrayLimitPen == null)
            { return false; }
            if (GraphTitleFont == null)
            { return false; }
            if (AxisTitleFont == null)
            { return false; }
            if (TicLabelFont == null)
            { return false; }
            if (TicLabelColorBrush == null)
            { return false; }
            if (TitleColorBrush == null)
            { return false; }
            if (GraphTitleFontBig == null)
            { return false; }
            if (AxisTitleFontBig == null)
            { return false; }
            if (TicLabelFontBig == null)
            { return false; }

            // All the necessary parts are there...
            m_valid = true;
            return true;
        }

        /// <summary>
        /// Shared Pen creator, so easy to run out of memory if you create new pens
        /// and don't dispose of them.
        /// This allows shared use of the same Pen object whereever possible.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public Pen GetTracePen(Color color)
        {
            // One pen per color is kept and handed out to every caller. Callers must not dispose
            // or change it, because Dispose here releases it.
            if (m_tracePens.ContainsKey(color))
            {
                return m_tracePens[color];
            }
            else
            {
                Pen newPen = new Pen(color, ThinPenPixelWidth);
                m_tracePens.Add(color, newPen);
                return newPen;
            }
        }


        /// <summary>
        /// Release the dependent on this object.
        /// </summary>
        public void Dispose()
        {
            // Trace pens are always released, whatever the ownership setting. After this,
            // GetTracePen starts a fresh cache.
            foreach (Pen p in m_tracePens.Values)
            {
                p.Dispose();
            }
            m_tracePens.Clear();

            // Each field is set to null once disposed, so a second Dispose call skips it.
            if (m_ownAllDevices)
            {   // if the graph owned the device, then we own the device until this moment
                // does not dispose of the passed in copy, as that copy may get saved by the client.

                if (OutlinePen != null)
                { OutlinePen.Dispose(); OutlinePen = null; }
                if (GridLinePen != null)
                { GridLinePen.Dispose(); GridLinePen = null; }
                if (LaunchTailPen != null)
                { LaunchTailPen.Dispose(); LaunchTailPen = null; }
                if (EventMarkerPen != null)
                { EventMarkerPen.Dispose(); EventMarkerPen = null; }
                if (RedLimitPen != null)
                { RedLimitPen.Dispose(); RedLimitPen = null; }
                if (GrayLimitPen != null)
                { GrayLimitPen.Dispose(); GrayLimitPen = null; }
                if (GraphTitleFont != null)
                { GraphTitleFont.Dispose(); GraphTitleFont = null; }
                if (AxisTitleFont != null)
                { AxisTitleFont.Dispose(); AxisTitleFont = null; }
                if (TicLabelFont != null)
                { TicLabelFont.Dispose(); TicLabelFont = null; }
                if (TitleColorBrush != null)
                { TitleColorBrush.Dispose(); TitleColorBrush = null; }
                if (TicLabelColorBrush != null)
                { TicLabelColorBrush.Dispose(); TicLabelColorBrush = null; }
                if (GraphTitleFontBig != null)
                { GraphTitleFontBig.Dispose(); GraphTitleFontBig = null; }
                if (AxisTitleFontBig != null)
                { AxisTitleFontBig.Dispose(); AxisTitleFontBig = null; }
                if (TicLabelFontBig != null)
                { TicLabelFontBig.Dispose(); TicLabelFontBig = null; }
            }
        }

        /// <summary>
        /// Set the render image resolution, if larger than standard, some tools need changing...
        /// </summary>
        public int GraphImageResolution
        {
            get { return m_graphImageResolution; }
            set { m_graphImageResolution = value; }
        }

        /// <summary>
        /// Set whether to own the device.  Should only be called after validate is called, as
        /// valid will be turned off by the validate method.
        /// </summary>
        public Boolean DevicesOwner
        {
            set { m_ownAllDevices = value; }
        }


        /// <summary>
        /// Static factory method to create a defalt set of fonts and pens.
        /// 
        /// If you want bigger images for larger resolutions, you can call this more that once,
        /// set the graph.imageResolution, and pass in the multiplier.  Then when writing the page,
        /// specify the use of large graph which will override the default pen and font settings.
        /// </summary>
        /// <param name="largeGraphs">If images are bigger that normal, specify true in parameter.</param>
        /// <returns></returns>
        public static ReportGraphWriterFontsAndPens CreateDefaultTools(Boolean largeGraphs)
        {
            ReportGraphWriterFontsAndPens graph = new ReportGraphWriterFontsAndPens();

            // Gives 500 dpi normally and 2500 dpi for large graphs.
            graph.GraphImageResolution = SmallGraphImageResolution * (largeGraphs ? 5 : 1);
            // Pens grow only 2x while the resolution grows 5x.
            int multiplier = largeGraphs ? 2 : 1; // width multipler for pen style tools.

            // Pens etc are each given a pixel width multipler so that they are thicker when presented with
            // the larger real pixel width for response from the printer.  An image for the printer might
            // actually be as much as 5.74 multiples (750/131) wider that the graph image for the screen.

            graph.OutlinePen = new Pen(Color.Black); // Black to enable understandable printout.

            Single smallFontSize = 7.0f;       // Times font is about 7point from coerced January 2014 RPT file.
            Single ticFontSize = 6.0f;         // A little smaller that actual definitions in the RPT file.

            // The Big fonts have fixed sizes, not sizes derived from the multiplier.
            graph.GraphTitleFont = new Font("Arial", smallFontSize, FontStyle.Bold, GraphicsUnit.Point);
            graph.GraphTitleFontBig = new Font("Arial", 18.0f, FontStyle.Bold, GraphicsUnit.Point);
            graph.TitleColorBrush = new SolidBrush(Color.Black);

            graph.AxisTitleFont = new Font("Arial", smallFontSize, FontStyle.Regular, GraphicsUnit.Point);
            graph.AxisTitleFontBig = new Font("Arial", 14.0f, FontStyle.Regular, GraphicsUnit.Point);

            graph.TicLabelFont = new Font("Arial", ticFontSize, FontStyle.Regular, GraphicsUnit.Point);
            graph.TicLabelFontBig = new Font("Arial", 12.0f, FontStyle.Regular, GraphicsUnit.Point);
            graph.TicLabelColorBrush = new SolidBrush(Color.Black);

            graph.GridLinePen = new Pen(Color.DarkGray, ThinPenPixelWidth * multiplier);
            // In GDI+, dash lengths are measured in pen widths, so the multiplier on width and on
            // pattern both lengthen the dashes.
            graph.GridLinePen.DashPattern = new float[] { SmallDashLinePixelLength * multiplier, SmallDashSpacePixelLength * multiplier };

            graph.EventMarkerPen = new Pen(Color.Fuchsia, NormalPenPixelWidth * multiplier);

            // The width stays unmultiplied here, unlike the dash pattern below.
            graph.LaunchTailPen = new Pen(Color.Black, NormalPenPixelWidth);
            graph.LaunchTailPen.DashPattern = new float[] { BigDashLinePixelLength * multiplier , BigDashSpacePixelLength * multiplier };

            // This pen's width is not multiplied either.
            graph.OtdrSpanMarkerPen = new Pen( GraphConfig.OtdrMarkerColor(GraphMarker.Type.SpanMarker1), NormalPenPixelWidth );

            graph.RedLimitPen = new Pen(Color.Red, NormalPenPixelWidth * multiplier);
            graph.GrayLimitPen = new Pen(Color.DarkGray, NormalPenPixelWidth * multiplier);

            // Set before Validate so that Dispose releases every tool created here.
            graph.DevicesOwner = true;

            // The result is not checked here; callers can read it from Valid.
            graph.Validate();

            return graph;
        }


    }

}
