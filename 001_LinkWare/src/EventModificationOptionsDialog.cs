/*
 * Shows a modal dialog that edits an OtdrEventModificationOptions object. The constructor stores
 * the options, title and modification, and Load fills the checkboxes from them. Each checkbox
 * handler writes its state back into the stored options and recomputes whether the tolerance
 * controls show. Every edit to the tolerance box is validated, and only a positive value within
 * MaximumTolerance is stored and enables OK. Callers read the result through Options after the
 * dialog closes.
 */
using System;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
#pragma warning disable IDE1006 // Naming Styles
    public class EventModificationOptionsDialog : Form
#pragma warning restore IDE1006 // Naming Styles
    {
        private OtdrEventModificationOptions m_options;
        private string m_title;
        /// <summary>
        /// Starts false and is set only by a right-button double-click on the panel, which keeps
        /// the tolerance controls hidden until then.
        /// </summary>
        private bool m_showTolerance;
        private OtdrEventModification m_eventMod;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private CheckBox checkBoxAllEnds;
        private CheckBox checkBoxAllWavelengths;
        private CheckBox checkBoxAllDisplayed;
        private TextBox textBox1;
        private Label labelTolerance;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private Label labelToleranceLimit;

        public EventModificationOptionsDialog(OtdrEventModificationOptions options, string title, OtdrEventModification eventMod)
        {
            InitializeComponent();
            m_options = options;
            m_eventMod = eventMod;
            m_title = title;
            m_showTolerance = false;
        }

        public OtdrEventModificationOptions Options
        {
            get
            {
                return m_options;
            }
        }

        private void EventModificationOptionsDialog_Load(object sender, EventArgs e)
        {
            // With no options, setting DialogResult closes the modal dialog before any handler
            // reads m_options.
            if (m_options == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            Text = m_title;
            // A deletion-type modification disables the wavelength and fiber-end checkboxes but
            // still lets them show their checked state from the options.
            bool isDeletionModifyType = (m_eventMod != null) && (m_eventMod.IsDeletionModifyType);

            checkBoxAllDisplayed.Text = Txt.OTDR_EVENT_MOD_OPTION_FIBERS;
            checkBoxAllWavelengths.Text = Txt.OTDR_EVENT_MOD_OPTION_WAVELENGTHS;
            checkBoxAllEnds.Text = Txt.OTDR_EVENT_MOD_OPTION_ENDS;
            labelTolerance.Text = string.Format(Txt.OTDR_EVENT_MOD_OPTION_TOLERANCE, UnitMgr.LengthUnitsAbbrevString );
            labelToleranceLimit.Text = "";

            // A box is checked only when both its Multiple flag and its Apply flag are true.
            // CheckedChanged fires only if this changes the box from unchecked. So an Apply flag
            // that is true while its Multiple flag is false stays true in the options.
            checkBoxAllDisplayed.Checked = m_options.MultipleFibersDisplayed && m_options.ApplyToDisplayedFibers;
            checkBoxAllDisplayed.Enabled = m_options.MultipleFibersDisplayed;
            checkBoxAllWavelengths.Checked = m_options.MultipleWavelengths && m_options.ApplyToAllWavelengths;
            checkBoxAllWavelengths.Enabled = m_options.MultipleWavelengths && !isDeletionModifyType;
            checkBoxAllEnds.Checked = m_options.MultipleFiberEnds && m_options.ApplyToAllFiberEnds;
            checkBoxAllEnds.Enabled = m_options.MultipleFiberEnds && !isDeletionModifyType;

            UpdateToleranceControlsVisibility();

            // A non-empty string raises TextChanged, which validates it and sets OK's enabled
            // state. An empty string leaves the empty box unchanged, so no validation runs and OK
            // stays enabled.
            textBox1.Text = m_options.MultipleTraces ? DataString.Text(m_options.EventMatchTolerance, false) : "";

            buttonOK.Text = Txt.OK;
        }

        private void checkBoxAllDisplayed_CheckedChanged(object sender, EventArgs e)
        {
            m_options.ApplyToDisplayedFibers = checkBoxAllDisplayed.Checked;
            UpdateToleranceControlsVisibility();
        }

        private void checkBoxAllWavelengths_CheckedChanged(object sender, EventArgs e)
        {
            m_options.ApplyToAllWavelengths = checkBoxAllWavelengths.Checked;
            UpdateToleranceControlsVisibility();
        }

        private void checkBoxAllEnds_CheckedChanged(object sender, EventArgs e)
        {
            m_options.ApplyToAllFiberEnds = checkBoxAllEnds.Checked;
            UpdateToleranceControlsVisibility();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            double value = 0.0;
            bool buttonOk = false;

            if (double.TryParse(textBox1.Text, out value))
            {
                labelToleranceLimit.Text = "";
                // The parsed number is wrapped in the current length units so it can be compared
                // with MaximumTolerance.
                MeasParam tol = new MeasParam(0, value, UnitMgr.LengthUnits, UnitMgr.LengthUnits == MeasUnits.Feet ? 1 : 0);
                // For example, "0" or "-5" shows the must-be-positive message. It leaves the
                // earlier tolerance in the options and disables OK.
                if (tol.Value <= 0.0)
                {
                    labelToleranceLimit.Text = Txt.VALUE_MUST_BE_POSITIVE;
                }
                else if (tol > m_options.MaximumTolerance)
                {
                    labelToleranceLimit.Text = string.Format(Txt.VALUE_MUST_NOT_EXCEED, m_options.MaximumTolerance.Value, UnitMgr.LengthUnitsAbbrevString);
                }
                else
                {
                    // Only a value that passes both checks replaces EventMatchTolerance, so
                    // invalid text never reaches the options.
                    m_options.EventMatchTolerance = tol;
                    buttonOk = true;
                }
            }
            else
            {
                labelToleranceLimit.Text = Txt.VALUE_MUST_BE_NUMERIC;
            }

            buttonOK.Enabled = buttonOk;
        }

        private void UpdateToleranceControlsVisibility()
        {
            // For example, a right double-click with only ApplyToAllWavelengths true shows the
            // controls. Unchecking it then hides them again, though m_showTolerance stays true.
            bool visible = m_showTolerance && (m_options.ApplyToDisplayedFibers || m_options.ApplyToAllWavelengths || m_options.ApplyToAllFiberEnds);
            labelTolerance.Visible = visible;
            labelToleranceLimit.Visible = visible;
            textBox1.Visible = visible;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. OK is also the AcceptButton, so
            // Enter reaches this handler.
            DialogResult = DialogResult.OK;
        }

        private void panelEx1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only the right button reveals the tolerance controls, and nothing in this class
            // hides them by resetting the flag.
            if (e.Button == MouseButtons.Right)
            {
                m_showTolerance = true;
                UpdateToleranceControlsVisibility();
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

        /// <summary>
        /// The placeholder texts set here are replaced in Load by Txt strings and the title, except
        /// labelToleranceLimit, which Load clears.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelToleranceLimit = new System.Windows.Forms.Label();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelTolerance = new System.Windows.Forms.Label();
            this.checkBoxAllEnds = new System.Windows.Forms.CheckBox();
            this.checkBoxAllWavelengths = new System.Windows.Forms.CheckBox();
            this.checkBoxAllDisplayed = new System.Windows.Forms.CheckBox();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.labelToleranceLimit);
            this.panelEx1.Controls.Add(this.buttonOK);
            this.panelEx1.Controls.Add(this.textBox1);
            this.panelEx1.Controls.Add(this.labelTolerance);
            this.panelEx1.Controls.Add(this.checkBoxAllEnds);
            this.panelEx1.Controls.Add(this.checkBoxAllWavelengths);
            this.panelEx1.Controls.Add(this.checkBoxAllDisplayed);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(426, 227);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            this.panelEx1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseDoubleClick);
            // 
            // labelToleranceLimit
            // 
            this.labelToleranceLimit.AutoSize = true;
            this.labelToleranceLimit.ForeColor = System.Drawing.Color.Red;
            this.labelToleranceLimit.Location = new System.Drawing.Point(32, 178);
            this.labelToleranceLimit.Name = "labelToleranceLimit";
            this.labelToleranceLimit.Size = new System.Drawing.Size(211, 13);
            this.labelToleranceLimit.TabIndex = 7;
            this.labelToleranceLimit.Text = "_Tolerance must not exceed [limit] (units)__";
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(308, 196);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(106, 26);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "__OK__";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(27, 151);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(88, 20);
            this.textBox1.TabIndex = 5;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // labelTolerance
            // 
            this.labelTolerance.AutoSize = true;
            this.labelTolerance.Location = new System.Drawing.Point(26, 131);
            this.labelTolerance.Name = "labelTolerance";
            this.labelTolerance.Size = new System.Drawing.Size(296, 13);
            this.labelTolerance.TabIndex = 4;
            this.labelTolerance.Text = "__Tolerance within to match events on other traces  (units)__";
            // 
            // checkBoxAllEnds
            // 
            this.checkBoxAllEnds.AutoSize = true;
            this.checkBoxAllEnds.Location = new System.Drawing.Point(24, 90);
            this.checkBoxAllEnds.Name = "checkBoxAllEnds";
            this.checkBoxAllEnds.Size = new System.Drawing.Size(165, 17);
            this.checkBoxAllEnds.TabIndex = 3;
            this.checkBoxAllEnds.Text = "__Apply to both Fiber Ends__";
            this.checkBoxAllEnds.UseVisualStyleBackColor = true;
            this.checkBoxAllEnds.CheckedChanged += new System.EventHandler(this.checkBoxAllEnds_CheckedChanged);
            // 
            // checkBoxAllWavelengths
            // 
            this.checkBoxAllWavelengths.AutoSize = true;
            this.checkBoxAllWavelengths.Location = new System.Drawing.Point(24, 55);
            this.checkBoxAllWavelengths.Name = "checkBoxAllWavelengths";
            this.checkBoxAllWavelengths.Size = new System.Drawing.Size(172, 17);
            this.checkBoxAllWavelengths.TabIndex = 1;
            this.checkBoxAllWavelengths.Text = "__Apply To All Wavelengths__";
            this.checkBoxAllWavelengths.UseVisualStyleBackColor = true;
            this.checkBoxAllWavelengths.CheckedChanged += new System.EventHandler(this.checkBoxAllWavelengths_CheckedChanged);
            // 
            // checkBoxAllDisplayed
            // 
            this.checkBoxAllDisplayed.AutoSize = true;
            this.checkBoxAllDisplayed.Location = new System.Drawing.Point(24, 20);
            this.checkBoxAllDisplayed.Name = "checkBoxAllDisplayed";
            this.checkBoxAllDisplayed.Size = new System.Drawing.Size(176, 17);
            this.checkBoxAllDisplayed.TabIndex = 0;
            this.checkBoxAllDisplayed.Text = "__Apply to all displayed fibers__";
            this.checkBoxAllDisplayed.UseVisualStyleBackColor = true;
            this.checkBoxAllDisplayed.CheckedChanged += new System.EventHandler(this.checkBoxAllDisplayed_CheckedChanged);
            // 
            // EventModificationOptionsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 227);
            this.Controls.Add(this.panelEx1);
            this.Name = "EventModificationOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EventModificationOptionsDialog";
            this.Load += new System.EventHandler(this.EventModificationOptionsDialog_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
