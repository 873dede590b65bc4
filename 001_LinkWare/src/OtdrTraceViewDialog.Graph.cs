using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using ZedGraph;

using TesterInterfaceBase;
using System.Drawing.Drawing2D;

namespace LinkWare
{
	public partial class OtdrTraceViewDialog : Form
	{
		#region Mouse graph states

		enum GraphMouseEvent
		{
			Moving,
			Hovering,
			Clicked
		}

		#endregion

		#region Private methods

		string FiberListToolTip(OtdrFiberInfo fi)
		{
			string status = "";
			string prompt = "";

			if(fi.IsDisplayed)
			{
				status = TextLib.Txt.DISPLAYED;

				if(fi.IsFixed)
				{
					status += ", " + TextLib.Txt.FIXED;
				}

				if(fi.IsActive)
				{
					status += ", " + TextLib.Txt.ACTIVE;
				}
				// A displayed fiber that is neither fixed nor active can be activated by a click.
				if(!fi.IsFixed && !fi.IsActive)
				{
					prompt = TextLib.Txt.CLICK_TO_ACTIVATE;
				}
			}
			else if(fi.IsViewable)
			{
				status = TextLib.Txt.NOT_DISPLAYED;
				prompt = TextLib.Txt.CLICK_TO_DISPLAY;
			}
			else // !viewable
			{
				// Disabled fibers get the same text for the list as for the tooltip status.
				status = string.Format("{0}, {1}", TextLib.Txt.NOT_DISPLAYED, TextLib.Txt.DISABLED);
				prompt = TextLib.Txt.NOT_VIEWABLE_WITH_TRACE_OVERLAY_OPTONS;
			}

			return string.Format("{0}\r\n{1}\r\n{2}", fi.FiberID, status, prompt);

		}

		void UpdateTraceList(OtdrFiberInfo fiSelected)
		{
			// A null selection leaves the current trace list as it is.
			if(fiSelected != null)
			{
				// Show new list
				this.listViewEx2.Items.Clear();
				// Rows are added in enumeration order, so row positions line up with TraceIndex
				// for UpdateTraceListItem.
				foreach(OtdrTraceInfo tn in fiSelected)
				{
					ListViewItem item = this.listViewEx2.Items.Add(tn.TraceName(false));
					item.ToolTipText = TraceListToolTip(tn);
				}

				// Update data for items
				for(int idx = 0; idx < fiSelected.TraceCount; idx++)
				{
					OtdrTraceInfo ti = fiSelected.GetTraceInfo(idx);
					UpdateTraceListItem(ti);
				}
			}
		}

		string TraceListToolTip(OtdrTraceInfo ti)
		{
			string status = "";
			string prompt = "";

			if(ti.IsDisplayed)
			{
				status = TextLib.Txt.DISPLAYED;

				if(ti.IsFixed)
				{
					status += ", " + TextLib.Txt.FIXED;
				}
				if(ti.IsActive)
				{
					status += ", " + TextLib.Txt.ACTIVE;
				}
				if(!ti.IsFixed && !ti.IsActive)
				{
					prompt = TextLib.Txt.CLICK_TO_ACTIVATE;
				}
			}
			else if(ti.IsViewable)
			{
				status = TextLib.Txt.NOT_DISPLAYED;
				prompt = TextLib.Txt.CLICK_TO_DISPLAY;
			}
			else // !viewable
			{
				status = string.Format("{0}, {1}", TextLib.Txt.NOT_DISPLAYED, TextLib.Txt.DISABLED);
				prompt = TextLib.Txt.NOT_VIEWABLE_WITH_TRACE_OVERLAY_OPTONS;
			}

			return string.Format("{0}\r\n{1}\r\n{2}", ti.TraceName(false), status, prompt);
		}

		void UpdateTraceListItem(OtdrTraceInfo ti)
		{
			int idx = ti.TraceIndex;
			// The trace index is also its row in the trace list; an index outside the list is
			// ignored.
			if(idx >= 0 && idx < this.listViewEx2.Items.Count)
			{
				ListViewItem item = this.listViewEx2.Items[idx];
				if(item != null && ti != null)
				{
					var fiSel = ti.DisplayState;
					item.ImageIndex = TraceViewerColorsAndImages.FiberTraceListImageIndex(fiSel);
					item.ForeColor = TraceViewerColorsAndImages.ListForeColor(ti.DisplayState, ti.End, ti.Wavelength);
					item.BackColor = TraceViewerColorsAndImages.ListBackColor(ti.DisplayState, ti.End, ti.Wavelength);
					item.ToolTipText = TraceListToolTip(ti);
				}
			}
		}

