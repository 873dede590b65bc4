using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using TesterInterfaceBase;
using ZedGraph;

namespace LinkWare
{
	/// <summary>
	/// This dialog displays OTDR traces.
	/// </summary>
	public partial class OtdrTraceViewDialog : System.Windows.Forms.Form
	{
		#region	//Methods


        #region Events

        // Fires when bottom panel size changes.
        private void PanelBottom_WidthChanged()
        {
            // Resize columns so that they fill table.
            const int Left = 2;
            const int Right = 10;
            int marginSpace = Left + Right;     // points to left and to right of table
            // Computed from the grid's width before it is resized below, so it is the amount the
            // last column must absorb. With an 800-wide panel and a 700-wide grid, space is 800 -
            // 12 - 700 = 88.
            int space = this.panelEvents.Width - marginSpace - this.dataGridViewX1.Width;

            this.dataGridViewX1.Width = this.panelEvents.Width - 2*Right;

            // Index 6 is the seventh and last column, the modification description, matching the
            // seven-entry row built in UpdateEventTable.
            DataGridViewColumn last = this.dataGridViewX1.Columns[6];
            last.Width += space;

            // Buttons are placed right to left, each Right (10) pixels from its neighbor, so this
            // order must hold: each line reads the Left set by the line before it.
            this.buttonUndoEventMod.Left = this.dataGridViewX1.Right - Right - this.buttonUndoEventMod.Width;
            this.buttonDeleteEvent.Left = this.buttonUndoEventMod.Left - Right - this.buttonDeleteEvent.Width;
            this.buttonEditEvent.Left = this.buttonDeleteEvent.Left - Right - this.buttonEditEvent.Width;
            this.buttonAddEvent.Left = this.buttonEditEvent.Left - Right - this.buttonAddEvent.Width;
        }

        // Update the trace event table.
        private void UpdateEventTable(OtdrTraceInfo activeTi)
        {
            // Cleared before the null check, so a null trace leaves an empty table with the labels
            // unchanged.
            dataGridViewX1.Rows.Clear();
            if (activeTi == null) return;

            SetActiveTraceLabels(activeTi, labelActiveTrace2, labelWavelengthEnd2);
            labelWavelengthEnd2.Left = labelActiveTrace2.Right + 10;

            OtdrEventTable evTable = activeTi.EventTable;

            // One array is reused for every row. Each pass writes all seven entries, so nothing
            // carries over from the previous event. As params object[], each element becomes one
            // cell.
            string[] row = new string[7];
            foreach (OtdrEvent ev in evTable)
            {
                if (ev != null)
                {
                    // Show event parameters if event is not deleted; otherwise, show empty strings only.
                    if (!ev.IsDeleted)
                    {
                        // Event parameters.
                        row[0] = DataString.Text(UnitMgr.LengthParam(ev.Location), true);
                        row[1] = EnumString.Text(ev.Type, ev.SplitterRatio);
                        row[2] = EnumString.Text(ev.Status);
                        // A blank cell means the value is missing or not measured.
                        row[3] = (ev.Loss != null && ev.Loss.Measured != null) ? DataString.Text(ev.Loss.Measured, true) : "";
                        row[4] = (ev.Reflectance != null && ev.Reflectance.Measured != null) ? DataString.Text(ev.Reflectance.Measured, true) : "";
                        row[5] = (ev.AttenCoeff != null && ev.AttenCoeff.Measured != null) ? DataString.Text(ev.AttenCoeff.Measured, true) : "";
                    }
                    else
                    {
                        // A deleted event still gets a row, and its modification text still shows.
                        // This keeps row indexes aligned with event table indexes, which the edit,
                        // delete and undo handlers rely on.
                        row[0] = row[1] = row[2] = row[3] = row[4] = row[5] = "";
                    }

                    // Event modification description, if any.
                    row[6] = ev.IsModified ? DataString.Text(ev.Modification, ev.Location,
                        false, DataString.EventModDisplayOption.ModDescAndNote) : "";

                    // Add the row to the table.
                    int add = dataGridViewX1.Rows.Add(row);

                    // Set the row's color scheme based on the event status.
                    dataGridViewX1.Rows[add].DefaultCellStyle.ForeColor = StatusColor.RedBlueBlack(ev.Status);

                    // Ensure that no rows are selected initially.
                    dataGridViewX1.ClearSelection();
                }
            }

            // Set tabpage label to 'Span Events' if displaying a span result.
            this.tabPageEvents.Text = (activeTi.IsSpan ? TextLib.Txt.SPAN_EVENTS : TextLib.Txt.M_EVENTS);

            // Write correspond cursor event index to the event table.
            LocationInfo cursorLoc = this.m_stateMgr.Markers.CursorLocation;
            int evIdx = LocationInfo.Valid(cursorLoc) ? cursorLoc.EventIndex : -1;
            // Runs after the table is refilled because the selection indexes the new rows. An
            // invalid cursor passes -1 and disables the edit buttons.
            UpdateEventSelection(evIdx);

            // Enable/disable Add Event button based on RTM status.
            buttonAddEvent.Enabled = !activeTi.FiberInfo.IsRealTimeTrace;
        }

