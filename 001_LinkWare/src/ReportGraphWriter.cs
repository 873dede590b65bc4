using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;

using TesterInterfaceBase;
using ZedGraph;

namespace LinkWare
{
    /// <summary>
    /// Constructs report graphs from traces.
    /// </summary>
    public class ReportGraphWriter : ReportCustomElement
    {
        public ReportGraphWriter(ReportWriter.TextMeasurer measureText,
            ReportWriter.ConvertToReportUnits convertX, ReportWriter.ConvertToReportUnits convertY) :
            base(measureText, convertX, convertY)
        {
            m_traceList = new List<SeriesMeasurement>();
            m_traceColorList = new List<Color>();
            m_traceNameList = new List<string>();
            m_axis = new ReportGraphAxises();
            m_markerXList = new List<double>();
            m_spanMarkerXList = new List<double>();
            // -1 means no event marker. Every draw path checks the index against the bounds of
            // m_markerXList before using it.
            m_eventMarkerIdx = -1; // event marker turned off
        }

        public void SetCustomXAxisLabels(List<string> labels)
        {
            m_customXAxisLabels = labels;
        }

        public void AddTrace(SeriesMeasurement trace, Color traceClr, 
            bool setXAxisToData, bool setYAxisToData, string traceName = "", bool isDashed = true)
        {
            if (trace != null)
            {
                m_traceList.Add(trace);
                m_traceColorList.Add(traceClr);
                m_traceNameList.Add(traceName);
                // The default is dashed. A caller has to pass isDashed false to get solid lines.
                var dashStyle = isDashed ? DashStyle.Dash : DashStyle.Solid;
                m_traceDashStyleList.Add(dashStyle);
                if (setXAxisToData)
                {
                    // The X axis is fitted to the trace with 0.05 padding given on each side. Each
                    // call refits to the latest trace rather than to the union of all traces.
                    m_axis.UpdateXAxisToData(trace.MinimumX, trace.MaximumX, 0.05f, 0.05f);
                }
                if (setYAxisToData)
                {
                    // The Y range is widened by one unit above and below the data, so that flat
                    // traces do not sit on the border.
                    m_axis.UpdateYAxisToData(trace.MinimumY - 1, trace.MaximumY + 1);
                }
                // MaxPointCount records the longest trace added, and is public through
                // MaxPointCount.
                if (trace.Count > m_maxPointCount)
                {
                    m_maxPointCount = trace.Count;
                }
            }
        }

        public int MaxPointCount => m_maxPointCount;

        public bool UseTraceNameLegendsForTitle
        {
            set { m_useTraceNamesForTitle = value; }
        }

        public void UpdateXAxis(double xmin, double xmax)
        {
            m_axis.UpdateXAxisToData(xmin, xmax, 0.05f, 0.05f);
        }

        public void CreateXAxisTics()
        {
            m_axis.CreateXTics();
        }

        public void CreateYAxisTics()
        {
            m_axis.CreateYTics();
        }

        public int TraceCount => m_traceList.Count;

        public void AddLaunchTailMarkerX(double x)
        {
            m_markerXList.Add(x);
        }

        public void AddSpanMarkerX(double x)
        {
            m_spanMarkerXList.Add(x);
        }

        /// <summary>
        /// event markers share same indices with launch tail markers so 
        /// that launch tail markers will be drawn underneath the event
        /// marker if they overlap the event marker
        /// Meant to be called only once but if called more than once, this
        /// will just change the location of the event marker.
        /// </summary>
        /// <param name="x"></param>
        public void SetEventMarkerX(double x)
        {
            if (m_eventMarkerIdx == -1)
            {
                // The event marker's slot is the end of the launch/tail list at the time of the
                // first call. Launch/tail markers added later are placed after it but are still
                // drawn under it, because Draw skips this index and draws it last.
                m_eventMarkerIdx = m_markerXList.Count;
                m_markerXList.Add(x);
            }
            else
            {
                // On repeat calls only the stored slot is moved. A new slot is never added, so
                // there is at most one event marker.
                if (m_eventMarkerIdx >= 0 && m_eventMarkerIdx < m_markerXList.Count)
                {
                    m_markerXList[m_eventMarkerIdx] = x;
                }
            }
        }

        public void SetXAxis(double min, double max, List<double> tics)
        {
            m_axis.XMin = min;
            m_axis.XMax = max;
            m_axis.XTics = tics;
        }

        public void SetYAxis(double min, double max, List<double> tics)
        {
            m_axis.YMin = min;
            m_axis.YMax = max;
            m_axis.YTics = tics;
        }

        public void SetXAxisTitle(string title)
        {
            m_axis.XTitle = title;
        }

        public void SetYAxisTitle(string title)
        {
            m_axis.YTitle = title;
        }

        /// <summary>
        /// Set whether this is an MPO Loss Graph
        /// </summary>
        /// <param name="isMpoLossGraph">true if this is an MPO Loss graph</param>
        public void SetMpoLossGraph(bool isMpoLossGraph)
        {
            m_isMpoLossGraph = isMpoLossGraph;
        }

        /// <summary>
        /// The title of the graph, e.g., "OTDR Graph".  Will not be drawn
        /// if UseTraceNameLegendsForTitle is true.
        /// </summary>
        public string GraphTitle
        {
            set { m_graphTitle = value; }
        }

        public ReportGraphWriterFontsAndPens GraphingTools
        {
            set { m_fontsAndPens = value; }
        }

        /// <summary>
        /// used for TCWA: when true, will try to limit the number points 
        /// passed to graphics library to cut down on drawing time.
        /// </summary>
        public bool UseReducedPoints
        {
            set { m_useReducedPoints = value; }
        }

        /// <summary>
        /// used for testing, this displays the graphs with a lot more detail.
        /// </summary>
        public bool HighResReducedPoints
        {
            set { m_highRes = value; }
        }

        public bool FullSizeGraph
        {
            set
            {
                m_fullSizeGraph = value;
            }
        }

        /// <summary>
        /// Traces are stored as positive values sometimes even though
        /// on a graph they are drawn with negative values. (i.e.
        /// absorption and transmission).  This method can be called to
        /// reverse the sign of the measurements and axis values so the
        /// traces will be drawn upside down to what they normally would 
        /// be.
        /// 
        /// Never ever should this method be called twice!  It basically
        /// inverts the trace values and the axis.
        /// </summary>
        public void NegateY()
        {
            if (m_axis != null)
            {
                m_axis.NegateYAxis();
            }
            // This inverts in place the SeriesMeasurement objects the caller passed in, so the
            // caller's data also changes sign.
            foreach (SeriesMeasurement trace in m_traceList)
            {
                if (trace != null)
                {
                    trace.NegateYValues();
                }
            }
        }