		/// <summary>
		/// Update all traces of given fiber
		/// </summary>
		/// <param name="fi"></param>
		void UpdateFiberOnGraph(OtdrFiberInfo fi)
		{
			// A null fiber is ignored.
			if(fi != null)
			{
				foreach(OtdrTraceInfo ti in fi)
				{
					UpdateTraceOnGraph(ti);
				}
			}
		}

		/// <summary>
		/// Redraw the graph with the current data sets
		/// </summary>
		void UpdateTraceOnGraph(OtdrTraceInfo ti)
		{
			if(ti == null)
			{
				return;
			}

			// Fiber
			if(ti.IsDisplayed && !m_graph.IsTraceDisplayed(ti.Trace))
			{
				m_graph.AddTrace(ti.Trace);
			}
			else if(!ti.IsDisplayed && m_graph.IsTraceDisplayed(ti.Trace))
			{
				m_graph.RemoveTrace(ti.Trace);
			}
		}

		/// <summary>
		/// Remove all traces of given fiber
		/// </summary>
		/// <param name="fi"></param>
		void ClearDisplayedTraces(OtdrFiberInfo fi)
		{
			if(fi != null)
			{
				foreach(OtdrTraceInfo ti in fi)
				{
					if(ti != null && m_graph.IsTraceDisplayed(ti.Trace))
					{
						m_graph.RemoveTrace(ti.Trace);
					}
				}
			}
		}

		void MakeActiveFiberVisibleInList(OtdrFiberInfo activeFiber)
		{
			// A fiber with an index outside the list is not scrolled to.
			if(activeFiber != null && activeFiber.ListIndex >= 0 && activeFiber.ListIndex < listViewEx1.Items.Count)
			{
				listViewEx1.EnsureVisible(activeFiber.ListIndex);
			}
		}

		/// <summary>
		/// Given a group of group size items in the fiber list, scroll to display as many of those items as possible
		/// Scrolling happens only if the top item or the last item is visible
		/// </summary>
		/// <param name="firstActiveItemIndex"></param>
		/// <param name="groupSize"></param>
		void ScrollFiberListToActiveItems(int firstActiveItemIndex, int groupSize)
		{
			// A group size of zero or a start index outside the list leaves the scroll position
			// unchanged.
			if(groupSize == 0 || firstActiveItemIndex < 0 || firstActiveItemIndex >= listViewEx1.Items.Count)
			{
				return;
			}

			int topIndex = listViewEx1.TopItem.Index;		// Index of first complete or partial item on list
			int botIndex = topIndex;						// Index of last complete or partial item on list
			for(int idx = topIndex; idx < listViewEx1.Items.Count; idx++)
			{
				if(listViewEx1.Items[idx].Position.Y < listViewEx1.Size.Height)
				{
					botIndex += 1;
				}
			}
			// The loop counts every item from the top whose Y position is above the control
			// height, so botIndex ends two past the last such item before this correction.
			botIndex -= 2;

			// idxTop and idxBot are inclusive and show total displayable items
			int	idxTop = firstActiveItemIndex;
			int listCount = botIndex - topIndex + 1;
			int	idxBot = firstActiveItemIndex + groupSize - 1;

			// A group larger than the visible rows, or one whose first item is above the view, is
			// scrolled so its first item is at the top.
			if(groupSize <= listCount)
			{
				// All of the new items can be displayed
				if(firstActiveItemIndex >= topIndex && idxBot <= botIndex)
				{
					// New items are all visible, no scroll needed
					return;
				}
				// The top of the group is visible but its tail is not, so scroll just enough for
				// the last item to sit on the bottom row.
				if(firstActiveItemIndex > topIndex && firstActiveItemIndex <= botIndex)
				{
					// Top of new items is in view. Scroll down so that new items fill to bottom
					idxTop = idxBot - listCount + 1;
				}
			}

			ListViewItem lvi = listViewEx1.Items[idxTop];
			listViewEx1.TopItem = lvi;
		}

		void UpdateDisplayedFiberCount()
		{
			toolStripStatusLabel2.Text = string.Format("{0}: {1}", TextLib.Txt.DISPLAYED_FIBERS, m_stateMgr.DisplayedFiberCount);
		}

		void ReDrawGraph()
		{
			UpdateAxis();

			// A zoomed view is cleared and then restored from a timer, so the redraw with new axes
			// completes first. The saved rectangle and magnification are what timerRezoom_Tick
			// re-applies.
			if(m_zoomMgr.IsZoomed())
			{
				m_rezoomTarget = m_graph.GetZoomedAxisRectangle();
				m_reZoomVal = m_zoomMgr.MagnificationValue;
				OnClearZoom(this, EventArgs.Empty);

				// 100 ms gives the cleared, redrawn graph time to settle before the zoom is
				// re-applied.
				timerRezoom.Interval = 100;
				timerRezoom.Start();
			}
			else
			{
				m_graph.DrawControl();
			}
			// Pumps pending messages so the redraw is painted before this method returns.
			Application.DoEvents();

		}


