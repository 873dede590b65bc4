namespace LinkWare {
  partial class UserLogin {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent() {
      this.bLogin = new DevComponents.DotNetBar.ButtonX();
      this.gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.labelEnv = new System.Windows.Forms.Label();
      this.lblPrivacy = new DevComponents.DotNetBar.LabelX();
      this.checkBoxKeepLoggedIn = new System.Windows.Forms.CheckBox();
      this.lblStatus = new System.Windows.Forms.Label();
      this.lblForgotPW = new DevComponents.DotNetBar.LabelX();
      this.lblSignup = new DevComponents.DotNetBar.LabelX();
      this.lblPassword = new System.Windows.Forms.Label();
      this.tbPassword = new System.Windows.Forms.TextBox();
      this.lblUser = new System.Windows.Forms.Label();
      this.tbUser = new System.Windows.Forms.TextBox();
      this.worker1 = new System.ComponentModel.BackgroundWorker();
      this.gp1.SuspendLayout();
      this.SuspendLayout();
      //
      // bLogin
      //
      this.bLogin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.bLogin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.bLogin.Location = new System.Drawing.Point( 189, 136 );
      this.bLogin.Name = "bLogin";
      this.bLogin.Size = new System.Drawing.Size( 114, 26 );
      this.bLogin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
      this.bLogin.TabIndex = 3;
      this.bLogin.Text = "login";
      this.bLogin.Click += new System.EventHandler( this.bLogin_Click );
      //
      // gp1
      //
      this.gp1.CanvasColor = System.Drawing.SystemColors.Control;
      this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.gp1.Controls.Add( this.labelEnv );
      this.gp1.Controls.Add( this.lblPrivacy );
      this.gp1.Controls.Add( this.checkBoxKeepLoggedIn );
      this.gp1.Controls.Add( this.lblStatus );
      this.gp1.Controls.Add( this.lblForgotPW );
      this.gp1.Controls.Add( this.lblSignup );
      this.gp1.Controls.Add( this.lblPassword );
      this.gp1.Controls.Add( this.tbPassword );
      this.gp1.Controls.Add( this.lblUser );
      this.gp1.Controls.Add( this.tbUser );
      this.gp1.Controls.Add( this.bLogin );
      this.gp1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gp1.Location = new System.Drawing.Point( 0, 0 );
      this.gp1.Name = "gp1";
      this.gp1.Size = new System.Drawing.Size( 362, 182 );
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
      this.gp1.TabIndex = 11;
      //
      // labelEnv
      //
      this.labelEnv.AutoSize = true;
      this.labelEnv.BackColor = System.Drawing.Color.Transparent;
      this.labelEnv.ForeColor = System.Drawing.Color.Red;
      this.labelEnv.Location = new System.Drawing.Point( 3, 161 );
      this.labelEnv.Name = "labelEnv";
      this.labelEnv.Size = new System.Drawing.Size( 120, 13 );
      this.labelEnv.TabIndex = 35;
      this.labelEnv.Text = "Production Environment";
      this.labelEnv.DoubleClick += new System.EventHandler( this.labelEnv_DoubleClick );
      //
      // lblPrivacy
      //
      this.lblPrivacy.BackColor = System.Drawing.Color.Transparent;
      this.lblPrivacy.BackgroundStyle.Class = "";
      this.lblPrivacy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblPrivacy.Location = new System.Drawing.Point( 6, 132 );
      this.lblPrivacy.Name = "lblPrivacy";
      this.lblPrivacy.Size = new System.Drawing.Size( 177, 23 );
      this.lblPrivacy.TabIndex = 24;
      this.lblPrivacy.Text = "<a>Privacy Statement</a>";
      this.lblPrivacy.Click += new System.EventHandler( this.lblPrivacy_Click );
      //
      // checkBoxKeepLoggedIn
      //
      this.checkBoxKeepLoggedIn.AutoSize = true;
      this.checkBoxKeepLoggedIn.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxKeepLoggedIn.Checked = true;
      this.checkBoxKeepLoggedIn.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxKeepLoggedIn.Location = new System.Drawing.Point( 189, 113 );
      this.checkBoxKeepLoggedIn.Name = "checkBoxKeepLoggedIn";
      this.checkBoxKeepLoggedIn.Size = new System.Drawing.Size( 114, 17 );
      this.checkBoxKeepLoggedIn.TabIndex = 23;
      this.checkBoxKeepLoggedIn.Text = "Keep me logged in";
      this.checkBoxKeepLoggedIn.UseVisualStyleBackColor = false;
      this.checkBoxKeepLoggedIn.CheckedChanged += new System.EventHandler( this.checkBoxKeepLoggedIn_CheckedChanged );
      //
      // lblStatus
      //
      this.lblStatus.BackColor = System.Drawing.Color.Transparent;
      this.lblStatus.ForeColor = System.Drawing.Color.Red;
      this.lblStatus.Location = new System.Drawing.Point( 16, 75 );
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size( 305, 21 );
      this.lblStatus.TabIndex = 22;
      this.lblStatus.Text = "invalid username or password";
      this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
      //
      // lblForgotPW
      //
      this.lblForgotPW.BackColor = System.Drawing.Color.Transparent;
      this.lblForgotPW.BackgroundStyle.Class = "";
      this.lblForgotPW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblForgotPW.Location = new System.Drawing.Point( 6, 113 );
      this.lblForgotPW.Name = "lblForgotPW";
      this.lblForgotPW.Size = new System.Drawing.Size( 177, 23 );
      this.lblForgotPW.TabIndex = 5;
      this.lblForgotPW.Text = "<a>Forgot Password</a>";
      this.lblForgotPW.Click += new System.EventHandler( this.lblForgotPW_Click );
      //
      // lblSignup
      //
      this.lblSignup.BackColor = System.Drawing.Color.Transparent;
      this.lblSignup.BackgroundStyle.Class = "";
      this.lblSignup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblSignup.Location = new System.Drawing.Point( 6, 94 );
      this.lblSignup.Name = "lblSignup";
      this.lblSignup.Size = new System.Drawing.Size( 177, 23 );
      this.lblSignup.TabIndex = 4;
      this.lblSignup.Text = "<a>Create Account</a>";
      this.lblSignup.Click += new System.EventHandler( this.lblSignup_Click );
      //
      // lblPassword
      //
      this.lblPassword.BackColor = System.Drawing.Color.Transparent;
      this.lblPassword.Location = new System.Drawing.Point( 3, 55 );
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.Size = new System.Drawing.Size( 131, 20 );
      this.lblPassword.TabIndex = 16;
      this.lblPassword.Text = "password";
      this.lblPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
      //
      // tbPassword
      //
      this.tbPassword.Location = new System.Drawing.Point( 140, 52 );
      this.tbPassword.MaxLength = 200;
      this.tbPassword.Name = "tbPassword";
      this.tbPassword.PasswordChar = '*';
      this.tbPassword.Size = new System.Drawing.Size( 181, 20 );
      this.tbPassword.TabIndex = 2;
      this.tbPassword.TextChanged += new System.EventHandler( this.tbPassword_TextChanged );
      this.tbPassword.KeyUp += new System.Windows.Forms.KeyEventHandler( this.tbPassword_KeyUp );
      //
      // lblUser
      //
      this.lblUser.BackColor = System.Drawing.Color.Transparent;
      this.lblUser.Location = new System.Drawing.Point( 3, 17 );
      this.lblUser.Name = "lblUser";
      this.lblUser.Size = new System.Drawing.Size( 131, 20 );
      this.lblUser.TabIndex = 14;
      this.lblUser.Text = "username";
      this.lblUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
      //
      // tbUser
      //
      this.tbUser.Location = new System.Drawing.Point( 140, 17 );
      this.tbUser.MaxLength = 200;
      this.tbUser.Name = "tbUser";
      this.tbUser.Size = new System.Drawing.Size( 181, 20 );
      this.tbUser.TabIndex = 1;
      this.tbUser.TextChanged += new System.EventHandler( this.tbUser_TextChanged );
      //
      // UserLogin
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 362, 182 );
      this.Controls.Add( this.gp1 );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UserLogin";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "user account";
      this.Load += new System.EventHandler( this.UserLogin_Load );
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.UserLogin_HelpRequested );
      this.gp1.ResumeLayout( false );
      this.gp1.PerformLayout();
      this.ResumeLayout( false );
    }

    private DevComponents.DotNetBar.ButtonX bLogin;
    private DevComponents.DotNetBar.Controls.GroupPanel gp1;
    private System.Windows.Forms.Label lblPassword;
    private System.Windows.Forms.TextBox tbPassword;
    private System.Windows.Forms.Label lblUser;
    private System.Windows.Forms.TextBox tbUser;
    private System.ComponentModel.BackgroundWorker worker1;
    private DevComponents.DotNetBar.LabelX lblSignup;
    private DevComponents.DotNetBar.LabelX lblForgotPW;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.CheckBox checkBoxKeepLoggedIn;
    private DevComponents.DotNetBar.LabelX lblPrivacy;
    private System.Windows.Forms.Label labelEnv;
  }
}