        /// <summary>
        /// Adds an index of a trace that is considered broken
        /// </summary>
        /// <param name="idx">index of trace</param>
        public void AddBrokenFiberIndex(int idx)
        {
            if (m_brokenFiberIndices == null)
            {
                m_brokenFiberIndices = new List<int>();
            }
            m_brokenFiberIndices.Add(idx);
        }

        /// <summary>
        /// Draw the graph.
        /// </summary>
        /// <param name="g">graphics - cannot be null</param>
        public override void Draw(IGraphics g)
        {
            // Nothing is drawn, not even the border, until GraphingTools has been set.
            if (g == null || m_fontsAndPens == null)
            {
                return;
            }

            RectangleF rcBoundary = GetRectangle();
            SizeF textSize;
            PointF ptText = new PointF();
            PointF ptDraw = new PointF();

            Pen pen = Pens.Black;

            g.DrawRectangle(pen, rcBoundary);

            // define the limited drawing area for the graph itself
            float marginX = m_convertX(m_fullSizeGraph ? 0.05f : 0.02f, ReportUnits.Inches);
            float marginY = m_convertY(m_fullSizeGraph ? 0.05f : 0.02f, ReportUnits.Inches);
            ReportPage.ShrinkLeft(ref rcBoundary, marginX);
            ReportPage.ShrinkRight(ref rcBoundary, marginX);
            ReportPage.ShrinkTop(ref rcBoundary, marginY);
            ReportPage.ShrinkBottom(ref rcBoundary, marginY);

            if (m_useTraceNamesForTitle)
            {
                Font font = m_fullSizeGraph ? m_fontsAndPens.GraphTitleFontBig : m_fontsAndPens.GraphTitleFont;
                textSize = SizeF.Empty;
                SizeF ts;
                int cnt = 0;
                foreach (string name in m_traceNameList)
                {
                    if (!string.IsNullOrEmpty(name))
                    {
                        ts = m_measureText(name, font);
                        textSize.Width += ts.Width;
                        if (ts.Height > textSize.Height)
                        {
                            textSize.Height = ts.Height;
                        }
                        cnt++;
                    }
                }
                float wLine = m_convertX(0.5f, ReportUnits.Inches);
                float wSpace = m_convertX(0.3f, ReportUnits.Inches);
                float wLineWidth = m_convertY(0.02f, ReportUnits.Inches);
                // The legend width is the sum of the name widths, plus one line sample for each
                // named trace, plus the gaps between them. For example, two names of 1.0 and 0.8
                // inches give 1.8 + 2*0.5 + 0.3 = 3.1 inches, which is centred across the
                // boundary.
                float totalWidth = textSize.Width + cnt * wLine + (cnt-1) * wSpace;
                ptText.X = rcBoundary.Left + rcBoundary.Width / 2 - totalWidth / 2;
                ptText.Y = rcBoundary.Top;
                PointF ptLine = new PointF(ptText.X, ptText.Y + textSize.Height / 2);
                PointF ptLineEnd = new PointF(ptText.X + wLine, ptText.Y + textSize.Height / 2);
                // Traces with an empty name are left out of the legend, and their colour is
                // skipped with them, so the index is kept in step with m_traceColorList.
                for (int i = 0; i < m_traceNameList.Count; i++)
                {
                    if (!string.IsNullOrEmpty(m_traceNameList[i]))
                    {
                        Pen tracePen = m_fontsAndPens.GetTracePen(m_traceColorList[i]);
                        // The trace pen's width is changed only for the legend swatch and then
                        // restored, because GetTracePen may hand back a shared pen that the traces
                        // use later.
                        float saveWidth = tracePen.Width;
                        tracePen.Width = wLineWidth;
                        g.DrawLine(tracePen, ptLine, ptLineEnd);
                        tracePen.Width = saveWidth;
                        ptText.X = ptLineEnd.X;
                        g.DrawString(m_traceNameList[i], font, m_fontsAndPens.TicLabelColorBrush, ptText);
                        ts = m_measureText(m_traceNameList[i], font);
                        ptLine.X = ptText.X + ts.Width + wSpace;
                        ptLineEnd.X = ptLine.X + wLine;
                    }
                }
                // The legend and the title each take one row at the top, and only one of them is
                // drawn. UseTraceNameLegendsForTitle has priority over GraphTitle.
                ReportPage.ShrinkTop(ref rcBoundary, textSize.Height + marginY);
            }
            else if (!string.IsNullOrEmpty(m_graphTitle))
            {
                Font font = m_fullSizeGraph ? m_fontsAndPens.GraphTitleFontBig : m_fontsAndPens.GraphTitleFont;
                textSize = m_measureText(m_graphTitle, font);
                ptText.X = rcBoundary.Left + rcBoundary.Width / 2 - textSize.Width / 2;
                ptText.Y = rcBoundary.Top;
                g.DrawString(m_graphTitle, font, m_fontsAndPens.TitleColorBrush, ptText);
                ReportPage.ShrinkTop(ref rcBoundary, textSize.Height + marginY);
            }

            if (!string.IsNullOrEmpty(m_axis.XTitle))
            {
                Font font = m_fullSizeGraph ? m_fontsAndPens.AxisTitleFontBig : m_fontsAndPens.AxisTitleFont;
                textSize = m_measureText(m_axis.XTitle, font);
                ptText.X = rcBoundary.Left + rcBoundary.Width / 2 - textSize.Width / 2;
                ptText.Y = rcBoundary.Bottom - textSize.Height;
                g.DrawString(m_axis.XTitle, font, m_fontsAndPens.TitleColorBrush, ptText);
                ReportPage.ShrinkBottom(ref rcBoundary, textSize.Height + marginY);
            }

            if (!string.IsNullOrEmpty(m_axis.YTitle))
            {
                Font font = m_fullSizeGraph ? m_fontsAndPens.AxisTitleFontBig : m_fontsAndPens.AxisTitleFont;
                SizeF ySize = m_measureText(m_axis.YTitle, font);
                // The Y title is placed with fixed offsets of 23 and 10 in report units rather
                // than measured margins. The boundary shrinks by the title width plus 10 to leave
                // room for it.
                float x = rcBoundary.Left - ySize.Width + 23;
                float y = rcBoundary.Top + rcBoundary.Height / 2 - ySize.Height / 2 + 10;
                g.DrawString(m_axis.YTitle, font, m_fontsAndPens.TitleColorBrush, new PointF(x, y));
                ReportPage.ShrinkLeft(ref rcBoundary, ySize.Width + marginY + 10);
            }

            List<double> ticValuesX = m_axis.XTics;
            List<double> ticValuesY = m_axis.YTics;
            List<string> ticLabelsX = GetTicLabels(ticValuesX);
            List<string> ticLabelsY = GetTicLabels(ticValuesY);

            // The layout choice depends on the state set by callers: MPO loss adds custom X
            // labels, a Y title selects the layout with Y tic labels only, and otherwise the
            // default draws both axes. Each returns the remaining plot rectangle.
            if (m_isMpoLossGraph)
            {
                rcBoundary = DrawAxisLabelsAndTicsForMpoLoss(g, rcBoundary);
            }
            else if (!string.IsNullOrEmpty(m_axis.YTitle))
            {
                rcBoundary = DrawAxisLabelsAndTicsForWifi(g, rcBoundary);
            }
            else
            {
                rcBoundary = DrawAxisLabelsAndTics(g, rcBoundary);
            }

            // attempt to draw the graph off-screen and render as
            // a single large bitmap.
            float imageSF = m_fontsAndPens.GraphImageResolution;
            // The bitmap is always GraphImageResolution pixels wide, and its height keeps the plot
            // area's aspect ratio. For example, a resolution of 2000 with a plot area of 400 by
            // 200 report units gives a 2000 by 1000 bitmap. The bitmap is then scaled into
            // rcDstBmp.
            RectangleF rcTgt = new RectangleF(0, 0,
                imageSF, rcBoundary.Height * imageSF / rcBoundary.Width);
            Bitmap drawBitmap = new Bitmap((int)rcTgt.Width, (int)rcTgt.Height, PixelFormat.Format32bppRgb);
            Graphics t = Graphics.FromImage(drawBitmap);
            try
            {
            t.Clear(Color.White);
            IGraphics g_save = g;
            g = new GraphicsWrap(t);
            RectangleF rcDstBmp = rcBoundary;

            // From here on everything is drawn in bitmap pixel space, starting at the origin.
            // rcDstBmp keeps the page location used for the final DrawImage.
            rcBoundary.Location = PointF.Empty; // now x and y are just left and top

            marginX = 0.02f * g.DpiX;
            marginY = 0.02f * g.DpiY;
            // The plot rectangle is inset by twice the gray limit pen width, so that a trace lying
            // on an axis limit is not clipped at the bitmap edge.
            float marginTraceWidth = 2 * m_fontsAndPens.GrayLimitPen.Width;

            ReportPage.ShrinkLeft(ref rcTgt, marginTraceWidth);
            ReportPage.ShrinkRight(ref rcTgt, marginTraceWidth);
            ReportPage.ShrinkTop(ref rcTgt, marginTraceWidth);
            ReportPage.ShrinkBottom(ref rcTgt, marginTraceWidth);

            ReportGraphWriterTransform transform =
                new ReportGraphWriterTransform(m_axis, rcTgt);

            // draw the grid lines
            for (int i = 0; i < ticLabelsY.Count; i++)
            {
                ptDraw.Y = (float)transform.GraphToPageY(ticValuesY[i]);
                // The first and last tics get no grid line when they fall on the axis minimum or
                // maximum, because the border drawn next covers those edges. Interior tics always
                // get a line.
                if ((i == 0 && !DoublesEqual(ptDraw.Y, transform.GraphToPageY(m_axis.YMin))) ||
                    (i == ticLabelsY.Count - 1 && !DoublesEqual(ptDraw.Y, transform.GraphToPageY(m_axis.YMax))) ||
                    (i > 0 && i < ticLabelsY.Count - 1))
                {
                    ptDraw.X = rcTgt.Left;
                    PointF ptDraw2 = new PointF();
                    ptDraw2.X = rcTgt.Right;
                    ptDraw2.Y = ptDraw.Y;
                    g.DrawLine(m_fontsAndPens.GridLinePen, ptDraw, ptDraw2);
                }
            }
            for (int i = 0; i < ticValuesX.Count; i++)
            {
                ptDraw.X = (float)transform.GraphToPageX(ticValuesX[i]);
                // The X grid uses the same edge rule as the Y grid. The bound comes from
                // ticLabelsX.Count, so with custom X labels the count of labels, not the count of
                // tic values, decides which line counts as the last.
                if ((i == 0 && !DoublesEqual(ptDraw.X, transform.GraphToPageX(m_axis.XMin))) ||
                    (i == ticLabelsX.Count - 1 && !DoublesEqual(ptDraw.X, transform.GraphToPageX(m_axis.XMax))) ||
                    (i > 0 && i < ticLabelsX.Count - 1))
                {
                    ptDraw.Y = rcTgt.Bottom; 
                    PointF ptDraw2 = new PointF();
                    ptDraw2.X = ptDraw.X;
                    ptDraw2.Y = rcTgt.Top;
                    g.DrawLine(m_fontsAndPens.GridLinePen, ptDraw, ptDraw2);
                }
            }

            // draw the border (on top of the grid lines)
            g.DrawRectangle(m_fontsAndPens.OutlinePen, rcTgt);

            // draw launch tail markers under the event markers and span markers
            for (int i = 0; i < m_markerXList.Count; i++)
            {
                if (i != m_eventMarkerIdx)
                {
                    double mrkVal = m_markerXList[i];
                    ptDraw.X = (float)transform.GraphToPageX(mrkVal);
                    ptDraw.Y = rcTgt.Bottom;
                    PointF ptDraw2 = new PointF();
                    ptDraw2.X = ptDraw.X;
                    ptDraw2.Y = rcTgt.Top;
                    g.DrawLine(m_fontsAndPens.LaunchTailPen, ptDraw, ptDraw2);
                }
            }

            // draw the span extent markers (on top of the launch tail markers)
            for (int i = 0; i < m_spanMarkerXList.Count; i++)
            {
                double mrkVal = m_spanMarkerXList[i];
                ptDraw.X = (float)transform.GraphToPageX(mrkVal);
                ptDraw.Y = rcTgt.Bottom;
                PointF ptDraw2 = new PointF();
                ptDraw2.X = ptDraw.X;
                ptDraw2.Y = rcTgt.Top;
                g.DrawLine(m_fontsAndPens.OtdrSpanMarkerPen, ptDraw, ptDraw2);
            }

            // draw the traces
            for (int idx = 0; idx < m_traceList.Count; idx++)
            {
                SeriesMeasurement sm = m_traceList[idx];
                Color traceClr = m_traceColorList[idx];
                DashStyle dashStyle = m_traceDashStyleList.Count > idx ? m_traceDashStyleList[idx] : DashStyle.Solid;
                // Setting DashStyle changes the pen returned by GetTracePen. If the pens are
                // shared, the legend and later traces inherit the last dash style set.
                Pen pen2 = m_fontsAndPens.GetTracePen(traceClr);
                pen2.DashStyle = dashStyle;

                // Check if this fiber was marked as broken
                bool isBrokenFiber = m_brokenFiberIndices != null && 
                                     m_brokenFiberIndices.Contains(idx);

                PointF[] pts = GetTracePoints(sm, transform);
                // DrawCurve gives a jagged curve due to converting to ints
                // So, we just draw line segments right here.
                // Check if this is a closed shape (first and last points are the same)
                // This indicates we want to fill and outline the shape
                if (pts != null && pts.Length == 5 && pts[0] == pts[4])
                {
                    // Cast to GraphicsWrap to access graphics directly
                    GraphicsWrap graphWrap = g as GraphicsWrap;
                    // Filling and outlining need the underlying Graphics, which is reached only
                    // through GraphicsWrap. Here g is always the GraphicsWrap created for the
                    // off-screen bitmap, but if it were some other IGraphics the closed shape
                    // would be skipped silently.
                    if (graphWrap != null)
                    {
                        // A broken fiber gets only a red outline at the trace pen's width, so it
                        // stays visible without the fill. The red pen is disposed straight away
                        // because it is created for each trace.
                        if (isBrokenFiber)
                        {
                            // Broken fiber: red outline, no fill
                            using (Pen redPen = new Pen(Color.Red, pen2.Width))
                            {
                                graphWrap.GraphicsInstance.DrawPolygon(redPen, pts);
                            }
                        }
                        else
                        {
                            // Fill the polygon with the trace color
                            using (Brush brush = new SolidBrush(traceClr))
                            {
                                graphWrap.GraphicsInstance.FillPolygon(brush, pts);
                            }
                            
                            // Draw the outline with the trace pen
                            graphWrap.GraphicsInstance.DrawPolygon(pen2, pts);
                        }
                    }
                }
                else if (pts != null && pts.Length > 1)
                {
                    g.DrawLines(pen2, pts);
                }
            }

            // draw event marker top
            if (m_eventMarkerIdx >= 0 && m_eventMarkerIdx < m_markerXList.Count)
            {
                double mrkVal = m_markerXList[m_eventMarkerIdx];
                ptDraw.X = (float)transform.GraphToPageX(mrkVal);
                ptDraw.Y = rcTgt.Bottom;
                PointF ptDraw2 = new PointF();
                ptDraw2.X = ptDraw.X;
                ptDraw2.Y = rcTgt.Top;
                g.DrawLine(m_fontsAndPens.EventMarkerPen, ptDraw, ptDraw2);
            }

            // draw bitmap to target
            g_save.DrawImage(drawBitmap, rcDstBmp);
            }
            finally
            {
            // The bitmap and its Graphics are disposed once drawing to the target is finished.
            t.Dispose();
            drawBitmap.Dispose();
            }
        }