		/// <summary>
		/// Update all markers with new data
		/// If the mouse state is editing, the editing marker will not be changed
		/// </summary>
		void UpdateMarkersOnGraph(OtdrTraceInfo tiActive)
		{
			if(tiActive == null)
			{
				return;
			}

			// Remove markers from graph but keep data
			m_graph.RemoveGraphMarker(GraphMarker.Type.Launch);
			m_graph.RemoveGraphMarker(GraphMarker.Type.Receive);
			m_graph.RemoveGraphMarker(GraphMarker.Type.NoiseFloor);

			if(tiActive.Trace.HasLaunchFiber)
			{
				m_graph.AddGraphMarker(GraphMarker.Type.Launch, 0.0, Color.Black, DashStyle.Dash, false);
			}

			// Add launch and receive line markers
			double recvMeters = tiActive.Trace.ReceiveFiberMeters;
			if(recvMeters > 0)
			{
				// The receive length is stored in meters and converted when the axis is shown in
				// feet.
				var recvVal = UnitMgr.LengthOptionIsFeet() ? UnitMgr.LengthValue(recvMeters) : recvMeters;
				m_graph.AddGraphMarker(GraphMarker.Type.Receive, recvVal, Color.Black, DashStyle.Dash, false);
			}

			// Add noise floor line markers
			float nf = tiActive.Trace.NoiseFloorDb;
			// NaN means the trace has no noise floor, so no marker is drawn.
			if(!float.IsNaN(nf))
			{
				m_graph.AddGraphMarkerNoiseFloor(nf, Color.Gray, DashStyle.Dash);
			}

			// Add markers for readouts 
			var gmCursor = m_graph.FindMarker(GraphMarker.Type.Cursor);
			if(gmCursor != null)
			{
				gmCursor.DataIntersectY = tiActive.Trace.GetY(gmCursor.X);
			}
			var gmMark = m_graph.FindMarker(GraphMarker.Type.Mark);
			if(gmMark != null)
			{
				gmMark.DataIntersectY = tiActive.Trace.GetY(gmMark.X);
			}
			var gmSpan1 = m_graph.FindMarker(GraphMarker.Type.SpanMarker1);
			if(gmSpan1 != null)
			{
				gmSpan1.DataIntersectY = tiActive.Trace.GetY(gmSpan1.X);
			}
			var gmSpan2 = m_graph.FindMarker(GraphMarker.Type.SpanMarker2);
			if(gmSpan2 != null)
			{
				gmSpan2.DataIntersectY = tiActive.Trace.GetY(gmSpan2.X);
			}

			// Markers are reordered after launch, receive and noise floor are re-added.
			ReorderMarkers();
		}

		/// <summary>
		/// Tell zedgraph to handle the mouse down
		/// If there was a marker movable with the mouse under the mouse location, zedgraph
		/// will drag the marker line and handle the mouse movements
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		bool OnGraphMouseDown(ZedGraphControl sender, MouseEventArgs e)
		{
			var nullRet = false;
			// A right button never starts a drag, so context menus work over markers.
			if(e.Button == MouseButtons.Right)
			{
				return nullRet;
			}
			var gms = m_graph.FindMarkers(e.Location);
			if(gms != null && gms.Count > 0)
			{
				foreach(var gm in gms)
				{
					var mageMarkerType = gm.MarkerType;
					if(mageMarkerType == GraphMarker.Type.Cursor ||
						mageMarkerType == GraphMarker.Type.Mark ||
						mageMarkerType == GraphMarker.Type.SpanMarker1 ||
						mageMarkerType == GraphMarker.Type.SpanMarker2)
					{
						m_draggingMarker = gm;
						// NaN in DataIntersectY marks this marker as being edited;
						// UpdateMarkersOnGraph writes a real Y value again.
						m_draggingMarker.DataIntersectY = double.NaN;				// Mark it as editing
						// Only cursor, mark and span markers can be dragged; returning true lets
						// the graph handle the drag. The first movable marker found wins.
						return true;
					}
				}
			}
			return nullRet;
		}

