/*
 * Shows the read-only terms text with a localized title and OK button; OK, the only way to close
 * the dialog, returns DialogResult.OK to the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LinkWare
{
    public partial class TermsOfServiceDialog : Form
    {
        public TermsOfServiceDialog()
        {
            InitializeComponent();
        }

        private void TermsOfServiceDialog_Load(object sender, EventArgs e)
        {
            this.Text = TextLib.Txt.TERMS_OF_SERVICE;

            buttonOK.Text = TextLib.Txt.OK;

            // Puts the caret at the start with nothing selected.
            textBox1.Select(0, 0);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a dialog shown with ShowDialog.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