        /// <summary>
        /// draw labels for both axises and X-axis tics
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rc">total area for circle, labels, and margins including room for labels</param>
        /// <returns>area for the circle (graph)</returns>
        private RectangleF DrawAxisLabelsAndTics(IGraphics g, RectangleF rc)
        {
            List<double> ticValuesX = m_axis.XTics;
            List<double> ticValuesY = m_axis.YTics;
            List<string> ticLabelsX = GetTicLabels(ticValuesX);
            List<string> ticLabelsY = GetTicLabels(ticValuesY);
            SizeF size;
            float marginX = m_convertX(m_fullSizeGraph ? 0.05f : 0.02f, ReportUnits.Inches);
            float marginY = m_convertY(m_fullSizeGraph ? 0.05f : 0.02f, ReportUnits.Inches);
            
            RectangleF rcDraw = rc;
            float yTicLabelWidth = GetYTicLabelsWidth(ticLabelsX, ticLabelsY, marginX);
            ReportPage.ShrinkLeft(ref rcDraw, yTicLabelWidth + marginX);

            Font font = m_fullSizeGraph ? m_fontsAndPens.TicLabelFontBig : m_fontsAndPens.TicLabelFont;
            // leaves room at bottom for single-line X-axis tic labels
            size = m_measureText(ticLabelsX[0], font);
            float ticHeight = size.Height;
            ReportPage.ShrinkBottom(ref rcDraw, ticHeight + marginY + 0);

            // re-measure width to half-width only
            // leaves room for X-axis last tic label on right
            size = m_measureText(ticLabelsX[ticLabelsX.Count - 1], font);
            // Half the width of the last X label is reserved on the right, because each label is
            // centred on its tic.
            ReportPage.ShrinkRight(ref rcDraw, size.Width / 2);

            ReportGraphWriterTransform transform =
                new ReportGraphWriterTransform(m_axis, rcDraw);

            // draw the Y-axis tic labels
            PointF pt = new PointF();
            for (int i = 0; i < ticLabelsY.Count; i++)
            {
                pt.Y = (float)transform.GraphToPageY(ticValuesY[i]);
                size = m_measureText(ticLabelsY[i], font);
                // Labels are right-aligned within the widest Y label width, measured from the left
                // edge of the original area.
                float x = yTicLabelWidth - size.Width;
                pt.X = rc.Left + x;
                // The label is shifted up by half its height so that it is vertically centred on
                // the grid line.
                pt.Y -= ticHeight / 2;
                g.DrawString(ticLabelsY[i], font, m_fontsAndPens.TicLabelColorBrush, pt);
                pt.Y += ticHeight / 2;
            }

            // draw the X-axis tic labels
            for (int i = 0; i < ticValuesX.Count; i++)
            {
                pt.X = (float)transform.GraphToPageX(ticValuesX[i]);
                size = m_measureText(ticLabelsX[i], font);
                pt.X -= size.Width / 2;
                pt.Y = rcDraw.Bottom + marginY;
                g.DrawString(ticLabelsX[i], font, m_fontsAndPens.TicLabelColorBrush, pt);
            }
            return rcDraw;
        }