		/// <summary>
		/// Mouse clicked over the graph or a graph marker. This may be a pre-process for MouseStateEvent
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnGraphMouseClick(object sender, MouseEventArgs e)
		{
			// See if this was a zoom operation or mouse clicked on a trace for a popup menu
			int count = m_zooming;
			// Reset before any early return so the next click starts counting from zero.
			m_zooming = 0;
			// m_zooming counts left-button mouse moves since the last click; more than 5 moves is
			// treated as a rubber-band zoom selection, so no marker update or context menu
			// follows.
			if(count > 5)
			{
				// Seems to be a zoom action
				return;
			}

			m_mouseLocation = e.Location;
			// A drag ends on the next click. The marker's final location is committed through the
			// state manager, not the graph.
			if(m_draggingMarker != null)
			{
				// Finished dragging marker
				IsDragDropCursor = false;
				// Span markers use SpanPrecision decimals; cursor and mark use length precision, 1
				// decimal for meters and 0 for feet.
				if(GraphMarker.IsTraceSpanMarker(m_draggingMarker.MarkerType))
				{
					// Span markers are located with span precision
					double loc = GetMouseLocation();
					m_stateMgr.UpdateMarkerLocation(m_draggingMarker.MarkerType, new LocationInfo(loc, SpanPrecision), true);
				}
				else
				{
					m_stateMgr.UpdateMarkerLocation(m_draggingMarker.MarkerType, new LocationInfo(GetMouseLocation(), LengthUnitsPrecision), true);
				}

				m_draggingMarker = null;
			}
			else
			{
				MouseStateEvent(GraphMouseEvent.Clicked, sender, e);
			}
		}

		/// <summary>
		/// Get closest graphics object to mouse position
		/// </summary>
		/// <param name="pt">Mouse position</param>
		/// <returns>Reference to a Zedgraph object</returns>
		object FindNearestGraphObject(Point pt)
		{
			object nearest = null;
			int index;
			using(var g = m_graph.ZedCtrl.CreateGraphics())
			{
				m_graph.ZedCtrl.GraphPane.FindNearestObject(pt, g, out nearest, out index);
			}
			return nearest;
		}

		GraphTrace GetTraceAtPoint(Point pt)
		{
			LineItem li = FindNearestGraphObject(pt) as LineItem;
			if(li == null)		// Object not a curve/trace
			{
				return null;
			}
			return m_graph.FindTrace(li);
		}

		void SelectTraceAtPoint(Point pt)
		{
			var ti = FindTraceInfoAtMouse();
			if(ti != null)
			{
				// The fiber is activated before the trace index, so the trace index applies to
				// that fiber.
				m_stateMgr.ActivateFiber(ti.FiberInfo.ListIndex);
				m_stateMgr.ActivateTraceIndex(ti.TraceIndex);
			}
		}

		/// <summary>
		/// Return true if the current mouse position is in range of the displayed graph
		/// </summary>
		/// <returns></returns>
		bool MouseInOnGraph()
		{
			var x = this.MouseMetersOrFeet;
			var y = this.MouseDb;
			return x >= m_graph.XAxis.Min && x <= m_graph.XAxis.Max &&
                    y >= m_graph.YAxis.Min && y <= m_graph.YAxis.Max;
		}
		/// <summary>
		/// True if a displayed trace that is not active is at the current mouse position
		/// </summary>
		/// <returns></returns>
		bool MouseIsOnNonActiveTrace()
		{
			var ti = FindTraceInfoAtMouse();
			return ti != null && !ti.IsActive;
		}

		OtdrTraceInfo FindTraceInfoAtMouse()
		{
			double x, y;
			// Hit tolerance is 1/250 of the Y axis range; for a 50 dB range that is 0.2 dB.
			double rangeY = m_graph.YAxis.Range / 250;
			GetMousePointInGraphCoordinates(out x, out y);
			return m_stateMgr.FindDisplayedTraceInfo(x, y, rangeY);
		}

		void OnActivateTraceAtMouse(object sender, EventArgs e)
		{
			SelectTraceAtPoint(m_mouseLocation);
		}


