/*
 * Wraps a fixed login form whose properties read and write its controls directly: a caller sets
 * Title, Info and defaults, shows the dialog, then reads Account, Password and RememberAccount
 * once it returns OK.
 */
using System;
using System.Windows.Forms;

namespace LinkWare
{
    public partial class LoginDialog : Form
    {
        #region properties
        /// <summary>
        /// Title and Info are write-only, and setting them replaces the window caption and the top
        /// info line.
        /// </summary>
        public string Title
        {
            set { this.Text = value; }
        }
        public string Info
        {
            set { lblInfo.Text = value; }
        }
        public bool RememberAccount
        {
            get { return cbRemember.Checked; }
            set { cbRemember.Checked = value; }
        }

        public string Account
        {
            get { return tbAccount.Text; }
            set { tbAccount.Text = value; }
        }

        public string Password
        {
            get { return tbPassword.Text; }
            set { tbPassword.Text = value; }
        }
        #endregion

        #region constructor/destructor
        public LoginDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region form event

        /// <summary>
        /// Runs when the form first loads and replaces the designer's placeholder captions, taking
        /// the cancel caption from the shared text table.
        /// </summary>
        private void LoginDialog_Load(object sender, EventArgs e)
        {
            lblAccount.Text = "Account:";
            lblPassword.Text = "Password:";
            bLogin.Text = "Login";
            bCancel.Text = TextLib.Txt.CANCEL;
        }
        private void bLogin_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