        /// <summary>
        /// draw the Y-axis tic labels only
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rc">total area for circle, labels, and margins including room for labels</param>
        /// <returns>area for the circle (graph)</returns>
        private RectangleF DrawAxisLabelsAndTicsForWifi(IGraphics g, RectangleF rc)
        {
            List<double> ticValuesX = m_axis.XTics;
            List<double> ticValuesY = m_axis.YTics;
            List<string> ticLabelsX = GetTicLabels(ticValuesX);
            List<string> ticLabelsY = GetTicLabels(ticValuesY);
            SizeF size;
            float marginX = m_convertX(m_fullSizeGraph ? 0.05f : 0.02f, ReportUnits.Inches);
            float marginY = m_convertY(m_fullSizeGraph ? 0.05f : 0.02f, ReportUnits.Inches);

            RectangleF rcDraw = rc;
            float yTicLabelWidth = GetYTicLabelsWidth(ticLabelsX, ticLabelsY, marginX);
            ReportPage.ShrinkLeft(ref rcDraw, yTicLabelWidth + marginX);

            Font font = m_fullSizeGraph ? m_fontsAndPens.TicLabelFontBig : m_fontsAndPens.TicLabelFont;
            // leaves room at bottom for single-line X-axis tic labels
            size = m_measureText(ticLabelsX[0], font);
            float ticHeight = size.Height;
            ReportPage.ShrinkBottom(ref rcDraw, ticHeight + marginY + 0);

            // re-measure width to half-width only
            // leaves room for X-axis last tic label on right
            size = m_measureText(ticLabelsX[ticLabelsX.Count - 1], font);
            ReportPage.ShrinkRight(ref rcDraw, size.Width / 2);

            ReportGraphWriterTransform transform =
                new ReportGraphWriterTransform(m_axis, rcDraw);

            // draw the Y-axis tic labels
            PointF pt = new PointF();
            for (int i = 0; i < ticLabelsY.Count; i++)
            {
                pt.Y = (float)transform.GraphToPageY(ticValuesY[i]);
                size = m_measureText(ticLabelsY[i], font);
                float x = yTicLabelWidth - size.Width;
                pt.X = rc.Left + x;
                pt.Y -= ticHeight / 2;
                g.DrawString(ticLabelsY[i], font, m_fontsAndPens.TicLabelColorBrush, pt);
                pt.Y += ticHeight / 2;
            }

            return rcDraw;
        }