		/// <summary>
		/// State machine of the mouse. The states change based on mouse events and mouse location.
		/// Moving -> Hovering -> Moving
		/// Moving -> Clicked -> Moving
		/// 
		/// Mouse state events occur based on the graph and mouse events. Timer ticks and
		/// stable locations can also cause state changes.
		/// </summary>
		/// <param name="mouseEvent"></param>
		void MouseStateEvent(GraphMouseEvent mouseEvent, object sender, EventArgs e)
		{
			bool updateToolTip = true;

			// Processing by events and state
			switch(mouseEvent)
			{
			case GraphMouseEvent.Moving:
				if(!m_mouseGraphState.IsMoving)
				{
					m_mouseGraphState.Moving();
				}
				break;
			case GraphMouseEvent.Hovering:
				if(m_mouseGraphState.IsMoving || m_mouseGraphState.IsHovering)
				{
					// Update processing that occurs while hovering - When hovering, the mouse has not moved for a timer interval
					if(!MouseInOnGraph())
					{
						m_mouseGraphState.NotOnGraph();
					}
					else
					{
						m_mouseGraphState.TraceAtMouse(FindTraceInfoAtMouse());
						m_mouseGraphState.OnCursor = m_graph.PointIsOnCursor(m_mouseLocation);
						m_mouseGraphState.SetMarkerAtMouse(m_graph.FindMarkers(m_mouseLocation));
					}
				}
				break;
			case GraphMouseEvent.Clicked:
				{
					var loc = GetMouseLocation();
					// A click while a marker is being edited places that marker; the context menu
					// is shown only when nothing was being edited.
					var set = m_stateMgr.UpdateMarkerLocationEditing(new LocationInfo(loc, LengthUnitsPrecision));
					if(set)
					{
						// editing and location was set
						return;
					}

					// If not editing, then display context menu if over the graph
					ShowContextMenuForGraphItem(m_mouseLocation, null);

					m_toolTip.Hide(m_graph.ZedCtrl);
					// The readout tooltip stays hidden while the context menu is open.
					updateToolTip = false;
				}
				break;
			}

			if(updateToolTip)
			{
				UpdateToolTip();
			}

			// Drag and drop cursor type
			if(m_mouseGraphState.OnMovableMarker && !this.IsDragDropCursor)
			{
				this.IsDragDropCursor = true;
			}
			else if(!m_mouseGraphState.OnMovableMarker && m_draggingMarker == null && this.IsDragDropCursor)
			{
				this.IsDragDropCursor = false;
			}
		}

		/// <summary>
		/// Number of decimal places for lengths. When the measurement is using feet, there's no need for fractional feet
		/// </summary>
		int LengthUnitsPrecision
		{
			get
			{
				// One decimal place in meters, none in feet.
				if(UnitMgr.LengthOptionIsMeters())
				{
					return 1;
				}

				return 0;
			}
		}

		/// <summary>
		/// Toggle showing or hiding tooltips for trace data and visible markers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnToolTipShow(object sender, EventArgs e)
		{
			// Turning tooltips off also hides the two corner tooltips at once.
			m_showToolTips = !m_showToolTips;
			if(!m_showToolTips)
			{
				// About to disable tool tips
				m_toolTip.Hide(m_graph.ZedCtrl);
				m_toolTipNearEnd.Hide(m_graph.ZedCtrl);
				m_toolTipFarEnd.Hide(m_graph.ZedCtrl);
			}
		}

		/// <summary>
		/// Show tooltip for near and far end text or hide it
		/// </summary>
		/// <param name="show"></param>
		private void ShowEndToolTips(bool show)
		{
			if(show && m_showToolTips)
			{
				if(!string.IsNullOrEmpty(m_toolTipNearEndText))
				{
					// The near end text is anchored 15 pixels inside the top-left corner of the
					// plot area.
					var pt = m_graph.ZedCtrl.GraphPane.GeneralTransform(m_graph.XAxis.Min, m_graph.YAxis.Max, CoordType.AxisXYScale);
					Point loc = new Point((int)pt.X + 15, (int)pt.Y + 15);
					m_toolTipNearEnd.Show(m_toolTipNearEndText, m_graph.ZedCtrl, loc);
				}
				if(!string.IsNullOrEmpty(m_toolTipFarEndText))
				{
					var pt = m_graph.ZedCtrl.GraphPane.GeneralTransform(m_graph.XAxis.Max, m_graph.YAxis.Max, CoordType.AxisXYScale);

					var len = m_toolTipFarEndText.Length;
					// The far end width is estimated at 7 pixels per character plus 30; for a
					// 20-character text, width = 170 pixels left of the top-right corner.
					int width = len * 7 + 30;
					Point loc = new Point((int)pt.X - width, (int)pt.Y + 15);
					m_toolTipFarEnd.Show(m_toolTipFarEndText, m_graph.ZedCtrl, loc);
				}
			}
			else
			{
				m_toolTipNearEnd.Hide(m_graph.ZedCtrl);
				m_toolTipFarEnd.Hide(m_graph.ZedCtrl);
			}
		}

