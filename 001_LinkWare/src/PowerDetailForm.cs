/*
 * Shows one power test in a form with two grids of two wavelength columns each. The power grid
 * holds measured, minimum and maximum power in the user's chosen units. The loss grid holds
 * reference power and loss measured, minimum and maximum in dB. A side panel shows light source
 * and polarity lines, and a separate panel shows the test comment. The constructor stores the
 * test, reads the unit setting and groups the designer labels by column; the Load event then calls
 * DisplayPower, and the Change Units button repeats it when the unit setting changes.
 */
#region Using Directives

using DevComponents.DotNetBar;

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TesterInterfaceBase;

#endregion


namespace LinkWare
{
	/// <summary>
	/// Summary description for PowerDetailForm.
	/// </summary>
	public class PowerDetailForm : System.Windows.Forms.Form
	{
		#region Private Properties

        /// <summary>
        /// Groups the ten labels that belong to one wavelength column, so the display and hide
        /// helpers can address a whole column by index. WavelengthLabel heads the column in the
        /// power grid and WavelengthLabel2 heads it in the loss grid; RefLabel also sits in the
        /// loss grid.
        /// </summary>
        private struct WavelengthControls
        {
            public DevComponents.DotNetBar.LabelX WavelengthLabel;
            public DevComponents.DotNetBar.LabelX WavelengthLabel2;
            public DevComponents.DotNetBar.LabelX MeasuredLabel;
            public DevComponents.DotNetBar.LabelX MinLabel;
            public DevComponents.DotNetBar.LabelX MaxLabel;
            public DevComponents.DotNetBar.LabelX LightSrcLabel;
            public DevComponents.DotNetBar.LabelX LossMeasLbl;
            public DevComponents.DotNetBar.LabelX LossMeasLblMin;
            public DevComponents.DotNetBar.LabelX LossMeasLblMax;
            public DevComponents.DotNetBar.LabelX RefLabel;

            /// <summary>
            /// The parameter order differs from the field order: the reference label comes seventh,
            /// before the three loss labels, so callers must pass arguments in this order and not
            /// in field order.
            /// </summary>
            public WavelengthControls(LabelX wl, LabelX wl2, LabelX meas, LabelX min, LabelX max, LabelX ltSrc, LabelX referance, LabelX loss, LabelX lossMin, LabelX lossMax)
            {
                this.WavelengthLabel = wl;
                this.WavelengthLabel2 = wl2;
                this.MeasuredLabel = meas;
                this.MinLabel = min;
                this.MaxLabel = max;
                this.LightSrcLabel = ltSrc;
                this.RefLabel = referance;
                this.LossMeasLbl = loss;
                this.LossMeasLblMin = lossMin;
                this.LossMeasLblMax = lossMax;
            }
        }

        /// <summary>
        /// Always two entries: index 0 is the first value column (x = 116) and index 1 the second
        /// (x = 200), in both grids.
        /// </summary>
        private WavelengthControls[] m_wlCtrls;

        /// <summary>
        /// May be null; DisplayPower, DisplayWavelength and DisplayComment each check it before
        /// use.
        /// </summary>
        private PowerTest m_powerTest;
        /// <summary>
        /// Applies only to the power rows; loss rows are always labelled in dB.
        /// </summary>
        private MeasUnits m_powerUnits;

		#endregion

		#region Private Data

		private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPower;
        private DevComponents.DotNetBar.LabelX lblMax;
        private DevComponents.DotNetBar.LabelX lblMeasured;
        private DevComponents.DotNetBar.LabelX lblMin;
        private DevComponents.DotNetBar.LabelX lblMaxWL2;
        private DevComponents.DotNetBar.LabelX lblMaxWL1;
        private DevComponents.DotNetBar.LabelX lblMinWL2;
        private DevComponents.DotNetBar.LabelX lblMinWL1;
        private DevComponents.DotNetBar.LabelX lblMeasWL2;
        private DevComponents.DotNetBar.LabelX lblMeasWL1;
        private DevComponents.DotNetBar.LabelX lblWL1;
        private DevComponents.DotNetBar.LabelX lblWL2;
        private DevComponents.DotNetBar.LabelX lblComment;
        private DevComponents.DotNetBar.ButtonX btnChangeUnits;
        private DevComponents.DotNetBar.LabelX lblLightSrcWL1;
        private DevComponents.DotNetBar.LabelX lblLightSrcWL2;
        private DevComponents.DotNetBar.Controls.GroupPanel gpComment;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX lblPolarity;
        private DevComponents.DotNetBar.LabelX lblRef;
        private DevComponents.DotNetBar.LabelX lblRefWL2;
        private DevComponents.DotNetBar.LabelX lblRefWL1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLoss;
        private DevComponents.DotNetBar.LabelX lblMax2;
        private DevComponents.DotNetBar.LabelX lblMeasured2;
        private DevComponents.DotNetBar.LabelX lblMin2;
        private DevComponents.DotNetBar.LabelX lblMax2WL2;
        private DevComponents.DotNetBar.LabelX lblMax2WL1;
        private DevComponents.DotNetBar.LabelX lblMin2WL2;
        private DevComponents.DotNetBar.LabelX lblMin2WL1;
        private DevComponents.DotNetBar.LabelX lblMeas2WL2;
        private DevComponents.DotNetBar.LabelX lblMeas2WL1;
        private DevComponents.DotNetBar.LabelX lbl2WL1;
        private DevComponents.DotNetBar.LabelX lbl2WL2;

