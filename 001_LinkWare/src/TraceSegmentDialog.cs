/*
 * Edits the start and stop span markers of the active OTDR trace in a modeless-style dialog that
 * stays in step with the trace viewer through a shared TraceViewerState. The constructor copies
 * the current markers, saves a snapshot of them, builds a local event table in the current length
 * units, and reads the allowed span bounds from the fiber's span validator. Every change the user
 * makes (typing a value, picking an event, Next Event, nudging, clearing) goes through
 * OnMarkerLocationChanged, which clamps the value and pushes it to the state manager. The local
 * marker copies are refreshed only when the state manager raises TraceSpanChangedWhileEditing,
 * which is handled by UpdateTraceSpan. On closing, the dialog unhooks that handler and applies the
 * span to results if it differs from the snapshot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public partial class TraceSegmentDialog : Form
    {
        #region Constants, local variables
        private const int LEFT_OFFSET = 300;

        /// <summary>
        /// Shared with the trace viewer: supplies markers, the active trace and event tables, and
        /// receives every marker update and editing-state change.
        /// </summary>
        private TraceViewerState m_stateMgr;

        /// <summary>
        /// Snapshot of the markers as they were when the dialog opened, taken after precision is
        /// applied; Modified compares against these on close.
        /// </summary>
        private LocationInfo m_spanMarkerOriginal1;
        private LocationInfo m_spanMarkerOriginal2;

        /// <summary>
        /// Working copies read by MarkerEditing, Min, Max and the labels; they are reassigned only
        /// in the constructor and in UpdateTraceSpan, never directly by the edit handlers.
        /// </summary>
        private LocationInfo m_spanMarker1;
        private LocationInfo m_spanMarker2;

        /// <summary>
        /// Precision for the current length unit, used to round typed values, the Min/Max bounds
        /// and the nudge step; GetNudgeX treats a value of 1 as allowing a 0.1 step.
        /// </summary>
        private int m_locationPrecision;

        private OtdrTraceInfo m_activeTrace;

        /// <summary>
        /// Private copy of the events with converted locations; every event index held by
        /// LocationInfo, the combo box mapping and m_firstEventIdx/m_lastEventIdx refers to this
        /// table.
        /// </summary>
        private OtdrEventTable m_eventTable;

        /// <summary>
        /// Table indices of the first and last events listed by UpdateEventList, or -1 when none
        /// lie inside Min..Max; combo item n corresponds to table index m_firstEventIdx + n.
        /// </summary>
        private int m_firstEventIdx;
        private int m_lastEventIdx;

        private int m_left;

        private bool m_multipleTraces;

        /// <summary>
        /// True while OnMarkerLocationChanged is pushing a marker, so a nested push is ignored and
        /// UpdateTraceSpan does not reopen editing on its own.
        /// </summary>
        private bool m_thisFormUpdatingSpan;
        /// <summary>
        /// Set around programmatic SelectedIndex changes so comboBoxEvents_SelectedIndexChanged
        /// does not treat them as a user choice and move the marker.
        /// </summary>
        private bool m_selectingEventProgrammatically;

        /// <summary>
        /// Visible X range of the graph; GetNudgeX uses one thousandth of it as the nudge step.
        /// </summary>
        private double m_graphRangeX;
        /// <summary>
        /// Span bounds from the validator; they stay NaN with no validator, and NaN bounds are
        /// skipped by every range check.
        /// </summary>
        private double m_graphMin;
        private double m_graphMax;
        /// <summary>
        /// Left at its default of 0 when there is no validator, which makes Max return -1 for the
        /// start marker.
        /// </summary>
        private double m_minEndOfFiber;

        FormPositionMgr m_posMgr;
        #endregion

        #region Initialization, Setup
        /// <summary>
        /// All state is prepared before InitializeComponent, because the controls do not exist
        /// until that call and Load then reads this state.
        /// </summary>
        public TraceSegmentDialog(TraceViewerState stateMgr, double graphRangeX, Form parentForm)
        {
            m_graphRangeX = graphRangeX;
            m_stateMgr = stateMgr;

            // A missing marker becomes a NaN location with event index -1 and no event, which
            // IsValid and LocationInfo.Valid treat as not set.
            m_spanMarker1 = m_stateMgr.Markers.SpanStartMarkerLocation != null
                ? m_stateMgr.Markers.SpanStartMarkerLocation.Clone()
                : new LocationInfo(double.NaN, -1, null, 2);
            m_spanMarker2 = m_stateMgr.Markers.SpanStopMarkerLocation != null
                ? m_stateMgr.Markers.SpanStopMarkerLocation.Clone()
                : new LocationInfo(double.NaN, -1, null, 2);

            // Precision is applied to both markers before the snapshot, so Modified compares
            // values rounded the same way.
            m_locationPrecision = OtdrSpanLocation.Precision(UnitMgr.LengthUnits);
            m_spanMarker1.Precision = m_locationPrecision;
            m_spanMarker2.Precision = m_locationPrecision;

            // capture the starting span
            m_spanMarkerOriginal1 = m_spanMarker1.Clone();
            m_spanMarkerOriginal2 = m_spanMarker2.Clone();

            m_activeTrace = m_stateMgr.ActiveTrace;

            // clone the event table and convert the locations and eventlengths into current length units
            m_eventTable = new OtdrEventTable();
            // With both markers set the full-trace event table is used; otherwise the active
            // trace's own table is used.
            OtdrEventTable eventTable160km = (LocationInfo.Valid(m_spanMarker1) && LocationInfo.Valid(m_spanMarker2))
                ? m_stateMgr.ActiveTraceFullTraceEventTable
                : m_activeTrace.EventTable;
            foreach (OtdrEvent evnt in eventTable160km)
            {
                // Each event is cloned, and only the clone gets the location converted by
                // UnitMgr.LengthParam with precision 2.
                MeasParam len = UnitMgr.LengthParam(evnt.Location);
                len.Precision = 2;
                OtdrEvent clone = evnt.Clone();
                clone.Location = len;
                m_eventTable.Add(clone);
            }

            // set graph minimum and maximum markers
            m_graphMin = double.NaN;
            m_graphMax = double.NaN;

            // Without an active trace or validator, m_graphMin and m_graphMax stay NaN, so those
            // bounds are left unchecked.
            if (m_activeTrace != null && m_activeTrace.FiberInfo.SpanValidator != null)
            {
                OtdrSpanValidator validator = m_activeTrace.FiberInfo.SpanValidator;
                m_graphMin = validator.MinimumSpanStart(m_activeTrace.End);
                m_graphMax = validator.MaximumSpanStop(m_activeTrace.End);

                m_minEndOfFiber = validator.MinimumFiberEnd();
            }

            m_multipleTraces = m_stateMgr.DisplayedFiberCount > 1;

            // Removed again in TraceSegmentDialog_FormClosing; the handler refreshes the local
            // markers whenever the state manager changes the span.
            m_stateMgr.TraceSpanChangedWhileEditing += UpdateTraceSpan;

            // FormPositionMgr centres the dialog on the parent and reads its bounds through
            // GetWindowRect.
            m_posMgr = new FormPositionMgr(this, this.GetWindowRect, null);
            m_posMgr.ParentToCenterTo = parentForm;

            InitializeComponent();
        }

        /// <summary>
        /// Sets the localized texts, lays out the edit controls, shows the current span, and then
        /// opens editing on the first marker that is not set.
        /// </summary>
        private void TraceSegmentDialog_Load(object sender, EventArgs e)
        {
            Text = Txt.OTDR_SPAN;

            buttonNudgeLeft.Text = Txt.NUDGE_LEFT;
            buttonNudgeRight.Text = Txt.NUDGE_RIGHT;
            buttonClearMarker.Text = Txt.CLEAR;
            buttonApply.Text = Txt.APPLY;
            buttonNextEvent.Text = Txt.NEXT_EVENT;

            buttonEdit1.Text = Txt.MEDIT;
            buttonEdit2.Text = Txt.MEDIT;
            buttonClearSegment.Text = Txt.CLEAR;
            buttonOK.Text = Txt.OK;

            InitializeSpanOnTesterControls();

            m_left = radioButtonEnter.Left;
            // The event combo and Next Event button sit on the same row as the location text box,
            // so both input modes use the same space inside panelEdit.
            comboBoxEvents.Top = buttonNextEvent.Top = textBoxLocation.Top;
            comboBoxEvents.Left = textBoxLocation.Left;
            buttonNextEvent.Left = comboBoxEvents.Right + 10;

            UpdateSpanText();
            UpdateClearButton();
            // Start is opened before stop; if both markers are set, no edit panel opens.
            StartEditingNotSetMarker(sender, e);

            // Paired with EditingTraceSpan(false) in FormClosing.
            m_stateMgr.EditingTraceSpan(true);
        }

        /// <summary>
        /// The tester-span panel starts hidden and its start/stop labels stay blank unless the
        /// trace has a tester span location.
        /// </summary>
        private void InitializeSpanOnTesterControls()
        {
            ShowRestoreSpanToTesterControls(false);

            OtdrSpanLocation spanOnTesterLocation = m_activeTrace.SpanLocationTester;

            buttonRestoreTesterSpan.Text = Txt.RESTORE;
            labelSpanValuesOnTester.Text = Txt.SPAN_TESTED_ON_TESTER;
            labelSpanStartOnTester.Text = "";
            labelSpanStopOnTester.Text = "";

            if (m_activeTrace.SpanLocationTester != null)
            {
                OtdrSpanLocation spanTester = m_activeTrace.SpanLocationTester;
                labelSpanStartOnTester.Text = string.Format(Txt.SPAN_START_FORMATTED,
                    DataString.Text(m_activeTrace.SpanLocationTester.Start, true));
                labelSpanStopOnTester.Text = string.Format(Txt.SPAN_STOP_FORMATTED,
                    DataString.Text(m_activeTrace.SpanLocationTester.Stop, true));
            }
            // Placed at panelEdit's load-time left edge with its bottom aligned to panelEdit's
            // bottom; the two panels are never shown together.
            panelSpanSetOnTester.Left = panelEdit.Left;
            panelSpanSetOnTester.Top = panelEdit.Bottom - panelSpanSetOnTester.Height;
        }

        /// <summary>
        /// Position callback for FormPositionMgr; the dialog always reports that it is not
        /// maximized, together with its current bounds.
        /// </summary>
        private Rectangle GetWindowRect(ref bool maximized)
        {
            maximized = false;
            return new Rectangle(Location, Size);
        }

        /// <summary>
        /// The handler is unhooked and editing is ended before the new span is applied, so that
        /// applying it does not call back into this closing form.
        /// </summary>
        private void TraceSegmentDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_stateMgr.TraceSpanChangedWhileEditing -= UpdateTraceSpan;
            m_stateMgr.EditingTraceSpan(false);

            if (Modified)
            {
                m_stateMgr.ApplyNewSpanToResults();
            }
        }
        #endregion

        #region on-screen result updating
        /// <summary>
        /// Re-clones both markers from the state manager without a null check, then refreshes the
        /// labels and the Clear Segment button.
        /// </summary>
        private void UpdateTraceSpan(OtdrTraceInfo activeTrace)
        {
            m_spanMarker1 = m_stateMgr.Markers.SpanStartMarkerLocation.Clone();
            m_spanMarker2 = m_stateMgr.Markers.SpanStopMarkerLocation.Clone();
            UpdateSpanText();
            UpdateClearButton();

            // For a change that came from elsewhere, editing moves to the next unset marker; when
            // the flag is set, the dialog handler that made the change does this itself.
            if (!m_thisFormUpdatingSpan)
            {
                StartEditingNotSetMarker(null, null);
            }
        }
        #endregion

        #region Button, menu handlers
        /// <summary>
        /// Closing runs TraceSegmentDialog_FormClosing, which applies the span only if Modified.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears start (true) and then stop (false); each call logs on its own if it changes the
        /// overall valid state, and this handler also logs a clear.
        /// </summary>
        private void buttonClearSegemt_Click(object sender, EventArgs e)
        {
            OnMarkerLocationChanged(new LocationInfo(double.NaN, -1, null, 2), true);
            OnMarkerLocationChanged(new LocationInfo(double.NaN, -1, null, 2), false);
            DoneEditing();

            UsageTracker.Log("lwpc.otdrTraceViewer.clearSegmentDialog", "");
        }

        /// <summary>
        /// Edit1 toggles editing of the start marker. If stop is being edited, DoneEditing first
        /// unchecks both buttons, so the toggle below turns start editing on. Clicking Edit1 again
        /// while it is checked ends editing.
        /// </summary>
        private void buttonEdit1_Click(object sender, EventArgs e)
        {
            if (buttonEdit2.Checked)
                DoneEditing();

            buttonEdit1.Checked = !buttonEdit1.Checked;
            buttonEdit2.Checked = false;

            if (buttonEdit1.Checked)
                StartEditing(true);
            else
                DoneEditing();
        }

        /// <summary>
        /// Mirror of buttonEdit1_Click for the stop marker.
        /// </summary>
        private void buttonEdit2_Click(object sender, EventArgs e)
        {
            if (buttonEdit1.Checked)
                DoneEditing();

            buttonEdit2.Checked = !buttonEdit2.Checked;
            buttonEdit1.Checked = false;

            if (buttonEdit2.Checked)
                StartEditing(false);
            else
                DoneEditing();
        }

        /// <summary>
        /// The two radio buttons share panelEdit, so checking one unchecks the other and both
        /// handlers fire, hiding one set of controls and showing the other.
        /// </summary>
        private void radioButtonEnter_CheckedChanged(object sender, EventArgs e)
        {
            ShowAndSetEnterLocationControls(radioButtonEnter.Checked);
        }

        private void radioButtonSelectEvent_CheckedChanged(object sender, EventArgs e)
        {
            ShowSelectEventControls(radioButtonSelectEvent.Checked);
        }

        /// <summary>
        /// Any edit clears the previous error and re-enables Apply so the new text can be applied.
        /// </summary>
        private void textBoxLocation_TextChanged(object sender, EventArgs e)
        {
            labelEntryError.Text = "";
            buttonApply.Enabled = true;
        }

        /// <summary>
        /// A null result means validation failed and the error label is already set; an empty text
        /// box yields a NaN location, which clears the marker.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            LocationInfo enteredLoc = GetEnteredLocation();
            if (enteredLoc == null)
                return;

            // indicate location was applied
            buttonApply.Enabled = false;

            if (enteredLoc != null)
                OnMarkerLocationChanged(enteredLoc, EditingSegmentStart);

            // Moves on to the other marker if it is not set; otherwise it closes the edit panel.
            StartEditingNotSetMarker(sender, e);
        }

        /// <summary>
        /// Maps the combo index back to a table index by adding m_firstEventIdx; a selection of -1
        /// gives a NaN location, which clears the marker.
        /// </summary>
        private void comboBoxEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_selectingEventProgrammatically)
                return;

            OtdrEvent evnt = null;
            int evntIdx = -1;
            double selectedEventLocation = double.NaN;

            if (comboBoxEvents.SelectedIndex != -1)
            {
                evntIdx = (comboBoxEvents.SelectedIndex + m_firstEventIdx);
                evnt = (evntIdx >= 0) ? m_eventTable[evntIdx] : null;
                selectedEventLocation = (evnt != null && evnt.Location != null) ? evnt.Location.ValuePrecisionAdjusted : double.NaN;
            }
            OnMarkerLocationChanged(new LocationInfo(selectedEventLocation, evntIdx, evnt, 2), EditingSegmentStart);

            StartEditingNotSetMarker(sender, e);
        }

        /// <summary>
        /// With no event inside Min..Max (m_firstEventIdx of -1), there is nothing to step to, so
        /// editing ends.
        /// </summary>
        private void buttonNextEvent_Click(object sender, EventArgs e)
        {
            if (m_eventTable == null || m_eventTable.Count == 0 || m_firstEventIdx == -1)
            {
                DoneEditing();
                return;
            }
            LocationInfo currentLoc = MarkerEditing;

            // find the current event
            int nextIdx = -1;

            // Steps through the listed events. An unset marker goes to the first listed event; a
            // marker on an event goes to the next one and wraps after the last; any other position
            // goes to the next event after its value, wrapping if that is past m_lastEventIdx.
            // Example: listed range 2..5 and marker on event 5, so nextIdx becomes 2.
            if ((currentLoc == null) || (!currentLoc.IsValid))
            {
                nextIdx = (m_firstEventIdx != -1) ? m_firstEventIdx : 0;
            }
            else if (currentLoc.OnEvent)
            {
                nextIdx = (currentLoc.EventIndex < m_lastEventIdx) ? currentLoc.EventIndex + 1 : m_firstEventIdx;
            }
            else
            {
                nextIdx = m_eventTable.FindNextEventIndex(currentLoc.Value);
                if (nextIdx == -1 || nextIdx > m_lastEventIdx)
                    nextIdx = m_firstEventIdx;
            }
            if (nextIdx != -1)
            {
                OtdrEvent evnt = m_eventTable[nextIdx];
                if (evnt != null && evnt.Location != null)
                {
                    // The combo is updated under the programmatic flag first, so its handler does
                    // not push the same location a second time.
                    SelectEventInComboBox(nextIdx);
                    OnMarkerLocationChanged(new LocationInfo(evnt.Location.ValuePrecisionAdjusted, nextIdx, evnt, 2), EditingSegmentStart);
                }
            }
            StartEditingNotSetMarker(sender, e);
        }

        /// <summary>
        /// The step is subtracted from the current value and the event link is dropped (-1);
        /// ValidateAndUpdateLocation then clamps the result to Min and finds the event again if the
        /// new value matches one exactly.
        /// </summary>
        private void buttonNudgeLeft_Click(object sender, EventArgs e)
        {
            double min = Min();
            double max = Max();
            double nudgeX = GetNudgeX(min, max);

            LocationInfo curLocation = MarkerEditing;
            if (!double.IsNaN(nudgeX) && nudgeX > 0 && curLocation != null && curLocation.IsValid)
                OnMarkerLocationChanged(new LocationInfo(curLocation.Value - nudgeX, -1, null, 2), EditingSegmentStart);

            // The text box and combo are refreshed from MarkerEditing afterwards, since the push
            // itself does not update them.
            UpdateLocationTextBox();
            UpdateSelectedEvent();
        }

        /// <summary>
        /// Same as Nudge Left, but adds the step and is clamped to Max.
        /// </summary>
        private void buttonNudgeRight_Click(object sender, EventArgs e)
        {
            double min = Min();
            double max = Max();
            double nudgeX = GetNudgeX(min, max);

            LocationInfo curLocation = MarkerEditing;
            if (!double.IsNaN(nudgeX) && nudgeX > 0 && curLocation != null && curLocation.IsValid)
                OnMarkerLocationChanged(new LocationInfo(curLocation.Value + nudgeX, -1, null, 2), EditingSegmentStart);

            UpdateLocationTextBox();
            UpdateSelectedEvent();
        }

        /// <summary>
        /// Clears only the marker being edited, then closes the edit panel.
        /// </summary>
        private void buttonClearMarker_Click(object sender, EventArgs e)
        {
            OnMarkerLocationChanged(new LocationInfo(double.NaN, -1, null, 2), EditingSegmentStart);
            DoneEditing();
        }
        #endregion

        #region Editing, setting markers
        /// <summary>
        /// DoneEditing always runs first, so the buttons and panel start from a clean state before
        /// the unset marker (start before stop) is opened.
        /// </summary>
        private void StartEditingNotSetMarker(object sender, EventArgs e)
        {
            DoneEditing();

            if (!m_spanMarker1.IsValid)
                buttonEdit1_Click(sender, e);
            else if (!m_spanMarker2.IsValid)
                buttonEdit2_Click(sender, e);
        }

        /// <summary>
        /// The panel sits under Edit1 for the start marker and is right-aligned with the OK button
        /// for the stop marker.
        /// </summary>
        private void StartEditing(bool editingSegmentStart)
        {
            // set the panel position and labels
            panelEdit.Left = editingSegmentStart ? buttonEdit1.Left : buttonOK.Right - panelEdit.Width;
            string mrkLbl = editingSegmentStart ? Txt.SPAN_START : Txt.SPAN_STOP;

            LocationInfo spanMarker = MarkerEditing;

            labelInstructions.Text = string.Format(Txt.CLICK_GRAPH_TO_SET_SPAN, mrkLbl);
            labelInstructions.Visible = true;

            radioButtonEnter.Text = editingSegmentStart ? Txt.TYPE_IN_SPAN_START : Txt.TYPE_IN_SPAN_STOP;
            radioButtonEnter.Visible = true;

            radioButtonSelectEvent.Text = editingSegmentStart ? Txt.SET_SPAN_START_TO_EVENT : Txt.SET_SPAN_STOP_TO_EVENT;
            radioButtonSelectEvent.Visible = true;

            // Checking a radio button fires its CheckedChanged handler, and that handler shows the
            // controls for the mode: event selection when the marker sits on an event, typing
            // otherwise.
            if (spanMarker.IsValid && spanMarker.OnEvent)
                radioButtonSelectEvent.Checked = true;
            else
                radioButtonEnter.Checked = true;

            panelEdit.Visible = true;

            // Tells the state manager which span marker is now being edited; DoneEditing resets
            // this to NotSet.
            m_stateMgr.SetEditingSpanMarker(editingSegmentStart ? GraphMarker.Type.SpanMarker1 : GraphMarker.Type.SpanMarker2);

            // The tester panel shares space with panelEdit, so it is hidden while editing.
            ShowRestoreSpanToTesterControls(false);
        }

        /// <summary>
        /// Unchecking the radio buttons fires their handlers, but both modes are also hidden
        /// directly here. This is the only place that hides buttonClearMarker.
        /// </summary>
        private void DoneEditing()
        {
            buttonEdit1.Checked = false;
            buttonEdit2.Checked = false;
            radioButtonEnter.Checked = false;
            radioButtonSelectEvent.Checked = false;

            ShowAndSetEnterLocationControls(false);
            ShowSelectEventControls(false);

            buttonClearMarker.Visible = false;

            panelEdit.Visible = false;

            m_stateMgr.SetEditingSpanMarker(GraphMarker.Type.NotSet);
            // The tester panel is shown again, but only if the trace allows restoring the tester
            // span.
            ShowRestoreSpanToTesterControls(true);
        }

        /// <summary>
        /// Fills the text box with the current marker value, or leaves it empty for an unset
        /// marker, and shows the valid range.
        /// </summary>
        private void ShowAndSetEnterLocationControls(bool show)
        {
            if (show)
            {
                LocationInfo spanMarker = MarkerEditing;

                bool validMarkerPosition = spanMarker != null && spanMarker.IsValid;

                if (validMarkerPosition)
                    textBoxLocation.Text = spanMarker.Value.ToString();
                else
                    textBoxLocation.Text = "";

                textBoxLocation.Visible = true;
                textBoxLocation.Focus();
                textBoxLocation.SelectionStart = textBoxLocation.Text.Length;

                buttonApply.Visible = true;
                // Setting Text above fires TextChanged, which enables Apply, so Apply must be
                // disabled after the text is set or it would start out enabled.
                buttonApply.Enabled = false;

                labelEntryError.Text = "";
                labelEntryError.Visible = true;

                labelValidValues.Text = string.Format(Txt.ENTER_LOCATION_RANGE,
                    DataString.Text(Min(), m_locationPrecision), DataString.Text(Max(), m_locationPrecision));
                labelValidValues.Visible = true;

                // Nudge and Clear are only useful for a marker that is already set; they are
                // stacked under the error label and beside Apply.
                if (validMarkerPosition)
                {
                    buttonNudgeRight.Left = buttonNudgeLeft.Left = textBoxLocation.Left;
                    buttonNudgeLeft.Top = labelEntryError.Bottom + 2;
                    buttonNudgeRight.Top = buttonNudgeLeft.Bottom + 2;

                    buttonClearMarker.Left = buttonApply.Right + 5;
                    buttonClearMarker.Top = buttonApply.Top;

                    buttonNudgeLeft.Visible = buttonNudgeRight.Visible = buttonClearMarker.Visible = true;
                }
            }
            else
            {
                labelEntryError.Text = "";
                labelEntryError.Visible = false;
                labelValidValues.Text = "";
                labelValidValues.Visible = false;
                textBoxLocation.Text = "";
                textBoxLocation.Visible = false;
                buttonApply.Enabled = false;
                buttonApply.Visible = false;

                buttonNudgeRight.Visible = buttonNudgeLeft.Visible = false;
            }
        }

        /// <summary>
        /// The list is rebuilt every time this mode is shown, so it always matches the current
        /// Min..Max, and the combo selects the marker's event if there is one.
        /// </summary>
        private void ShowSelectEventControls(bool show)
        {
            if (show)
            {
                UpdateEventList();

                LocationInfo spanMarker = MarkerEditing;
                bool validMarkerPosition = spanMarker != null && spanMarker.IsValid;
                if (validMarkerPosition)
                    SelectEventInComboBox(spanMarker.EventIndex);

                comboBoxEvents.Visible = true;
                buttonNextEvent.Visible = true;

                if (validMarkerPosition)
                {
                    buttonClearMarker.Left = buttonNextEvent.Left;
                    buttonClearMarker.Top = buttonNextEvent.Bottom + 2;
                    buttonClearMarker.Visible = true;

                    // Nudging is not offered in event mode, and Clear moves under Next Event.
                    buttonNudgeLeft.Visible = buttonNudgeRight.Visible = false;
                }
            }
            else
            {
                comboBoxEvents.Visible = false;
                buttonNextEvent.Visible = false;

                comboBoxEvents.Items.Clear();
                comboBoxEvents.Text = "";
            }

            comboBoxEvents.Visible = show;
            buttonNextEvent.Visible = show;
        }

        /// <summary>
        /// The length comes from LocationInfo subtraction of start from stop, and each end shows
        /// its event text on a second line when it sits on an event.
        /// </summary>
        private void UpdateSpanText()
        {
            LocationInfo length = m_spanMarker2 - m_spanMarker1;

            labelSegmentLength.Text = String.Format("{0}: {1}", Txt.SPAN_LENGTH, length.LocationValueText);
            labelSegmentStart.Text = string.Format(Txt.SPAN_START_FORMATTED, m_spanMarker1.LocationValueText);
            if (m_spanMarker1.OnEvent)
                labelSegmentStart.Text += string.Format("\r\n    {0}", m_spanMarker1.OnEventText);
            labelSegmentEnd.Text = string.Format(Txt.SPAN_STOP_FORMATTED, m_spanMarker2.LocationValueText);
            if (m_spanMarker2.OnEvent)
                labelSegmentEnd.Text += string.Format("\r\n    {0}", m_spanMarker2.OnEventText);
        }

        /// <summary>
        /// Clear Segment appears only when both markers are set.
        /// </summary>
        private void UpdateClearButton()
        {
            buttonClearSegment.Visible = m_spanMarker1 != null && m_spanMarker1.IsValid
                && m_spanMarker2 != null && m_spanMarker2.IsValid;
        }

        /// <summary>
        /// Lists events with a valid location inside Min..Max and records the first and last
        /// matching table index. Example: events at 0, 120, 900 and 1500 with a range of 1..1000
        /// list indices 1 and 2, so m_firstEventIdx is 1 and m_lastEventIdx is 2.
        /// </summary>
        private void UpdateEventList()
        {
            comboBoxEvents.Items.Clear();
            m_firstEventIdx = -1;
            m_lastEventIdx = -1;

            double min = Min();
            double max = Max();

            for (int i = 0; i < m_eventTable.Count; i++)
            {
                if (m_eventTable[i].LocationIsValid)
                {
                    double location = m_eventTable[i].Location.Value;
                    if (location >= min && location <= max)
                    {
                        if (m_firstEventIdx == -1)
                            m_firstEventIdx = i;
                        m_lastEventIdx = i;
                        comboBoxEvents.Items.Add(EventTextForList(m_eventTable[i]));
                    }
                }
            }
        }

        /// <summary>
        /// The location is right-aligned in 10 characters, and with the combo's Courier New font
        /// the type columns line up.
        /// </summary>
        private string EventTextForList(OtdrEvent evnt)
        {
            string evLoc = DataString.Text(evnt.Location, true);
            string type = EnumString.Text(evnt.Type);

            return String.Format("{0, 10}  [{1}]", evLoc, type);
        }

        /// <summary>
        /// Returns a NaN location for empty text (which clears the marker), null after setting the
        /// error label for non-numeric or out-of-range text, and otherwise the rounded value.
        /// </summary>
        private LocationInfo GetEnteredLocation()
        {
            double evLoc;
            LocationInfo locInfo = new LocationInfo(double.NaN, -1, null, 2);

            if (!string.IsNullOrEmpty(textBoxLocation.Text))
            {
                if (double.TryParse(textBoxLocation.Text, out evLoc))
                {
                    evLoc = MeasParam.ConvertPrecision(evLoc, m_locationPrecision);

                    double min = Min();
                    double max = Max();
                    // && binds tighter than ||, so each bound is tested only when it is not NaN.
                    if (!double.IsNaN(min) && evLoc < min || !double.IsNaN(max) && evLoc > max)
                    {
                        labelEntryError.Text = Txt.VALUE_MUST_BE_IN_RANGE;
                        return null;
                    }

                    locInfo = new LocationInfo(evLoc, m_locationPrecision);

                    // This event match is later replaced by ValidateAndUpdateLocation, which
                    // re-matches by exact equality in OnMarkerLocationChanged.
                    int evtIndex = m_eventTable.FindEventIndex(evLoc, true);
                    if (evtIndex != -1)
                    {
                        locInfo.EventIndex = evtIndex;
                        locInfo.Event = m_eventTable[evtIndex];
                    }
                }
                else
                {
                    labelEntryError.Text = Txt.VALUE_MUST_BE_NUMERIC;
                    return null;
                }
            }
            return locInfo;
        }
        #endregion

        #region formatting, validating, assigning
        /// <summary>
        /// Single path for dialog-made marker changes. It clamps the value to the bounds of the
        /// marker being edited, pushes it without the state manager's third-argument option, and
        /// logs when both markers together become valid or stop being valid.
        /// </summary>
        private void OnMarkerLocationChanged(LocationInfo newLocation, bool spanStartMarker)
        {
            if (m_thisFormUpdatingSpan)
                return;

            m_thisFormUpdatingSpan = true;

            newLocation = ValidateAndUpdateLocation(newLocation, Min(), Max());

            bool oldValid = m_stateMgr.Markers.SpanMarkersValid;
            GraphMarker.Type markerType = spanStartMarker ? GraphMarker.Type.SpanMarker1 : GraphMarker.Type.SpanMarker2;

            m_stateMgr.UpdateMarkerLocation(markerType, newLocation, false);

            bool valid = m_stateMgr.Markers.SpanMarkersValid;

            if (!oldValid && valid)
                UsageTracker.Log("lwpc.otdrTraceViewer.setSegmentDialog", "");
            else if (oldValid && !valid)
                UsageTracker.Log("lwpc.otdrTraceViewer.clearSegmentDialog", "");

            m_thisFormUpdatingSpan = false;
        }

        /// <summary>
        /// Changes the passed object in place. A valid value is clamped to [min, max] and its event
        /// link is recomputed, while an invalid value is returned unchanged; null becomes a NaN
        /// location.
        /// </summary>
        private LocationInfo ValidateAndUpdateLocation(LocationInfo locInfo, double min, double max)
        {
            if (locInfo == null)
                return new LocationInfo(double.NaN, -1, null, 2);

            if (locInfo.IsValid)
            {
                if (!double.IsNaN(min) && locInfo.Value < min)
                    locInfo.Value = min;

                if (!double.IsNaN(max) && locInfo.Value > max)
                    locInfo.Value = max;

                locInfo.EventIndex = FindEventIndex(locInfo.Value);
                locInfo.Event = locInfo.EventIndex != -1 ? m_eventTable[locInfo.EventIndex] : null;
            }

            return locInfo;
        }

        /// <summary>
        /// Refers to the stop marker whenever Edit1 is unchecked, including when no edit button is
        /// checked.
        /// </summary>
        private LocationInfo MarkerEditing => EditingSegmentStart ? m_spanMarker1 : m_spanMarker2;

        private bool EditingSegmentStart => buttonEdit1.Checked;

        /// <summary>
        /// Lower bound for the marker being edited. For start it is m_graphMin when stop is unset
        /// or below m_minEndOfFiber, otherwise 1; for stop it is one unit past a positive start,
        /// otherwise 1. Example: start at 250 gives stop a minimum of 251.
        /// </summary>
        private double Min()
        {
            double min = double.NaN;
            if (EditingSegmentStart)
            {
                min = !LocationInfo.Valid(m_spanMarker2) || m_spanMarker2.Value < m_minEndOfFiber ? m_graphMin : 1;
            }
            else
            {
                min = LocationInfo.Valid(m_spanMarker1) && m_spanMarker1.Value > 0 ? m_spanMarker1.Value + 1 : 1;
            }
            return MeasParam.ConvertPrecision(min, m_locationPrecision);

        }

        /// <summary>
        /// Upper bound. For start it is one unit before a stop that lies below m_minEndOfFiber,
        /// otherwise m_minEndOfFiber - 1; for stop it is m_minEndOfFiber - 1 when start is at or
        /// below 0, otherwise m_graphMax. Example: stop 800 and minimum fiber end 1000 give a start
        /// maximum of 799.
        /// </summary>
        private double Max()
        {
            double max = double.NaN;
            if (EditingSegmentStart)
            {
                max = LocationInfo.Valid(m_spanMarker2) && m_spanMarker2.Value < m_minEndOfFiber ?
                    m_spanMarker2.Value - 1 : m_minEndOfFiber - 1;
            }
            else
            {
                if (LocationInfo.Valid(m_spanMarker1) && m_spanMarker1.Value <= 0)
                {
                    max = m_minEndOfFiber - 1;
                }
                else
                {
                    max = m_graphMax;
                }
            }
            return MeasParam.ConvertPrecision(max, m_locationPrecision);
        }

        /// <summary>
        /// The step is one thousandth of the visible range, or of max - min when that range is 0 or
        /// NaN, raised to a floor of 0.1 or 1. It returns 0 (no move) if either bound is NaN.
        /// Example: range 50 at precision 1 gives 0.05, raised to 0.1.
        /// </summary>
        private double GetNudgeX(double min, double max)
        {
            double nudgeX = (m_graphRangeX == 0 || double.IsNaN(m_graphRangeX))
                ? max - min
                : m_graphRangeX;
            nudgeX /= 1000;

            double minNudgeX = (m_locationPrecision == 1) ? 0.1 : 1;
            if (nudgeX < minNudgeX)
                nudgeX = minNudgeX;

            if (double.IsNaN(min) || double.IsNaN(max))
                return 0;

            return MeasParam.ConvertPrecision(nudgeX, m_locationPrecision);
        }

        /// <summary>
        /// Returns the first event whose precision-adjusted location equals loc exactly, or -1 for
        /// NaN or no match.
        /// </summary>
        private int FindEventIndex(double loc)
        {
            if (!double.IsNaN(loc))
            {
                for (int i = 0; i < m_eventTable.Count; i++)
                {
                    if (m_eventTable[i] != null 
                        && m_eventTable[i].Location != null && m_eventTable[i].Location.IsValid
                        && loc == m_eventTable[i].Location.ValuePrecisionAdjusted 
                        )
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Converts a table index to a combo index by subtracting m_firstEventIdx; an index outside
        /// the listed range gives -1 (no selection). With unselectIfNoEvent, an event index of -1
        /// clears the selection when the list is not empty.
        /// </summary>
        private void SelectEventInComboBox(int eventIndex, bool unselectIfNoEvent = false)
        {
            if (eventIndex != -1 || (unselectIfNoEvent && m_firstEventIdx != -1))
            {
                m_selectingEventProgrammatically = true;
                comboBoxEvents.SelectedIndex = (m_firstEventIdx != -1 && eventIndex >= m_firstEventIdx
                    && eventIndex - m_firstEventIdx < comboBoxEvents.Items.Count) ? eventIndex - m_firstEventIdx : -1;
                m_selectingEventProgrammatically = false;
            }
        }

        /// <summary>
        /// Only refreshed while typing mode is shown, so the hidden box keeps the text that
        /// DoneEditing cleared.
        /// </summary>
        private void UpdateLocationTextBox()
        {
            if (textBoxLocation.Visible)
            {
                LocationInfo spanMarker = MarkerEditing;
                if (spanMarker != null && spanMarker.IsValid)
                    textBoxLocation.Text = spanMarker.Value.ToString();
                else
                    textBoxLocation.Text = "";
            }
        }

        private void UpdateSelectedEvent()
        {
            if (comboBoxEvents.Visible)
            {
                LocationInfo curLoc = MarkerEditing;
                if (curLoc != null)
                    SelectEventInComboBox(curLoc.EventIndex, true);
            }
        }
        #endregion

        #region respanning on tester
        /// <summary>
        /// The panel never shows for a trace whose tester span is not restorable, whatever show is.
        /// </summary>
        private void ShowRestoreSpanToTesterControls(bool show)
        {
            panelSpanSetOnTester.Visible = (m_activeTrace.IsTesterSpanRestorable) 
                ? show : false;
        }
        #endregion

        #region Help
        private void TraceSegmentDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.OtdrSegment);
        }
        #endregion

        #region Painting and custom control event handlers
        /// <summary>
        /// Draws a black line across labelLine's bounds with a filled square at each end, each side
        /// equal to the label height. Example: with height 17, the squares are 17×17 and the line
        /// runs at top + 8.
        /// </summary>
        private void panelEx1_Paint(object sender, PaintEventArgs e)
        {
            Pen p = Pens.Black;
            Graphics g = e.Graphics;

            int width = labelLine.Width;
            int height = labelLine.Height;
            int left = labelLine.Left;
            int top = labelLine.Top;

            Rectangle r = new Rectangle();

            r.Location = new Point(labelLine.Left, labelLine.Top);
            r.Size = new Size(height, height);
            g.FillRectangle(Brushes.Black, r);

            Point pnt1 = new Point(left, top + height / 2);
            Point pnt2 = new Point(labelLine.Right - height + 1, top + height / 2);
            g.DrawLine(Pens.Black, pnt1, pnt2);

            r.Location = new Point(labelLine.Right - height, top);
            g.FillRectangle(Brushes.Black, r);
        }
        #endregion

        #region Restore span to tester event
        /// <summary>
        /// Pushes the tester span straight to the state manager, without OnMarkerLocationChanged,
        /// so there is no clamping, no logging and no m_thisFormUpdatingSpan guard.
        /// </summary>
        private void buttonRestoreTesterSpan_Click(object sender, EventArgs e)
        {
            if (m_activeTrace == null)
                return;

            LocationInfo startLocation = (LocationInfo)m_activeTrace.SpanLocationTester.Start;
            LocationInfo stopLocation = (LocationInfo)m_activeTrace.SpanLocationTester.Stop;

            GraphMarker.Type markerType1 = GraphMarker.Type.SpanMarker1;
            GraphMarker.Type markerType2 = GraphMarker.Type.SpanMarker2;

            m_stateMgr.UpdateMarkerLocation(markerType1, startLocation, false);
            m_stateMgr.UpdateMarkerLocation(markerType2, stopLocation, false);
        }
        #endregion

        #region Local Properties
        /// <summary>
        /// True if either marker changed between set and unset; false if both are now unset (and
        /// were unset before); otherwise it compares values exactly against the snapshot taken at
        /// open.
        /// </summary>
        private bool Modified
        {
            get
            {
                // span start changed between set and unset
                bool spanStart1 = LocationInfo.Valid(m_spanMarkerOriginal1);
                bool spanStart2 = LocationInfo.Valid(m_spanMarker1);
                if (spanStart2 != spanStart1)
                    return true;

                // span stop changed between set and unset
                bool spanStop1 = LocationInfo.Valid(m_spanMarkerOriginal2);
                bool spanStop2 = LocationInfo.Valid(m_spanMarker2);
                if (spanStop2 != spanStop1)
                    return true;

                // aren't set in either trace - no change then
                else if (!spanStart2 && !spanStop2)
                    return false;

                return m_spanMarker1.Value != m_spanMarkerOriginal1.Value
                    || m_spanMarker2.Value != m_spanMarkerOriginal2.Value;
            }
        }
        #endregion
    }
}
