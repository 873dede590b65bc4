using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TextLib;
using System.Windows.Forms;
using System.Drawing;

namespace LinkWare
{
    /// <summary>
    /// Base for the stacked items on the event detail tab. Each item keeps its own space before and
    /// after it, and the Display methods of derived items take a top, place the item there and
    /// return the top for the next item.
    /// </summary>
    public abstract class EventDetailTabDisplayElement
    {
        private int m_marginBefore;
        private int m_marginAfter;

        public EventDetailTabDisplayElement(int marginBefore, int marginAfter)
        {
            this.m_marginBefore = marginBefore;
            this.m_marginAfter = marginAfter;
        }

        /// <summary>
        /// Set the inital state for the dispaly element (e.g. all labels invisible)
        /// </summary>
        /// <returns></returns>
        public abstract void InitializeState();

        /// <summary>
        /// Add margin before a display item (e.g. top).  TRhis is an easy to change the method of setting the space between items.
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        protected int AddBeforeMargin(int top)
        {
            return top + m_marginBefore;
        }

        /// <summary>
        /// Add margin after (e.g. bottom) a display item.  This is an easy place to change the way the space between items works
        /// </summary>
        /// <param name="bottom"></param>
        /// <returns></returns>
        protected int AddAfterMargin(int bottom)
        {
            return bottom + m_marginAfter;
        }
    }

    /// <summary>
    /// Used to display a row of labels that have a header label on the left and numeric values (e.g. per wavelength)
    /// next to it going to the right. The labels in the rows have a top and bottom margin between each other.
    /// </summary>
    public class MeasParamLabelRow : EventDetailTabDisplayElement
    {
        protected const int MAX_WAVLENGTHS = 4;
        protected LabelX m_paramNameLabel; //the header that goes on the left of the row.
        protected List<LabelX> m_wavelengthLabels;

        public MeasParamLabelRow(int marginTop, int marginBottom, LabelX paramNameLabel, LabelX wlLabel1 = null, LabelX wlLabel2 = null, LabelX wlLabel3 = null, LabelX wlLabel4 = null) : base(marginTop, marginBottom)
        {
            m_paramNameLabel = paramNameLabel;
            // Wavelength labels are kept only when all four are passed. With any one missing, the
            // row has no wavelength labels and the text, colour and display calls change only the
            // header.
            if (wlLabel1 != null && wlLabel2 != null && wlLabel3 != null && wlLabel4 != null)
            {
                m_wavelengthLabels = new List<LabelX>(MAX_WAVLENGTHS);
                m_wavelengthLabels.Add(wlLabel1);
                m_wavelengthLabels.Add(wlLabel2);
                m_wavelengthLabels.Add(wlLabel3);
                m_wavelengthLabels.Add(wlLabel4);
            }
        }

        public bool HasWavelengthLabels
        {
            get { return m_wavelengthLabels != null; }
        }

