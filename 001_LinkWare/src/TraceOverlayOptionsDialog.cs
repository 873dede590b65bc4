/*
 * Lets the user edit a private copy of trace overlay options and hands that copy back through
 * Options once OK is pressed. Control events write into the copy by calling its methods and
 * setters, and the copy's events (OverlayTypeChanged, MultFiberSelectChanged, FixedFiberChanged,
 * OptionChanged) call back into this form to show, move and refill the dependent controls. The
 * fixed-trace and first-group combo boxes are filled from the fiber names, so their indices are
 * the indices used to read m_fiberInfos. The Load handler fills the combos before it checks the
 * first radio button, because checking it is what starts the chain of events that sets their
 * selections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TesterInterfaceBase;

namespace LinkWare
{
    public partial class TraceOverlayOptionsDialog : Form
    {
        private TraceOverlayOptions m_options;
        private List<string>        m_fiberList;
        private OtdrFiberInfo[]     m_fiberInfos; // This array may have null placeholders!

        /// <summary>
        /// Returns the dialog's own copy, not the object passed to the constructor; the caller
        /// should read it only after the dialog returns OK.
        /// </summary>
        public TraceOverlayOptions Options
        {
            get { return m_options; }
        }

        // The consumer of this dialog will need to keep track of 
        // TraceOverlayOption object and provide the info here.
        public TraceOverlayOptionsDialog(TraceOverlayOptions options, OtdrFiberInfo[] fiberInfoList)
        {
            // Make a copy of the options for this dialog, so the consumer
            // can only get the options if they press OK.
            m_options = new TraceOverlayOptions(options);

            // Be notified when the option are changed 
            // so that we can update the UI accordingly.
            m_options.OptionChanged += EnableOKButton;

            // Be notified when the OverlayType changes so that
            // the UI can be changed accordingly.
            m_options.OverlayTypeChanged += DisplayOptionDescription;
            // These handlers are added in this order and a multicast delegate runs them in that
            // order, so InitializeSecondaryOptionControls picks a default fixed fiber before
            // InitializeEndOptionControl builds the end list from that fiber.
            m_options.OverlayTypeChanged += SetSecondaryOptionsVisibility;
            m_options.OverlayTypeChanged += InitializeSecondaryOptionControls;
            m_options.OverlayTypeChanged += PositionEndAndWavelengthControls;
            m_options.OverlayTypeChanged += ShowFiberGroupControls;
            m_options.OverlayTypeChanged += InitializeEndOptionControl;
            m_options.OverlayTypeChanged += ShowEndAndWavelengthControls;

            // Be notified when things affect what the end and wavelength lists should be.
            m_options.MultFiberSelectChanged += PositionEndAndWavelengthControls;
            // MultFiberSelectChanged only moves and shows controls; the end list for multi-fiber
            // mode comes from Data and is built when the overlay type changes.
            m_options.MultFiberSelectChanged += ShowFiberGroupControls;
            // A new fixed fiber can have different ends, so the end list is rebuilt and its
            // visibility rechecked.
            m_options.FixedFiberChanged += InitializeEndOptionControl;
            m_options.FixedFiberChanged += ShowEndAndWavelengthControls;

            // Save the info about the fibers.
            m_fiberInfos = fiberInfoList;

            // The loop stops at the first null entry, so fibers after a null placeholder are never
            // offered. The combo indices therefore match m_fiberInfos indices only up to that
            // point.
            m_fiberList = new List<string>();
            if (fiberInfoList != null)
            {
                foreach (OtdrFiberInfo info in fiberInfoList)
                {
                    if (info == null)
                        break;

                    m_fiberList.Add(info.FiberID);
                }
            }

            // InitializeComponent runs last, so no control exists while the event handlers are
            // added; the handlers first touch controls when an option event is raised.
            InitializeComponent();
}

        /// <summary>
        /// Localize runs first so later steps work on the translated texts. Controls are positioned
        /// before InitializeOverlayTypeControls checks a radio button, because that check fires the
        /// handlers that place and fill the secondary controls.
        /// </summary>
        private void TraceOverlayOptionsDialog_Load(object sender, EventArgs e)
        {
            Localize();
            SetSecondaryOptionsVisibility();
            PositionSecondaryControls();

            InitializeOverlayTypeControls();
        }

        private void Localize()
        {
            Text = TextLib.Txt.TRACE_OVERLAY;
            radioBtnOverlayOff.Text = TextLib.Txt.TRACE_OVERLAY_OFF;
            radioBtnOverlayFixed.Text = TextLib.Txt.TRACE_OVERLAY_FIXED;
            radioBtnOverlayWavelengths.Text = TextLib.Txt.TRACE_OVERLAY_WAVELENGTHS;
            radioBtnOverlayBidir.Text = TextLib.Txt.TRACE_OVERLAY_BIDIR;
            radioBtnOverlayMultiple.Text = TextLib.Txt.TRACE_OVERLAY_MULTIPLE;
            radioBtnUserSelected.Text = TextLib.Txt.TRACE_OVERLAY_SELECT;
            radioBtnGroups.Text = TextLib.Txt.TRACE_OVERLAY_GROUPS;
            buttonOK.Text = TextLib.Txt.OK;
            labelFixedTrace.Text = TextLib.Txt.FIXED_TRACE;
            labelXTracesPerGroup.Text = TextLib.Txt.TRACES_PER_GROUP;
            labelStartTrace.Text = TextLib.Txt.STARTING_GROUP_TRACE;
            labelEndWavelength.Text = TextLib.Txt.END_WAVELENGTH_TO_DISPLAY;
            labelEnd.Text = TextLib.Txt.FIBER_END;
            labelWL.Text = TextLib.Txt.WAVELENGTH;
            // The error label starts empty and gets text only from
            // textBoxTracesPerGroup_TextChanged.
            labelError.Text = "";
        }

        /// <summary>
        /// Stacks the multi-fiber controls below the top of the fixed-trace label. With that label
        /// at 4, the rows fall at 4, 27, 50, 70 and 96, and the start combo at 116. Both modes can
        /// share the same rows because the fixed-trace and multi-fiber controls are never visible
        /// together.
        /// </summary>
        private void PositionSecondaryControls()
        {
            radioBtnUserSelected.Top = labelFixedTrace.Top;
            radioBtnGroups.Top = radioBtnUserSelected.Top + 23;
            labelXTracesPerGroup.Top = radioBtnGroups.Top + 23;
            textBoxTracesPerGroup.Top = labelXTracesPerGroup.Top + 20;
            // The error text sits on the same row as the group-size box, to its right.
            labelError.Top = labelXTracesPerGroup.Top + 20;
            labelStartTrace.Top = textBoxTracesPerGroup.Top + 26;
            comboBoxStartTrace.Top = labelStartTrace.Top + 20;
        }

        /// <summary>
        /// The end and wavelength block goes 35 pixels below whichever control is lowest in the
        /// current mode. For example, with comboBoxFixed.Top at 22 the heading goes to 57, the two
        /// labels to 80 and the list boxes to 98. Off, wavelength and bidirectional modes return
        /// without moving anything.
        /// </summary>
        private void PositionEndAndWavelengthControls()
        {
            int top = 0;

            if (m_options.IsOverlayFixedTrace)
                top = comboBoxFixed.Top + 35;
            else if (m_options.IsOverlaySelectedFibers)
                top = radioBtnGroups.Top + 35;
            else if (m_options.IsOverlayFiberGroups)
                top = comboBoxStartTrace.Top + 35;
            else
                return;

            labelEndWavelength.Top = top;
            labelEnd.Top = labelEndWavelength.Top + 23;
            labelWL.Top = labelEndWavelength.Top + 23;
            listBoxEnd.Top = labelEnd.Top + 18;
            listBoxWL.Top = labelWL.Top + 18;
        }

        private void ShowEndAndWavelengthControls()
        {
            // A fixed trace needs a chosen fiber (an index other than -1) before it has ends to
            // show; multi-fiber mode takes its ends from Data instead.
            bool visible = (m_options.IsOverlayMultipleFibers ||
                           (m_options.IsOverlayFixedTrace && m_options.IndexFixedTrace != -1));

            labelEndWavelength.Visible = visible;
            labelEnd.Visible = visible;
            labelWL.Visible = visible;
            listBoxEnd.Visible = visible;
            listBoxWL.Visible = visible;
        }

        private void InitializeOverlayTypeControls()
        {
            // Both combos get the same names in the same order, so an index means the same fiber
            // in either one.
            if (m_fiberList != null && m_fiberList.Count > 0)
            {
                foreach (string fiberName in m_fiberList)
                {
                    comboBoxFixed.Items.Add(fiberName);
                    comboBoxStartTrace.Items.Add(fiberName);
                }
            }

            // Checking a radio button fires its CheckedChanged handler, which calls the matching
            // method on m_options. That handler, not this switch, is what drives the rest of the
            // UI.
            switch (m_options.OverlayOption)
            {
                case TraceOverlayOptions.OverlayType.Off:
                    radioBtnOverlayOff.Checked = true;
                    break;

                case TraceOverlayOptions.OverlayType.FixedTrace:
                    radioBtnOverlayFixed.Checked = true;
                    break;

                case TraceOverlayOptions.OverlayType.Wavelength:
                    radioBtnOverlayWavelengths.Checked = true;
                    break;

                case TraceOverlayOptions.OverlayType.Bidirectional:
                    radioBtnOverlayBidir.Checked = true;
                    break;

                case TraceOverlayOptions.OverlayType.MultiFiber:
                    radioBtnOverlayMultiple.Checked = true;
                    break;
            }

            // Enable only those radio buttons that should be enabled.
            radioBtnOverlayFixed.Enabled        = m_options.FixedTraceOptionSettable;
            // Buttons are disabled after the current type is checked, so an option that was saved
            // earlier still shows as selected even when it is no longer settable.
            radioBtnOverlayWavelengths.Enabled  = m_options.WavelengthOverlayOptionSettable;
            radioBtnOverlayBidir.Enabled        = m_options.BidirectionOverlayOptionSettable;
            radioBtnOverlayMultiple.Enabled     = m_options.MultipleFiberOverlayOptionSettable;
        }

        /// <summary>
        /// When the fixed-trace mode is entered with no fiber chosen, the first fiber becomes the
        /// default, but only if the option is settable. Assigning SelectedIndex fires
        /// comboBoxFixed_SelectedIndexChanged, which writes the same index back to the options.
        /// </summary>
        private void InitializeSecondaryOptionControls()
        {
            if (m_options.IsOverlayFixedTrace)
            {
                if (m_options.IndexFixedTrace == -1 && m_options.FixedTraceOptionSettable)
                {
                    m_options.IndexFixedTrace = 0;
                }

                comboBoxFixed.SelectedIndex = m_options.IndexFixedTrace;
            }

            if (m_options.IsOverlayMultipleFibers)
            {
                // Checking the sub-mode radio button runs its handler, which restores group size
                // and start trace for grouped mode.
                if (m_options.IsOverlaySelectedFibers)
                    radioBtnUserSelected.Checked = true;
                else if (m_options.IsOverlayFiberGroups)
                    radioBtnGroups.Checked = true;
            }
        }

        /// <summary>
        /// Gets the ends that can be chosen: from the shared Data in multi-fiber mode, or from the
        /// chosen fiber's info in fixed mode. It returns null in every other mode, and also when
        /// that fiber's slot in m_fiberInfos is null.
        /// </summary>
        private List<TesterInterfaceBase.FiberEnd> GetEndList()
        {
            TraceOverlayOptions options = m_options;
            List<TesterInterfaceBase.FiberEnd> endList = null;

            if (options.IsOverlayMultipleFibers)
            {
                endList = options.Data.EndList;
            }
            else if (options.IsOverlayFixedTrace && options.IndexFixedTrace != -1)
            {
                OtdrFiberInfo fiberInfo = m_fiberInfos[options.IndexFixedTrace];
                if (fiberInfo != null)
                {
                    endList = fiberInfo.GetEndList();
                }
            }

            return endList;
        }

        private void InitializeEndOptionControl()
        {
            // Clear the list and recreate it...
            listBoxEnd.Items.Clear();

            // An empty or null list leaves the box empty and does not refresh the wavelength list,
            // which may still hold entries from an earlier end.
            List<TesterInterfaceBase.FiberEnd> endList = GetEndList();
            if (endList != null && endList.Count > 0)
            {
                foreach (TesterInterfaceBase.FiberEnd end in endList)
                {
                    listBoxEnd.Items.Add(EnumString.Text(end));
                }

                // Position the selection to show the current option value.
                int index = endList.IndexOf(m_options.End);

                // Set the listbox selection. If the index is -1,
                // the current end is not in the list; so select the first entry.
                listBoxEnd.SelectedIndex = (index != -1) ? index : 0;
            }
        }

        /// <summary>
        /// Only End1 and End2 have wavelengths; any other end value gives null, and the wavelength
        /// box then stays empty.
        /// </summary>
        private List<int> GetWavelengthList()
        {
            TraceOverlayOptions options = m_options;
            List<int> wavelengthList = null;

            if (options.End == TesterInterfaceBase.FiberEnd.End1 || options.End == TesterInterfaceBase.FiberEnd.End2)
            {
                if (options.IsOverlayMultipleFibers)
                {
                    wavelengthList = options.Data.WavelengthList(options.End);
                }
                else if (options.IsOverlayFixedTrace && options.IndexFixedTrace != -1)
                {
                    OtdrFiberInfo fiberInfo = m_fiberInfos[options.IndexFixedTrace];
                    if (fiberInfo != null)
                    {
                        wavelengthList = (fiberInfo != null) ? fiberInfo.GetWavelengthList(options.End) : null;
                    }
                }
            }

            return wavelengthList;
        }

        private void InitializeWavelengthOptionControl()
        {
            // Clear the list and recreate it...
            listBoxWL.Items.Clear();

            List<int> wavelengthList = GetWavelengthList();
            if (wavelengthList != null && wavelengthList.Count > 0)
            {
                foreach (int wavelength in wavelengthList)
                {
                    // Each wavelength is shown in nanometres, so 1310 is listed as "1310nm". Index
                    // i in the box matches index i in wavelengthList, and
                    // listBoxWL_SelectedIndexChanged relies on that.
                    listBoxWL.Items.Add(String.Format("{0}nm", wavelength));
                }

                // Position the selection to show the current option value.
                int index = wavelengthList.IndexOf(m_options.Wavelength);

                // Set the listbox selection. If the index is -1,
                // the current wavelength is not in the list; so select the first entry.
                listBoxWL.SelectedIndex = (index != -1) ? index : 0;
            }
        }

        private void DisplayOptionDescription()
        {
            // An overlay type without a case here leaves the previous description on screen.
            switch (m_options.OverlayOption)
            {
                case TraceOverlayOptions.OverlayType.Off:
                    labelOptionDescription.Text = TextLib.Txt.TRACE_OVERLAY_OFF_DESC;
                    break;

                case TraceOverlayOptions.OverlayType.FixedTrace:
                    labelOptionDescription.Text = TextLib.Txt.TRACE_OVERLAY_FIXED_DESC;
                    break;

                case TraceOverlayOptions.OverlayType.Wavelength:
                    labelOptionDescription.Text = TextLib.Txt.TRACE_OVERLAY_WAVELENGTHS_DESC;
                    break;

                case TraceOverlayOptions.OverlayType.Bidirectional:
                    labelOptionDescription.Text = TextLib.Txt.TRACE_OVERLAY_BIDIR_DESC;
                    break;

                case TraceOverlayOptions.OverlayType.MultiFiber:
                    labelOptionDescription.Text = TextLib.Txt.TRACE_OVERLAY_MULTIPLE_DESC;
                    break;
            }
        }

        private void SetSecondaryOptionsVisibility()
        {
            // The panel is used only by the fixed-trace and multi-fiber modes. While it is hidden,
            // its inner controls keep whatever visibility they had last.
            groupPanelSecondary.Visible = m_options.IsOverlayFixedTrace || m_options.IsOverlayMultipleFibers;
            if (groupPanelSecondary.Visible)
            {
                // Only some of the secondary controls are based on the type...
                labelFixedTrace.Visible = m_options.IsOverlayFixedTrace;
                comboBoxFixed.Visible = m_options.IsOverlayFixedTrace;
                radioBtnUserSelected.Visible = m_options.IsOverlayMultipleFibers;
                radioBtnGroups.Visible = m_options.IsOverlayMultipleFibers;
            }
        }

        private void ShowFiberGroupControls()
        {
            bool visible = m_options.IsOverlayFiberGroups;

            labelStartTrace.Visible = visible;
            comboBoxStartTrace.Visible = visible;
            labelXTracesPerGroup.Visible = visible;
            textBoxTracesPerGroup.Visible = visible;
            // The error label is hidden together with the group-size box, so a message written for
            // a bad size is not seen outside grouped mode.
            labelError.Visible = visible;
        }

        /// <summary>
        /// Each of these handlers acts only on the button that became checked. The button that was
        /// unchecked in the same group fires too, and it is ignored.
        /// </summary>
        private void radioBtnOverlayOff_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnOverlayOff.Checked)
            {
                m_options.OverlayOff();
            }
        }

        private void radioBtnOverlayFixed_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnOverlayFixed.Checked)
            {
                m_options.OverlayFixedTrace();
            }
        }

        private void radioBtnOverlayWavelengths_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnOverlayWavelengths.Checked)
            {
                m_options.OverlayWavelengths();
            }
        }


        private void radioBtnOverlayBidir_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnOverlayBidir.Checked)
            {
                m_options.OverlayBidirTraces();
            }
        }

        private void radioBtnOverlayMultiple_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnOverlayMultiple.Checked)
            {
                m_options.OverlayMultipleFibers();
            }
        }

        private void radioBtnUserSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnUserSelected.Checked)
            {
                m_options.OverlaySelectedFibers();
            }
        }

        private void radioBtnGroups_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBtnGroups.Checked)
            {
                m_options.OveralayFiberGroups();
                // Writing the text raises textBoxTracesPerGroup_TextChanged, which checks the
                // stored size again and writes it back. A size of 0 is shown as an empty box, not
                // as "0".
                textBoxTracesPerGroup.Text = (m_options.GroupSize != 0) ? String.Format("{0}", m_options.GroupSize) : "";
                textBoxTracesPerGroup.Focus();
                // Selecting all of the text lets the user type over the current size straight
                // away.
                textBoxTracesPerGroup.SelectionStart = 0;
                textBoxTracesPerGroup.SelectionLength = textBoxTracesPerGroup.Text.Length;

                // As in fixed mode, the first fiber becomes the default start of the first group
                // when none is set and multi-fiber overlay is settable. The SelectedIndex
                // assignment then passes the index back through
                // comboBoxStartTrace_SelectedIndexChanged.
                if (m_options.IndexFirstGroupTrace == -1 && m_options.MultipleFiberOverlayOptionSettable)
                {
                    m_options.IndexFirstGroupTrace = 0;
                }
                comboBoxStartTrace.SelectedIndex = m_options.IndexFirstGroupTrace;
            }

        }

        private void comboBoxFixed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. IndexFixedTrace then stays -1, and the
            // end and wavelength controls remain hidden.
            m_options.IndexFixedTrace = comboBoxFixed.SelectedIndex;
        }

        private void comboBoxStartTrace_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_options.IndexFirstGroupTrace = comboBoxStartTrace.SelectedIndex;
        }

        /// <summary>
        /// Valid sizes are 2 to 250. For example, "12" stores 12, "1" or "300" shows the error and
        /// stores 0, and text that does not parse, such as "" or "abc", stores 0 with no message
        /// because TryParse outputs 0 on failure.
        /// </summary>
        private void textBoxTracesPerGroup_TextChanged(object sender, EventArgs e)
        {
            int groupSize = 0;

            // Reset the error message first
            labelError.Text = "";

            // Determine if we can reset the group size.
            // Only change the group size if entry is valid.
            if (int.TryParse(textBoxTracesPerGroup.Text, out groupSize))
            {
                // Do the entry checks here.
                if (groupSize < 2 || groupSize > 250)
                {
                    // The upper limit is passed into the message format, so the text and the check
                    // both use 250.
                    labelError.Text = String.Format(TextLib.Txt.TRACE_OVERLAY_GROUP_SIZE_ERROR, 250);
                    groupSize = 0;
                }
            }

            // Report the value.
            m_options.GroupSize = groupSize;
        }

        private void listBoxEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The wavelength box is cleared first, so an invalid end selection leaves it empty,
            // not showing wavelengths for a different end.
            listBoxWL.Items.Clear();

            List<TesterInterfaceBase.FiberEnd> endList = GetEndList();
            int selectedIndex = listBoxEnd.SelectedIndex;
            // The bounds check covers SelectedIndex -1 and an end list that has changed since the
            // box was filled.
            if (selectedIndex >= 0 && endList != null && selectedIndex < endList.Count)
                m_options.End = endList[selectedIndex];

            // Set up the wavelength list
            // This is NOT necessary for the overlay to work correctly.
            // Just lets the user know what wavelength they are seeing.
            // They can use Trace Options Dialog to adjust it.
            InitializeWavelengthOptionControl();
        }

        private void listBoxWL_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = listBoxWL.SelectedIndex;
            List<int> wavelengthList = GetWavelengthList();

            // Set the wavelength selection
            m_options.Wavelength = (selectedIndex >= 0 && wavelengthList != null && selectedIndex < wavelengthList.Count) ? wavelengthList[selectedIndex] : 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // For a modal dialog, setting DialogResult closes the form and returns OK to the
            // caller. The usage entry is written after that, from the options as they stand at
            // that moment.
            DialogResult = DialogResult.OK;
            LogUsage();
        }

        private void EnableOKButton()
        {
            // This runs on every OptionChanged, so OK is available only while the copy differs
            // from what the dialog was opened with, as IsModified reports.
            buttonOK.Enabled = m_options.IsModified;
        }

        private void LogUsage()
        {
            switch (m_options.OverlayOption)
            {
                case TraceOverlayOptions.OverlayType.Off:
                    UsageTracker.Log("lwpc.otdrTraceViewer.turnOffTraceOverlay", "");
                    break;
                case TraceOverlayOptions.OverlayType.Wavelength:
                    UsageTracker.Log("lwpc.otdrTraceViewer.overlayWavelengthTraces", "");
                    break;
                case TraceOverlayOptions.OverlayType.Bidirectional:
                    UsageTracker.Log("lwpc.otdrTraceViewer.overlayBidirTraces", "");
                    break;
                case TraceOverlayOptions.OverlayType.FixedTrace:
                    UsageTracker.Log("lwpc.otdrTraceViewer.overlayFixedTrace", "");
                    break;
                case TraceOverlayOptions.OverlayType.MultiFiber:

                    // Multi-fiber use is logged only for the list and grouped modes; any other
                    // mode writes no entry. For grouped mode the group size is sent as text, for
                    // example "12".
                    if (m_options.MultiFiberMode == TraceOverlayOptions.MultiTraceSelectMode.FromList)
                    {
                        UsageTracker.Log("lwpc.otdrTraceViewer.overlaySelectedTraces", "");
                    }
                    else if (m_options.MultiFiberMode == TraceOverlayOptions.MultiTraceSelectMode.Grouped)
                    {
                        UsageTracker.Log("lwpc.otdrTraceViewer.overlayGroupedTraces", m_options.GroupSize.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// The F1 key, or a help request, opens the trace overlay topic whichever control has
        /// focus.
        /// </summary>
        private void TraceOverlayOptionsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.TraceOverlayOptions);
        }

    }
}