        // Update cursor and mark locations and difference displayed in cursor/mark commands panel.
        private void UpdateCursorMarkDiffLocation(GraphMarker.Type markerType, LocationInfo location, double y)
        {
            // Other marker types are ignored.
            if (markerType == GraphMarker.Type.Cursor || markerType == GraphMarker.Type.Mark)
            {
                // Assign "_____" if location is null.
                bool locValid = (location != null && location.IsValid);
                MeasParam locParam = locValid ? new MeasParam(0, location.Value, UnitMgr.LengthUnits, location.Precision) : null;
                string locText = (locValid ? DataString.Text(locParam, true) : TextLib.Txt.NOT_SET);

                if (markerType == GraphMarker.Type.Cursor)
                {
                    this.labelCursorLocValue.Text = locText;
                    // A transparent swatch hides the marker color while the location is unset.
                    this.labelCursorColor.BackColor = locValid ? GraphConfig.OtdrMarkerColor(markerType) : Color.Transparent;
                }

                else if (markerType == GraphMarker.Type.Mark)
                {
                    this.labelMarkLocValue.Text = locText;
                    this.labelMarkColor.BackColor = locValid ? GraphConfig.OtdrMarkerColor(markerType) : Color.Transparent;
                }

                // Update mark toolbar button based on whether a mark is active.
                UpdateMarkToolbarButton();
            }
        }

        // Update cursor/mark distance/loss/attncoef.
        private void UpdateCursorMarkDifference(TraceSegmentAnalyzer diff)
        {
            if (diff != null)
            {
                this.labelCurMarkLengthValue.Text = DataString.Text(diff.Length, 1, UnitMgr.LengthUnits);
                this.labelCurMarkLossValue.Text = DataString.Text(diff.Loss, 2, MeasUnits.Db);
                this.labelCurMarkAttnCoefValue.Text = DataString.Text(diff.AttenuationCoefficient, 2, MeasUnits.DbPerKm);
            }
            else
            {
                this.labelCurMarkLengthValue.Text = TextLib.Txt.NOT_SET;
                this.labelCurMarkLossValue.Text = TextLib.Txt.NOT_SET;
                this.labelCurMarkAttnCoefValue.Text = TextLib.Txt.NOT_SET;
            }
        }

        // Event table selected index changed.
        private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
        {
            // Set cursor location to selected event's location.
            if (m_eventTblMouseOrKeyDown)
            {
                // Only selections made by mouse or by the Up/Down keys reach SelectEvent. Rows
                // selected in code, such as by UpdateEventSelection, leave the flag false and are
                // ignored here. The flag is reset first so one user action is handled once.
                m_eventTblMouseOrKeyDown = false;

                // -1 when no row is selected; it is passed on unchanged.
                int idx = (dataGridViewX1.SelectedRows.Count > 0 ? dataGridViewX1.SelectedRows[0].Index : -1);
                m_stateMgr.SelectEvent(idx);
            }
        }

        // Table mouse down handler.
        private void dataGridViewX1_MouseDown(object sender, MouseEventArgs e)
        {
            m_eventTblMouseOrKeyDown = true;
        }