        public List<LabelX> WavelengthLabels
        {
            get { return m_wavelengthLabels; }
            set
            {
                m_wavelengthLabels = value;
                // New labels take the header's current top and visibility, so a set that is
                // swapped in lines up with the row as it now stands.
                bool isVisible = m_paramNameLabel != null && m_paramNameLabel.Visible;
                if (m_wavelengthLabels != null)
                {
                    foreach (LabelX label in m_wavelengthLabels)
                    {
                        label.Top = m_paramNameLabel.Top;
                        label.Visible = isVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Set the string used as the "header" for the row.
        /// </summary>
        /// <param name="headerText"></param>
        public void SetHeaderText(string headerText)
        {
            m_paramNameLabel.Text = headerText;
        }

        public virtual void ClearWavelengthText()
        {
            if (m_wavelengthLabels != null)
            {
                // This runs over all four slots, so it expects a full set of four labels.
                for (int i = 0; i < MAX_WAVLENGTHS; ++i)
                {
                    m_wavelengthLabels[i].Text = "";
                }
            }
        }

        /// <summary>
        /// Set the strings used as the "numerical displays" for the row.  The list of strings should be
        /// one element for each wavelength that the row extends to.  If you want a blank label for a wavelength
        /// simply pass "" for that wavelenght.  You do not need to pass a blank string for undisplay wavelengths to
        /// blank out the old value, since you can blank them all out by calling ClearWavelengthText.  So pass a list
        /// of length 1 to display one wavelength string on the left and clear the rest.
        /// </summary>
        /// <param name="wavelengthText"></param>
        public void SetWavelengthText(List<string> wavelengthText)
        {
            // Clearing first leaves every label past the end of the list blank. For example, one
            // string fills label 0 and clears labels 1 to 3.
            ClearWavelengthText();
            if (wavelengthText != null && m_wavelengthLabels != null)
            {
                // The list may hold at most as many entries as there are labels (four). A longer
                // list runs past the label list and throws.
                for (int i = 0; i < wavelengthText.Count; ++i)
                {
                    m_wavelengthLabels[i].Text = wavelengthText[i];
                }
            }
        }

        /// <summary>
        /// If ALL the wavlength labels are empty, then it returns false, otherwise it will return true.
        /// The header label will not be considered in this determination.
        /// </summary>
        public bool HasWavelengthText
        {
            get
            {
                foreach (LabelX label in m_wavelengthLabels)
                {
                    if (label.Text != "")
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// Displays the row taking the imput wavelengthText message and displaying it next to the header.
        /// </summary>
        /// <param name="wavelengthText"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public int Display(List<string> wavelengthText, int top)
        {
            top = AddBeforeMargin(top);
            m_paramNameLabel.Top = top;
            m_paramNameLabel.Visible = true;
            //only change text/vis/top for indexes that we actually have text for.
            if (wavelengthText != null && m_wavelengthLabels != null)
            {
                // Labels past the end of the list keep their old text, visibility and top.
                // InitializeState is what hides them between displays.
                for (int i = 0; i < wavelengthText.Count; ++i)
                {    
                    m_wavelengthLabels[i].Text = wavelengthText[i];
                    m_wavelengthLabels[i].Visible = true;
                    m_wavelengthLabels[i].Top = top;
                }     
            }
            // The next top comes from the header's bottom, so the header label alone sets the
            // row's height.
            top = AddAfterMargin(m_paramNameLabel.Bottom);
            return top;
        }

        public override void InitializeState()
        {
            ClearWavelengthText();
            m_paramNameLabel.Visible = false;
            //all wavelength labels in the row start out invisible.
            if (m_wavelengthLabels != null && m_wavelengthLabels.Count == MAX_WAVLENGTHS)
            {
                LabelX first = m_wavelengthLabels[0];
                LabelX second = m_wavelengthLabels[1];
                // The chained assignment hides labels 2 and 3 and yields false, which is then
                // given to labels 1 and 0. All four end hidden.
                bool isVis = m_wavelengthLabels[2].Visible = m_wavelengthLabels[3].Visible = false;
                second.Visible = isVis;
                first.Visible = isVis;
            }
        }
    }

    /// <summary>
    /// Used for the first MEASURED VALUES row in the detail tab, this one has the ability to
    /// set a color and a status label per wavelength (only in this row).  The limits rows
    /// do not have that ability.
    /// </summary>
    public class MeasuredValueLabelRow : MeasParamLabelRow
    {
        private List<LabelX> m_statusLabels;

        public MeasuredValueLabelRow(int marginTop, int marginBottom, LabelX paramNameLabel, LabelX wlLabel1, LabelX wlLabel2, LabelX wlLabel3,
                                     LabelX wlLabel4, LabelX statusWL1, LabelX statusWL2, LabelX statusWL3, LabelX statusWL4)
           : base(marginTop, marginBottom, paramNameLabel, wlLabel1, wlLabel2, wlLabel3, wlLabel4)
        {
            m_statusLabels = new List<LabelX>(MAX_WAVLENGTHS);
            m_statusLabels.Add(statusWL1);
            m_statusLabels.Add(statusWL2);
            m_statusLabels.Add(statusWL3);
            m_statusLabels.Add(statusWL4);
        }

        public override void ClearWavelengthText()
        {
            base.ClearWavelengthText();
            if (m_statusLabels != null)
            {
                foreach (LabelX label in m_statusLabels)
                {
                    label.Text = "";
                }
            }
        }

        /// <summary>
        /// Set the strings used for the bottom row of primarily out of bounds messages (e.g. PASS, OPEN FIBER, ETC).
        /// You must pas one list element for every wavelength you want a string for.
        /// </summary>
        /// <param name="statusText"></param>
        public void SetStatusText(List<string> statusText)
        {
            if (m_statusLabels != null && statusText != null)
            {
                // Entries past the fourth are ignored, and status labels past the end of the list
                // keep their text.
                for (int i = 0; i < statusText.Count && i < MAX_WAVLENGTHS; ++i)
                {
                    m_statusLabels[i].Text = statusText[i];
                }
            }
        }

        /// <summary>
        /// Sets the color of the top numerical text and the status labels in the row.
        /// Pass one status for every wavelength.  If you pass less colors than wavelengths
        /// the remanining ones will keep their previous color.
        /// </summary>
        /// <param name="colors"></param>
        public void SetMeasuredAndStatusColor(List<Color> colors)
        {
            if (m_statusLabels != null && colors != null)
            {
                // Measured labels get the same colour as the status label at the same index. When
                // the row has no wavelength labels, only the status labels change.
                for (int i = 0; i < colors.Count && i < MAX_WAVLENGTHS; ++i)
                {
                    m_statusLabels[i].ForeColor = colors[i];
                    if (m_wavelengthLabels != null)
                    {
                        m_wavelengthLabels[i].ForeColor = colors[i];
                    }
                }
            }
        }
        
        /// <summary>
        /// Display the text, color and status text per wavelength.  Pass the top half of each wavelength for in trailing edge order for a list of strings.
        /// ALso pass one color and status per wavelength.
        /// </summary>
        /// <param name="measuredTextPerWL"></param>
        /// <param name="statusTextPerWL"></param>
        /// <param name="colors"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public int Display(List<string> measuredTextPerWL, List<string> statusTextPerWL, List<Color> colors, int top)
        {
            // colors must have at least as many entries as statusTextPerWL. The status labels use
            // the top as passed, before the base call adds the row's before-margin to the header
            // and value labels.
            if (statusTextPerWL != null && m_statusLabels != null)
            {
                for (int i = 0; i < statusTextPerWL.Count; ++i)
                {
                    m_statusLabels[i].Text = statusTextPerWL[i];
                    m_statusLabels[i].Visible = true;
                    m_statusLabels[i].Top = top;
                    // The colour is set here, in the same pass as the status text, so a failing
                    // wavelength shows its value and its status in the same colour.
                    m_statusLabels[i].ForeColor = colors[i];
                    m_wavelengthLabels[i].ForeColor = colors[i];
                }
            }
            // The measured text goes through the base Display, which applies the margins and
            // returns the next top.
            return base.Display(measuredTextPerWL, top);
        }

        public override void InitializeState()
        {
            base.InitializeState();
            if (m_statusLabels != null)
            {
                foreach (LabelX label in m_statusLabels)
                {
                    label.Text = "";
                    label.Visible = false;
                }
            }
        }
    }

    /// <summary>
    /// An object that represents the three rows that are used to display the parameter name,
    /// actual value, and associated low and high limits.  These rows are grouped together by
    /// an independent header (e.g. EVENT ATTENUATION) (dB) on the left and have a set of
    /// labels per wavelength which they display to the right of the header.  These rows are
    /// dependent upon a specific form's controls, which is why there is a very explicit constructor
    /// for this group.
    /// Note:  You must call Display to display the rows!
    /// </summary>
    public class MeasurementLabelGroup : EventDetailTabDisplayElement
    {
        private MeasParamLabelRow m_measurementNameRow;
        private MeasuredValueLabelRow m_measuredValuesRow;
        private MeasParamLabelRow m_limitMaxRow;
        private MeasParamLabelRow m_limitMinRow;

        /// <summary>
        /// All four rows must be given for the group to do anything. If any one is null, the
        /// headers, display and reset are all skipped.
        /// </summary>
        public MeasurementLabelGroup(string measurementName, string units, MeasParamLabelRow measNameRowLabels, MeasuredValueLabelRow measValRowLabels, MeasParamLabelRow limitMaxRowLabels, 
            MeasParamLabelRow limitMinRowLabels, int marginTop, int marginBottom) : base(marginTop, marginBottom)
        {
            m_measurementNameRow = measNameRowLabels;
            m_measuredValuesRow = measValRowLabels;
            m_limitMaxRow = limitMaxRowLabels;
            m_limitMinRow = limitMinRowLabels;

            if(Valid)
            {
                m_measurementNameRow.SetHeaderText(measurementName);
                // Headers read "<text> (<units>)", so the units appear after each of the measured,
                // max and min captions.
                m_measuredValuesRow.SetHeaderText(String.Format("{0} ({1})", Txt.MEASURED, units));
                m_limitMaxRow.SetHeaderText(String.Format("{0} ({1})", Txt.LIMIT_MAX, units));
                m_limitMinRow.SetHeaderText(String.Format("{0} ({1})", Txt.LIMIT_MIN, units));
            }
        }

        public List<LabelX> WavelengthNameLabels
        {
            set
            {
                if (Valid)
                {
                    m_measurementNameRow.WavelengthLabels = value;
                }
            }
        }

        /// <summary>
        /// Display the measurment row, pass the a presenter that has data wrapped up int it.  Note this method handles margins internally.
        /// </summary>
        /// <param name="presenter"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public int Display(OtdrDetailTabMeasurementPresenter presenter, int top)
        {
            if(!Valid || presenter == null || !presenter.HasWavelengthValues)
            {
                return top; //if there isn't anything to display, don't add the rows or the margin.
            }
            top = AddBeforeMargin(top);

            // The name row is always shown once any wavelength has a measured value or a limit,
            // because HasWavelengthValues covers all three.
            top = m_measurementNameRow.Display(presenter.WavelengthNames, top);
            // Each of these rows is skipped when none of its wavelengths has a value, so an empty
            // limit row takes no space.
            if (presenter.HasMeasuredValues)
            {
                top = m_measuredValuesRow.Display(presenter.MeasuredValues, presenter.StatusValues, presenter.ColorValues, top);
            }
            if (presenter.HasLimitMaxValues)
            {
                top = m_limitMaxRow.Display(presenter.LimitMaxValues, top);
            }
            if (presenter.HasLimitMinValues)
            {
                top = m_limitMinRow.Display(presenter.LimitMinValues, top);
            }
            return AddAfterMargin(top);
        }

        public override void InitializeState()
        {
            if(Valid)
            {
                m_measurementNameRow.InitializeState();
                m_measuredValuesRow.InitializeState();
                m_limitMaxRow.InitializeState();
                m_limitMinRow.InitializeState();

                // This detaches the name row's wavelength labels. WavelengthNameLabels must be set
                // again before Display, or the name row shows only its header.
                m_measurementNameRow.WavelengthLabels = null;
            }
        }

        private bool Valid
        {
            get { return m_measurementNameRow != null &&
                         m_measuredValuesRow != null &&
                         m_limitMaxRow != null &&
                         m_limitMinRow != null; }
        }
    }

    /// <summary>
    /// A wrapper display element that eases display of the port quality panel in the OTDR detail tab's merged event normal case.
    /// </summary>
    public class PortQualityDisplayElement : EventDetailTabDisplayElement
    {
        private Panel m_portQualityPanel;

        public PortQualityDisplayElement(Panel portQualPanel, int marginTop, int marginBottom) : base(marginTop, marginBottom)
        {
            m_portQualityPanel = portQualPanel;
        }

        /// <summary>
        /// Makes the port quality panel invisible until it is displayed.
        /// </summary>
        /// <returns></returns>
        public override void InitializeState()
        {
            m_portQualityPanel.Visible = false;
        }

        /// <summary>
        /// Displays the panel after moving it to the new top.  This method handles margins.
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public int Display(int top)
        {
            top = AddBeforeMargin(top);
            m_portQualityPanel.Top = top;
            // Invalidate asks for a repaint, so the panel's contents are redrawn at the new
            // position.
            m_portQualityPanel.Invalidate();
            m_portQualityPanel.Visible = true;
            // The bottom is read after Top has moved, so the next top is new top plus panel height
            // plus the after-margin.
            return AddAfterMargin(m_portQualityPanel.Bottom);
        }
    }

    /// <summary>
    /// Wrapper for the event detail tab's location and type rows
    /// </summary>
    public class EventLocationAndTypeDisplayElement : EventDetailTabDisplayElement
    {
        private MeasParamLabelRow m_locationRowLabels;
        private MeasParamLabelRow m_eventTypeRowLabels;

        public EventLocationAndTypeDisplayElement(MeasParamLabelRow locationRowLabels, MeasParamLabelRow eventTypeRowLabels, int marginTop, int marginBottom) : base(marginTop, marginBottom)
        {
            m_locationRowLabels = locationRowLabels;
            m_eventTypeRowLabels = eventTypeRowLabels;

            m_locationRowLabels.SetHeaderText(Txt.LOCATION);
            m_eventTypeRowLabels.SetHeaderText(Txt.TYPE);
        }

        public int Display(List<string> locationValues, List<string> eventTypeValues, int top)
        {
            // If either row is missing, nothing is placed and the top comes back with no margins
            // added.
            if(Valid)
            {
                top = AddBeforeMargin(top);

                top = m_locationRowLabels.Display(locationValues, top);
                top = m_eventTypeRowLabels.Display(eventTypeValues, top);

                top = AddAfterMargin(top);
            }
            return top;
        }

        public override void InitializeState()
        {
            if(Valid)
            {
                m_locationRowLabels.InitializeState();
                m_eventTypeRowLabels.InitializeState();
            }
        }

        private bool Valid
        {
            get { return m_locationRowLabels != null &&
                         m_eventTypeRowLabels != null; }
        }
    }

    /// <summary>
    /// Wrapper for a LabelX  with available vertical space before and after.  It also has a display method that lets
    /// you set the label text and the top of the label.
    /// </summary>
    public class EventDetailTabLabel : EventDetailTabDisplayElement
    {
        private LabelX m_label;

        public EventDetailTabLabel(LabelX label, int marginTop, int marginBottom) : base(marginTop, marginBottom)
        {
            m_label = label;
        }

        public int Display(string labelText, int top)
        {
            // With no label the top is returned as passed, with no margins added.
            if(m_label != null)
            {
                top = AddBeforeMargin(top);
                m_label.Top = top;
                m_label.Text = labelText;
                m_label.Visible = true;

                top = AddAfterMargin(m_label.Bottom);
            }
            return top;
        }

        public Color LabelColor
        {
            set
            {
                m_label.ForeColor = value;
            }
        }
        
        public override void InitializeState()
        {
            if(m_label != null)
            {
                m_label.Visible = false;
                m_label.Text = "";
            }
        }
    }

    /// <summary>
    /// A class that assists with transforming a list of measured values into a list of
    /// strings in various units
    /// </summary>
    public class OtdrDetailTabMeasurementPresenter
    {
        private bool m_hasMeasuredValues;
        private bool m_hasLimitMaxValues;
        private bool m_hasLimitMinValues;

        private List<string> m_measuredValues;
        private List<string> m_statusValues;
        private List<string> m_limitMaxValues;
        private List<string> m_limitMinValues;
        private List<string> m_wavelengthNames;
        private List<Color> m_colorValues;

        // Getters for values
        public List<string> MeasuredValues { get { return m_measuredValues; } }
        public List<string> StatusValues { get { return m_statusValues; } }
        public List<string> LimitMaxValues { get { return m_limitMaxValues; } }
        public List<string> LimitMinValues { get { return m_limitMinValues; } }
        public List<string> WavelengthNames { get { return m_wavelengthNames; } }
        public List<Color> ColorValues { get { return m_colorValues; } }

        // Getters for validity
        public bool HasMeasuredValues { get { return m_hasMeasuredValues; } }
        public bool HasLimitMaxValues { get { return m_hasLimitMaxValues; } }
        public bool HasLimitMinValues { get { return m_hasLimitMinValues; } }
        public bool HasWavelengthValues { get { return m_hasMeasuredValues || m_hasLimitMaxValues || m_hasLimitMinValues; } }

        /// <summary>
        /// One entry is added to each list per measurement, in order, so all the lists share the
        /// same index per wavelength. A null measurement still adds an entry, with its status taken
        /// as Error.
        /// </summary>
        public OtdrDetailTabMeasurementPresenter(List<SingleMeasurement> measurementsPerWavelength, List<string> wavelengths = null)
        {
            m_measuredValues = new List<string>();
            m_statusValues = new List<string>();
            m_limitMaxValues = new List<string>();
            m_limitMinValues = new List<string>();
            m_colorValues = new List<Color>();
            // The wavelength list is stored as passed, not copied.
            m_wavelengthNames = wavelengths;

            if (measurementsPerWavelength != null)
            {
                foreach (SingleMeasurement measurement in measurementsPerWavelength)
                {//first get the display strings for the measured, status, and limit values
                    MeasParam measVal = measurement?.Measured;
                    ResultStatus status = measurement?.Status ?? ResultStatus.Invalid;
                    MeasParam limitHi = measurement?.LimitHi;
                    MeasParam limitLo = measurement?.LimitLo;
                    m_measuredValues.Add(DataString.Text(measVal));
                    m_limitMaxValues.Add(DataString.Text(limitHi));
                    m_limitMinValues.Add(DataString.Text(limitLo));
                    // Passing statuses get an empty status string and black text. Only failing
                    // statuses are shown, and they are in red.
                    m_statusValues.Add(status.IsFailing() ? EnumString.Text(status, true) : "");
                    m_colorValues.Add(status.IsFailing() ? Color.Red : Color.Black);

                    //now check the validity of the strings
                    if (measVal != null)
                    {
                        m_hasMeasuredValues = true;
                    }
                    if (limitHi != null)
                    {
                        m_hasLimitMaxValues = true;
                    }
                    if (limitLo != null)
                    {
                        m_hasLimitMinValues = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the measurements in a model layer merged event into lists of strings and colors
    /// in the default units used by the views, along with its locations, event types, status and note.
    /// </summary>
    public class OtdrDetailTabMergedEventPresenter
    {
        private List<string> m_wavelengthNames;
        private List<string> m_locations;
        private List<string> m_eventTypes;

        private OtdrDetailTabMeasurementPresenter m_eventLoss;
        private OtdrDetailTabMeasurementPresenter m_reflectance;
        private OtdrDetailTabMeasurementPresenter m_attnCoeff;

        public List<string> WavelengthNames { get { return m_wavelengthNames; } }
        public List<string> Locations { get { return m_locations; } }
        public List<string> EventTypes { get { return m_eventTypes; } }

        public OtdrDetailTabMeasurementPresenter EventLoss { get { return m_eventLoss; } }
        public OtdrDetailTabMeasurementPresenter Reflectance { get { return m_reflectance; } }
        public OtdrDetailTabMeasurementPresenter AttnCoeff { get { return m_attnCoeff; } }

        public string statusText;
        public Color statusColor;
        public string note;

        public bool ShowLoss { get { return EventLoss != null; } }
        public bool ShowReflectance { get { return Reflectance != null; } }
        public bool ShowAttnCoeff { get { return AttnCoeff != null; } }
        public bool ShowLargeStatus { get { return !string.IsNullOrEmpty(statusText); } }
        public bool ShowNote { get { return !string.IsNullOrEmpty(note); } }
        public bool ShowPortQuality;
        public bool ShowOnlyNote = false;

        public bool NoData
        {
            get
            {
                // This is also true when presenters exist but none of them holds any values.
                return ( (m_eventLoss == null       || !m_eventLoss.HasWavelengthValues) &&
                         (m_reflectance == null     || !m_reflectance.HasWavelengthValues) &&
                         (m_attnCoeff == null       || !m_attnCoeff.HasWavelengthValues) );
            }
        }

        public OtdrDetailTabMergedEventPresenter(MergedEvent mergedEvent, List<string> wavelengths)
        {
            m_wavelengthNames = wavelengths;
            // The note is built before the deletion check, so a deleted event still shows its
            // note.
            if (mergedEvent.IsModified)
            {
                note = String.Format("* {0}: {1}", Txt.NOTE, DataString.Text(mergedEvent.Modification, mergedEvent.Location,
                                                                             false, DataString.EventModDisplayOption.ModDescAndNote));
                if (mergedEvent.IsDeleted)
                {
                    ShowOnlyNote = true;
                    // After this return the loss, reflectance and attenuation presenters,
                    // locations and event types all stay null. Show* for these is then false,
                    // NoData is true, and statusText stays null.
                    return;//no point in adding the rest of the data everything else will be trash.
                }
            }

            if (mergedEvent.HasValidLoss)
            {
                m_eventLoss = new OtdrDetailTabMeasurementPresenter(mergedEvent.GetLossMeasurements(), wavelengths);
            }
            if (mergedEvent.HasValidReflectance)
            {
                m_reflectance = new OtdrDetailTabMeasurementPresenter(mergedEvent.GetReflectanceMeasurements(), wavelengths);
            }
            if (mergedEvent.HasValidAttenCoeff)
            {
                m_attnCoeff = new OtdrDetailTabMeasurementPresenter(mergedEvent.GetAttenCoeffMeasurements(), wavelengths);
            }
            
            m_locations = new List<string>();
            List<MeasParam> locations = mergedEvent.GetLocations();
            if (locations != null)
            {
                foreach (MeasParam location in locations)
                {
                    m_locations.Add(DataString.Text(UnitMgr.LengthParam(location)));
                }
            }

            
            m_eventTypes = new List<string>();
            List<OtdrEvent.EventType> eventTypes = mergedEvent.GetEventTypes();
            List<int> splitterRatios = mergedEvent.GetSplitterRatios(); 
            // Types and splitter ratios are paired by index. Extra entries in the longer list are
            // dropped.
            for(int i=0; i < eventTypes.Count && i < splitterRatios.Count; ++i)
            {
                m_eventTypes.Add(EnumString.Text(eventTypes[i], splitterRatios[i]));
            }

            // The defaults mean ShowLargeStatus is false unless the event's status is set and
            // valid.
            statusText = "";
            statusColor = Color.Black;
            if (mergedEvent.Status.IsSetAndValid())
            {
                statusText = EnumString.Text(mergedEvent.Status);
                statusColor = StatusColor.RedBlueBlack(mergedEvent.Status);
            }

            // The port quality panel is shown only for bulkhead (port) events.
            switch (mergedEvent.Type)
            {
                case OtdrEvent.EventType.Bulkhead:
                    ShowPortQuality = true;
                    break;
                default:
                    ShowPortQuality = false;
                    break;
            }
        }
    }
}
