/*
 * Asks the user to type one string, with optional upper-casing, a length limit and a set of
 * allowed characters. The caller sets these through the properties before showing the dialog. Load
 * applies the casing and length to the text box. OK is enabled only while the text is non-empty.
 * On closing with OK, each character is checked against ValidChars, and the close is cancelled at
 * the first one not in the set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TextLib;

namespace LinkWare
{
    public partial class StringSelectDialog : Form
    {
        private bool m_upperCase;
        private int  m_maxChars;
        private string m_validChars;

        public bool UpperCase { get { return m_upperCase; } set { m_upperCase = value; } }
        public int  MaxChars { get { return m_maxChars; } set { m_maxChars = value; } }
        public string ValidChars { set { m_validChars = value; } }

        public string Info { set { lb1.Text = value; } }
        public string TheString { get { return tb1.Text; } set { tb1.Text = value; } }

        public StringSelectDialog()
        {
            this.InitializeComponent();
        }

        private void DtxIdListSelectDialog_Load(object sender, EventArgs e)
        {
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            if (m_upperCase)
            {
                tb1.CharacterCasing = CharacterCasing.Upper;
            }
            // If MaxChars is never set it stays 0, which TextBox treats as no explicit limit.
            tb1.MaxLength = m_maxChars;
            // Text preset through TheString before showing enables OK immediately.
            bOK.Enabled = tb1 != null && !String.IsNullOrEmpty(tb1.Text);
        }

        private void StringSelectDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checked only on OK and only when a non-empty ValidChars was given; for example,
            // ValidChars "0123456789" with text "12a4" stops at 'a'.
            if ( DialogResult == DialogResult.OK && !String.IsNullOrEmpty(m_validChars))
            {
                String str = tb1.Text;
                for( int index = 0; index < str.Length; index++)
                {
                    char ch = str[index];
                    if ( !m_validChars.Contains(ch))
                    {
                        MyMessageBox.Show(Txt.IDLIST_ERR_ILLEGAL_CHAR + "\r\n'" + ch + "'");
                        tb1.Select();
                        // Cancelling the close keeps the dialog open with focus back in the text
                        // box for correction.
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        private void tbList_TextChanged(object sender, EventArgs e)
        {
            bOK.Enabled = tb1.Text.Length > 0;
        }
    }
}