        // Table key down handler.
        private void dataGridViewX1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                // Other keys that move the selection, such as Page Up or Home, leave the flag
                // unset and do not move the cursor.
                m_eventTblMouseOrKeyDown = true;
            }
        }

        // Update the event table selected index.
        public void UpdateEventSelection(int eventIdx)
        {
            OtdrTraceInfo tInfo = m_stateMgr.ActiveTrace;
            // An index outside the rows, including -1 for an invalid cursor, takes the else branch
            // and clears the selection.
            if (eventIdx >= 0 && eventIdx < dataGridViewX1.RowCount)
            {
                // Select the row.
                if (!dataGridViewX1.Rows[eventIdx].Selected)
                {
                    dataGridViewX1.Rows[eventIdx].Selected = true;
                }

				if (tInfo != null)
				{
                    OtdrEventTable evTable = tInfo.EventTable;
                    OtdrEvent ev = (evTable != null) ? evTable[eventIdx] : null;

					// Enable buttons based on selected event.
					buttonEditEvent.Enabled = false;
					buttonDeleteEvent.Enabled = false;
					buttonUndoEventMod.Enabled = false;
					// All three buttons are disabled first so that a null event leaves them off.
					// Returning here also skips the scrolling below.
					if (ev == null) return;

					buttonEditEvent.Enabled = !ev.IsDeleted;
					buttonUndoEventMod.Enabled = ev.IsModified;

					// Delete button is enabled if event is a non-deleted non-added event type that can be changed;
					// loss must not exceed 0.35 dB.
					if (!ev.IsDeleted && !ev.IsAdded
							&& OtdrEventModification.IsEventTypeChangeable(ev.Type))
					{
						// A missing or invalid loss allows deletion. Otherwise 0.35 dB is the
						// largest deletable loss, so 0.35 enables the button and 0.36 does not.
						buttonDeleteEvent.Enabled = (ev.Loss == null || ev.Loss.Measured == null || !ev.Loss.Measured.IsValid ||
                                ev.Loss.Measured.Value <= OtdrEventModification.DELETABLE_LOSS_THRESHOLD);
					}

					// Scroll rows if needed.
					int firstVis = dataGridViewX1.FirstDisplayedScrollingRowIndex;
				    int displayedCt = dataGridViewX1.DisplayedRowCount(false);
					// FirstDisplayedScrollingRowIndex is -1 and DisplayedRowCount is 0 when no
					// rows are shown, so no scrolling is attempted then.
					if (eventIdx != -1 && firstVis != -1 && displayedCt > 0)
				    {
					    int lastVis = firstVis + displayedCt - 1;
					    if (eventIdx < firstVis)
					    {
						    // A row above the view is scrolled to the top.
						    dataGridViewX1.FirstDisplayedScrollingRowIndex = eventIdx;
					    }
					    else if (eventIdx > lastVis && lastVis >= 0 && lastVis >= firstVis)
					    {
						    // A row below the view is scrolled to the bottom. With firstVis 10 and
						    // 5 rows shown, lastVis is 14, and selecting row 20 makes 16 the first
						    // row, showing rows 16 to 20.
						    dataGridViewX1.FirstDisplayedScrollingRowIndex = eventIdx - dataGridViewX1.DisplayedRowCount(false) + 1;
					    }
				    }
				}
			}
			else
			{
				// De-select all rows and disable control/edit buttons.
				dataGridViewX1.ClearSelection();
				buttonEditEvent.Enabled = false;
				buttonDeleteEvent.Enabled = false;
				buttonUndoEventMod.Enabled = false;
			}
		}

        // Update the toolbar's enables/checks.
        public void UpdateToolBar()
        {
            bool displayedTracesExist = m_stateMgr.DisplayedTraceCount > 0;
            bool multipleTracesDisplayed = m_stateMgr.DisplayedTraceCount > 1;
            bool anyTrace = (this.m_stateMgr.ActiveTrace != null);
            bool offset = m_stateMgr.AreTracesOffset;
            bool stack = m_stateMgr.AreTracesStacked;
            bool align = m_stateMgr.AreTracesAligned;
            // Align, stack and offset exclude each other. Each button is enabled only while none
            // of them is active, or while it is the active one.
            bool allowAlignStack = !offset && !stack && !align;

            tbSegment.Enabled = m_stateMgr.ActiveFiberIsNotRTT;
            tbAlign.Enabled = multipleTracesDisplayed && (allowAlignStack || align);
            tbStack.Enabled = multipleTracesDisplayed && (allowAlignStack || stack);
            tbOffsetUp.Enabled = displayedTracesExist && (allowAlignStack || offset);
            tbOffsetDown.Enabled = displayedTracesExist && (allowAlignStack || offset);
            tbClearAllOffsets.Enabled = offset;

            tbAlign.Checked = align;
            tbStack.Checked = stack;
            // Checked only when offsets are applied on their own.
            tbClearAllOffsets.Checked = (offset && !stack && !align);
            tbCursorLeft.Enabled = displayedTracesExist;
            tbCursorRight.Enabled = displayedTracesExist;
            tbNextEvent.Enabled = anyTrace;
            tbOffsetDown.Enabled = tbOffsetDown.Enabled && anyTrace;
            tbOffsetUp.Enabled = tbOffsetUp.Enabled && anyTrace;
            tbPrint.Enabled = displayedTracesExist;
            tbZoom.Enabled = displayedTracesExist;
            tbZoomIn.Enabled = displayedTracesExist;
            tbZoomOut.Enabled = displayedTracesExist;

            UpdateMarkToolbarButton();
        }

        // Update the UI state of the mark toolbar button.
        private void UpdateMarkToolbarButton()
        {
            bool cursorIsSet = this.m_stateMgr.Markers.CursorValid;
            bool markIsSet = this.m_stateMgr.Markers.MarkValid;
            tbSetMark.Checked = markIsSet;
            // Stays enabled while a mark is set even without a cursor, so the mark can still be
            // cleared.
            tbSetMark.Enabled = cursorIsSet || markIsSet;
            tbSetMark.Tooltip = (markIsSet ? TextLib.Txt.CLEAR_MARK : TextLib.Txt.SET_MARK);
        }

        // Update display mode text.
        private void UpdateDisplayModeText(TraceOverlayOptions options)
        {
            this.labelXDisplayMode.Text = DataString.Text(options);
        }

        private void DisableNextGroupButton(bool onLastGroup)
        {
            bool disable = onLastGroup;
            this.tbNextGroup.Enabled = !disable;
        }

        private void DisablePrevGroupButton(bool onFirstGroup)
        {
            bool disable = onFirstGroup;
            this.tbPrevGroup.Enabled = !disable;
        }

        // Updates Next/Prev button tooltips
        private void UpdateNextPrevButtons(TraceOverlayOptions options)
        {
            // A null options value leaves the tooltips unchanged.
            if (options == null) return;

            if (options.IsOverlayFiberGroups)
            {
                this.tbPrevGroup.Tooltip = TextLib.Txt.PREV_GROUP;
                this.tbNextGroup.Tooltip = TextLib.Txt.NEXT_GROUP;
            }
            else
            {
                this.tbPrevGroup.Tooltip = TextLib.Txt.PREV_FIBER;
                this.tbNextGroup.Tooltip = TextLib.Txt.NEXT_FIBER;
            }
        }

        #endregion

        #region Embedded Events

        // Button press events.
        //

		private void tbNextGroup_Click(object sender, System.EventArgs e)
		{
			this.m_stateMgr.NextFiberGroup();

            // Log usage.
            UsageTracker.Log("lwpc.otdrTraceViewer.traverseFibers", "");
		}

        private void tbPrevGroup_Click(object sender, System.EventArgs e)
		{
            this.m_stateMgr.PrevFiberGroup();

            // Log usage.
            UsageTracker.Log("lwpc.otdrTraceViewer.traverseFibers", "");
		}

		private void tbDisplayMode_Click(object sender, System.EventArgs e)
		{
			this.OnEditDisplayOptions(sender, e);
		}

		private void labelXDisplayMode_Click(object sender, System.EventArgs e)
		{
			this.OnEditDisplayOptions(sender, e);
		}

		private void OtdrTraceViewDialog_Move(object sender, System.EventArgs e)
		{
		}


        private void tbSave_Click(object sender, System.EventArgs e)
        {
            // Add logo into saved image; temporarily raise graph's TopMargin so that
            // logo is not drawn into it.
            m_graph.ZedCtrl.GraphPane.GraphObjList.Add(m_valtevikLogo);
            float topm = m_graph.TopMargin;
            // 30 extra points of top margin make room for the logo. The old value is restored
            // after saving.
            m_graph.TopMargin += 30.0f;
            m_graph.ZedCtrl.SaveAs();
            m_graph.ZedCtrl.GraphPane.GraphObjList.Remove(m_valtevikLogo);
            m_graph.TopMargin = topm;
            // Redraws the screen copy without the logo and extra margin.
            m_graph.DrawControl();

            // Log usage.
            UsageTracker.Log("lwpc.otdrTraceViewer.saveAsEmfImage", "");
        }

        private void PrintClick()
        {
            // Present print dialog and print graph to given printer if user chooses option.
            this.printDialog1.Document = this.printDocument1;
            // Landscape is set on both the dialog's printer settings and the document so the
            // dialog and the print job agree.
            this.printDialog1.PrinterSettings.DefaultPageSettings.Landscape = true;
            this.printDocument1.DefaultPageSettings.Landscape = true;
            if (this.printDialog1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                // StandardPrintController prints without the page-progress status window that the
                // default controller shows.
                this.printDocument1.PrintController = new System.Drawing.Printing.StandardPrintController();
                this.printDocument1.Print();
                this.Cursor = Cursors.Default;
            }
        }

        // Print button handler.
        private void tbPrint_Click(object sender, System.EventArgs e)
		{
            // Invoke print dialog using BeginInvoke so that toolbar button press appears immediately.
            ShowPrintDialog showPd = new ShowPrintDialog(PrintClick);
            // BeginInvoke posts the call to the message queue, so the click handler returns and
            // the button redraws before the modal dialog opens.
            this.BeginInvoke(showPd);
		}

        // Prints graph to printer.
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Font font = new Font("Arial", 9);
            Brush brush = Brushes.Black;
            float left1 = ev.MarginBounds.Left;
            // Trace names are indented 20 hundredths of an inch under their fiber ID.
            float left2 = ev.MarginBounds.Left + 20;
            float maxWidth = 0;
            float top = ev.MarginBounds.Top;
            string lastFiberId = "";

            // Print trace names (so we know which EMF graphs we printed and/or exported).
            foreach (OtdrTraceInfo tInfo in m_stateMgr.GetDisplayedTraceInfo())
            {
                // Print the Fiber ID (only if different from the last fiber ID).
                if (tInfo.FiberID != lastFiberId)
                {
                    ev.Graphics.DrawString(tInfo.FiberID, font, brush, left1, top);
                    lastFiberId = tInfo.FiberID;
                    SizeF size = ev.Graphics.MeasureString(tInfo.FiberID, font);
                    top += size.Height;
                    if (size.Width > maxWidth) maxWidth = size.Width;
                }

                // Print the trace name.
                ev.Graphics.DrawString(tInfo.TraceName(false), font, brush, left2, top);
                SizeF size2 = ev.Graphics.MeasureString(tInfo.TraceName(false), font);
                top += size2.Height;
                if (size2.Width > maxWidth) maxWidth = size2.Width;
                // Checked after drawing the name, so it stops once fewer than two lines remain,
                // keeping one line for "...". With Bottom 1050 and 15-high lines, top 1025 gives
                // 1055 > 1050 and stops.
                if (top + 2 * size2.Height > ev.MarginBounds.Bottom)
                {
                    // Won't fit in remaining margin height, indicate that there are more traces 
                    // we're not able to print.
                    ev.Graphics.DrawString("...", font, brush, left1, top);
                    // The remaining trace names are left out, but the graph below still shows
                    // every displayed trace.
                    break;
                }
            }

            // Save the current Graph object drawing rectangle.
            RectangleF rect = m_graph.GraphRect;

            // Set the graph margins for printing.
            float left = ev.MarginBounds.Left + maxWidth + 10;
            RectangleF marginBounds = new RectangleF(left, ev.MarginBounds.Top, 
                ev.MarginBounds.Width - left, ev.MarginBounds.Height);

            // Draw the graph into the print page.
            m_graph.Draw(ev.Graphics, marginBounds);

            // Restore the graph drawing rectangle to its original size.
            m_graph.GraphRect = rect;
            m_graph.DrawControl();                  // redraw to screen to cancel out flip-y effect

            // Draw logo at bottom of graph.
            // Change page unit to Inches for convenience when drawing logo.
            ev.Graphics.PageUnit = GraphicsUnit.Inch;

            // Calculate height of bottom margin in inches.
            float bottomMarginInches = ev.MarginBounds.Bottom/100.0f;

            // Calculate logo rectangle to draw at lower left below bottom margin.
            Image logo = Properties.Resources.valtevik_white;
            // The 1.0f forces floating-point division. A 300 x 100 image gives 3.0, where integer
            // division of 250 x 100 would give 2.
            float w = logo.Width*1.0f/logo.Height;             // width in logo aspect
            float h = 0.52f;                     // height in inches
            float w2 = h*w;                         // width in inches
            // The logo is 1 inch from the left edge with its top on the bottom margin, 0.52 in
            // high and as wide as its aspect ratio allows. For a 3:1 image that is 1.56 in.
            RectangleF logoRect = new RectangleF(1.0f, bottomMarginInches, w2, h);

            // Draw logo into graphics.
            ev.Graphics.DrawImage(logo, logoRect);

            // Log usage.
            UsageTracker.Log("lwpc.otdrTraceViewer.print", "");
        }

        // Help button handler.
        private void OtdrTraceViewDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.TraceViewer);
        }

        // Edit segment button handler.
        private void tbSegment_Click(object sender, System.EventArgs e)
        {
            // Show dialog to edit segment.
            TraceSegmentDialog dialog = new TraceSegmentDialog(m_stateMgr, this.m_graph.XAxis.Range, this);
            // Opened modeless with this form as owner, so the viewer stays usable while it is
            // open.
            dialog.Show(this);
        }

        // Enable or disable viewer UI.
        private void UpdateUIEnable(bool enable)
        {
            this.listViewEx1.Enabled = enable;
            this.listViewEx2.Enabled = enable;
            this.toolbar1.Enabled = enable;
        }

        // Prompt to save segment.  Returns true if the user wants to save segment, false
        // otherwise.
        private bool PromptToSaveSegment(bool segmentIsValid,
            bool multipleTracesDisplayed, ref bool applyToAllDisplayedTraces)
        {
            // Need to init this to false in case dialog does not show nor set this
            // flag.
            applyToAllDisplayedTraces = false;

            // There is no checkbox text when only one trace is shown.
            string checkBox = multipleTracesDisplayed ? TextLib.Txt.APPLY_TO_ALL_DISPLAYED_TRACES : "";
            
            MessageBoxCheck dlg =
                new MessageBoxCheck(
                    segmentIsValid ? TextLib.Txt.PROMPT_RECERTIFY_TO_SPAN : TextLib.Txt.PROMPT_CLEAR_OTDR_SPAN,
                    checkBox);
            dlg.ShowCheck = multipleTracesDisplayed;
            bool b = (dlg.ShowDialog() == DialogResult.Yes);
            // The checkbox is ignored unless several traces are displayed.
            if ((multipleTracesDisplayed) && (dlg.Checked))
            {
                applyToAllDisplayedTraces = true;
            }
            return b;
        }

        // Start create event modification.
        private void buttonAddEvent_Click(object sender, EventArgs e)
        {
            this.m_stateMgr.StartEventAdd();

            // Log usage.
            UsageTracker.Log("lwpc.otdrTraceViewer.addEvent", "");
        }

        // Start modify event modification.
        private void buttonEditEvent_Click(object sender, EventArgs e)
        {
            // Requires a selected row. UpdateEventSelection enables this button only after
            // selecting a valid row.
            this.m_stateMgr.StartEventModify(dataGridViewX1.SelectedRows[0].Index);

            // Log usage.
            UsageTracker.Log("lwpc.otdrTraceViewer.changeEventType", "");
        }

        // Delete event button handler.
        private void buttonDeleteEvent_Click(object sender, EventArgs e)
        {
            OtdrTraceInfo tInfo = m_stateMgr.ActiveTrace;
            OtdrEventTable evTable = (tInfo != null) ? tInfo.EventTable : null;
            OtdrEvent ev = ((evTable != null) && (dataGridViewX1.SelectedRows.Count > 0)) ? evTable[dataGridViewX1.SelectedRows[0].Index] : null;
            if (ev == null) return;

            // Create deletion mod and prompt for save options.
            OtdrEventModification.ModType mt = OtdrEventModification.ModType.Delete;
            // An already modified event keeps a copy of its originating location, so the deletion
            // refers to where the event was first found. Otherwise the current location is used.
            OtdrEventModLocation ol = ev.IsModified ? ev.Modification.OriginatingLocation.Clone() :
                new OtdrEventModLocation(ev.Location, tInfo.End, ev.LocationTolerance, false);
            OtdrEventModification mod = new OtdrEventModification(DateTime.Now, mt, ev.Type,
                ol, tInfo.End, tInfo.Wavelength, ev.SplitterRatio, "", ev.Type, ev.SplitterRatio);

            // Prompt to confirm deletion and collect note.
            string msg = "";
            // Cancelling here abandons the deletion before any state has changed.
            if (InputBox.Show(TextLib.Txt.CONFIRM_DELETE_EVENT, ref msg) != DialogResult.OK) return;
            mod.Note = msg;

            // Collect save options and, if confirmed, commit the change.
            OtdrEventModificationOptions opt = PromptForEventModifySaveOptions(mod);
            if (mod != null && opt != null)
            {
                m_stateMgr.ModifyEvent(mod, opt.Application, ev.IsModified, DisplayNotification);

                // Log usage.
                UsageTracker.Log("lwpc.otdrTraceViewer.deleteEvent", "");
            }
        }

        // Undo event modification button handler.
        private void buttonUndoEventMod_Click(object sender, EventArgs e)
        {
            OtdrTraceInfo tInfo = m_stateMgr.ActiveTrace;
            OtdrEventTable evTable = (tInfo != null) ? tInfo.EventTable : null;
            OtdrEvent ev = ((evTable != null) && (dataGridViewX1.SelectedRows.Count > 0)) ? evTable[dataGridViewX1.SelectedRows[0].Index] : null;
            // Undo targets the originating location of the earlier modification, so it needs one
            // that is valid.
            if ((ev == null) || (ev.Modification == null) || !ev.Modification.LocationIsValid) return;

            // Prompt user to confirm undo.  Return if no.
            string msg = TextLib.Txt.CONFIRM_UNDO_EVENT_CHANGE + "\r\n\r\n"
                    + TextLib.Txt.CONFIRM_UNDO_EVENT_CHANGE_DESC;
            DialogResult dr = MyMessageBox.Show(this, msg, TextLib.Txt.UNDO_EVENT_CHANGE,
                        MessageBoxButtons.YesNo);
            if (dr != DialogResult.Yes) return;

            // Create modification for undo.
            OtdrEventModification mod = new OtdrEventModification(
                DateTime.Now, OtdrEventModification.ModType.UndoModification,
                ev.Modification.OriginatingLocation,
                tInfo.End, tInfo.Wavelength);

            // Collect save options.
            OtdrEventModificationOptions opt = PromptForEventModifySaveOptions(mod);

            // Commit the change if confirmed.
            if (mod != null && opt != null)
            {
                m_stateMgr.ModifyEvent(mod, opt.Application, true, DisplayNotification);

                // Log usage.
                UsageTracker.Log("lwpc.otdrTraceViewer.undoEventModification", "");
            }
        }

        // Display dialog to add event.
        private void ShowAddEventDialog()
        {
            // Get active trace and event table to pass to dialog.
            OtdrTraceInfo activeTrace = m_stateMgr.ActiveTrace;
            OtdrEventTable evTable = null;
            MeasParam startLoc = null;
            MeasParam endLoc = null;
            if (activeTrace != null && activeTrace.EventTable != null)
            {
                evTable = activeTrace.EventTable;

                // Use first and last event locations for event location range endpoints.  If first event location
                // is not available, use launch loc.
                startLoc = UnitMgr.LengthParam(activeTrace.EventTable.LaunchOrPortEventLocation);
                endLoc = UnitMgr.LengthParam(activeTrace.EventTable.EndOfFiber);
                if (startLoc == null)
                    startLoc = UnitMgr.LengthParam(!activeTrace.IsFlipped
                        ? activeTrace.EventTable.FirstEventLocation
                        : activeTrace.EventTable.LastEventLocation);
                if (endLoc == null)
                    endLoc = UnitMgr.LengthParam(!activeTrace.IsFlipped
                        ? activeTrace.EventTable.LastEventLocation
                        : activeTrace.EventTable.FirstEventLocation);

                // If the trace is flipped, swap the start/end locations.
                if (activeTrace.IsFlipped)
                {
                    MeasParam temp = endLoc;
                    endLoc = startLoc;
                    startLoc = temp;
                }

                // If displaying span result, restrict event range to span range.
                if (activeTrace.IsSpan)
                {
                    MeasParam spanStartLoc = UnitMgr.LengthParam(activeTrace.SpanLocation.Start);
                    MeasParam spanStopLoc = UnitMgr.LengthParam(activeTrace.SpanLocation.Stop);
                    // For a span, the range is narrowed to where it overlaps the span. A missing
                    // or invalid endpoint is taken from the span.
                    if (startLoc == null || !startLoc.IsValid || spanStartLoc.Value > startLoc.Value)
                    {
                        startLoc = spanStartLoc;
                    }
                    if (endLoc == null || !endLoc.IsValid || spanStopLoc.Value < endLoc.Value)
                    {
                        endLoc = spanStopLoc;
                    }
                }
            }

            // Create initial event if valid cursor location.
            MeasParam initLoc = (m_stateMgr.Markers.CursorLocation != null) ?
                new MeasParam(0, m_stateMgr.Markers.CursorLocation.Value, UnitMgr.LengthUnits, 1) : null;
            if (initLoc != null)
            {
                // A cursor exactly at either end of the range, or outside it, opens the dialog
                // with no initial location.
                if (initLoc <= startLoc || initLoc >= endLoc)
                    initLoc = null;
            }

            // Show event add dialog.  User passes dialog an event to edit or new event if ev is null.
            OtdrEventAddDialog dlg = new OtdrEventAddDialog(initLoc, activeTrace.End,
                activeTrace.Wavelength, evTable, startLoc, endLoc);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Collect event modification and save options.
                OtdrEventModification mod1 = dlg.EventModifcation;
                OtdrEventModificationOptions opt = PromptForEventModifySaveOptions(mod1);

                // Commit the state modification.
                if (mod1 != null && opt != null)
                {
                    m_stateMgr.ModifyEvent(mod1, opt.Application, false, DisplayNotification);
                }
            }
        }

        // Display dialog to edit event.
        private void ShowEditEventDialog(int eventIndex)
        {
            // Get active trace and event to edit.
            OtdrTraceInfo tInfo = m_stateMgr.ActiveTrace;
            OtdrEventTable evTable = (tInfo != null) ? tInfo.EventTable : null;
            OtdrEvent ev = (evTable != null) ? evTable[eventIndex] : null;

            // Show event add dialog.  User passes dialog an event to edit or new event if ev is null.
            OtdrEventAddDialog dlg = new OtdrEventAddDialog(ev, tInfo.End, tInfo.Wavelength);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Collect event modification and save options.
                OtdrEventModification mod = dlg.EventModifcation;
                OtdrEventModificationOptions opt = PromptForEventModifySaveOptions(mod);

                // Commit the state modification.
                if (mod != null && opt != null)
                {
                    m_stateMgr.ModifyEvent(mod, opt.Application, ev.IsModified, DisplayNotification);
                }
            }
        }

        // Display and collect event modification save options.
        private OtdrEventModificationOptions PromptForEventModifySaveOptions(OtdrEventModification eventMod)
        {
            // Create dialog title based on modification type.
            string title = "";
            // Undo and any other type leave the title empty.
            switch (eventMod.ModifyType)
            {
                case OtdrEventModification.ModType.Add:
                    title = TextLib.Txt.ADD_0DB_EVENT;
                    break;

                case OtdrEventModification.ModType.ChangeType:
                    title = TextLib.Txt.EDIT_EVENT;
                    break;

                case OtdrEventModification.ModType.Delete:
                    title = TextLib.Txt.DELETE_EVENT;
                    break;

                default:
                    break;
            }

            // Obtain save options from viewer state.
            OtdrEventModificationOptions saveOp = m_stateMgr.GetEventModifyOptions();
            // With a single trace no dialog is shown, and the state manager's options are returned
            // as they are.
            if (!saveOp.MultipleTraces)
                return saveOp;

            // Collect save options and, if confirmed, edit and "save" the modification.
            EventModificationOptionsDialog dialog = new EventModificationOptionsDialog(saveOp, title, eventMod);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.Options.Application.ToleranceIsUserSet)
                {
                    // A user-set tolerance is written into the modification before it is
                    // committed.
                    eventMod.LocationTolerance = dialog.Options.Application.EventMatchTolerance;
                }
                return dialog.Options;
            }

            // Null means the user cancelled. Callers commit only when options are non-null.
            return null;
        }

        // Displays a modal info message box to alert the user.  Returns the checkbox checked status if box is shown (always false if no checkbox displayed).
        private bool DisplayNotification(string title, string msg, string checkBoxText)
        {
            MessageBoxCheck dlg = new MessageBoxCheck(msg, checkBoxText);
            dlg.StartPosition = FormStartPosition.CenterParent;
            // The checkbox is always shown here, with an OK button only. Its checked state is
            // returned to the caller.
            dlg.ShowCheck = true;
            dlg.OkOnly = true;
            dlg.Title = title;
            dlg.ShowDialog();
            return dlg.Checked;
        }

        #endregion

        // Dispose method.
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
				    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#endregion		//Methods
    }
}
