/*
 * The caller presets Prompt, Caption, IP and UseIP, the form shows them modally, and on OK the
 * user's answer is written back into the same public fields. The Load handler copies the fields
 * into the controls, so they must be set before the form is shown. Cancel closes the form without
 * touching them.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using TextLib;
using DevComponents.DotNetBar;

namespace LinkWare
{
    /// <summary>
    /// Asks for an IP address and whether to use it (UseIP). The address is checked only when
    /// UseIP is set; an address that does not parse keeps the dialog open.
    /// </summary>
    public class InputBoxIP : Form
    {
        public string Prompt;
        public string Caption;
        public string IP;
        public bool UseIP;

        private Label lbPrompt;
        private CheckBox cbUseIP;
        private TextBox tbIP;
        private ButtonX bOK;
        private ButtonX bCancel;

        public InputBoxIP()
        {
            lbPrompt = new Label();
            lbPrompt.Location = new Point(12, 9);
            lbPrompt.Size = new Size(340, 48);
            cbUseIP = new CheckBox();
            cbUseIP.Location = new Point(12, 64);
            cbUseIP.AutoSize = true;
            // Keeps the address box usable only while the checkbox is ticked.
            cbUseIP.CheckedChanged += delegate { tbIP.Enabled = cbUseIP.Checked; };
            tbIP = new TextBox();
            tbIP.Location = new Point(12, 90);
            tbIP.Size = new Size(200, 20);
            bOK = new ButtonX();
            bOK.Location = new Point(186, 124);
            bOK.Size = new Size(80, 24);
            // OK has no DialogResult of its own; bOK_Click sets it only after the address passes
            // the check, which is what keeps the dialog open on a bad address. Enter runs the same
            // check through AcceptButton.
            bOK.Click += new EventHandler(bOK_Click);
            bCancel = new ButtonX();
            bCancel.Location = new Point(272, 124);
            bCancel.Size = new Size(80, 24);
            bCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lbPrompt, cbUseIP, tbIP, bOK, bCancel });

            ClientSize = new Size(364, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = bOK;
            CancelButton = bCancel;
            Load += new EventHandler(InputBoxIP_Load);
        }

        private void InputBoxIP_Load(object sender, EventArgs e)
        {
            Text = Caption;
            lbPrompt.Text = Prompt;
            cbUseIP.Text = Txt.IP_ADDR;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            tbIP.Text = IP;
            cbUseIP.Checked = UseIP;
            // Set directly because assigning the checkbox its current value raises no
            // CheckedChanged.
            tbIP.Enabled = UseIP;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            IPAddress address;
            if (cbUseIP.Checked && !IPAddress.TryParse(tbIP.Text.Trim(), out address))
            {
                MyMessageBox.Show(Txt.ILLEGAL_ADDRESS, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbIP.SelectAll();
                return;
            }
            // With UseIP cleared, IP keeps the value the caller passed in, so an earlier address
            // survives an OK with the box unticked.
            UseIP = cbUseIP.Checked;
            if (UseIP)
            {
                IP = tbIP.Text.Trim();
            }
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