        /// <summary>
        /// draw labels for both axises and X-axis tics
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rc">total area for circle, labels, and margins including room for labels</param>
        /// <returns>area for the circle (graph)</returns>
        private RectangleF DrawAxisLabelsAndTicsForMpoLoss(IGraphics g, RectangleF rc)
        {
            List<double> ticValuesX = m_axis.XTics;
            List<double> ticValuesY = m_axis.YTics;
            List<string> ticLabelsX = GetTicLabels(ticValuesX);
            List<string> ticLabelsY = GetTicLabels(ticValuesY);
            SizeF size;
            float marginX = m_convertX(m_fullSizeGraph ? 0.05f : 0.02f, ReportUnits.Inches);
            float marginY = m_convertY(m_fullSizeGraph ? 0.05f : 0.02f, ReportUnits.Inches);

            RectangleF rcDraw = rc;
            float yTicLabelWidth = GetYTicLabelsWidth(ticLabelsX, ticLabelsY, marginX);
            ReportPage.ShrinkLeft(ref rcDraw, yTicLabelWidth + marginX);

            Font font = m_fullSizeGraph ? m_fontsAndPens.TicLabelFontBig : m_fontsAndPens.TicLabelFont;
            // leaves room at bottom for single-line X-axis tic labels
            size = m_measureText(ticLabelsX[0], font);
            float ticHeight = size.Height;
            ReportPage.ShrinkBottom(ref rcDraw, ticHeight + marginY + 0);

            // re-measure width to half-width only
            // leaves room for X-axis last tic label on right
            size = m_measureText(ticLabelsX[ticLabelsX.Count - 1], font);
            ReportPage.ShrinkRight(ref rcDraw, size.Width / 2);

            ReportGraphWriterTransform transform =
                new ReportGraphWriterTransform(m_axis, rcDraw);

            // draw the Y-axis tic labels
            PointF pt = new PointF();
            for (int i = 0; i < ticLabelsY.Count; i++)
            {
                pt.Y = (float)transform.GraphToPageY(ticValuesY[i]);
                size = m_measureText(ticLabelsY[i], font);
                float x = yTicLabelWidth - size.Width;
                pt.X = rc.Left + x;
                pt.Y -= ticHeight / 2;
                g.DrawString(ticLabelsY[i], font, m_fontsAndPens.TicLabelColorBrush, pt);
                pt.Y += ticHeight / 2;
            }

            // draw the X-axis tic labels
            for (int i = 0; i < ticValuesX.Count; i++)
            {
                pt.X = (float)transform.GraphToPageX(ticValuesX[i]);
                string xTicLabel;
                // Use custom labels if available for MPO Loss
                if (m_customXAxisLabels != null && i < m_customXAxisLabels.Count)
                {
                    xTicLabel = m_customXAxisLabels[i];
                }
                else
                {
                    xTicLabel = GetTicLabels(new List<double>(ticValuesX))[i];
                }
                size = m_measureText(xTicLabel, font);
                pt.X -= size.Width / 2;
                pt.Y = rcDraw.Bottom + marginY;
                g.DrawString(xTicLabel, font, m_fontsAndPens.TicLabelColorBrush, pt);
            }
            return rcDraw;
        }

        private float GetYTicLabelsWidth(List<string> ticLabelsX, List<string> ticLabelsY, float marginX)
        {
            SizeF size;
            float width = 0;
            Font font = m_fullSizeGraph ? m_fontsAndPens.TicLabelFontBig : m_fontsAndPens.TicLabelFont;
            foreach (string ticLabel in ticLabelsY)
            {
                size = m_measureText(ticLabel, font);
                if (size.Width > width)
                {
                    width = size.Width;
                }
            }
            // the size of the X-axis first tic label / 2 needs to also be
            // considered when drawing the Y-axis tic label width because
            // the drawing area will be misleadingly reduced by this much.
            size = m_measureText(ticLabelsX[0], font);
            // The first X label hangs half its width left of the plot's left edge. The Y label
            // column is widened to cover that, less the margin. For example, a 0.4-inch first
            // label with a 0.02 margin needs at least 0.18.
            float halfLastXLabelWidth = (size.Width / 2 - marginX);
            if (halfLastXLabelWidth > width)
            {
                width = halfLastXLabelWidth;
            }

            return width;
        }

