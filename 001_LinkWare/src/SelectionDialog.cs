/*
 * A modal dialog that asks the user to pick one of two radio options, labelled selection and all
 * by default, with an optional extra checkbox. The caller creates it, may call Setup or set Title,
 * CheckboxText and ShowCheckbox, shows it, then reads Option1, Option2, AllRecs and
 * CheckboxChecked. Setup and ShowCheckbox store flags that the Load handler reads once to choose
 * the labels and the checkbox visibility, so they must run before the dialog is shown.
 */
namespace LinkWare {
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using TextLib;

    /// <summary>
    /// Selection dialog for all or the selected records
    /// </summary>
    public class SelectionDialog : Form {
        /// <summary>
        /// All records selected
        /// </summary>
        public bool AllRecs {
            get {
                // Reads the same radio button as Option2.
                return rbAll.Checked;
            }
        }

        /// <summary>
        /// Show the checkbox
        /// </summary>
        public bool ShowCheckbox {
            set {
                // Only takes effect if set before the form loads.
                m_showCheckbox = value;
            }
        }

        /// <summary>
        /// set title
        /// </summary>
        public string Title {
            set {
                // Title and Setup both write the caption, so whichever runs last wins.
                Text = value;
            }
        }

        /// <summary>
        /// Set checkbox string
        /// </summary>
        public string CheckboxText {
            set {
                // Setting the label does not make the checkbox visible; ShowCheckbox must also be
                // true.
                cb1.Text = value;
            }
        }

        /// <summary>
        /// Get checkbox state
        /// </summary>
        public bool CheckboxChecked {
            get {
                return cb1.Checked;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectionDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// Form load
        /// </summary>
        private void Selection_Load(object sender, EventArgs e) {
            // Labels set by Setup are kept, because the default texts are applied only when Setup
            // was not given both options.
            if (!m_custom) {
                rbSelection.Text = Txt.SEL_REP;
                rbAll.Text = Txt.ALL_REP;
            }
            // The button labels are always taken from Txt, even when Setup gave custom option
            // labels.
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            // The flag is read only here, so ShowCheckbox or a checkbox label in Setup must be set
            // before the dialog is shown; once hidden, the checkbox is never shown again.
            if (!m_showCheckbox) cb1.Hide();
        }

        /// <summary>
        /// Setup the dialog
        /// </summary>
        public void Setup(string option1, string option2, string title, string checkBox = "") {
            // Both option labels must be non-empty; otherwise the whole call is ignored, including
            // the title and the checkbox text.
            if (!String.IsNullOrEmpty(option1) && !String.IsNullOrEmpty(option2)) {
                m_custom = true;
                // The title is applied as given, so an empty title clears the caption.
                Text = title;
                rbSelection.Text = option1;
                rbAll.Text = option2;
                // An empty checkbox label leaves the checkbox setting as it was instead of hiding
                // the checkbox.
                if (!String.IsNullOrEmpty(checkBox)) {
                    m_showCheckbox = true;
                    cb1.Text = checkBox;
                }
            }
        }

        /// <summary>
        /// true if option 1
        /// </summary>
        public bool Option1 {
            get {
                // Option1 is the upper radio button, labelled by option1 in Setup.
                return rbSelection.Checked;
            }
        }

        /// <summary>
        /// true if option 2
        /// </summary>
        public bool Option2 {
            get {
                return rbAll.Checked;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two radio buttons share the group panel, so checking one unchecks the other. The OK
        /// and Cancel buttons close the dialog through their DialogResult, and Enter and Escape
        /// trigger them as AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent() {
            this.gpProp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cb1 = new System.Windows.Forms.CheckBox();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbSelection = new System.Windows.Forms.RadioButton();
            this.bOK = new DevComponents.DotNetBar.ButtonX();
            this.bCancel = new DevComponents.DotNetBar.ButtonX();
            this.gpProp.SuspendLayout();
            this.SuspendLayout();
            //
            // gpProp
            //
            this.gpProp.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpProp.Controls.Add(this.cb1);
            this.gpProp.Controls.Add(this.rbAll);
            this.gpProp.Controls.Add(this.rbSelection);
            this.gpProp.Location = new System.Drawing.Point(9, 10);
            this.gpProp.Margin = new System.Windows.Forms.Padding(2);
            this.gpProp.Name = "gpProp";
            this.gpProp.Size = new System.Drawing.Size(308, 72);
            this.gpProp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProp.Style.BackColorGradientAngle = 90;
            this.gpProp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProp.Style.BorderBottomWidth = 1;
            this.gpProp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProp.Style.BorderLeftWidth = 1;
            this.gpProp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProp.Style.BorderRightWidth = 1;
            this.gpProp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProp.Style.BorderTopWidth = 1;
            this.gpProp.Style.Class = "";
            this.gpProp.Style.CornerDiameter = 4;
            this.gpProp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpProp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpProp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProp.StyleMouseDown.Class = "";
            this.gpProp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProp.StyleMouseOver.Class = "";
            this.gpProp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProp.TabIndex = 1;
            //
            // cb1
            //
            this.cb1.AutoSize = true;
            this.cb1.BackColor = System.Drawing.Color.Transparent;
            this.cb1.Location = new System.Drawing.Point(2, 47);
            this.cb1.Margin = new System.Windows.Forms.Padding(2);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(99, 17);
            this.cb1.TabIndex = 2;
            this.cb1.Text = "extra checkbox";
            this.cb1.UseVisualStyleBackColor = false;
            //
            // rbAll
            //
            this.rbAll.AutoSize = true;
            this.rbAll.BackColor = System.Drawing.Color.Transparent;
            this.rbAll.Location = new System.Drawing.Point(2, 24);
            this.rbAll.Margin = new System.Windows.Forms.Padding(2);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(35, 17);
            this.rbAll.TabIndex = 1;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "all";
            this.rbAll.UseVisualStyleBackColor = false;
            //
            // rbSelection
            //
            this.rbSelection.AutoSize = true;
            this.rbSelection.BackColor = System.Drawing.Color.Transparent;
            this.rbSelection.Location = new System.Drawing.Point(2, 2);
            this.rbSelection.Margin = new System.Windows.Forms.Padding(2);
            this.rbSelection.Name = "rbSelection";
            this.rbSelection.Size = new System.Drawing.Size(67, 17);
            this.rbSelection.TabIndex = 0;
            this.rbSelection.TabStop = true;
            this.rbSelection.Text = "selection";
            this.rbSelection.UseVisualStyleBackColor = false;
            //
            // bOK
            //
            this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(47, 89);
            this.bOK.Margin = new System.Windows.Forms.Padding(2);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(86, 24);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "ok";
            //
            // bCancel
            //
            this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(192, 89);
            this.bCancel.Margin = new System.Windows.Forms.Padding(2);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(86, 24);
            this.bCancel.TabIndex = 6;
            this.bCancel.Text = "cancel";
            //
            // SelectionDialog
            //
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(326, 119);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.gpProp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selection";
            this.Load += new System.EventHandler(this.Selection_Load);
            this.gpProp.ResumeLayout(false);
            this.gpProp.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.GroupPanel gpProp;
        private RadioButton rbSelection;
        private CheckBox cb1;
        private RadioButton rbAll;
        private ButtonX bOK;
        private ButtonX bCancel;
        /// <summary>
        /// False by default, so the checkbox is hidden unless ShowCheckbox or a checkbox label in
        /// Setup turns it on.
        /// </summary>
        private bool m_showCheckbox;
        private bool m_custom;
    }
}
