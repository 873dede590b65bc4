/*
 * Runs a modal form that either adds an OTDR event at a typed location or edits an existing
 * event's type, splitter ratio or note, recording every choice in one OtdrEventModification. Each
 * constructor builds that record and sets the mode; OtdrEventAddDialog_Load reads the mode to pick
 * which controls show and to prefill them. The control handlers then write edits into the record
 * and call EnableOkButton to gate the OK button. buttonOK_Click adjusts the record before setting
 * DialogResult.OK, after which the caller reads it through EventModifcation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TesterInterfaceBase;
using TextLib;

using DevComponents.DotNetBar;

namespace LinkWare
{
    public class OtdrEventAddDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Kept in the same order as the sixteen items listBoxSplitterRatio gets in
        /// OtdrEventAddDialog_Load, so a list index maps straight to a stored ratio and
        /// Array.IndexOf maps a ratio back to an index. A ratio not in the table yields -1, which
        /// leaves the list with no selection.
        /// </summary>
        private static readonly int[] s_splitterRatios = { 2, 4, 8, 16, 32, 64, 128, 256,
                                                          1002,1004,1008,1016,1032,1064,1128,1256 };
        private OtdrEventTable m_eventTable = null;
        /// <summary>
        /// Exclusive bounds for a typed location in textBoxLocation_TextChanged; null leaves that
        /// side unbounded.
        /// </summary>
        private MeasParam m_minLocation;
        private MeasParam m_maxLocation;

        private OtdrEventModification m_eventMod;         // same instance as that returned by property EventModifcation after processing dialog

        // This property returns valid value only when dialog's DialogResult is DialogResult.OK (the Event was added or edited).
        public OtdrEventModification EventModifcation { get { return m_eventMod; } }

        public OtdrEventAddDialog(MeasParam location, FiberEnd end, int wavelength, OtdrEventTable eventTable, MeasParam minLoc, MeasParam maxLoc)
        {
            InitializeComponent();
            // A null location stays null, so the dialog opens with no prefilled location.
            MeasParam loss = (location != null) ? location.Clone() as MeasParam : null;
            m_eventMod = new OtdrEventModification(DateTime.Now, OtdrEventModification.ModType.Add, loss, end, wavelength);
            m_eventTable = eventTable;
            m_minLocation = minLoc;
            m_maxLocation = maxLoc;
        }

        public OtdrEventAddDialog(OtdrEvent otdrEvent, FiberEnd end, int wavelength)
        {
            InitializeComponent();

            // Overwritten by the check below; edit mode is either ChangeType or EditNote, never
            // Add.
            OtdrEventModification.ModType modification = OtdrEventModification.ModType.ChangeType;
            OtdrEvent.EventType originalEventType = otdrEvent.Type;
            int originalSplitterRatio = otdrEvent.SplitterRatio;
            m_originalNote = otdrEvent.ModificationNotes;

            // Events whose type cannot change may only have their note edited, which selects the
            // note-only layout in Load.
            if (OtdrEventModification.IsEventTypeChangeable(otdrEvent.Type))
                modification = OtdrEventModification.ModType.ChangeType;
            else
                modification = OtdrEventModification.ModType.EditNote;

            // A zero tolerance on the event falls back to its default tolerance.
            double tolerance = (otdrEvent.LocationToleranceValue != 0.0) ? otdrEvent.LocationToleranceValue : otdrEvent.DefaultLocationTolerance;

            OtdrEventModLocation origLoc;

            // An already modified event keeps the location it had before its first modification
            // rather than the displayed one.
            if (otdrEvent.IsModified)
            {
                origLoc = otdrEvent.Modification.OriginatingLocation.Clone();
                
            }
            else
            {
                // Pass displayed location and the event's location tolerance, since this event isn't being modified
                // Used only for saving accuracy of localtion in db
                origLoc = new OtdrEventModLocation(otdrEvent.Location, end, tolerance, false);
            }

            // NotSet acts as the "no new type yet" placeholder until a list selection replaces it.
            m_eventMod = new OtdrEventModification(DateTime.Now,
                                                   modification,
                                                   OtdrEvent.EventType.NotSet,
                                                   origLoc,
                                                   end,
                                                   wavelength,
                                                   originalSplitterRatio,
                                                   m_originalNote,
                                                   originalEventType,
                                                   originalSplitterRatio);
        }

        private void OtdrEventAddDialog_Load(object sender, EventArgs e)
        {
            // Add mode and both edit modes share this form, so all captions are set here rather
            // than in the designer.
            Text = (m_eventMod.IsAddtionModifyType) ? Txt.ADD_EVENT_NO_LOSS_REFLECT : Txt.EDIT_EVENT;
            labelEventType.Text = Txt.EVENT_TYPE;
            labelSplitterRatio.Text = Txt.SPLITTER_RATIO;
            labelNotes.Text = Txt.NOTE;
            // Left empty in edit modes, which lets listBoxEventType_SelectedIndexChanged
            // re-evaluate the OK button there.
            labelEntryError.Text = "";
            buttonOK.Text = Txt.OK;

            // Set to add mode controls
            textBoxLocation.Visible = false;
            labelSplitterRatio.Visible = false;
            listBoxEventType.Visible = false;

            // Set initial mode controls
            listBoxSplitterRatio.Visible = false;
            labelSplitterRatio.Visible = false;
            labelEntryError.Visible = false;

            // Set Non lcoation specific controls
            buttonOK.Enabled = false;

            // Add splitter selections
            listBoxSplitterRatio.Items.Add("1x2");
            listBoxSplitterRatio.Items.Add("1x4");
            listBoxSplitterRatio.Items.Add("1x8");
            listBoxSplitterRatio.Items.Add("1x16");
            listBoxSplitterRatio.Items.Add("1x32");
            listBoxSplitterRatio.Items.Add("1x64");
            listBoxSplitterRatio.Items.Add("1x128");
            listBoxSplitterRatio.Items.Add("1x256");
            listBoxSplitterRatio.Items.Add("2x2");
            listBoxSplitterRatio.Items.Add("2x4");
            listBoxSplitterRatio.Items.Add("2x8");
            listBoxSplitterRatio.Items.Add("2x16");
            listBoxSplitterRatio.Items.Add("2x32");
            listBoxSplitterRatio.Items.Add("2x64");
            listBoxSplitterRatio.Items.Add("2x128");
            listBoxSplitterRatio.Items.Add("2x256");

            // Runs after the OK button is disabled above. Any TextChanged this raises goes through
            // EnableOkButton instead of being undone by that line.
            textBoxNote.Text = m_eventMod.Note;

            if (m_eventMod.ModifyType == OtdrEventModification.ModType.Add)          // Adding Event
            {
                // Event occurrence text
                labelEventLocation.Text = string.Format(Txt.ENTER_EVENT_LOCATION, DataString.Text(m_minLocation, true), DataString.Text(m_maxLocation, true));

                // Set location entry visible and after seting text if neccessary
                textBoxLocation.Visible = true;

                // If Otdr -> Iolm, otdr event location may not be mappable exactly, so previous event location may be with otdr units
                // but not iolm units, and text would not be convertible to double when computing event type list if window regenerated
                // after otdr mapping, so we don't set text
                if (m_eventMod.Location != null && m_eventMod.Location.IsValid && (m_eventTable == null || m_eventTable.FindEventIndex(m_eventMod.Location, m_eventMod.LocationToleranceValue, false) == -1))
                {
                    // Assigning Text raises textBoxLocation_TextChanged, which validates the value
                    // and stores it in the record.
                    textBoxLocation.Text = DataString.Text(m_eventMod.Location, false);
                }

                // Add event types
                foreach (OtdrEvent.EventType type in OtdrEventModification.AllowableEventTypesToAdd)
                {
                    // Items follow the order of AllowableEventTypesToAdd because SelectedEventType
                    // indexes that same array by list position.
                    listBoxEventType.Items.Add(EnumString.Text(type));
                }

                // Set event type mode controls
                listBoxEventType.Visible = true;

                // Dialog controls
                labelEntryError.Visible = true;
            }

            else if (m_eventMod.ModifyType == OtdrEventModification.ModType.ChangeType)     // Changing event type and/or splitter ratio
            {
                // The edit constructor built the location from the event, so only the display unit
                // is applied here.
                MeasParam loc = UnitMgr.LengthParam(m_eventMod.Location);

                // Event occurrence text
                labelEventLocation.Text = string.Format("{0}: {1}", Txt.EVENT_OCCUR, DataString.Text(loc, true));

                // Add event types
                int idx = -1;
                int selectIdx = -1;

                // Same ordering rule as in add mode; SelectedEventType uses
                // AllowableEventTypesToChangeTo for every mode but Add.
                foreach (OtdrEvent.EventType type in OtdrEventModification.AllowableEventTypesToChangeTo)
                {
                    idx = listBoxEventType.Items.Add(EnumString.Text(type));

                    // Select type
                    if (type == m_eventMod.EventTypeOriginal)
                        selectIdx = idx;
                }

                // Select splitter ratio
                listBoxSplitterRatio.SelectedIndex = Array.IndexOf(s_splitterRatios, m_eventMod.SplitterRatioNew);
                listBoxEventType.SelectedIndex = selectIdx;

                // With the location box hidden, the type and splitter controls move up to sit 10
                // and 5 pixels under the location label.
                labelEventType.Top = labelSplitterRatio.Top = labelEventLocation.Bottom + 10;
                listBoxEventType.Top = listBoxSplitterRatio.Top = labelEventType.Bottom + 5;
                listBoxEventType.Visible = true;
            }

            else                                   // Changing note only
            {
                // Note-only mode shows the type as fixed label text and leaves both lists hidden,
                // so the note controls move up under it.
                MeasParam loc = UnitMgr.LengthParam(m_eventMod.Location);

                // Event occurrence text
                labelEventLocation.Text = string.Format("{0}: {1}", Txt.EVENT_OCCUR, DataString.Text(loc, true));
                labelEventType.Top = labelEventLocation.Bottom + 1;
                labelEventType.Text = string.Format("{0}: {1}", Txt.EVENT_TYPE, EnumString.Text(m_eventMod.EventTypeOriginal));
                labelNotes.Top = labelEventType.Bottom + 10;
                textBoxNote.Top = labelNotes.Bottom + 1;
            }
        }

        /// <summary>
        /// Copies the chosen type into the record; a non-splitter type records ratio 0, the same
        /// value SelectedSplitterRatio gives for no selection.
        /// </summary>
        private void listBoxEventType_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_eventMod.EventTypeNew = SelectedEventType;
            m_eventMod.SplitterRatioNew = (m_eventMod.EventTypeIsSplitter) ? SelectedSplitterRatio : 0;

            // If event type is not splitter, set displayed splitter ratio to original event splitter ratio
            // For example, if type change from splitter to fiber origianl, then splitter ratio doesn't matter
            // and if type change from splitter to anything else and back to splitter, we want to 
            // display the pre-change splitter ratio
            labelSplitterRatio.Visible = m_eventMod.EventTypeIsSplitter;
            listBoxSplitterRatio.Visible = m_eventMod.EventTypeIsSplitter;

            if (!m_eventMod.EventTypeIsSplitter)
            {
                // Resetting the hidden list raises listBoxSplitterRatio_SelectedIndexChanged, so
                // switching back to splitter shows the original ratio again.
                listBoxSplitterRatio.SelectedIndex = Array.IndexOf(s_splitterRatios, m_eventMod.SplitterRatioOriginal);
            }

            // A pending location error keeps OK disabled as textBoxLocation_TextChanged left it.
            if (String.IsNullOrEmpty(labelEntryError.Text))
                EnableOkButton();
        }

        private void listBoxSplitterRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_eventMod.SplitterRatioNew = SelectedSplitterRatio;
            
            EnableOkButton();
        }

        /// <summary>
        /// Add mode needs a parseable location, a chosen type and, for a splitter, a ratio change
        /// from the initial value. Edit modes need a change to the type (or to the ratio for
        /// splitters), or a note differing from m_originalNote.
        /// </summary>
        private void EnableOkButton()
        {
            if (m_eventMod.IsAddtionModifyType)
            {
                double val;
                buttonOK.Enabled = LocationEntry(out val) && m_eventMod.IsEventTypeModified && (!m_eventMod.EventTypeIsSplitter || m_eventMod.IsSplitterRatioModified);
            }
            else
            {
                // Splitter ratio change check added since if only splitter ration changes from splitter to splitter, event is modified
                // but event type isn't.  Testing splitter first even though only type is settable for splitter events to be
                // graphically consistent if this policy is ever dropped
                buttonOK.Enabled = ((m_eventMod.EventTypeIsSplitter) ? m_eventMod.IsSplitterRatioModified : m_eventMod.IsEventTypeModified) || m_eventMod.Note != m_originalNote;
            }
        }

        #region ADD MODE CONTROLS EVENT HANDLERS

        /// <summary>
        /// Errors are checked in order: a parseable value is range-checked, an empty box is
        /// reported as required, and any other text as non-numeric. The location is stored only
        /// when no error remains. The comparison is strict, so a value whose converted number
        /// equals m_minLocation.Value or m_maxLocation.Value is rejected.
        /// </summary>
        private void textBoxLocation_TextChanged(object sender, EventArgs e)
        {
            double locationDouble;
            MeasParam locationMeas = null;
            labelEntryError.Text = "";

            if (textBoxLocation.Visible && LocationEntry(out locationDouble))
            {
                // Built from the value as typed, in the current length units; only the range check
                // below uses the converted number.
                locationMeas = new MeasParam(0, locationDouble, UnitMgr.LengthUnits, MeasParam.ValueQualify.Good);
                // Range check
                locationDouble = UnitMgr.LengthValue(locationDouble, UnitMgr.LengthOptionIsMeters());
                if ((m_minLocation != null && locationDouble <= m_minLocation.Value) || (m_maxLocation != null && locationDouble >= m_maxLocation.Value))
                    labelEntryError.Text = Txt.VALUE_MUST_BE_IN_RANGE;
            }
            else if (textBoxLocation.Text == "")
            {
                labelEntryError.Text = Txt.VALUE_REQUIRED;
            }
            else
            {
                labelEntryError.Text = Txt.VALUE_MUST_BE_NUMERIC;
            }

            if (labelEntryError.Text == "")
            {
                m_eventMod.Location = locationMeas;
                EnableOkButton();
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Final adjustments to the record happen here because the caller reads it only after
        /// DialogResult is OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If only note change after type change back to original, be sure we save to db as
            // a note change since iolm would allow it, but event won't change that much
            if (m_eventMod.IsEventTypeChangeModifyType && m_eventMod.OnlyNoteModified)
            {
                m_eventMod.ModifyType = OtdrEventModification.ModType.EditNote;
            }

            if (m_eventMod.IsAddtionModifyType && m_eventMod.Location != null)      // Make this location at same resolution as surrrounding events
            {
                // Stays 0 when there is no event table or no closest event with a location.
                int precision = 0;

                if (m_eventTable != null)
                {
                    int eventIndex = m_eventTable.FindClosestEventIndex(m_eventMod.Location);

                    if (eventIndex != -1)
                    {
                        OtdrEvent closestEvent = m_eventTable[eventIndex];
                        MeasParam eventLoc = (closestEvent != null) ? closestEvent.Location : null;

                        if (eventLoc != null)
                        {
                            precision = eventLoc.Precision;

                            // if precision is completely wiped from us to km, then 1000's meters may be significant
                            if (m_eventMod.LocationUnits == MeasUnits.Km && eventLoc.Units == MeasUnits.Feet)
                                precision--;
                        }
                    }
                }
                m_eventMod.Location.Precision = precision;
            }
            // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Double.TryParse uses the current culture, so the accepted decimal separator follows the
        /// user's regional settings.
        /// </summary>
        private bool LocationEntry(out double location)
        {
            return Double.TryParse(textBoxLocation.Text, out location);
        }

        /// <summary>
        /// Reads the type array matching the mode, relying on the list being filled from that array
        /// in the same order.
        /// </summary>
        private OtdrEvent.EventType SelectedEventType
        {
            get
            {
                OtdrEvent.EventType[] types = (m_eventMod.ModifyType == OtdrEventModification.ModType.Add) ? OtdrEventModification.AllowableEventTypesToAdd : OtdrEventModification.AllowableEventTypesToChangeTo;

                // NotSet is also the placeholder new type the edit constructor passes, so an empty
                // selection reads as no type chosen.
                if (listBoxEventType.SelectedIndex == -1)
                    return OtdrEvent.EventType.NotSet;

                return types[listBoxEventType.SelectedIndex];
            }
        }

        /// <summary>
        /// Maps the list position through s_splitterRatios; 0 means no ratio is selected.
        /// </summary>
        private int SelectedSplitterRatio
        {
            get
            {
                if (listBoxSplitterRatio.SelectedIndex == -1)
                    return 0;

                return s_splitterRatios[listBoxSplitterRatio.SelectedIndex];
            }
        }


        #endregion

        #region CHANGE MODE CONTROLS EVENT HANDLERS

        /// <summary>
        /// Builds a new array from AllowableEventTypesToEdit, so changes to the result do not reach
        /// that collection.
        /// </summary>
        private OtdrEvent.EventType[] GetAllowableEventTypesToChangeTo()
        {
            List<OtdrEvent.EventType> eventTypes = new List<OtdrEvent.EventType>();

            foreach (OtdrEvent.EventType type in OtdrEventModification.AllowableEventTypesToEdit)
            {
                eventTypes.Add(type);
            }

            return eventTypes.ToArray();
        }

        #endregion

        // NOTE PROCESSING
        string m_originalNote; // Null if a new addition rather than modification

        /// <summary>
        /// Updates the record's note on every keystroke, so EnableOkButton compares the current
        /// text against m_originalNote. The designer caps the note at 120 characters.
        /// </summary>
        private void textBoxNote_TextChanged(object sender, EventArgs e)
        {
            m_eventMod.Note = textBoxNote.Text;
            EnableOkButton();
        }

        /// <summary>
        /// Add mode opens a separate topic from both edit modes.
        /// </summary>
        private void OtdrEventAddDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (m_eventMod != null)
            {
                if (m_eventMod.IsAddtionModifyType)
                {
                    LwHelp.ShowTopic(LwHelpTopic.Add0dBOtdrEvent);
                }
                else
                {
                    LwHelp.ShowTopic(LwHelpTopic.EditOtdrEvents);
                }
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent never adds anything to this container, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets the starting layout only; OtdrEventAddDialog_Load later hides controls and moves
        /// some of them for each mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelEntryError = new DevComponents.DotNetBar.LabelX();
            this.textBoxNote = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelNotes = new DevComponents.DotNetBar.LabelX();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.listBoxSplitterRatio = new System.Windows.Forms.ListBox();
            this.labelSplitterRatio = new DevComponents.DotNetBar.LabelX();
            this.labelEventType = new DevComponents.DotNetBar.LabelX();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.listBoxEventType = new System.Windows.Forms.ListBox();
            this.labelEventLocation = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.labelEntryError);
            this.panelEx1.Controls.Add(this.textBoxNote);
            this.panelEx1.Controls.Add(this.labelNotes);
            this.panelEx1.Controls.Add(this.buttonOK);
            this.panelEx1.Controls.Add(this.listBoxSplitterRatio);
            this.panelEx1.Controls.Add(this.labelSplitterRatio);
            this.panelEx1.Controls.Add(this.labelEventType);
            this.panelEx1.Controls.Add(this.textBoxLocation);
            this.panelEx1.Controls.Add(this.listBoxEventType);
            this.panelEx1.Controls.Add(this.labelEventLocation);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(439, 296);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // labelEntryError
            // 
            this.labelEntryError.BackgroundStyle.Class = "";
            this.labelEntryError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEntryError.ForeColor = System.Drawing.Color.Red;
            this.labelEntryError.Location = new System.Drawing.Point(16, 51);
            this.labelEntryError.Name = "labelEntryError";
            this.labelEntryError.Size = new System.Drawing.Size(411, 18);
            this.labelEntryError.TabIndex = 10;
            this.labelEntryError.Text = "Error Text";
            // 
            // textBoxNote
            // 
            this.textBoxNote.Border.Class = "TextBoxBorder";
            this.textBoxNote.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxNote.Location = new System.Drawing.Point(15, 217);
            this.textBoxNote.MaxLength = 120;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(412, 20);
            this.textBoxNote.TabIndex = 9;
            this.textBoxNote.TextChanged += new System.EventHandler(this.textBoxNote_TextChanged);
            // 
            // labelNotes
            // 
            this.labelNotes.BackgroundStyle.Class = "";
            this.labelNotes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelNotes.Location = new System.Drawing.Point(16, 199);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(284, 18);
            this.labelNotes.TabIndex = 8;
            this.labelNotes.Text = "Note";
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(316, 252);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(111, 31);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // listBoxSplitterRatio
            // 
            this.listBoxSplitterRatio.FormattingEnabled = true;
            this.listBoxSplitterRatio.Location = new System.Drawing.Point(169, 96);
            this.listBoxSplitterRatio.Name = "listBoxSplitterRatio";
            this.listBoxSplitterRatio.Size = new System.Drawing.Size(131, 95);
            this.listBoxSplitterRatio.TabIndex = 6;
            this.listBoxSplitterRatio.SelectedIndexChanged += new System.EventHandler(this.listBoxSplitterRatio_SelectedIndexChanged);
            // 
            // labelSplitterRatio
            // 
            this.labelSplitterRatio.BackgroundStyle.Class = "";
            this.labelSplitterRatio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSplitterRatio.Location = new System.Drawing.Point(169, 75);
            this.labelSplitterRatio.Name = "labelSplitterRatio";
            this.labelSplitterRatio.Size = new System.Drawing.Size(144, 18);
            this.labelSplitterRatio.TabIndex = 5;
            this.labelSplitterRatio.Text = "Splitter Ratio";
            // 
            // labelEventType
            // 
            this.labelEventType.BackgroundStyle.Class = "";
            this.labelEventType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEventType.Location = new System.Drawing.Point(16, 78);
            this.labelEventType.Name = "labelEventType";
            this.labelEventType.Size = new System.Drawing.Size(131, 18);
            this.labelEventType.TabIndex = 3;
            this.labelEventType.Text = "Event Type";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new System.Drawing.Point(16, 29);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(131, 20);
            this.textBoxLocation.TabIndex = 2;
            this.textBoxLocation.TextChanged += new System.EventHandler(this.textBoxLocation_TextChanged);
            // 
            // listBoxEventType
            // 
            this.listBoxEventType.FormattingEnabled = true;
            this.listBoxEventType.Location = new System.Drawing.Point(16, 96);
            this.listBoxEventType.Name = "listBoxEventType";
            this.listBoxEventType.Size = new System.Drawing.Size(131, 95);
            this.listBoxEventType.TabIndex = 1;
            this.listBoxEventType.SelectedIndexChanged += new System.EventHandler(this.listBoxEventType_SelectedIndexChanged);
            // 
            // labelEventLocation
            // 
            this.labelEventLocation.BackgroundStyle.Class = "";
            this.labelEventLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEventLocation.Location = new System.Drawing.Point(16, 10);
            this.labelEventLocation.Name = "labelEventLocation";
            this.labelEventLocation.Size = new System.Drawing.Size(411, 18);
            this.labelEventLocation.TabIndex = 0;
            this.labelEventLocation.Text = "Event Location (m)";
            // 
            // OtdrEventAddDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 296);
            this.Controls.Add(this.panelEx1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OtdrEventAddDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Event";
            this.Load += new System.EventHandler(this.OtdrEventAddDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OtdrEventAddDialog_HelpRequested);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created and wired in InitializeComponent. Their visibility and, in edit modes, their
        /// positions are set later in OtdrEventAddDialog_Load.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelEventLocation;
        private System.Windows.Forms.ListBox listBoxSplitterRatio;
        private DevComponents.DotNetBar.LabelX labelSplitterRatio;
        private DevComponents.DotNetBar.LabelX labelEventType;
        private System.Windows.Forms.TextBox textBoxLocation;
        private System.Windows.Forms.ListBox listBoxEventType;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxNote;
        private DevComponents.DotNetBar.LabelX labelNotes;
        private DevComponents.DotNetBar.LabelX labelEntryError;

        #endregion

    }
}
