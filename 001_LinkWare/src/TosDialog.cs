/*
 * Shows the terms text read-only and enables OK only while the accept box is ticked. Line endings
 * are normalized in the constructor and the localized captions are set on Load. Accepted reads the
 * check box directly, so it can still be read after the dialog closes with either button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Shows one version of the cloud terms of service. OK is enabled only once the user ticks the
    /// accept box; Accepted tells whether it was ticked (CloudSyncMgr.CheckTermsOfService).
    /// </summary>
    public class TosDialog : Form
    {
        private TextBox tbTerms;
        private CheckBox cbAccept;
        private Button bOK;
        private Button bCancel;

        public bool Accepted
        {
            get { return cbAccept.Checked; }
        }

        public TosDialog(string tosText)
        {
            tbTerms = new TextBox { Location = new Point(12, 12), Size = new Size(600, 380), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            // Turning \r\n into \n first, then every \n into \r\n, gives Windows line breaks for
            // Unix and Windows input alike without doubling them. For example, "a\r\nb" becomes
            // "a\nb" and then "a\r\nb". Null shows an empty box.
            tbTerms.Text = (tosText ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            cbAccept = new CheckBox { Location = new Point(12, 402), Size = new Size(400, 22) };
            bOK = new Button { Location = new Point(436, 400), Size = new Size(85, 24), DialogResult = DialogResult.OK, Enabled = false };
            bCancel = new Button { Location = new Point(527, 400), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { tbTerms, cbAccept, bOK, bCancel });
            CancelButton = bCancel;
            ClientSize = new Size(624, 436);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Unticking the box disables OK again, so OK can only close the dialog while the box
            // is ticked.
            cbAccept.CheckedChanged += (s, e) => bOK.Enabled = cbAccept.Checked;
            Load += TosDialog_Load;
        }

        private void TosDialog_Load(object sender, EventArgs e)
        {
            Text = Txt.TERMS_OF_SERVICE;
            cbAccept.Text = Txt.ACCEPT;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            // Puts the caret at the start with nothing selected when the dialog opens.
            tbTerms.Select(0, 0);
        }
    }
}
