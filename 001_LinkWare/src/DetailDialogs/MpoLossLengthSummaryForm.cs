/*
 * Fills a read-only summary window for one MPO loss test from the test object and its brief:
 * length, propagation delay, per-wavelength loss, and a setup list. Everything is filled once, in
 * the Load handler. ClearForm first hides the result groups, and each Display method shows its own
 * group again only when it finds data. DisplayLossData turns the per-wavelength worst-loss rows
 * into a single measured value, limit, margin and status for each of the first two wavelengths.
 * DisplaySetupData packs the setup items that are present into a fixed pool of thirteen
 * caption/value label pairs, with no gaps between rows. The limit-budget button opens a separate
 * modal dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare.DetailDialogs
{
    /// <summary>
    /// A modal or owned form that only reads the test; it never writes back to MpoLossTest or
    /// TestBrief.
    /// </summary>
    public class MpoLossLengthSummaryForm : Form
    {
        /// <summary>
        /// Source of every value shown; when it is null, Load leaves all groups hidden.
        /// </summary>
        private MpoLossTest m_mpolossTest;
        /// <summary>
        /// Needed for the null check in Load and, when present, for the limit name passed to the
        /// limit-detail dialog.
        /// </summary>
        private TestBrief m_mpolossBrief;

        private IContainer components;
        private GroupPanel gpLength;
        private LabelX lblLengthVal;
        private LabelX lblLengthStatus;
        private LabelX lblLengthLim;
        private GroupPanel gpDelay;
        private LabelX lblDelayStatus;
        private LabelX lblDelayLim;
        private LabelX lblDelayVal;
        private LabelX lblWL2;
        private GroupPanel gpLoss;
        private LabelX lblStatus1;
        private LabelX lblWL1;
        private LabelX lblStatus2;
        private LabelX lblMeas2;
        private LabelX lblMeas1;
        private LabelX lblMargLo2;
        private LabelX lblMargLo1;
        private LabelX lblLimLo2;
        private LabelX lblLimLo1;
        private LabelX lblMargHi2;
        private LabelX lblMargHi1;
        private LabelX lblLimHi2;
        private LabelX lblLimHi1;
        private LabelX lblLimitHiWL;
        private LabelX lblStatusWL;
        private LabelX lblMeasured;
        private LabelX lblMargLoWL;
        private LabelX lblLimitLoWL;
        private LabelX lblMargHiWL;
        private LabelX labelX2;
        private LabelX labelX1;
        private LabelX labelX5;
        private LabelX labelX4;
        private LabelX labelX3;
        private LabelX labelX9;
        private LabelX labelX8;
        private LabelX labelX7;
        private LabelX labelX6;
        private LabelX labelVal1;
        private LabelX labelVal2;
        private LabelX labelVal3;
        private LabelX labelVal9;
        private LabelX labelVal8;
        private LabelX labelVal7;
        private LabelX labelVal6;
        private LabelX labelVal5;
        private LabelX labelVal4;
        private LabelX labelVal11;
        private LabelX labelVal10;
        private LabelX labelX11;
        private LabelX labelX10;
        private LabelX labelVal12;
        private LabelX labelX12;
        private PanelEx panelEx1;
        private GroupPanel gpSetup;
        private LabelX labelVal13;
        private LabelX labelX13;
        private LabelX lblManualEntry;
        private ButtonX btnViewLimitDetail;
        
        /// <summary>
        /// Stores both references before InitializeComponent runs. The Load handler wired there
        /// reads them later, so nothing is displayed from the constructor itself.
        /// </summary>
        public MpoLossLengthSummaryForm(MpoLossTest mpolossTest, TestBrief brief)
        {
            m_mpolossTest = mpolossTest;
            m_mpolossBrief = brief;

            InitializeComponent();
        }

        /// <summary>
        /// Display order matters. HideLowLimit runs before DisplayLossData so that the loss pass
        /// can turn the low-limit rows back on when a wavelength has a low limit. HideWavelength2
        /// runs after the first wavelength is drawn, so only the second column is removed.
        /// </summary>
        private void MpoLossLengthSummaryForm_Load(object sender, EventArgs e)
        {
            // Runs before the null check, so a form opened with a missing test or brief shows no
            // result groups. The designer placeholder text stays hidden behind those groups.
            ClearForm();

            if (m_mpolossTest == null || m_mpolossBrief == null)
                return;

            int wlCount = m_mpolossTest.WavelengthCount;
            gpLoss.Text = Txt.LOSS_PNT;
            gpSetup.Text = Txt.LOSS_SETUP;
            gpLength.Text = Txt.LEN_CHOICE_PNT;
            gpDelay.Text = Txt.PROPAGATION_DELAY_PNT;
            lblStatusWL.Text = Txt.STATUS;
            lblMeasured.Text = Txt.MEASURED + " (dB)";
            lblLimitHiWL.Text = Txt.LIMIT_PNT + " (dB)";
            lblMargHiWL.Text = Txt.MARGIN_PNT + " (dB)";
            // The manual-entry footnote starts blank. DisplayLengthData fills it only for a
            // manually entered length.
            lblManualEntry.Text = "";
            
            btnViewLimitDetail.Text = Txt.SHOW_LIMIT_BUDGET_CALCS;
            // The handler is attached here, not in the designer, so the button does nothing and
            // stays hidden unless length-based limit detail exists and the test is not Systimax.
            if (m_mpolossTest.HasLengthBasedLimitDetail && !m_mpolossTest.IsSystimax)
            {
                btnViewLimitDetail.Visible = true;
                btnViewLimitDetail.Click += DisplayLimitDetail;
            }

            DisplayLengthData();
            DisplayPropagationDelay();
            HideLowLimit();

            // Any count other than 2 that is still positive draws only the first column. For
            // example, a WavelengthCount of 1 fills column 1 and hides column 2. A count of 0
            // leaves the loss group hidden.
            if (wlCount > 0)
            {
                DisplayLossData(0);
                
                if (wlCount == 2)
                    DisplayLossData(1);
                else
                    HideWavelength2();
            }
            // Setup data is shown whatever the wavelength count, because it reads wavelengths and
            // measurements independently.
            DisplaySetupData();
        }

        /// <summary>
        /// Hides the two low-limit header labels and both low-limit columns. DisplayLossData makes
        /// them visible again per wavelength.
        /// </summary>
        private void HideLowLimit()
        {
            lblLimitLoWL.Visible = false;
            lblMargLoWL.Visible = false;
            lblLimLo1.Visible = false;
            lblMargLo1.Visible = false;
            lblLimLo2.Visible = false;
            lblMargLo2.Visible = false;
        }

        /// <summary>
        /// gpSetup is not hidden here; DisplaySetupData sets its visibility from how many rows it
        /// filled.
        /// </summary>
        private void ClearForm()
        {
            gpLength.Visible = false;
            gpDelay.Visible = false;
            gpLoss.Visible = false;
        }

        private void HideWavelength2()
        {
            lblWL2.Visible = false;
            lblStatus2.Visible = false;
            lblMeas2.Visible = false;
            lblLimHi2.Visible = false;
            lblMargHi2.Visible = false;
            lblLimLo2.Visible = false;
            lblMargLo2.Visible = false;
        }

        /// <summary>
        /// The measured value and the limit are both converted through UnitMgr.LengthParam before
        /// formatting, so they appear in the current display unit. If that conversion returns null,
        /// the label keeps its designer text.
        /// </summary>
        private void DisplayLengthData()
        {
            //Length...
            SingleMeasurement m = m_mpolossTest.LengthMeasurement;
            if (m != null)
            {
                MeasParam p = m.Measured;
                if (p != null)
                {
                    p = UnitMgr.LengthParam(p);
                    if (p != null)
                        lblLengthVal.Text = p + " " + EnumString.Text(p.Units);
                    // For a manually entered length, the value gets a trailing asterisk and the
                    // footnote label explains it.
                    if (m_mpolossTest.LengthManuallyEntered)
                    {
                        lblLengthVal.Text += "*";
                        lblManualEntry.Text = "*" + Txt.MANUAL_ENTRY;
                    }
                }
                else
                    lblLengthVal.Text = Txt.NOT_APPLICABLE_PNT;

                p = m.LimitHi;
                if (p != null)
                {
                    p = UnitMgr.LengthParam(p);
                    if (p != null)
                        lblLengthLim.Text = Txt.LIMIT_PNT + ": " + p + " " + EnumString.Text(p.Units);
                }
                else
                    lblLengthLim.Text = "";

                // Info and NotSet both show the literal "INFO", unlike the delay group, which
                // shows nothing for those states. Only Fail turns the text red.
                if (m.Status != ResultStatus.Info && m.Status != ResultStatus.NotSet)
                {
                    lblLengthStatus.Text = EnumString.Text(m.Status);
                    if (m.Status == ResultStatus.Fail)
                        lblLengthStatus.ForeColor = Color.Red;
                }
                else
                    lblLengthStatus.Text = "INFO";
                gpLength.Visible = true;
            }
        }

        /// <summary>
        /// Follows the same pattern as DisplayLengthData, but without unit conversion: values are
        /// formatted in whatever units the measurement already carries.
        /// </summary>
        private void DisplayPropagationDelay()
        {
            //Propagation delay...
            SingleMeasurement m = m_mpolossTest.PropDelay;
            if (m != null)
            {
                MeasParam p = m.Measured;
                if (p != null) 
                    lblDelayVal.Text = p + " " + EnumString.Text(p.Units);
                else
                    lblDelayVal.Text = Txt.NOT_APPLICABLE_PNT;
                

                p = m.LimitHi;
                if (p != null)
                    lblDelayLim.Text = p + " " + EnumString.Text(p.Units);
                else
                    lblDelayLim.Text = "";

                // Info and NotSet leave the status label blank here.
                if (m.Status != ResultStatus.Info && m.Status != ResultStatus.NotSet)
                {
                    lblDelayStatus.Text = EnumString.Text(m.Status);
                    if (m.Status == ResultStatus.Fail)
                        lblDelayStatus.ForeColor = Color.Red;
                }
                else
                    lblDelayStatus.Text = "";

                gpDelay.Visible = true;
            }
        }

        /// <summary>
        /// Indexes outside 0..1 are ignored because only two label columns exist. The ternaries
        /// pick that column's labels so one body serves both wavelengths.
        /// </summary>
        private void DisplayLossData(int wlIdx)
        {
            if (wlIdx < 0 || wlIdx > 1)
                return;
            LabelX lblWL = wlIdx == 0 ? lblWL1 : lblWL2;
            LabelX lblStat = wlIdx == 0 ? lblStatus1 : lblStatus2;
            LabelX lblMeas = wlIdx == 0 ? lblMeas1 : lblMeas2;
            LabelX lblLimHi = wlIdx == 0 ? lblLimHi1 : lblLimHi2;
            LabelX lblMargHi = wlIdx == 0 ? lblMargHi1 : lblMargHi2;
            LabelX lblLimLo = wlIdx == 0 ? lblLimLo1 : lblLimLo2;
            LabelX lblMargLo = wlIdx == 0 ? lblMargLo1 : lblMargLo2;

            //Wavelength...
            var wl = m_mpolossTest.GetWavelength(wlIdx).ToString();
            lblWL.Text = wl + " nm";

            // Rows are matched by comparing the wavelength as a string against the same string
            // used for the column header, so both sides use the same float-to-text formatting.
            // ToList makes the query run only once.
            IEnumerable<MpoLossTest.WorstLossDataPerWavelength> wlData = m_mpolossTest.WorstLossDataPerWavelengthList.Where(d => d.Wavelength.ToString() == wl).ToList();

            // With no rows for this wavelength, the column keeps its designer text and gpLoss is
            // not made visible by this call.
            if (!wlData.Any())
                return;

            // Rows whose limit, margin and loss are all exactly zero are excluded from the loss,
            // margin and limit choice, but they still count toward the status below.
            var effData = wlData.Where(d => d.LimitValue != 0 || d.Margin != 0 || d.LossValue != 0).ToList();

            //Loss...
            double testedLoss = Double.NaN, margin = Double.NaN;
            // A broken-fiber row overrides every other row. Loss and margin stay NaN, which is
            // later shown as "Open" and "--".
            if (effData.FirstOrDefault(d => d.IsFiberBroken) != null)
            {
                testedLoss = Double.NaN;
                margin = Double.NaN;
            }
            else if (effData.Any())
            {
                MpoLossTest.WorstLossDataPerWavelength effectiveWorsetLossData = null;
                // Worst-row choice, traced. Given failing rows with losses 1.2 and 2.5, the 2.5
                // row wins. With no failing positive row but losses -0.3, -0.1 and 0.8, the most
                // negative (-0.3) wins. Otherwise the largest non-negative loss wins.
                var validData = effData.Where(d => d.Status == ResultStatus.Fail && d.LossValue > 0).ToList();
                if (validData.Any())
                {
                    effectiveWorsetLossData = validData.OrderByDescending(d => d.LossValue).FirstOrDefault();
                }
                else
                {
                    var invalidDataNeg = effData.Where(d => d.LossValue < 0).ToList();
                    if (invalidDataNeg.Any())
                    {
                        effectiveWorsetLossData = invalidDataNeg.OrderBy(d => d.LossValue).FirstOrDefault();
                    }
                    else
                    {
                        var invalidDataFail = effData.Where(d => d.LossValue >= 0).ToList();
                        if (invalidDataFail.Any())
                        {
                            effectiveWorsetLossData = invalidDataFail.OrderByDescending(d => d.LossValue).FirstOrDefault();
                        }
                    }
                }

                if(effectiveWorsetLossData != null)
                {
                    testedLoss = effectiveWorsetLossData.LossValue;
                    margin = effectiveWorsetLossData.Margin;
                }
            }
            else
            {
                testedLoss = 0;
                margin = 0;
            }

            // Status comes from all rows for the wavelength. Any Fail gives Fail. Otherwise any
            // Info gives Warning; for example, {Pass, Info} shows Warning. Otherwise it is Pass.
            var wlStatuses = wlData.Select(d => d.Status).ToList();
            var wlStatus = wlStatuses.Contains(ResultStatus.Fail) ? ResultStatus.Fail : (wlStatuses.Contains(ResultStatus.Info) ? ResultStatus.Warning : ResultStatus.Pass);
            lblStat.Text = EnumString.Text(wlStatus);
            if (wlStatus == ResultStatus.Fail)
                lblStat.ForeColor = Color.Red;

            if (!Double.IsNaN(testedLoss))
            {
                // The value is wrapped in a MeasParam with two decimals so DataString formats it
                // like the other dB values. ParamID.NotSet is passed because the value does not
                // come from a stored parameter.
                var meas = new MeasParam((int)SingleMeasurement.ParamID.NotSet, testedLoss, MeasUnits.Db, 2);
                lblMeas.Text = DataString.Text(meas, false);
            }
            else
            {
                lblMeas.Text = "Open";
            }

            float wavelength = m_mpolossTest.GetWavelength(wlIdx);
            // Takes the first effective row within 0.1 nm of the float wavelength that has a
            // positive limit. If no row qualifies, the limit falls back to 0.
            float limitVal = effData.Where(d => Math.Abs(d.Wavelength - wavelength) < 0.1f && d.LimitValue > 0).FirstOrDefault()?.LimitValue ?? 0f;
            if (limitVal >= 0)
            {
                var limit = new MeasParam((int)SingleMeasurement.ParamID.NotSet, limitVal, MeasUnits.Db, 2);
                lblLimHi.Text = DataString.Text(limit, false);
            }
            else
            {
                lblLimHi.Text = "--";
            }

            if (!Double.IsNaN(margin))
            {
                var meas = new MeasParam((int)SingleMeasurement.ParamID.NotSet, margin, MeasUnits.Db, 2);
                lblMargHi.Text = DataString.Text(meas, false);
                // Only a negative margin is colored red. A margin of exactly zero keeps the
                // default color.
                if (margin < 0)
                {
                    lblMargHi.ForeColor = Color.Red;
                }
            }
            else
            {
                lblMargHi.Text = "--";
            }

            //Low side limit...
            var loss = m_mpolossTest.GetLossMsmt(1, wlIdx);
            if (loss != null)
            {
                MeasParam limitLo = loss.LimitLo;
                if (limitLo != null)
                {
                    lblLimitLoWL.Visible = true;
                    lblMargLoWL.Visible = true;
                    lblLimLo.Visible = true;
                    lblMargLo.Visible = true;

                    lblLimLo.Text = DataString.Text(limitLo, false);
                    // The variable is reused to hold the low-side margin. Red is applied only when
                    // that margin is valid and below zero.
                    limitLo = loss.MarginLo;
                    lblMargLo.Text = limitLo != null ? DataString.Text(limitLo, false) : "";
                    if (limitLo != null && limitLo.IsValid && limitLo.Value < 0)
                        lblMargLo.ForeColor = Color.Red;
                }
            }

            gpLoss.Visible = true;
        }

        /// <summary>
        /// Attached in Load only when limit detail exists. If GetLengthBasedLimitDetail returns
        /// null at click time, nothing opens. The limit name falls back to an empty string when the
        /// brief or its metadata is missing.
        /// </summary>
        private void DisplayLimitDetail(object sender, EventArgs e)
        {
            var detailedLimit = m_mpolossTest.GetLengthBasedLimitDetail();
            if (detailedLimit != null)
            {
                var metaData = m_mpolossBrief?.MetaData;
                var limitName = metaData != null ? metaData.LimitName : "";
                var detailDlg = new MpoBasedLimitDetailForm(detailedLimit, limitName);
                detailDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Changes the cursor for the whole form, not just the label that raised the event. The
        /// matching MouseLeave handler restores it.
        /// </summary>
        private void LimitLabel_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void LimitLabel_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills caption/value pairs in a fixed order. idxCnt is always the next free pair, so
        /// absent items leave no gaps. For example, with no reference method, the configuration
        /// goes into pair 0. The section is visible only when at least one pair was used.
        /// </summary>
        private void DisplaySetupData()
        {
            var lblTxt = new LabelX[13] { labelX1, labelX2, labelX3, labelX4, labelX5, labelX6, labelX7, labelX8, labelX9, labelX10, labelX11, labelX12, labelX13 };
            var lblVals = new LabelX[13] { labelVal1, labelVal2, labelVal3, labelVal4, labelVal5, labelVal6, labelVal7, labelVal8, labelVal9, labelVal10, labelVal11, labelVal12, labelVal13 };
            // Every pair is blanked first, so unused slots below the last filled row show nothing
            // instead of designer placeholder text.
            for (int i = 0; i < 13; i++)
            {
                lblTxt[i].Text = "";
                lblVals[i].Text = "";
            }

            int idxCnt = 0;
            var wl1 = m_mpolossTest.GetWavelength(0);
            var wl2 = m_mpolossTest.GetWavelength(1);
            // A wavelength of zero or below gives an empty suffix. Such a wavelength is also
            // skipped by the light-source rows below.
            var str1 = wl1 > 0 ? wl1.ToString() + " nm" : "";
            var str2 = wl2 > 0 ? wl2.ToString() + " nm" : "";
            var wl1Msmt = m_mpolossTest.GetLossMsmt(1, 0);
            var wl2Msmt = m_mpolossTest.GetLossMsmt(1, 1);

            //Reference Method...
            var method = m_mpolossTest.TestMethod;
            if (method != MpoLossTest.Method.None)
            {
                lblTxt[idxCnt].Text = Txt.REFERENCE_METHOD;
                lblTxt[idxCnt].Visible = true;
                lblVals[idxCnt].Text = EnumString.Text(method);
                idxCnt++;
            }

            //Configuration...
            var mode = m_mpolossTest.TestConfig;
            if (mode != MpoLossTest.Mode.None)
            {
                lblTxt[idxCnt].Text = Txt.CONFIGURATION;
                lblTxt[idxCnt].Visible = true;
                lblVals[idxCnt].Text = EnumString.Text(mode);
                idxCnt++;
            }

            //Light source wavelength 1...
            if (wl1Msmt != null && wl1 > 0)
            {
                var ls = wl1Msmt.LightSource;
                if (ls != LightSrcType.None)
                {
                    lblTxt[idxCnt].Text = Txt.LIGHT_SOURCE + " @ " + str1;
                    lblTxt[idxCnt].Visible = true;
                    lblVals[idxCnt].Text = EnumString.Text(ls);
                    idxCnt++;
                }
            }

            //Light source wavelength 2...
            if (wl2Msmt != null && wl2 > 0)
            {
                var ls = wl2Msmt.LightSource;
                if (ls != LightSrcType.None)
                {
                    lblTxt[idxCnt].Text = Txt.LIGHT_SOURCE + " @ " + str2;
                    lblTxt[idxCnt].Visible = true;
                    lblVals[idxCnt].Text = EnumString.Text(ls);
                    idxCnt++;
                }
            }

            //MPO Connector Type per end...
            if (!string.IsNullOrEmpty(m_mpolossTest.ConnectorType))
            {
                lblTxt[idxCnt].Text = Txt.LINK_CONFIG;
                lblTxt[idxCnt].Visible = true;
                lblVals[idxCnt].Text = m_mpolossTest.ConnectorType;
                idxCnt++;
            }

            //Patch length(s)...
            for (int i = 0; i < m_mpolossTest.JumperLength.Count; i++)
            {
                lblTxt[idxCnt].Text = Txt.JUMPER_LEN + " " + (i + 1).ToString();
                var val = UnitMgr.LengthParam(m_mpolossTest.JumperLength[i]);
                if (val != null)
                    lblVals[idxCnt].Text = DataString.Text(val, true);
                idxCnt++;
            }

            //Reference date...
            var msmt = wl1Msmt != null ? wl1Msmt : wl2Msmt;
            if (msmt != null && msmt[SingleMeasurement.ParamID.LossReferenceDate] != null)
            {
                lblTxt[idxCnt].Text = Txt.REFERENCE_DATE;
                lblTxt[idxCnt].Visible = true;
                var date = msmt.LossReferenceDate;
                lblVals[idxCnt].Text = LWDate.DateTimeString(date);
                idxCnt++;
            }

            //Connection counts...
            var numMpo = m_mpolossTest.NumMpoConnectors;
            if (numMpo > 0)
            {
                // The localized caption is reused with its trailing colon trimmed to match the
                // other captions.
                lblTxt[idxCnt].Text = Txt.NUMADAPT_PNT.TrimEnd(':');
                lblTxt[idxCnt].Visible = true;
                lblVals[idxCnt].Text = numMpo.ToString();
                idxCnt++;
            }

            var numStSc = m_mpolossTest.NumStScConnectors;
            if (numMpo > 0)
            {
                lblTxt[idxCnt].Text = Txt.NUMSPLICES_PNT.TrimEnd(':');
                lblTxt[idxCnt].Visible = true;
                lblVals[idxCnt].Text = numStSc.ToString();
                idxCnt++;
            }

            //Test Counter...
            var tstcnt = m_mpolossTest.TestCounterCurrentValue;
            var tstcntmax = m_mpolossTest.TestCounterEndValue;
            // Shown as current/end; for example, a current count of 3 and an end of 10 give
            // "3/10". A value of -1 in either field, or a disabled counter, hides the row.
            var tstcntstr = tstcnt.ToString() + "/" + tstcntmax.ToString();
            if (tstcnt > -1 && tstcntmax > -1 && m_mpolossTest.IsEnabledCounter)
            {
                lblTxt[idxCnt].Text = Txt.TRC_TEST_COUNT;
                lblTxt[idxCnt].Visible = true;
                lblVals[idxCnt].Text = tstcntstr;
                idxCnt++;
            }

            //Test Timer...
            var tsttmr = m_mpolossTest.TestTimerCurrentValue;
            var tsttmrmax = m_mpolossTest.TestTimerEndValue;
            if (tsttmr > -1 && tsttmrmax > -1 && m_mpolossTest.IsEnabledTimer)
            {
                lblTxt[idxCnt].Text = Txt.TIME_LEFT;
                lblTxt[idxCnt].Visible = true;
                // Remaining minutes are end minus current, clamped at zero. For example, an end of
                // 60 and a current of 45 give "15 min", while a current of 70 gives "0 min".
                int cnt = Math.Max(0, (tsttmrmax - tsttmr));
                lblVals[idxCnt].Text = cnt.ToString() + " min";
                idxCnt++;
            }

            //Measured and Expected Polarity
            ResultStatus polStatus = m_mpolossTest.PolarityStatus;
            var wanted = EnumString.Text(m_mpolossTest.ExpectedPolarity);
            // Polarity rows appear only when EnumString yields non-empty text. Only the measured
            // polarity is colored, and only when the polarity status is Fail.
            if (!string.IsNullOrEmpty(wanted))
            {
                lblTxt[idxCnt].Text = Txt.EXPECTED_POLARITY;
                lblTxt[idxCnt].Visible = true;
                lblVals[idxCnt].Text = wanted;
                idxCnt++;
            }

            var observed = EnumString.Text(m_mpolossTest.MeasuredPolarity);
            if (!string.IsNullOrEmpty(observed))
            {
                lblTxt[idxCnt].Text = Txt.POLARITY;
                lblTxt[idxCnt].Visible = true;
                lblVals[idxCnt].Text = observed;
                if (polStatus == ResultStatus.Fail)
                    lblVals[idxCnt].ForeColor = Color.Red;
                idxCnt++;
            }

            gpSetup.Visible = idxCnt > 0;
        }

        /// <summary>
        /// Standard designer disposal. It releases the components container when it holds any
        /// component, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It builds the three result groups on the left, the setup
        /// group and limit button on the right, and wires the Load handler. The texts set here are
        /// placeholders; Load overwrites or hides them before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.gpLength = new GroupPanel();
            this.lblManualEntry = new LabelX();
            this.lblLengthStatus = new LabelX();
            this.lblLengthLim = new LabelX();
            this.lblLengthVal = new LabelX();
            this.gpDelay = new GroupPanel();
            this.lblDelayStatus = new LabelX();
            this.lblDelayLim = new LabelX();
            this.lblDelayVal = new LabelX();
            this.gpLoss = new GroupPanel();
            this.lblMargLoWL = new LabelX();
            this.lblLimitLoWL = new LabelX();
            this.lblMargHiWL = new LabelX();
            this.lblLimitHiWL = new LabelX();
            this.lblStatusWL = new LabelX();
            this.lblMeasured = new LabelX();
            this.lblMargLo2 = new LabelX();
            this.lblMargLo1 = new LabelX();
            this.lblLimLo2 = new LabelX();
            this.lblLimLo1 = new LabelX();
            this.lblMargHi2 = new LabelX();
            this.lblMargHi1 = new LabelX();
            this.lblLimHi2 = new LabelX();
            this.lblLimHi1 = new LabelX();
            this.lblMeas2 = new LabelX();
            this.lblMeas1 = new LabelX();
            this.lblStatus2 = new LabelX();
            this.lblStatus1 = new LabelX();
            this.lblWL1 = new LabelX();
            this.lblWL2 = new LabelX();
            this.labelVal12 = new LabelX();
            this.labelX12 = new LabelX();
            this.labelVal11 = new LabelX();
            this.labelVal10 = new LabelX();
            this.labelX11 = new LabelX();
            this.labelX10 = new LabelX();
            this.labelVal9 = new LabelX();
            this.labelVal8 = new LabelX();
            this.labelVal7 = new LabelX();
            this.labelVal6 = new LabelX();
            this.labelVal5 = new LabelX();
            this.labelVal4 = new LabelX();
            this.labelVal3 = new LabelX();
            this.labelVal2 = new LabelX();
            this.labelVal1 = new LabelX();
            this.labelX9 = new LabelX();
            this.labelX8 = new LabelX();
            this.labelX7 = new LabelX();
            this.labelX6 = new LabelX();
            this.labelX5 = new LabelX();
            this.labelX4 = new LabelX();
            this.labelX3 = new LabelX();
            this.labelX2 = new LabelX();
            this.labelX1 = new LabelX();
            this.panelEx1 = new PanelEx();
            this.btnViewLimitDetail = new ButtonX();
            this.gpSetup = new GroupPanel();
            this.labelVal13 = new LabelX();
            this.labelX13 = new LabelX();
            this.gpSetup.SuspendLayout();
            this.gpLoss.SuspendLayout();
            this.gpLength.SuspendLayout();
            this.gpDelay.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpLength
            // 
            this.gpLength.CanvasColor = SystemColors.Control;
            this.gpLength.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpLength.Controls.Add(this.lblManualEntry);
            this.gpLength.Controls.Add(this.lblLengthStatus);
            this.gpLength.Controls.Add(this.lblLengthLim);
            this.gpLength.Controls.Add(this.lblLengthVal);
            this.gpLength.Location = new Point(12, 12);
            this.gpLength.Name = "gpLength";
            this.gpLength.Size = new Size(266, 60);
            this.gpLength.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpLength.Style.BackColorGradientAngle = 90;
            this.gpLength.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpLength.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpLength.Style.BorderBottomWidth = 1;
            this.gpLength.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpLength.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpLength.Style.BorderLeftWidth = 1;
            this.gpLength.Style.BorderRight = eStyleBorderType.Solid;
            this.gpLength.Style.BorderRightWidth = 1;
            this.gpLength.Style.BorderTop = eStyleBorderType.Solid;
            this.gpLength.Style.BorderTopWidth = 1;
            this.gpLength.Style.Class = "";
            this.gpLength.Style.CornerDiameter = 4;
            this.gpLength.Style.CornerType = eCornerType.Rounded;
            this.gpLength.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpLength.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpLength.StyleMouseDown.Class = "";
            this.gpLength.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpLength.StyleMouseOver.Class = "";
            this.gpLength.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpLength.TabIndex = 0;
            this.gpLength.Text = "Length";
            // 
            // lblManualEntry
            // 
            this.lblManualEntry.BackColor = Color.Transparent;
            this.lblManualEntry.BackgroundStyle.Class = "";
            this.lblManualEntry.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblManualEntry.Location = new Point(131, 22);
            this.lblManualEntry.Name = "lblManualEntry";
            this.lblManualEntry.Size = new Size(126, 14);
            this.lblManualEntry.TabIndex = 3;
            this.lblManualEntry.Text = "manual_entry";
            // 
            // lblLengthStatus
            // 
            this.lblLengthStatus.BackColor = Color.Transparent;
            this.lblLengthStatus.BackgroundStyle.Class = "";
            this.lblLengthStatus.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLengthStatus.Location = new Point(131, 6);
            this.lblLengthStatus.Name = "lblLengthStatus";
            this.lblLengthStatus.Size = new Size(100, 14);
            this.lblLengthStatus.TabIndex = 2;
            this.lblLengthStatus.Text = "Pass/Fail";
            // 
            // lblLengthLim
            // 
            this.lblLengthLim.BackColor = Color.Transparent;
            this.lblLengthLim.BackgroundStyle.Class = "";
            this.lblLengthLim.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLengthLim.Location = new Point(12, 22);
            this.lblLengthLim.Name = "lblLengthLim";
            this.lblLengthLim.Size = new Size(100, 14);
            this.lblLengthLim.TabIndex = 1;
            this.lblLengthLim.Text = "Limit";
            this.lblLengthLim.TextAlignment = StringAlignment.Far;
            // 
            // lblLengthVal
            // 
            this.lblLengthVal.BackColor = Color.Transparent;
            this.lblLengthVal.BackgroundStyle.Class = "";
            this.lblLengthVal.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLengthVal.Location = new Point(12, 6);
            this.lblLengthVal.Name = "lblLengthVal";
            this.lblLengthVal.Size = new Size(100, 14);
            this.lblLengthVal.TabIndex = 0;
            this.lblLengthVal.Text = "Value";
            this.lblLengthVal.TextAlignment = StringAlignment.Far;
            // 
            // gpDelay
            // 
            this.gpDelay.CanvasColor = SystemColors.Control;
            this.gpDelay.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpDelay.Controls.Add(this.lblDelayStatus);
            this.gpDelay.Controls.Add(this.lblDelayLim);
            this.gpDelay.Controls.Add(this.lblDelayVal);
            this.gpDelay.Location = new Point(12, 82);
            this.gpDelay.Name = "gpDelay";
            this.gpDelay.Size = new Size(266, 60);
            this.gpDelay.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpDelay.Style.BackColorGradientAngle = 90;
            this.gpDelay.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpDelay.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpDelay.Style.BorderBottomWidth = 1;
            this.gpDelay.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpDelay.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpDelay.Style.BorderLeftWidth = 1;
            this.gpDelay.Style.BorderRight = eStyleBorderType.Solid;
            this.gpDelay.Style.BorderRightWidth = 1;
            this.gpDelay.Style.BorderTop = eStyleBorderType.Solid;
            this.gpDelay.Style.BorderTopWidth = 1;
            this.gpDelay.Style.Class = "";
            this.gpDelay.Style.CornerDiameter = 4;
            this.gpDelay.Style.CornerType = eCornerType.Rounded;
            this.gpDelay.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpDelay.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpDelay.StyleMouseDown.Class = "";
            this.gpDelay.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpDelay.StyleMouseOver.Class = "";
            this.gpDelay.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpDelay.TabIndex = 1;
            this.gpDelay.Text = "Propagation Delay";
            // 
            // lblDelayStatus
            // 
            this.lblDelayStatus.BackColor = Color.Transparent;
            this.lblDelayStatus.BackgroundStyle.Class = "";
            this.lblDelayStatus.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDelayStatus.Location = new Point(131, 6);
            this.lblDelayStatus.Name = "lblDelayStatus";
            this.lblDelayStatus.Size = new Size(100, 14);
            this.lblDelayStatus.TabIndex = 2;
            this.lblDelayStatus.Text = "Pass/Fail";
            // 
            // lblDelayLim
            // 
            this.lblDelayLim.BackColor = Color.Transparent;
            this.lblDelayLim.BackgroundStyle.Class = "";
            this.lblDelayLim.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDelayLim.Location = new Point(12, 22);
            this.lblDelayLim.Name = "lblDelayLim";
            this.lblDelayLim.Size = new Size(100, 14);
            this.lblDelayLim.TabIndex = 1;
            this.lblDelayLim.Text = "Limit";
            this.lblDelayLim.TextAlignment = StringAlignment.Far;
            // 
            // lblDelayVal
            // 
            this.lblDelayVal.BackColor = Color.Transparent;
            this.lblDelayVal.BackgroundStyle.Class = "";
            this.lblDelayVal.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDelayVal.Location = new Point(12, 6);
            this.lblDelayVal.Name = "lblDelayVal";
            this.lblDelayVal.Size = new Size(100, 14);
            this.lblDelayVal.TabIndex = 0;
            this.lblDelayVal.Text = "Value";
            this.lblDelayVal.TextAlignment = StringAlignment.Far;
            // 
            // gpLoss
            // 
            this.gpLoss.CanvasColor = SystemColors.Control;
            this.gpLoss.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpLoss.Controls.Add(this.lblMargLoWL);
            this.gpLoss.Controls.Add(this.lblLimitLoWL);
            this.gpLoss.Controls.Add(this.lblMargHiWL);
            this.gpLoss.Controls.Add(this.lblLimitHiWL);
            this.gpLoss.Controls.Add(this.lblStatusWL);
            this.gpLoss.Controls.Add(this.lblMeasured);
            this.gpLoss.Controls.Add(this.lblMargLo2);
            this.gpLoss.Controls.Add(this.lblMargLo1);
            this.gpLoss.Controls.Add(this.lblLimLo2);
            this.gpLoss.Controls.Add(this.lblLimLo1);
            this.gpLoss.Controls.Add(this.lblMargHi2);
            this.gpLoss.Controls.Add(this.lblMargHi1);
            this.gpLoss.Controls.Add(this.lblLimHi2);
            this.gpLoss.Controls.Add(this.lblLimHi1);
            this.gpLoss.Controls.Add(this.lblMeas2);
            this.gpLoss.Controls.Add(this.lblMeas1);
            this.gpLoss.Controls.Add(this.lblStatus2);
            this.gpLoss.Controls.Add(this.lblStatus1);
            this.gpLoss.Controls.Add(this.lblWL1);
            this.gpLoss.Controls.Add(this.lblWL2);
            this.gpLoss.Location = new Point(12, 150);
            this.gpLoss.Name = "gpLoss";
            this.gpLoss.Size = new Size(266, 167);
            this.gpLoss.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpLoss.Style.BackColorGradientAngle = 90;
            this.gpLoss.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpLoss.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpLoss.Style.BorderBottomWidth = 1;
            this.gpLoss.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpLoss.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpLoss.Style.BorderLeftWidth = 1;
            this.gpLoss.Style.BorderRight = eStyleBorderType.Solid;
            this.gpLoss.Style.BorderRightWidth = 1;
            this.gpLoss.Style.BorderTop = eStyleBorderType.Solid;
            this.gpLoss.Style.BorderTopWidth = 1;
            this.gpLoss.Style.Class = "";
            this.gpLoss.Style.CornerDiameter = 4;
            this.gpLoss.Style.CornerType = eCornerType.Rounded;
            this.gpLoss.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpLoss.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpLoss.StyleMouseDown.Class = "";
            this.gpLoss.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpLoss.StyleMouseOver.Class = "";
            this.gpLoss.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpLoss.TabIndex = 2;
            this.gpLoss.Text = "Loss";
            // 
            // lblMargLoWL
            // 
            this.lblMargLoWL.BackColor = Color.Transparent;
            this.lblMargLoWL.BackgroundStyle.Class = "";
            this.lblMargLoWL.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMargLoWL.Location = new Point(3, 125);
            this.lblMargLoWL.Name = "lblMargLoWL";
            this.lblMargLoWL.Size = new Size(122, 14);
            this.lblMargLoWL.TabIndex = 19;
            this.lblMargLoWL.Text = "Margin Minimum(dB)";
            // 
            // lblLimitLoWL
            // 
            this.lblLimitLoWL.BackColor = Color.Transparent;
            this.lblLimitLoWL.BackgroundStyle.Class = "";
            this.lblLimitLoWL.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLimitLoWL.Location = new Point(3, 105);
            this.lblLimitLoWL.Name = "lblLimitLoWL";
            this.lblLimitLoWL.Size = new Size(122, 14);
            this.lblLimitLoWL.TabIndex = 18;
            this.lblLimitLoWL.Text = "Limit Minimum (dB)";
            // 
            // lblMargHiWL
            // 
            this.lblMargHiWL.BackColor = Color.Transparent;
            this.lblMargHiWL.BackgroundStyle.Class = "";
            this.lblMargHiWL.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMargHiWL.Location = new Point(3, 85);
            this.lblMargHiWL.Name = "lblMargHiWL";
            this.lblMargHiWL.Size = new Size(122, 14);
            this.lblMargHiWL.TabIndex = 17;
            this.lblMargHiWL.Text = "Margin (dB)";
            // 
            // lblLimitHiWL
            // 
            this.lblLimitHiWL.BackColor = Color.Transparent;
            this.lblLimitHiWL.BackgroundStyle.Class = "";
            this.lblLimitHiWL.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLimitHiWL.Location = new Point(3, 65);
            this.lblLimitHiWL.Name = "lblLimitHiWL";
            this.lblLimitHiWL.Size = new Size(122, 14);
            this.lblLimitHiWL.TabIndex = 16;
            this.lblLimitHiWL.Text = "Limit (dB)";
            // 
            // lblStatusWL
            // 
            this.lblStatusWL.BackColor = Color.Transparent;
            this.lblStatusWL.BackgroundStyle.Class = "";
            this.lblStatusWL.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblStatusWL.Location = new Point(3, 25);
            this.lblStatusWL.Name = "lblStatusWL";
            this.lblStatusWL.Size = new Size(122, 14);
            this.lblStatusWL.TabIndex = 15;
            this.lblStatusWL.Text = "Status";
            // 
            // lblMeasured
            // 
            this.lblMeasured.BackColor = Color.Transparent;
            this.lblMeasured.BackgroundStyle.Class = "";
            this.lblMeasured.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMeasured.Location = new Point(3, 45);
            this.lblMeasured.Name = "lblMeasured";
            this.lblMeasured.Size = new Size(122, 14);
            this.lblMeasured.TabIndex = 14;
            this.lblMeasured.Text = "Measured (dB)";
            // 
            // lblMargLo2
            // 
            this.lblMargLo2.BackColor = Color.White;
            this.lblMargLo2.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblMargLo2.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblMargLo2.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblMargLo2.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblMargLo2.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblMargLo2.BackgroundStyle.Class = "";
            this.lblMargLo2.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMargLo2.Location = new Point(197, 125);
            this.lblMargLo2.Name = "lblMargLo2";
            this.lblMargLo2.Size = new Size(60, 14);
            this.lblMargLo2.TabIndex = 13;
            this.lblMargLo2.Text = "0.00";
            this.lblMargLo2.TextAlignment = StringAlignment.Far;
            // 
            // lblMargLo1
            // 
            this.lblMargLo1.BackColor = Color.White;
            this.lblMargLo1.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblMargLo1.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblMargLo1.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblMargLo1.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblMargLo1.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblMargLo1.BackgroundStyle.Class = "";
            this.lblMargLo1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMargLo1.Location = new Point(131, 125);
            this.lblMargLo1.Name = "lblMargLo1";
            this.lblMargLo1.Size = new Size(60, 14);
            this.lblMargLo1.TabIndex = 12;
            this.lblMargLo1.Text = "0.00";
            this.lblMargLo1.TextAlignment = StringAlignment.Far;
            // 
            // lblLimLo2
            // 
            this.lblLimLo2.BackColor = Color.White;
            this.lblLimLo2.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblLimLo2.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblLimLo2.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblLimLo2.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblLimLo2.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblLimLo2.BackgroundStyle.Class = "";
            this.lblLimLo2.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLimLo2.Location = new Point(197, 105);
            this.lblLimLo2.Name = "lblLimLo2";
            this.lblLimLo2.Size = new Size(60, 14);
            this.lblLimLo2.TabIndex = 11;
            this.lblLimLo2.Text = "0.00";
            this.lblLimLo2.TextAlignment = StringAlignment.Far;
            // 
            // lblLimLo1
            // 
            this.lblLimLo1.BackColor = Color.White;
            this.lblLimLo1.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblLimLo1.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblLimLo1.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblLimLo1.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblLimLo1.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblLimLo1.BackgroundStyle.Class = "";
            this.lblLimLo1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLimLo1.Location = new Point(131, 105);
            this.lblLimLo1.Name = "lblLimLo1";
            this.lblLimLo1.Size = new Size(60, 14);
            this.lblLimLo1.TabIndex = 10;
            this.lblLimLo1.Text = "0.00";
            this.lblLimLo1.TextAlignment = StringAlignment.Far;
            // 
            // lblMargHi2
            // 
            this.lblMargHi2.BackColor = Color.White;
            this.lblMargHi2.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblMargHi2.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblMargHi2.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblMargHi2.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblMargHi2.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblMargHi2.BackgroundStyle.Class = "";
            this.lblMargHi2.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMargHi2.Location = new Point(197, 85);
            this.lblMargHi2.Name = "lblMargHi2";
            this.lblMargHi2.Size = new Size(60, 14);
            this.lblMargHi2.TabIndex = 9;
            this.lblMargHi2.Text = "0.00";
            this.lblMargHi2.TextAlignment = StringAlignment.Far;
            // 
            // lblMargHi1
            // 
            this.lblMargHi1.BackColor = Color.White;
            this.lblMargHi1.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblMargHi1.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblMargHi1.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblMargHi1.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblMargHi1.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblMargHi1.BackgroundStyle.Class = "";
            this.lblMargHi1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMargHi1.Location = new Point(131, 85);
            this.lblMargHi1.Name = "lblMargHi1";
            this.lblMargHi1.Size = new Size(60, 14);
            this.lblMargHi1.TabIndex = 8;
            this.lblMargHi1.Text = "0.00";
            this.lblMargHi1.TextAlignment = StringAlignment.Far;
            // 
            // lblLimHi2
            // 
            this.lblLimHi2.BackColor = Color.White;
            this.lblLimHi2.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblLimHi2.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblLimHi2.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblLimHi2.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblLimHi2.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblLimHi2.BackgroundStyle.Class = "";
            this.lblLimHi2.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLimHi2.Location = new Point(197, 65);
            this.lblLimHi2.Name = "lblLimHi2";
            this.lblLimHi2.Size = new Size(60, 14);
            this.lblLimHi2.TabIndex = 7;
            this.lblLimHi2.Text = "0.00";
            this.lblLimHi2.TextAlignment = StringAlignment.Far;
            // 
            // lblLimHi1
            // 
            this.lblLimHi1.BackColor = Color.White;
            this.lblLimHi1.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblLimHi1.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblLimHi1.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblLimHi1.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblLimHi1.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblLimHi1.BackgroundStyle.Class = "";
            this.lblLimHi1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLimHi1.Location = new Point(131, 65);
            this.lblLimHi1.Name = "lblLimHi1";
            this.lblLimHi1.Size = new Size(60, 14);
            this.lblLimHi1.TabIndex = 6;
            this.lblLimHi1.Text = "0.00";
            this.lblLimHi1.TextAlignment = StringAlignment.Far;
            // 
            // lblMeas2
            // 
            this.lblMeas2.BackColor = Color.White;
            this.lblMeas2.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblMeas2.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblMeas2.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblMeas2.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblMeas2.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblMeas2.BackgroundStyle.Class = "";
            this.lblMeas2.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMeas2.Location = new Point(197, 45);
            this.lblMeas2.Name = "lblMeas2";
            this.lblMeas2.Size = new Size(60, 14);
            this.lblMeas2.TabIndex = 5;
            this.lblMeas2.Text = "0.00";
            this.lblMeas2.TextAlignment = StringAlignment.Far;
            // 
            // lblMeas1
            // 
            this.lblMeas1.BackColor = Color.White;
            this.lblMeas1.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblMeas1.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblMeas1.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblMeas1.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblMeas1.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblMeas1.BackgroundStyle.Class = "";
            this.lblMeas1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMeas1.Location = new Point(131, 45);
            this.lblMeas1.Name = "lblMeas1";
            this.lblMeas1.Size = new Size(60, 14);
            this.lblMeas1.TabIndex = 4;
            this.lblMeas1.Text = "0.00";
            this.lblMeas1.TextAlignment = StringAlignment.Far;
            // 
            // lblStatus2
            // 
            this.lblStatus2.BackColor = Color.White;
            this.lblStatus2.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblStatus2.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblStatus2.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblStatus2.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblStatus2.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblStatus2.BackgroundStyle.Class = "";
            this.lblStatus2.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblStatus2.Location = new Point(197, 25);
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new Size(60, 14);
            this.lblStatus2.TabIndex = 3;
            this.lblStatus2.Text = "Pass/Fail";
            this.lblStatus2.TextAlignment = StringAlignment.Far;
            // 
            // lblStatus1
            // 
            this.lblStatus1.BackColor = Color.White;
            this.lblStatus1.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.lblStatus1.BackgroundStyle.BorderBottomColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.lblStatus1.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.lblStatus1.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.lblStatus1.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.lblStatus1.BackgroundStyle.Class = "";
            this.lblStatus1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblStatus1.Location = new Point(131, 25);
            this.lblStatus1.Name = "lblStatus1";
            this.lblStatus1.Size = new Size(60, 14);
            this.lblStatus1.TabIndex = 2;
            this.lblStatus1.Text = "Pass/Fail";
            this.lblStatus1.TextAlignment = StringAlignment.Far;
            // 
            // lblWL1
            // 
            this.lblWL1.BackColor = Color.Transparent;
            this.lblWL1.BackgroundStyle.Class = "";
            this.lblWL1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblWL1.Location = new Point(131, 3);
            this.lblWL1.Name = "lblWL1";
            this.lblWL1.Size = new Size(60, 14);
            this.lblWL1.TabIndex = 1;
            this.lblWL1.Text = "1310 nm";
            this.lblWL1.TextAlignment = StringAlignment.Far;
            // 
            // lblWL2
            // 
            this.lblWL2.BackColor = Color.Transparent;
            this.lblWL2.BackgroundStyle.Class = "";
            this.lblWL2.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblWL2.Location = new Point(197, 3);
            this.lblWL2.Name = "lblWL2";
            this.lblWL2.Size = new Size(60, 14);
            this.lblWL2.TabIndex = 0;
            this.lblWL2.Text = "1550 nm";
            this.lblWL2.TextAlignment = StringAlignment.Far;
            // 
            // labelVal12
            // 
            this.labelVal12.BackgroundStyle.Class = "";
            this.labelVal12.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal12.Location = new Point(211, 208);
            this.labelVal12.Name = "labelVal12";
            this.labelVal12.Size = new Size(130, 14);
            this.labelVal12.TabIndex = 23;
            this.labelVal12.Text = "<Value>";
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.Class = "";
            this.labelX12.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX12.Location = new Point(3, 208);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new Size(202, 14);
            this.labelX12.TabIndex = 22;
            this.labelX12.Text = "TRC Count";
            // 
            // labelVal11
            // 
            this.labelVal11.BackgroundStyle.Class = "";
            this.labelVal11.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal11.Location = new Point(211, 190);
            this.labelVal11.Name = "labelVal11";
            this.labelVal11.Size = new Size(130, 14);
            this.labelVal11.TabIndex = 21;
            this.labelVal11.Text = "<Value>";
            // 
            // labelVal10
            // 
            this.labelVal10.BackgroundStyle.Class = "";
            this.labelVal10.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal10.Location = new Point(211, 172);
            this.labelVal10.Name = "labelVal10";
            this.labelVal10.Size = new Size(130, 14);
            this.labelVal10.TabIndex = 20;
            this.labelVal10.Text = "<Value>";
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.Class = "";
            this.labelX11.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX11.Location = new Point(3, 190);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new Size(202, 14);
            this.labelX11.TabIndex = 19;
            this.labelX11.Text = "Light Source (1300 nm)";
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX10.Location = new Point(3, 172);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new Size(202, 14);
            this.labelX10.TabIndex = 18;
            this.labelX10.Text = "Light Source (850nm)";
            // 
            // labelVal9
            // 
            this.labelVal9.BackgroundStyle.Class = "";
            this.labelVal9.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal9.Location = new Point(211, 154);
            this.labelVal9.Name = "labelVal9";
            this.labelVal9.Size = new Size(130, 14);
            this.labelVal9.TabIndex = 17;
            this.labelVal9.Text = "<Value>";
            // 
            // labelVal8
            // 
            this.labelVal8.BackgroundStyle.Class = "";
            this.labelVal8.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal8.Location = new Point(211, 134);
            this.labelVal8.Name = "labelVal8";
            this.labelVal8.Size = new Size(130, 14);
            this.labelVal8.TabIndex = 16;
            this.labelVal8.Text = "<Value>";
            // 
            // labelVal7
            // 
            this.labelVal7.BackgroundStyle.Class = "";
            this.labelVal7.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal7.Location = new Point(211, 116);
            this.labelVal7.Name = "labelVal7";
            this.labelVal7.Size = new Size(130, 14);
            this.labelVal7.TabIndex = 15;
            this.labelVal7.Text = "<Value>";
            // 
            // labelVal6
            // 
            this.labelVal6.BackgroundStyle.Class = "";
            this.labelVal6.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal6.Location = new Point(211, 100);
            this.labelVal6.Name = "labelVal6";
            this.labelVal6.Size = new Size(130, 14);
            this.labelVal6.TabIndex = 14;
            this.labelVal6.Text = "<Value>";
            // 
            // labelVal5
            // 
            this.labelVal5.BackgroundStyle.Class = "";
            this.labelVal5.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal5.Location = new Point(211, 82);
            this.labelVal5.Name = "labelVal5";
            this.labelVal5.Size = new Size(130, 14);
            this.labelVal5.TabIndex = 13;
            this.labelVal5.Text = "<Value>";
            // 
            // labelVal4
            // 
            this.labelVal4.BackgroundStyle.Class = "";
            this.labelVal4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal4.Location = new Point(211, 64);
            this.labelVal4.Name = "labelVal4";
            this.labelVal4.Size = new Size(130, 14);
            this.labelVal4.TabIndex = 12;
            this.labelVal4.Text = "<Value>";
            // 
            // labelVal3
            // 
            this.labelVal3.BackgroundStyle.Class = "";
            this.labelVal3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal3.Location = new Point(211, 46);
            this.labelVal3.Name = "labelVal3";
            this.labelVal3.Size = new Size(130, 14);
            this.labelVal3.TabIndex = 11;
            this.labelVal3.Text = "<Value>";
            // 
            // labelVal2
            // 
            this.labelVal2.BackgroundStyle.Class = "";
            this.labelVal2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal2.Location = new Point(211, 30);
            this.labelVal2.Name = "labelVal2";
            this.labelVal2.Size = new Size(130, 14);
            this.labelVal2.TabIndex = 10;
            this.labelVal2.Text = "<Value>";
            // 
            // labelVal1
            // 
            this.labelVal1.BackgroundStyle.Class = "";
            this.labelVal1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal1.Location = new Point(211, 12);
            this.labelVal1.Name = "labelVal1";
            this.labelVal1.Size = new Size(130, 14);
            this.labelVal1.TabIndex = 9;
            this.labelVal1.Text = "<Value>";
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.Class = "";
            this.labelX9.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX9.Location = new Point(3, 154);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new Size(202, 14);
            this.labelX9.TabIndex = 8;
            this.labelX9.Text = "Patch Length4:";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX8.Location = new Point(3, 136);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new Size(202, 14);
            this.labelX8.TabIndex = 7;
            this.labelX8.Text = "Patch Length3:";
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX7.Location = new Point(3, 118);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(202, 14);
            this.labelX7.TabIndex = 6;
            this.labelX7.Text = "Patch Length2:";
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX6.Location = new Point(3, 100);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new Size(202, 14);
            this.labelX6.TabIndex = 5;
            this.labelX6.Text = "Patch Length1:";
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX5.Location = new Point(3, 82);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new Size(202, 14);
            this.labelX5.TabIndex = 4;
            this.labelX5.Text = "Patch Type:";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Location = new Point(3, 64);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(202, 14);
            this.labelX4.TabIndex = 3;
            this.labelX4.Text = "Reference Method:";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new Point(3, 46);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(202, 14);
            this.labelX3.TabIndex = 2;
            this.labelX3.Text = "Reference Date:";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new Point(3, 30);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(202, 14);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "Configuration";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(3, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(202, 14);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Reference Method";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.btnViewLimitDetail);
            this.panelEx1.Controls.Add(this.gpSetup);
            this.panelEx1.Controls.Add(this.gpLength);
            this.panelEx1.Controls.Add(this.gpDelay);
            this.panelEx1.Controls.Add(this.gpLoss);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(676, 382);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
            this.panelEx1.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 5;
            // 
            // btnViewLimitDetail
            // 
            this.btnViewLimitDetail.AccessibleRole = AccessibleRole.PushButton;
            this.btnViewLimitDetail.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnViewLimitDetail.Location = new Point(12, 324);
            this.btnViewLimitDetail.Name = "btnViewLimitDetail";
            this.btnViewLimitDetail.Size = new Size(279, 29);
            this.btnViewLimitDetail.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnViewLimitDetail.TabIndex = 30;
            this.btnViewLimitDetail.Text = "Show Limit Budget Calculations";
            this.btnViewLimitDetail.Visible = false;
            // 
            // gpSetup
            // 
            this.gpSetup.CanvasColor = SystemColors.Control;
            this.gpSetup.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpSetup.Controls.Add(this.labelVal13);
            this.gpSetup.Controls.Add(this.labelX13);
            this.gpSetup.Controls.Add(this.labelVal12);
            this.gpSetup.Controls.Add(this.labelX1);
            this.gpSetup.Controls.Add(this.labelX12);
            this.gpSetup.Controls.Add(this.labelX2);
            this.gpSetup.Controls.Add(this.labelVal11);
            this.gpSetup.Controls.Add(this.labelX3);
            this.gpSetup.Controls.Add(this.labelVal10);
            this.gpSetup.Controls.Add(this.labelX4);
            this.gpSetup.Controls.Add(this.labelX11);
            this.gpSetup.Controls.Add(this.labelX5);
            this.gpSetup.Controls.Add(this.labelX10);
            this.gpSetup.Controls.Add(this.labelX6);
            this.gpSetup.Controls.Add(this.labelVal9);
            this.gpSetup.Controls.Add(this.labelX7);
            this.gpSetup.Controls.Add(this.labelVal8);
            this.gpSetup.Controls.Add(this.labelX8);
            this.gpSetup.Controls.Add(this.labelVal7);
            this.gpSetup.Controls.Add(this.labelX9);
            this.gpSetup.Controls.Add(this.labelVal6);
            this.gpSetup.Controls.Add(this.labelVal1);
            this.gpSetup.Controls.Add(this.labelVal5);
            this.gpSetup.Controls.Add(this.labelVal2);
            this.gpSetup.Controls.Add(this.labelVal4);
            this.gpSetup.Controls.Add(this.labelVal3);
            this.gpSetup.Location = new Point(301, 47);
            this.gpSetup.Name = "gpSetup";
            this.gpSetup.Size = new Size(363, 320);
            this.gpSetup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpSetup.Style.BackColorGradientAngle = 90;
            this.gpSetup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpSetup.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpSetup.Style.BorderBottomWidth = 1;
            this.gpSetup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpSetup.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpSetup.Style.BorderLeftWidth = 1;
            this.gpSetup.Style.BorderRight = eStyleBorderType.Solid;
            this.gpSetup.Style.BorderRightWidth = 1;
            this.gpSetup.Style.BorderTop = eStyleBorderType.Solid;
            this.gpSetup.Style.BorderTopWidth = 1;
            this.gpSetup.Style.Class = "";
            this.gpSetup.Style.CornerDiameter = 4;
            this.gpSetup.Style.CornerType = eCornerType.Rounded;
            this.gpSetup.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpSetup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpSetup.StyleMouseDown.Class = "";
            this.gpSetup.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpSetup.StyleMouseOver.Class = "";
            this.gpSetup.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpSetup.TabIndex = 5;
            this.gpSetup.Text = "Loss Test Setup";
            // 
            // labelVal13
            // 
            this.labelVal13.BackgroundStyle.Class = "";
            this.labelVal13.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelVal13.Location = new Point(211, 226);
            this.labelVal13.Name = "labelVal13";
            this.labelVal13.Size = new Size(130, 14);
            this.labelVal13.TabIndex = 25;
            this.labelVal13.Text = "<Value>";
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.Class = "";
            this.labelX13.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX13.Location = new Point(3, 226);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new Size(202, 14);
            this.labelX13.TabIndex = 24;
            this.labelX13.Text = "Timer Count";
            // 
            // MpoLossLengthSummaryForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(676, 382);
            this.Controls.Add(this.panelEx1);
            this.Name = "MpoLossLengthSummaryForm";
            this.Text = "MpoLossLengthSummaryForm";
            this.Load += new EventHandler(this.MpoLossLengthSummaryForm_Load);
            this.gpLength.ResumeLayout(false);
            this.gpDelay.ResumeLayout(false);
            this.gpLoss.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.gpSetup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
