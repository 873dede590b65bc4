/*
 * Fills an OTDR results panel for one test with up to four measurement groups, each spread over up
 * to four wavelength columns. On load, every value label is blanked first. Each group's
 * measurements are then fetched from the test and passed to DisplayMeasurement, which writes a
 * status line and then calls DisplayRow for the measured, limit and margin rows, using extractor
 * delegates built in the constructor. A group or row with nothing to show is skipped, and the next
 * one moves up into its labels, so the layout packs upward and its headings are rewritten to
 * match.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Read-only results view; it holds no state beyond the test it was built with and the label
    /// references set up by the designer code.
    /// </summary>
    public class OtdrFiberResultsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of every value shown; the load handler and the warnings button both read it, and
        /// neither checks it for null after the title line.
        /// </summary>
        OtdrTest m_otdrTest;

        /// <summary>
        /// Designer container; Dispose releases it.
        /// </summary>
        IContainer components;
        DevComponents.DotNetBar.PanelEx panelEx1;
        DevComponents.DotNetBar.Controls.GroupPanel gpFibResults;
        LabelX lblLenLimMin;
        LabelX lblLenLimMax;
        LabelX lblLenMeas;
        LabelX lblLossLimMin1;
        LabelX lblLossLimMax1;
        LabelX lblLossMeas1;
        LabelX lblLossStat1;
        LabelX lblLossLimMin;
        LabelX lblLossLimMax;
        LabelX lblLossMeas;
        LabelX lblLenLimMin1;
        LabelX lblLenLimMax1;
        LabelX lblLenMeas1;
        LabelX lblLenStat1;
        LabelX lblLossWL1;
        LabelX lblOrlLimMin2;
        LabelX lblOrlLimMax2;
        LabelX lblOrlMeas2;
        LabelX lblOrlStat2;
        LabelX lblOrlLimMin1;
        LabelX lblOrlLimMax1;
        LabelX lblOrlMeas1;
        LabelX lblOrlStat1;
        LabelX lblOrlLimMin;
        LabelX lblOrlLimMax;
        LabelX lblOrlMeas;
        LabelX lblLossWL2;
        LabelX lblLossLimMin2;
        LabelX lblLossLimMax2;
        LabelX lblLossMeas2;
        LabelX lblLossStat2;
        TabControlPanel tabControlPanel1;
        LabelX lblAcLimMin2;
        LabelX lblAcLimMax2;
        LabelX lblAcMeas2;
        LabelX lblAcStat2;
        LabelX lblAcLimMin1;
        LabelX lblAcLimMax1;
        LabelX lblAcMeas1;
        LabelX lblAcStat1;
        LabelX lblAcLimMin;
        LabelX lblAcLimMax;
        LabelX lblAcMeas;
        LabelX lblAcName;
        LabelX lblOrlName;
        LabelX lblLossName;
        LabelX lblLenName;
        ButtonX buttonX1ShowWarns;
        LabelX lblLossMargin2;
        LabelX lblLossMargin1;
        LabelX lblLossMargin;
        LabelX lblOrlMeas4;
        LabelX lblOrlLimMax4;
        LabelX lblOrlLimMin4;
        LabelX lblOrlStat4;
        LabelX lblAcLimMin4;
        LabelX lblAcLimMax4;
        LabelX lblAcMeas4;
        LabelX lblAcStat4;
        LabelX lblLossMargin4;
        LabelX lblLossLimMin4;
        LabelX lblLossLimMax4;
        LabelX lblLossMeas4;
        LabelX lblLossStat4;
        LabelX lblLossWL4;
        LabelX lblOrlMeas3;
        LabelX lblOrlLimMax3;
        LabelX lblOrlLimMin3;
        LabelX lblOrlStat3;
        LabelX lblAcLimMin3;
        LabelX lblAcLimMax3;
        LabelX lblAcMeas3;
        LabelX lblAcStat3;
        LabelX lblLossMargin3;
        LabelX lblLossLimMin3;
        LabelX lblLossLimMax3;
        LabelX lblLossMeas3;
        LabelX lblLossStat3;
        LabelX lblLossWL3;
        LabelX lblSegmentStop;
        LabelX lblSegmentStart;

        /// <summary>
        /// Per-cell extractors passed to DisplayRow; each returns null when its part of a
        /// measurement should leave the cell blank.
        /// </summary>
        ExtractMeasParam m_extractMeasured;
        ExtractMeasParam m_extractLimitMax;
        ExtractMeasParam m_extractLimitMin;
        ExtractMeasParam m_extractMargin;

        public OtdrFiberResultsForm(OtdrTest otdrTest)
        {
            m_otdrTest = otdrTest;

            // Same acceptance rule as the first loop of DisplayMeasurement: the measured value is
            // shown if it is valid, or if the measurement carries a set and valid status even
            // though the value itself is not valid.
            m_extractMeasured =
                (sm) =>
                {
                    if (sm != null && sm.Measured != null
                        && (sm.Measured.IsValid || EnumMapper.IsSetAndValid(sm.Status)))
                        return sm.Measured;
                    else
                        return null;
                };

            // Limits and margin are shown only when the parameter itself is valid; a status does
            // not rescue them.
            m_extractLimitMax =
                (sm) =>
                {
                    if (sm != null && sm.LimitHi != null && sm.LimitHi.IsValid)
                        return sm.LimitHi;
                    else
                        return null;
                };

            m_extractLimitMin =
                (sm) =>
                {
                    if (sm != null && sm.LimitLo != null && sm.LimitLo.IsValid)
                        return sm.LimitLo;
                    else
                        return null;
                };

            m_extractMargin =
                (sm) =>
                {
                    if (sm != null && sm.Margin != null && sm.Margin.IsValid)
                        return sm.Margin;
                    else
                        return null;
                };

            // The delegates are assigned before InitializeComponent, and all of them are ready
            // before the Load event can run.
            InitializeComponent();
        }

        private void OtdrFiberResults_Load(object sender, EventArgs e)
        {
            // Clears the designer's sample texts so that only slots filled below show anything.
            HideFiberResultsControls();

            // The group title depends on whether the test covers a span; a null test falls back to
            // the overall heading.
            gpFibResults.Text = (m_otdrTest != null && m_otdrTest.IsSpan) ? Txt.SPAN_RESULTS : Txt.OVERALL_RES;

            // Four label slots in layout order from top to bottom. The measurements are placed
            // into these slots in the order they are found, which is not necessarily the slot
            // whose label names they match.
            MeasurementLabels[] labels = new MeasurementLabels[]
            {
                new MeasurementLabels()
                {
                    // The first slot has one column: its wlValues holds lblLenStat1 and then three
                    // nulls.
                    status = new RowLabels(lblLenName, lblLenStat1),
                    measured = new RowLabels(lblLenMeas, lblLenMeas1),
                    limitMax = new RowLabels(lblLenLimMax, lblLenLimMax1),
                    limitMin = new RowLabels(lblLenLimMin, lblLenLimMin1),
                    margin = new RowLabels(null, null)
                },
                new MeasurementLabels()
                {
                    status = new RowLabels(lblLossName, lblLossStat1, lblLossStat2, lblLossStat3, lblLossStat4),
                    measured = new RowLabels(lblLossMeas, lblLossMeas1, lblLossMeas2, lblLossMeas3, lblLossMeas4),
                    limitMax = new RowLabels(lblLossLimMax, lblLossLimMax1, lblLossLimMax2, lblLossLimMax3, lblLossLimMax4),
                    limitMin = new RowLabels(lblLossLimMin, lblLossLimMin1, lblLossLimMin2, lblLossLimMin3, lblLossLimMin4),
                    margin = new RowLabels(lblLossMargin, lblLossMargin1, lblLossMargin2, lblLossMargin3, lblLossMargin4)
                },
                new MeasurementLabels()
                {
                    status = new RowLabels(lblAcName, lblAcStat1, lblAcStat2, lblAcStat3, lblAcStat4),
                    measured = new RowLabels(lblAcMeas, lblAcMeas1, lblAcMeas2, lblAcMeas3, lblAcMeas4),
                    limitMax = new RowLabels(lblAcLimMax, lblAcLimMax1, lblAcLimMax2, lblAcLimMax3, lblAcLimMax4),
                    limitMin = new RowLabels(lblAcLimMin, lblAcLimMin1, lblAcLimMin2, lblAcLimMin3, lblAcLimMin4),
                    margin = new RowLabels(null, null)
                },
                new MeasurementLabels()
                {
                    status = new RowLabels(lblOrlName, lblOrlStat1, lblOrlStat2, lblOrlStat3, lblOrlStat4),
                    measured = new RowLabels(lblOrlMeas, lblOrlMeas1, lblOrlMeas2, lblOrlMeas3, lblOrlMeas4),
                    limitMax = new RowLabels(lblOrlLimMax, lblOrlLimMax1, lblOrlLimMax2, lblOrlLimMax3, lblOrlLimMax4),
                    limitMin = new RowLabels(lblOrlLimMin, lblOrlLimMin1, lblOrlLimMin2, lblOrlLimMin3, lblOrlLimMin4),
                    margin = new RowLabels(null, null)
                }
            };

            // Warnings button display.
            if (m_otdrTest.GetWarningCount() > 0)
            {
                // The button's default visibility is kept and only its caption is localized.
                buttonX1ShowWarns.Text = Txt.WARNINGS_SHOW;
            }
            else
            {
                // With zero warnings the button is hidden, so the click handler never runs on an
                // empty list.
                buttonX1ShowWarns.Visible = false;
            }

            DisplayWavelengthValues();

            // i is the next free slot. It advances after length whether or not length was shown,
            // so loss always lands in slot 1.
            int i = 0;
            List<SingleMeasurement> msmts = m_otdrTest.GetOverallLengtheMeasurements();
            DisplayMeasurement(labels[i], Txt.LEN_CHOICE_PNT, msmts, true);
            i++;

            msmts = m_otdrTest.GetOverallLossMeasurements();
            if (DisplayMeasurement(labels[i], Txt.LOSS_PNT, msmts, false))
                i++;

            // ORL goes into whichever slot is free. Example: loss shown, so i=2 and ORL fills the
            // labels laid out for attenuation coefficient, with the name label rewritten to the
            // ORL text. If loss was empty, i stays 1 and ORL takes the loss labels instead.
            msmts = m_otdrTest.GetOrlMeasurements();
            if (DisplayMeasurement(labels[i], Txt.ORL, msmts, false))
                i++;

            msmts = m_otdrTest.GetAttenCoeffMeasurements();
            if (DisplayMeasurement(labels[i], Txt.ATTN_COEFF_ABBRV, msmts, false))
                i++;

            // Segment start and stop are written only for span tests; otherwise they stay blank
            // from HideFiberResultsControls.
            if (m_otdrTest.IsSpan)
            {
                OtdrSpanLocation loc = m_otdrTest.SpanLocation;
                MeasParam start = loc.Start;
                MeasParam stop = loc.Stop;

                // The span endpoints are converted to the user's length units before formatting,
                // as length rows are in DisplayRow.
                lblSegmentStart.Text = String.Format(Txt.SPAN_START_FORMATTED, DataString.Text(UnitMgr.LengthParam(start), true));
                lblSegmentStop.Text = String.Format(Txt.SPAN_STOP_FORMATTED, DataString.Text(UnitMgr.LengthParam(stop), true));
            }
        }

        /// <summary>
        /// Fills the four column headers from wavelength indexes 0 to 3; the same headers serve
        /// every group.
        /// </summary>
        private void DisplayWavelengthValues()
        {
            int wl1 = (int)m_otdrTest.GetWavelength(0);
            int wl2 = (int)m_otdrTest.GetWavelength(1);
            int wl3 = (int)m_otdrTest.GetWavelength(2);
            int wl4 = (int)m_otdrTest.GetWavelength(3);

            // Non-positive wavelengths give an empty header. Example: 1550.0 casts to 1550 and
            // shows "1550 nm", while 0 shows nothing.
            String sWl1 = wl1 > 0 ? wl1.ToString() + " nm" : "";
            String sWl2 = wl2 > 0 ? wl2.ToString() + " nm" : "";
            String sWl3 = wl3 > 0 ? wl3.ToString() + " nm" : "";
            String sWl4 = wl4 > 0 ? wl4.ToString() + " nm" : "";

            lblLossWL1.Text = sWl1;
            lblLossWL2.Text = sWl2;
            lblLossWL3.Text = sWl3;
            lblLossWL4.Text = sWl4;
        }

        /// <summary>
        /// Labels for one row: a name label plus up to four wavelength cells.
        /// </summary>
        private struct RowLabels
        {
            public LabelX name;
            /// <summary>
            /// wlValues and wl1..wl4 point at the same labels. DisplayRow and DisplayMeasurement
            /// index the array, while HideMsmtLineControls uses the named fields.
            /// </summary>
            public LabelX[] wlValues;
            public LabelX wl1;
            public LabelX wl2;
            public LabelX wl3;
            public LabelX wl4;

            /// <summary>
            /// Unused columns default to null; callers must not index past the columns they
            /// supplied.
            /// </summary>
            public RowLabels(LabelX _name, LabelX _wl1, LabelX _wl2=null, LabelX _wl3=null, LabelX _wl4=null)
            {
                name = _name;
                wlValues = new LabelX[4] { _wl1, _wl2, _wl3, _wl4 };
                wl1 = _wl1;
                wl2 = _wl2;
                wl3 = _wl3;
                wl4 = _wl4;
            }
        }

        /// <summary>
        /// Picks one parameter out of a measurement, or null when that cell should stay blank.
        /// </summary>
        private delegate MeasParam ExtractMeasParam(SingleMeasurement sm);

        /// <summary>
        /// One measurement group: a status row followed by value rows, in the order
        /// DisplayMeasurement fills them.
        /// </summary>
        private struct MeasurementLabels
        {
            public RowLabels status;
            public RowLabels measured;
            public RowLabels limitMax;
            public RowLabels limitMin;
            public RowLabels margin;
        }

        /// <summary>
        /// Returns false without touching any label when no measurement in the list has a
        /// displayable measured value, so the caller can reuse the slot. Otherwise it fills the
        /// group and returns true.
        /// </summary>
        private bool DisplayMeasurement(MeasurementLabels labels,
                                        String msmtName,
                                        List<SingleMeasurement> msmts,
                                        bool isLength,
                                        bool showMargin = false)
        {
            bool ok = false;
            foreach (SingleMeasurement sm in msmts)
            {
                // Null entries and entries without a measured value are ignored rather than
                // failing the whole group.
                if (sm != null && sm.Measured != null)
                {
                    if (sm.Measured.IsValid || EnumMapper.IsSetAndValid(sm.Status))
                    {
                        EnumString.Text(sm.Units);
                        ok = true;
                    }
                }
            }

            // An empty list also ends here, because ok starts false.
            if (!ok)
                return false;

            // The group heading comes from the caller, not from the designer text, because the
            // slot may belong to a different measurement.
            labels.status.name.Text = msmtName;

            // Columns are capped at four. Where the list has fewer entries, the remaining status
            // cells keep their cleared text.
            for (int wlIndex = 0; wlIndex < msmts.Count && wlIndex < 4; wlIndex++ )
                DisplayStatus(labels.status.wlValues[wlIndex], msmts[wlIndex]);

            // Row slots pack upward. Each DisplayRow call writes into rows[index], and index
            // advances only when that row showed something.
            RowLabels[] rows = new RowLabels[4];
            rows[0] = labels.measured;
            rows[1] = labels.limitMax;
            rows[2] = labels.limitMin;
            rows[3] = labels.margin;

            // Example: measured values exist but no maximum limits. index stays at 1, so the
            // minimum limits are written into the limitMax labels under the LIMIT_MIN heading, and
            // the limitMin labels stay blank.
            int index = 0;
            if (DisplayRow(rows[index], Txt.VALUE, msmts, m_extractMeasured, isLength))
                index++;
            if (DisplayRow(rows[index], Txt.LIMIT_MAX, msmts, m_extractLimitMax, isLength))
                index++;
            if (DisplayRow(rows[index], Txt.LIMIT_MIN, msmts, m_extractLimitMin, isLength))
                index++;
            // The margin row is drawn only on request, into whatever row slot is next free.
            if (showMargin)
                DisplayRow(rows[index], Txt.MARGIN_PNT, msmts, m_extractMargin, isLength);

            return true;
        }

        /// <summary>
        /// Writes one row across the wavelength columns and sets its heading as "name (units)".
        /// Returns whether any column had a value, and leaves the heading blank when none did.
        /// </summary>
        private bool DisplayRow(RowLabels labels,
                                String paramName,
                                List<SingleMeasurement> msmts,
                                ExtractMeasParam extractParam,
                                bool isLength)
        {
            bool ok = false;

            // A zero value means no unit has been seen yet.
            MeasUnits units = new MeasUnits();
            List<MeasParam> mpList = new List<MeasParam>();
            for (int wlIndex = 0; wlIndex < msmts.Count && wlIndex < 4; wlIndex++)
            {
                MeasParam mp = extractParam(msmts[wlIndex]);
                if (mp != null)
                {
                    ok = true;

                    // Length values are converted to display length units before formatting, and
                    // the heading unit follows the converted value.
                    if (isLength)
                        mp = UnitMgr.LengthParam(mp);

                    labels.wlValues[wlIndex].Text = DataString.Text(mp);
                    // The heading takes the unit of the first column with a non-zero unit; later
                    // columns are assumed to match.
                    if (units == 0 && mp != null)
                        units = mp.Units;
                }
            }
            // Example: a parameter name with the units enum text in brackets.
            if(ok)
                labels.name.Text = String.Format("{0} ({1})", paramName, EnumString.Text(units));
            return ok;
        }

        /// <summary>
        /// Shows one measurement's pass or fail status text in its colour; a null label or
        /// measurement leaves the cell as it is.
        /// </summary>
        private void DisplayStatus(LabelX label, SingleMeasurement sm)
        {
            if (sm == null || label == null)
                return;

            if (EnumMapper.IsSetAndValid(sm.Status))
            {
                label.Text = EnumString.Text(sm.Status);
                // The colour is set only alongside a valid status; the blank branch leaves the
                // previous colour in place.
                label.ForeColor = StatusColor.RedBlueBlack(sm.Status);
            }
            else
                label.Text = "";
        }

        /// <summary>
        /// Blanks every value and heading label, including the wavelength header labels, which
        /// DisplayWavelengthValues refills. Margin labels for the other groups do not exist, so
        /// only loss margins are cleared.
        /// </summary>
        private void HideFiberResultsControls()
        {
            lblLenName.Text = "";
            lblLenStat1.Text = "";
            lblLenMeas.Text = "";
            lblLenMeas1.Text = "";
            lblLenLimMax.Text = "";
            lblLenLimMax1.Text = "";
            lblLenLimMin.Text = "";
            lblLenLimMin1.Text = "";

            // Cleared so that non-span tests show no segment bounds.
            lblSegmentStart.Text = "";
            lblSegmentStop.Text = "";

            lblLossName.Text = "";
            lblLossStat1.Text = "";
            lblLossStat2.Text = "";
            lblLossStat3.Text = "";
            lblLossStat4.Text = "";
            lblLossMeas.Text = "";
            lblLossMeas1.Text = "";
            lblLossMeas2.Text = "";
            lblLossMeas3.Text = "";
            lblLossMeas4.Text = "";
            lblLossLimMax.Text = "";
            lblLossLimMax1.Text = "";
            lblLossLimMax2.Text = "";
            lblLossLimMax3.Text = "";
            lblLossLimMax4.Text = "";
            lblLossLimMin.Text = "";
            lblLossLimMin1.Text = "";
            lblLossLimMin2.Text = "";
            lblLossLimMin3.Text = "";
            lblLossLimMin4.Text = "";
            lblLossMargin.Text = "";
            lblLossMargin1.Text = "";
            lblLossMargin2.Text = "";
            lblLossMargin3.Text = "";
            lblLossMargin4.Text = "";

            lblAcName.Text = "";
            lblAcStat1.Text = "";
            lblAcStat2.Text = "";
            lblAcStat3.Text = "";
            lblAcStat4.Text = "";
            lblAcMeas.Text = "";
            lblAcMeas1.Text = "";
            lblAcMeas2.Text = "";
            lblAcMeas3.Text = "";
            lblAcMeas4.Text = "";
            lblAcLimMax.Text = "";
            lblAcLimMax1.Text = "";
            lblAcLimMax2.Text = "";
            lblAcLimMax3.Text = "";
            lblAcLimMax4.Text = "";
            lblAcLimMin.Text = "";
            lblAcLimMin1.Text = "";
            lblAcLimMin2.Text = "";
            lblAcLimMin3.Text = "";
            lblAcLimMin4.Text = "";

            lblOrlName.Text = "";
            lblOrlStat1.Text = "";
            lblOrlStat2.Text = "";
            lblOrlStat3.Text = "";
            lblOrlStat4.Text = "";
            lblOrlMeas.Text = "";
            lblOrlMeas1.Text = "";
            lblOrlMeas2.Text = "";
            lblOrlMeas3.Text = "";
            lblOrlMeas4.Text = "";
            lblOrlLimMax.Text = "";
            lblOrlLimMax1.Text = "";
            lblOrlLimMax2.Text = "";
            lblOrlLimMax3.Text = "";
            lblOrlLimMax4.Text = "";
            lblOrlLimMin.Text = "";
            lblOrlLimMin1.Text = "";
            lblOrlLimMin2.Text = "";
            lblOrlLimMin3.Text = "";
            lblOrlLimMin4.Text = "";
        }

        /// <summary>
        /// Clears the status and value rows of one group but not its margin row.
        /// </summary>
        private void HideMsmtControls(MeasurementLabels ctrls)
        {
            HideMsmtLineControls(ctrls.status);
            HideMsmtLineControls(ctrls.measured);
            HideMsmtLineControls(ctrls.limitMax);
            HideMsmtLineControls(ctrls.limitMin);
        }

        /// <summary>
        /// Null checks let it take slots whose unused columns are null, such as the single-column
        /// length slot.
        /// </summary>
        private void HideMsmtLineControls(RowLabels lineCtrls)
        {
            if (lineCtrls.name != null) lineCtrls.name.Text = "";
            if (lineCtrls.wl1 != null) lineCtrls.wl1.Text = "";
            if (lineCtrls.wl2 != null) lineCtrls.wl2.Text = "";
            if (lineCtrls.wl3 != null) lineCtrls.wl3.Text = "";
            if (lineCtrls.wl4 != null) lineCtrls.wl4.Text = "";
        }

        /// <summary>
        /// Builds one line per warning, joined with CRLF. Example with two entries: "-&lt;fail&gt;:
        /// text1\r\n-&lt;warn&gt;: text2".
        /// </summary>
        private void buttonX1ShowWarns_Click(object sender, EventArgs e)
        {
            String allWarnings = "";
            for (int i = 0; i < m_otdrTest.GetWarningCount(); i++)
            {
                // The separator goes before every entry except the first, so there is no trailing
                // newline.
                if (i > 0)
                    allWarnings += "\r\n";
                String aWarning = EnumString.Text(m_otdrTest.GetWarning(i));
                // Each warning is tagged according to whether the test marks it as a failure.
                string prefix = m_otdrTest.IsFailWarning(i) ? Txt.FAIL_PNT : Txt.CAPWARN_PNT;
                allWarnings += "-" + prefix + ": " + aWarning;
            }

            String sHeader = Txt.WARNINGS;
            MyMessageBox.Show(allWarnings, sHeader);
        }

        /// <summary>
        /// Returns a list of the same length with invalid or null entries replaced by null, so
        /// column positions are kept. Returns null if the input is null or empty or if no entry is
        /// valid. Example: [valid, invalid] gives [valid, null].
        /// </summary>
        private List<MeasParam> ValidateMeasParams(List<MeasParam> measParams)
        {
            if (measParams != null && measParams.Count > 0)
            {
                List<MeasParam> validMeasParams = new List<MeasParam>();
                bool someValid = false;
                foreach (MeasParam mp in measParams)
                {
                    if (mp != null && mp.IsValid)
                    {
                        someValid = true;
                        validMeasParams.Add(mp);
                    }
                    else
                        validMeasParams.Add(null);
                }
                // An all-invalid list yields null rather than a list of nulls.
                if (someValid)
                    return validMeasParams;
            }
            return null;
        }

        /// <summary>
        /// Releases designer components only on explicit disposal, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX1ShowWarns = new DevComponents.DotNetBar.ButtonX();
            this.gpFibResults = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblSegmentStop = new DevComponents.DotNetBar.LabelX();
            this.lblSegmentStart = new DevComponents.DotNetBar.LabelX();
            this.lblOrlMeas4 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMax4 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMin4 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlStat4 = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMin4 = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMax4 = new DevComponents.DotNetBar.LabelX();
            this.lblAcMeas4 = new DevComponents.DotNetBar.LabelX();
            this.lblAcStat4 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMargin4 = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMin4 = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMax4 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMeas4 = new DevComponents.DotNetBar.LabelX();
            this.lblLossStat4 = new DevComponents.DotNetBar.LabelX();
            this.lblLossWL4 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlMeas3 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMax3 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMin3 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlStat3 = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMin3 = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMax3 = new DevComponents.DotNetBar.LabelX();
            this.lblAcMeas3 = new DevComponents.DotNetBar.LabelX();
            this.lblAcStat3 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMargin3 = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMin3 = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMax3 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMeas3 = new DevComponents.DotNetBar.LabelX();
            this.lblLossStat3 = new DevComponents.DotNetBar.LabelX();
            this.lblLossWL3 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMargin2 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMargin1 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMargin = new DevComponents.DotNetBar.LabelX();
            this.lblAcName = new DevComponents.DotNetBar.LabelX();
            this.lblOrlName = new DevComponents.DotNetBar.LabelX();
            this.lblLossName = new DevComponents.DotNetBar.LabelX();
            this.lblLossWL2 = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMin2 = new DevComponents.DotNetBar.LabelX();
            this.lblLenName = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMax2 = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMin2 = new DevComponents.DotNetBar.LabelX();
            this.lblAcMeas2 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMin = new DevComponents.DotNetBar.LabelX();
            this.lblAcStat2 = new DevComponents.DotNetBar.LabelX();
            this.lblLenLimMin1 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlStat2 = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMax2 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMax = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMin1 = new DevComponents.DotNetBar.LabelX();
            this.lblLenLimMax1 = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMax1 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMeas2 = new DevComponents.DotNetBar.LabelX();
            this.lblAcMeas1 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlMeas = new DevComponents.DotNetBar.LabelX();
            this.lblAcStat1 = new DevComponents.DotNetBar.LabelX();
            this.lblLenMeas1 = new DevComponents.DotNetBar.LabelX();
            this.lblLossStat2 = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMin = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMin1 = new DevComponents.DotNetBar.LabelX();
            this.lblAcLimMax = new DevComponents.DotNetBar.LabelX();
            this.lblLenStat1 = new DevComponents.DotNetBar.LabelX();
            this.lblAcMeas = new DevComponents.DotNetBar.LabelX();
            this.lblOrlMeas2 = new DevComponents.DotNetBar.LabelX();
            this.lblLossWL1 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMax1 = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMin1 = new DevComponents.DotNetBar.LabelX();
            this.lblLenLimMin = new DevComponents.DotNetBar.LabelX();
            this.lblOrlMeas1 = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMax1 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMax2 = new DevComponents.DotNetBar.LabelX();
            this.lblLenLimMax = new DevComponents.DotNetBar.LabelX();
            this.lblOrlStat1 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMeas1 = new DevComponents.DotNetBar.LabelX();
            this.lblOrlLimMin2 = new DevComponents.DotNetBar.LabelX();
            this.lblLenMeas = new DevComponents.DotNetBar.LabelX();
            this.lblLossStat1 = new DevComponents.DotNetBar.LabelX();
            this.lblLossMeas = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMax = new DevComponents.DotNetBar.LabelX();
            this.lblLossLimMin = new DevComponents.DotNetBar.LabelX();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx1.SuspendLayout();
            this.gpFibResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonX1ShowWarns);
            this.panelEx1.Controls.Add(this.gpFibResults);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(717, 370);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // buttonX1ShowWarns
            // 
            this.buttonX1ShowWarns.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1ShowWarns.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1ShowWarns.Location = new System.Drawing.Point(490, 21);
            this.buttonX1ShowWarns.Name = "buttonX1ShowWarns";
            this.buttonX1ShowWarns.Size = new System.Drawing.Size(178, 31);
            this.buttonX1ShowWarns.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1ShowWarns.TabIndex = 29;
            this.buttonX1ShowWarns.Text = "Show Warnings";
            this.buttonX1ShowWarns.Click += new System.EventHandler(this.buttonX1ShowWarns_Click);
            // 
            // gpFibResults
            // 
            this.gpFibResults.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFibResults.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpFibResults.Controls.Add(this.lblSegmentStop);
            this.gpFibResults.Controls.Add(this.lblSegmentStart);
            this.gpFibResults.Controls.Add(this.lblOrlMeas4);
            this.gpFibResults.Controls.Add(this.lblOrlLimMax4);
            this.gpFibResults.Controls.Add(this.lblOrlLimMin4);
            this.gpFibResults.Controls.Add(this.lblOrlStat4);
            this.gpFibResults.Controls.Add(this.lblAcLimMin4);
            this.gpFibResults.Controls.Add(this.lblAcLimMax4);
            this.gpFibResults.Controls.Add(this.lblAcMeas4);
            this.gpFibResults.Controls.Add(this.lblAcStat4);
            this.gpFibResults.Controls.Add(this.lblLossMargin4);
            this.gpFibResults.Controls.Add(this.lblLossLimMin4);
            this.gpFibResults.Controls.Add(this.lblLossLimMax4);
            this.gpFibResults.Controls.Add(this.lblLossMeas4);
            this.gpFibResults.Controls.Add(this.lblLossStat4);
            this.gpFibResults.Controls.Add(this.lblLossWL4);
            this.gpFibResults.Controls.Add(this.lblOrlMeas3);
            this.gpFibResults.Controls.Add(this.lblOrlLimMax3);
            this.gpFibResults.Controls.Add(this.lblOrlLimMin3);
            this.gpFibResults.Controls.Add(this.lblOrlStat3);
            this.gpFibResults.Controls.Add(this.lblAcLimMin3);
            this.gpFibResults.Controls.Add(this.lblAcLimMax3);
            this.gpFibResults.Controls.Add(this.lblAcMeas3);
            this.gpFibResults.Controls.Add(this.lblAcStat3);
            this.gpFibResults.Controls.Add(this.lblLossMargin3);
            this.gpFibResults.Controls.Add(this.lblLossLimMin3);
            this.gpFibResults.Controls.Add(this.lblLossLimMax3);
            this.gpFibResults.Controls.Add(this.lblLossMeas3);
            this.gpFibResults.Controls.Add(this.lblLossStat3);
            this.gpFibResults.Controls.Add(this.lblLossWL3);
            this.gpFibResults.Controls.Add(this.lblLossMargin2);
            this.gpFibResults.Controls.Add(this.lblLossMargin1);
            this.gpFibResults.Controls.Add(this.lblLossMargin);
            this.gpFibResults.Controls.Add(this.lblAcName);
            this.gpFibResults.Controls.Add(this.lblOrlName);
            this.gpFibResults.Controls.Add(this.lblLossName);
            this.gpFibResults.Controls.Add(this.lblLossWL2);
            this.gpFibResults.Controls.Add(this.lblAcLimMin2);
            this.gpFibResults.Controls.Add(this.lblLenName);
            this.gpFibResults.Controls.Add(this.lblAcLimMax2);
            this.gpFibResults.Controls.Add(this.lblLossLimMin2);
            this.gpFibResults.Controls.Add(this.lblAcMeas2);
            this.gpFibResults.Controls.Add(this.lblOrlLimMin);
            this.gpFibResults.Controls.Add(this.lblAcStat2);
            this.gpFibResults.Controls.Add(this.lblLenLimMin1);
            this.gpFibResults.Controls.Add(this.lblOrlStat2);
            this.gpFibResults.Controls.Add(this.lblLossLimMax2);
            this.gpFibResults.Controls.Add(this.lblOrlLimMax);
            this.gpFibResults.Controls.Add(this.lblAcLimMin1);
            this.gpFibResults.Controls.Add(this.lblLenLimMax1);
            this.gpFibResults.Controls.Add(this.lblAcLimMax1);
            this.gpFibResults.Controls.Add(this.lblLossMeas2);
            this.gpFibResults.Controls.Add(this.lblAcMeas1);
            this.gpFibResults.Controls.Add(this.lblOrlMeas);
            this.gpFibResults.Controls.Add(this.lblAcStat1);
            this.gpFibResults.Controls.Add(this.lblLenMeas1);
            this.gpFibResults.Controls.Add(this.lblLossStat2);
            this.gpFibResults.Controls.Add(this.lblAcLimMin);
            this.gpFibResults.Controls.Add(this.lblOrlLimMin1);
            this.gpFibResults.Controls.Add(this.lblAcLimMax);
            this.gpFibResults.Controls.Add(this.lblLenStat1);
            this.gpFibResults.Controls.Add(this.lblAcMeas);
            this.gpFibResults.Controls.Add(this.lblOrlMeas2);
            this.gpFibResults.Controls.Add(this.lblLossWL1);
            this.gpFibResults.Controls.Add(this.lblOrlLimMax1);
            this.gpFibResults.Controls.Add(this.lblLossLimMin1);
            this.gpFibResults.Controls.Add(this.lblLenLimMin);
            this.gpFibResults.Controls.Add(this.lblOrlMeas1);
            this.gpFibResults.Controls.Add(this.lblLossLimMax1);
            this.gpFibResults.Controls.Add(this.lblOrlLimMax2);
            this.gpFibResults.Controls.Add(this.lblLenLimMax);
            this.gpFibResults.Controls.Add(this.lblOrlStat1);
            this.gpFibResults.Controls.Add(this.lblLossMeas1);
            this.gpFibResults.Controls.Add(this.lblOrlLimMin2);
            this.gpFibResults.Controls.Add(this.lblLenMeas);
            this.gpFibResults.Controls.Add(this.lblLossStat1);
            this.gpFibResults.Controls.Add(this.lblLossMeas);
            this.gpFibResults.Controls.Add(this.lblLossLimMax);
            this.gpFibResults.Controls.Add(this.lblLossLimMin);
            this.gpFibResults.Location = new System.Drawing.Point(12, 13);
            this.gpFibResults.Name = "gpFibResults";
            this.gpFibResults.Size = new System.Drawing.Size(472, 346);
            // 
            // 
            // 
            this.gpFibResults.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpFibResults.Style.BackColorGradientAngle = 90;
            this.gpFibResults.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpFibResults.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFibResults.Style.BorderBottomWidth = 1;
            this.gpFibResults.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpFibResults.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFibResults.Style.BorderLeftWidth = 1;
            this.gpFibResults.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFibResults.Style.BorderRightWidth = 1;
            this.gpFibResults.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFibResults.Style.BorderTopWidth = 1;
            this.gpFibResults.Style.Class = "";
            this.gpFibResults.Style.CornerDiameter = 4;
            this.gpFibResults.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpFibResults.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpFibResults.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // 
            // 
            this.gpFibResults.StyleMouseDown.Class = "";
            this.gpFibResults.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpFibResults.StyleMouseOver.Class = "";
            this.gpFibResults.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpFibResults.TabIndex = 0;
            this.gpFibResults.Text = "Fiber Results";
            // 
            // lblSegmentStop
            // 
            this.lblSegmentStop.BackgroundStyle.Class = "";
            this.lblSegmentStop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSegmentStop.Location = new System.Drawing.Point(262, 23);
            this.lblSegmentStop.Name = "lblSegmentStop";
            this.lblSegmentStop.Size = new System.Drawing.Size(201, 16);
            this.lblSegmentStop.TabIndex = 69;
            this.lblSegmentStop.Text = "End of Segment:";
            // 
            // lblSegmentStart
            // 
            this.lblSegmentStart.BackgroundStyle.Class = "";
            this.lblSegmentStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSegmentStart.Location = new System.Drawing.Point(262, 5);
            this.lblSegmentStart.Name = "lblSegmentStart";
            this.lblSegmentStart.Size = new System.Drawing.Size(201, 16);
            this.lblSegmentStart.TabIndex = 68;
            this.lblSegmentStart.Text = "Start of Segment:";
            // 
            // lblOrlMeas4
            // 
            this.lblOrlMeas4.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlMeas4.BackgroundStyle.Class = "";
            this.lblOrlMeas4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlMeas4.Location = new System.Drawing.Point(383, 267);
            this.lblOrlMeas4.Name = "lblOrlMeas4";
            this.lblOrlMeas4.Size = new System.Drawing.Size(73, 16);
            this.lblOrlMeas4.TabIndex = 65;
            this.lblOrlMeas4.Text = "0.00";
            this.lblOrlMeas4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMax4
            // 
            this.lblOrlLimMax4.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMax4.BackgroundStyle.Class = "";
            this.lblOrlLimMax4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMax4.Location = new System.Drawing.Point(383, 283);
            this.lblOrlLimMax4.Name = "lblOrlLimMax4";
            this.lblOrlLimMax4.Size = new System.Drawing.Size(73, 16);
            this.lblOrlLimMax4.TabIndex = 66;
            this.lblOrlLimMax4.Text = "0.00";
            this.lblOrlLimMax4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMin4
            // 
            this.lblOrlLimMin4.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMin4.BackgroundStyle.Class = "";
            this.lblOrlLimMin4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMin4.Location = new System.Drawing.Point(383, 299);
            this.lblOrlLimMin4.Name = "lblOrlLimMin4";
            this.lblOrlLimMin4.Size = new System.Drawing.Size(73, 16);
            this.lblOrlLimMin4.TabIndex = 67;
            this.lblOrlLimMin4.Text = "0.00";
            this.lblOrlLimMin4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlStat4
            // 
            this.lblOrlStat4.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlStat4.BackgroundStyle.Class = "";
            this.lblOrlStat4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlStat4.Location = new System.Drawing.Point(383, 251);
            this.lblOrlStat4.Name = "lblOrlStat4";
            this.lblOrlStat4.Size = new System.Drawing.Size(73, 16);
            this.lblOrlStat4.TabIndex = 64;
            this.lblOrlStat4.Text = "PASS";
            this.lblOrlStat4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcLimMin4
            // 
            this.lblAcLimMin4.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMin4.BackgroundStyle.Class = "";
            this.lblAcLimMin4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMin4.Location = new System.Drawing.Point(383, 229);
            this.lblAcLimMin4.Name = "lblAcLimMin4";
            this.lblAcLimMin4.Size = new System.Drawing.Size(73, 16);
            this.lblAcLimMin4.TabIndex = 63;
            this.lblAcLimMin4.Text = "0.00";
            this.lblAcLimMin4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcLimMax4
            // 
            this.lblAcLimMax4.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMax4.BackgroundStyle.Class = "";
            this.lblAcLimMax4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMax4.Location = new System.Drawing.Point(383, 213);
            this.lblAcLimMax4.Name = "lblAcLimMax4";
            this.lblAcLimMax4.Size = new System.Drawing.Size(73, 16);
            this.lblAcLimMax4.TabIndex = 62;
            this.lblAcLimMax4.Text = "0.00";
            this.lblAcLimMax4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcMeas4
            // 
            this.lblAcMeas4.BackColor = System.Drawing.Color.Transparent;
            this.lblAcMeas4.BackgroundStyle.Class = "";
            this.lblAcMeas4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcMeas4.Location = new System.Drawing.Point(383, 197);
            this.lblAcMeas4.Name = "lblAcMeas4";
            this.lblAcMeas4.Size = new System.Drawing.Size(73, 16);
            this.lblAcMeas4.TabIndex = 61;
            this.lblAcMeas4.Text = "0.00";
            this.lblAcMeas4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcStat4
            // 
            this.lblAcStat4.BackColor = System.Drawing.Color.Transparent;
            this.lblAcStat4.BackgroundStyle.Class = "";
            this.lblAcStat4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcStat4.Location = new System.Drawing.Point(383, 181);
            this.lblAcStat4.Name = "lblAcStat4";
            this.lblAcStat4.Size = new System.Drawing.Size(73, 16);
            this.lblAcStat4.TabIndex = 60;
            this.lblAcStat4.Text = "PASS";
            this.lblAcStat4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMargin4
            // 
            this.lblLossMargin4.BackgroundStyle.Class = "";
            this.lblLossMargin4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMargin4.Location = new System.Drawing.Point(383, 155);
            this.lblLossMargin4.Name = "lblLossMargin4";
            this.lblLossMargin4.Size = new System.Drawing.Size(73, 16);
            this.lblLossMargin4.TabIndex = 59;
            this.lblLossMargin4.Text = "0.00";
            this.lblLossMargin4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossLimMin4
            // 
            this.lblLossLimMin4.BackgroundStyle.Class = "";
            this.lblLossLimMin4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMin4.Location = new System.Drawing.Point(383, 139);
            this.lblLossLimMin4.Name = "lblLossLimMin4";
            this.lblLossLimMin4.Size = new System.Drawing.Size(73, 16);
            this.lblLossLimMin4.TabIndex = 58;
            this.lblLossLimMin4.Text = "0.00";
            this.lblLossLimMin4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossLimMax4
            // 
            this.lblLossLimMax4.BackgroundStyle.Class = "";
            this.lblLossLimMax4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMax4.Location = new System.Drawing.Point(383, 123);
            this.lblLossLimMax4.Name = "lblLossLimMax4";
            this.lblLossLimMax4.Size = new System.Drawing.Size(73, 16);
            this.lblLossLimMax4.TabIndex = 57;
            this.lblLossLimMax4.Text = "0.00";
            this.lblLossLimMax4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMeas4
            // 
            this.lblLossMeas4.BackgroundStyle.Class = "";
            this.lblLossMeas4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMeas4.Location = new System.Drawing.Point(383, 107);
            this.lblLossMeas4.Name = "lblLossMeas4";
            this.lblLossMeas4.Size = new System.Drawing.Size(73, 16);
            this.lblLossMeas4.TabIndex = 56;
            this.lblLossMeas4.Text = "0.00";
            this.lblLossMeas4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossStat4
            // 
            this.lblLossStat4.BackgroundStyle.Class = "";
            this.lblLossStat4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossStat4.Location = new System.Drawing.Point(383, 91);
            this.lblLossStat4.Name = "lblLossStat4";
            this.lblLossStat4.Size = new System.Drawing.Size(73, 16);
            this.lblLossStat4.TabIndex = 55;
            this.lblLossStat4.Text = "PASS";
            this.lblLossStat4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossWL4
            // 
            this.lblLossWL4.BackgroundStyle.Class = "";
            this.lblLossWL4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossWL4.Location = new System.Drawing.Point(383, 75);
            this.lblLossWL4.Name = "lblLossWL4";
            this.lblLossWL4.Size = new System.Drawing.Size(73, 15);
            this.lblLossWL4.TabIndex = 54;
            this.lblLossWL4.Text = "1625 nm";
            this.lblLossWL4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlMeas3
            // 
            this.lblOrlMeas3.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlMeas3.BackgroundStyle.Class = "";
            this.lblOrlMeas3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlMeas3.Location = new System.Drawing.Point(304, 267);
            this.lblOrlMeas3.Name = "lblOrlMeas3";
            this.lblOrlMeas3.Size = new System.Drawing.Size(73, 16);
            this.lblOrlMeas3.TabIndex = 51;
            this.lblOrlMeas3.Text = "0.00";
            this.lblOrlMeas3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMax3
            // 
            this.lblOrlLimMax3.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMax3.BackgroundStyle.Class = "";
            this.lblOrlLimMax3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMax3.Location = new System.Drawing.Point(304, 283);
            this.lblOrlLimMax3.Name = "lblOrlLimMax3";
            this.lblOrlLimMax3.Size = new System.Drawing.Size(73, 16);
            this.lblOrlLimMax3.TabIndex = 52;
            this.lblOrlLimMax3.Text = "0.00";
            this.lblOrlLimMax3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMin3
            // 
            this.lblOrlLimMin3.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMin3.BackgroundStyle.Class = "";
            this.lblOrlLimMin3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMin3.Location = new System.Drawing.Point(304, 299);
            this.lblOrlLimMin3.Name = "lblOrlLimMin3";
            this.lblOrlLimMin3.Size = new System.Drawing.Size(73, 16);
            this.lblOrlLimMin3.TabIndex = 53;
            this.lblOrlLimMin3.Text = "0.00";
            this.lblOrlLimMin3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlStat3
            // 
            this.lblOrlStat3.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlStat3.BackgroundStyle.Class = "";
            this.lblOrlStat3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlStat3.Location = new System.Drawing.Point(304, 251);
            this.lblOrlStat3.Name = "lblOrlStat3";
            this.lblOrlStat3.Size = new System.Drawing.Size(73, 16);
            this.lblOrlStat3.TabIndex = 50;
            this.lblOrlStat3.Text = "PASS";
            this.lblOrlStat3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcLimMin3
            // 
            this.lblAcLimMin3.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMin3.BackgroundStyle.Class = "";
            this.lblAcLimMin3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMin3.Location = new System.Drawing.Point(304, 229);
            this.lblAcLimMin3.Name = "lblAcLimMin3";
            this.lblAcLimMin3.Size = new System.Drawing.Size(73, 16);
            this.lblAcLimMin3.TabIndex = 49;
            this.lblAcLimMin3.Text = "0.00";
            this.lblAcLimMin3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcLimMax3
            // 
            this.lblAcLimMax3.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMax3.BackgroundStyle.Class = "";
            this.lblAcLimMax3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMax3.Location = new System.Drawing.Point(304, 213);
            this.lblAcLimMax3.Name = "lblAcLimMax3";
            this.lblAcLimMax3.Size = new System.Drawing.Size(73, 16);
            this.lblAcLimMax3.TabIndex = 48;
            this.lblAcLimMax3.Text = "0.00";
            this.lblAcLimMax3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcMeas3
            // 
            this.lblAcMeas3.BackColor = System.Drawing.Color.Transparent;
            this.lblAcMeas3.BackgroundStyle.Class = "";
            this.lblAcMeas3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcMeas3.Location = new System.Drawing.Point(304, 197);
            this.lblAcMeas3.Name = "lblAcMeas3";
            this.lblAcMeas3.Size = new System.Drawing.Size(73, 16);
            this.lblAcMeas3.TabIndex = 47;
            this.lblAcMeas3.Text = "0.00";
            this.lblAcMeas3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcStat3
            // 
            this.lblAcStat3.BackColor = System.Drawing.Color.Transparent;
            this.lblAcStat3.BackgroundStyle.Class = "";
            this.lblAcStat3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcStat3.Location = new System.Drawing.Point(304, 181);
            this.lblAcStat3.Name = "lblAcStat3";
            this.lblAcStat3.Size = new System.Drawing.Size(73, 16);
            this.lblAcStat3.TabIndex = 46;
            this.lblAcStat3.Text = "PASS";
            this.lblAcStat3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMargin3
            // 
            this.lblLossMargin3.BackgroundStyle.Class = "";
            this.lblLossMargin3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMargin3.Location = new System.Drawing.Point(304, 155);
            this.lblLossMargin3.Name = "lblLossMargin3";
            this.lblLossMargin3.Size = new System.Drawing.Size(73, 16);
            this.lblLossMargin3.TabIndex = 45;
            this.lblLossMargin3.Text = "0.00";
            this.lblLossMargin3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossLimMin3
            // 
            this.lblLossLimMin3.BackgroundStyle.Class = "";
            this.lblLossLimMin3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMin3.Location = new System.Drawing.Point(304, 139);
            this.lblLossLimMin3.Name = "lblLossLimMin3";
            this.lblLossLimMin3.Size = new System.Drawing.Size(73, 16);
            this.lblLossLimMin3.TabIndex = 44;
            this.lblLossLimMin3.Text = "0.00";
            this.lblLossLimMin3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossLimMax3
            // 
            this.lblLossLimMax3.BackgroundStyle.Class = "";
            this.lblLossLimMax3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMax3.Location = new System.Drawing.Point(304, 123);
            this.lblLossLimMax3.Name = "lblLossLimMax3";
            this.lblLossLimMax3.Size = new System.Drawing.Size(73, 16);
            this.lblLossLimMax3.TabIndex = 43;
            this.lblLossLimMax3.Text = "0.00";
            this.lblLossLimMax3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMeas3
            // 
            this.lblLossMeas3.BackgroundStyle.Class = "";
            this.lblLossMeas3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMeas3.Location = new System.Drawing.Point(304, 107);
            this.lblLossMeas3.Name = "lblLossMeas3";
            this.lblLossMeas3.Size = new System.Drawing.Size(73, 16);
            this.lblLossMeas3.TabIndex = 42;
            this.lblLossMeas3.Text = "0.00";
            this.lblLossMeas3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossStat3
            // 
            this.lblLossStat3.BackgroundStyle.Class = "";
            this.lblLossStat3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossStat3.Location = new System.Drawing.Point(304, 91);
            this.lblLossStat3.Name = "lblLossStat3";
            this.lblLossStat3.Size = new System.Drawing.Size(73, 16);
            this.lblLossStat3.TabIndex = 41;
            this.lblLossStat3.Text = "PASS";
            this.lblLossStat3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossWL3
            // 
            this.lblLossWL3.BackgroundStyle.Class = "";
            this.lblLossWL3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossWL3.Location = new System.Drawing.Point(304, 75);
            this.lblLossWL3.Name = "lblLossWL3";
            this.lblLossWL3.Size = new System.Drawing.Size(73, 15);
            this.lblLossWL3.TabIndex = 40;
            this.lblLossWL3.Text = "1475 nm";
            this.lblLossWL3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMargin2
            // 
            this.lblLossMargin2.BackgroundStyle.Class = "";
            this.lblLossMargin2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMargin2.Location = new System.Drawing.Point(225, 155);
            this.lblLossMargin2.Name = "lblLossMargin2";
            this.lblLossMargin2.Size = new System.Drawing.Size(73, 16);
            this.lblLossMargin2.TabIndex = 39;
            this.lblLossMargin2.Text = "0.00";
            this.lblLossMargin2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMargin1
            // 
            this.lblLossMargin1.BackgroundStyle.Class = "";
            this.lblLossMargin1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMargin1.Location = new System.Drawing.Point(158, 155);
            this.lblLossMargin1.Name = "lblLossMargin1";
            this.lblLossMargin1.Size = new System.Drawing.Size(61, 16);
            this.lblLossMargin1.TabIndex = 38;
            this.lblLossMargin1.Text = "0.00";
            this.lblLossMargin1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMargin
            // 
            this.lblLossMargin.BackgroundStyle.Class = "";
            this.lblLossMargin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMargin.Location = new System.Drawing.Point(10, 155);
            this.lblLossMargin.Name = "lblLossMargin";
            this.lblLossMargin.Size = new System.Drawing.Size(151, 16);
            this.lblLossMargin.TabIndex = 37;
            this.lblLossMargin.Text = "Margin (dB)";
            // 
            // lblAcName
            // 
            this.lblAcName.BackgroundStyle.Class = "";
            this.lblAcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAcName.Location = new System.Drawing.Point(10, 181);
            this.lblAcName.Name = "lblAcName";
            this.lblAcName.Size = new System.Drawing.Size(127, 16);
            this.lblAcName.TabIndex = 36;
            this.lblAcName.Text = "Atten. Coeff.";
            // 
            // lblOrlName
            // 
            this.lblOrlName.BackgroundStyle.Class = "";
            this.lblOrlName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrlName.Location = new System.Drawing.Point(10, 251);
            this.lblOrlName.Name = "lblOrlName";
            this.lblOrlName.Size = new System.Drawing.Size(127, 16);
            this.lblOrlName.TabIndex = 21;
            this.lblOrlName.Text = "ORL";
            // 
            // lblLossName
            // 
            this.lblLossName.BackgroundStyle.Class = "";
            this.lblLossName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLossName.Location = new System.Drawing.Point(10, 91);
            this.lblLossName.Name = "lblLossName";
            this.lblLossName.Size = new System.Drawing.Size(127, 16);
            this.lblLossName.TabIndex = 20;
            this.lblLossName.Text = "Loss";
            // 
            // lblLossWL2
            // 
            this.lblLossWL2.BackgroundStyle.Class = "";
            this.lblLossWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossWL2.Location = new System.Drawing.Point(225, 76);
            this.lblLossWL2.Name = "lblLossWL2";
            this.lblLossWL2.Size = new System.Drawing.Size(73, 16);
            this.lblLossWL2.TabIndex = 19;
            this.lblLossWL2.Text = "1300 nm";
            this.lblLossWL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcLimMin2
            // 
            this.lblAcLimMin2.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMin2.BackgroundStyle.Class = "";
            this.lblAcLimMin2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMin2.Location = new System.Drawing.Point(225, 229);
            this.lblAcLimMin2.Name = "lblAcLimMin2";
            this.lblAcLimMin2.Size = new System.Drawing.Size(73, 16);
            this.lblAcLimMin2.TabIndex = 35;
            this.lblAcLimMin2.Text = "0.00";
            this.lblAcLimMin2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLenName
            // 
            this.lblLenName.BackgroundStyle.Class = "";
            this.lblLenName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLenName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLenName.Location = new System.Drawing.Point(10, 5);
            this.lblLenName.Name = "lblLenName";
            this.lblLenName.Size = new System.Drawing.Size(127, 16);
            this.lblLenName.TabIndex = 12;
            this.lblLenName.Text = "Length";
            // 
            // lblAcLimMax2
            // 
            this.lblAcLimMax2.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMax2.BackgroundStyle.Class = "";
            this.lblAcLimMax2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMax2.Location = new System.Drawing.Point(225, 213);
            this.lblAcLimMax2.Name = "lblAcLimMax2";
            this.lblAcLimMax2.Size = new System.Drawing.Size(73, 16);
            this.lblAcLimMax2.TabIndex = 34;
            this.lblAcLimMax2.Text = "0.00";
            this.lblAcLimMax2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossLimMin2
            // 
            this.lblLossLimMin2.BackgroundStyle.Class = "";
            this.lblLossLimMin2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMin2.Location = new System.Drawing.Point(225, 139);
            this.lblLossLimMin2.Name = "lblLossLimMin2";
            this.lblLossLimMin2.Size = new System.Drawing.Size(73, 16);
            this.lblLossLimMin2.TabIndex = 16;
            this.lblLossLimMin2.Text = "0.00";
            this.lblLossLimMin2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcMeas2
            // 
            this.lblAcMeas2.BackColor = System.Drawing.Color.Transparent;
            this.lblAcMeas2.BackgroundStyle.Class = "";
            this.lblAcMeas2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcMeas2.Location = new System.Drawing.Point(225, 197);
            this.lblAcMeas2.Name = "lblAcMeas2";
            this.lblAcMeas2.Size = new System.Drawing.Size(73, 16);
            this.lblAcMeas2.TabIndex = 33;
            this.lblAcMeas2.Text = "0.00";
            this.lblAcMeas2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMin
            // 
            this.lblOrlLimMin.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMin.BackgroundStyle.Class = "";
            this.lblOrlLimMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMin.Location = new System.Drawing.Point(10, 299);
            this.lblOrlLimMin.Name = "lblOrlLimMin";
            this.lblOrlLimMin.Size = new System.Drawing.Size(151, 16);
            this.lblOrlLimMin.TabIndex = 3;
            this.lblOrlLimMin.Text = "Limit Minimum (dB)";
            // 
            // lblAcStat2
            // 
            this.lblAcStat2.BackColor = System.Drawing.Color.Transparent;
            this.lblAcStat2.BackgroundStyle.Class = "";
            this.lblAcStat2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcStat2.Location = new System.Drawing.Point(225, 181);
            this.lblAcStat2.Name = "lblAcStat2";
            this.lblAcStat2.Size = new System.Drawing.Size(73, 16);
            this.lblAcStat2.TabIndex = 32;
            this.lblAcStat2.Text = "PASS";
            this.lblAcStat2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLenLimMin1
            // 
            this.lblLenLimMin1.BackgroundStyle.Class = "";
            this.lblLenLimMin1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLenLimMin1.Location = new System.Drawing.Point(158, 53);
            this.lblLenLimMin1.Name = "lblLenLimMin1";
            this.lblLenLimMin1.Size = new System.Drawing.Size(61, 16);
            this.lblLenLimMin1.TabIndex = 9;
            this.lblLenLimMin1.Text = "0.00";
            this.lblLenLimMin1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlStat2
            // 
            this.lblOrlStat2.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlStat2.BackgroundStyle.Class = "";
            this.lblOrlStat2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlStat2.Location = new System.Drawing.Point(225, 251);
            this.lblOrlStat2.Name = "lblOrlStat2";
            this.lblOrlStat2.Size = new System.Drawing.Size(73, 16);
            this.lblOrlStat2.TabIndex = 13;
            this.lblOrlStat2.Text = "PASS";
            this.lblOrlStat2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossLimMax2
            // 
            this.lblLossLimMax2.BackgroundStyle.Class = "";
            this.lblLossLimMax2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMax2.Location = new System.Drawing.Point(225, 123);
            this.lblLossLimMax2.Name = "lblLossLimMax2";
            this.lblLossLimMax2.Size = new System.Drawing.Size(73, 16);
            this.lblLossLimMax2.TabIndex = 15;
            this.lblLossLimMax2.Text = "0.00";
            this.lblLossLimMax2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMax
            // 
            this.lblOrlLimMax.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMax.BackgroundStyle.Class = "";
            this.lblOrlLimMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMax.Location = new System.Drawing.Point(10, 283);
            this.lblOrlLimMax.Name = "lblOrlLimMax";
            this.lblOrlLimMax.Size = new System.Drawing.Size(151, 16);
            this.lblOrlLimMax.TabIndex = 2;
            this.lblOrlLimMax.Text = "Limit Maximum (dB)";
            // 
            // lblAcLimMin1
            // 
            this.lblAcLimMin1.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMin1.BackgroundStyle.Class = "";
            this.lblAcLimMin1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMin1.Location = new System.Drawing.Point(158, 229);
            this.lblAcLimMin1.Name = "lblAcLimMin1";
            this.lblAcLimMin1.Size = new System.Drawing.Size(61, 16);
            this.lblAcLimMin1.TabIndex = 28;
            this.lblAcLimMin1.Text = "0.00";
            this.lblAcLimMin1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLenLimMax1
            // 
            this.lblLenLimMax1.BackgroundStyle.Class = "";
            this.lblLenLimMax1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLenLimMax1.Location = new System.Drawing.Point(158, 37);
            this.lblLenLimMax1.Name = "lblLenLimMax1";
            this.lblLenLimMax1.Size = new System.Drawing.Size(61, 16);
            this.lblLenLimMax1.TabIndex = 8;
            this.lblLenLimMax1.Text = "0.00";
            this.lblLenLimMax1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcLimMax1
            // 
            this.lblAcLimMax1.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMax1.BackgroundStyle.Class = "";
            this.lblAcLimMax1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMax1.Location = new System.Drawing.Point(158, 213);
            this.lblAcLimMax1.Name = "lblAcLimMax1";
            this.lblAcLimMax1.Size = new System.Drawing.Size(61, 16);
            this.lblAcLimMax1.TabIndex = 27;
            this.lblAcLimMax1.Text = "0.00";
            this.lblAcLimMax1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMeas2
            // 
            this.lblLossMeas2.BackgroundStyle.Class = "";
            this.lblLossMeas2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMeas2.Location = new System.Drawing.Point(225, 107);
            this.lblLossMeas2.Name = "lblLossMeas2";
            this.lblLossMeas2.Size = new System.Drawing.Size(73, 16);
            this.lblLossMeas2.TabIndex = 14;
            this.lblLossMeas2.Text = "0.00";
            this.lblLossMeas2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcMeas1
            // 
            this.lblAcMeas1.BackColor = System.Drawing.Color.Transparent;
            this.lblAcMeas1.BackgroundStyle.Class = "";
            this.lblAcMeas1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcMeas1.Location = new System.Drawing.Point(146, 197);
            this.lblAcMeas1.Name = "lblAcMeas1";
            this.lblAcMeas1.Size = new System.Drawing.Size(73, 16);
            this.lblAcMeas1.TabIndex = 26;
            this.lblAcMeas1.Text = "0.00";
            this.lblAcMeas1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlMeas
            // 
            this.lblOrlMeas.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlMeas.BackgroundStyle.Class = "";
            this.lblOrlMeas.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlMeas.Location = new System.Drawing.Point(10, 267);
            this.lblOrlMeas.Name = "lblOrlMeas";
            this.lblOrlMeas.Size = new System.Drawing.Size(160, 16);
            this.lblOrlMeas.TabIndex = 1;
            this.lblOrlMeas.Text = "Measured (dB)";
            // 
            // lblAcStat1
            // 
            this.lblAcStat1.BackColor = System.Drawing.Color.Transparent;
            this.lblAcStat1.BackgroundStyle.Class = "";
            this.lblAcStat1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcStat1.Location = new System.Drawing.Point(146, 181);
            this.lblAcStat1.Name = "lblAcStat1";
            this.lblAcStat1.Size = new System.Drawing.Size(73, 16);
            this.lblAcStat1.TabIndex = 25;
            this.lblAcStat1.Text = "PASS";
            this.lblAcStat1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLenMeas1
            // 
            this.lblLenMeas1.BackgroundStyle.Class = "";
            this.lblLenMeas1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLenMeas1.Location = new System.Drawing.Point(146, 21);
            this.lblLenMeas1.Name = "lblLenMeas1";
            this.lblLenMeas1.Size = new System.Drawing.Size(73, 16);
            this.lblLenMeas1.TabIndex = 7;
            this.lblLenMeas1.Text = "0.00";
            this.lblLenMeas1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossStat2
            // 
            this.lblLossStat2.BackgroundStyle.Class = "";
            this.lblLossStat2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossStat2.Location = new System.Drawing.Point(225, 91);
            this.lblLossStat2.Name = "lblLossStat2";
            this.lblLossStat2.Size = new System.Drawing.Size(73, 16);
            this.lblLossStat2.TabIndex = 13;
            this.lblLossStat2.Text = "PASS";
            this.lblLossStat2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcLimMin
            // 
            this.lblAcLimMin.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMin.BackgroundStyle.Class = "";
            this.lblAcLimMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMin.Location = new System.Drawing.Point(10, 229);
            this.lblAcLimMin.Name = "lblAcLimMin";
            this.lblAcLimMin.Size = new System.Drawing.Size(151, 16);
            this.lblAcLimMin.TabIndex = 22;
            this.lblAcLimMin.Text = "Limit Minimum (dB/km)";
            // 
            // lblOrlLimMin1
            // 
            this.lblOrlLimMin1.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMin1.BackgroundStyle.Class = "";
            this.lblOrlLimMin1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMin1.Location = new System.Drawing.Point(158, 299);
            this.lblOrlLimMin1.Name = "lblOrlLimMin1";
            this.lblOrlLimMin1.Size = new System.Drawing.Size(61, 16);
            this.lblOrlLimMin1.TabIndex = 9;
            this.lblOrlLimMin1.Text = "0.00";
            this.lblOrlLimMin1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcLimMax
            // 
            this.lblAcLimMax.BackColor = System.Drawing.Color.Transparent;
            this.lblAcLimMax.BackgroundStyle.Class = "";
            this.lblAcLimMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcLimMax.Location = new System.Drawing.Point(10, 213);
            this.lblAcLimMax.Name = "lblAcLimMax";
            this.lblAcLimMax.Size = new System.Drawing.Size(151, 16);
            this.lblAcLimMax.TabIndex = 21;
            this.lblAcLimMax.Text = "Limit Maximum (dB/km)";
            // 
            // lblLenStat1
            // 
            this.lblLenStat1.BackgroundStyle.Class = "";
            this.lblLenStat1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLenStat1.Location = new System.Drawing.Point(146, 5);
            this.lblLenStat1.Name = "lblLenStat1";
            this.lblLenStat1.Size = new System.Drawing.Size(73, 16);
            this.lblLenStat1.TabIndex = 6;
            this.lblLenStat1.Text = "PASS";
            this.lblLenStat1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblAcMeas
            // 
            this.lblAcMeas.BackColor = System.Drawing.Color.Transparent;
            this.lblAcMeas.BackgroundStyle.Class = "";
            this.lblAcMeas.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAcMeas.Location = new System.Drawing.Point(10, 197);
            this.lblAcMeas.Name = "lblAcMeas";
            this.lblAcMeas.Size = new System.Drawing.Size(160, 16);
            this.lblAcMeas.TabIndex = 20;
            this.lblAcMeas.Text = "Measured (dB/km)";
            // 
            // lblOrlMeas2
            // 
            this.lblOrlMeas2.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlMeas2.BackgroundStyle.Class = "";
            this.lblOrlMeas2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlMeas2.Location = new System.Drawing.Point(225, 267);
            this.lblOrlMeas2.Name = "lblOrlMeas2";
            this.lblOrlMeas2.Size = new System.Drawing.Size(73, 16);
            this.lblOrlMeas2.TabIndex = 14;
            this.lblOrlMeas2.Text = "0.00";
            this.lblOrlMeas2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossWL1
            // 
            this.lblLossWL1.BackgroundStyle.Class = "";
            this.lblLossWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossWL1.Location = new System.Drawing.Point(146, 75);
            this.lblLossWL1.Name = "lblLossWL1";
            this.lblLossWL1.Size = new System.Drawing.Size(73, 16);
            this.lblLossWL1.TabIndex = 12;
            this.lblLossWL1.Text = "850 nm";
            this.lblLossWL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMax1
            // 
            this.lblOrlLimMax1.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMax1.BackgroundStyle.Class = "";
            this.lblOrlLimMax1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMax1.Location = new System.Drawing.Point(158, 283);
            this.lblOrlLimMax1.Name = "lblOrlLimMax1";
            this.lblOrlLimMax1.Size = new System.Drawing.Size(61, 16);
            this.lblOrlLimMax1.TabIndex = 8;
            this.lblOrlLimMax1.Text = "0.00";
            this.lblOrlLimMax1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossLimMin1
            // 
            this.lblLossLimMin1.BackgroundStyle.Class = "";
            this.lblLossLimMin1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMin1.Location = new System.Drawing.Point(158, 139);
            this.lblLossLimMin1.Name = "lblLossLimMin1";
            this.lblLossLimMin1.Size = new System.Drawing.Size(61, 16);
            this.lblLossLimMin1.TabIndex = 9;
            this.lblLossLimMin1.Text = "0.00";
            this.lblLossLimMin1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLenLimMin
            // 
            this.lblLenLimMin.BackgroundStyle.Class = "";
            this.lblLenLimMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLenLimMin.Location = new System.Drawing.Point(10, 53);
            this.lblLenLimMin.Name = "lblLenLimMin";
            this.lblLenLimMin.Size = new System.Drawing.Size(151, 16);
            this.lblLenLimMin.TabIndex = 3;
            this.lblLenLimMin.Text = "Limit Minimum (m)";
            // 
            // lblOrlMeas1
            // 
            this.lblOrlMeas1.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlMeas1.BackgroundStyle.Class = "";
            this.lblOrlMeas1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlMeas1.Location = new System.Drawing.Point(146, 267);
            this.lblOrlMeas1.Name = "lblOrlMeas1";
            this.lblOrlMeas1.Size = new System.Drawing.Size(73, 16);
            this.lblOrlMeas1.TabIndex = 7;
            this.lblOrlMeas1.Text = "0.00";
            this.lblOrlMeas1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossLimMax1
            // 
            this.lblLossLimMax1.BackgroundStyle.Class = "";
            this.lblLossLimMax1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMax1.Location = new System.Drawing.Point(158, 123);
            this.lblLossLimMax1.Name = "lblLossLimMax1";
            this.lblLossLimMax1.Size = new System.Drawing.Size(61, 16);
            this.lblLossLimMax1.TabIndex = 8;
            this.lblLossLimMax1.Text = "0.00";
            this.lblLossLimMax1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMax2
            // 
            this.lblOrlLimMax2.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMax2.BackgroundStyle.Class = "";
            this.lblOrlLimMax2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMax2.Location = new System.Drawing.Point(225, 283);
            this.lblOrlLimMax2.Name = "lblOrlLimMax2";
            this.lblOrlLimMax2.Size = new System.Drawing.Size(73, 16);
            this.lblOrlLimMax2.TabIndex = 15;
            this.lblOrlLimMax2.Text = "0.00";
            this.lblOrlLimMax2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLenLimMax
            // 
            this.lblLenLimMax.BackgroundStyle.Class = "";
            this.lblLenLimMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLenLimMax.Location = new System.Drawing.Point(10, 37);
            this.lblLenLimMax.Name = "lblLenLimMax";
            this.lblLenLimMax.Size = new System.Drawing.Size(151, 16);
            this.lblLenLimMax.TabIndex = 2;
            this.lblLenLimMax.Text = "Limit Maximum (m)";
            // 
            // lblOrlStat1
            // 
            this.lblOrlStat1.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlStat1.BackgroundStyle.Class = "";
            this.lblOrlStat1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlStat1.Location = new System.Drawing.Point(146, 251);
            this.lblOrlStat1.Name = "lblOrlStat1";
            this.lblOrlStat1.Size = new System.Drawing.Size(73, 16);
            this.lblOrlStat1.TabIndex = 6;
            this.lblOrlStat1.Text = "PASS";
            this.lblOrlStat1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMeas1
            // 
            this.lblLossMeas1.BackgroundStyle.Class = "";
            this.lblLossMeas1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMeas1.Location = new System.Drawing.Point(146, 107);
            this.lblLossMeas1.Name = "lblLossMeas1";
            this.lblLossMeas1.Size = new System.Drawing.Size(73, 16);
            this.lblLossMeas1.TabIndex = 7;
            this.lblLossMeas1.Text = "0.00";
            this.lblLossMeas1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblOrlLimMin2
            // 
            this.lblOrlLimMin2.BackColor = System.Drawing.Color.Transparent;
            this.lblOrlLimMin2.BackgroundStyle.Class = "";
            this.lblOrlLimMin2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrlLimMin2.Location = new System.Drawing.Point(225, 299);
            this.lblOrlLimMin2.Name = "lblOrlLimMin2";
            this.lblOrlLimMin2.Size = new System.Drawing.Size(73, 16);
            this.lblOrlLimMin2.TabIndex = 16;
            this.lblOrlLimMin2.Text = "0.00";
            this.lblOrlLimMin2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLenMeas
            // 
            this.lblLenMeas.BackgroundStyle.Class = "";
            this.lblLenMeas.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLenMeas.Location = new System.Drawing.Point(10, 21);
            this.lblLenMeas.Name = "lblLenMeas";
            this.lblLenMeas.Size = new System.Drawing.Size(160, 16);
            this.lblLenMeas.TabIndex = 1;
            this.lblLenMeas.Text = "Measured (m)";
            // 
            // lblLossStat1
            // 
            this.lblLossStat1.BackgroundStyle.Class = "";
            this.lblLossStat1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossStat1.Location = new System.Drawing.Point(146, 91);
            this.lblLossStat1.Name = "lblLossStat1";
            this.lblLossStat1.Size = new System.Drawing.Size(73, 16);
            this.lblLossStat1.TabIndex = 6;
            this.lblLossStat1.Text = "PASS";
            this.lblLossStat1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblLossMeas
            // 
            this.lblLossMeas.BackgroundStyle.Class = "";
            this.lblLossMeas.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossMeas.Location = new System.Drawing.Point(10, 107);
            this.lblLossMeas.Name = "lblLossMeas";
            this.lblLossMeas.Size = new System.Drawing.Size(160, 16);
            this.lblLossMeas.TabIndex = 1;
            this.lblLossMeas.Text = "Measured (dB)";
            // 
            // lblLossLimMax
            // 
            this.lblLossLimMax.BackgroundStyle.Class = "";
            this.lblLossLimMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMax.Location = new System.Drawing.Point(10, 123);
            this.lblLossLimMax.Name = "lblLossLimMax";
            this.lblLossLimMax.Size = new System.Drawing.Size(151, 16);
            this.lblLossLimMax.TabIndex = 2;
            this.lblLossLimMax.Text = "Limit Maximum (dB)";
            // 
            // lblLossLimMin
            // 
            this.lblLossLimMin.BackgroundStyle.Class = "";
            this.lblLossLimMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLossLimMin.Location = new System.Drawing.Point(10, 139);
            this.lblLossLimMin.Name = "lblLossLimMin";
            this.lblLossLimMin.Size = new System.Drawing.Size(151, 16);
            this.lblLossLimMin.TabIndex = 3;
            this.lblLossLimMin.Text = "Limit Minimum (dB)";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(200, 100);
            this.tabControlPanel1.TabIndex = 0;
            // 
            // OtdrFiberResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 370);
            this.Controls.Add(this.panelEx1);
            this.Name = "OtdrFiberResultsForm";
            this.Text = "OtdrFiberResults";
            this.Load += new System.EventHandler(this.OtdrFiberResults_Load);
            this.panelEx1.ResumeLayout(false);
            this.gpFibResults.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
