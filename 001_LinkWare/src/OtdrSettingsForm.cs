/*
 * Fills the labels of a read-only OTDR settings form from an OtdrTest that is passed into the
 * constructor. On Load it first blanks every label, so the placeholder texts set by the designer
 * never show. It then fills three panels: a grid of settings with one name column and up to four
 * value columns, a list of launch compensation lines, and a panel of splitter and macrobend data
 * that stays hidden unless there is data for it. The constructor builds pairs of delegates so that
 * one routine, OtdrSettingsRow, can read any setting and its mode from each OtdrSettings item.
 * Rows and lines are written only when they have data and move up to close gaps, so a label's
 * final position depends on what came before it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public partial class OtdrSettingsForm : Form
    {
        #region Delegates

        /// <summary>
        /// Picks one MeasParam field from a settings item, which lets OtdrSettingsRow handle every
        /// setting the same way.
        /// </summary>
        private delegate MeasParam GetSetting(OtdrSettings settings);
        /// <summary>
        /// Picks the mode field that goes with a GetSetting field. The two are always passed
        /// together to OtdrSettingsRow.
        /// </summary>
        private delegate OtdrSettings.OtdrMode GetSettingMode(OtdrSettings settings);

        #endregion Delegates

        #region Constructors

        /// <summary>
        /// The test must be stored before the form loads, because the Load handler and every
        /// Display method read m_otdrTest.
        /// </summary>
        public OtdrSettingsForm(OtdrTest test)
        {
            m_otdrTest = test;

            // Creates the labels and subscribes the Load handler. It must run before any code that
            // touches a label.
            InitializeComponent();

            // Each value getter here has a mode getter of the same setting below it.
            // DisplayOtdrSettings passes each pair to OtdrSettingsRow as one row.
            m_getRange = new GetSetting(
                delegate(OtdrSettings settings)
                { return settings.Range; });
            m_getResolution = new GetSetting(
                delegate(OtdrSettings settings)
                { return settings.Resolution; });
            m_getPulseWidth = new GetSetting(
                delegate(OtdrSettings settings)
                { return settings.PulseWidth; });
            m_getAveragingTime = new GetSetting(
                delegate(OtdrSettings settings)
                { return settings.AveragingTime; });
            m_getLossThreshold = new GetSetting(
                delegate(OtdrSettings settings)
                { return settings.LossThreshold; });
            m_getEndThreshold = new GetSetting(
                delegate(OtdrSettings settings)
                { return settings.EndThreshold; });

            m_getRangeMode = new GetSettingMode(
                delegate(OtdrSettings settings)
                { return settings.RangeMode; });
            m_getResolutionMode = new GetSettingMode(
                delegate(OtdrSettings settings)
                { return settings.ResolutionMode; });
            m_getPulseWidthMode = new GetSettingMode(
                delegate(OtdrSettings settings)
                { return settings.PulseWidthMode; });
            m_getAveragingTimeMode = new GetSettingMode(
                delegate(OtdrSettings settings)
                { return settings.AveragingTimeMode; });
            m_getLossThresholdMode = new GetSettingMode(
                delegate(OtdrSettings settings)
                { return settings.LossThresholdMode; });
            m_getEndThresholdMode = new GetSettingMode(
                delegate(OtdrSettings settings)
                { return settings.EndThresholdMode; });

            // Used by rows that add no suffix to their values. OtdrSettingsRow appends nothing
            // when this returns an empty string.
            m_getBlankText = new GetExtraText(
                delegate (OtdrSettings settings)
                { return ""; });

            m_getPulseWidthGainText = new GetExtraText(
                delegate (OtdrSettings settings)
                {
                    // The && stops at the null test, so the int cast runs only when a gain is
                    // present. A gain whose int value is 0 or less gives "", and the cell then
                    // shows only the pulse width.
                    return ((null != settings.PulseWidthGain) && 
                            (0 < (int)settings.PulseWidthGain)) ?
                                String.Format(" +{0}", (DataString.Text(settings.PulseWidthGain, true, false))) :
                                "";
                });
        }

        #endregion Constructors

        #region Click Handlers

        /// <summary>
        /// The order matters. Clearing comes first, so a column or row that gets no data stays
        /// blank instead of showing sample text such as "1475 nm" or "0.10 dB".
        /// </summary>
        private void OtdrSettingsForm_Load(object sender, EventArgs e)
        {
            HideOtdrSettingsControls();
            HideLaunchCompControls();
            HidePonControls();

            groupPanel1.Text = Txt.OTDR_SETTING;
            groupPanel2.Text = Txt.LAUNCH_COMPENSATION;
            // groupPanel3 takes the same title as groupPanel1. It starts hidden, and only
            // DisplayPonSettings shows it, once it finds splitter or bend data.
            groupPanel3.Text = Txt.OTDR_SETTING;
            groupPanel3.Visible = false;

            DisplayOtdrSettings();
            DisplayLaunchCompensationSettings();
            DisplayPonSettings();
        }

        #endregion Click Handlers


        #region Methods

        /// <summary>
        /// Reads splitter and macrobend data only from the first settings item. It shows at most
        /// three of each and places the bend section directly under whatever splitter rows were
        /// written.
        /// </summary>
        private void DisplayPonSettings()
        {
            List<OtdrSettings> settingsList = m_otdrTest.GetSettingsList();
            if ((null == settingsList) ||
                (0 == settingsList.Count) ||
                (null == settingsList[0]))
            {
                return;
            }
            List<OtdrSettings.SplitterRatio> splitterList = settingsList[0].SplitterRatioList;
            List<OtdrSettings.MacrobendThreshold> bendList = settingsList[0].MacrobendThresholdList;
            // Returns only when both lists are null or empty. If just one list has entries, the
            // method goes on and fills that section alone.
            if ((null == splitterList) ||
                (0 == splitterList.Count))
            {
                if ((null == bendList) ||
                     (0 == bendList.Count))
                {
                    return;
                }
            }

            // Groups a heading label with three name/value label pairs so that a whole section can
            // be filled and moved as one.
            PonLabels splitters = new PonLabels(labelSplitSettings);
            splitters.names = new LabelX[] { labelSplitter1, labelSplitter2, labelSplitter3 };
            splitters.values = new LabelX[] { labelSplitRatio1, labelSplitRatio2, labelSplitRatio3 };
            PonLabels bends = new PonLabels(labelMacrobends);
            bends.names = new LabelX[] { labelBendWL1, labelBendWL2, labelBendWL3 };
            bends.values = new LabelX[] { labelBendThresh1, labelBendThresh2, labelBendThresh3 };

            // Starts at the splitter heading. With no splitters, the bend section moves up into
            // the space the splitter section would have used.
            int nextTop = labelSplitSettings.Top;
            if ((null != splitterList) &&
                (0 < splitterList.Count))
            {
                splitters.settingGroupName.Text = Txt.SPLITTER_SETTINGS;
                for (int s = 0; ((s < splitterList.Count) && (s < 3)); s++)
                {
                    splitters.names[s].Text = String.Format(Txt.SPLITTER_NUMBER, (s + 1));
                    splitters.values[s].Text = EnumString.Text(splitterList[s]);
                    // Puts the next section just under the last splitter row. With the designer
                    // layout and two splitters, labelSplitter2.Top is 36, so nextTop becomes 55.
                    nextTop = splitters.names[s].Top + 19;
                }

                groupPanel3.Visible = true;
            }
            if ((null != bendList) &&
                (0 < bendList.Count))
            {
                // Moves the detection line to nextTop, and the line below it starts at its Bottom
                // + 1. For example, Top 55 with height 14 gives Bottom 69, so nextTop is 70.
                labelBendDetection.Top = nextTop;
                labelBendDetection.Text =
                    String.Format("{0}:   {1}", Txt.MACROBEND_DETECTION,
                    (settingsList[0].MacrobendDetectionEnabled ? Txt.ENABLED : Txt.DISABLED));
                nextTop = labelBendDetection.Bottom + 1;

                // The threshold labels move even when detection is disabled. Their text is set
                // only when it is enabled, so in the disabled case they stay blank from Load and
                // only the detection line shows.
                bends.SetTop(nextTop);
                if (settingsList[0].MacrobendDetectionEnabled)
                {
                    bends.settingGroupName.Text = Txt.MACROBEND_THRESHOLDS;
                    for (int b = 0; ((b < bendList.Count) && (b < 3)); b++)
                    {
                        // The bend wavelength fills the name column and the threshold parameter
                        // fills the value column, for each of up to three entries.
                        bends.names[b].Text = EnumString.Text(bendList[b].bendWavelength);
                        bends.values[b].Text = DataString.Text(bendList[b].thresholdParam, true);
                    }
                }

                groupPanel3.Visible = true;
            }
        }


        /// <summary>
        /// Returns at once when there are no settings. Otherwise each OtdrSettingsRow call writes a
        /// row only if some item has valid data for it. The row counter advances only on success,
        /// so rows move up: if no item has a valid resolution, pulse width lands in the row the
        /// designer placed for resolution.
        /// </summary>
        private void DisplayOtdrSettings()
        {
            List<OtdrSettings> settingsList = m_otdrTest.GetSettingsList();
            if ((null == settingsList) ||
                0 == (settingsList.Count))
            {
                return;
            }

            // The test type comes from the first settings item only.
            lblTestType.Text = EnumString.Text(settingsList[0].TestType);

            DisplayWavelengths();

            // The sub-routine below encapsulates the same set(s) of instructions
            // related to specific settings that have similar properties and
            // parameters.
            //
            // This is done for ease of code maintenance.

            SettingsLabels lbls = new SettingsLabels();
            // Index i in names is the heading of row i, and it shares that row index with every
            // column in wlValues.
            lbls.names = new LabelX[] { lblRange, lblResolution, lblPulseWidthA, lblPulseWidthB,
                                             lblAvgTime, lblThreshold, lblEndThreshold };
            // The outer index is the column, where the w-th settings item and the w-th wavelength
            // are shown. The inner index is the row, in the same order as names.
            lbls.wlValues = new LabelX[][] { new LabelX[] { lblRange1, lblResolution1, lblPulseWidthA1, lblPulseWidthB1,
                                            lblAvgTime1, lblThreshold1, lblEndThreshold1 },
                                      new LabelX[] { lblRange2, lblResolution2, lblPulseWidthA2, lblPulseWidthB2,
                                            lblAvgTime2, lblThreshold2, lblEndThreshold2 },
                                      new LabelX[] { lblRange3, lblResolution3, lblPulseWidthA3, lblPulseWidthB3,
                                            lblAvgTime3, lblThreshold3, lblEndThreshold3 },
                                      new LabelX[] { lblRange4, lblResolution4, lblPulseWidthA4, lblPulseWidthB4,
                                            lblAvgTime4, lblThreshold4, lblEndThreshold4 } };
            // The next free row. Each of the seven calls can use at most one row, so it never goes
            // past the seven slots.
            int row = 0;
            // Range and resolution pass lengthUnits true. This converts their values through
            // UnitMgr.LengthParam before the validity checks.
            if(OtdrSettingsRow(lbls, row,
                               Txt.RANGE,
                               settingsList,
                               m_getRangeMode,
                               m_getRange, m_getBlankText,
                               true))
            {
                row++;
            }
            if(OtdrSettingsRow(lbls, row,
                               Txt.RESOLUTION,
                               settingsList,
                               m_getResolutionMode,
                               m_getResolution, m_getBlankText,
                               true))
            {
                row++;
            }
            // Pulse width can take two rows. This one takes settings whose mode is Auto or
            // NotSet, and the next one takes Manual.
            if(OtdrSettingsRow(lbls, row,
                               Txt.PULSE_WIDTH,
                               settingsList,
                               m_getPulseWidthMode,
                               m_getPulseWidth,
                               m_getPulseWidthGainText,
                               false,
                               OtdrSettings.OtdrMode.Auto))
            {
                row++;
            }
            // This is the Manual pass for pulse width. Items in Auto or NotSet mode become empty
            // cells here, and if no item is Manual the call writes nothing and row does not move.
            if(OtdrSettingsRow(lbls, row,
                               Txt.PULSE_WIDTH,
                               settingsList,
                               m_getPulseWidthMode,
                               m_getPulseWidth,
                               m_getPulseWidthGainText,
                               false,
                               OtdrSettings.OtdrMode.Manual))
            {
                row++;
            }
            // The last three rows use the default NotSet filter, so items of any mode are accepted
            // and their values are not converted to length units.
            if(OtdrSettingsRow(lbls, row,
                               Txt.AVERAGING_TIME,
                               settingsList,
                               m_getAveragingTimeMode,
                               m_getAveragingTime, m_getBlankText))
            {
                row++;
            }
            if(OtdrSettingsRow(lbls, row,
                               Txt.LOSS_THRESH,
                               settingsList,
                               m_getLossThresholdMode,
                               m_getLossThreshold, m_getBlankText))
            {
                row++;
            }
            if(OtdrSettingsRow(lbls, row,
                               Txt.END_THRESHOLD,
                               settingsList,
                               m_getEndThresholdMode,
                               m_getEndThreshold, m_getBlankText))
            {
                row++;
            }
        }

        /// <summary>
        /// Fills at most four wavelength headers. Headers past the test's wavelength count keep the
        /// empty text set on Load.
        /// </summary>
        private void DisplayWavelengths()
        {
            LabelX[] wlLabels = { lblWL1, lblWL2, lblWL3, lblWL4 };

            for (int w = 0; ((w < m_otdrTest.GetWavelengthCount()) && (w < 4)); w++)
            {
                // The wavelength is cast to int before "nm" is added, so the header shows a whole
                // number.
                wlLabels[w].Text = String.Format("{0} nm", (int)m_otdrTest.GetWavelength(w));
            }
        }

        /// <summary>
        /// Builds one entry per settings item, keeping list index w in step with column w. It
        /// writes the row heading and the cells only if at least one item passed. It returns true
        /// when it wrote the row, so the caller can advance to the next row.
        /// </summary>
        private bool OtdrSettingsRow(SettingsLabels labels, int row, String settingName,
                                     List<OtdrSettings> settingsList,
                                     GetSettingMode getSettingsMode, GetSetting getSettingsParam,
                                     GetExtraText getExtraText,
                                     bool lengthUnits = false,
                                     OtdrSettings.OtdrMode modeFilter = OtdrSettings.OtdrMode.NotSet)
        {
            bool retVal = false;

            List<MeasParam> measParams = new List<MeasParam>();
            List<String> extraTextValues = new List<String>();

            OtdrSettings.OtdrMode opMode = OtdrSettings.OtdrMode.NotSet;
            foreach (OtdrSettings set in settingsList)
            {
                MeasParam setParam = getSettingsParam(set);
                if (lengthUnits)
                {
                    // The conversion happens before the null and validity tests, so those tests
                    // check the converted value.
                    setParam = UnitMgr.LengthParam(setParam);
                }
                // An item that is null, invalid or NaN still adds a null entry below. This keeps
                // later items lined up with their columns.
                if ((null != setParam) &&
                    (setParam.IsValid) &&
                    (!Double.IsNaN(setParam.Value)))
                {
                    // A NotSet filter accepts every mode. A setting whose own mode is NotSet is
                    // treated as Auto.
                    if ((OtdrSettings.OtdrMode.NotSet == modeFilter) ||
                        (getSettingsMode(set) == modeFilter) ||
                        ((OtdrSettings.OtdrMode.NotSet == getSettingsMode(set)) &&
                         (OtdrSettings.OtdrMode.Auto == modeFilter)))
                    {
                        retVal = true;

                        // The value and its extra text are added together, so both lists keep the
                        // same index for each item.
                        measParams.Add(setParam);
                        extraTextValues.Add(getExtraText(set));
                        // The mode suffix comes from the first matching item only. If that mode is
                        // NotSet, the name gets no suffix.
                        if (OtdrSettings.OtdrMode.NotSet == opMode)
                        {
                            opMode = getSettingsMode(set);
                        }
                    }
                    else
                    {
                        // An item whose mode does not match the filter gets a null entry too, so
                        // its cell is left untouched.
                        measParams.Add(null);
                        extraTextValues.Add("");
                    }
                }
                else
                {
                    measParams.Add(null);
                    extraTextValues.Add("");
                }
            }

            if (retVal)
            {
                // Adds the first matching item's mode in brackets, for example a setting name
                // followed by the EnumString text of Manual. No suffix is added when that mode is
                // NotSet.
                if (OtdrSettings.OtdrMode.NotSet != opMode)
                {
                    settingName += String.Format(" ({0})", EnumString.Text(opMode));
                }
                labels.names[row].Text = settingName;
                // Only as many columns as there are label columns are written. Any settings items
                // past the fourth are ignored.
                for (int w = 0; ((w < measParams.Count) && (w < labels.wlValues.Length)); w++)
                {
                    LabelX[] colLabels = labels.wlValues[w];
                    MeasParam val = measParams[w];
                    if (null != val)
                    {
                        // The extra text, such as the pulse width gain suffix, is added after the
                        // formatted value in the same cell.
                        String valText = DataString.Text(val, true, false);
                        String extra = extraTextValues[w];
                        if (!String.IsNullOrEmpty(extra))
                        {
                            valText += extra;
                        }
                        colLabels[row].Text = valText;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// The first label always gets the compensation type. Other lines appear only when
        /// compensation is not NoComp, and each one takes the next free label only if its text is
        /// not empty, so lines move up to close gaps. The type line plus at most four more fills
        /// exactly the five labels.
        /// </summary>
        private void DisplayLaunchCompensationSettings()
        {
            LabelX[] launchCompLabels = { labelX1, labelX2, labelX3, labelX4, labelX5 };
            int launchComLine = 0;

            launchCompLabels[launchComLine].Text = DataString.OtdrCompTypeText(m_otdrTest);
            launchComLine++;
            if (OtdrTest.Compensation.NoComp != m_otdrTest.CompensationType)
            {
                String launchTailType = DataString.OtdrLaunchFiberTypeText(m_otdrTest, true);
                if (launchTailType != "")
                {
                    launchCompLabels[launchComLine].Text = launchTailType;
                    launchComLine++;
                }

                bool manualEntry = m_otdrTest.LaunchLengthManuallyEntered;
                String length = DataString.OtdrLaunchLengthText(m_otdrTest, true, true);
                if (length != "")
                {
                    launchCompLabels[launchComLine].Text = length;
                    launchComLine++;
                }

                String tailLength = DataString.OtdrTailLengthText(m_otdrTest, true, true);
                if (tailLength != "")
                {
                    launchCompLabels[launchComLine].Text = tailLength;
                    launchComLine++;
                }

                String date = DataString.OtdrCompDateText(m_otdrTest, true);
                if (date != "")
                {
                    launchCompLabels[launchComLine].Text = date;
                    launchComLine++;
                }
            }
        }

        /// <summary>
        /// Sets every settings label, headings included, to empty so that only values written later
        /// by the Display methods are shown.
        /// </summary>
        private void HideOtdrSettingsControls()
        {
            lblAvgTime.Text = "";
            lblAvgTime1.Text = "";
            lblAvgTime2.Text = "";
            lblAvgTime3.Text = "";
            lblAvgTime4.Text = "";
            lblTestType.Text = "";
            lblPulseWidthA.Text = "";
            lblPulseWidthA1.Text = "";
            lblPulseWidthA2.Text = "";
            lblPulseWidthA3.Text = "";
            lblPulseWidthA4.Text = "";
            lblPulseWidthB.Text = "";
            lblPulseWidthB1.Text = "";
            lblPulseWidthB2.Text = "";
            lblPulseWidthB3.Text = "";
            lblPulseWidthB4.Text = "";
            lblRange.Text = "";
            lblRange1.Text = "";
            lblRange2.Text = "";
            lblRange3.Text = "";
            lblRange4.Text = "";
            lblResolution.Text = "";
            lblResolution1.Text = "";
            lblResolution2.Text = "";
            lblResolution3.Text = "";
            lblResolution4.Text = "";
            lblThreshold.Text = "";
            lblThreshold1.Text = "";
            lblThreshold2.Text = "";
            lblThreshold3.Text = "";
            lblThreshold4.Text = "";
            lblEndThreshold.Text = "";
            lblEndThreshold1.Text = "";
            lblEndThreshold2.Text = "";
            lblEndThreshold3.Text = "";
            lblEndThreshold4.Text = "";
            lblTestType.Text = "";
            lblWL1.Text = "";
            lblWL2.Text = "";
            lblWL3.Text = "";
            lblWL4.Text = "";
        }

        private void HideLaunchCompControls()
        {
            labelX1.Text = "";
            labelX2.Text = "";
            labelX3.Text = "";
            labelX4.Text = "";
            labelX5.Text = "";
        }

        /// <summary>
        /// Clears both parts of groupPanel3. DisplayPonSettings then fills only the sections that
        /// have data.
        /// </summary>
        private void HidePonControls()
        {
            HideSplitterControls();
            HideBendControls();
        }

        private void HideSplitterControls()
        {
            labelSplitSettings.Text = "";
            labelSplitter1.Text = "";
            labelSplitter2.Text = "";
            labelSplitter3.Text = "";
            labelSplitRatio1.Text = "";
            labelSplitRatio2.Text = "";
            labelSplitRatio3.Text = "";
        }

        private void HideBendControls()
        {
            labelBendDetection.Text = "";
            labelMacrobends.Text = "";
            labelBendWL1.Text = "";
            labelBendWL2.Text = "";
            labelBendWL3.Text = "";
            labelBendThresh1.Text = "";
            labelBendThresh2.Text = "";
            labelBendThresh3.Text = "";
        }

        /// <summary>
        /// Index i of names pairs with index i of values. The heading is passed in the constructor,
        /// and the caller must set both arrays before calling SetTop.
        /// </summary>
        class PonLabels
        {
            public DevComponents.DotNetBar.LabelX settingGroupName;
            public DevComponents.DotNetBar.LabelX[] names;
            public DevComponents.DotNetBar.LabelX[] values;
            
            public PonLabels(DevComponents.DotNetBar.LabelX settingGrouNameLabel)
            {
                this.settingGroupName = settingGrouNameLabel;
            }

            /// <summary>
            /// Moves the heading to newTop and shifts every name and value label by the same
            /// offset, which keeps their spacing. For example, moving labelMacrobends from 87 to 70
            /// gives an offset of -17, so labelBendWL1 goes from 103 to 86. Nothing happens if the
            /// heading is null.
            /// </summary>
            public void SetTop(int newTop)
            {
                if (null != this.settingGroupName)
                {
                    int offset = newTop - this.settingGroupName.Top;
                    this.settingGroupName.Top = newTop;
                    foreach (LabelX lx in this.names)
                    {
                        if (null != lx)
                        {
                            lx.Top += offset;
                        }
                    }
                    foreach (LabelX lx in this.values)
                    {
                        if (null != lx)
                        {
                            lx.Top += offset;
                        }
                    }
                }
            }
        }

        #endregion Methods

        // Members used with LabelX objects
        private delegate String GetExtraText(OtdrSettings settings);

        /// <summary>
        /// All these delegates are set once in the constructor and only read afterwards, by
        /// DisplayOtdrSettings.
        /// </summary>
        private GetSetting m_getRange;
        private GetSetting m_getResolution;
        private GetSetting m_getPulseWidth;
        private GetSetting m_getAveragingTime;
        private GetSetting m_getLossThreshold;
        private GetSetting m_getEndThreshold;
        private GetSettingMode m_getRangeMode;
        private GetSettingMode m_getResolutionMode;
        private GetSettingMode m_getPulseWidthMode;
        private GetSettingMode m_getAveragingTimeMode;
        private GetSettingMode m_getLossThresholdMode;
        private GetSettingMode m_getEndThresholdMode;
        private GetExtraText m_getBlankText;
        private GetExtraText m_getPulseWidthGainText;

        // Members used with LW data objects
        private OtdrTest m_otdrTest;
        /// <summary>
        /// names is the heading column. wlValues[column][row] is a value cell, and OtdrSettingsRow
        /// relies on the two sharing the same row index.
        /// </summary>
        private struct SettingsLabels
        {
            public LabelX[] names;
            public LabelX[][] wlValues;
        }
    }
}
