/*
 * Shows a fixed modal dialog with a prompt label and one OK button, reached through static Show
 * overloads for string, double, float and int values. Every overload funnels into the private
 * string Show, which fills the public fields, runs ShowDialog and copies Entry back to the caller
 * only on OK. The numeric overloads format the value as text first and parse it back afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TextLib;

namespace LinkWare
{
	public class InvalidCommandBox : Form
	{

        private System.ComponentModel.IContainer components;

        #region Designer Code

        private DevComponents.DotNetBar.Controls.GroupPanel gp1;
        private DevComponents.DotNetBar.ButtonX bOK;
        private DevComponents.DotNetBar.LabelX labelX1;

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvalidCommandBox));
            this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.bOK = new DevComponents.DotNetBar.ButtonX();
            this.gp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gp1
            // 
            this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp1.Controls.Add(this.labelX1);
            this.gp1.Location = new System.Drawing.Point(8, 7);
            this.gp1.Margin = new System.Windows.Forms.Padding(4);
            this.gp1.Name = "gp1";
            this.gp1.Size = new System.Drawing.Size(400, 100);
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
            this.gp1.StyleMouseDown.Class = "";
            this.gp1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp1.StyleMouseOver.Class = "";
            this.gp1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gp1.TabIndex = 7;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(23, 6);
            this.labelX1.Margin = new System.Windows.Forms.Padding(4);
            this.labelX1.Image = ((System.Drawing.Image)(resources.GetObject("labelX1.Image")));
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(449, 86);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "labelX1";
            this.labelX1.WordWrap = true;
            // 
            // bOK
            // 
            this.bOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.bOK.Location = new System.Drawing.Point(160, 120);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(95, 26);
            this.bOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bOK.TabIndex = 9;
            this.bOK.Text = "ok";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // InvalidCommandBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 158);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.gp1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.InputBox_Load);
            this.gp1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Delegate for routine to handle dialog box validation.
        /// </summary>
        public delegate string InvalidCommandBoxValidation(string value);

        public InvalidCommandBoxValidation Validation;
		public string				Prompt;
		public string				Caption;
		public string				Entry;
		public bool					Numeric;
        public string               Password;
        public bool                 UseForPassword;
        public int                  MaxCharacters;


		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidCommandBox"/> class.
		/// </summary>
		public InvalidCommandBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Runs when the form loads, so Caption and Prompt must already be set; the button text
		/// comes from Txt.OK rather than the designer's value.
		/// </summary>
		private void InputBox_Load(object sender, System.EventArgs e)
		{
			bOK.Text		= Txt.OK;
			Text			= Caption;
			labelX1.Text	= Prompt;
		}

        /// <summary>
        /// Character 13 is Enter; marking it handled and calling bOK_Click makes Enter close the
        /// dialog the same way the button does.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
           if (e.KeyChar == 13)
            {
                e.Handled = true;
                bOK_Click(sender, e);
            }
        }
		private void bOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private static DialogResult Show(string promptText, ref string entryValue, 
            InvalidCommandBoxValidation validation, bool isNumeric, string caption)
		{
            InvalidCommandBox inputBox = new InvalidCommandBox();

            inputBox.Prompt = promptText;
			inputBox.Validation	= validation;
			inputBox.Caption = caption;
			inputBox.Entry = entryValue;
			inputBox.Numeric = isNumeric;
			// Blocks until the dialog closes; a result other than OK leaves entryValue untouched.
			DialogResult dResult = inputBox.ShowDialog();
			if (dResult == DialogResult.OK)
				entryValue = inputBox.Entry;
			return dResult;
		}
		public static DialogResult Show(string promptText, ref string entryValue, 
            InvalidCommandBoxValidation validation = null, string caption = "")
		{
			return Show(promptText, ref entryValue, validation, false, caption);
		}
		public static DialogResult Show(string promptText, ref double value, 
            InvalidCommandBoxValidation validation = null, string caption = "")
		{
			// NaN opens the dialog with an empty entry; any other value is shown as its
			// current-culture text, e.g. 2.5 becomes "2.5" in an English culture.
			string buff = Double.IsNaN(value) ? "" : value.ToString();
			DialogResult dResult = Show(promptText, ref buff, validation, true, caption);
			if (dResult == DialogResult.OK)
			{
				try
				{
					value = buff != "" ? Convert.ToDouble(buff) : 0;
				}
				catch
				{
					return DialogResult.Abort;
				}
			}
			return dResult;
		}
		public static DialogResult Show(string promptText, ref float value, 
            InvalidCommandBoxValidation validation = null, string caption = "")
		{
			// The float is widened to double for the double overload and narrowed back only on OK.
			double buf = (double) value;
			DialogResult dResult = Show(promptText, ref buf, validation, caption);
			if (dResult == DialogResult.OK)
				value = (float)buf;
			return dResult;
		}
		public static DialogResult Show(string promptText, ref int value, 
            InvalidCommandBoxValidation validation = null, string caption = "")
		{
			string buff = Single.IsNaN((float) value) ? "" : value.ToString();
			DialogResult dResult = Show(promptText, ref buff, validation, true, caption);
			if (dResult == DialogResult.OK)
			{
				try
				{
					// Convert.ToInt32 rejects "12.5" and values outside Int32 such as
					// "3000000000"; both return Abort with value unchanged, while empty text
					// yields 0.
					value = buff != "" ? Convert.ToInt32(buff) : 0;
				}
				catch
				{
					return DialogResult.Abort;
				}
			}
			return dResult;
		}

	}
}
