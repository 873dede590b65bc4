/*
 * Shows a modal sign-in dialog that takes an email address and password and selects the server
 * environment from a leading '@' prefix. Constructor flags decide which optional links and the
 * keep-logged-in checkbox are shown. On Load these flags and the localized texts are applied. On
 * sign-in the credentials are cached and RegistrationMgr.Environment is set. Then the optional
 * SignIn delegate is called with the host form. If that delegate returns false, the fields, cache
 * and environment are reset so the user can try again. The caller reads KeepLoggedIn and the
 * DialogResult after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LinkWare {
  public partial class UserLogin : Form {

    private string      m_title;
    private bool        m_keepLoggedIn;
    /// <summary>
    /// Controls only whether the checkbox is visible; when hidden, KeepLoggedIn stays at the true
    /// value set on Load.
    /// </summary>
    private bool        m_keepLogginInEnable;
    private bool        m_showPrivacyPolicy;
    private bool        m_showCreateAcct;
    private bool        m_showForgotPwd;
    private Form        m_ui;
    private const string PROD = "PRODUCTION ENV.";
    private const string STAG = "STAGING ENVIRONMENT";
    private const string TEST = "TEST ENVIRONMENT";
    private const string DEV =  "DEV ENVIRONMENT";
    /// <summary>
    /// Fallback user name, used on Load only when no cached credentials exist.
    /// </summary>
    private string      m_userName;
    private bool        m_cloudSync;

    public delegate bool SignInDelegate( Form ui );

    /// <summary>
    /// Optional; when null, a filled-in form closes with OK at once, after caching the credentials.
    /// </summary>
    public SignInDelegate SignIn;


    /////////////////////////////////////////////////////////////////////////////
    public UserLogin( Form ui, bool cloudSync, string title, bool showCreateAcct, bool showForgotPwd, bool showPrivacyPolicy, bool enableKeepLoginOption = false ) {
      InitializeComponent();
      this.m_ui               = ui;
      this.m_showCreateAcct   = showCreateAcct;
      this.m_showForgotPwd    = showForgotPwd;
      this.m_showPrivacyPolicy= showPrivacyPolicy;
      this.m_keepLogginInEnable = enableKeepLoginOption;
      this.m_title            = title;

      m_cloudSync             = cloudSync;
    }

    /////////////////////////////////////////////////////////////////////////////
    public bool KeepLoggedIn {
      get { return m_keepLoggedIn; }
    }

    /////////////////////////////////////////////////////////////////////////////
    public string UserName {
      set { this.m_userName = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    private void UserLogin_Load( object sender, EventArgs e ) {
      this.Text           = m_title;

      this.bLogin.Text    = TextLib.Txt.SIGN_IN;

      this.lblUser.Text   = TextLib.Txt.EMAIL_ADDRESS;
      this.lblPassword.Text = TextLib.Txt.PASSWORD;
      this.lblSignup.Text   = "<a>" + TextLib.Txt.CREATE_ACCOUNT + "</a>";
      this.lblForgotPW.Text = "<a>" + TextLib.Txt.FORGOT_PW + "</a>";
      this.lblPrivacy.Text  = "<a>" + TextLib.Txt.PRIVACY_STATEMENT + "</a>";
      this.checkBoxKeepLoggedIn.Text = TextLib.Txt.KEEP_ME_LOGGED_IN;

      this.lblStatus.Text   = "";
      this.lblStatus.Visible= false;
      // Matches the checkbox's initially checked state, so KeepLoggedIn is true unless the user
      // unticks it.
      m_keepLoggedIn        = true;

      this.checkBoxKeepLoggedIn.Visible = this.m_keepLogginInEnable;
      this.lblSignup.Visible  = m_showCreateAcct;
      this.lblForgotPW.Visible= m_showForgotPwd;
      this.lblPrivacy.Visible = m_showPrivacyPolicy;

      // Setting tbUser.Text here fires tbUser_TextChanged, which updates the environment label
      // from the text. The switch below then overwrites the label from the stored environment.
      if ( MyAccountCredentials.AreCached ) {
        tbUser.Text = MySettings.UserName;
      }
      else if ( ! string.IsNullOrEmpty( m_userName ) ) {
        this.tbUser.Text = m_userName;
      }

      switch ( RegistrationMgr.Environment ) {
        // Production shows a label only in debug mode, so normal users see no environment hint.
        case RegistrationMgr.ENV.Production:  this.labelEnv.Text = LinkWareApp.Debug ? PROD : ""; break;
        case RegistrationMgr.ENV.Staging:     this.labelEnv.Text = STAG; break;
        case RegistrationMgr.ENV.Test:        this.labelEnv.Text = TEST; break;
        case RegistrationMgr.ENV.Development: this.labelEnv.Text = DEV;  break;
      }

      this.tbUser.Focus();
    }

    /////////////////////////////////////////////////////////////////////////////
    private void bLogin_Click( object sender, EventArgs e ) {

      if ( string.IsNullOrEmpty( tbUser.Text ) == true ) {
        MessageBox.Show( TextLib.Txt.USERID_PW_REQUIRED, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        tbUser.Focus();
        return;
      }
      if ( string.IsNullOrEmpty( tbPassword.Text ) == true ) {
        MessageBox.Show( TextLib.Txt.USERID_PW_REQUIRED, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        tbPassword.Focus();
        return;
      }

      // The '@' prefix is stripped from the cached name but kept in tbUser.Text, so
      // DecodeEnvironment can still read it on the next line.
      MyAccountCredentials.Cache( ParseUserName( tbUser.Text ), tbPassword.Text );

      RegistrationMgr.Environment = DecodeEnvironment( tbUser.Text );

      if ( this.SignIn == null ) {
        DialogResult = DialogResult.OK;
        return;
      }

      // The inputs are disabled and DoEvents repaints the "authenticating" status before SignIn
      // runs synchronously on the UI thread.
      this.Cursor          = Cursors.WaitCursor;
      this.tbUser.Enabled  = false;
      this.tbPassword.Enabled = false;
      this.bLogin.Enabled  = false;
      this.lblStatus.Text     = TextLib.Txt.AUTHENTICATING;
      this.lblStatus.ForeColor = Color.Black;
      this.lblStatus.Visible   = true;
      Application.DoEvents();

      bool signIn = SignIn( m_ui );
      
      this.Cursor = Cursors.Default;
      this.tbUser.Enabled  = true;
      this.tbPassword.Enabled = true;
      this.bLogin.Enabled  = true;

      if ( signIn ) {
        DialogResult = DialogResult.OK;
      }
      else { // fail
        // Clearing tbUser fires TextChanged, which also empties the password and resets the
        // environment label.
        tbUser.Text = "";
        tbPassword.Text = "";
        MyAccountCredentials.ClearCache();
        this.lblStatus.Text     = TextLib.Txt.LOGIN_FAILED;
        this.lblStatus.ForeColor = Color.Red;
        this.lblStatus.Visible   = true;
        RegistrationMgr.Environment = RegistrationMgr.ENV.Production;
        tbUser.Focus();
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    private void lblSignup_Click( object sender, EventArgs e ) {
      // Any exception from launching the link is swallowed, so a failed launch leaves the form
      // open with no message.
      try {
        System.Diagnostics.Process.Start( UrlMgr.SignUp );
      }
      catch { }
    }

    /////////////////////////////////////////////////////////////////////////////
    private void lblForgotPW_Click( object sender, EventArgs e ) {
      try {
        System.Diagnostics.Process.Start( UrlMgr.ForgotPassWord );
      }
      catch { }
    }

    /////////////////////////////////////////////////////////////////////////////
    private void lblPrivacy_Click( object sender, EventArgs e ) {
      try {
        System.Diagnostics.Process.Start( UrlMgr.PrivacyPolicy );
      }
      catch { }
    }

    /////////////////////////////////////////////////////////////////////////////
    private void tbUser_TextChanged( object sender, EventArgs e ) {
      this.lblStatus.Visible  = false;
      // Any edit to the user name empties the password, so a password is never reused with a
      // different account.
      this.tbPassword.Text      = "";
      UpdateEnvironmentText();
    }

    /////////////////////////////////////////////////////////////////////////////
    private void tbPassword_TextChanged( object sender, EventArgs e ) {
      this.lblStatus.Visible = false;
    }

    /////////////////////////////////////////////////////////////////////////////
    private void checkBoxKeepLoggedIn_CheckedChanged( object sender, EventArgs e ) {
      m_keepLoggedIn = checkBoxKeepLoggedIn.Checked;
    }

    /////////////////////////////////////////////////////////////////////////////
    private void tbPassword_KeyUp( object sender, KeyEventArgs e ) {
      // Pressing Enter in the password box runs the same checks and sign-in as clicking the
      // button.
      if ( e.KeyCode == Keys.Return ) {
        bLogin_Click( sender, e );
      }
    }

    /////////////////////////////////////////////////////////////////////////////
		private void labelEnv_DoubleClick(object sender, EventArgs e) {
		}

    /////////////////////////////////////////////////////////////////////////////
    private string ParseUserName( string userName ) {
      if ( ! string.IsNullOrEmpty( userName ) ) {
        userName = userName.TrimStart( new char[] { '@' } );
      }
      return userName;
    }

    /////////////////////////////////////////////////////////////////////////////
    private RegistrationMgr.ENV DecodeEnvironment( string userName ) {
      if ( string.IsNullOrEmpty( userName )) {
        return RegistrationMgr.ENV.Production;
      }
      // Longest prefix is tested first, since "@@@" also starts with "@@" and "@". For example,
      // "@@@a" gives Staging, "@@a" gives Development and "@a" gives Test.
      if ( userName.StartsWith( "@@@" )) {
        return RegistrationMgr.ENV.Staging;
      }
      if ( userName.StartsWith( "@@" )) {
        return RegistrationMgr.ENV.Development;
      }
      if ( userName.StartsWith( "@" )) {
        return RegistrationMgr.ENV.Test;
      }
      return RegistrationMgr.ENV.Production;
    }

    /////////////////////////////////////////////////////////////////////////////
    private void UpdateEnvironmentText() {
      switch ( DecodeEnvironment(tbUser.Text)) {
        case RegistrationMgr.ENV.Development: this.labelEnv.Text = DEV;  break;
        case RegistrationMgr.ENV.Test:        this.labelEnv.Text = TEST; break;
        case RegistrationMgr.ENV.Staging:     this.labelEnv.Text = STAG; break;
        // Production and any value not listed fall here, matching the Load logic that shows the
        // label only in debug mode.
        default:                              this.labelEnv.Text = LinkWareApp.Debug ? PROD : "";  break;
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    private void UserLogin_HelpRequested( object sender, HelpEventArgs hlpevent ) {
      // Help is shown only when the dialog was opened for cloud sync; otherwise F1 does nothing
      // here.
      if ( m_cloudSync ) {
        LwHelp.ShowTopic( LwHelpTopic.RemoteStorage );
      }
    }
  }
}