        /// <summary>
        /// Gets evenly spaced tic marks within an axis.
        /// </summary>
        /// <param name="axis"></param>
        /// <returns>list of axis tic marks</returns>
        private List<double> GetAxisTics(IGraphAxis axis)
        {
            List<double> tics = new List<double>(5);
            // A null axis or a range of zero or less gives an empty tic list.
            double range = axis != null ? axis.Range : 0;
            double unitScale = 1.0;
            if (range > 0)
            {
                // reformat range to be between 10 and 99.99999
                while (range < 10)
                {
                    range *= 10;
                    unitScale *= 10;
                }
                while (range >= 100)
                {
                    range /= 10;
                    unitScale /= 10;
                }

                // calc max tic interval for 10-12, 12-20, 20-30, 30-60, 60-100
                // max tic interval => 2, 4, 5, 10, 20
                // divide by unitScale to get back to true range
                double maxTicInterval = 0;
                if (range >= 10 && range < 12)
                {
                    maxTicInterval = 2;
                }
                else if (range >= 12 && range < 20)
                {
                    maxTicInterval = 4;
                }
                else if (range >= 20 && range < 30)
                {
                    maxTicInterval = 5;
                }
                else if (range >= 30 && range < 60)
                {
                    maxTicInterval = 10;
                }
                else
                {
                    maxTicInterval = 20;
                }

                maxTicInterval /= unitScale;
                // The int cast truncates toward zero, so for a negative Min this rounds up. The
                // check below fixes the positive case by moving to the next multiple at or above
                // Min.
                double val = (int)(axis.Min / maxTicInterval) * maxTicInterval;
                if (val < axis.Min)
                {
                    val += maxTicInterval;
                }
                tics.Add(val);

                val += maxTicInterval;
                // The tolerance stops floating-point drift in repeated additions from dropping a
                // tic that sits exactly on Max.
                while (val <= axis.Max + 0.0001f) // small tolerance needed
                {
                    tics.Add(val);
                    val += maxTicInterval;
                }

            }

            return tics;
        }

        private List<string> GetTicLabels(List<double> ticValues)
        {
            if (ticValues == null)
            {
                return null;
            }

            // if custom labels are set and this is X-axis, use them
            if (m_customXAxisLabels != null && ticValues == m_axis.XTics)
            {
                return m_customXAxisLabels;
            }

            List<string> tics = new List<string>(ticValues.Count);

            // determine how many decimal places to display
            int decimalPlaces = 0;

            if (ticValues.Count > 1)
            {
                double diff = ticValues[1] - ticValues[0];
                // Decimal places come from the first interval only. For example, a step of 0.05
                // gives 2 places, because 0.05 becomes 0.5 and then 5. A single tic, or steps that
                // are not increasing, give 0 places.
                if (diff > 0) // assumes ordered and c[0] <= c[1]
                {
                    for (; diff < 1; diff *= 10)
                    {
                        decimalPlaces++;
                    }
                }
            }

            foreach (double tic in ticValues)
            {
                tics.Add(DataString.Text(tic, decimalPlaces));
            }

            return tics;
        }

        /// <summary>
        /// For lists which don't compress well.
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="transform"></param>
        /// <returns></returns>
        private PointF[] GetTracePoints(SeriesMeasurement sm, ReportGraphWriterTransform transform)
        {
            if (sm == null || transform == null)
            {
                return null;
            }

            double graphTopYValue = (double)m_axis.YMax;
            PointF[] points = new PointF[sm.Count];
            
            int pointsCount = 0;
            bool isGraphEdgeIntersectedEnded = false;

            // Leading NaN samples are skipped. After the first real value, the first NaN ends the
            // trace, so any data after a gap is not drawn. An all-NaN series produces an empty
            // array, and the caller then draws nothing for it.
            for (int i = 0; i < sm.Count; i++)
            {
                double yValue = sm.GetY(i);
                if (!double.IsNaN(yValue))
                {
                    // Only the top is clamped. Values below YMin are still mapped and may be drawn
                    // below the plot rectangle.
                    if (yValue > graphTopYValue)
                    {
                        // if y-value goes off graph, don't propagate y-value
                        // off graph, but stretch the line at the top of the 
                        // graph.
                        yValue = graphTopYValue;
                    }
                    
                    // first transform the Y-value
                    points[pointsCount].Y = (float)transform.GraphToPageY(yValue);

                    // now transform the X-value
                    points[pointsCount].X = (float)transform.GraphToPageX(sm.GetX(i));
                    
                    ++pointsCount;
                    isGraphEdgeIntersectedEnded = true;
                }
                else
                {
                    if (isGraphEdgeIntersectedEnded)
                    {
                        break;
                    }
                }
            }

            // The array was sized for every sample. It is trimmed to the points actually filled so
            // that the trailing default (0,0) entries are not drawn as a line back to the corner.
            if (pointsCount < sm.Count)
            {
                Array.Resize(ref points, pointsCount);
            }

            return points;
        }

