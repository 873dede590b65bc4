/*
 * Shows one loss test's results in a dialog built from DevComponents DotNetBar controls. The
 * constructor only stores the test and its brief, and all filling happens in the Load handler. The
 * handler first hides every group, then fills the length, propagation delay, per-wavelength loss
 * and setup groups in turn. Each Display method reads the two stored fields and makes its group
 * visible again only when it has something to show. The low-limit rows depend on call order:
 * HideLowLimit runs before DisplayLossData, so a wavelength that has a minimum limit can show
 * those rows again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TextLib;
using TesterInterfaceBase;

namespace LinkWare
{
/// <summary>
/// Displays loss test result details together with the loss test setup information.
/// </summary>
public class LossDetailForm : System.Windows.Forms.Form
{

	private DevComponents.DotNetBar.Controls.GroupPanel gpLength;
	private DevComponents.DotNetBar.LabelX lblLengthVal;
	private DevComponents.DotNetBar.LabelX lblLengthStatus;
	private DevComponents.DotNetBar.LabelX lblLengthLim;
	private DevComponents.DotNetBar.Controls.GroupPanel gpDelay;
	private DevComponents.DotNetBar.LabelX lblDelayStatus;
	private DevComponents.DotNetBar.LabelX lblDelayLim;
	private DevComponents.DotNetBar.LabelX lblDelayVal;
	private DevComponents.DotNetBar.LabelX lblWL2;
	private DevComponents.DotNetBar.Controls.GroupPanel gpLoss;
	private DevComponents.DotNetBar.LabelX lblStatus1;
	private DevComponents.DotNetBar.LabelX lblWL1;
	private DevComponents.DotNetBar.LabelX lblStatus2;
	private DevComponents.DotNetBar.LabelX lblMeas2;
	private DevComponents.DotNetBar.LabelX lblMeas1;
	private DevComponents.DotNetBar.LabelX lblMargLo2;
	private DevComponents.DotNetBar.LabelX lblMargLo1;
	private DevComponents.DotNetBar.LabelX lblLimLo2;
	private DevComponents.DotNetBar.LabelX lblLimLo1;
	private DevComponents.DotNetBar.LabelX lblMargHi2;
	private DevComponents.DotNetBar.LabelX lblMargHi1;
	private DevComponents.DotNetBar.LabelX lblLimHi2;
	private DevComponents.DotNetBar.LabelX lblLimHi1;
	private DevComponents.DotNetBar.LabelX lblLimitHiWL;
	private DevComponents.DotNetBar.LabelX lblStatusWL;
	private DevComponents.DotNetBar.LabelX lblMeasured;
	private DevComponents.DotNetBar.LabelX lblMargLoWL;
	private DevComponents.DotNetBar.LabelX lblLimitLoWL;
	private DevComponents.DotNetBar.LabelX lblMargHiWL;
	private DevComponents.DotNetBar.LabelX labelX2;
	private DevComponents.DotNetBar.LabelX labelX1;
	private DevComponents.DotNetBar.LabelX labelX5;
	private DevComponents.DotNetBar.LabelX labelX4;
	private DevComponents.DotNetBar.LabelX labelX3;
	private DevComponents.DotNetBar.LabelX labelX9;
	private DevComponents.DotNetBar.LabelX labelX8;
	private DevComponents.DotNetBar.LabelX labelX7;
	private DevComponents.DotNetBar.LabelX labelX6;
	private DevComponents.DotNetBar.LabelX labelVal1;
	private DevComponents.DotNetBar.LabelX labelVal2;
	private DevComponents.DotNetBar.LabelX labelVal3;
	private DevComponents.DotNetBar.LabelX labelVal9;
	private DevComponents.DotNetBar.LabelX labelVal8;
	private DevComponents.DotNetBar.LabelX labelVal7;
	private DevComponents.DotNetBar.LabelX labelVal6;
	private DevComponents.DotNetBar.LabelX labelVal5;
	private DevComponents.DotNetBar.LabelX labelVal4;
	private DevComponents.DotNetBar.LabelX lblTestStatus;
	private DevComponents.DotNetBar.LabelX labelVal11;
	private DevComponents.DotNetBar.LabelX labelVal10;
	private DevComponents.DotNetBar.LabelX labelX11;
	private DevComponents.DotNetBar.LabelX labelX10;
	private DevComponents.DotNetBar.LabelX labelVal12;
	private DevComponents.DotNetBar.LabelX labelX12;
	private DevComponents.DotNetBar.PanelEx panelEx1;
	private DevComponents.DotNetBar.Controls.GroupPanel gpSetup;
	private DevComponents.DotNetBar.LabelX labelVal14;
	private DevComponents.DotNetBar.LabelX labelX14;
	private DevComponents.DotNetBar.LabelX labelVal13;
	private DevComponents.DotNetBar.LabelX labelX13;
	private DevComponents.DotNetBar.LabelX lblManualEntry;
	private DevComponents.DotNetBar.ButtonX btnViewLimitDetail;
	private DevComponents.DotNetBar.LabelX labelVal16;
	private DevComponents.DotNetBar.LabelX labelX16;
	private DevComponents.DotNetBar.LabelX labelVal15;
	private DevComponents.DotNetBar.LabelX labelX15;
    
	/// <summary>
	/// Source of every measurement shown. If it is null, Load returns after ClearForm and the form
	/// stays blank.
	/// </summary>
	private LossTest m_lossTest;
     
	/// <summary>
	/// Supplies the overall test status and the limit name passed to the limit-detail dialog.
	/// </summary>
	private TestBrief m_lossBrief;

	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Stores the data before the controls exist. Nothing is read until the Load event that
	/// InitializeComponent wires up.
	/// </summary>
	public LossDetailForm(LossTest lossTest, TestBrief brief )
	{
		m_lossTest = lossTest;
		m_lossBrief = brief;
    	InitializeComponent();
    }

	/// <summary>
	/// Runs once per form instance, so the click handler attached below is added only once.
	/// </summary>
	private void LossDetailForm_Load(object sender, System.EventArgs e)
	{
		// Clearing comes before the null check so that a missing test or brief leaves no designer
		// placeholder text, such as "PASS", on screen.
		ClearForm();
		if (m_lossTest == null || m_lossBrief == null)
		{
			return;
		}
        // Set up labels 
		int WLCount = m_lossTest.WavelengthCount;
	    gpLength.Text = Txt.LEN_CHOICE_PNT;
		gpDelay.Text = Txt.PROPAGATION_DELAY_PNT;
		gpLoss.Text = Txt.LOSS_PNT;

		gpSetup.Text = Txt.LOSS_SETUP;

		lblStatusWL.Text = Txt.STATUS;
		// The unit suffix is appended to the localized header text, giving for example the
		// measured text followed by " (dB)".
		lblMeasured.Text = Txt.MEASURED + " (dB)";
		lblLimitHiWL.Text = Txt.LIMIT_PNT + " (dB)";
		lblMargHiWL.Text = Txt.MARGIN_PNT + " (dB)";
		lblLimitLoWL.Text = Txt.LIMIT_MIN + " (dB)";
		lblMargLoWL.Text = Txt.MARGIN_MIN + " (dB)";
		// Starts empty. DisplayLengthData fills it only when the length was entered by hand.
		this.lblManualEntry.Text = "";

		btnViewLimitDetail.Text = Txt.SHOW_LIMIT_BUDGET_CALCS;
		// The button is hidden in the designer. It is shown, and its handler attached, only when
		// length-based limit detail exists and IsSystimax is false.
		if (m_lossTest.HasLengthBasedLimitDetail && m_lossTest.IsSystimax == false)
		{
			btnViewLimitDetail.Visible = true;
		    btnViewLimitDetail.Click += DisplayLimitDetail;
		}       
		// The headline status comes from the brief, not from the loss test. StatusColor.RedBlack
		// picks its colour.
		ResultStatus testStatus = m_lossBrief.GetTestStatus();
		lblTestStatus.Text = EnumString.Text( testStatus );
		lblTestStatus.ForeColor = StatusColor.RedBlack( testStatus ); 

		DisplayLengthData();
		DisplayPropagationDelay();
		// Must run before DisplayLossData, which shows the minimum-limit header and cells again
		// for a column whose measurement has a LimitLo. Calling it afterwards would hide them
		// again.
		HideLowLimit();
		// A count of 0 leaves the loss group hidden. A count of 2 fills both columns. Any other
		// positive count, including 1 or 3, fills only the first column and hides the second.
		if (WLCount > 0)
		{
			DisplayLossData(0);
			if (WLCount == 2)
			{
				DisplayLossData(1);
			}
			else
			{
				HideWavelength2();
			}
		}
		DisplaySetupData();
	}

    /// <summary>
    /// Hides the four groups. Each Display method turns its own group back on only when it has
    /// data.
    /// </summary>
    void ClearForm()
    {
	    gpLength.Visible = false;
	    gpDelay.Visible = false;
	    gpLoss.Visible = false;
	    gpSetup.Visible = false;
	    lblTestStatus.Text="";
    }

	/// <summary>
	/// Besides the second wavelength column of the loss grid, this also hides labelX2, the second
	/// row label of the setup group.
	/// </summary>
	private void HideWavelength2()
	{
		lblWL2.Visible = false;
		lblStatus2.Visible = false;
		lblMeas2.Visible = false;
		lblLimHi2.Visible = false;
		lblMargHi2.Visible = false;
		lblLimLo2.Visible = false;
		lblMargLo2.Visible = false;
		labelX2.Visible = false;
	}

	/// <summary>
	/// Hides the minimum-limit and minimum-margin header and cells for both columns.
	/// DisplayLossData reverses this per column.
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
	/// Displays the actual length of the link.
	/// </summary>
	private void DisplayLengthData()
	{
		// get length measurement values.  Might be manually entered or not tested.
		SingleMeasurement lenMsmt = m_lossTest.LengthMeasurement;
		// With no length measurement the method writes nothing and gpLength stays hidden from
		// ClearForm.
		if (lenMsmt != null)
		{
			MeasParam param = lenMsmt.Measured;
			if (param != null)
			{
				// The value is converted by UnitMgr.LengthParam before formatting. The label is
				// written only when that returns a value.
				param = UnitMgr.LengthParam(param);
				if (param != null)
				{
					lblLengthVal.Text = (string)param + " " + EnumString.Text(param.Units);
				}
				// Checked only when a measured value exists. The value gets a trailing "*", and
				// lblManualEntry shows "*" plus the manual-entry text, so the marker matches its
				// footnote.
				if (m_lossTest.LengthManuallyEntered)
				{
					lblLengthVal.Text += "*";
					this.lblManualEntry.Text = "*" + Txt.MANUAL_ENTRY;
				}
			}
			else
			{
				// A measurement object without a measured value shows the not-applicable text
				// instead of a number.
				lblLengthVal.Text = Txt.NOT_APPLICABLE_PNT;
			}
			param = lenMsmt.LimitHi;
			if (param != null)
			{
				param = UnitMgr.LengthParam(param);
				if (param != null)
				{
					// Unlike the delay limit, the length limit is prefixed with the limit caption
					// and a colon.
					lblLengthLim.Text = Txt.LIMIT_PNT + ": " + (string)param + " " + EnumString.Text(param.Units);
				}
			}
			else
			{
				lblLengthLim.Text = "";
			}
			// NotSet shows a blank status. Fail is shown in red, and every other status keeps the
			// default colour.
			if (lenMsmt.Status != ResultStatus.NotSet && lenMsmt.Status != ResultStatus.NotSet)
			{
				lblLengthStatus.Text = EnumString.Text(lenMsmt.Status);
                if (lenMsmt.Status == ResultStatus.Fail)
                {
                    lblLengthStatus.ForeColor = System.Drawing.Color.Red;
                }
			}
			else
			{
				// status values NOT_TESTED and SKIP do not get displayed, no point.
				lblLengthStatus.Text = "";
			}
			this.gpLength.Visible = true;
		}
	}
	/// <summary>
	/// Displays the actual propagation delay of the link.
	/// </summary>
	private void DisplayPropagationDelay()
	{
		// get prop delay measurement values.
		SingleMeasurement propDelayMs = m_lossTest.PropDelay;
		// Same pattern as the length group, but with no unit conversion and no manual-entry
		// marker.
		if (propDelayMs != null)
		{
			MeasParam param = propDelayMs.Measured;
			if (param != null)
			{
				lblDelayVal.Text = (string)param + " " + EnumString.Text(param.Units);
			}
			else
			{
				lblDelayVal.Text = Txt.NOT_APPLICABLE_PNT;
			}
			param = propDelayMs.LimitHi;
			if (param != null)
			{
				// The limit is shown as the bare value and unit, with no caption prefix.
				lblDelayLim.Text = (string)param + " " + EnumString.Text(param.Units);
			}
			else
			{
				lblDelayLim.Text = "";
			}
			if (propDelayMs.Status != ResultStatus.NotSet && propDelayMs.Status != ResultStatus.NotSet)
			{
				lblDelayStatus.Text = EnumString.Text(propDelayMs.Status);
                if (propDelayMs.Status == ResultStatus.Fail)
                {
                    lblDelayStatus.ForeColor = System.Drawing.Color.Red;
                }
			}
			else
			{
				// status values NOT_TESTED and SKIP do not get displayed, no point.
				lblDelayStatus.Text = "";
			}
			this.gpDelay.Visible = true;
		}
	}

	/// <summary>
	/// Fills one column of the loss grid. Index 0 maps to the "1" labels, index 1 to the "2"
	/// labels, and any other index returns without changes.
	/// </summary>
	void DisplayLossData(int wlIdx)
	{
		if (wlIdx < 0 || wlIdx > 1)
			return;

		// The column's controls are picked once through ternaries, so the rest of the body serves
		// both columns.
		DevComponents.DotNetBar.LabelX lblWL = (wlIdx == 0 ? this.lblWL1 : this.lblWL2);
		DevComponents.DotNetBar.LabelX lblStatus = (wlIdx == 0 ? this.lblStatus1 : this.lblStatus2);
		DevComponents.DotNetBar.LabelX lblMeas = (wlIdx == 0 ? this.lblMeas1 : this.lblMeas2);
		DevComponents.DotNetBar.LabelX lblLimHi = (wlIdx == 0 ? this.lblLimHi1 : this.lblLimHi2);
		DevComponents.DotNetBar.LabelX lblMargHi = (wlIdx == 0 ? this.lblMargHi1 : this.lblMargHi2);
		DevComponents.DotNetBar.LabelX lblLimLo = (wlIdx == 0 ? this.lblLimLo1 : this.lblLimLo2);
		DevComponents.DotNetBar.LabelX lblMargLo = (wlIdx == 0 ? this.lblMargLo1 : this.lblMargLo2);

		// display wavelength number
		string wavelengthStr = m_lossTest.GetWavelength(wlIdx).ToString() + " nm";
		// The wavelength header is written before the null check, so it appears even when that
		// wavelength has no loss measurement.
		lblWL.Text = wavelengthStr;

		// display loss values for this wavelength
		SingleMeasurement lossMsmt = m_lossTest.GetLossMsmt(wlIdx);
		// Returning here skips setting gpLoss visible. The group shows only if at least one
		// wavelength has a measurement.
		if (lossMsmt == null)
			return;

		lblStatus.Text = EnumString.Text(lossMsmt.Status);
        if (lossMsmt.Status == ResultStatus.Fail)
        {
            lblStatus.ForeColor = System.Drawing.Color.Red;
        }

		MeasParam param = lossMsmt.Measured;
		// The measured value is formatted with DataString.Text. Limits and margins use the
		// MeasParam string conversion.
		lblMeas.Text = (param != null ? DataString.Text(param, false) : "");

		param = lossMsmt.LimitHi;
		lblLimHi.Text = (param != null ? (string)param : "");
		
		param = lossMsmt.MarginHi;
		lblMargHi.Text = (param != null ? (string)param : "");
		// Only a valid negative margin turns red. For example, -0.35 is red, while 0.00 or any
		// positive value keeps the default colour.
		if (param != null && param.IsValid && param.Value < 0)
		{
			lblMargHi.ForeColor = System.Drawing.Color.Red;
		}
		param = lossMsmt.LimitLo;
		// A low limit on either wavelength makes the shared minimum headers visible, plus this
		// column's cells. The low margin is read only in that case.
		if (param != null)
		{
			lblLimitLoWL.Visible = true;
			lblMargLoWL.Visible = true;
			lblLimLo.Visible = true;
			lblMargLo.Visible = true;
			lblLimLo.Text = (string)param;
			param = lossMsmt.MarginLo;
			lblMargLo.Text = (param != null ? (string)param : "");
			if (param != null && param.IsValid && param.Value < 0)
		{
				lblMargLo.ForeColor = System.Drawing.Color.Red;
			}
		}
		this.gpLoss.Visible = true;
	}
	/// <summary>
	/// Attached in Load only when limit detail exists. A null list does nothing. The limit name
	/// falls back to an empty string when the brief or its metadata is missing, and the detail form
	/// opens modally.
	/// </summary>
	private void DisplayLimitDetail(object sender, EventArgs e)
	{
		List<LossLengthBasedLimitDetail> limitDetail = m_lossTest.GetLengthBasedLimitDetail();
		if (limitDetail != null)
		{
			string limitName = (m_lossBrief != null && m_lossBrief.MetaData != null) ? m_lossBrief.MetaData.LimitName : "";
            LossLengthBasedLimitDetailForm lblForm = new LossLengthBasedLimitDetailForm(limitDetail, limitName);
            lblForm.ShowDialog();
		}
	}
    /// <summary>
    /// Switches the form cursor to a hand while the pointer is over a limit label, and back to the
    /// default on leave.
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
    /// Packs setup facts into 16 label/value row pairs from the top down, with labelIdx holding the
    /// next free row. Which facts appear depends on the data, so a row has no fixed meaning, and
    /// the designer captions are always overwritten.
    /// </summary>
    private void DisplaySetupData()
	{
		// The "Test Setup" group box can be used to display test setup information. 
		// It will only be displayed if some labels are to be used.

		// The LabelXs are present by default but are cleared before use
		DevComponents.DotNetBar.LabelX[] setupLbl = {labelX1, labelX2, labelX3, labelX4, labelX5, labelX6, labelX7, labelX8,
			labelX9, labelX10, labelX11, labelX12, labelX13, labelX14, labelX15, labelX16 };
		
		DevComponents.DotNetBar.LabelX[] setupVal = {labelVal1, labelVal2, labelVal3, labelVal4, labelVal5, labelVal6, labelVal7, labelVal8,
			labelVal9, labelVal10, labelVal11, labelVal12, labelVal13, labelVal14, labelVal15, labelVal16 };

		// clear
		for (int i = 0 ; i < 16 ; i++)
		{
			setupLbl[i].Text = "";
			setupVal[i].Text = "";
		}
		int labelIdx = 0;

		// create wavelength strings, used in displaying WL-based setup data
		float wl1 = m_lossTest.GetWavelength(0);
		// A wavelength of 0 or less yields an empty string, and every wavelength-based row below
		// is skipped for it.
		float wl2 = m_lossTest.GetWavelength(1);
		string wl1Str = (wl1 > 0 ? (wl1.ToString() + " nm") : "");
		string wl2Str = (wl2 > 0 ? (wl2.ToString() + " nm") : "");

		// display reference loss values if present
		SingleMeasurement lossMsmt1 = m_lossTest.GetLossMsmt(0);
		// A reference row needs the measurement, a positive wavelength and a LossReference value,
		// and is shown in dBm.
		if (lossMsmt1 != null && wl1 > 0 && lossMsmt1.LossReference != null)
		{
			// do WL1
			setupLbl[labelIdx].Text = Txt.REFERENCE_PNT + " @ " + wl1Str;
			setupLbl[labelIdx].Visible = true;
			setupVal[labelIdx].Text = (string)lossMsmt1.LossReference + " dBm";
			labelIdx++;
		}
		SingleMeasurement lossMsmt2 = m_lossTest.GetLossMsmt(1);
		if (lossMsmt2 != null && wl2 > 0 && lossMsmt2.LossReference != null)
		{
			// do WL2
			setupLbl[labelIdx].Text = Txt.REFERENCE_PNT + " @ " + wl2Str;
			setupLbl[labelIdx].Visible = true;
			setupVal[labelIdx].Text = (string)lossMsmt2.LossReference + " dBm";
			labelIdx++;
		}

		// use whichever loss measurement is not null as lossMsmt
		SingleMeasurement lossMsmt = (lossMsmt1 != null) ? lossMsmt1 : lossMsmt2; 

		// reference date is same for both wl, just use either one, they should have been set as a pair.
		if (lossMsmt != null && lossMsmt[SingleMeasurement.ParamID.LossReferenceDate] != null)
		{
			setupLbl[labelIdx].Text = Txt.REFERENCE_DATE;
			setupLbl[labelIdx].Visible = true;
			DateTime refDate = lossMsmt.LossReferenceDate;
			setupVal[labelIdx].Text = LWDate.DateTimeString(refDate);
			labelIdx++;
				}

		// ref method
		LossTest.Method method = m_lossTest.TestMethod;
		// Reference method and configuration rows are added only when their enum is not None.
		if (method != LossTest.Method.None )
		{
			setupLbl[labelIdx].Text = Txt.REFERENCE_METHOD;
			setupLbl[labelIdx].Visible = true;
			setupVal[labelIdx].Text = EnumString.Text(method);
			labelIdx++;
		}

		// test mode
		LossTest.Mode config = m_lossTest.TestConfig;
		if (config != LossTest.Mode.None)
		{
			setupLbl[labelIdx].Text = Txt.CONFIGURATION;
			setupLbl[labelIdx].Visible = true;
			setupVal[labelIdx].Text = EnumString.Text(config);
			labelIdx++;
				}

		// light source
		if (lossMsmt1 != null && wl1 > 0)
		{
			LightSrcType lightSrc = lossMsmt1.LightSource;
			if (lightSrc != LightSrcType.None)
			{
				setupLbl[labelIdx].Text = Txt.LIGHT_SOURCE + " @ " + wl1Str;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = EnumString.Text(lightSrc);
				labelIdx++;
			}
		}
		if (lossMsmt2 != null && wl2 > 0)
		{
			LightSrcType lightSrc = lossMsmt2.LightSource;
			if (lightSrc != LightSrcType.None)
			{
				setupLbl[labelIdx].Text = Txt.LIGHT_SOURCE + " @ " + wl2Str;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = EnumString.Text(lightSrc);
				labelIdx++;
					}
				}

		// jumper type/connector type 
		if (!string.IsNullOrEmpty(m_lossTest.JumperType))
		{
			setupLbl[labelIdx].Text = Txt.JUMPER_TYPE;
			setupLbl[labelIdx].Visible = true;
			setupVal[labelIdx].Text = m_lossTest.JumperType;
			labelIdx++;
		}
		else if (!string.IsNullOrEmpty(m_lossTest.ConnectorType) && !m_lossTest.IsSystimax)
		{
			setupLbl[labelIdx].Text = Txt.CONNECTOR_TYPE;
			setupLbl[labelIdx].Visible = true;
			setupVal[labelIdx].Text = m_lossTest.ConnectorType;
			labelIdx++;
					}

		// jumper length(s) - may be empty list, possible singles and pairs.
		for (int i=0 ; i < m_lossTest.JumperLength.Count ; i++)
		{
			setupLbl[labelIdx].Text = Txt.JUMPER_LEN + " " + (i+1);
			MeasParam jumperLen = UnitMgr.LengthParam(m_lossTest.JumperLength[i]);
			if (jumperLen != null)
			{
				setupVal[labelIdx].Text = DataString.Text(jumperLen, true);
			}
			labelIdx++;
		}

		// Polarity
		if (m_lossTest.TestPolarity != Polarity.None)
		{
			setupLbl[labelIdx].Text = Txt.POLARITY;
			setupLbl[labelIdx].Visible = true;
			setupVal[labelIdx].Text = EnumString.Text(m_lossTest.TestPolarity);
			labelIdx++;
		} 
		
		// Connector-count rows appear only when IsSystimax is true, one row per nonzero count.
		// Each count is formatted through DataString.Text with 0 decimals.
		if (m_lossTest.IsSystimax)
		{
			// Link type
			if (m_lossTest.NumStScConnectors > 0)
			{
				setupLbl[labelIdx].Text = Txt.ST_OR_SC;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = DataString.Text((double)m_lossTest.NumStScConnectors, 0);
				labelIdx++;
			}
			if (m_lossTest.NumLcConnectors > 0)
			{
				setupLbl[labelIdx].Text = Txt.LC;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = DataString.Text((double)m_lossTest.NumLcConnectors, 0);
				labelIdx++;
				}
			if (m_lossTest.NumLcLowLossConnectors  > 0)
			{
				setupLbl[labelIdx].Text = Txt.LC_LL;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = DataString.Text((double)m_lossTest.NumLcLowLossConnectors, 0);
				labelIdx++;
			}
			if (m_lossTest.NumLcUltraLowLossConnectors > 0)
			{
				setupLbl[labelIdx].Text = Txt.LC_ULL;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = DataString.Text((double)m_lossTest.NumLcUltraLowLossConnectors, 0);
				labelIdx++;
			}
			if (m_lossTest.NumMpoConnectors > 0)
			{
				setupLbl[labelIdx].Text = Txt.MPO;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = DataString.Text((double)m_lossTest.NumMpoConnectors, 0);
				labelIdx++;
				}
			if (m_lossTest.NumMpoLowLossConnectors > 0)
			{
				setupLbl[labelIdx].Text = Txt.MPO_LL;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = DataString.Text((double)m_lossTest.NumMpoLowLossConnectors, 0);
				labelIdx++;
			}
			if (m_lossTest.NumMpoUltraLowLossConnectors > 0)
			{
				setupLbl[labelIdx].Text = Txt.MPO_ULL;
				setupLbl[labelIdx].Visible = true;
				setupVal[labelIdx].Text = DataString.Text((double)m_lossTest.NumMpoUltraLowLossConnectors, 0);
				labelIdx++;
			}
		}
		// The group appears only if at least one row was filled.
		gpSetup.Visible = (labelIdx > 0);
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Disposes the designer component container only on explicit disposal, then lets the base
		// form release the controls.
		if( disposing )
		{
			if(components != null)
				components.Dispose();
		}
		base.Dispose( disposing );
	}
	#region Windows Form Designer generated code

	/// <summary>
	/// Designer layout for all groups, labels and the button, plus the Load wiring. The sample
	/// texts set here are placeholders that Load clears or overwrites.
	/// </summary>
	private void InitializeComponent()
	{
        this.gpLength = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.lblManualEntry = new DevComponents.DotNetBar.LabelX();
        this.lblLengthStatus = new DevComponents.DotNetBar.LabelX();
        this.lblLengthLim = new DevComponents.DotNetBar.LabelX();
        this.lblLengthVal = new DevComponents.DotNetBar.LabelX();
        this.gpDelay = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.lblDelayStatus = new DevComponents.DotNetBar.LabelX();
        this.lblDelayLim = new DevComponents.DotNetBar.LabelX();
        this.lblDelayVal = new DevComponents.DotNetBar.LabelX();
        this.gpLoss = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.lblMargLoWL = new DevComponents.DotNetBar.LabelX();
        this.lblLimitLoWL = new DevComponents.DotNetBar.LabelX();
        this.lblMargHiWL = new DevComponents.DotNetBar.LabelX();
        this.lblLimitHiWL = new DevComponents.DotNetBar.LabelX();
        this.lblStatusWL = new DevComponents.DotNetBar.LabelX();
        this.lblMeasured = new DevComponents.DotNetBar.LabelX();
        this.lblMargLo2 = new DevComponents.DotNetBar.LabelX();
        this.lblMargLo1 = new DevComponents.DotNetBar.LabelX();
        this.lblLimLo2 = new DevComponents.DotNetBar.LabelX();
        this.lblLimLo1 = new DevComponents.DotNetBar.LabelX();
        this.lblMargHi2 = new DevComponents.DotNetBar.LabelX();
        this.lblMargHi1 = new DevComponents.DotNetBar.LabelX();
        this.lblLimHi2 = new DevComponents.DotNetBar.LabelX();
        this.lblLimHi1 = new DevComponents.DotNetBar.LabelX();
        this.lblMeas2 = new DevComponents.DotNetBar.LabelX();
        this.lblMeas1 = new DevComponents.DotNetBar.LabelX();
        this.lblStatus2 = new DevComponents.DotNetBar.LabelX();
        this.lblStatus1 = new DevComponents.DotNetBar.LabelX();
        this.lblWL1 = new DevComponents.DotNetBar.LabelX();
        this.lblWL2 = new DevComponents.DotNetBar.LabelX();
        this.labelVal12 = new DevComponents.DotNetBar.LabelX();
        this.labelX12 = new DevComponents.DotNetBar.LabelX();
        this.labelVal11 = new DevComponents.DotNetBar.LabelX();
        this.labelVal10 = new DevComponents.DotNetBar.LabelX();
        this.labelX11 = new DevComponents.DotNetBar.LabelX();
        this.labelX10 = new DevComponents.DotNetBar.LabelX();
        this.labelVal9 = new DevComponents.DotNetBar.LabelX();
        this.labelVal8 = new DevComponents.DotNetBar.LabelX();
        this.labelVal7 = new DevComponents.DotNetBar.LabelX();
        this.labelVal6 = new DevComponents.DotNetBar.LabelX();
        this.labelVal5 = new DevComponents.DotNetBar.LabelX();
        this.labelVal4 = new DevComponents.DotNetBar.LabelX();
        this.labelVal3 = new DevComponents.DotNetBar.LabelX();
        this.labelVal2 = new DevComponents.DotNetBar.LabelX();
        this.labelVal1 = new DevComponents.DotNetBar.LabelX();
        this.labelX9 = new DevComponents.DotNetBar.LabelX();
        this.labelX8 = new DevComponents.DotNetBar.LabelX();
        this.labelX7 = new DevComponents.DotNetBar.LabelX();
        this.labelX6 = new DevComponents.DotNetBar.LabelX();
        this.labelX5 = new DevComponents.DotNetBar.LabelX();
        this.labelX4 = new DevComponents.DotNetBar.LabelX();
        this.labelX3 = new DevComponents.DotNetBar.LabelX();
        this.labelX2 = new DevComponents.DotNetBar.LabelX();
        this.labelX1 = new DevComponents.DotNetBar.LabelX();
        this.lblTestStatus = new DevComponents.DotNetBar.LabelX();
        this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
        this.btnViewLimitDetail = new DevComponents.DotNetBar.ButtonX();
        this.gpSetup = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.labelVal14 = new DevComponents.DotNetBar.LabelX();
        this.labelX14 = new DevComponents.DotNetBar.LabelX();
        this.labelVal13 = new DevComponents.DotNetBar.LabelX();
        this.labelX13 = new DevComponents.DotNetBar.LabelX();
        this.labelVal15 = new DevComponents.DotNetBar.LabelX();
        this.labelX15 = new DevComponents.DotNetBar.LabelX();
        this.labelVal16 = new DevComponents.DotNetBar.LabelX();
        this.labelX16 = new DevComponents.DotNetBar.LabelX();
        this.gpLength.SuspendLayout();
        this.gpDelay.SuspendLayout();
        this.gpLoss.SuspendLayout();
        this.panelEx1.SuspendLayout();
        this.gpSetup.SuspendLayout();
        this.SuspendLayout();
        // 
        // gpLength
        // 
        this.gpLength.CanvasColor = System.Drawing.SystemColors.Control;
        this.gpLength.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.gpLength.Controls.Add(this.lblManualEntry);
        this.gpLength.Controls.Add(this.lblLengthStatus);
        this.gpLength.Controls.Add(this.lblLengthLim);
        this.gpLength.Controls.Add(this.lblLengthVal);
        this.gpLength.Location = new System.Drawing.Point(12, 12);
        this.gpLength.Name = "gpLength";
        this.gpLength.Size = new System.Drawing.Size(266, 60);
        // 
        // 
        // 
        this.gpLength.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.gpLength.Style.BackColorGradientAngle = 90;
        this.gpLength.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.gpLength.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpLength.Style.BorderBottomWidth = 1;
        this.gpLength.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.gpLength.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpLength.Style.BorderLeftWidth = 1;
        this.gpLength.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpLength.Style.BorderRightWidth = 1;
        this.gpLength.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpLength.Style.BorderTopWidth = 1;
        this.gpLength.Style.Class = "";
        this.gpLength.Style.CornerDiameter = 4;
        this.gpLength.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.gpLength.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.gpLength.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        // 
        // 
        // 
        this.gpLength.StyleMouseDown.Class = "";
        this.gpLength.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.gpLength.StyleMouseOver.Class = "";
        this.gpLength.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.gpLength.TabIndex = 0;
        this.gpLength.Text = "Length";
        // 
        // lblManualEntry
        // 
        this.lblManualEntry.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblManualEntry.BackgroundStyle.Class = "";
        this.lblManualEntry.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblManualEntry.Location = new System.Drawing.Point(131, 22);
        this.lblManualEntry.Name = "lblManualEntry";
        this.lblManualEntry.Size = new System.Drawing.Size(126, 14);
        this.lblManualEntry.TabIndex = 3;
        this.lblManualEntry.Text = "manual_entry";
        // 
        // lblLengthStatus
        // 
        this.lblLengthStatus.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblLengthStatus.BackgroundStyle.Class = "";
        this.lblLengthStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLengthStatus.Location = new System.Drawing.Point(131, 6);
        this.lblLengthStatus.Name = "lblLengthStatus";
        this.lblLengthStatus.Size = new System.Drawing.Size(100, 14);
        this.lblLengthStatus.TabIndex = 2;
        this.lblLengthStatus.Text = "Pass/Fail";
        // 
        // lblLengthLim
        // 
        this.lblLengthLim.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblLengthLim.BackgroundStyle.Class = "";
        this.lblLengthLim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLengthLim.Location = new System.Drawing.Point(12, 22);
        this.lblLengthLim.Name = "lblLengthLim";
        this.lblLengthLim.Size = new System.Drawing.Size(100, 14);
        this.lblLengthLim.TabIndex = 1;
        this.lblLengthLim.Text = "Limit";
        this.lblLengthLim.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblLengthVal
        // 
        this.lblLengthVal.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblLengthVal.BackgroundStyle.Class = "";
        this.lblLengthVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLengthVal.Location = new System.Drawing.Point(12, 6);
        this.lblLengthVal.Name = "lblLengthVal";
        this.lblLengthVal.Size = new System.Drawing.Size(100, 14);
        this.lblLengthVal.TabIndex = 0;
        this.lblLengthVal.Text = "Value";
        this.lblLengthVal.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // gpDelay
        // 
        this.gpDelay.CanvasColor = System.Drawing.SystemColors.Control;
        this.gpDelay.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.gpDelay.Controls.Add(this.lblDelayStatus);
        this.gpDelay.Controls.Add(this.lblDelayLim);
        this.gpDelay.Controls.Add(this.lblDelayVal);
        this.gpDelay.Location = new System.Drawing.Point(12, 82);
        this.gpDelay.Name = "gpDelay";
        this.gpDelay.Size = new System.Drawing.Size(266, 60);
        // 
        // 
        // 
        this.gpDelay.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.gpDelay.Style.BackColorGradientAngle = 90;
        this.gpDelay.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.gpDelay.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpDelay.Style.BorderBottomWidth = 1;
        this.gpDelay.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.gpDelay.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpDelay.Style.BorderLeftWidth = 1;
        this.gpDelay.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpDelay.Style.BorderRightWidth = 1;
        this.gpDelay.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpDelay.Style.BorderTopWidth = 1;
        this.gpDelay.Style.Class = "";
        this.gpDelay.Style.CornerDiameter = 4;
        this.gpDelay.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.gpDelay.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.gpDelay.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        // 
        // 
        // 
        this.gpDelay.StyleMouseDown.Class = "";
        this.gpDelay.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.gpDelay.StyleMouseOver.Class = "";
        this.gpDelay.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.gpDelay.TabIndex = 1;
        this.gpDelay.Text = "Propagation Delay";
        // 
        // lblDelayStatus
        // 
        this.lblDelayStatus.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblDelayStatus.BackgroundStyle.Class = "";
        this.lblDelayStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblDelayStatus.Location = new System.Drawing.Point(131, 6);
        this.lblDelayStatus.Name = "lblDelayStatus";
        this.lblDelayStatus.Size = new System.Drawing.Size(100, 14);
        this.lblDelayStatus.TabIndex = 2;
        this.lblDelayStatus.Text = "Pass/Fail";
        // 
        // lblDelayLim
        // 
        this.lblDelayLim.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblDelayLim.BackgroundStyle.Class = "";
        this.lblDelayLim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblDelayLim.Location = new System.Drawing.Point(12, 22);
        this.lblDelayLim.Name = "lblDelayLim";
        this.lblDelayLim.Size = new System.Drawing.Size(100, 14);
        this.lblDelayLim.TabIndex = 1;
        this.lblDelayLim.Text = "Limit";
        this.lblDelayLim.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblDelayVal
        // 
        this.lblDelayVal.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblDelayVal.BackgroundStyle.Class = "";
        this.lblDelayVal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblDelayVal.Location = new System.Drawing.Point(12, 6);
        this.lblDelayVal.Name = "lblDelayVal";
        this.lblDelayVal.Size = new System.Drawing.Size(100, 14);
        this.lblDelayVal.TabIndex = 0;
        this.lblDelayVal.Text = "Value";
        this.lblDelayVal.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // gpLoss
        // 
        this.gpLoss.CanvasColor = System.Drawing.SystemColors.Control;
        this.gpLoss.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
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
        this.gpLoss.Location = new System.Drawing.Point(12, 150);
        this.gpLoss.Name = "gpLoss";
        this.gpLoss.Size = new System.Drawing.Size(266, 167);
        // 
        // 
        // 
        this.gpLoss.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.gpLoss.Style.BackColorGradientAngle = 90;
        this.gpLoss.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.gpLoss.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpLoss.Style.BorderBottomWidth = 1;
        this.gpLoss.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.gpLoss.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpLoss.Style.BorderLeftWidth = 1;
        this.gpLoss.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpLoss.Style.BorderRightWidth = 1;
        this.gpLoss.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpLoss.Style.BorderTopWidth = 1;
        this.gpLoss.Style.Class = "";
        this.gpLoss.Style.CornerDiameter = 4;
        this.gpLoss.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.gpLoss.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.gpLoss.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        // 
        // 
        // 
        this.gpLoss.StyleMouseDown.Class = "";
        this.gpLoss.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.gpLoss.StyleMouseOver.Class = "";
        this.gpLoss.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.gpLoss.TabIndex = 2;
        this.gpLoss.Text = "Loss";
        // 
        // lblMargLoWL
        // 
        this.lblMargLoWL.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblMargLoWL.BackgroundStyle.Class = "";
        this.lblMargLoWL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMargLoWL.Location = new System.Drawing.Point(3, 125);
        this.lblMargLoWL.Name = "lblMargLoWL";
        this.lblMargLoWL.Size = new System.Drawing.Size(122, 14);
        this.lblMargLoWL.TabIndex = 19;
        this.lblMargLoWL.Text = "Margin Minimum(dB)";
        // 
        // lblLimitLoWL
        // 
        this.lblLimitLoWL.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblLimitLoWL.BackgroundStyle.Class = "";
        this.lblLimitLoWL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLimitLoWL.Location = new System.Drawing.Point(3, 105);
        this.lblLimitLoWL.Name = "lblLimitLoWL";
        this.lblLimitLoWL.Size = new System.Drawing.Size(122, 14);
        this.lblLimitLoWL.TabIndex = 18;
        this.lblLimitLoWL.Text = "Limit Minimum (dB)";
        // 
        // lblMargHiWL
        // 
        this.lblMargHiWL.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblMargHiWL.BackgroundStyle.Class = "";
        this.lblMargHiWL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMargHiWL.Location = new System.Drawing.Point(3, 85);
        this.lblMargHiWL.Name = "lblMargHiWL";
        this.lblMargHiWL.Size = new System.Drawing.Size(122, 14);
        this.lblMargHiWL.TabIndex = 17;
        this.lblMargHiWL.Text = "Margin (dB)";
        // 
        // lblLimitHiWL
        // 
        this.lblLimitHiWL.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblLimitHiWL.BackgroundStyle.Class = "";
        this.lblLimitHiWL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLimitHiWL.Location = new System.Drawing.Point(3, 65);
        this.lblLimitHiWL.Name = "lblLimitHiWL";
        this.lblLimitHiWL.Size = new System.Drawing.Size(122, 14);
        this.lblLimitHiWL.TabIndex = 16;
        this.lblLimitHiWL.Text = "Limit (dB)";
        // 
        // lblStatusWL
        // 
        this.lblStatusWL.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblStatusWL.BackgroundStyle.Class = "";
        this.lblStatusWL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblStatusWL.Location = new System.Drawing.Point(3, 25);
        this.lblStatusWL.Name = "lblStatusWL";
        this.lblStatusWL.Size = new System.Drawing.Size(122, 14);
        this.lblStatusWL.TabIndex = 15;
        this.lblStatusWL.Text = "Status";
        // 
        // lblMeasured
        // 
        this.lblMeasured.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblMeasured.BackgroundStyle.Class = "";
        this.lblMeasured.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMeasured.Location = new System.Drawing.Point(3, 45);
        this.lblMeasured.Name = "lblMeasured";
        this.lblMeasured.Size = new System.Drawing.Size(122, 14);
        this.lblMeasured.TabIndex = 14;
        this.lblMeasured.Text = "Measured (dB)";
        // 
        // lblMargLo2
        // 
        this.lblMargLo2.BackColor = System.Drawing.Color.White;
        this.lblMargLo2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargLo2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblMargLo2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargLo2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargLo2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblMargLo2.BackgroundStyle.Class = "";
        this.lblMargLo2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMargLo2.Location = new System.Drawing.Point(197, 125);
        this.lblMargLo2.Name = "lblMargLo2";
        this.lblMargLo2.Size = new System.Drawing.Size(60, 14);
        this.lblMargLo2.TabIndex = 13;
        this.lblMargLo2.Text = "0.00";
        this.lblMargLo2.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblMargLo1
        // 
        this.lblMargLo1.BackColor = System.Drawing.Color.White;
        this.lblMargLo1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargLo1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblMargLo1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargLo1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargLo1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblMargLo1.BackgroundStyle.Class = "";
        this.lblMargLo1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMargLo1.Location = new System.Drawing.Point(131, 125);
        this.lblMargLo1.Name = "lblMargLo1";
        this.lblMargLo1.Size = new System.Drawing.Size(60, 14);
        this.lblMargLo1.TabIndex = 12;
        this.lblMargLo1.Text = "0.00";
        this.lblMargLo1.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblLimLo2
        // 
        this.lblLimLo2.BackColor = System.Drawing.Color.White;
        this.lblLimLo2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimLo2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblLimLo2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimLo2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimLo2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblLimLo2.BackgroundStyle.Class = "";
        this.lblLimLo2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLimLo2.Location = new System.Drawing.Point(197, 105);
        this.lblLimLo2.Name = "lblLimLo2";
        this.lblLimLo2.Size = new System.Drawing.Size(60, 14);
        this.lblLimLo2.TabIndex = 11;
        this.lblLimLo2.Text = "0.00";
        this.lblLimLo2.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblLimLo1
        // 
        this.lblLimLo1.BackColor = System.Drawing.Color.White;
        this.lblLimLo1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimLo1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblLimLo1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimLo1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimLo1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblLimLo1.BackgroundStyle.Class = "";
        this.lblLimLo1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLimLo1.Location = new System.Drawing.Point(131, 105);
        this.lblLimLo1.Name = "lblLimLo1";
        this.lblLimLo1.Size = new System.Drawing.Size(60, 14);
        this.lblLimLo1.TabIndex = 10;
        this.lblLimLo1.Text = "0.00";
        this.lblLimLo1.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblMargHi2
        // 
        this.lblMargHi2.BackColor = System.Drawing.Color.White;
        this.lblMargHi2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargHi2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblMargHi2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargHi2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargHi2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblMargHi2.BackgroundStyle.Class = "";
        this.lblMargHi2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMargHi2.Location = new System.Drawing.Point(197, 85);
        this.lblMargHi2.Name = "lblMargHi2";
        this.lblMargHi2.Size = new System.Drawing.Size(60, 14);
        this.lblMargHi2.TabIndex = 9;
        this.lblMargHi2.Text = "0.00";
        this.lblMargHi2.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblMargHi1
        // 
        this.lblMargHi1.BackColor = System.Drawing.Color.White;
        this.lblMargHi1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargHi1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblMargHi1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargHi1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMargHi1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblMargHi1.BackgroundStyle.Class = "";
        this.lblMargHi1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMargHi1.Location = new System.Drawing.Point(131, 85);
        this.lblMargHi1.Name = "lblMargHi1";
        this.lblMargHi1.Size = new System.Drawing.Size(60, 14);
        this.lblMargHi1.TabIndex = 8;
        this.lblMargHi1.Text = "0.00";
        this.lblMargHi1.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblLimHi2
        // 
        this.lblLimHi2.BackColor = System.Drawing.Color.White;
        this.lblLimHi2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimHi2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblLimHi2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimHi2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimHi2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblLimHi2.BackgroundStyle.Class = "";
        this.lblLimHi2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLimHi2.Location = new System.Drawing.Point(197, 65);
        this.lblLimHi2.Name = "lblLimHi2";
        this.lblLimHi2.Size = new System.Drawing.Size(60, 14);
        this.lblLimHi2.TabIndex = 7;
        this.lblLimHi2.Text = "0.00";
        this.lblLimHi2.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblLimHi1
        // 
        this.lblLimHi1.BackColor = System.Drawing.Color.White;
        this.lblLimHi1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimHi1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblLimHi1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimHi1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblLimHi1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblLimHi1.BackgroundStyle.Class = "";
        this.lblLimHi1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLimHi1.Location = new System.Drawing.Point(131, 65);
        this.lblLimHi1.Name = "lblLimHi1";
        this.lblLimHi1.Size = new System.Drawing.Size(60, 14);
        this.lblLimHi1.TabIndex = 6;
        this.lblLimHi1.Text = "0.00";
        this.lblLimHi1.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblMeas2
        // 
        this.lblMeas2.BackColor = System.Drawing.Color.White;
        this.lblMeas2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMeas2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblMeas2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMeas2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMeas2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblMeas2.BackgroundStyle.Class = "";
        this.lblMeas2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMeas2.Location = new System.Drawing.Point(197, 45);
        this.lblMeas2.Name = "lblMeas2";
        this.lblMeas2.Size = new System.Drawing.Size(60, 14);
        this.lblMeas2.TabIndex = 5;
        this.lblMeas2.Text = "0.00";
        this.lblMeas2.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblMeas1
        // 
        this.lblMeas1.BackColor = System.Drawing.Color.White;
        this.lblMeas1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMeas1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblMeas1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMeas1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblMeas1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblMeas1.BackgroundStyle.Class = "";
        this.lblMeas1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblMeas1.Location = new System.Drawing.Point(131, 45);
        this.lblMeas1.Name = "lblMeas1";
        this.lblMeas1.Size = new System.Drawing.Size(60, 14);
        this.lblMeas1.TabIndex = 4;
        this.lblMeas1.Text = "0.00";
        this.lblMeas1.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblStatus2
        // 
        this.lblStatus2.BackColor = System.Drawing.Color.White;
        this.lblStatus2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblStatus2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblStatus2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblStatus2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblStatus2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblStatus2.BackgroundStyle.Class = "";
        this.lblStatus2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblStatus2.Location = new System.Drawing.Point(197, 25);
        this.lblStatus2.Name = "lblStatus2";
        this.lblStatus2.Size = new System.Drawing.Size(60, 14);
        this.lblStatus2.TabIndex = 3;
        this.lblStatus2.Text = "Pass/Fail";
        this.lblStatus2.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblStatus1
        // 
        this.lblStatus1.BackColor = System.Drawing.Color.White;
        this.lblStatus1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblStatus1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.lblStatus1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblStatus1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.lblStatus1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        // 
        // 
        // 
        this.lblStatus1.BackgroundStyle.Class = "";
        this.lblStatus1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblStatus1.Location = new System.Drawing.Point(131, 25);
        this.lblStatus1.Name = "lblStatus1";
        this.lblStatus1.Size = new System.Drawing.Size(60, 14);
        this.lblStatus1.TabIndex = 2;
        this.lblStatus1.Text = "Pass/Fail";
        this.lblStatus1.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblWL1
        // 
        this.lblWL1.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblWL1.BackgroundStyle.Class = "";
        this.lblWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblWL1.Location = new System.Drawing.Point(131, 3);
        this.lblWL1.Name = "lblWL1";
        this.lblWL1.Size = new System.Drawing.Size(60, 14);
        this.lblWL1.TabIndex = 1;
        this.lblWL1.Text = "850 nm";
        this.lblWL1.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // lblWL2
        // 
        this.lblWL2.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.lblWL2.BackgroundStyle.Class = "";
        this.lblWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblWL2.Location = new System.Drawing.Point(197, 3);
        this.lblWL2.Name = "lblWL2";
        this.lblWL2.Size = new System.Drawing.Size(60, 14);
        this.lblWL2.TabIndex = 0;
        this.lblWL2.Text = "1300 nm";
        this.lblWL2.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // labelVal12
        // 
        // 
        // 
        // 
        this.labelVal12.BackgroundStyle.Class = "";
        this.labelVal12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal12.Location = new System.Drawing.Point(211, 208);
        this.labelVal12.Name = "labelVal12";
        this.labelVal12.Size = new System.Drawing.Size(130, 14);
        this.labelVal12.TabIndex = 23;
        this.labelVal12.Text = "<Value>";
        // 
        // labelX12
        // 
        // 
        // 
        // 
        this.labelX12.BackgroundStyle.Class = "";
        this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX12.Location = new System.Drawing.Point(3, 208);
        this.labelX12.Name = "labelX12";
        this.labelX12.Size = new System.Drawing.Size(202, 14);
        this.labelX12.TabIndex = 22;
        this.labelX12.Text = "Test Mode";
        // 
        // labelVal11
        // 
        // 
        // 
        // 
        this.labelVal11.BackgroundStyle.Class = "";
        this.labelVal11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal11.Location = new System.Drawing.Point(211, 190);
        this.labelVal11.Name = "labelVal11";
        this.labelVal11.Size = new System.Drawing.Size(130, 14);
        this.labelVal11.TabIndex = 21;
        this.labelVal11.Text = "<Value>";
        // 
        // labelVal10
        // 
        // 
        // 
        // 
        this.labelVal10.BackgroundStyle.Class = "";
        this.labelVal10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal10.Location = new System.Drawing.Point(211, 172);
        this.labelVal10.Name = "labelVal10";
        this.labelVal10.Size = new System.Drawing.Size(130, 14);
        this.labelVal10.TabIndex = 20;
        this.labelVal10.Text = "<Value>";
        // 
        // labelX11
        // 
        // 
        // 
        // 
        this.labelX11.BackgroundStyle.Class = "";
        this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX11.Location = new System.Drawing.Point(3, 190);
        this.labelX11.Name = "labelX11";
        this.labelX11.Size = new System.Drawing.Size(202, 14);
        this.labelX11.TabIndex = 19;
        this.labelX11.Text = "Light Source (1300 nm)";
        // 
        // labelX10
        // 
        // 
        // 
        // 
        this.labelX10.BackgroundStyle.Class = "";
        this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX10.Location = new System.Drawing.Point(3, 172);
        this.labelX10.Name = "labelX10";
        this.labelX10.Size = new System.Drawing.Size(202, 14);
        this.labelX10.TabIndex = 18;
        this.labelX10.Text = "Light Source (850nm)";
        // 
        // labelVal9
        // 
        // 
        // 
        // 
        this.labelVal9.BackgroundStyle.Class = "";
        this.labelVal9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal9.Location = new System.Drawing.Point(211, 154);
        this.labelVal9.Name = "labelVal9";
        this.labelVal9.Size = new System.Drawing.Size(130, 14);
        this.labelVal9.TabIndex = 17;
        this.labelVal9.Text = "<Value>";
        // 
        // labelVal8
        // 
        // 
        // 
        // 
        this.labelVal8.BackgroundStyle.Class = "";
        this.labelVal8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal8.Location = new System.Drawing.Point(211, 134);
        this.labelVal8.Name = "labelVal8";
        this.labelVal8.Size = new System.Drawing.Size(130, 14);
        this.labelVal8.TabIndex = 16;
        this.labelVal8.Text = "<Value>";
        // 
        // labelVal7
        // 
        // 
        // 
        // 
        this.labelVal7.BackgroundStyle.Class = "";
        this.labelVal7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal7.Location = new System.Drawing.Point(211, 116);
        this.labelVal7.Name = "labelVal7";
        this.labelVal7.Size = new System.Drawing.Size(130, 14);
        this.labelVal7.TabIndex = 15;
        this.labelVal7.Text = "<Value>";
        // 
        // labelVal6
        // 
        // 
        // 
        // 
        this.labelVal6.BackgroundStyle.Class = "";
        this.labelVal6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal6.Location = new System.Drawing.Point(211, 100);
        this.labelVal6.Name = "labelVal6";
        this.labelVal6.Size = new System.Drawing.Size(130, 14);
        this.labelVal6.TabIndex = 14;
        this.labelVal6.Text = "<Value>";
        // 
        // labelVal5
        // 
        // 
        // 
        // 
        this.labelVal5.BackgroundStyle.Class = "";
        this.labelVal5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal5.Location = new System.Drawing.Point(211, 82);
        this.labelVal5.Name = "labelVal5";
        this.labelVal5.Size = new System.Drawing.Size(130, 14);
        this.labelVal5.TabIndex = 13;
        this.labelVal5.Text = "<Value>";
        // 
        // labelVal4
        // 
        // 
        // 
        // 
        this.labelVal4.BackgroundStyle.Class = "";
        this.labelVal4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal4.Location = new System.Drawing.Point(211, 64);
        this.labelVal4.Name = "labelVal4";
        this.labelVal4.Size = new System.Drawing.Size(130, 14);
        this.labelVal4.TabIndex = 12;
        this.labelVal4.Text = "<Value>";
        // 
        // labelVal3
        // 
        // 
        // 
        // 
        this.labelVal3.BackgroundStyle.Class = "";
        this.labelVal3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal3.Location = new System.Drawing.Point(211, 46);
        this.labelVal3.Name = "labelVal3";
        this.labelVal3.Size = new System.Drawing.Size(130, 14);
        this.labelVal3.TabIndex = 11;
        this.labelVal3.Text = "<Value>";
        // 
        // labelVal2
        // 
        // 
        // 
        // 
        this.labelVal2.BackgroundStyle.Class = "";
        this.labelVal2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal2.Location = new System.Drawing.Point(211, 30);
        this.labelVal2.Name = "labelVal2";
        this.labelVal2.Size = new System.Drawing.Size(130, 14);
        this.labelVal2.TabIndex = 10;
        this.labelVal2.Text = "<Value>";
        // 
        // labelVal1
        // 
        // 
        // 
        // 
        this.labelVal1.BackgroundStyle.Class = "";
        this.labelVal1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal1.Location = new System.Drawing.Point(211, 12);
        this.labelVal1.Name = "labelVal1";
        this.labelVal1.Size = new System.Drawing.Size(130, 14);
        this.labelVal1.TabIndex = 9;
        this.labelVal1.Text = "<Value>";
        // 
        // labelX9
        // 
        // 
        // 
        // 
        this.labelX9.BackgroundStyle.Class = "";
        this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX9.Location = new System.Drawing.Point(3, 154);
        this.labelX9.Name = "labelX9";
        this.labelX9.Size = new System.Drawing.Size(202, 14);
        this.labelX9.TabIndex = 8;
        this.labelX9.Text = "Patch Length4:";
        // 
        // labelX8
        // 
        // 
        // 
        // 
        this.labelX8.BackgroundStyle.Class = "";
        this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX8.Location = new System.Drawing.Point(3, 136);
        this.labelX8.Name = "labelX8";
        this.labelX8.Size = new System.Drawing.Size(202, 14);
        this.labelX8.TabIndex = 7;
        this.labelX8.Text = "Patch Length3:";
        // 
        // labelX7
        // 
        // 
        // 
        // 
        this.labelX7.BackgroundStyle.Class = "";
        this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX7.Location = new System.Drawing.Point(3, 118);
        this.labelX7.Name = "labelX7";
        this.labelX7.Size = new System.Drawing.Size(202, 14);
        this.labelX7.TabIndex = 6;
        this.labelX7.Text = "Patch Length2:";
        // 
        // labelX6
        // 
        // 
        // 
        // 
        this.labelX6.BackgroundStyle.Class = "";
        this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX6.Location = new System.Drawing.Point(3, 100);
        this.labelX6.Name = "labelX6";
        this.labelX6.Size = new System.Drawing.Size(202, 14);
        this.labelX6.TabIndex = 5;
        this.labelX6.Text = "Patch Length1:";
        // 
        // labelX5
        // 
        // 
        // 
        // 
        this.labelX5.BackgroundStyle.Class = "";
        this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX5.Location = new System.Drawing.Point(3, 82);
        this.labelX5.Name = "labelX5";
        this.labelX5.Size = new System.Drawing.Size(202, 14);
        this.labelX5.TabIndex = 4;
        this.labelX5.Text = "Patch Type:";
        // 
        // labelX4
        // 
        // 
        // 
        // 
        this.labelX4.BackgroundStyle.Class = "";
        this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX4.Location = new System.Drawing.Point(3, 64);
        this.labelX4.Name = "labelX4";
        this.labelX4.Size = new System.Drawing.Size(202, 14);
        this.labelX4.TabIndex = 3;
        this.labelX4.Text = "Reference Method:";
        // 
        // labelX3
        // 
        // 
        // 
        // 
        this.labelX3.BackgroundStyle.Class = "";
        this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX3.Location = new System.Drawing.Point(3, 46);
        this.labelX3.Name = "labelX3";
        this.labelX3.Size = new System.Drawing.Size(202, 14);
        this.labelX3.TabIndex = 2;
        this.labelX3.Text = "Reference Date:";
        // 
        // labelX2
        // 
        // 
        // 
        // 
        this.labelX2.BackgroundStyle.Class = "";
        this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX2.Location = new System.Drawing.Point(3, 30);
        this.labelX2.Name = "labelX2";
        this.labelX2.Size = new System.Drawing.Size(202, 14);
        this.labelX2.TabIndex = 1;
        this.labelX2.Text = "Reference @ 1300 nm (dBm):";
        // 
        // labelX1
        // 
        // 
        // 
        // 
        this.labelX1.BackgroundStyle.Class = "";
        this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX1.Location = new System.Drawing.Point(3, 12);
        this.labelX1.Name = "labelX1";
        this.labelX1.Size = new System.Drawing.Size(202, 14);
        this.labelX1.TabIndex = 0;
        this.labelX1.Text = "Reference @ 850 nm (dBm):";
        // 
        // lblTestStatus
        // 
        // 
        // 
        // 
        this.lblTestStatus.BackgroundStyle.Class = "";
        this.lblTestStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblTestStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblTestStatus.Location = new System.Drawing.Point(301, 12);
        this.lblTestStatus.Name = "lblTestStatus";
        this.lblTestStatus.Size = new System.Drawing.Size(279, 32);
        this.lblTestStatus.TabIndex = 4;
        this.lblTestStatus.Text = "PASS";
        // 
        // panelEx1
        // 
        this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
        this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.panelEx1.Controls.Add(this.btnViewLimitDetail);
        this.panelEx1.Controls.Add(this.gpSetup);
        this.panelEx1.Controls.Add(this.gpLength);
        this.panelEx1.Controls.Add(this.lblTestStatus);
        this.panelEx1.Controls.Add(this.gpDelay);
        this.panelEx1.Controls.Add(this.gpLoss);
        this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelEx1.Location = new System.Drawing.Point(0, 0);
        this.panelEx1.Name = "panelEx1";
        this.panelEx1.Size = new System.Drawing.Size(676, 382);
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
        this.panelEx1.TabIndex = 5;
        // 
        // btnViewLimitDetail
        // 
        this.btnViewLimitDetail.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.btnViewLimitDetail.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.btnViewLimitDetail.Location = new System.Drawing.Point(12, 324);
        this.btnViewLimitDetail.Name = "btnViewLimitDetail";
        this.btnViewLimitDetail.Size = new System.Drawing.Size(279, 29);
        this.btnViewLimitDetail.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.btnViewLimitDetail.TabIndex = 30;
        this.btnViewLimitDetail.Text = "Show Limit Budget Calculations";
        this.btnViewLimitDetail.Visible = false;
        // 
        // gpSetup
        // 
        this.gpSetup.CanvasColor = System.Drawing.SystemColors.Control;
        this.gpSetup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.gpSetup.Controls.Add(this.labelVal16);
        this.gpSetup.Controls.Add(this.labelX16);
        this.gpSetup.Controls.Add(this.labelVal15);
        this.gpSetup.Controls.Add(this.labelX15);
        this.gpSetup.Controls.Add(this.labelVal14);
        this.gpSetup.Controls.Add(this.labelX14);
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
        this.gpSetup.Location = new System.Drawing.Point(301, 47);
        this.gpSetup.Name = "gpSetup";
        this.gpSetup.Size = new System.Drawing.Size(363, 320);
        // 
        // 
        // 
        this.gpSetup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.gpSetup.Style.BackColorGradientAngle = 90;
        this.gpSetup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.gpSetup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpSetup.Style.BorderBottomWidth = 1;
        this.gpSetup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.gpSetup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpSetup.Style.BorderLeftWidth = 1;
        this.gpSetup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpSetup.Style.BorderRightWidth = 1;
        this.gpSetup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpSetup.Style.BorderTopWidth = 1;
        this.gpSetup.Style.Class = "";
        this.gpSetup.Style.CornerDiameter = 4;
        this.gpSetup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.gpSetup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.gpSetup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        // 
        // 
        // 
        this.gpSetup.StyleMouseDown.Class = "";
        this.gpSetup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.gpSetup.StyleMouseOver.Class = "";
        this.gpSetup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.gpSetup.TabIndex = 5;
        this.gpSetup.Text = "Loss Test Setup";
        // 
        // labelVal14
        // 
        // 
        // 
        // 
        this.labelVal14.BackgroundStyle.Class = "";
        this.labelVal14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal14.Location = new System.Drawing.Point(211, 244);
        this.labelVal14.Name = "labelVal14";
        this.labelVal14.Size = new System.Drawing.Size(130, 14);
        this.labelVal14.TabIndex = 27;
        this.labelVal14.Text = "<Value>";
        // 
        // labelX14
        // 
        // 
        // 
        // 
        this.labelX14.BackgroundStyle.Class = "";
        this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX14.Location = new System.Drawing.Point(3, 244);
        this.labelX14.Name = "labelX14";
        this.labelX14.Size = new System.Drawing.Size(202, 14);
        this.labelX14.TabIndex = 26;
        this.labelX14.Text = "Splices";
        // 
        // labelVal13
        // 
        // 
        // 
        // 
        this.labelVal13.BackgroundStyle.Class = "";
        this.labelVal13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal13.Location = new System.Drawing.Point(211, 226);
        this.labelVal13.Name = "labelVal13";
        this.labelVal13.Size = new System.Drawing.Size(130, 14);
        this.labelVal13.TabIndex = 25;
        this.labelVal13.Text = "<Value>";
        // 
        // labelX13
        // 
        // 
        // 
        // 
        this.labelX13.BackgroundStyle.Class = "";
        this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX13.Location = new System.Drawing.Point(3, 226);
        this.labelX13.Name = "labelX13";
        this.labelX13.Size = new System.Drawing.Size(202, 14);
        this.labelX13.TabIndex = 24;
        this.labelX13.Text = "Adapters";
        // 
        // labelVal15
        // 
        // 
        // 
        // 
        this.labelX15.BackgroundStyle.Class = "";
        this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal15.Location = new System.Drawing.Point(211, 261);
        this.labelVal15.Name = "labelVal15";
        this.labelVal15.Size = new System.Drawing.Size(130, 14);
        this.labelVal15.TabIndex = 29;
        this.labelVal15.Text = "<Value>";
        // 
        // labelX15
        // 
        // 
        // 
        // 
        this.labelX16.BackgroundStyle.Class = "";
        this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX15.Location = new System.Drawing.Point(3, 262);
        this.labelX15.Name = "labelX15";
        this.labelX15.Size = new System.Drawing.Size(202, 14);
        this.labelX15.TabIndex = 28;
        this.labelX15.Text = "systimax1";
        // 
        // labelVal16
        // 
        // 
        // 
        // 
        this.labelVal16.BackgroundStyle.Class = "";
        this.labelVal16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelVal16.Location = new System.Drawing.Point(211, 276);
        this.labelVal16.Name = "labelVal16";
        this.labelVal16.Size = new System.Drawing.Size(130, 14);
        this.labelVal16.TabIndex = 31;
        this.labelVal16.Text = "<Value>";
        // 
        // labelX16
        // 
        // 
        // 
        // 
        this.labelX16.BackgroundStyle.Class = "";
        this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX16.Location = new System.Drawing.Point(3, 280);
        this.labelX16.Name = "labelX16";
        this.labelX16.Size = new System.Drawing.Size(202, 14);
        this.labelX16.TabIndex = 30;
        this.labelX16.Text = "systimax2";
        // 
        // LossDetailForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(676, 382);
        this.Controls.Add(this.panelEx1);
        this.Name = "LossDetailForm";
        this.Text = "LossDetailForm";
        this.Load += new System.EventHandler(this.LossDetailForm_Load);
        this.gpLength.ResumeLayout(false);
        this.gpDelay.ResumeLayout(false);
        this.gpLoss.ResumeLayout(false);
        this.panelEx1.ResumeLayout(false);
        this.gpSetup.ResumeLayout(false);
        this.ResumeLayout(false);

    }
	#endregion
}
}