		#endregion

		#region Constructor

		public PowerDetailForm(PowerTest pwr)
		{
            m_powerTest = pwr;

            // The unit comes from the global setting at construction time; btnChangeUnits_Click
            // re-reads it later.
            m_powerUnits = MySettings.FiberPowerDbm ? MeasUnits.Dbm : MeasUnits.Uw;
			InitializeComponent();

            // Must run after InitializeComponent, because the label fields are null until then and
            // the struct would capture those nulls, making every null-guarded write silently do
            // nothing.
            WavelengthControls[] a = new WavelengthControls[2];
            a[0] = new WavelengthControls(lblWL1, lbl2WL1, lblMeasWL1, lblMinWL1, lblMaxWL1, lblLightSrcWL1, lblRefWL1, lblMeas2WL1, lblMin2WL1, lblMax2WL1);
            a[1] = new WavelengthControls(lblWL2, lbl2WL2, lblMeasWL2, lblMinWL2, lblMaxWL2, lblLightSrcWL2, lblRefWL2, lblMeas2WL2, lblMin2WL2, lblMax2WL2);

            m_wlCtrls = a;

		}

		#endregion

		#region Private Methods
		
        #region Hide Controls

        /// <summary>
        /// Used when there is no data. It hides the power grid, the comment panel, the loss grid
        /// and the info panel, but leaves the Change Units button shown.
        /// </summary>
        private void HideAll()
        {
            this.gpPower.Visible = false;
            this.HideComment();
            this.HideLoss();
            this.groupPanel1.Visible = false;
        }
        /// <summary>
        /// Hides every label of column 1, including its header labels in both grids, so a
        /// single-wavelength test shows one column.
        /// </summary>
        private void HideSecondWavelength()
        {
            if (m_wlCtrls[1].WavelengthLabel != null) m_wlCtrls[1].WavelengthLabel.Visible = false;
            if (m_wlCtrls[1].WavelengthLabel2 != null) m_wlCtrls[1].WavelengthLabel2.Visible = false;
            if (m_wlCtrls[1].MeasuredLabel != null) m_wlCtrls[1].MeasuredLabel.Visible = false;
            if (m_wlCtrls[1].MinLabel != null) m_wlCtrls[1].MinLabel.Visible = false;
            if (m_wlCtrls[1].MaxLabel != null) m_wlCtrls[1].MaxLabel.Visible = false;
            if (m_wlCtrls[1].LightSrcLabel != null) m_wlCtrls[1].LightSrcLabel.Visible = false;
            if (m_wlCtrls[1].RefLabel != null) m_wlCtrls[1].RefLabel.Visible = false;
            if (m_wlCtrls[1].LossMeasLbl != null) m_wlCtrls[1].LossMeasLbl.Visible = false;
            if (m_wlCtrls[1].LossMeasLblMin != null) m_wlCtrls[1].LossMeasLblMin.Visible = false;
            if (m_wlCtrls[1].LossMeasLblMax != null) m_wlCtrls[1].LossMeasLblMax.Visible = false;            
        }
        /// <summary>
        /// Hides only the value cells. DisplayPower has already blanked the row caption, so the
        /// caption stays visible but empty.
        /// </summary>
        private void HideMinimum()
        {
            if (m_wlCtrls[0].MinLabel != null) m_wlCtrls[0].MinLabel.Visible = false;
            if (m_wlCtrls[1].MinLabel != null) m_wlCtrls[1].MinLabel.Visible = false;
        }
        private void HideMaximum()
        {
            if (m_wlCtrls[0].MaxLabel != null) m_wlCtrls[0].MaxLabel.Visible = false;
            if (m_wlCtrls[1].MaxLabel != null) m_wlCtrls[1].MaxLabel.Visible = false;
        }

        /// <summary>
        /// Hides the whole loss group, including the loss rows, even when loss values exist.
        /// </summary>
        private void HideLoss()
        {
            this.gpLoss.Visible = false;
        }
        /// <summary>
        /// Like the other row helpers, this touches only value cells and relies on DisplayPower
        /// blanking the caption.
        /// </summary>
        private void HideRefPowerLoss()
        {
            if (m_wlCtrls[0].LossMeasLbl != null) m_wlCtrls[0].LossMeasLbl.Visible = false;
            if (m_wlCtrls[1].LossMeasLbl != null) m_wlCtrls[1].LossMeasLbl.Visible = false;
        }
        private void HideRefPowerLossMin()
        {
            if (m_wlCtrls[0].LossMeasLblMin != null) m_wlCtrls[0].LossMeasLblMin.Visible = false;
            if (m_wlCtrls[1].LossMeasLblMin != null) m_wlCtrls[1].LossMeasLblMin.Visible = false;
        }
        private void HideRefPowerLossMax()
        {
            if (m_wlCtrls[0].LossMeasLblMax != null) m_wlCtrls[0].LossMeasLblMax.Visible = false;
            if (m_wlCtrls[1].LossMeasLblMax != null) m_wlCtrls[1].LossMeasLblMax.Visible = false;
        }

        private void HideComment()
        {
            this.gpComment.Visible = false;
        }

        #endregion

        #region Display