        private PointF[] GetReducedTracePoints(SeriesMeasurement sm, ReportGraphWriterTransform transform)
        {
            if (sm == null || transform == null)
            {
                return null;
            }

            int numpts_reduced = 0;
            PointF[] pts_reduced = new PointF[sm.Count + 4]; // allow final extra pts

            int TICS_PER_MAX_PACKET_LENGTH = 150;
            if (m_highRes)
            {
                TICS_PER_MAX_PACKET_LENGTH = 500;
            }
            else if (sm.Count < TICS_PER_MAX_PACKET_LENGTH)
            {
                // tiny test - must have more points than Y tic marks
                return GetTracePoints(sm, transform);
            }

            PointF pt;

            // A jump greater than a tenth of the trace's Y range counts as a new level or slope,
            // and the point is always kept.
            float yTinyLine = (float)sm.RangeY / 10;

            float yInterp = (float)sm.RangeY / (float)(sm.MaximumX - sm.MinimumX);
            if (m_highRes)
            {
                yInterp /= 60;
            }
            else
            {
                // In the default mode the slope tolerance is fixed at 0.03. In high-resolution
                // mode it is the average slope of the trace divided by 60.
                yInterp = .03f;
            }

            // first pt
            pt = (PointF)sm.GetPoint(0); // pt
            numpts_reduced = AddToReducedPoints(pts_reduced, pt, numpts_reduced);
            PointF ptMid = pts_reduced[0]; // save middle point for comparisons
            PointF ptPeak = pts_reduced[0]; // save peak/local peak point for comparisons
            PointF ptValley = pts_reduced[0]; // save local valley point for comparisons

            float linearSlope = 1.0f; // will overwrite
            // The starting reference slope uses the sixth sample. Traces with 5 samples or fewer,
            // or a zero X step, keep 1.0.
            if (sm.Count > 5 && sm.GetX(5) - sm.GetX(0) != 0)
            {
                linearSlope = (float)(sm.GetY(5) - sm.GetY(0))
                            / (float)(sm.GetX(5) - sm.GetX(0));
            }
            // COUNT_LIMIT is at least 5. For example, 3000 samples give 3000/150 + 1 = 21, so flat
            // runs keep about one point in every 21.
            int COUNT_LIMIT = sm.Count / TICS_PER_MAX_PACKET_LENGTH + 1; // limit peak pts to 3 or 4 per tic mark (TIC_COUNT)
            if (COUNT_LIMIT < 5)
            {
                COUNT_LIMIT = 5;
            }
            int count = 1;
            float slope;
            bool bIsPt = false;
            bool bIsLinear = true;
            bool bStartSetPrev = false;
            bool bIsCurve = false;
            bool bIsAPeak = false;
            bool bIsAValley = false;
            float tmp;
            float last_ypt_lvl = (float)sm.GetY(0);
            int j;
            // The loop stops 10 short of the end, because each step looks 10 samples ahead. The
            // last 10 samples are added directly afterwards.
            for (j = 1; j < sm.Count - 10; j++)
            {
                pt = (PointF)sm.GetPoint(j); // this point
                if (pt.Y > ptPeak.Y) // new highest
                {
                    ptPeak = pt;
                }
                else if (pt.Y < ptValley.Y) // new lowest
                {
                    ptValley = pt;
                }
                // add a point every COUNT_LIMIT points while the level stays the same
                if (j % COUNT_LIMIT == 0)
                {
                    if (FloatsEqual(pt.Y, last_ypt_lvl))
                    {
                        numpts_reduced = AddToReducedPoints(pts_reduced, pt, numpts_reduced);
                    }
                }

                PointF ptMore = (PointF)sm.GetPoint(j + 10); // more in advance
                // The slope is measured from the last kept point to 10 samples ahead. A zero X
                // difference gives an infinite or NaN slope, and the comparisons then treat it as
                // a change or as no change.
                slope = (ptMore.Y - ptMid.Y) / (ptMore.X - ptMid.X);
                if (bIsLinear) // just set slope, don't need big zone
                {
                    if (slope > linearSlope && slope - linearSlope > yInterp + 0.0001f
                        || slope < linearSlope && linearSlope - slope > yInterp + 0.0001f
                        || (m_highRes && ((slope > 0.0001f && linearSlope < -0.0001f)
                                       || (slope < -0.0001f && linearSlope > 0.0001f))))
                    {
                        // new slope - switch to wide nonlinear mode
                        bIsLinear = false;
                        if (m_highRes && j > 0)
                        { // testing - add exact inflection pt or slightly ahead!
                            numpts_reduced = AddToReducedPoints(pts_reduced, (PointF)sm.GetPoint(j - 1), numpts_reduced);
                        }
                    }
                }
                // middle point - before trying to move to new point!
                PointF ptLess = (PointF)sm.GetPoint(j - 1); // less in advance
                if (bStartSetPrev) // starting fast curve for highres
                {
                    bIsPt = true;
                    bStartSetPrev = false;
                }
                else if (bIsCurve && !bIsLinear) // ending quick curve
                {
                    bIsPt = true;
                }
                else if ((pt.Y - ptLess.Y > yTinyLine + 0.0001f)
                      || (ptLess.Y - pt.Y > yTinyLine + 0.0001f)) // => new slope (Tiny line)
                {
                    last_ypt_lvl = pt.Y; // new trend due to this change in slope
                    bIsPt = true;
                    numpts_reduced = AddToReducedPoints(pts_reduced, ptLess, numpts_reduced);
                    bStartSetPrev = true;
                }
                else if ((pt.Y - last_ypt_lvl > yTinyLine + 0.0001f)
                      || (last_ypt_lvl - pt.Y > yTinyLine + 0.0001f)) // => same slope, new trend
                {
                    last_ypt_lvl = pt.Y;
                    numpts_reduced = AddToReducedPoints(pts_reduced, pt, numpts_reduced);
                }
                else if (count >= COUNT_LIMIT && !bIsLinear) // every X pts or so.
                {
                    bIsPt = true;
                    bIsAPeak = bIsAValley = false;
                    // handle peaks/valleys
                    if (!FloatsEqual(ptPeak.X, pt.X) && !FloatsEqual(ptPeak.X, ptMid.X))
                    {
                        tmp = ptMid.Y + slope * (ptPeak.X - ptMid.X);
                        if (ptPeak.Y - tmp > yTinyLine) // large enough
                        {
                            bIsAPeak = true; //=> peak conflict
                        }
                    }
                    if (!FloatsEqual(ptValley.X, pt.X) && !FloatsEqual(ptValley.X, ptMid.X))
                    {
                        tmp = ptMid.Y + slope * (ptValley.X - ptMid.X);
                        if (tmp - ptValley.Y > yTinyLine) // large enough
                        {
                            bIsAValley = true; //=> valley conflict
                        }
                    }
                    if (bIsAPeak & bIsAValley) // valley & peak issues - add both pts in order
                    {
                        // When both a peak and a valley are kept, they are added in X order, so
                        // the polyline does not double back.
                        if (ptValley.X < ptPeak.X)
                        {
                            numpts_reduced = AddToReducedPoints(pts_reduced, ptValley, numpts_reduced);
                            numpts_reduced = AddToReducedPoints(pts_reduced, ptPeak, numpts_reduced);
                        }
                        else
                        {
                            numpts_reduced = AddToReducedPoints(pts_reduced, ptPeak, numpts_reduced);
                            numpts_reduced = AddToReducedPoints(pts_reduced, ptValley, numpts_reduced);
                        }
                    }
                    else if (bIsAPeak) // peak issue
                    {
                        numpts_reduced = AddToReducedPoints(pts_reduced, ptPeak, numpts_reduced);
                    }
                    else if (bIsAValley) // valley issue
                    {
                        numpts_reduced = AddToReducedPoints(pts_reduced, ptValley, numpts_reduced);
                    }

                }
                else if (count >= COUNT_LIMIT & bIsLinear) // every X pts or so while still linear
                {
                    count = 1;
                    bIsCurve = true; // end the curve on the next nonlinear point
                }

                if (bIsPt) // exited curve or big triangle => add middle point - polygon area or end of curved area
                {
                    numpts_reduced = AddToReducedPoints(pts_reduced, pt, numpts_reduced);
                    bIsPt = false; // reset
                    bIsLinear = true;
                    ptValley = ptPeak = ptMid = pt; // initialize peak & valley
                    count = 0;
                    // The reference slope restarts from the point just kept, so the next segment
                    // is judged against its own local trend.
                    linearSlope = (ptMore.Y - pt.Y) / (ptMore.X - pt.X); // testing
                    bIsCurve = false; // exit curve
                }

                count++; // every n consider extreme case
            }

            // add the remaining points of the trace
            for (; j < sm.Count; j++)
            {
                pt = (PointF)sm.GetPoint(j);
                // Only the trailing samples are checked for NaN here. Earlier samples are copied
                // as they are.
                if (!double.IsNaN((double)pt.Y))
                {
                    numpts_reduced = AddToReducedPoints(pts_reduced, pt, numpts_reduced);
                }
            }

            PointF[] pts_ret = new PointF[numpts_reduced];
            float graphTopYValue = (float)m_axis.YMax;

            for (j = 0; j < numpts_reduced; j++)
            {
                pts_ret[j].X = (float)transform.GraphToPageX(pts_reduced[j].X);
                // Reduced points are clamped to YMax the same way as in GetTracePoints, so that
                // both paths draw off-scale values on the top edge.
                if (pts_reduced[j].Y > graphTopYValue)
                {
                    // if y-value goes off graph, don't propagate y-value
                    // off graph, but stretch the line at the top of the 
                    // graph.
                    pts_reduced[j].Y = graphTopYValue;
                }
                pts_ret[j].Y = (float)transform.GraphToPageY(pts_reduced[j].Y);
            }

            return pts_ret;
        }