		/// <summary>
		/// When hovering, show or hide a tooltip that gives readout values
		/// </summary>
		void UpdateToolTip()
		{
			// The readout tooltip shows only while hovering over the graph with tooltips enabled.
			if(m_mouseGraphState.IsMoving || m_mouseGraphState.IsNotOnGraph || !m_showToolTips)
			{
				m_toolTip.Hide(m_graph.ZedCtrl);
				return;
			}

			string tt = "";
			string l = "";
			var precision = UnitMgr.LengthOptionIsMeters() ? MeasUnits.Meters : MeasUnits.Feet;

			if(m_mouseGraphState.IsOnTrace)
			{
				var distance = DataString.Text(MouseMetersOrFeet, 1) + UnitMgr.LengthUnitsString();
				var intensity = DataString.Text(MouseDb, 1) + "dB";
				tt = m_mouseGraphState.TraceAtMouseName + "\r\n";
				tt += string.Format("{0}, {1}\r\n", distance, intensity);
			}
			else if(m_mouseGraphState.OnCursor)
			{
				// Cursors
				l = DataString.Text(m_graph.GetMarkerX(GraphMarker.Type.Cursor), 2, precision);
				tt = string.Format("{0}\r\n{1}", TextLib.Txt.CURSOR, l);
			}
			else if(m_mouseGraphState.OnMark)
			{
				l = DataString.Text(m_graph.GetMarkerX(GraphMarker.Type.Mark), 2, precision);
				tt = string.Format("{0}\r\n{1}", TextLib.Txt.MARK, l);
			}
			else if(m_mouseGraphState.OnLaunch)
			{
				l = DataString.Text(m_graph.GetMarkerX(GraphMarker.Type.Launch), 2, precision);
				tt = string.Format("{0}\r\n{1}", TextLib.Txt.LAUNCH_EVENT, l);
			}
			else if(m_mouseGraphState.OnTail)
			{
				l = DataString.Text(m_graph.GetMarkerX(GraphMarker.Type.Receive), 2, precision);
				tt = string.Format("{0}\r\n{1}", TextLib.Txt.RECEIVE_EVENT, l);
			}
			else if(m_mouseGraphState.OnNoiseFloor)
			{
				l = DataString.Text(m_graph.GetMarkerY(GraphMarker.Type.NoiseFloor), 2, MeasUnits.Db);
				tt = string.Format("{0}\r\n{1}", TextLib.Txt.NOISE_FLOOR, l);
			}

			// Handle span markers
			else if(m_mouseGraphState.OnSegmentStart)
			{
				l = DataString.Text(m_graph.GetMarkerX(GraphMarker.Type.SpanMarker1), this.SpanPrecision, precision);
				tt = string.Format("{0}\r\n{1}", TextLib.Txt.SPAN_START, l);
			}
			else if(m_mouseGraphState.OnSegmentEnd)
			{
				l = DataString.Text(m_graph.GetMarkerX(GraphMarker.Type.SpanMarker2), this.SpanPrecision, precision);
				tt = string.Format("{0}\r\n{1}", TextLib.Txt.SPAN_STOP, l);
			}
			else
			{
				// Not hovering over anything of interest
				return;
			}

			Point pt = m_mouseLocation;
			// A 3 pixel offset keeps the tooltip from sitting under the pointer.
			pt.X += 3;
			pt.Y += 3;
			m_toolTip.Show(tt, m_graph.ZedCtrl, pt);
		}

		/// <summary>
		/// When in the hovering or moving state, the timer is restarted by mouse events.
		/// This means that the timer does not expire until the mouse is moved away
		/// </summary>
		private void timer1_OnTimer(object sender, EventArgs e)
		{
			// The first tick after moving only enters hovering; hover processing runs from the
			// next tick.
			if(m_mouseGraphState.IsMoving)
			{
				// After a mouse detected it stopped moving, consider it in the hovering state
				m_mouseGraphState.Hovering();
			}
			else if(m_mouseGraphState.IsHovering)
			{
				// If the mouse is hovering, processing is determined by state of program
				MouseStateEvent(GraphMouseEvent.Hovering, sender, e);

				// Show the near end tooltips in the corner of the graph
				ShowEndToolTips(true);
			}
		}

		private void timerRezoom_Tick(object sender, EventArgs e)
		{
			// One-shot timer: stop first so the re-zoom runs once per ReDrawGraph.
			timerRezoom.Stop();

			// NaN or a magnification of 1 or less means there is no zoom to restore.
			if(double.IsNaN(m_reZoomVal) || m_reZoomVal <= 1.0)
			{
				return;
			}

			// Magnification is capped at 128 before the zoom is re-applied.
			if(m_reZoomVal > 128.0)
			{
				m_reZoomVal = 128;
			}

			// Reset the zoomTarget center to the new center rectangle of the target
			var center = GetZoomCenterPoint(m_rezoomTarget, true);

			var zmArgs = m_zoomMgr.SetZoom(m_reZoomVal, center);
			Zoom(zmArgs);
		}

