/*
 * Handles zooming of the OTDR trace graph, placing and clearing graph markers, stacking, aligning
 * and shifting traces, nudging the cursor, and laying out the dialog's panels when it is resized.
 * Zoom requests come from the zoom menu, the custom-zoom input box and marker moves. Each asks
 * m_zoomMgr for a ZoomArgs, usually centred on a point from GetZoomCenterPoint, and Zoom applies
 * it to the ZedGraph control in m_graph. Marker, overlay and cursor handlers mostly forward to
 * m_stateMgr and log usage. SetMarkerLocation draws the resulting marker positions and can scroll
 * a zoomed view to keep a moved marker visible. The m_clearingzoom flag is set only around
 * ZoomOutAll inside Zoom, so OnGraphZoomed ignores zoom events raised during that reset.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


using ZedGraph;
using System.Diagnostics;
using System.Data;






namespace LinkWare
{
    public partial class OtdrTraceViewDialog : Form
    {
        #region Zoom Functions
        // display the context menu for zoomed field selection
        private void tbZoom_Click(object sender, EventArgs e)
        {
            ContextMenuStrip cm = new ContextMenuStrip();
            cm.Items.Add(new ToolStripMenuItem("1:1", null, new EventHandler(OnClearZoom)));   
            cm.Items.Add(new ToolStripMenuItem("2:1", null, new EventHandler(OnZoom2)));
            cm.Items.Add(new ToolStripMenuItem("4:1", null, new EventHandler(OnZoom4)));
            cm.Items.Add(new ToolStripMenuItem("8:1", null, new EventHandler(OnZoom8)));
            cm.Items.Add(new ToolStripMenuItem("16:1", null, new EventHandler(OnZoom16)));
            cm.Items.Add(new ToolStripMenuItem("32:1", null, new EventHandler(OnZoom32))); 
            cm.Items.Add(new ToolStripMenuItem("64:1", null, new EventHandler(OnZoom64))); 
            cm.Items.Add(new ToolStripMenuItem("128:1", null, new EventHandler(OnZoom128))); 
            cm.Items.Add(new ToolStripMenuItem(TextLib.Txt.CUSTOM, null, new EventHandler(OnCustomZoom)));

            // Invalid means the current magnification matches no menu entry, so no item is
            // checked.
            if (m_zoomMenuIndex != ZoomMgr.MagListIndex.Invalid)
            {
                ((ToolStripMenuItem)cm.Items[(int)m_zoomMenuIndex]).Checked = true;
            }
           
            // When the mouse is clicked right up next to the bottom frame of a window you could end up seeing
            // the menus at the top of the window. The offsets find the physical window border and calculate
            // the position for the context menu to start. They are called offset because they are relative - especially
            // when you have them running on vista.
            int offsetWidth = (this.Size.Width - this.ClientSize.Width) / 2;
            // The side border is half the width difference, and the top frame is the height
            // difference minus one side border. For example, a 816x639 window with an 800x600
            // client area gives offsetWidth 8 and offsetHeight 31. Subtracting these and the
            // window location from the screen cursor gives client coordinates, which cm.Show(this,
            // point) expects.
            int offsetHeight = this.Size.Height - this.ClientSize.Height - offsetWidth;
            int mouseOffsetX = Cursor.Position.X - this.Location.X - offsetWidth;
            int mouseOffsetY = Cursor.Position.Y - this.Location.Y - offsetHeight;
            Point startLocation = new Point(mouseOffsetX, mouseOffsetY);
            cm.Show(this, startLocation);
        }   

        // Reset the zoom back to all of the data and reapply the offsets
        void OnClearZoomGraph(object sender, EventArgs e)
        {
            // Same action as the 1:1 menu item, but logged under its own usage key.
            OnClearZoom(sender, e);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomClearGraph");
        }

        /// <summary>
        /// ClearZoom must run before UpdateAxis, because UpdateAxis only recomputes the axis when
        /// m_zoomMgr no longer reports a zoom.
        /// </summary>
        void OnClearZoom(object sender, EventArgs e)
        {
            ClearZoom();
            UpdateAxis();
            m_graph.DrawControl();
        }

        /// <summary>
        /// Each fixed-ratio handler takes the centre point from the currently visible axis
        /// rectangle, asks the zoom manager for the args for that magnification, and applies them
        /// with Zoom. The handlers differ only in the MagListIndex value.
        /// </summary>
        void OnZoom2(object sender, EventArgs e)
        {
            TesterInterfaceBase.PointDouble zoomPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle());
            ZoomArgs zoomArgs = m_zoomMgr.SetZoom(ZoomMgr.MagListIndex.x200, zoomPoint);
            Zoom(zoomArgs);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomMenu");
        }

        void OnZoom4(object sender, EventArgs e)
        {
            TesterInterfaceBase.PointDouble zoomPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle());
            ZoomArgs zoomArgs = m_zoomMgr.SetZoom(ZoomMgr.MagListIndex.x400, zoomPoint);
            Zoom(zoomArgs);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomMenu");
        }   
  
        void OnZoom8(object sender, EventArgs e)
        {
            TesterInterfaceBase.PointDouble zoomPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle());
            ZoomArgs zoomArgs = m_zoomMgr.SetZoom(ZoomMgr.MagListIndex.x800, zoomPoint);
            Zoom(zoomArgs);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomMenu");
        }   

        void OnZoom16(object sender, EventArgs e)
        {
            TesterInterfaceBase.PointDouble zoomPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle());
            ZoomArgs zoomArgs = m_zoomMgr.SetZoom(ZoomMgr.MagListIndex.x1600, zoomPoint);
            Zoom(zoomArgs);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomMenu");
        }   

        void OnZoom32(object sender, EventArgs e)
        {
            TesterInterfaceBase.PointDouble zoomPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle());
            ZoomArgs zoomArgs = m_zoomMgr.SetZoom(ZoomMgr.MagListIndex.x3200, zoomPoint);
            Zoom(zoomArgs);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomMenu");
        }

        void OnZoom64(object sender, EventArgs e)
        {
            TesterInterfaceBase.PointDouble zoomPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle());
            ZoomArgs zoomArgs = m_zoomMgr.SetZoom(ZoomMgr.MagListIndex.x6400, zoomPoint);
            Zoom(zoomArgs);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomMenu");
        }

        void OnZoom128(object sender, EventArgs e)
        {
            // 128:1 is the largest preset; Zoom turns off rectangle zooming once magnification
            // reaches 128.
            TesterInterfaceBase.PointDouble zoomPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle());
            ZoomArgs zoomArgs = m_zoomMgr.SetZoom(ZoomMgr.MagListIndex.x12800, zoomPoint);
            Zoom(zoomArgs);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomMenu");
        }

        /// <summary>
        /// Zooms by specific value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCustomZoom(object sender, EventArgs e)
        {
            // The box opens prefilled with the current magnification, and InputBox writes the
            // accepted value back through the ref argument.
            double magValue = m_zoomMgr.MagnificationValue;

            // Any result other than OK, such as cancelling, leaves the zoom as it was.
            if (InputBox.Show(string.Format(TextLib.Txt.ENTER_NUMERIC_RANGE, 1, 128),
                ref magValue, new InputBox.InputBoxValidation(ValidateCustomZoom), "") != DialogResult.OK)
            {
                return;
            }

            TesterInterfaceBase.PointDouble zoomPoint = GetZoomCenterPoint(m_graph.GetZoomedAxisRectangle());
            ZoomArgs zoomArgs = m_zoomMgr.CustomZoom(magValue, zoomPoint);
            Zoom(zoomArgs);
            UsageTracker.Log("lwpc.otdrTraceViewer.zoomCustom");
        }

        /// <summary>
        /// Checks that the text entered in the custom zoom box is within bounds
        /// </summary>
        private string ValidateCustomZoom(string customZoomText)
        {
            // Accepts the text only when it is non-empty, parses as a double after
            // ToolBox.PreParse, and lies within the zoom manager's inclusive min/max. The empty
            // string marks it valid; otherwise the range prompt is returned as the message.
            double zoomFactor;
            if (!string.IsNullOrEmpty(customZoomText)
                && double.TryParse(ToolBox.PreParse(customZoomText), out zoomFactor)
                && zoomFactor >= m_zoomMgr.MinMagnificationValue
                && zoomFactor <= m_zoomMgr.MaxMagnificationValue)
            {
                return "";
            }

            return string.Format(TextLib.Txt.ENTER_NUMERIC_RANGE, m_zoomMgr.MinMagnificationValue, m_zoomMgr.MaxMagnificationValue);
        }

        /// <summary>
        /// Process ZedGraph zoom event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="oldState">previous zoom state of the ZedGraph control.</param>
        /// <param name="newState">new zoom state of the ZedGraph control.</param>
        private void OnGraphZoomed(ZedGraph.ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState)
        {
            // Zoom sets m_clearingzoom only while calling ZoomOutAll, so any zoom event raised by
            // that reset is not fed back into the zoom manager.
            if (!m_clearingzoom)
            {
                // A rectangle drag has already changed the ZedGraph axes, so the manager is
                // resynced from the graph here rather than computing a zoom itself.
                m_zoomMgr.Update(m_graph, true);

                // Disables ZedGraph's own drag zooming at the 128x limit; Zoom re-enables it
                // before each programmatic zoom.
                if (m_zoomMgr.MagnificationValue >= 128.0)
                {
                    m_graph.ZedCtrl.IsEnableHZoom = false; // No more zooming
                    m_graph.ZedCtrl.IsEnableVZoom = false; // No more zooming
                }

                UsageTracker.Log("lwpc.otdrTraceViewer.zoomRectangle");
            }
        }

        void OnScrolled(object sender, ScrollEventArgs e)
        {
            // Panning moves the visible window, so the manager re-reads the zoom axis from the
            // graph.
            m_zoomMgr.UpdateZoomAxis(m_graph);
        }

        /// <summary>
        /// Zooms graph with specified ZoomArgs
        /// </summary>
        /// <returns>true if zoomed, else false</returns>
        private bool Zoom(ZoomArgs zoomArgs)
        {
            // A null ZoomArgs, for example from m_zoomMgr.Scroll, means there is nothing to
            // change, and false is returned.
            if (zoomArgs == null) // Scroll leads to nothing to zoom
                return false;

            // Drag zooming may have been disabled at maximum zoom; it is re-enabled here so the
            // checks at the end start from a known state.
            m_graph.ZedCtrl.IsEnableHZoom = true; // It can zoom (if it had maxzoomed)
            m_graph.ZedCtrl.IsEnableVZoom = true; // It can zoom (if it had maxzoomed)

            // Zooming all the way out first makes AxisFactor apply to the full view instead of
            // compounding on the current zoom. The flag stops OnGraphZoomed from reacting to this
            // intermediate step.
            if (zoomArgs.UnZoomFirst)
            {
                m_clearingzoom = true;
                m_graph.ZedCtrl.ZoomOutAll(m_graph.ZedCtrl.GraphPane);
                m_clearingzoom = false;
            }
            
            // A NaN coordinate in the centre point means no centre was chosen, so the else branch
            // zooms about the pane's current centre (isZoomOnCenter false).
            if (!float.IsNaN(zoomArgs.ZoomCenterPt.X) && !float.IsNaN(zoomArgs.ZoomCenterPt.Y))
            {
                PointF fPt;
                fPt = new PointF();

                // SetupScaleData refreshes the scales after the possible ZoomOutAll, so Transform
                // converts the data-space centre into the pixel coordinates that ZoomPane expects.
                m_graph.ZedCtrl.GraphPane.XAxis.Scale.SetupScaleData(m_graph.ZedCtrl.GraphPane, m_graph.ZedCtrl.GraphPane.XAxis);
                m_graph.ZedCtrl.GraphPane.YAxis.Scale.SetupScaleData(m_graph.ZedCtrl.GraphPane, m_graph.ZedCtrl.GraphPane.YAxis);
                fPt.X = m_graph.ZedCtrl.GraphPane.XAxis.Scale.Transform(zoomArgs.ZoomCenterPt.X);
                fPt.Y = m_graph.ZedCtrl.GraphPane.YAxis.Scale.Transform(zoomArgs.ZoomCenterPt.Y);
                m_graph.ZedCtrl.ZoomPane(m_graph.ZedCtrl.GraphPane, zoomArgs.AxisFactor, fPt, true);
            }
            else
            {
                m_graph.ZedCtrl.ZoomPane(m_graph.ZedCtrl.GraphPane, zoomArgs.AxisFactor, PointF.Empty, false);
            }

            // If the manager reports no zoom after the change, for example back at 1:1, the full
            // clear path runs, as in OnClearZoom, so the axis is recomputed rather than left at
            // the zoomed ranges.
            if (m_zoomMgr.IsZoomed())  
            {
                m_zoomMgr.UpdateZoomAxis(m_graph);
            }              
            else
            {
                ClearZoom();
                UpdateAxis();
                m_graph.DrawControl();
            }

            // Reaching 128x or more disables further drag zooming; the method still returns true
            // because a zoom was applied.
            if (m_zoomMgr.MagnificationValue >= 128.0) // No more zooming, got to max zoom
            {
                m_graph.ZedCtrl.IsEnableHZoom = false;
                m_graph.ZedCtrl.IsEnableVZoom = false;
            }
            return true;
        }

        /// <summary>
        /// Picks the data point to zoom about. Candidates are tried in this order: the active
        /// trace, other viewable traces in the active fiber, the fixed trace, then viewable traces
        /// of other displayed fibers. IsTraceInView writes a fallback point into its ref argument
        /// even when it returns false, so zoomCenter can hold a point from a rejected candidate.
        /// When forceActiveTraceCenter is true, the active trace is chosen even if none of its
        /// sampled points is in view.
        /// </summary>
        private TesterInterfaceBase.PointDouble GetZoomCenterPoint(AxisRectangle axisRect, bool forceActiveTraceCenter = false)
        {

            TesterInterfaceBase.PointDouble zoomCenter = axisRect.Center;

            OtdrTraceInfo activeTrace = m_stateMgr.ActiveTrace;
            OtdrFiberInfo activeFiber = m_stateMgr.ActiveFiber;
            OtdrTraceInfo fixedTrace = m_stateMgr.FixedTrace;
            OtdrFiberInfo fixedfiber = m_stateMgr.Fixedfiber;

            // With no active trace or no active trace data, the geometric centre of the rectangle
            // is used.
            if ((activeTrace == null) || (activeTrace.Trace == null))
            {
                return zoomCenter;
            }

            OtdrTraceInfo chosenOne = null;
            TesterInterfaceBase.PointDouble activeCenter = new TesterInterfaceBase.PointDouble();

            //STEP 1: User can zoom in/out about the Fixed or Active trace's y axis, depending on whether the trace cursor is within the zoomed area.
            //If current trace is not in view, zooms about first trace who is

          // Check active trace first, -OR- if request to pick center traceee as active
            bool result = IsTraceInView(activeTrace.Trace, axisRect, ref activeCenter);

            if (result || forceActiveTraceCenter)
            {
                chosenOne = activeTrace;
                zoomCenter = activeCenter;
            }
            else
            {
                // Active was not the trace in view, 
                // Look for any other traces in the same active trace fiber, other than active trace
                foreach (OtdrTraceInfo ti in activeFiber)
                {
                    if (ti == activeTrace) continue;
                    if (!ti.IsViewable) continue;

                    if (IsTraceInView(ti.Trace, axisRect, ref zoomCenter))
                    {
                        chosenOne = ti;
                        break;
                    }
                }
            }

            // Try fixed last
            if ((chosenOne == null) && fixedTrace != null && fixedTrace != activeTrace && fixedTrace.IsViewable)
            {
                if (IsTraceInView(fixedTrace.Trace, axisRect, ref zoomCenter))
                {
                    chosenOne = fixedTrace;
                }
            }
            
            // Fibers already covered by the earlier steps are skipped; each remaining fiber's
            // viewable traces are tested in order.
            if (chosenOne == null)
            {
                // No corresponding traces for other selected fibers    
                foreach (OtdrFiberInfo fi in m_stateMgr.GetDisplayedFiberInfo())
                {
                    if (fi == activeFiber) continue;
                    if (fi == fixedfiber) continue;

                        // Check any other traces in another fiber
                    foreach (OtdrTraceInfo ti in fi)
                    {
                        if (!ti.IsViewable) continue;

                        if (IsTraceInView(ti.Trace, axisRect, ref zoomCenter))
                        {
                            chosenOne = ti;
                            break;
                        }
                    }
                }
            }

            // No trace has a sampled point in view, so the active trace's nearest point is used.
            if (chosenOne == null)
                return activeCenter;

            //STEP 2: Determine the y center point (for those traces we aren't zooming about) and user's y center point as the x center point.

            // See if any viewed cursors or marks are within the zoomed in area
            double cursorX = m_graph.GetMarkerX(GraphMarker.Type.Cursor);
            // A cursor outside the visible X range is treated as absent, so the zoom does not pull
            // toward an off-screen cursor.
            if (!double.IsNaN(cursorX))
            {
                if (cursorX < axisRect.Left || cursorX > axisRect.Right)
                {
                    cursorX = double.NaN;
                }
            }

                //always pick the center to zoom about
            double markX  = axisRect.Center.X;

            // The cursor X is tried first, then the rectangle centre X; the first one where the
            // chosen trace has a non-NaN Y becomes the centre. For example, with view X
            // 1000..2000, a cursor at 1200 gives (1200, y(1200)), and a cursor at 2500 falls back
            // to X 1500. If both Y values are NaN, zoomCenter keeps the point IsTraceInView left
            // in it.
            double[] xs = { cursorX, markX };

            for (int i = 0; i < 2; ++i)
            {
                if (!double.IsNaN(xs[i]))
                {
                    double x = xs[i];
                    double y = chosenOne.Trace.GetY(x);
                    if (!double.IsNaN(y))
                    {
                        zoomCenter.X = x;
                        zoomCenter.Y = y;
                        break;
                    }
                }
            }

            return zoomCenter;
        }

        /// <summary>
        /// Returns true only when a sampled point of the trace lies inside the rectangle in both X
        /// and Y, and then sets closestPoint to that sample. Otherwise it returns false and sets
        /// closestPoint to a nearby fallback on the trace, unless the trace has no data. Top is the
        /// upper Y bound and Bottom the lower one.
        /// </summary>
        public bool IsTraceInView(GraphTrace gt, AxisRectangle axisRect, ref TesterInterfaceBase.PointDouble closestPoint)
        {
            TesterInterfaceBase.SeriesMeasurement sm = gt != null ? gt.GetData() : null;
            if (sm == null)
            {
                return false;
            }

            // beginInRange tests the trace's largest X and endInRange its smallest X against the
            // visible X range; the names are kept as used below.
            bool beginInRange = sm.MaximumX >= axisRect.Left && sm.MaximumX <= axisRect.Right;
            bool endInRange = sm.MinimumX >= axisRect.Left && sm.MinimumX <= axisRect.Right;
            // The whole trace lies left of the view, so its largest X is the closest end.
            if (sm.MaximumX < axisRect.Left)
            {
                closestPoint.X = sm.MaximumX;
                closestPoint.Y = gt.GetY(sm.MaximumX);
                return false; // not in view already
            }
            else if (sm.MinimumX > axisRect.Right)
            {
                closestPoint.X = sm.MinimumX;
                closestPoint.Y = gt.GetY(sm.MinimumX);
                return false; // not in view already
            }

            // The trace overlaps the view in X, but its whole Y extent is below or above it, so no
            // sample can be visible. The fallback X is an end of the trace inside the view, or the
            // view centre.
            if ((sm.MaximumY < axisRect.Bottom) || (sm.MinimumY > axisRect.Top))
            {
                if (beginInRange)
                {
                    closestPoint.X = sm.MaximumX;
                }
                else if (endInRange)
                {
                    closestPoint.X = sm.MinimumX;
                }
                else
                {
                    closestPoint.X = axisRect.Center.X;
                }

                closestPoint.Y = gt.GetY(closestPoint.X);

                return false;
            }

            // The scan covers only the overlap of the trace's X extent and the view. For example,
            // a trace over 0..10000 with view 2000..3000 scans 2000..3000, while a trace over
            // 0..2500 scans 2000..2500.
            double x1 = endInRange ? sm.MinimumX : axisRect.Left;
            double x2 = beginInRange ? sm.MaximumX : axisRect.Right;
            
            // find indices of viewed part of trace (x1 through x2)
            int xIndexMin = sm.GetIndexFromX(x1);
            int xIndexMax = sm.GetIndexFromX(x2);

            // About 25 evenly spaced samples are tested. For example, 1000 indices give a step of
            // 40; a span of fewer than 25 indices gives 0, which is raised to 1 so every index is
            // tested.
            int stepInc = (xIndexMax - xIndexMin) / 25; // for large traces, don't check every value. Less processing power.
            if (stepInc == 0)
            {
                stepInc = 1;
            }

            // The Y band is the view's vertical extent; NaN samples never count as visible.
            double yMax = axisRect.Top;
            double yMin = axisRect.Bottom;

            double y = 0;
            for (int i = xIndexMin; i <= xIndexMax; i += stepInc)
            {
                y = sm.GetY(i);

                if ( !Double.IsNaN(y) && y <= yMax && y >= yMin)
                {
                    closestPoint.X = sm.GetX(i);
                    closestPoint.Y = y;
                    return true;
                }
            }

            // No sampled point fell in the Y band, so the same fallback as the off-band case is
            // used.
            if (beginInRange)
            {
                closestPoint.X = sm.MaximumX;
            }
            else if (endInRange)
            {
                closestPoint.X = sm.MinimumX;
            }
            else
            {
                closestPoint.X = axisRect.Center.X;
            }
            closestPoint.Y = gt.GetY(closestPoint.X);

            return false;

        }

        /// <summary>
        /// Keeps the toolbar in step with the zoom manager and stores the list index that
        /// tbZoom_Click uses to check a menu item.
        /// </summary>
        void OnZoomChanged(ZoomMgr zoomMgr)
        {
            tbZoomIn.Enabled = !zoomMgr.IsMaxZoomedIn();
            tbZoomOut.Enabled = !zoomMgr.IsMaxZoomedOut();
            tbZoom.Text = zoomMgr.MagnificationText;
            m_zoomMenuIndex = zoomMgr.MagnificationListIndex;
        }
        #endregion

        /// <summary>
        /// Updates the graph axis, unless there is a supported zoom
        /// </summary>
        private void UpdateAxis()
        {
            // Recomputing while zoomed would replace the user's zoomed ranges. After an unzoomed
            // recompute, the manager is resynced with false, whereas OnGraphZoomed passes true
            // after a drag zoom.
            if (!m_zoomMgr.IsZoomed())
            {
                m_graph.UpdateAxis();
                m_zoomMgr.Update(m_graph, false);
            }
        }
        
        #region Marker Functions

        /// <summary>
        /// Clears the Cursor Marker, if set
        /// </summary>
        void OnClearCursor(object sender, EventArgs e)
        {
            // A NaN location is how a marker is cleared; SetMarkerLocation removes the graph
            // marker when given NaN.
            m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.Cursor, new LocationInfo(double.NaN), false);
        }

        /// <summary>
        /// Clears the Mark Marker, if set
        /// </summary>
        void OnClearMark(object sender, EventArgs e)
        {
            m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.Mark, new LocationInfo(double.NaN), false);
        }

        /// <summary>
        /// Clears the SpanMarker1, if set
        /// </summary>
        void OnClearSegmentMarker1(object sender, EventArgs e)
        {
            // ActiveTrace is dereferenced, so this handler needs an active trace. The usage entry
            // is only written for span traces.
            if (m_stateMgr.ActiveTrace.IsSpan)
            {
                UsageTracker.Log("lwpc.otdrTraceViewer.clearSegmentOnGraph");
            }
            // Clearing works the same way as for the cursor, by setting a NaN location.
            m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.SpanMarker1, new LocationInfo(double.NaN), false);
        }
        /// <summary>
        /// Clears the SpanMarker2, if set
        /// </summary>
        void OnClearSegmentMarker2(object sender, EventArgs e)
        {
            if (m_stateMgr.ActiveTrace.IsSpan)
            {
                UsageTracker.Log("lwpc.otdrTraceViewer.clearSegmentOnGraph");
            }
            m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.SpanMarker2, new LocationInfo(double.NaN), false);
        }

        /// <summary>
        /// Set a Cursor at the current mouse location
        /// </summary>
        void OnSetCursorAtMouse(object sender, EventArgs e)
        {
            // The last recorded mouse point is turned into a graph X at length-unit precision.
            // Usage is logged only when the other marker of the cursor/mark pair is also valid.
            m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.Cursor, new LocationInfo(GetMouseLocation(), LengthUnitsPrecision), true);
            if (m_stateMgr.Markers.MarkValid)
            {
                UsageTracker.Log("lwpc.otdrTraceViewer.setCursorMark");
            }
        }
       
        /// <summary>
        /// Set a Marker at the current mouse location
        /// </summary>
        void OnSetMarkAtMouse(object sender, EventArgs e)
        {
            // Mirror of OnSetCursorAtMouse: sets the mark and logs only if the cursor is already
            // valid.
            m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.Mark, new LocationInfo(GetMouseLocation(), LengthUnitsPrecision), true);
            if (m_stateMgr.Markers.CursorValid)
            {
                UsageTracker.Log("lwpc.otdrTraceViewer.setCursorMark");
            }
        }


        /// <summary>
        /// Span markers use the span location precision for the current length units instead of
        /// LengthUnitsPrecision.
        /// </summary>
        int SpanPrecision
        {
            get
            {
                return TesterInterfaceBase.OtdrSpanLocation.Precision(UnitMgr.LengthUnits);
            }
        }
        /// <summary>
        /// Set the span test Marker 1 at the current mouse location
        /// </summary>
        void OnSetSegmentMarker1AtMouse(object sender, EventArgs e)
        {
            // Logged only once both span markers are valid, after this one is set.
            m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.SpanMarker1, new LocationInfo(GetMouseLocation(), SpanPrecision), true);
            if (m_stateMgr.Markers.SpanMarkersValid)
            {
                UsageTracker.Log("lwpc.otdrTraceViewer.setSegmentOnGraph");
            }
        }
        /// <summary>
        /// Set the span test Marker 2 at the current mouse location
        /// </summary>
        void OnSetSegmentMarker2AtMouse(object sender, EventArgs e)
        {
            // Same as segment marker 1, for the second span marker.
            m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.SpanMarker2, new LocationInfo(GetMouseLocation(), SpanPrecision), true);
            if (m_stateMgr.Markers.SpanMarkersValid)
            {
                UsageTracker.Log("lwpc.otdrTraceViewer.setSegmentOnGraph");
            }
        }


        /// <summary>
        /// m_mouseLocation is a pixel point; it is reverse-transformed through the graph pane and
        /// only the X (distance) part is kept.
        /// </summary>
        private double GetMouseLocation()
        {
            return GetGraphLocation(m_mouseLocation);
        }

        private double GetGraphLocation(PointF screenPoint)
        {
            double x = 0;
            double y = 0;

            m_graph.ZedCtrl.GraphPane.ReverseTransform(screenPoint, out x, out y);

            return x;
        }

        /// <summary>
        /// Same reverse transform as GetGraphLocation, returning both axis values.
        /// </summary>
        private void GetMousePointInGraphCoordinates(out double x, out double y)
        {
            m_graph.ZedCtrl.GraphPane.ReverseTransform(m_mouseLocation, out x, out y);
        }

        /// <summary>
        /// Y axis value under the last recorded mouse point.
        /// </summary>
        private double MouseDb
        {
            get
            {
                double x = 0;
                double y = 0;

                PointF screenPoint = m_mouseLocation;
                m_graph.ZedCtrl.GraphPane.ReverseTransform(screenPoint, out x, out y);

                return y;
            }
        }

        /// <summary>
        /// X axis value under the last recorded mouse point, the same value GetGraphLocation
        /// returns.
        /// </summary>
        private double MouseMetersOrFeet
        {
            get
            {
                double x = 0;
                double y = 0;

                PointF screenPoint = m_mouseLocation;
                m_graph.ZedCtrl.GraphPane.ReverseTransform(screenPoint, out x, out y);

                return x;
            }
        }

        /// <summary>
        /// Updates the markers based upon change in markers in the TraceViewerState
        /// </summary>
        private void SetMarkerLocation(GraphMarker.Type markerType, LocationInfo info, double y)
        {
            // A null info or a NaN value removes the marker and redraws. Marker types not named in
            // the switch return without drawing anything.
            double x = (info != null) ? info.Value : double.NaN;

            GraphMarker gm = m_graph.FindMarker(markerType);

            if (double.IsNaN(x))
            {
                m_graph.RemoveGraphMarker(markerType);
                m_graph.DrawControl();
                return;
            }

            // Cursor, Mark and span markers keep the solid line and square data-intersection
            // symbol. Launch and Receive are dashed with no symbol.
            Color markerColor = GraphConfig.OtdrMarkerColor(markerType);

            DashStyle dashStyle = DashStyle.Solid;
            SymbolType symbolType = SymbolType.Square;
            bool isMark = false;

            switch (markerType)
            {
                default:
                    return;

                case GraphMarker.Type.Cursor:
                    break;

                case GraphMarker.Type.Mark:
                    isMark = true;
                    break;

                case GraphMarker.Type.SpanMarker1:
                case GraphMarker.Type.SpanMarker2:
                    break;

                case GraphMarker.Type.Launch:
                case GraphMarker.Type.Receive:
                    dashStyle = DashStyle.Dash;
                    symbolType = SymbolType.None;
                    break;
            }

            if (gm == null)
            {
                // A new marker gets its colour, dash style and isMark flag here; an existing
                // marker is only moved.
                gm = m_graph.AddGraphMarker(markerType, x, markerColor, dashStyle, isMark);
                gm.DataIntersectSymbol = symbolType;
            }
            else
            {
                gm.X = x;   // Move a marker
            }
            
            /// Make the marker stick to waveform (change y value)
            if (symbolType != SymbolType.None)   // Don't want splice/conn
            {
                gm.DataIntersectSymbol = symbolType;
                gm.DataIntersectY = y;

                // When zoomed and either the marker line or its intersection point is off-screen,
                // the manager computes a scroll toward (x, y). Zoom does nothing if Scroll returns
                // null.
                if (m_zoomMgr.IsZoomed())
                {
                    if (!(m_graph.IsMarkerInView(markerType) && m_graph.IsMarkerDataIntersectYInView(markerType)))
                    {
                        TesterInterfaceBase.PointDouble zoomPoint = new TesterInterfaceBase.PointDouble();
                        zoomPoint.X = x;
                        zoomPoint.Y = y;
                        ZoomArgs zoomArgs = m_zoomMgr.Scroll(zoomPoint);
                        Zoom(zoomArgs);
                    }
                }
                // Moved on top so the marker is drawn over the traces.
                m_graph.MoveMarkerOnTop(markerType);
            }

            m_graph.DrawControl();
        }
        #endregion

        #region Overlay Functions
        /// <summary>
        /// Toggles stacking of traces
        /// </summary>
        void OnStackTraces(object sender, EventArgs e)
        {
            // Toggle: passing NaN un-stacks, and that early return skips the usage log. Stacking
            // needs a cursor position, so a cursor is created at 0.0 (precision -1) when none is
            // set, then the traces are stacked at the cursor's X.
            if (m_stateMgr.AreTracesStacked)
            {
                m_stateMgr.StackTraces(double.NaN);
                return;
            }
            else 
            {
                if (!m_graph.IsCursorSet())
                {
                    // Set High Res cursor to 0.0
                    m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.Cursor, new LocationInfo(0.0, -1), true);
                }

                GraphMarker gm = m_graph.FindMarker(GraphMarker.Type.Cursor);
                if (gm != null && !double.IsNaN(gm.X))
                {
                    m_stateMgr.StackTraces(gm.X);
                }
            }
            UsageTracker.Log("lwpc.otdrTraceViewer.stackTraces");
        }

        /// <summary>
        /// Updates the graph to reflect the offset of one or more traces. Called when
        /// one or more trace offsets are changed.
        /// </summary>
        private void OnTraceOffsetsChanged()
        {
            // Marker intersections are updated first so markers stay on the shifted active trace.
            // The axis is recomputed for stacking, aligning, or when no manual offsets remain;
            // UpdateAxis still does nothing while zoomed.
            OtdrTraceInfo activeTrace = m_stateMgr.ActiveTrace;
            UpdateMarkerDataIntersections(activeTrace);

            if (m_stateMgr.AreTracesStacked ||
                    m_stateMgr.AreTracesAligned ||
                    !m_stateMgr.AreTracesOffset)
            {
                // Shifts, aligns and stacking can change the watts and db 
                // scales.
                UpdateAxis();
            }
            
            m_graph.DrawControl();
        }
        
        /// <summary>
        /// Toggles aligning of traces
        /// </summary>
        void OnAlignTraces(object sender, EventArgs e)
        {
            // Same toggle pattern as OnStackTraces: NaN un-aligns; otherwise the traces are
            // aligned at the cursor X, creating a cursor at 0.0 first if needed.
            if (m_stateMgr.AreTracesAligned)
            {
                m_stateMgr.AlignTraces(double.NaN);
                return;
            }
            else 
            {
                if (!m_graph.IsCursorSet())
                {
                    // Set High Res cursor to 0.0
                    m_stateMgr.UpdateMarkerLocation(GraphMarker.Type.Cursor, new LocationInfo(0.0, -1), true);
                }

                GraphMarker gm = m_graph.FindMarker(GraphMarker.Type.Cursor);
                if (gm != null && !double.IsNaN(gm.X))
                {
                    m_stateMgr.AlignTraces(gm.X);
                }
            }
            UsageTracker.Log("lwpc.otdrTraceViewer.alignTraces");
        }

        #region Offset functions

        void OnOffsetLeft(object sender, EventArgs e)
        {
            // Each shift is 1/200 of the visible axis range, rounded to a 1-2-5 step. For example,
            // an X range of 3000 gives 15, which rounds to 20.
            m_stateMgr.OffsetActiveTrace(-RoundBig(m_graph.XAxis.Range / 200.0), 0);
            UsageTracker.Log("lwpc.otdrTraceViewer.shiftTraceHorizontal");
        }

        void OnOffsetRight(object sender, EventArgs e)
        {
            m_stateMgr.OffsetActiveTrace(RoundBig(m_graph.XAxis.Range / 200.0), 0);
            UsageTracker.Log("lwpc.otdrTraceViewer.shiftTraceHorizontal");
        }

        void OnOffsetUp(object sender, EventArgs e)
        {
            m_stateMgr.OffsetActiveTrace(0, RoundBig(m_graph.YAxis.Range / 200.0));
            UsageTracker.Log("lwpc.otdrTraceViewer.shiftTraceVertical");
        }

        void OnOffsetDown(object sender, EventArgs e)
        {
            m_stateMgr.OffsetActiveTrace(0, -RoundBig(m_graph.YAxis.Range / 200.0));
            UsageTracker.Log("lwpc.otdrTraceViewer.shiftTraceVertical");
        }

        /// <summary>
        /// Clears all trace offsets without a usage entry.
        /// </summary>
        void OnOffsetsClear(object sender, EventArgs e)
        {
            m_stateMgr.ClearAllOffsets();
        }

        /// <summary>
        /// Scales the magnitude into [1, 10), rounds it to 1, 2, 5 or 10, then restores the scale
        /// and sign; zero returns zero. For example, 0.037 becomes 3.7 with multiplier 0.01, rounds
        /// to 5 and returns 0.05; 8.6 rounds to 9, which falls to the default and returns 10.
        /// </summary>
        private double RoundBig(double value)
        {
            if (value == 0)
            {
                return 0;
            }

            double multiplier = 1;
            int sign = 1;

            if (value < 0)
            {
                value *= -1;
                sign = -1;
            }

            if (value >= 10)
            {
                while (value >= 10)
                {
                    value /= 10;
                    multiplier *= 10;
                }
            }
            else if (value < 1)
            {
                while (value < 1)
                {
                    value *= 10;
                    multiplier /= 10;
                }
            }

            int round;
            // Adding 0.5 before truncating rounds to the nearest integer; 1.5 becomes 2 and maps
            // to step 2.
            switch ((int)(value + 0.5))
            {
                case 1:
                    round = 1;
                    break;
                case 2:
                case 3:
                    round = 2;
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                    round = 5;
                    break;
                default:
                    round = 10;
                    break;
            }

            return round * sign * multiplier;
        }
        #endregion
        #endregion
        #region Trace Cursor Functions

        /// <summary>
        /// Same action as OnOffsetsClear, with a usage entry.
        /// </summary>
        void OnClearAllTraceOffsets(object sender, EventArgs e)
        {
            m_stateMgr.ClearAllOffsets();
            UsageTracker.Log("lwpc.otdrTraceViewer.traverseEvents");
        }

        void OnCursorNextEvent(object sender, EventArgs e)
        {
            m_stateMgr.UpdateCursorToNextEvent();
        }

        void OnNudgeCursorLeft(object sender, EventArgs e)
        {
            m_stateMgr.NudgeCursor(-NudgeIncrement);
        }

        void OnNudgeCursorRight(object sender, EventArgs e)
        {
            m_stateMgr.NudgeCursor(NudgeIncrement);
        }

        /// <summary>
        /// The nudge step grows tenfold per decade of visible X range. For example, a range of 300
        /// gives 0.1 and 30000 gives 10. At 50 or less, meters use 0.01 and other length units
        /// 0.10.
        /// </summary>
        private double NudgeIncrement
        {
            get
            {
                double xRange = m_graph.XAxis.Range;
                
                if (xRange <= 50.0)
                {
                    return UnitMgr.LengthOptionIsMeters() ? 0.01f : 0.10f;
                }
                else if (xRange <= 500.0)
                {
                    return 0.1f;
                }
                else if (xRange <= 5000.0)
                {
                    return 1f;
                }
                else if (xRange <= 50000.0)
                {
                    return 10f;
                }
                else
                {
                    return 100f;
                }            
            }
        }
        #endregion


        void OnToggleMark(object sender, EventArgs e)
        {
            // Usage is logged only when the toggle leaves both cursor and mark valid.
            m_stateMgr.ToggleMark();

            if (m_stateMgr.Markers.CursorValid && m_stateMgr.Markers.MarkValid)
            {
                UsageTracker.Log("lwpc.otdrTraceViewer.setCursorMark");
            }
        }

        /// <summary>
        /// The fixed trace is raised first and the active trace second, so the active trace ends up
        /// drawn above it. Markers are then raised above both traces.
        /// </summary>
        private void ReorderTraces()
        {
            OtdrTraceInfo fixedTraceInfo = m_stateMgr.FixedTrace;
            if (fixedTraceInfo != null)
            {
                m_graph.MoveTraceOnTop(fixedTraceInfo.Trace);
            }

            OtdrTraceInfo activeTraceInfo = m_stateMgr.ActiveTrace;
            if (activeTraceInfo != null)
            {
                m_graph.MoveTraceOnTop(activeTraceInfo.Trace);
            }

            ReorderMarkers();
        }


        /// <summary>
        /// Each call raises its marker above those before it, so SpanMarker2 ends topmost and
        /// Receive lowest of these six.
        /// </summary>
        private void ReorderMarkers()
        {
            m_graph.MoveMarkerOnTop(GraphMarker.Type.Receive);
            m_graph.MoveMarkerOnTop(GraphMarker.Type.Launch);
            m_graph.MoveMarkerOnTop(GraphMarker.Type.Mark);
            m_graph.MoveMarkerOnTop(GraphMarker.Type.Cursor);
            m_graph.MoveMarkerOnTop(GraphMarker.Type.SpanMarker1);
            m_graph.MoveMarkerOnTop(GraphMarker.Type.SpanMarker2);
        }

        private void UpdateFiberName(OtdrFiberInfo fiberInfo)
        {
            // fiberInfo.ListIndex must be a valid index into listViewEx1's items.
            this.listViewEx1.Items[fiberInfo.ListIndex].Text = fiberInfo.FiberID;
        }


        /// <summary>
        /// A window resize recomputes the layout of every panel that depends on the dialog size.
        /// </summary>
        private void OtdrTraceViewDialog_SizeChanged(object sender, EventArgs e)
        {
            PanelTop_ChangeWidth();
            PanelTop_ChangeHeight();
            PanelLeft_HeightChanged();
            PanelBottom_WidthChanged();
        }

        private void expandableSplitterLeftRight_LocationChanged(object sender, EventArgs e)
        {
            PanelTop_ChangeWidth();
            PanelLeft_WidthChanged();
        }

        private void expandableSplitterTopBot_LocationChanged(object sender, EventArgs e)
        {
            PanelTop_ChangeHeight();
            PanelBottom_HeightChanged();
        }

        private void panelEvents_SizeChanged(object sender, EventArgs e)
        {
            PanelBottom_WidthChanged();
        }

        private void PanelTop_ChangeWidth()
        {
            // panelTop starts 10 px right of the left/right splitter and leaves 20 px at the right
            // edge of the window.
            panelTop.Left = expandableSplitterLeftRight.Right + 10;
            panelTop.Width = this.Width - panelTop.Left - 20;  // 20 - 10 for just window on left and 10 for right
        }

        private void PanelTop_ChangeHeight()
        {
            int topMargin = 5;
            // panelTop ends 5 px above the top/bottom splitter.
            panelTop.Height = expandableSplitterTopBot.Top - topMargin - panelTop.Top;
        }

        private void PanelLeft_HeightChanged()
        {
            int topMargin = 5; // setting it larger causes issues overlapping the panel
            // listViewEx2 is pinned 5 px above the bottom of panelLeft. listViewEx1 then fills the
            // space above it with a 5 px gap, so listViewEx2.Top must be set first.
            listViewEx2.Top = panelLeft.Height - topMargin - listViewEx2.Height;
            listViewEx1.Height = listViewEx2.Top - topMargin - listViewEx1.Top;
        }

        private void PanelLeft_WidthChanged()
        {
            // Stores the width for later reuse, then gives all three controls the panel width
            // minus a 5 px margin on each side. The first column is 20 px narrower than the list,
            // with a floor of 50; for example, width 300 gives 280.
            PanelLeftWidth = panelLeft.Width;
            int margin = 5;
            int newWidth = panelLeft.Width - 2 * margin;
            labelXDisplayMode.Left = margin;
            listViewEx1.Left = margin;
            listViewEx2.Left = margin;

            labelXDisplayMode.Width = newWidth;
            listViewEx1.Width = newWidth;
            listViewEx2.Width = newWidth;

            listViewEx1.Columns[0].Width = listViewEx1.Width > 50 ? (listViewEx1.Width - 20) : 50;
        }

        private void PanelBottom_HeightChanged()
        {
            // We'll use this as a default for when the window opens to it's previous size
            PanelBottomHeight = panelBottom.Height;

            // We'll account for the buttons under the data grid here
            // No point in doing calculations for the buttons every time the window is changed
            dataGridViewX1.Height = statusStrip1.Top - buttonAddEvent.Height - dataGridViewX1.Top - 50;
            // The grid height is set first, leaving room for the button row and 50 px above the
            // status strip. All four buttons are then aligned 10 px below the grid.
            int topHeight = dataGridViewX1.Bottom + 10;
            buttonAddEvent.Top = topHeight;
            buttonEditEvent.Top = topHeight;
            buttonDeleteEvent.Top = topHeight;
            buttonUndoEventMod.Top = topHeight;
        }
    }
}
