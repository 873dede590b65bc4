using System.Drawing;
using LinkWare;
using TesterInterfaceBase;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// The program's Graph on ZedGraph, used the way the detail forms and the OTDR trace viewer use
    /// it: traces, axes, markers, zoom and drawing into a rectangle.
    /// </summary>
    public class GraphTests
    {
        private static GraphTrace Trace(PairID pair, double[] y, double[] x)
        {
            GraphTrace gt = new GraphTrace();
            gt.Header.Pair = pair;
            gt.SetData(new SeriesMeasurement(TestID.Next, y, x));
            return gt;
        }

        [Fact]
        public void CopperGraphDrawsItsTraceAndFlipsToNegativeDb()
        {
            Graph graph = new Graph();
            GraphTrace gt = Trace(PairID.Pair12, new double[] { 10, 40, 20 }, new double[] { 0, 50, 100 });
            gt.UseDefaultPenColor = false;
            gt.PenColor = Color.Blue;
            graph.AddTrace(gt);
            graph.XAxis.Min = 0; graph.XAxis.Max = 100;
            graph.YAxis.Min = 0; graph.YAxis.Max = 50;
            graph.UpdateAxis();

            using (Bitmap bmp = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                graph.Draw(g, new RectangleF(0, 0, 400, 300));
                // The point (50, 40) of the trace lies on a blue pixel.
                PointF pt = graph.ZedCtrl.GraphPane.GeneralTransform(50, 40, ZedGraph.CoordType.AxisXYScale);
                bool blue = false;
                for (int dx = -2; dx <= 2; dx++)
                    for (int dy = -2; dy <= 2; dy++)
                        blue |= bmp.GetPixel((int)pt.X + dx, (int)pt.Y + dy).ToArgb() == Color.Blue.ToArgb();
                Assert.True(blue);
            }

            graph.NegativeY(true);
            Assert.Equal(-40, gt.Curve.Points[1].Y);
            Assert.Equal(-50, graph.YAxis.Min);
            Assert.Equal(0, graph.YAxis.Max);
            graph.NegativeY(true);  // no change when already negative
            Assert.Equal(-40, gt.Curve.Points[1].Y);
        }

        [Fact]
        public void CopperGraphAxisReachesDownToNegativeData()
        {
            // A pair dipping to -15 dB puts the floor of the Y axis at the 10 dB step below, -20.
            PlotDataTp plot = new PlotDataTp(TestID.Next, CopperEnd.Main, false);
            plot.AddPairCurve(new double[] { -15, 20, 40 }, new double[] { 1, 50, 100 }, PairID.Pair12);
            Graph graph = new Graph();
            GraphConfig.SetupCopper(graph, plot, true, true, "");
            Assert.Equal(-20, graph.YAxis.Min);
        }

        [Fact]
        public void LimitLineDropsItsGreyPartOnceEveryPointIsValid()
        {
            // The limit is grey past the first point for pair 3-6 alone; showing pair 1-2 as well,
            // as the pair menu does, makes every point valid, so no grey line is left on the graph.
            Graph graph = new Graph();
            GraphTrace p12 = Trace(PairID.Pair12, new double[] { 10, 20, 30 }, new double[] { 0, 50, 100 });
            graph.AddTrace(p12);
            graph.AddTrace(Trace(PairID.Pair36, new double[] { 10, 20, 30 }, new double[] { 0, 50, 100 }));
            p12.Visible = false;
            SeriesMeasurementLimit data = new SeriesMeasurementLimit(TestID.Next, new double[] { 40, 40, 40 }, new double[] { 0, 50, 100 });
            data.AddInvalid(new FreqLimitInvalid(PairID.Pair12, new[] { false, false, false }));
            data.AddInvalid(new FreqLimitInvalid(PairID.Pair36, new[] { false, true, true }));
            graph.AddLimitCurve(new GraphTraceLimit { Data = data, Visible = true });
            Assert.Contains(graph.ZedCtrl.GraphPane.CurveList, c => c.Color == Color.DarkGray);

            p12.Visible = true;
            graph.SetLimit();
            Assert.DoesNotContain(graph.ZedCtrl.GraphPane.CurveList, c => c.Color == Color.DarkGray);
        }

        [Fact]
        public void ViewerMarkersStayOutOfTheRangeAndAreHitInPixels()
        {
            Graph graph = new Graph();
            graph.AddTrace(Trace(PairID.NotSet, new double[] { 0, -5, -10 }, new double[] { 0, 500, 1000 }));
            graph.UpdateAxis();
            AxisRectangle full = graph.GetUnzoomedAxisRectangle();

            GraphMarker cursor = graph.AddGraphMarker(GraphMarker.Type.Cursor, 500, Color.Fuchsia, System.Drawing.Drawing2D.DashStyle.Solid, false);
            graph.AddGraphMarkerNoiseFloor(-200, Color.Gray, System.Drawing.Drawing2D.DashStyle.Dash);
            graph.UpdateAxis();
            // The noise floor far below the data does not stretch the Y scale.
            Assert.Equal(full.Bottom, graph.GetZoomedAxisRectangle().Bottom);
            Assert.Equal(graph.YAxis.Max, cursor.Top);
            Assert.Same(cursor, graph.FindMarker(cursor.Line));

            using (Bitmap bmp = new Bitmap(600, 400))
            using (Graphics g = Graphics.FromImage(bmp))
                graph.Draw(g, new RectangleF(0, 0, 600, 400));
            PointF px = graph.ZedCtrl.GraphPane.GeneralTransform(500, -5, ZedGraph.CoordType.AxisXYScale);
            Assert.True(graph.PointIsOnCursor(new Point((int)px.X + 2, (int)px.Y)));
            Assert.False(graph.PointIsOnCursor(new Point((int)px.X + 30, (int)px.Y)));
            Assert.Single(graph.FindMarkers(new Point((int)px.X, (int)px.Y)));

            // A zoom keeps the full scale as the unzoomed rectangle; clearing the zoom and
            // updating the axes fits them to the data again.
            graph.ZedCtrl.ZoomPane(graph.ZedCtrl.GraphPane, 0.5, px, true);
            Assert.True(graph.GetZoomedAxisRectangle().Range.X < full.Range.X);
            Assert.Equal(full.Range.X, graph.GetUnzoomedAxisRectangle().Range.X);
            graph.ClearAxisZoom();
            graph.UpdateAxis();
            Assert.Equal(full.Range.X, graph.GetZoomedAxisRectangle().Range.X);

            graph.RemoveGraphMarker(GraphMarker.Type.Cursor);
            Assert.False(graph.IsCursorSet());
            Assert.True(double.IsNaN(graph.GetMarkerX(GraphMarker.Type.Cursor)));
        }

        [Fact]
        public void ViewerZoomOutAtFullScaleThenZoomInStepsUpTo128AndStops()
        {
            Graph graph = new Graph();
            graph.AddTrace(Trace(PairID.NotSet, new double[] { 0, -5, -10 }, new double[] { 0, 500, 1000 }));
            graph.UpdateAxis();
            ZoomMgr zoom = new ZoomMgr(graph);
            PointDouble center = new PointDouble { X = 500, Y = -5 };

            // The toolbar's zoom out at 1:1 leaves zoom in working, step by step up to 128:1.
            zoom.ZoomOut();
            while (!zoom.IsMaxZoomedIn())
                Assert.NotNull(zoom.ZoomIn(center));
            Assert.Equal(zoom.MaxMagnificationValue, zoom.MagnificationValue);
            Assert.Null(zoom.ZoomIn(center));
        }
    }
}