		void OnGraphMouseLeave(object sender, EventArgs e)
		{
			m_mouseGraphState.NotOnGraph();

			// Hide the tooltips in top corners
			ShowEndToolTips(false);
		}
		void OnGraphMouseEnter(object sender, EventArgs e)
		{
			m_mouseGraphState.Moving();

			// Show the tooltips in top corners
			ShowEndToolTips(true);
		}
		/// <summary>
		/// Event for mouse position changes over the graph
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnGraphMouseMove(object sender, MouseEventArgs e)
		{
			// While dragging, the marker follows the mouse without a pressed button because the
			// drag ends on click.
			if(m_draggingMarker != null)
			{
				// Editing a movable marker - may not have the left button down
				var pfLoc = GetGraphLocation(e.Location);
				m_draggingMarker.X = pfLoc;
				m_graph.DrawControl();
			}
			else if(e.Button == MouseButtons.Left)
			{
				// Count moves with the left button down to detect a zoom selection
				m_zooming++;
			}

			// Do state processing only when mouse position changes. Repeat mouse
			// messages are generated when the mouse does not change
			if(e.Location != m_mouseLocation)
			{
				m_mouseLocation = e.Location;
				MouseStateEvent(GraphMouseEvent.Moving, sender, e);
			}
		}

		/// <summary>
		/// Popup menu for graph items
		/// </summary>
		/// <param name="mousePt"></param>
		void ShowContextMenuForGraphItem(Point mousePt, ContextMenuStrip ms)
		{
			// A null strip means this method builds and pops up its own menu; a strip from
			// ZedGraph is cleared, filled and shown by ZedGraph.
			bool popupMenu = ms == null;
			ContextMenuStrip cms;

			if(ms != null)
			{
				cms = ms;
				cms.Items.Clear();
			}
			else
			{
				cms = new ContextMenuStrip();
			}
			m_mouseLocation = mousePt;

			int mnuCnt = 0;

			if(MouseIsOnNonActiveTrace())		// Overlaid or reference trace under mouse
			{
				cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.ACTIVATE_TRACE_AT_MOUSE, null, OnActivateTraceAtMouse));
			}

