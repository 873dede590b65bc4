/*
 * Collects a 4 to 6 digit PIN in a modal dialog and tracks failed attempts and a timed lockout in
 * static fields shared by every call. ShowPinDialog first waits out any lockout through
 * ShowLockoutDialog. It then returns OK and stores the entry in LastEnteredPin when the entry is
 * well-formed, but it does not check the PIN itself. The caller reports the outcome through
 * SetPinValidationResult, which either marks the PIN verified or spends an attempt, and locks out
 * after MAX_ATTEMPTS failures.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LinkWare.Util
{
    public class PinCodeDialog
    {
        /// <summary>
        /// Becomes true only through SetPinValidationResult(true).
        /// </summary>
        private static bool s_pinVerified = false;
        private static int s_remainingAttempts = 3;
        /// <summary>
        /// Holds the DateTime.Now ticks at the moment of lockout, which IsLockedOut measures
        /// LOCKOUT_DURATION_SECONDS from.
        /// </summary>
        private static long s_lockoutTicks = 0;
        private static bool s_isLockedOut = false;
        private const int LOCKOUT_DURATION_SECONDS = 60;
        /// <summary>
        /// While true, the error message shows the remaining count. It turns false only on lockout
        /// and returns to true when the lockout ends or a PIN is accepted.
        /// </summary>
        private static bool s_isFirstTry = true;
        private const int MAX_ATTEMPTS = 3;
        /// <summary>
        /// Survives later cancelled dialogs; only the next OK with a well-formed PIN replaces it.
        /// </summary>
        private static string _lastEnteredPin;
        public static string LastEnteredPin => _lastEnteredPin;

        public static bool IsPinVerified()
        {
            return s_pinVerified;
        }

        public static void ResetPinVerification()
        {
            SetInvalidPin();
            s_remainingAttempts = MAX_ATTEMPTS;
        }

        /// <summary>
        /// Clears the lockout flag without refilling attempts, so after a lockout
        /// s_remainingAttempts stays 0 and the next failed result locks out again at once.
        /// </summary>
        public static void SetInvalidPin()
        {
            s_pinVerified = false;
            s_isLockedOut = false;
        }

        /// <summary>
        /// For example, "1234" and "123456" pass, while "123" and "12a4" fail.
        /// </summary>
        private static bool IsValidPinFormat(string pin)
        {
            if (string.IsNullOrEmpty(pin)) return false;
            if (pin.Length < 4 || pin.Length > 6) return false; // check between 4 and 6 digits 
            foreach (char c in pin)
            {
                if (!char.IsDigit(c)) return false; // each character should be number
            }
            return true;
        }

        /// <summary>
        /// Ends the lockout lazily when asked. If the lockout began at T, a call at T+45s returns
        /// true, while a call at T+60s or later clears the flag, refills attempts and returns
        /// false.
        /// </summary>
        private static bool IsLockedOut()
        {
            if (!s_isLockedOut) return false;

            TimeSpan elapsed = new TimeSpan(DateTime.Now.Ticks - s_lockoutTicks);
            if (elapsed.TotalSeconds >= LOCKOUT_DURATION_SECONDS)
            {
                s_isLockedOut = false;
                s_remainingAttempts = MAX_ATTEMPTS;
                s_isFirstTry = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the OK button by Name among the text box's siblings, so the button must share its
        /// parent and carry TextLib.Txt.OK_NAME.
        /// </summary>
        private static void OnTextChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            var okButton = textBox.Parent.Controls[TextLib.Txt.OK_NAME] as Button;
            okButton.Enabled = IsValidPinFormat(textBox.Text);
        }

        private static void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters typed keys only; text arriving another way is still held back by the format
            // checks in OnTextChanged and ShowPinDialog.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back) e.Handled = true;
        }

        private static void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            var form = sender as Form;
            if (e.CloseReason == CloseReason.UserClosing && form.DialogResult != DialogResult.OK)
            {
                s_pinVerified = false;
            }
        }

        private static void OnShowPinCheckedChanged(object sender, EventArgs e)
        {
            var checkBox = sender as CheckBox;
            var PINTextBox = checkBox.Tag as TextBox;
            PINTextBox.PasswordChar = checkBox.Checked ? '\0' : '*'; // switch between show digits and hide  password
        }

        private class CountdownState
        {
            private Label CountdownLabel;
            private Timer Timer;
            private Form Dialog;
            private int RemainingSeconds;

            public CountdownState(Label label, Timer timer, Form dialog, int seconds)
            {
                CountdownLabel = label;
                Timer = timer;
                Dialog = dialog;
                RemainingSeconds = seconds;
            }

            /// <summary>
            /// Runs once a second. Starting from 60, the first tick shows 59, and the sixtieth tick
            /// reaches 0 and closes the dialog.
            /// </summary>
            public void OnTick(object sender, EventArgs e)
            {
                RemainingSeconds--;
                CountdownLabel.Text = string.Format(TextLib.Txt.LOCKOUT_REATTEMPTS, RemainingSeconds);
                if (RemainingSeconds <= 0)
                {
                    Timer.Stop();
                    Dialog.DialogResult = DialogResult.OK; // close so the PIN can be entered again
                    Dialog.Close();
                }
            }
        }
        /// <summary>
        /// Blocks for the full countdown, which restarts at LOCKOUT_DURATION_SECONDS however much
        /// of the lockout has passed. With the control box hidden, the timer is the only shown way
        /// the form closes.
        /// </summary>
        public static void ShowLockoutDialog()
        {
            using (Form lockoutForm = new Form())
            {
                lockoutForm.Text = TextLib.Txt.PRODUCT_UNAVAILABLE;
                lockoutForm.Width = 300;
                lockoutForm.Height = 200;
                lockoutForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                lockoutForm.StartPosition = FormStartPosition.CenterScreen;
                lockoutForm.MaximizeBox = false;
                lockoutForm.MinimizeBox = false;
                lockoutForm.ControlBox = false; // hide close button
                lockoutForm.ShowInTaskbar = false; // keep form out of the taskbar

                Label messageLabel = new Label();
                messageLabel.Text = TextLib.Txt.PRODUCT_ISUNAVAILABLE;
                messageLabel.Location = new Point(20, 20);
                messageLabel.AutoSize = true;
                messageLabel.Font = new Font(messageLabel.Font.FontFamily, 10, FontStyle.Bold);
                lockoutForm.Controls.Add(messageLabel);

                PictureBox icon = new PictureBox();
                icon.Image = SystemIcons.Information.ToBitmap();
                icon.SizeMode = PictureBoxSizeMode.CenterImage;
                icon.Location = new Point(130, 60);
                icon.Size = new Size(32, 32);
                lockoutForm.Controls.Add(icon);

                Label countdownLabel = new Label();
                countdownLabel.Location = new Point(20, 120);
                countdownLabel.AutoSize = true;
                countdownLabel.Text = TextLib.Txt.TIME_OUT;
                lockoutForm.Controls.Add(countdownLabel);

                System.Windows.Forms.Timer countdownTimer = new System.Windows.Forms.Timer();
                countdownTimer.Interval = 1000;
                var state = new CountdownState(countdownLabel, countdownTimer, lockoutForm, LOCKOUT_DURATION_SECONDS);
                countdownTimer.Tick += state.OnTick;
                countdownTimer.Start();
                lockoutForm.ShowDialog();
                // The state is reset here as well as in IsLockedOut, so the loop in ShowPinDialog
                // finds no lockout after one countdown.
                s_isLockedOut = false;
                s_remainingAttempts = MAX_ATTEMPTS;
                s_isFirstTry = true;
            }
        }

        /// <summary>
        /// With MAX_ATTEMPTS 3, the first failure leaves 2 and shows the message with 2, and the
        /// second leaves 1. The third reaches 0, records the lockout time and shows no message, so
        /// the next ShowPinDialog waits it out.
        /// </summary>
        public static void SetPinValidationResult(bool isValid)
        {
            if (isValid)
            {
                s_pinVerified = true;
                s_remainingAttempts = MAX_ATTEMPTS;
                s_isFirstTry = true;
            }
            else
            {
                // The guard keeps the count at zero when failures arrive during a lockout; each
                // such failure restarts the lockout time.
                if (s_remainingAttempts > 0)
                {
                    s_remainingAttempts--;
                }
                if (s_remainingAttempts <= 0)
                {
                    s_isLockedOut = true;
                    s_lockoutTicks = DateTime.Now.Ticks;
                    s_isFirstTry = false;
                }
                else
                {
                    string errorMsg = s_isFirstTry
                        ? string.Format(TextLib.Txt.INVALID_PINMSG, s_remainingAttempts)
                        : TextLib.Txt.INVALIDPINERROR;

                    MessageBox.Show(errorMsg, TextLib.Txt.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public static DialogResult ShowPinDialog()
        {
            // ShowLockoutDialog clears the flag when it returns, so normally one countdown is
            // shown.
            while (IsLockedOut())
            {
                ShowLockoutDialog();
            }
            using (Form pinForm = new Form())
            {
                pinForm.Text = TextLib.Txt.PIN_CODE;
                pinForm.Width = 300;
                pinForm.Height = 200;
                pinForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                pinForm.StartPosition = FormStartPosition.CenterParent;
                pinForm.MaximizeBox = false;
                pinForm.MinimizeBox = false;
                pinForm.FormClosing += OnFormClosing;

                Label promptLabel = new Label();
                promptLabel.Text = TextLib.Txt.PIN_VALIDATIONMSG;
                promptLabel.Location = new Point(20, 20);
                promptLabel.AutoSize = true;
                pinForm.Controls.Add(promptLabel);

                Label warningLabel = null;
                // The label is added on a first try or while more than one attempt remains. On a
                // first try it carries the remaining count but starts hidden.
                if (s_isFirstTry || s_remainingAttempts > 1)
                {
                    warningLabel = new Label();
                    warningLabel.Location = new Point(20, 130);
                    warningLabel.AutoSize = true;
                    warningLabel.ForeColor = Color.Red;
                    if (s_isFirstTry)
                    {
                        warningLabel.Text = string.Format(TextLib.Txt.LOCKOUT_ATTEMPTS, s_remainingAttempts);
                        warningLabel.Visible = false;
                    }
                    pinForm.Controls.Add(warningLabel);
                }

                TextBox pinTextBox = new TextBox();
                pinTextBox.Location = new Point(20, 40);
                pinTextBox.Width = 240;
                pinTextBox.PasswordChar = '*'; // hide characters
                pinTextBox.MaxLength = 6; // max allow 6 digits
                pinForm.Controls.Add(pinTextBox);

                // show/hide PIN
                CheckBox showPinCheckBox = new CheckBox();
                showPinCheckBox.Text = TextLib.Txt.SHOW_PIN;
                showPinCheckBox.Location = new Point(20, 70);
                showPinCheckBox.AutoSize = true;
                showPinCheckBox.Tag = pinTextBox; // keep a reference to the TextBox 
                showPinCheckBox.CheckedChanged += OnShowPinCheckedChanged;
                pinForm.Controls.Add(showPinCheckBox);

                Button okButton = new Button();
                okButton.Name = TextLib.Txt.OK_NAME;
                okButton.Text = TextLib.Txt.OK_MSG;
                okButton.DialogResult = DialogResult.OK;
                okButton.Location = new Point(85, 100);
                okButton.Enabled = false; // initially disabled
                pinForm.Controls.Add(okButton);
                pinForm.AcceptButton = okButton;

                Button cancelButton = new Button();
                cancelButton.Text = TextLib.Txt.CANCEL_MSG;
                cancelButton.DialogResult = DialogResult.Cancel;
                cancelButton.Location = new Point(165, 100);
                pinForm.Controls.Add(cancelButton);
                pinForm.CancelButton = cancelButton;

                pinTextBox.TextChanged += OnTextChanged;
                pinTextBox.KeyPress += OnKeyPress;

                // Cancel, Escape or closing the window returns a non-OK result, which clears the
                // verified flag and is passed back to the caller.
                DialogResult dialogResult = pinForm.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    s_pinVerified = false;
                    return dialogResult;
                }
                // The format is checked again before the PIN is stored. An OK without a
                // well-formed PIN returns Cancel and leaves LastEnteredPin unchanged.
                if (IsValidPinFormat(pinTextBox.Text))
                {
                    _lastEnteredPin = pinTextBox.Text;
                    return DialogResult.OK;
                }
                else
                {
                    return DialogResult.Cancel;
                }
            }
        }
    }
}
