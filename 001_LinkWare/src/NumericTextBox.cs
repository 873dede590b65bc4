using System;
using System.Windows.Forms;
using System.Globalization;

namespace LinkWare
{
    public class NumericTextBox : TextBox
    {
        private bool allowSpace;
        private bool allowGroup; 
        private bool allowNeg;          // Allows use of the negative sign for things like launch amp cable length

        /// <summary>
        /// Filters typed characters only; text that arrives without a key press isn't checked here.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            NumberFormatInfo numInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            // The decimal separator follows the app's number setting, while the group and negative
            // signs follow the current culture.
            string decimalSeparator = MySettings.NumberFormat == (int)LinkWareApp.NumberFormat.DOT ? "." : ",";
            string groupSeparator = numInfo.NumberGroupSeparator;
            string negSign = numInfo.NegativeSign;                   // negativeSign

            string keyInput = e.KeyChar.ToString();
            if (Char.IsDigit(e.KeyChar))
            {
                // Digits are OK
            }
            else if (!Text.Contains(decimalSeparator) && keyInput.Equals(decimalSeparator))
            {
                // A single decimal separator is OK
            }
            else if (allowGroup && keyInput.Equals(groupSeparator))
            {
                // Group separators are OK
            }
            else if (allowNeg && keyInput.Equals(negSign))
            {
                // Negative sign is OK
            }

            else if (e.KeyChar == 8)
            {
                // Backspace key is OK
            }
            else
            {
                // A space passes only when AllowSpace is set, because returning before Handled
                // lets the key through.
                if (allowSpace && e.KeyChar == ' ')
                    return;                     // allow spaces now

                // Marking the key handled drops the character from the box.
                e.Handled = true;
            }

        }

        public int IntValue
        {
            get
            {
                // Throws on empty or non-numeric text.
                return System.Int32.Parse(this.Text);
            }
        }

        public decimal DecimalValue
        {
            get
            {
                return System.Decimal.Parse(this.Text);
            }
        }

        public float GetFloat()
        {
            try
            {
                string s = ToolBox.PreParse(this.Text);
                float retVal = float.NaN;
                // TryParse sets retVal to 0 when parsing fails, so NaN is put back for
                // unreadable text.
                if (!float.TryParse(s, out retVal))
                    retVal = float.NaN;

                return retVal;
            }
            catch
            {
            }

            return float.NaN;
        }

        public bool AllowSpace { get { return allowSpace; } set { allowSpace = value; } }
        public bool AllowNeg { get { return allowNeg; } set { allowNeg = value; } } // Allows use of the negative sign for things like launch amp cable length
        public bool AllowGroup { get { return allowGroup; } set { allowGroup = value; } }       // Allows use of group (,) separators


    }
}