        /// <summary>
        /// helper method ... avoid duplicates, speed up graphs in Report.cs
        /// </summary>
        /// <param name="pts_reduced">reduced list of pts so far</param>
        /// <param name="pt">new pt to compare against already added ones</param>
        /// <param name="pt_cnt">count of pts</param>
        /// <returns>the new count of pts</returns>
        private int AddToReducedPoints(PointF[] pts_reduced, PointF pt, int pt_cnt)
        {
            // The first point is always kept. After that, a point whose X matches the last kept X
            // within FloatsEqual's tolerance is dropped, so a peak or valley at the same X as a
            // point already added is ignored. The array must have room for one more entry;
            // GetReducedTracePoints sizes it as sm.Count + 4.
            if (pt_cnt == 0 || !FloatsEqual(pts_reduced[pt_cnt - 1].X, pt.X)) // ignore point if has same X-pos.
            {
                pts_reduced[pt_cnt] = pt;
                ++pt_cnt;
            }
            return pt_cnt;
        }

        /// <summary>
        /// This optimization is for initial ReflectancePoints trace only.
        /// This very simple test is geared just for Reflectance points.  It can be expanded
        /// to work with all traces, but we'd have to judge whether series contains Infinity 
        /// or NaN by interpolating some pts in between, and that would have to be period dependent.
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        private SeriesMeasurement FilterOutNaNValues(SeriesMeasurement series)
        {
            // handle bad data (NaN and Infinity) - can start or end in middle
            if (series!=null && series.Count > 0)
            {
                int startIdx = 0;
                int endIdx = series.Count - 1;
                double yStart = series.GetY(startIdx);
                double yEnd = series.GetY(endIdx);
                if (!double.IsNaN(yStart) && !double.IsNaN(yEnd))
                {
                    return series;
                }
                while (double.IsNaN(yStart))
                {
                    startIdx++;
                    // More than 250 leading NaN samples, or a series that is all NaN, gives null
                    // rather than a trimmed series.
                    if (startIdx > 250 || startIdx == series.Count)
                    {
                        return null;
                    }
                    yStart = series.GetY(startIdx);
                }

                bool goodEnd = !double.IsNaN(yEnd);
                int startSearch = startIdx + 1;
                int endSearch = endIdx;
                while (!goodEnd)
                {
                    // This is a binary search for the last real value before a trailing run of
                    // NaN, assuming the NaN values are contiguous. If a NaN is followed by a real
                    // value, the search gives up and keeps endIdx where it is.
                    endIdx = (startSearch + endSearch) / 2;
                    if (endIdx == startSearch && endSearch == startSearch + 1)
                    {
                        endIdx = endSearch;
                        break;
                    }
                    yStart = series.GetY(endIdx);
                    yEnd = series.GetY(endIdx + 1);
                    if (!double.IsNaN(yStart) && double.IsNaN(yEnd))
                    {
                        goodEnd = true; // found it!
                        break;
                    }
                    else if (double.IsNaN(yStart))
                    {
                        endSearch = endIdx;
                    }
                    else if (!double.IsNaN(yEnd))
                    {
                        startSearch = endIdx;
                    }
                    else
                    {
                        // something odd going on - weird NaN's, just redraw
                        goodEnd = true;
                    }
                }

                double[] aX = new double[endIdx - startIdx + 1];
                double[] aY = new double[endIdx - startIdx + 1];
                int count = 0;
                // NaN samples inside the kept span are squeezed out, so the new series may have
                // fewer points than endIdx - startIdx + 1.
                for (int i = startIdx; i <= endIdx; i++)
                {
                    aX[count] = series.GetX(i);
                    aY[count] = series.GetY(i);
                    if (!double.IsNaN(aY[count]))
                    {
                        count++;
                    }
                }
                if (count < endIdx - startIdx + 1)
                {
                    Array.Resize(ref aX, count);
                    Array.Resize(ref aY, count);
                }
                SeriesMeasurement seriesDraw = new SeriesMeasurement(series.TestType, aY, aX);
                return seriesDraw;
            }
            return null;
        }

        /// <summary>
        /// allow some wiggle room on doubles as they are tweaked all over the place
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        private bool DoublesEqual(double d1, double d2)
        {
            // The tolerance is absolute, 1e-5, and it is given as a float literal. It is only
            // meaningful for page coordinates and values near unit scale.
            return (d1 >= d2 - 0.00001f && d1 <= d2 + 0.00001f);
        }

        /// <summary>
        /// allow some wiggle room on floats for reducing drawn points optimization test.
        /// </summary>
        /// <param name="f1"></param>
        /// <param name="f2"></param>
        /// <returns></returns>
        private bool FloatsEqual(float f1, float f2)
        {
            return (f1 >= f2 - 0.00001f && f1 <= f2 + 0.00001f);
        }

        private string m_graphTitle;
        private List<SeriesMeasurement> m_traceList;
        private List<Color> m_traceColorList;
        private List<string> m_traceNameList;
        private List<DashStyle> m_traceDashStyleList = new List<DashStyle>();
        private bool m_useTraceNamesForTitle;
        private ReportGraphAxises m_axis;
        private List<double> m_markerXList;
        private List<double> m_spanMarkerXList;
        private List<PointPairList> m_pointList;
        private int m_eventMarkerIdx;

        ReportGraphWriterFontsAndPens m_fontsAndPens;

        private bool m_useReducedPoints = false;
        private bool m_highRes = false;
        private bool m_fullSizeGraph = false;
        private int m_maxPointCount = 0;
        private bool m_isMpoLossGraph = false;
        
        /// <summary>
        /// The list starts out non-null, so the lazy creation in AddBrokenFiberIndex never happens.
        /// The indices refer to positions in m_traceList, and duplicates are harmless.
        /// </summary>
        private List<int> m_brokenFiberIndices = new List<int>();

        // custom X-axis labels
        private List<string> m_customXAxisLabels = null;
    }
}