			// Add menu item whether there is a cursor or not - cursor will be toggled through remote control
			if(m_graph.PointIsOnCursor(mousePt))
			{
				cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.CLEAR_CURSOR, null, OnClearCursor));
			}
			else
			{
				cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.SET_CURSOR_AT_MOUSE, null, OnSetCursorAtMouse));
			}

			// Add menu item whether there is a mark or not - mark will be toggled through remote control
			if(m_graph.PointIsOnMark(mousePt))
			{
				cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.CLEAR_MARK, null, OnClearMark));
			}
			else
			{
				cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.SET_MARK_AT_MOUSE, null, OnSetMarkAtMouse));
			}

			cms.Items.Insert(mnuCnt++, new ToolStripSeparator());

			if(m_stateMgr.ActiveFiberIsNotRTT)
			{
				// Add item for span marker 1
				if(m_graph.PointIsOnSegmentMarker1(mousePt))
				{
					cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.CLEAR_MARKER1, null, OnClearSegmentMarker1));
				}
				else if(!m_graph.PointIsOnSegmentMarker2(mousePt))
				{
					cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.SET_MARKER1_AT_MOUSE, null, OnSetSegmentMarker1AtMouse));
				}

				// Add item for span marker 2
				if(m_graph.PointIsOnSegmentMarker2(mousePt))
				{
					cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.CLEAR_MARKER2, null, OnClearSegmentMarker2));
				}
				else if(!m_graph.PointIsOnSegmentMarker1(mousePt))
				{
					cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.SET_MARKER2_AT_MOUSE, null, OnSetSegmentMarker2AtMouse));
				}

				cms.Items.Insert(mnuCnt++, new ToolStripSeparator());
			}

			// Add menu item if mouse is tracking a trace in current graph
			var tn = GetTraceAtPoint(mousePt);
			if(tn != null)
			{
				var ti = m_stateMgr.FindDisplayedTraceInfo(tn.Curve);
				m_contextMenuFiberListIdx = ti != null ? ti.FiberListIndex : -1;

				// Context menu for removing a trace from the graph
				bool enableRemove = m_stateMgr.DisplayOptions.IsOverlaySelectedFibers;
				// Removing is offered only with more than one displayed fiber, so the last one
				// stays on the graph.
				bool enoughTraces = m_stateMgr.DisplayedFiberCount > 1;
				if(enableRemove && enoughTraces)
				{
					cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.REMOVE_FROM_GRAPH, null, OnFiberContextMenuRemove));

					// Allow the non-active traces to be removed if the trace under the mouse is not active
					if(ti != null && !ti.DisplayState.IsActive)
					{
						cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.REMOVE_NONACTIVE_TRACES, null, OnFiberContextMenuRemoveAllBackground));
					}
					cms.Items.Insert(mnuCnt++, new ToolStripSeparator());
				}

				// Make trace fixed
				if(m_stateMgr.DisplayOptions.IsOverlayFixedTrace && ti != null && !ti.IsFixed)
				{
					cms.Items.Insert(mnuCnt++, new ToolStripMenuItem(TextLib.Txt.MAKE_TRACE_FIXED, null, OnFiberContextMenuFix));
					cms.Items.Insert(mnuCnt++, new ToolStripSeparator());
				}
			}

			// Tooltip toggle
			var ttMnu = new ToolStripMenuItem(TextLib.Txt.SHOW_TOOL_TIPS, null, OnToolTipShow);
			ttMnu.Checked = m_showToolTips;
			cms.Items.Insert(mnuCnt++, ttMnu);

            // Add menu items to show or hide certain contextual menu items, Zoom, Zoom Undo All, etc.
            cms.Items.Add(new ToolStripSeparator());
			int iZoomIn = cms.Items.Add(new ToolStripMenuItem(TextLib.Txt.ZOOM_IN, null, OnZoomInGraph));
			int iZoomOut = cms.Items.Add(new ToolStripMenuItem(TextLib.Txt.ZOOM_OUT, null, OnZoomOutGraph));
			int iZoomClear = cms.Items.Add(new ToolStripMenuItem(TextLib.Txt.ZOOM_UNDO_ALL, null, OnClearZoomGraph));
			cms.Items[iZoomIn].Enabled = !m_zoomMgr.IsMaxZoomedIn();
			cms.Items[iZoomOut].Enabled = !m_zoomMgr.IsMaxZoomedOut();
			// Undo all is enabled only while magnification is not 1.
			cms.Items[iZoomClear].Enabled = m_zoomMgr.MagnificationValue != 1;
			cms.Items.Add(new ToolStripSeparator());
			cms.Items.Add(new ToolStripMenuItem(TextLib.Txt.CANCEL, null, CloseGraphContextMenu));

			if(popupMenu)
			{
				cms.Show(m_graph.ZedCtrl, mousePt);
			}
		}
		void CloseGraphContextMenu(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Zedgraph has an event and asks to show a custom menu item when the
		/// mouse is clicked on a curve
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="menuStrip"></param>
		/// <param name="mousePt"></param>
		/// <param name="objState"></param>
		void OnZedGraphCustomContextMenu(ZedGraphControl sender, ContextMenuStrip menuStrip,
			Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
		{

			ShowContextMenuForGraphItem(mousePt, menuStrip);
		}

		/// <summary>
		/// Event to produce text for tracking a curve point with the mouse
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="curve"></param>
		/// <param name="iPt"></param>
		/// <returns></returns>
		string MyPointValueHandler(object sender, GraphPane pane, CurveItem curve, int iPt)
		{
			var l = "";
			if(curve != null)
			{
				// Get the X, Y value(s) for the given point.  Note that we
				// must allow for the ZedGraph feature that repeats the last
				// value for a stepped curve.
				var pt = curve[iPt];
				// Labels are formatted in the current length unit with f1 and dB with f2.
				var yv = string.Format("{0:f1}{2}, {1:f2}dB", pt.X, pt.Y, UnitMgr.LengthUnitsString());

				LineItem li = curve as LineItem;
				var gm = m_graph.FindMarker(li);
				if(gm != null)
				{
					switch(gm.MarkerType)
					{
					case GraphMarker.Type.Cursor:
						l = TextLib.Txt.CURSOR;
						yv = string.Format("{0:f1}{1}", pt.X, UnitMgr.LengthUnitsString());
						break;
					case GraphMarker.Type.Launch:
						l = TextLib.Txt.LAUNCH_EVENT;
						yv = string.Format("{0:f1}{1}", pt.X, UnitMgr.LengthUnitsString());
						break;
					case GraphMarker.Type.Receive:
						l = TextLib.Txt.RECEIVE_EVENT;
						yv = string.Format("{0:f1}{1}", pt.X, UnitMgr.LengthUnitsString());
						break;
					case GraphMarker.Type.NoiseFloor:
						l = TextLib.Txt.NOISE_FLOOR;
						yv = string.Format("{0:f2}dB", pt.Y);
						break;
					}
				}
				else // Not a marker, look for trace name information
				{

					var ti = m_stateMgr.FindDisplayedTraceInfo(curve);
					if(ti != null)
					{
						l = ti.FiberID + "\r\n" + ti.TraceName(false);
					}
				}

				// Create text for graph value popup
				if(l != "")
				{
					l = l + "\r\n";
					l = l + yv;
				}

			}
			return l;
		}

		void OnRemoveNonActiveFibers(Object sender, EventArgs e)
		{
			m_stateMgr.HideAllNonActiveFibers();
		}
		
		void OnEditDisplayOptions(object sender, EventArgs e)
		{
			var dlg = new TraceOverlayOptionsDialog(m_stateMgr.DisplayOptions, m_stateMgr.FiberList);
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				// Change display options
				m_stateMgr.ApplyDisplayOptions(dlg.Options);
			}
			// Disposed after use whether or not OK was pressed.
			dlg.Dispose();
		}

		#endregion
	}

}