        /// <summary>
        /// Builds the whole form from m_powerTest. It sets the group titles and row captions, hides
        /// rows the test lacks, fills column 0 and then column 1 or hides it, and finally sets
        /// polarity, the comment and the info panel's visibility. It can run again after a unit
        /// change, and each run rewrites the captions.
        /// </summary>
        private void DisplayPower()
        {
            if (m_powerTest == null || m_powerTest.WavelengthCount == 0)
            {
                lblPolarity.Visible = false;
                HideAll();
                return;
            }

            this.gpPower.Text = TextLib.Txt.POWER_PNT;
            this.gpLoss.Text = TextLib.Txt.LOSS_PNT;
            
            // Appends the unit's EnumString text in parentheses to each power caption.
            string unitsAbbrev = " (" + EnumString.Text(m_powerUnits) + ")";
            lblMeasured.Text = TextLib.Txt.MEASURED + unitsAbbrev;

            // The caption is cleared first so that a missing row shows blank instead of the
            // designer text.
            lblMin.Text = "";
            if ( m_powerTest.ContainsMinimumPower() )
                lblMin.Text = TextLib.Txt.MIN + unitsAbbrev;
            else
                HideMinimum();

            lblMax.Text = "";
            if ( m_powerTest.ContainsMaximumPower() )
                lblMax.Text = TextLib.Txt.MAX + unitsAbbrev;
            else
                HideMaximum();

            // Without reference power, HideLoss hides the entire loss grid, not just the reference
            // row.
            lblRef.Text = "";
            if ( m_powerTest.ContainsReferencePower() )
                lblRef.Text = TextLib.Txt.REFERENCE_PNT + unitsAbbrev;
            else
                HideLoss();

            // From here on, captions use dB for the loss rows whatever the power unit is.
            unitsAbbrev = " (dB)";

            lblMeasured2.Text = "";
            if (m_powerTest.ContainsRefPowerLoss())
                lblMeasured2.Text = TextLib.Txt.MEASURED + unitsAbbrev;
            else
                this.HideRefPowerLoss();

            lblMin2.Text = "";
            if (m_powerTest.ContainsRefPowerLossMin())
                lblMin2.Text = TextLib.Txt.MIN + unitsAbbrev;
            else
                this.HideRefPowerLossMin();

            lblMax2.Text = "";
            if (m_powerTest.ContainsRefPowerLossMax())
                lblMax2.Text = TextLib.Txt.MAX + unitsAbbrev;
            else
                this.HideRefPowerLossMax();
                        
            // Display info for Wavelength 1
            DisplayWavelength(0);

            // Only a count of exactly 2 fills the second column; any other count, such as 1, hides
            // it.
            if ( m_powerTest.WavelengthCount == 2 )
                DisplayWavelength(1);
            else
                HideSecondWavelength();

            if (m_powerTest.TestPolarity != Polarity.None)
            {
                this.lblPolarity.Visible = true;
                this.lblPolarity.Text = TextLib.Txt.POLARITY + ": " + EnumString.Text(m_powerTest.TestPolarity);
            }
            else
                lblPolarity.Visible = false;

            DisplayComment();

            // The info panel is hidden only when both light source lines and the polarity line are
            // each hidden or empty. DisplayWavelength sets an empty light source text when the
            // source type is None, which feeds this check.
            if (!lblLightSrcWL1.Visible || String.IsNullOrEmpty(lblLightSrcWL1.Text))
            {
                if (!lblLightSrcWL2.Visible || String.IsNullOrEmpty(lblLightSrcWL2.Text))
                {
                    if (!lblPolarity.Visible || String.IsNullOrEmpty(lblPolarity.Text))
                    {
                        this.groupPanel1.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Fills one column, where wlIdx 0 or 1 selects the m_wlCtrls entry. If no measurement
        /// comes back, the column keeps its earlier text. Each optional parameter is written only
        /// when present, so an absent value leaves the cell's previous text in place.
        /// </summary>
        private void DisplayWavelength(int wlIdx)
        {
            // Get the power measurement
            SingleMeasurement singlePower = m_powerTest != null ? m_powerTest.GetPowerMsmt(wlIdx, m_powerUnits, true, true) : null;
            if (singlePower == null) 
                return;

            // Display wavelength
            if (m_wlCtrls[wlIdx].WavelengthLabel != null)
            {
                // The chained assignment writes the same text to both grid headers; a wavelength
                // of 1310 gives "1310 nm".
                string wavelengthStr = m_wlCtrls[wlIdx].WavelengthLabel.Text =
                    m_wlCtrls[wlIdx].WavelengthLabel2.Text =
                    singlePower.Wavelength.ToString() + " nm";
            }

            // Display measured value
            MeasParam power = singlePower.Measured;
            if (m_wlCtrls[wlIdx].MeasuredLabel != null && power != null)
            {
                // Formats the value through DataString.Text with both flags false, the same call
                // used for every cell below.
                m_wlCtrls[wlIdx].MeasuredLabel.Text = DataString.Text((MeasParam)power, false, false);
            }

            // Display minimum
            MeasParam pwrMin = singlePower[SingleMeasurement.ParamID.MinimumPower] as MeasParam;
            if (pwrMin != null && m_wlCtrls[wlIdx].MinLabel != null)
                m_wlCtrls[wlIdx].MinLabel.Text = DataString.Text((MeasParam)pwrMin, false, false);

            // Display maximum
            MeasParam pwrMax = singlePower[SingleMeasurement.ParamID.MaximumPower] as MeasParam;
            if (pwrMax != null && m_wlCtrls[wlIdx].MaxLabel != null)
                m_wlCtrls[wlIdx].MaxLabel.Text = DataString.Text((MeasParam)pwrMax, false, false);

            // Display reference, if it exists
            MeasParam refPower = singlePower[SingleMeasurement.ParamID.ReferencePower] as MeasParam;
            if (refPower != null && m_wlCtrls[wlIdx].RefLabel != null)
                m_wlCtrls[wlIdx].RefLabel.Text = DataString.Text(refPower, false, false);

            // The three loss parameters follow the same pattern and fill the loss grid cells of
            // this column.
            MeasParam refPowerLoss = singlePower[SingleMeasurement.ParamID.RefPowerLoss] as MeasParam;
            if (refPowerLoss != null && m_wlCtrls[wlIdx].LossMeasLbl != null)
                m_wlCtrls[wlIdx].LossMeasLbl.Text = DataString.Text(refPowerLoss, false, false);

            MeasParam refPowerLossMin = singlePower[SingleMeasurement.ParamID.RefPowerLossMin] as MeasParam;
            if (refPowerLossMin != null && m_wlCtrls[wlIdx].LossMeasLblMin != null)
                m_wlCtrls[wlIdx].LossMeasLblMin.Text = DataString.Text(refPowerLossMin, false, false);

            MeasParam refPowerLossMax = singlePower[SingleMeasurement.ParamID.RefPowerLossMax] as MeasParam;
            if (refPowerLossMax != null && m_wlCtrls[wlIdx].LossMeasLblMax != null)
                m_wlCtrls[wlIdx].LossMeasLblMax.Text = DataString.Text(refPowerLossMax, false, false);

            LightSrcType lightSrcType = singlePower.LightSource;
            // Builds "<light source text> (<wavelength> nm): <source type text>"; for a wavelength
            // of 1310 the middle part reads "(1310 nm)".
            if (lightSrcType != LightSrcType.None)
            {
                String lsType = TextLib.Txt.LIGHT_SOURCE;     // Light Source

                String wlText = singlePower.Wavelength.ToString() + " nm";    // 1310nm Light Source

                String descriptor = EnumString.Text(lightSrcType);

                String msg = String.Format("{0} ({1}): {2}", lsType, wlText, descriptor);

                m_wlCtrls[wlIdx].LightSrcLabel.Text = msg;
            }
            else
                m_wlCtrls[wlIdx].LightSrcLabel.Text = "";
                

        }

        /// <summary>
        /// Hides the comment panel when there is no test, no wavelengths, or a null or empty
        /// comment. Otherwise it sets the panel title and the comment text.
        /// </summary>
        private void DisplayComment()
        {
            if ( m_powerTest == null || m_powerTest.WavelengthCount == 0 || String.IsNullOrEmpty(m_powerTest.Comment) )
            {
                HideComment();
                return;
            }

            this.gpComment.Text = TextLib.Txt.COMMENT;  // "Comment"
            this.lblComment.Text = this.m_powerTest.Comment;

        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Opens the formatting dialog modally, then re-reads the power unit setting once it
        /// closes. The form is redrawn only if that unit differs from the current one, so closing
        /// the dialog without a unit change leaves the display alone. The dialog is disposed in
        /// both cases.
        /// </summary>
        private void btnChangeUnits_Click(object sender, System.EventArgs e)
        {
            FormattingDialog formatDlg = new FormattingDialog();
            formatDlg.ShowDialog();

            MeasUnits newPowerUnits = MySettings.FiberPowerDbm ? MeasUnits.Dbm : MeasUnits.Uw;
            if ( this.m_powerUnits != newPowerUnits )
            {
                this.m_powerUnits = newPowerUnits;
                DisplayPower();
            }
            formatDlg.Dispose();
        }
        #endregion

		#endregion

		#region Public methods

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on an explicit dispose does this release the designer's component container;
			// the base form handles the rest.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion


        /// <summary>
        /// This handler is wired in InitializeComponent, so the display is built when the form
        /// first loads rather than in the constructor.
        /// </summary>
        private void PowerDetailForm_Load(object sender, System.EventArgs e)
        {
            DisplayPower();
        }

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gpPower = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblMax = new DevComponents.DotNetBar.LabelX();
            this.lblMeasured = new DevComponents.DotNetBar.LabelX();
            this.lblMin = new DevComponents.DotNetBar.LabelX();
            this.lblMaxWL2 = new DevComponents.DotNetBar.LabelX();
            this.lblMaxWL1 = new DevComponents.DotNetBar.LabelX();
            this.lblMinWL2 = new DevComponents.DotNetBar.LabelX();
            this.lblMinWL1 = new DevComponents.DotNetBar.LabelX();
            this.lblMeasWL2 = new DevComponents.DotNetBar.LabelX();
            this.lblMeasWL1 = new DevComponents.DotNetBar.LabelX();
            this.lblWL1 = new DevComponents.DotNetBar.LabelX();
            this.lblWL2 = new DevComponents.DotNetBar.LabelX();
            this.lblComment = new DevComponents.DotNetBar.LabelX();
            this.btnChangeUnits = new DevComponents.DotNetBar.ButtonX();
            this.lblLightSrcWL1 = new DevComponents.DotNetBar.LabelX();
            this.lblLightSrcWL2 = new DevComponents.DotNetBar.LabelX();
            this.gpComment = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblPolarity = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.lblRef = new DevComponents.DotNetBar.LabelX();
            this.lblRefWL2 = new DevComponents.DotNetBar.LabelX();
            this.lblRefWL1 = new DevComponents.DotNetBar.LabelX();
            this.gpLoss = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblMax2 = new DevComponents.DotNetBar.LabelX();
            this.lblMeasured2 = new DevComponents.DotNetBar.LabelX();
            this.lblMin2 = new DevComponents.DotNetBar.LabelX();
            this.lblMax2WL2 = new DevComponents.DotNetBar.LabelX();
            this.lblMax2WL1 = new DevComponents.DotNetBar.LabelX();
            this.lblMin2WL2 = new DevComponents.DotNetBar.LabelX();
            this.lblMin2WL1 = new DevComponents.DotNetBar.LabelX();
            this.lblMeas2WL2 = new DevComponents.DotNetBar.LabelX();
            this.lblMeas2WL1 = new DevComponents.DotNetBar.LabelX();
            this.lbl2WL1 = new DevComponents.DotNetBar.LabelX();
            this.lbl2WL2 = new DevComponents.DotNetBar.LabelX();
            this.gpPower.SuspendLayout();
            this.gpComment.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.gpLoss.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpPower
            // 
            this.gpPower.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPower.Controls.Add(this.lblMax);
            this.gpPower.Controls.Add(this.lblMeasured);
            this.gpPower.Controls.Add(this.lblMin);
            this.gpPower.Controls.Add(this.lblMaxWL2);
            this.gpPower.Controls.Add(this.lblMaxWL1);
            this.gpPower.Controls.Add(this.lblMinWL2);
            this.gpPower.Controls.Add(this.lblMinWL1);
            this.gpPower.Controls.Add(this.lblMeasWL2);
            this.gpPower.Controls.Add(this.lblMeasWL1);
            this.gpPower.Controls.Add(this.lblWL1);
            this.gpPower.Controls.Add(this.lblWL2);
            this.gpPower.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPower.Location = new System.Drawing.Point(16, 21);
            this.gpPower.Name = "gpPower";
            this.gpPower.Size = new System.Drawing.Size(293, 118);
            this.gpPower.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPower.Style.BackColorGradientAngle = 90;
            this.gpPower.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPower.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPower.Style.BorderBottomWidth = 1;
            this.gpPower.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPower.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPower.Style.BorderLeftWidth = 1;
            this.gpPower.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPower.Style.BorderRightWidth = 1;
            this.gpPower.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPower.Style.BorderTopWidth = 1;
            this.gpPower.Style.Class = "";
            this.gpPower.Style.CornerDiameter = 4;
            this.gpPower.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPower.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPower.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPower.StyleMouseDown.Class = "";
            this.gpPower.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPower.StyleMouseOver.Class = "";
            this.gpPower.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPower.TabIndex = 0;
            this.gpPower.Text = "Power";
            // 
            // lblMax
            // 
            this.lblMax.BackColor = System.Drawing.Color.Transparent;
            this.lblMax.BackgroundStyle.Class = "";
            this.lblMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMax.Location = new System.Drawing.Point(3, 75);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(100, 14);
            this.lblMax.TabIndex = 27;
            this.lblMax.Text = "Maximum";
            // 
            // lblMeasured
            // 
            this.lblMeasured.BackColor = System.Drawing.Color.Transparent;
            this.lblMeasured.BackgroundStyle.Class = "";
            this.lblMeasured.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMeasured.Location = new System.Drawing.Point(3, 35);
            this.lblMeasured.Name = "lblMeasured";
            this.lblMeasured.Size = new System.Drawing.Size(100, 14);
            this.lblMeasured.TabIndex = 26;
            this.lblMeasured.Text = "Measured";
            // 
            // lblMin
            // 
            this.lblMin.BackColor = System.Drawing.Color.Transparent;
            this.lblMin.BackgroundStyle.Class = "";
            this.lblMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMin.Location = new System.Drawing.Point(3, 55);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(100, 14);
            this.lblMin.TabIndex = 25;
            this.lblMin.Text = "Minimum";
            // 
            // lblMaxWL2
            // 
            this.lblMaxWL2.BackColor = System.Drawing.Color.White;
            this.lblMaxWL2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMaxWL2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMaxWL2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMaxWL2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMaxWL2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMaxWL2.BackgroundStyle.Class = "";
            this.lblMaxWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxWL2.Location = new System.Drawing.Point(200, 75);
            this.lblMaxWL2.Name = "lblMaxWL2";
            this.lblMaxWL2.Size = new System.Drawing.Size(78, 14);
            this.lblMaxWL2.TabIndex = 24;
            this.lblMaxWL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMaxWL1
            // 
            this.lblMaxWL1.BackColor = System.Drawing.Color.White;
            this.lblMaxWL1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMaxWL1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMaxWL1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMaxWL1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMaxWL1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMaxWL1.BackgroundStyle.Class = "";
            this.lblMaxWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxWL1.Location = new System.Drawing.Point(116, 75);
            this.lblMaxWL1.Name = "lblMaxWL1";
            this.lblMaxWL1.Size = new System.Drawing.Size(78, 14);
            this.lblMaxWL1.TabIndex = 23;
            this.lblMaxWL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMinWL2
            // 
            this.lblMinWL2.BackColor = System.Drawing.Color.White;
            this.lblMinWL2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMinWL2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMinWL2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMinWL2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMinWL2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMinWL2.BackgroundStyle.Class = "";
            this.lblMinWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMinWL2.Location = new System.Drawing.Point(200, 55);
            this.lblMinWL2.Name = "lblMinWL2";
            this.lblMinWL2.Size = new System.Drawing.Size(78, 14);
            this.lblMinWL2.TabIndex = 22;
            this.lblMinWL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMinWL1
            // 
            this.lblMinWL1.BackColor = System.Drawing.Color.White;
            this.lblMinWL1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMinWL1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMinWL1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMinWL1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMinWL1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMinWL1.BackgroundStyle.Class = "";
            this.lblMinWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMinWL1.Location = new System.Drawing.Point(116, 55);
            this.lblMinWL1.Name = "lblMinWL1";
            this.lblMinWL1.Size = new System.Drawing.Size(78, 14);
            this.lblMinWL1.TabIndex = 21;
            this.lblMinWL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMeasWL2
            // 
            this.lblMeasWL2.BackColor = System.Drawing.Color.White;
            this.lblMeasWL2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeasWL2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMeasWL2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeasWL2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeasWL2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeasWL2.BackgroundStyle.Class = "";
            this.lblMeasWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMeasWL2.Location = new System.Drawing.Point(200, 35);
            this.lblMeasWL2.Name = "lblMeasWL2";
            this.lblMeasWL2.Size = new System.Drawing.Size(78, 14);
            this.lblMeasWL2.TabIndex = 20;
            this.lblMeasWL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMeasWL1
            // 
            this.lblMeasWL1.BackColor = System.Drawing.Color.White;
            this.lblMeasWL1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeasWL1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMeasWL1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeasWL1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeasWL1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeasWL1.BackgroundStyle.Class = "";
            this.lblMeasWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMeasWL1.Location = new System.Drawing.Point(116, 35);
            this.lblMeasWL1.Name = "lblMeasWL1";
            this.lblMeasWL1.Size = new System.Drawing.Size(78, 14);
            this.lblMeasWL1.TabIndex = 19;
            this.lblMeasWL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblWL1
            // 
            this.lblWL1.BackColor = System.Drawing.Color.Transparent;
            this.lblWL1.BackgroundStyle.Class = "";
            this.lblWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL1.Location = new System.Drawing.Point(116, 13);
            this.lblWL1.Name = "lblWL1";
            this.lblWL1.Size = new System.Drawing.Size(78, 14);
            this.lblWL1.TabIndex = 18;
            this.lblWL1.Text = "850 nm";
            this.lblWL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblWL2
            // 
            this.lblWL2.BackColor = System.Drawing.Color.Transparent;
            this.lblWL2.BackgroundStyle.Class = "";
            this.lblWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWL2.Location = new System.Drawing.Point(200, 13);
            this.lblWL2.Name = "lblWL2";
            this.lblWL2.Size = new System.Drawing.Size(78, 14);
            this.lblWL2.TabIndex = 17;
            this.lblWL2.Text = "1300 nm";
            this.lblWL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblComment
            // 
            this.lblComment.BackColor = System.Drawing.Color.Transparent;
            this.lblComment.BackgroundStyle.Class = "";
            this.lblComment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment.Location = new System.Drawing.Point(14, 5);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(274, 47);
            this.lblComment.TabIndex = 1;
            this.lblComment.Text = "Comment";
            this.lblComment.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblComment.WordWrap = true;
            // 
            // btnChangeUnits
            // 
            this.btnChangeUnits.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnChangeUnits.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnChangeUnits.Location = new System.Drawing.Point(331, 30);
            this.btnChangeUnits.Name = "btnChangeUnits";
            this.btnChangeUnits.Size = new System.Drawing.Size(128, 25);
            this.btnChangeUnits.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnChangeUnits.TabIndex = 6;
            this.btnChangeUnits.Text = "Change Units";
            this.btnChangeUnits.Click += new System.EventHandler(this.btnChangeUnits_Click);
            // 
            // lblLightSrcWL1
            // 
            this.lblLightSrcWL1.BackColor = System.Drawing.Color.Transparent;
            this.lblLightSrcWL1.BackgroundStyle.Class = "";
            this.lblLightSrcWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLightSrcWL1.Location = new System.Drawing.Point(3, 3);
            this.lblLightSrcWL1.Name = "lblLightSrcWL1";
            this.lblLightSrcWL1.Size = new System.Drawing.Size(285, 14);
            this.lblLightSrcWL1.TabIndex = 7;
            this.lblLightSrcWL1.Text = "Light Source (850 nm): LED";
            // 
            // lblLightSrcWL2
            // 
            this.lblLightSrcWL2.BackColor = System.Drawing.Color.Transparent;
            this.lblLightSrcWL2.BackgroundStyle.Class = "";
            this.lblLightSrcWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLightSrcWL2.Location = new System.Drawing.Point(3, 22);
            this.lblLightSrcWL2.Name = "lblLightSrcWL2";
            this.lblLightSrcWL2.Size = new System.Drawing.Size(285, 14);
            this.lblLightSrcWL2.TabIndex = 8;
            this.lblLightSrcWL2.Text = "Light Source (1300 nm): LED";
            // 
            // gpComment
            // 
            this.gpComment.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpComment.Controls.Add(this.lblComment);
            this.gpComment.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpComment.Location = new System.Drawing.Point(331, 165);
            this.gpComment.Name = "gpComment";
            this.gpComment.Size = new System.Drawing.Size(303, 76);
            this.gpComment.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpComment.Style.BackColorGradientAngle = 90;
            this.gpComment.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpComment.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpComment.Style.BorderBottomWidth = 1;
            this.gpComment.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpComment.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpComment.Style.BorderLeftWidth = 1;
            this.gpComment.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpComment.Style.BorderRightWidth = 1;
            this.gpComment.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpComment.Style.BorderTopWidth = 1;
            this.gpComment.Style.Class = "";
            this.gpComment.Style.CornerDiameter = 4;
            this.gpComment.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpComment.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpComment.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpComment.StyleMouseDown.Class = "";
            this.gpComment.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpComment.StyleMouseOver.Class = "";
            this.gpComment.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpComment.TabIndex = 9;
            this.gpComment.Text = "Comment";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.Controls.Add(this.lblPolarity);
            this.groupPanel1.Controls.Add(this.lblLightSrcWL1);
            this.groupPanel1.Controls.Add(this.lblLightSrcWL2);
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Location = new System.Drawing.Point(331, 74);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(303, 66);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 10;
            // 
            // lblPolarity
            // 
            this.lblPolarity.BackColor = System.Drawing.Color.Transparent;
            this.lblPolarity.BackgroundStyle.Class = "";
            this.lblPolarity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPolarity.Location = new System.Drawing.Point(3, 41);
            this.lblPolarity.Name = "lblPolarity";
            this.lblPolarity.Size = new System.Drawing.Size(285, 14);
            this.lblPolarity.TabIndex = 9;
            this.lblPolarity.Text = "polarity";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.gpLoss);
            this.panelEx1.Controls.Add(this.gpPower);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.btnChangeUnits);
            this.panelEx1.Controls.Add(this.gpComment);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(676, 350);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 11;
            // 
            // lblRef
            // 
            this.lblRef.BackColor = System.Drawing.Color.Transparent;
            this.lblRef.BackgroundStyle.Class = "";
            this.lblRef.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRef.Location = new System.Drawing.Point(3, 96);
            this.lblRef.Name = "lblRef";
            this.lblRef.Size = new System.Drawing.Size(100, 14);
            this.lblRef.TabIndex = 30;
            this.lblRef.Text = "reference";
            // 
            // lblRefWL2
            // 
            this.lblRefWL2.BackColor = System.Drawing.Color.White;
            this.lblRefWL2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblRefWL2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblRefWL2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblRefWL2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblRefWL2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblRefWL2.BackgroundStyle.Class = "";
            this.lblRefWL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRefWL2.Location = new System.Drawing.Point(200, 96);
            this.lblRefWL2.Name = "lblRefWL2";
            this.lblRefWL2.Size = new System.Drawing.Size(78, 14);
            this.lblRefWL2.TabIndex = 29;
            this.lblRefWL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblRefWL1
            // 
            this.lblRefWL1.BackColor = System.Drawing.Color.White;
            this.lblRefWL1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblRefWL1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblRefWL1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblRefWL1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblRefWL1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblRefWL1.BackgroundStyle.Class = "";
            this.lblRefWL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRefWL1.Location = new System.Drawing.Point(116, 96);
            this.lblRefWL1.Name = "lblRefWL1";
            this.lblRefWL1.Size = new System.Drawing.Size(78, 14);
            this.lblRefWL1.TabIndex = 28;
            this.lblRefWL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // gpLoss
            // 
            this.gpLoss.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLoss.Controls.Add(this.lblRef);
            this.gpLoss.Controls.Add(this.lblRefWL2);
            this.gpLoss.Controls.Add(this.lblMax2);
            this.gpLoss.Controls.Add(this.lblRefWL1);
            this.gpLoss.Controls.Add(this.lblMeasured2);
            this.gpLoss.Controls.Add(this.lblMin2);
            this.gpLoss.Controls.Add(this.lblMax2WL2);
            this.gpLoss.Controls.Add(this.lblMax2WL1);
            this.gpLoss.Controls.Add(this.lblMin2WL2);
            this.gpLoss.Controls.Add(this.lblMin2WL1);
            this.gpLoss.Controls.Add(this.lblMeas2WL2);
            this.gpLoss.Controls.Add(this.lblMeas2WL1);
            this.gpLoss.Controls.Add(this.lbl2WL1);
            this.gpLoss.Controls.Add(this.lbl2WL2);
            this.gpLoss.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpLoss.Location = new System.Drawing.Point(16, 154);
            this.gpLoss.Name = "gpLoss";
            this.gpLoss.Size = new System.Drawing.Size(293, 137);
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
            this.gpLoss.StyleMouseDown.Class = "";
            this.gpLoss.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLoss.StyleMouseOver.Class = "";
            this.gpLoss.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLoss.TabIndex = 34;
            this.gpLoss.Text = "loss";
            // 
            // lblMax2
            // 
            this.lblMax2.BackColor = System.Drawing.Color.Transparent;
            this.lblMax2.BackgroundStyle.Class = "";
            this.lblMax2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMax2.Location = new System.Drawing.Point(3, 75);
            this.lblMax2.Name = "lblMax2";
            this.lblMax2.Size = new System.Drawing.Size(100, 14);
            this.lblMax2.TabIndex = 27;
            this.lblMax2.Text = "maximum";
            // 
            // lblMeasured2
            // 
            this.lblMeasured2.BackColor = System.Drawing.Color.Transparent;
            this.lblMeasured2.BackgroundStyle.Class = "";
            this.lblMeasured2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMeasured2.Location = new System.Drawing.Point(3, 35);
            this.lblMeasured2.Name = "lblMeasured2";
            this.lblMeasured2.Size = new System.Drawing.Size(100, 14);
            this.lblMeasured2.TabIndex = 26;
            this.lblMeasured2.Text = "measured";
            // 
            // lblMin2
            // 
            this.lblMin2.BackColor = System.Drawing.Color.Transparent;
            this.lblMin2.BackgroundStyle.Class = "";
            this.lblMin2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMin2.Location = new System.Drawing.Point(3, 55);
            this.lblMin2.Name = "lblMin2";
            this.lblMin2.Size = new System.Drawing.Size(100, 14);
            this.lblMin2.TabIndex = 25;
            this.lblMin2.Text = "minimum";
            // 
            // lblMax2WL2
            // 
            this.lblMax2WL2.BackColor = System.Drawing.Color.White;
            this.lblMax2WL2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMax2WL2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMax2WL2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMax2WL2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMax2WL2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMax2WL2.BackgroundStyle.Class = "";
            this.lblMax2WL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMax2WL2.Location = new System.Drawing.Point(200, 75);
            this.lblMax2WL2.Name = "lblMax2WL2";
            this.lblMax2WL2.Size = new System.Drawing.Size(78, 14);
            this.lblMax2WL2.TabIndex = 24;
            this.lblMax2WL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMax2WL1
            // 
            this.lblMax2WL1.BackColor = System.Drawing.Color.White;
            this.lblMax2WL1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMax2WL1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMax2WL1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMax2WL1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMax2WL1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMax2WL1.BackgroundStyle.Class = "";
            this.lblMax2WL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMax2WL1.Location = new System.Drawing.Point(116, 75);
            this.lblMax2WL1.Name = "lblMax2WL1";
            this.lblMax2WL1.Size = new System.Drawing.Size(78, 14);
            this.lblMax2WL1.TabIndex = 23;
            this.lblMax2WL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMin2WL2
            // 
            this.lblMin2WL2.BackColor = System.Drawing.Color.White;
            this.lblMin2WL2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMin2WL2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMin2WL2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMin2WL2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMin2WL2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMin2WL2.BackgroundStyle.Class = "";
            this.lblMin2WL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMin2WL2.Location = new System.Drawing.Point(200, 55);
            this.lblMin2WL2.Name = "lblMin2WL2";
            this.lblMin2WL2.Size = new System.Drawing.Size(78, 14);
            this.lblMin2WL2.TabIndex = 22;
            this.lblMin2WL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMin2WL1
            // 
            this.lblMin2WL1.BackColor = System.Drawing.Color.White;
            this.lblMin2WL1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMin2WL1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMin2WL1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMin2WL1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMin2WL1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMin2WL1.BackgroundStyle.Class = "";
            this.lblMin2WL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMin2WL1.Location = new System.Drawing.Point(116, 55);
            this.lblMin2WL1.Name = "lblMin2WL1";
            this.lblMin2WL1.Size = new System.Drawing.Size(78, 14);
            this.lblMin2WL1.TabIndex = 21;
            this.lblMin2WL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMeas2WL2
            // 
            this.lblMeas2WL2.BackColor = System.Drawing.Color.White;
            this.lblMeas2WL2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeas2WL2.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMeas2WL2.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeas2WL2.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeas2WL2.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeas2WL2.BackgroundStyle.Class = "";
            this.lblMeas2WL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMeas2WL2.Location = new System.Drawing.Point(200, 35);
            this.lblMeas2WL2.Name = "lblMeas2WL2";
            this.lblMeas2WL2.Size = new System.Drawing.Size(78, 14);
            this.lblMeas2WL2.TabIndex = 20;
            this.lblMeas2WL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMeas2WL1
            // 
            this.lblMeas2WL1.BackColor = System.Drawing.Color.White;
            this.lblMeas2WL1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeas2WL1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblMeas2WL1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeas2WL1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeas2WL1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.lblMeas2WL1.BackgroundStyle.Class = "";
            this.lblMeas2WL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMeas2WL1.Location = new System.Drawing.Point(116, 35);
            this.lblMeas2WL1.Name = "lblMeas2WL1";
            this.lblMeas2WL1.Size = new System.Drawing.Size(78, 14);
            this.lblMeas2WL1.TabIndex = 19;
            this.lblMeas2WL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lbl2WL1
            // 
            this.lbl2WL1.BackColor = System.Drawing.Color.Transparent;
            this.lbl2WL1.BackgroundStyle.Class = "";
            this.lbl2WL1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl2WL1.Location = new System.Drawing.Point(116, 13);
            this.lbl2WL1.Name = "lbl2WL1";
            this.lbl2WL1.Size = new System.Drawing.Size(78, 14);
            this.lbl2WL1.TabIndex = 18;
            this.lbl2WL1.Text = "850 nm";
            this.lbl2WL1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lbl2WL2
            // 
            this.lbl2WL2.BackColor = System.Drawing.Color.Transparent;
            this.lbl2WL2.BackgroundStyle.Class = "";
            this.lbl2WL2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl2WL2.Location = new System.Drawing.Point(200, 13);
            this.lbl2WL2.Name = "lbl2WL2";
            this.lbl2WL2.Size = new System.Drawing.Size(78, 14);
            this.lbl2WL2.TabIndex = 17;
            this.lbl2WL2.Text = "1300 nm";
            this.lbl2WL2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // PowerDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 350);
            this.Controls.Add(this.panelEx1);
            this.Name = "PowerDetailForm";
            this.Text = "PowerDetailForm";
            this.Load += new System.EventHandler(this.PowerDetailForm_Load);
            this.gpPower.ResumeLayout(false);
            this.gpComment.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.gpLoss.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

	}
}
