using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TextLib;

namespace LinkWare
{
    partial class LoginDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.Controls.GroupPanel gp1;
        private CheckBox cbRemember;
        private DevComponents.DotNetBar.ButtonX bCancel;
        private DevComponents.DotNetBar.ButtonX bLogin;
        private Label lblInfo;
        private TextBox tbAccount;
        private Label lblPassword;
        private Label lblAccount;
        private TextBox tbPassword;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            gp1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            tbPassword = new TextBox();
            tbAccount = new TextBox();
            lblPassword = new Label();
            lblAccount = new Label();
            cbRemember = new CheckBox();
            bCancel = new DevComponents.DotNetBar.ButtonX();
            bLogin = new DevComponents.DotNetBar.ButtonX();
            lblInfo = new Label();
            gp1.SuspendLayout();
            SuspendLayout();
            // 
            // gp1
            // 
            this.gp1.CanvasColor = SystemColors.Control;
            this.gp1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gp1.Controls.Add(this.bLogin);
            this.gp1.Controls.Add(this.tbPassword);
            this.gp1.Controls.Add(this.tbAccount);
            this.gp1.Controls.Add(this.lblPassword);
            this.gp1.Controls.Add(this.lblAccount);
            this.gp1.Controls.Add(this.cbRemember);
            this.gp1.Controls.Add(this.bCancel);
            this.gp1.Controls.Add(this.lblInfo);
            this.gp1.Location = new Point(6, 6);
            this.gp1.Name = "gp1";
            this.gp1.Size = new Size(379, 135);
            // 
            // 
            // 
            this.gp1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.gp1.Style.BackColorGradientAngle = 90;
            this.gp1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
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
            this.gp1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gp1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gp1.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.gp1.StyleMouseOver.Class = "";
            this.gp1.TabIndex = 5;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new Point(202, 53);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(166, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // tbAccount
            // 
            this.tbAccount.Location = new Point(202, 27);
            this.tbAccount.Name = "tbAccount";
            this.tbAccount.Size = new Size(166, 20);
            this.tbAccount.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = Color.Transparent;
            this.lblPassword.Location = new Point(26, 56);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(170, 17);
            this.lblPassword.TabIndex = 9;
            this.lblPassword.Text = "password";
            this.lblPassword.TextAlign = ContentAlignment.TopRight;
            // 
            // lblAccount
            // 
            this.lblAccount.BackColor = Color.Transparent;
            this.lblAccount.Location = new Point(26, 31);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new Size(170, 17);
            this.lblAccount.TabIndex = 8;
            this.lblAccount.Text = "account";
            this.lblAccount.TextAlign = ContentAlignment.TopRight;
            // 
            // cbRemember
            // 
            this.cbRemember.BackColor = Color.Transparent;
            this.cbRemember.Location = new Point(14, 76);
            this.cbRemember.Name = "cbRemember";
            this.cbRemember.Size = new Size(354, 18);
            this.cbRemember.TabIndex = 2;
            this.cbRemember.Text = "remember account";
            this.cbRemember.UseVisualStyleBackColor = false;
            // 
            // bCancel
            // 
            this.bCancel.AccessibleRole = AccessibleRole.PushButton;
            this.bCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(274, 100);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(95, 26);
            this.bCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "cancel";
            // 
            // bLogin
            // 
            this.bLogin.AccessibleRole = AccessibleRole.PushButton;
            this.bLogin.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.bLogin.DialogResult = DialogResult.OK;
            this.bLogin.Location = new Point(173, 100);
            this.bLogin.Name = "bLogin";
            this.bLogin.Size = new Size(95, 26);
            this.bLogin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bLogin.TabIndex = 3;
            this.bLogin.Text = "login";
            this.bLogin.Click += new EventHandler(bLogin_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = Color.Transparent;
            this.lblInfo.Location = new Point(11, 7);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(357, 17);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "info";
            // 
            // LoginDialog
            // 
            this.AcceptButton = this.bLogin;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(391, 147);
            this.Controls.Add(this.gp1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LoginDialog";
            this.Load += new EventHandler(LoginDialog_Load);
            this.gp1.ResumeLayout(false);
            this.gp1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
