/*
 * Shows the user's display and test preferences as radio-button groups and writes the choices back
 * to MySettings when OK is clicked. Formatting_Load sets localized captions, builds index arrays
 * for the date and copper headroom groups, and checks one button per group from the stored values.
 * bOK_Click reads each group back as an index or a boolean, logs each value that differs from the
 * stored one through UsageTracker, and then stores it. After the dialog closes, a caller can read
 * FiberHeadroomTypeChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LinkWare
{
    public class FormattingDialog : System.Windows.Forms.Form
    {
        private DevComponents.DotNetBar.Controls.GroupPanel gpDate;
        private System.Windows.Forms.RadioButton rbDate6;
        private System.Windows.Forms.RadioButton rbDate5;
        private System.Windows.Forms.RadioButton rbDate4;
        private System.Windows.Forms.RadioButton rbDate3;
        private System.Windows.Forms.RadioButton rbDate2;
        private System.Windows.Forms.RadioButton rbData1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpTime;
        private System.Windows.Forms.RadioButton rbTime2;
        private System.Windows.Forms.RadioButton rbTime1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLength;
        private System.Windows.Forms.RadioButton rbLen2;
        private System.Windows.Forms.RadioButton rbLen1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpNumber;
        private System.Windows.Forms.RadioButton rbNum2;
        private System.Windows.Forms.RadioButton rbNum1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpHeadroom;
        private System.Windows.Forms.RadioButton rbHRoom2;
        private System.Windows.Forms.RadioButton rbHRoom1;
        private System.Windows.Forms.RadioButton rbHRoom4;
        private System.Windows.Forms.RadioButton rbHRoom3;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.ButtonX bOK;
        /// <summary>
        /// Position in this array is the stored DateFormat value. It is built in Formatting_Load,
        /// so it is null until the form loads.
        /// </summary>
        private RadioButton[] m_rbDate;
        /// <summary>
        /// Position in this array is the stored Headroom value, in the same order as the
        /// HeadroomUsageText cases.
        /// </summary>
        private RadioButton[] m_rbHeadroom;
        private GroupBox gbFiberHeadroom;
		private RadioButton rbFibHroomVal;
		private RadioButton rbFibHroomMarg;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPowerUnits;
		private RadioButton rbFiberPowerUw;
		private RadioButton rbFiberPowerDbm;
		/// <summary>
		/// Set only in bOK_Click and never cleared, so it stays true for the rest of this dialog's
		/// life.
		/// </summary>
		private bool m_fiberHrTypeChanged;
        
        public FormattingDialog()
        {
            InitializeComponent();
        }

        private void Formatting_Load(object sender, System.EventArgs e)
        {
            Text = TextLib.Txt.CONFIGURATION;
            bOK.Text = TextLib.Txt.OK;
            bCancel.Text = TextLib.Txt.CANCEL;
            gpDate.Text = TextLib.Txt.DATE_FMT;
            gpTime.Text = TextLib.Txt.TIME_FMT;
            gpLength.Text = TextLib.Txt.LENGTH_UNITS;
            gpNumber.Text = TextLib.Txt.NUM_FMT;
            gpHeadroom.Text = TextLib.Txt.LIST_HEADROOM;
            gbFiberHeadroom.Text = TextLib.Txt.FIBER;
            rbLen1.Text = TextLib.Txt.FEET_PNT;
            rbLen2.Text = TextLib.Txt.METERS_PAREN_PNT;
            rbFibHroomMarg.Text = TextLib.Txt.LOSS_MARGIN;
            rbFibHroomVal.Text = TextLib.Txt.LOSS_VALUE;

            // Array order defines what each saved index means: 0 is rbData1 (01/31/2000) and 5 is
            // rbDate6 (2000-01-31). Reordering it changes how existing settings are read, and it
            // must match DateFormatUsageText.
            m_rbDate = new RadioButton[6];
            m_rbDate[0] = rbData1;
            m_rbDate[1] = rbDate2;
            m_rbDate[2] = rbDate3;
            m_rbDate[3] = rbDate4;
            m_rbDate[4] = rbDate5;
            m_rbDate[5] = rbDate6;
            m_rbHeadroom = new RadioButton[4];
            m_rbHeadroom[0] = rbHRoom1;
            m_rbHeadroom[1] = rbHRoom2;
            m_rbHeadroom[2] = rbHRoom3;
            m_rbHeadroom[3] = rbHRoom4;

            // Out-of-range values fall back to 0 so that indexing the six-element array cannot
            // throw. For example, a stored 7 checks rbData1.
            int i = MySettings.DateFormat;
            if (i < 0 || i > 5)
                i = 0;
            m_rbDate[i].Checked = true;

            // For these two-way settings, 0 checks the first button and any other value checks the
            // second. A stored 2 therefore becomes 1 when OK is clicked.
            i = MySettings.TimeFormat;
            if (i == 0)
                rbTime1.Checked = true;
            else
                rbTime2.Checked = true;
            i = MySettings.LengthFormat;
            if (i == 0)
                rbLen1.Checked = true;
            else
                rbLen2.Checked = true;
            i = MySettings.NumberFormat;
            if (i == 0)
                rbNum1.Checked = true;
            else
                rbNum2.Checked = true;

            // Same clamp as for dates, but against the four headroom buttons.
            i = MySettings.Headroom;
            if (i < 0 || i > 3)
                i = 0;
            m_rbHeadroom[i].Checked = true;
            
            if (MySettings.FiberHeadroomUseValue)
	            rbFibHroomVal.Checked = true;
            else
				rbFibHroomMarg.Checked = true;

			gpPowerUnits.Text = TextLib.Txt.POWER_UNITS;
			if (MySettings.FiberPowerDbm)
				rbFiberPowerDbm.Checked = true;
			else
				rbFiberPowerUw.Checked = true;
		}

		/// <summary>
		/// Each setting is compared with MySettings before it is overwritten, so the usage log sees
		/// only real changes. bOK's DialogResult closes the form after this handler runs, while
		/// Cancel stores nothing.
		/// </summary>
		private void bOK_Click(object sender, System.EventArgs e)
        {
            // Load checks exactly one button per group, so one assignment happens here. If no
            // button were checked, DateFormat would keep its old value.
            for (int i = 0; i < m_rbDate.Length; i++)
            {
                if (m_rbDate[i].Checked)
                {
                    if (i != MySettings.DateFormat)
                        UsageTracker.Log("lwpc.options.dateFormat", DateFormatUsageText(i));
                    MySettings.DateFormat = i;
                }
            }
            // Maps the checked button back to 0 for the first button and 1 for the second,
            // mirroring the load logic.
            int tf = rbTime1.Checked ? 0 : 1;
            int lf = rbLen1.Checked ? 0 : 1;
            int nf = rbNum1.Checked ? 0 : 1;
            // These checks must run before the stores below, which overwrite the values being
            // compared.
            if (tf != MySettings.TimeFormat)
                UsageTracker.Log("lwpc.options.timeFormat", rbTime1.Checked ? "am/pm" : "24hr");
            if (lf != MySettings.LengthFormat)
                UsageTracker.Log("lwpc.options.lengthFormat", rbLen1.Checked ? "ft" : "m");
            if (nf != MySettings.NumberFormat)
                UsageTracker.Log("lwpc.options.numberFormat", rbNum1.Checked ? "period" : "comma");
            MySettings.TimeFormat = tf;
            MySettings.LengthFormat = lf;
            MySettings.NumberFormat = nf;

            for (int i = 0; i < m_rbHeadroom.Length; i++)
            {
                if (m_rbHeadroom[i].Checked)
                {
                    if (i != MySettings.Headroom)
                        UsageTracker.Log("lwpc.options.copperHeadroomTest", HeadroomUsageText(i));
                    MySettings.Headroom = i;
                }
            }

            // The flag is raised only when the stored mode actually differs from the selection, so
            // reopening the dialog and pressing OK without a change leaves it false.
            if (MySettings.FiberHeadroomUseValue != rbFibHroomVal.Checked)
            {
	            m_fiberHrTypeChanged = true;
	            UsageTracker.Log("lwpc.options.fiberHeadroomFormat", rbFibHroomVal.Checked ? "value" : "margin");
	        }
	        MySettings.FiberHeadroomUseValue = rbFibHroomVal.Checked;

			// The power unit is stored as a boolean: true means dBm and false means µW.
			if (MySettings.FiberPowerDbm != rbFiberPowerDbm.Checked)
				UsageTracker.Log("lwpc.options.powerUnits", rbFiberPowerDbm.Checked ? "dbm" : "uw");
			MySettings.FiberPowerDbm = rbFiberPowerDbm.Checked;
		}

		/// <summary>
		/// True only if an OK click switched fiber headroom between margin and value. It is false
		/// after Cancel or when OK is clicked with no change.
		/// </summary>
		public bool FiberHeadroomTypeChanged
		{
			get
			{
				return m_fiberHrTypeChanged;
			}
		}

		private void FormattingDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.Formatting);
        }

        /// <summary>
        /// Gives the usage-log label for a date index in m_rbDate order, for example 4 gives
        /// "yyyy/mm/dd". Indexes outside 0 to 5 yield an empty string.
        /// </summary>
        private string DateFormatUsageText(int i)
        {
            switch (i)
            {
                case 0:
                    return "mm/dd/yyyy";
                case 1:
                    return "dd/mm/yyyy";
                case 2:
                    return "dd.mm.yyyy";
                case 3:
                    return "dd-mm-yyyy";
                case 4:
                    return "yyyy/mm/dd";
                case 5:
                    return "yyyy-mm-dd";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Gives the usage-log label for a headroom index in m_rbHeadroom order, for example 2
        /// gives "acr-n". Indexes outside 0 to 3 yield an empty string.
        /// </summary>
        private string HeadroomUsageText(int i)
        {
            switch (i)
            {
                case 0:
                    return "next";
                case 1:
                    return "rl";
                case 2:
                    return "acr-n";
                case 3:
                    return "psacr-n";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container is released only on an explicit dispose, and only when it exists.
            if( disposing )
            {
                if( components != null )
	                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
	        this.gpDate = new DevComponents.DotNetBar.Controls.GroupPanel();
	        this.rbDate6 = new System.Windows.Forms.RadioButton();
	        this.rbDate5 = new System.Windows.Forms.RadioButton();
	        this.rbDate4 = new System.Windows.Forms.RadioButton();
	        this.rbDate3 = new System.Windows.Forms.RadioButton();
	        this.rbDate2 = new System.Windows.Forms.RadioButton();
	        this.rbData1 = new System.Windows.Forms.RadioButton();
	        this.gpTime = new DevComponents.DotNetBar.Controls.GroupPanel();
	        this.rbTime2 = new System.Windows.Forms.RadioButton();
	        this.rbTime1 = new System.Windows.Forms.RadioButton();
	        this.gpLength = new DevComponents.DotNetBar.Controls.GroupPanel();
	        this.rbLen2 = new System.Windows.Forms.RadioButton();
	        this.rbLen1 = new System.Windows.Forms.RadioButton();
	        this.gpNumber = new DevComponents.DotNetBar.Controls.GroupPanel();
	        this.rbNum2 = new System.Windows.Forms.RadioButton();
	        this.rbNum1 = new System.Windows.Forms.RadioButton();
	        this.gpHeadroom = new DevComponents.DotNetBar.Controls.GroupPanel();
	        this.gbFiberHeadroom = new System.Windows.Forms.GroupBox();
	        this.rbFibHroomVal = new System.Windows.Forms.RadioButton();
	        this.rbFibHroomMarg = new System.Windows.Forms.RadioButton();
	        this.rbHRoom4 = new System.Windows.Forms.RadioButton();
	        this.rbHRoom3 = new System.Windows.Forms.RadioButton();
	        this.rbHRoom2 = new System.Windows.Forms.RadioButton();
	        this.rbHRoom1 = new System.Windows.Forms.RadioButton();
	        this.bCancel = new DevComponents.DotNetBar.ButtonX();
	        this.bOK = new DevComponents.DotNetBar.ButtonX();
	        this.gpPowerUnits = new DevComponents.DotNetBar.Controls.GroupPanel();
	        this.rbFiberPowerUw = new System.Windows.Forms.RadioButton();
	        this.rbFiberPowerDbm = new System.Windows.Forms.RadioButton();
	        this.gpDate.SuspendLayout();
	        this.gpTime.SuspendLayout();
	        this.gpLength.SuspendLayout();
	        this.gpNumber.SuspendLayout();
	        this.gpHeadroom.SuspendLayout();
	        this.gbFiberHeadroom.SuspendLayout();
	        this.gpPowerUnits.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // gpDate
	        // 
	        this.gpDate.CanvasColor = System.Drawing.SystemColors.Control;
	        this.gpDate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
	        this.gpDate.Controls.Add(this.rbDate6);
	        this.gpDate.Controls.Add(this.rbDate5);
	        this.gpDate.Controls.Add(this.rbDate4);
	        this.gpDate.Controls.Add(this.rbDate3);
	        this.gpDate.Controls.Add(this.rbDate2);
	        this.gpDate.Controls.Add(this.rbData1);
	        this.gpDate.Location = new System.Drawing.Point(9, 10);
	        this.gpDate.Margin = new System.Windows.Forms.Padding(2);
	        this.gpDate.Name = "gpDate";
	        this.gpDate.Size = new System.Drawing.Size(203, 92);
	        this.gpDate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
	        this.gpDate.Style.BackColorGradientAngle = 90;
	        this.gpDate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
	        this.gpDate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpDate.Style.BorderBottomWidth = 1;
	        this.gpDate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
	        this.gpDate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpDate.Style.BorderLeftWidth = 1;
	        this.gpDate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpDate.Style.BorderRightWidth = 1;
	        this.gpDate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpDate.Style.BorderTopWidth = 1;
	        this.gpDate.Style.Class = "";
	        this.gpDate.Style.CornerDiameter = 4;
	        this.gpDate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
	        this.gpDate.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
	        this.gpDate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
	        this.gpDate.StyleMouseDown.Class = "";
	        this.gpDate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpDate.StyleMouseOver.Class = "";
	        this.gpDate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpDate.TabIndex = 0;
	        this.gpDate.Text = "date format";
	        // 
	        // rbDate6
	        // 
	        this.rbDate6.AutoSize = true;
	        this.rbDate6.BackColor = System.Drawing.Color.Transparent;
	        this.rbDate6.Location = new System.Drawing.Point(110, 49);
	        this.rbDate6.Margin = new System.Windows.Forms.Padding(2);
	        this.rbDate6.Name = "rbDate6";
	        this.rbDate6.Size = new System.Drawing.Size(79, 17);
	        this.rbDate6.TabIndex = 5;
	        this.rbDate6.TabStop = true;
	        this.rbDate6.Text = "2000-01-31";
	        this.rbDate6.UseVisualStyleBackColor = false;
	        // 
	        // rbDate5
	        // 
	        this.rbDate5.AutoSize = true;
	        this.rbDate5.BackColor = System.Drawing.Color.Transparent;
	        this.rbDate5.Location = new System.Drawing.Point(110, 27);
	        this.rbDate5.Margin = new System.Windows.Forms.Padding(2);
	        this.rbDate5.Name = "rbDate5";
	        this.rbDate5.Size = new System.Drawing.Size(83, 17);
	        this.rbDate5.TabIndex = 4;
	        this.rbDate5.TabStop = true;
	        this.rbDate5.Text = "2000/01/31";
	        this.rbDate5.UseVisualStyleBackColor = false;
	        // 
	        // rbDate4
	        // 
	        this.rbDate4.AutoSize = true;
	        this.rbDate4.BackColor = System.Drawing.Color.Transparent;
	        this.rbDate4.Location = new System.Drawing.Point(110, 5);
	        this.rbDate4.Margin = new System.Windows.Forms.Padding(2);
	        this.rbDate4.Name = "rbDate4";
	        this.rbDate4.Size = new System.Drawing.Size(79, 17);
	        this.rbDate4.TabIndex = 3;
	        this.rbDate4.TabStop = true;
	        this.rbDate4.Text = "31-01-2000";
	        this.rbDate4.UseVisualStyleBackColor = false;
	        // 
	        // rbDate3
	        // 
	        this.rbDate3.AutoSize = true;
	        this.rbDate3.BackColor = System.Drawing.Color.Transparent;
	        this.rbDate3.Location = new System.Drawing.Point(17, 49);
	        this.rbDate3.Margin = new System.Windows.Forms.Padding(2);
	        this.rbDate3.Name = "rbDate3";
	        this.rbDate3.Size = new System.Drawing.Size(79, 17);
	        this.rbDate3.TabIndex = 2;
	        this.rbDate3.TabStop = true;
	        this.rbDate3.Text = "31.01.2000";
	        this.rbDate3.UseVisualStyleBackColor = false;
	        // 
	        // rbDate2
	        // 
	        this.rbDate2.AutoSize = true;
	        this.rbDate2.BackColor = System.Drawing.Color.Transparent;
	        this.rbDate2.Location = new System.Drawing.Point(17, 27);
	        this.rbDate2.Margin = new System.Windows.Forms.Padding(2);
	        this.rbDate2.Name = "rbDate2";
	        this.rbDate2.Size = new System.Drawing.Size(83, 17);
	        this.rbDate2.TabIndex = 1;
	        this.rbDate2.TabStop = true;
	        this.rbDate2.Text = "31/01/2000";
	        this.rbDate2.UseVisualStyleBackColor = false;
	        // 
	        // rbData1
	        // 
	        this.rbData1.AutoSize = true;
	        this.rbData1.BackColor = System.Drawing.Color.Transparent;
	        this.rbData1.Location = new System.Drawing.Point(17, 5);
	        this.rbData1.Margin = new System.Windows.Forms.Padding(2);
	        this.rbData1.Name = "rbData1";
	        this.rbData1.Size = new System.Drawing.Size(83, 17);
	        this.rbData1.TabIndex = 0;
	        this.rbData1.TabStop = true;
	        this.rbData1.Text = "01/31/2000";
	        this.rbData1.UseVisualStyleBackColor = false;
	        // 
	        // gpTime
	        // 
	        this.gpTime.CanvasColor = System.Drawing.SystemColors.Control;
	        this.gpTime.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
	        this.gpTime.Controls.Add(this.rbTime2);
	        this.gpTime.Controls.Add(this.rbTime1);
	        this.gpTime.Location = new System.Drawing.Point(9, 115);
	        this.gpTime.Margin = new System.Windows.Forms.Padding(2);
	        this.gpTime.Name = "gpTime";
	        this.gpTime.Size = new System.Drawing.Size(203, 48);
	        this.gpTime.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
	        this.gpTime.Style.BackColorGradientAngle = 90;
	        this.gpTime.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
	        this.gpTime.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpTime.Style.BorderBottomWidth = 1;
	        this.gpTime.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
	        this.gpTime.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpTime.Style.BorderLeftWidth = 1;
	        this.gpTime.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpTime.Style.BorderRightWidth = 1;
	        this.gpTime.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpTime.Style.BorderTopWidth = 1;
	        this.gpTime.Style.Class = "";
	        this.gpTime.Style.CornerDiameter = 4;
	        this.gpTime.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
	        this.gpTime.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
	        this.gpTime.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
	        this.gpTime.StyleMouseDown.Class = "";
	        this.gpTime.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpTime.StyleMouseOver.Class = "";
	        this.gpTime.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpTime.TabIndex = 6;
	        this.gpTime.Text = "time format";
	        // 
	        // rbTime2
	        // 
	        this.rbTime2.AutoSize = true;
	        this.rbTime2.BackColor = System.Drawing.Color.Transparent;
	        this.rbTime2.Location = new System.Drawing.Point(112, 5);
	        this.rbTime2.Margin = new System.Windows.Forms.Padding(2);
	        this.rbTime2.Name = "rbTime2";
	        this.rbTime2.Size = new System.Drawing.Size(67, 17);
	        this.rbTime2.TabIndex = 1;
	        this.rbTime2.TabStop = true;
	        this.rbTime2.Text = "24:00:00";
	        this.rbTime2.UseVisualStyleBackColor = false;
	        // 
	        // rbTime1
	        // 
	        this.rbTime1.AutoSize = true;
	        this.rbTime1.BackColor = System.Drawing.Color.Transparent;
	        this.rbTime1.Location = new System.Drawing.Point(17, 5);
	        this.rbTime1.Margin = new System.Windows.Forms.Padding(2);
	        this.rbTime1.Name = "rbTime1";
	        this.rbTime1.Size = new System.Drawing.Size(84, 17);
	        this.rbTime1.TabIndex = 0;
	        this.rbTime1.TabStop = true;
	        this.rbTime1.Text = "12:00:00 am";
	        this.rbTime1.UseVisualStyleBackColor = false;
	        // 
	        // gpLength
	        // 
	        this.gpLength.CanvasColor = System.Drawing.SystemColors.Control;
	        this.gpLength.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
	        this.gpLength.Controls.Add(this.rbLen2);
	        this.gpLength.Controls.Add(this.rbLen1);
	        this.gpLength.Location = new System.Drawing.Point(9, 182);
	        this.gpLength.Margin = new System.Windows.Forms.Padding(2);
	        this.gpLength.Name = "gpLength";
	        this.gpLength.Size = new System.Drawing.Size(203, 48);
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
	        this.gpLength.StyleMouseDown.Class = "";
	        this.gpLength.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpLength.StyleMouseOver.Class = "";
	        this.gpLength.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpLength.TabIndex = 7;
	        this.gpLength.Text = "length format";
	        // 
	        // rbLen2
	        // 
	        this.rbLen2.AutoSize = true;
	        this.rbLen2.BackColor = System.Drawing.Color.Transparent;
	        this.rbLen2.Location = new System.Drawing.Point(110, 5);
	        this.rbLen2.Margin = new System.Windows.Forms.Padding(2);
	        this.rbLen2.Name = "rbLen2";
	        this.rbLen2.Size = new System.Drawing.Size(56, 17);
	        this.rbLen2.TabIndex = 1;
	        this.rbLen2.TabStop = true;
	        this.rbLen2.Text = "meters";
	        this.rbLen2.UseVisualStyleBackColor = false;
	        // 
	        // rbLen1
	        // 
	        this.rbLen1.AutoSize = true;
	        this.rbLen1.BackColor = System.Drawing.Color.Transparent;
	        this.rbLen1.Location = new System.Drawing.Point(17, 5);
	        this.rbLen1.Margin = new System.Windows.Forms.Padding(2);
	        this.rbLen1.Name = "rbLen1";
	        this.rbLen1.Size = new System.Drawing.Size(43, 17);
	        this.rbLen1.TabIndex = 0;
	        this.rbLen1.TabStop = true;
	        this.rbLen1.Text = "feet";
	        this.rbLen1.UseVisualStyleBackColor = false;
	        // 
	        // gpNumber
	        // 
	        this.gpNumber.CanvasColor = System.Drawing.SystemColors.Control;
	        this.gpNumber.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
	        this.gpNumber.Controls.Add(this.rbNum2);
	        this.gpNumber.Controls.Add(this.rbNum1);
	        this.gpNumber.Location = new System.Drawing.Point(224, 182);
	        this.gpNumber.Margin = new System.Windows.Forms.Padding(2);
	        this.gpNumber.Name = "gpNumber";
	        this.gpNumber.Size = new System.Drawing.Size(203, 48);
	        this.gpNumber.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
	        this.gpNumber.Style.BackColorGradientAngle = 90;
	        this.gpNumber.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
	        this.gpNumber.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpNumber.Style.BorderBottomWidth = 1;
	        this.gpNumber.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
	        this.gpNumber.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpNumber.Style.BorderLeftWidth = 1;
	        this.gpNumber.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpNumber.Style.BorderRightWidth = 1;
	        this.gpNumber.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpNumber.Style.BorderTopWidth = 1;
	        this.gpNumber.Style.Class = "";
	        this.gpNumber.Style.CornerDiameter = 4;
	        this.gpNumber.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
	        this.gpNumber.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
	        this.gpNumber.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
	        this.gpNumber.StyleMouseDown.Class = "";
	        this.gpNumber.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpNumber.StyleMouseOver.Class = "";
	        this.gpNumber.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpNumber.TabIndex = 8;
	        this.gpNumber.Text = "number format";
	        // 
	        // rbNum2
	        // 
	        this.rbNum2.AutoSize = true;
	        this.rbNum2.BackColor = System.Drawing.Color.Transparent;
	        this.rbNum2.Location = new System.Drawing.Point(110, 5);
	        this.rbNum2.Margin = new System.Windows.Forms.Padding(2);
	        this.rbNum2.Name = "rbNum2";
	        this.rbNum2.Size = new System.Drawing.Size(46, 17);
	        this.rbNum2.TabIndex = 1;
	        this.rbNum2.TabStop = true;
	        this.rbNum2.Text = "00,0";
	        this.rbNum2.UseVisualStyleBackColor = false;
	        // 
	        // rbNum1
	        // 
	        this.rbNum1.AutoSize = true;
	        this.rbNum1.BackColor = System.Drawing.Color.Transparent;
	        this.rbNum1.Location = new System.Drawing.Point(17, 5);
	        this.rbNum1.Margin = new System.Windows.Forms.Padding(2);
	        this.rbNum1.Name = "rbNum1";
	        this.rbNum1.Size = new System.Drawing.Size(46, 17);
	        this.rbNum1.TabIndex = 0;
	        this.rbNum1.TabStop = true;
	        this.rbNum1.Text = "00.0";
	        this.rbNum1.UseVisualStyleBackColor = false;
	        // 
	        // gpHeadroom
	        // 
	        this.gpHeadroom.CanvasColor = System.Drawing.SystemColors.Control;
	        this.gpHeadroom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
	        this.gpHeadroom.Controls.Add(this.gbFiberHeadroom);
	        this.gpHeadroom.Controls.Add(this.rbHRoom4);
	        this.gpHeadroom.Controls.Add(this.rbHRoom3);
	        this.gpHeadroom.Controls.Add(this.rbHRoom2);
	        this.gpHeadroom.Controls.Add(this.rbHRoom1);
	        this.gpHeadroom.Location = new System.Drawing.Point(224, 11);
	        this.gpHeadroom.Margin = new System.Windows.Forms.Padding(2);
	        this.gpHeadroom.Name = "gpHeadroom";
	        this.gpHeadroom.Size = new System.Drawing.Size(203, 160);
	        this.gpHeadroom.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
	        this.gpHeadroom.Style.BackColorGradientAngle = 90;
	        this.gpHeadroom.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
	        this.gpHeadroom.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpHeadroom.Style.BorderBottomWidth = 1;
	        this.gpHeadroom.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
	        this.gpHeadroom.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpHeadroom.Style.BorderLeftWidth = 1;
	        this.gpHeadroom.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpHeadroom.Style.BorderRightWidth = 1;
	        this.gpHeadroom.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpHeadroom.Style.BorderTopWidth = 1;
	        this.gpHeadroom.Style.Class = "";
	        this.gpHeadroom.Style.CornerDiameter = 4;
	        this.gpHeadroom.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
	        this.gpHeadroom.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
	        this.gpHeadroom.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
	        this.gpHeadroom.StyleMouseDown.Class = "";
	        this.gpHeadroom.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpHeadroom.StyleMouseOver.Class = "";
	        this.gpHeadroom.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpHeadroom.TabIndex = 9;
	        this.gpHeadroom.Text = "headroom";
	        // 
	        // gbFiberHeadroom
	        // 
	        this.gbFiberHeadroom.BackColor = System.Drawing.Color.Transparent;
	        this.gbFiberHeadroom.Controls.Add(this.rbFibHroomVal);
	        this.gbFiberHeadroom.Controls.Add(this.rbFibHroomMarg);
	        this.gbFiberHeadroom.Location = new System.Drawing.Point(3, 54);
	        this.gbFiberHeadroom.Name = "gbFiberHeadroom";
	        this.gbFiberHeadroom.Size = new System.Drawing.Size(185, 69);
	        this.gbFiberHeadroom.TabIndex = 4;
	        this.gbFiberHeadroom.TabStop = false;
	        this.gbFiberHeadroom.Text = "Fiber";
	        // 
	        // rbFibHroomVal
	        // 
	        this.rbFibHroomVal.AutoSize = true;
	        this.rbFibHroomVal.Location = new System.Drawing.Point(11, 43);
	        this.rbFibHroomVal.Name = "rbFibHroomVal";
	        this.rbFibHroomVal.Size = new System.Drawing.Size(77, 17);
	        this.rbFibHroomVal.TabIndex = 1;
	        this.rbFibHroomVal.TabStop = true;
	        this.rbFibHroomVal.Text = "Loss Value";
	        this.rbFibHroomVal.UseVisualStyleBackColor = true;
	        // 
	        // rbFibHroomMarg
	        // 
	        this.rbFibHroomMarg.Location = new System.Drawing.Point(11, 11);
	        this.rbFibHroomMarg.Name = "rbFibHroomMarg";
	        this.rbFibHroomMarg.Size = new System.Drawing.Size(168, 34);
	        this.rbFibHroomMarg.TabIndex = 0;
	        this.rbFibHroomMarg.TabStop = true;
	        this.rbFibHroomMarg.Text = "Loss Margin";
	        this.rbFibHroomMarg.UseVisualStyleBackColor = true;
	        // 
	        // rbHRoom4
	        // 
	        this.rbHRoom4.AutoSize = true;
	        this.rbHRoom4.BackColor = System.Drawing.Color.Transparent;
	        this.rbHRoom4.Location = new System.Drawing.Point(109, 27);
	        this.rbHRoom4.Margin = new System.Windows.Forms.Padding(2);
	        this.rbHRoom4.Name = "rbHRoom4";
	        this.rbHRoom4.Size = new System.Drawing.Size(72, 17);
	        this.rbHRoom4.TabIndex = 3;
	        this.rbHRoom4.TabStop = true;
	        this.rbHRoom4.Text = "PSACR-N";
	        this.rbHRoom4.UseVisualStyleBackColor = false;
	        // 
	        // rbHRoom3
	        // 
	        this.rbHRoom3.AutoSize = true;
	        this.rbHRoom3.BackColor = System.Drawing.Color.Transparent;
	        this.rbHRoom3.Location = new System.Drawing.Point(110, 5);
	        this.rbHRoom3.Margin = new System.Windows.Forms.Padding(2);
	        this.rbHRoom3.Name = "rbHRoom3";
	        this.rbHRoom3.Size = new System.Drawing.Size(58, 17);
	        this.rbHRoom3.TabIndex = 2;
	        this.rbHRoom3.TabStop = true;
	        this.rbHRoom3.Text = "ACR-N";
	        this.rbHRoom3.UseVisualStyleBackColor = false;
	        // 
	        // rbHRoom2
	        // 
	        this.rbHRoom2.AutoSize = true;
	        this.rbHRoom2.BackColor = System.Drawing.Color.Transparent;
	        this.rbHRoom2.Location = new System.Drawing.Point(17, 27);
	        this.rbHRoom2.Margin = new System.Windows.Forms.Padding(2);
	        this.rbHRoom2.Name = "rbHRoom2";
	        this.rbHRoom2.Size = new System.Drawing.Size(39, 17);
	        this.rbHRoom2.TabIndex = 1;
	        this.rbHRoom2.TabStop = true;
	        this.rbHRoom2.Text = "RL";
	        this.rbHRoom2.UseVisualStyleBackColor = false;
	        // 
	        // rbHRoom1
	        // 
	        this.rbHRoom1.AutoSize = true;
	        this.rbHRoom1.BackColor = System.Drawing.Color.Transparent;
	        this.rbHRoom1.Location = new System.Drawing.Point(17, 5);
	        this.rbHRoom1.Margin = new System.Windows.Forms.Padding(2);
	        this.rbHRoom1.Name = "rbHRoom1";
	        this.rbHRoom1.Size = new System.Drawing.Size(54, 17);
	        this.rbHRoom1.TabIndex = 0;
	        this.rbHRoom1.TabStop = true;
	        this.rbHRoom1.Text = "NEXT";
	        this.rbHRoom1.UseVisualStyleBackColor = false;
	        // 
	        // bCancel
	        // 
	        this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
	        this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
	        this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	        this.bCancel.Location = new System.Drawing.Point(255, 292);
	        this.bCancel.Margin = new System.Windows.Forms.Padding(2);
	        this.bCancel.Name = "bCancel";
	        this.bCancel.Size = new System.Drawing.Size(84, 24);
	        this.bCancel.TabIndex = 11;
	        this.bCancel.Text = "cancel";
	        // 
	        // bOK
	        // 
	        this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
	        this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
	        this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
	        this.bOK.Location = new System.Drawing.Point(107, 292);
	        this.bOK.Margin = new System.Windows.Forms.Padding(2);
	        this.bOK.Name = "bOK";
	        this.bOK.Size = new System.Drawing.Size(84, 24);
	        this.bOK.TabIndex = 10;
	        this.bOK.Text = "ok";
	        this.bOK.Click += new System.EventHandler(this.bOK_Click);
	        // 
	        // gpPowerUnits
	        // 
	        this.gpPowerUnits.BackColor = System.Drawing.Color.Transparent;
	        this.gpPowerUnits.CanvasColor = System.Drawing.SystemColors.Control;
	        this.gpPowerUnits.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
	        this.gpPowerUnits.Controls.Add(this.rbFiberPowerUw);
	        this.gpPowerUnits.Controls.Add(this.rbFiberPowerDbm);
	        this.gpPowerUnits.Location = new System.Drawing.Point(9, 235);
	        this.gpPowerUnits.Name = "gpPowerUnits";
	        this.gpPowerUnits.Size = new System.Drawing.Size(203, 48);
	        this.gpPowerUnits.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
	        this.gpPowerUnits.Style.BackColorGradientAngle = 90;
	        this.gpPowerUnits.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
	        this.gpPowerUnits.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpPowerUnits.Style.BorderBottomWidth = 1;
	        this.gpPowerUnits.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
	        this.gpPowerUnits.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpPowerUnits.Style.BorderLeftWidth = 1;
	        this.gpPowerUnits.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpPowerUnits.Style.BorderRightWidth = 1;
	        this.gpPowerUnits.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
	        this.gpPowerUnits.Style.BorderTopWidth = 1;
	        this.gpPowerUnits.Style.Class = "";
	        this.gpPowerUnits.Style.CornerDiameter = 4;
	        this.gpPowerUnits.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
	        this.gpPowerUnits.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
	        this.gpPowerUnits.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
	        this.gpPowerUnits.StyleMouseDown.Class = "";
	        this.gpPowerUnits.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpPowerUnits.StyleMouseOver.Class = "";
	        this.gpPowerUnits.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.gpPowerUnits.TabIndex = 18;
	        this.gpPowerUnits.Text = "power units";
	        // 
	        // rbFiberPowerUw
	        // 
	        this.rbFiberPowerUw.AutoSize = true;
	        this.rbFiberPowerUw.Location = new System.Drawing.Point(110, 3);
	        this.rbFiberPowerUw.Name = "rbFiberPowerUw";
	        this.rbFiberPowerUw.Size = new System.Drawing.Size(42, 17);
	        this.rbFiberPowerUw.TabIndex = 1;
	        this.rbFiberPowerUw.TabStop = true;
	        this.rbFiberPowerUw.Text = "µW";
	        this.rbFiberPowerUw.UseVisualStyleBackColor = true;
	        // 
	        // rbFiberPowerDbm
	        // 
	        this.rbFiberPowerDbm.AutoSize = true;
	        this.rbFiberPowerDbm.Location = new System.Drawing.Point(17, 3);
	        this.rbFiberPowerDbm.Name = "rbFiberPowerDbm";
	        this.rbFiberPowerDbm.Size = new System.Drawing.Size(46, 17);
	        this.rbFiberPowerDbm.TabIndex = 0;
	        this.rbFiberPowerDbm.TabStop = true;
	        this.rbFiberPowerDbm.Text = "dBm";
	        this.rbFiberPowerDbm.UseVisualStyleBackColor = true;
	        // 
	        // FormattingDialog
	        // 
	        this.AcceptButton = this.bOK;
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.BackColor = System.Drawing.SystemColors.Control;
	        this.CancelButton = this.bCancel;
	        this.ClientSize = new System.Drawing.Size(436, 323);
	        this.Controls.Add(this.gpPowerUnits);
	        this.Controls.Add(this.bCancel);
	        this.Controls.Add(this.bOK);
	        this.Controls.Add(this.gpHeadroom);
	        this.Controls.Add(this.gpNumber);
	        this.Controls.Add(this.gpLength);
	        this.Controls.Add(this.gpTime);
	        this.Controls.Add(this.gpDate);
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
	        this.Margin = new System.Windows.Forms.Padding(2);
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "FormattingDialog";
	        this.ShowInTaskbar = false;
	        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
	        this.Text = "formatting";
	        this.Load += new System.EventHandler(this.Formatting_Load);
	        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormattingDialog_HelpRequested);
	        this.gpDate.ResumeLayout(false);
	        this.gpDate.PerformLayout();
	        this.gpTime.ResumeLayout(false);
	        this.gpTime.PerformLayout();
	        this.gpLength.ResumeLayout(false);
	        this.gpLength.PerformLayout();
	        this.gpNumber.ResumeLayout(false);
	        this.gpNumber.PerformLayout();
	        this.gpHeadroom.ResumeLayout(false);
	        this.gpHeadroom.PerformLayout();
	        this.gbFiberHeadroom.ResumeLayout(false);
	        this.gbFiberHeadroom.PerformLayout();
	        this.gpPowerUnits.ResumeLayout(false);
	        this.gpPowerUnits.PerformLayout();
	        this.ResumeLayout(false);

        }
        #endregion
    }
}
