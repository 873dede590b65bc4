/*
 * Builds an error prompt in code. The single-error constructor chooses the answer buttons from the
 * error's severity and allowIgnoring. The list constructor shows every error's text, separated by
 * blank lines, with a single OK. Both constructors share Init for the text box, button strip and
 * window settings, and AddButton, whose handler stores the answer and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;
using DevComponents.DotNetBar;

namespace LinkWare
{
    /// <summary>
    /// Shows one error with the answers its severity allows (Retry/Abort for a fatal error that can
    /// be retried, otherwise Continue, plus Ignore when ignoring is allowed), or a list of errors.
    /// A button closes the dialog with OK and leaves the answer in UserResponse.
    /// </summary>
    public class ErrorDialog : Form
    {
        private TextBox tbText;
        private FlowLayoutPanel pnlButtons;
        /// <summary>
        /// Closing the window without a button leaves this default, so callers then read Continue.
        /// </summary>
        private ErrResponse m_response = ErrResponse.Continue;

        public ErrResponse UserResponse { get { return m_response; } }

        public ErrorDialog(Error error, bool allowIgnoring)
        {
            Init();
            tbText.Text = ErrorText(error);
            // A retryable fatal error offers only Abort and Retry, so Ignore is never offered for
            // it.
            if (error.Severity == ErrSeverity.FatalRetry)
            {
                AddButton(Txt.ABORT, ErrResponse.Abort);
                AddButton(Txt.SK_RETRY, ErrResponse.Retry);
            }
            else
            {
                // Ignore needs both the caller's permission and an error that is not fatal.
                if (allowIgnoring && !error.IsFatal())
                {
                    AddButton(Txt.CONTINUE_IGNORE, ErrResponse.Ignore);
                }
                AddButton(Txt.CONTINUE, ErrResponse.Continue);
            }
        }

        public ErrorDialog(List<Error> errorList)
        {
            Init();
            Text = Txt.ERRORS + " - " + LinkWareApp.Name;
            List<string> lines = new List<string>();
            foreach (Error error in errorList)
            {
                lines.Add(ErrorText(error));
            }
            tbText.Text = string.Join(Environment.NewLine + Environment.NewLine, lines.ToArray());
            AddButton(Txt.OK, ErrResponse.Continue);
        }

        private static string ErrorText(Error error)
        {
            string text = EnumString.Text(error.ID);
            // The detail, when present, goes on its own line under the text for the error ID.
            return string.IsNullOrEmpty(error.Detail) ? text : text + Environment.NewLine + error.Detail;
        }

        private void Init()
        {
            tbText = new TextBox();
            tbText.Multiline = true;
            tbText.ReadOnly = true;
            tbText.ScrollBars = ScrollBars.Vertical;
            tbText.Dock = DockStyle.Fill;
            pnlButtons = new FlowLayoutPanel();
            // Right-to-left flow puts the first button added at the right edge. So Abort sits
            // right of Retry, and Ignore right of Continue.
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 36;
            Controls.Add(tbText);
            Controls.Add(pnlButtons);

            Text = Txt.ERROR + " - " + LinkWareApp.Name;
            ClientSize = new Size(420, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void AddButton(string text, ErrResponse response)
        {
            ButtonX button = new ButtonX();
            button.Text = text;
            button.Size = new Size(110, 24);
            // Each button's delegate captures its own response value.
            button.Click += delegate
            {
                m_response = response;
                DialogResult = DialogResult.OK;
            };
            pnlButtons.Controls.Add(button);
        }
    }
}
