/*
 * Modal dialog that asks for one text value and hands it back through a ref parameter. The static
 * Show overloads build the form, fill its public fields and open it. The Load handler copies those
 * fields into the controls, and the textbox keeps Entry current as the user types. OK checks an
 * optional password, then the Validation callback, before closing. The numeric overloads turn the
 * value into text first and parse the entry afterwards, returning Abort when the text does not
 * convert.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

using TextLib;

using DevComponents.DotNetBar;

using DevComponents.DotNetBar.Controls;

namespace LinkWare
{
    /// <summary>
    /// Simple dialog that prompts the user for a single text entry.
    /// </summary>
    public class InputBox : Form
    {
        /// <summary>
        /// Returns an error message for the entered text; null or empty means the text is accepted
        /// and the dialog may close.
        /// </summary>
        public delegate string InputBoxValidation(string value);
        public InputBoxValidation Validation;
        public string Prompt;
        public string Caption;
        /// <summary>
        /// Value shown when the dialog opens and updated on every text change; the static Show
        /// copies it back to the caller only on OK.
        /// </summary>
        public string Entry;
        public bool Numeric;          // Used to show a narrower entry field for numbers
        /// <summary>
        /// Text the entry must equal when UseForPassword is set. The static Show overloads never
        /// set it, so callers that need it construct the form themselves.
        /// </summary>
        public string Password;
        public bool UseForPassword;
        /// <summary>
        /// Limit on entry length, applied only when above 0.
        /// </summary>
        public int MaxCharacters;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox1;
        private GroupPanel gp1;
        private ButtonX bCancel;
        private ButtonX bOK;
        private DevComponents.DotNetBar.LabelX labelX1;

        public InputBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Create the form with the necessary input options.
        /// </summary>
        private void InputBox_Load(object sender, EventArgs e)
        {
            // Set the various controls
            this.bOK.Text = Txt.OK;
            // Runs when the dialog is shown, so every public field must be set before ShowDialog;
            // later changes are not reflected.
            this.bCancel.Text = Txt.CANCEL;
            this.Text = Caption;
            // Numeric cuts the box to a quarter of its designed 338 pixels, about 84.
            if (Numeric) textBox1.Width = textBox1.Width / 4;   // show numeric values differently
            this.labelX1.Text = this.Prompt;
            this.textBox1.Text = this.Entry;
            this.textBox1.Select();
            // A preset entry is fully selected so that typing replaces it.
            if (!String.IsNullOrEmpty(this.textBox1.Text))
            {
                this.textBox1.SelectAll();
            }
            if (MaxCharacters > 0) textBox1.MaxLength = MaxCharacters;

            if (UseForPassword)
            {
                // Masks the characters on screen only; Entry still receives the real text.
                this.textBox1.PasswordChar = '*';
            }
        }
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Update the Entry when the text is changed
            Entry = textBox1.Text; 
        }
        /// <summary>
        /// Enter (character 13) goes through the same checks as the OK button.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Detect the pressing of <enter> and make it equivalent to OK
            if (e.KeyChar == 13)
            {
                // Marks the key as handled so the textbox does no default processing of it.
                e.Handled = true;
                bOK_Click(sender, e);
            }

        }
        
        private void bOK_Click(object sender, EventArgs e)
        {
            // Detect password access request and validate with submitted match
            if (UseForPassword && (textBox1.Text != Password))
            {
                // Returning without setting DialogResult keeps the dialog open for another try.
                MyMessageBox.Show("Incorrect password.  Try again.");
                textBox1.SelectAll();
                return;
            }

            if (Validation != null)
            {
                // The callback sees the current textbox text; any message it returns blocks
                // closing.
                string err = Validation(this.textBox1.Text);
                if (!string.IsNullOrEmpty(err))
                {
                    MyMessageBox.Show(err, Txt.VALIDATION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            // Setting DialogResult on a modal form closes it. The Cancel button closes through its
            // designer-set DialogResult, with no handler.
            DialogResult = DialogResult.OK;   // Accept the field entries
        }

        /// <summary>
        /// Shared by all public overloads; only this one sets Numeric.
        /// </summary>
        private static DialogResult Show(string promptText, ref string entryValue, InputBoxValidation validation, bool isNumeric, string caption)
        {
            InputBox box = new InputBox();
            box.Prompt = promptText;
            box.Validation = validation;
            box.Caption = caption;
            box.Entry = entryValue;
            box.Numeric = isNumeric;
            DialogResult actual = box.ShowDialog();
            if (actual == DialogResult.OK)
            {
                // On Cancel, the caller's value stays as it was passed in.
                entryValue = box.Entry;
            }
            return actual;
        }

        public static DialogResult Show(string promptText, ref string entryValue, InputBoxValidation validation = null, string caption = "")
        {
            return Show(promptText, ref entryValue, validation, false, caption);
        }

        public static DialogResult Show(string promptText, ref double value, InputBoxValidation validation = null, string caption = "")
        {
            // NaN opens an empty box.
            string text = double.IsNaN(value) ? "" : value.ToString();
            DialogResult retVal = Show(promptText, ref text, validation, true, caption);

            if (retVal == DialogResult.OK)
            {
                try
                {
                    value = (!string.IsNullOrEmpty(text)) ? Convert.ToDouble(text) : 0.0;
                }
                catch
                {
                    // The caller's value is left unchanged when the text does not convert, and
                    // Abort distinguishes this case from Cancel.
                    return DialogResult.Abort;
                }
            }

            return retVal;
        }

        public static DialogResult Show(string promptText, ref float value, InputBoxValidation validation = null, string caption = "")
        {
            // Goes through the double overload, so a NaN float also opens an empty box; the result
            // is narrowed back to float only on OK.
            double temp = value;
            DialogResult retVal = Show(promptText, ref temp, validation, caption);
            if (retVal == DialogResult.OK)
                value = (float)temp;

            return retVal;
        }

        public static DialogResult Show(string promptText, ref int value, InputBoxValidation validation = null, string caption = "")
        {
            string text = float.IsNaN((float)value) ? "" : value.ToString();
            DialogResult retVal = Show(promptText, ref text, validation, true, caption);

            if (retVal == DialogResult.OK)
            {
                try
                {
                    // An empty entry yields 0. Text with a decimal point, or a number outside the
                    // int range, fails to convert and gives Abort.
                    value = (!string.IsNullOrEmpty(text)) ? Convert.ToInt32(text) : 0;
                    
                }
                catch
                {
                    return DialogResult.Abort;
                }
            }

            return retVal;
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components; base.Dispose then releases the form
            // and its controls.
            if (disposing)
            {
                // Dispose of the controls that use it
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.bCancel = new DevComponents.DotNetBar.ButtonX();
            this.bOK = new DevComponents.DotNetBar.ButtonX();
            this.gp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(10, 82);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(338, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // gp1
            // 
            this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp1.Controls.Add(this.labelX1);
            this.gp1.Controls.Add(this.textBox1);
            this.gp1.Location = new System.Drawing.Point(6, 6);
            this.gp1.Name = "gp1";
            this.gp1.Size = new System.Drawing.Size(363, 111);
            // 
            // 
            // 
            this.gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gp1.Style.BackColorGradientAngle = 90;
            this.gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gp1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderBottomWidth = 1;
            this.gp1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gp1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderLeftWidth = 1;
            this.gp1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderRightWidth = 1;
            this.gp1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gp1.Style.BorderTopWidth = 1;
            this.gp1.Style.Class = "";
            this.gp1.Style.CornerDiameter = 4;
            this.gp1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gp1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gp1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gp1.StyleMouseDown.Class = "";
            this.gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gp1.StyleMouseOver.Class = "";
            this.gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp1.TabIndex = 7;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(10, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(337, 70);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "labelX1";
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX1.WordWrap = true;
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(253, 123);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(95, 26);
            this.bCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bCancel.TabIndex = 10;
            this.bCancel.Text = "cancel";
            // 
            // bOK
            // 
            this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.bOK.Location = new System.Drawing.Point(34, 123);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(95, 26);
            this.bOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bOK.TabIndex = 9;
            this.bOK.Text = "ok";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // InputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 161);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.gp1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.InputBox_Load);
            this.gp1.ResumeLayout(false);
            this.gp1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
