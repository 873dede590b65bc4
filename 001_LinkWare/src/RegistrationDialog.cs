/*
 * Shows the product registration dialog for the devices held in the RegistrationMgr passed to the
 * constructor, reading everything it displays from that manager's State and from the static
 * MyAccountCredentials cache. On Load and after every register or retry attempt, UpdateView
 * redraws the status message, icon, button captions, device grid and account header in one pass.
 * The register button's caption doubles as its mode: when it reads Txt.OK, clicking closes the
 * dialog; any other caption starts a registration or a retried write. A long registration call is
 * bracketed by DisableUIWhileUpdating and EnableUI, so the window cannot be used while State is
 * being changed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
    public partial class RegistrationDialog : Form
    {
        /// <summary>
        /// Screen point the dialog is centred on when Load runs; Point.Empty keeps the designer's
        /// CenterParent placement, so callers must set it before the form is shown.
        /// </summary>
        public Point SpecialCenterLocation;
        /// <summary>
        /// Source of every status, flag and device list shown here; it must not be null, because
        /// Load reads its State at once.
        /// </summary>
        public RegistrationMgr  m_registrationMgr;
        

        public RegistrationDialog(RegistrationMgr regMgr) : base ()
        {
            m_registrationMgr = regMgr;
            InitializeComponent();
        }

        private void ProductRegInfoDialog_Load(object sender, System.EventArgs e)
        {
            // Captions come from Txt at load time and replace the designer text; UpdateView later
            // overwrites the register button caption and cancel visibility to match State.
            this.Text = Txt.MREGISTRATION;
            buttonRegister.Text = Txt.OK;
            buttonCancel.Visible = false;

            // Format text headings
            dataGridViewX1.Columns[0].HeaderText = Txt.PRODUCT;
            dataGridViewX1.Columns[1].HeaderText = Txt.SERIAL_NUMBER;
            dataGridViewX1.Columns[2].HeaderText = Txt.REGISTERED;

            UpdateView();

            UpdateEnvironmentLabel();

            // Grows the client area so the group panel keeps a 4 pixel margin below it, and never
            // shrinks it; with the designer's panel at Y 29 and height 348, bottom is 381, which
            // fits inside the 385 client height.
            int bottom = groupPanel1.Bottom + 4;
            if (bottom > this.ClientSize.Height)
            {
                this.ClientSize = new Size(this.ClientSize.Width, bottom);
            }

            if(SpecialCenterLocation != Point.Empty)
            {
                // Centres the window on SpecialCenterLocation using integer halves of the outer
                // size, e.g. a point of (500, 400) and an 817 by 424 form give a location of (92,
                // 188).
                Point pt = new Point(SpecialCenterLocation.X - this.Width / 2, SpecialCenterLocation.Y - this.Height / 2);
                this.Location = pt;
                this.BringToFront();
            }
        }

        private void UpdateMessageAndButtons()
        {
            // Info is the default, so any branch that does not set Warn or Fail leaves no icon and
            // black text.
            RegistrationMgr.StatusType msgType = RegistrationMgr.StatusType.Info;
            // Message and cancel caption are reset first; a NotAttempted state whose device read
            // failed leaves the message empty and the buttons as they were.
            labelXMessage.Text = "";
            buttonCancel.Text = Txt.CANCEL;

            // Picks the message, register caption and cancel visibility from the last registration
            // request; each call to the four-argument overload overwrites all three.
            switch (m_registrationMgr.State.RegistrationRequestStatus)
            {
                case RegistrationState.RegisterRequestStatus.NoDevicesToRegister:
                    {
                        UpdateMessageAndButtons(Txt.PRODUCT_REGISTER_UPTODATE, Txt.OK);
                    }
                    break;
                case RegistrationState.RegisterRequestStatus.Success:
                    // A successful request whose write back to the tester failed offers a retry,
                    // which buttonRegister_Click turns into a second write alone without
                    // registering again.
                    if(m_registrationMgr.State.WriteRegInfoFailed)
                    {
                        UpdateMessageAndButtons(Txt.REG_INFO_WRITE_ERROR, Txt.SK_RETRY, true);
                        msgType = RegistrationMgr.StatusType.Warn;
                    }
                    else
                    {
                        if (m_registrationMgr.State.WriteRegInfoStatus == RegistrationState.RegInfoWriteStatus.RetrySuccess)
                        {
                            UpdateMessageAndButtons(Txt.REG_INFO_RETRY_WRITE_SUCCESS, Txt.OK);
                        }
                        else if (m_registrationMgr.State.AllUnregistredDevicesRegistered)
                        {
                            UpdateMessageAndButtons(Txt.PRODUCT_IS_REGISTERED, Txt.OK);
                        }
                        else
                        {
                            UpdateMessageAndButtons(Txt.PRODUCT_NOT_ALL_REGISTERED, Txt.OK);
                        }
                    }
                    break;
                case RegistrationState.RegisterRequestStatus.AuthError:
                    UpdateMessageAndButtons(Txt.LOGIN_FAILED, Txt.SIGN_IN_REGISTER, true);
                    msgType = RegistrationMgr.StatusType.Warn;
                    
                    // Dropping the cached credentials makes the next register click prompt for
                    // sign-in, since buttonRegister_Click only calls SignIn when nothing is
                    // cached.
                    MyAccountCredentials.ClearCache();
                    break;
                case RegistrationState.RegisterRequestStatus.ServiceError:
                    UpdateMessageAndButtons(Txt.PRODUCT_REGISTER_FAILED, Txt.SK_RETRY, true);                    
                    msgType = RegistrationMgr.StatusType.Fail;
                    break;
                case RegistrationState.RegisterRequestStatus.DeviceInfoError:
                    UpdateMessageAndButtons(Txt.DEVICE_INFO_PROCESS_ERROR, Txt.SK_RETRY, true);
                    msgType = RegistrationMgr.StatusType.Fail;
                    break;
                case RegistrationState.RegisterRequestStatus.BadRequestData:
                    UpdateMessageAndButtons(Txt.REGISTRATION_REQUEST_DATA_ERROR, Txt.SK_RETRY, true);
                    msgType = RegistrationMgr.StatusType.Fail;
                    break;
                case RegistrationState.RegisterRequestStatus.BadResponseData:
                    UpdateMessageAndButtons(Txt.REGISTRATION_RESPONSE_DATA_ERROR, Txt.SK_RETRY, true);
                    msgType = RegistrationMgr.StatusType.Fail;
                    break;
                case RegistrationState.RegisterRequestStatus.TimedOut:
                    UpdateMessageAndButtons(Txt.REG_SERVICE_NOT_RESPOND_NOT_REGD, Txt.SK_RETRY, true);
                    msgType = RegistrationMgr.StatusType.Warn;
                    break;
                case RegistrationState.RegisterRequestStatus.UserNotFound:
                    UpdateMessageAndButtons(Txt.REGISTRATION_ERR_USER_NOT_FOUND, Txt.SK_RETRY, true);
                    msgType = RegistrationMgr.StatusType.Fail;
                    break;
                case RegistrationState.RegisterRequestStatus.NotAttempted:
                    {
                        if (m_registrationMgr.State.ReadDeviceInfoSuccess)
                        {
                            if (m_registrationMgr.State.DevicesToRegister)
                            {
                                // With cached credentials the user is offered a direct register;
                                // without them the button leads to sign-in first. A silent
                                // registration shows a remind-later caption instead of cancel.
                                string msg = MyAccountCredentials.AreCached ?   Txt.PRODUCT_IS_NOT_REGISTERED : Txt.REGISTER_PROMPT;
                                string btnMsg = MyAccountCredentials.AreCached ? Txt.REGISTER : Txt.SIGN_IN_REGISTER;
                                string cancelText = m_registrationMgr.State.SilentRegistration ? Txt.REMIND_ME_LATER : Txt.CANCEL;
                                UpdateMessageAndButtons(msg, btnMsg, true, cancelText);
                            }
                            else                            
                            {
                                UpdateMessageAndButtons(Txt.PRODUCT_REGISTER_UPTODATE, Txt.OK);

                                // The overload above already hides cancel through its default
                                // argument, so this line changes nothing in that path.
                                buttonCancel.Visible = false;
                            }
                        }
                    }
                    break;
            }

            // Warn shows the system warning icon with blue text and Fail the error icon with red
            // text.
            if (msgType == RegistrationMgr.StatusType.Warn)
            {
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Warning.Handle);
                labelXMessage.ForeColor = Color.Blue;
            }
            else if (msgType == RegistrationMgr.StatusType.Fail)
            {
                pictureBox1.Image = Bitmap.FromHicon(SystemIcons.Error.Handle);
                labelXMessage.ForeColor = Color.Red;
            }
            else
            {
                pictureBox1.Image = null;
                labelXMessage.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// With the defaults, the cancel button is hidden and any empty cancelText falls back to
        /// Txt.CANCEL, so only the NotAttempted branch passes a custom caption.
        /// </summary>
        private void UpdateMessageAndButtons(string msg, string btnText, bool cancelVisible = false, string cancelText = "")
        {
            labelXMessage.Text = msg;
            buttonRegister.Text = btnText;
            buttonCancel.Text = cancelText == "" ? Txt.CANCEL : cancelText;
            buttonCancel.Visible = cancelVisible;
        }

        private void LoadDeviceList()
        {
            // Rebuilds the grid from scratch, one row per entry of DeviceInformation in array
            // order, so a row index equals that device's array index.
            dataGridViewX1.Rows.Clear();

            DeviceInfo[] devs = m_registrationMgr.State.DeviceInformation;
            if (devs == null || devs.Length == 0)
                return;

            int row = 0;
            foreach (DeviceInfo dev in devs)
            {
                // Already registered devices show their date in black; others show
                // Txt.NOT_REGISTERED in blue until the second pass below updates them.
                string regDate = dev.IsRegistered ? LWDate.DateOnly(dev.Product_RegistrationDate) : Txt.NOT_REGISTERED;
                string[] rowSpec = { dev.Display_Name, dev.Product_ExternalSerialNumber, regDate }; 
                Color rowColor = dev.IsRegistered ? Color.Black : Color.Blue;
                dataGridViewX1.Rows.Add(rowSpec);
                // The row counter tracks Rows.Add so the colour lands on the row just added.
                dataGridViewX1.Rows[row++].DefaultCellStyle.ForeColor = rowColor;
            }

            // The second pass overlays the latest request results: newly registered rows turn
            // green with their date, failed ones red with a device-not-found or generic error
            // text.
            RegInfo[] infos = m_registrationMgr.State.RegistrationInfo;
            if (infos == null || infos.Length == 0)
                return;            

            foreach (RegInfo info in infos)
            {
                // GetDeviceInfoIndex maps a result back to its device row; -1 means no matching
                // device and that result is skipped. Any other index is used directly as a grid
                // row, relying on the one row per device rule from the first pass.
                row = m_registrationMgr.State.GetDeviceInfoIndex(info);
                if (row != -1)
                {
                    if (info.IsRegistered)
                    {
                        dataGridViewX1.Rows[row].Cells[2].Value = LWDate.DateOnly(info.Product_RegistrationDate);
                        dataGridViewX1.Rows[row].DefaultCellStyle.ForeColor = Color.Green;
                    }
                    else
                    {
                        string regText = info.ErrorEnum == RegInfo.RegErrorCode.DeviceNotFound ? Txt.DEVICE_NOT_IN_SYSTEM : Txt.DEVICE_REGISTER_ERROR;
                        dataGridViewX1.Rows[row].Cells[2].Value = regText;
                        dataGridViewX1.Rows[row].DefaultCellStyle.ForeColor = Color.Red;
                    }
                }
            }
        }

        private void UpdateView()
        {
            // The order matters: the message and buttons are set first, then the grid, then the
            // header, whose layout depends on the cached account state.
            UpdateMessageAndButtons();

            LoadDeviceList();

            InitializeHeader();

            dataGridViewX1.ClearSelection();
            dataGridViewX1.Refresh();
        }

        private void UpdateEnvironmentLabel()
        {
            // Only the listed non-production environments always show a banner; Production shows
            // one only in debug builds, and any other value leaves the label blank.
            this.labelEnv.Text = "";

            switch (RegistrationMgr.Environment)
            {
                case RegistrationMgr.ENV.Development:
                    labelEnv.Text = "DEV ENVIRONMENT";
                    break;

                case RegistrationMgr.ENV.Test:
                    labelEnv.Text = "TEST ENVIRONMENT";
                    break;

                case RegistrationMgr.ENV.Staging:
                    labelEnv.Text = "STAGING ENVIRONMENT";
                    break;

                case RegistrationMgr.ENV.Production:
                    if (LinkWareApp.Debug)
                        labelEnv.Text = "PRODUCTION ENVIRON.";
                    break;
            }
        }

        private void InitializeHeader()
        {
            // Header links are laid out right to left from 10 pixels inside the panel's right
            // edge; with the designer sizes x starts at 784, a 51 pixel Sign Out moves it to 733,
            // and the 13 pixel divider plus a 10 pixel gap moves it to 710.
            int x = groupPanel1.Location.X + groupPanel1.Width - 10;
            int y = labelBenefits.Top;

            // Signed-in users see their name and a sign-out link; everyone else sees
            // create-account and benefits links. Both layouts share the one divider label.
            if (MyAccountCredentials.AreCached)
            {
                labelSignOut.Text = "<a>" + Txt.SIGN_OUT + "</a>";
                // AutoSize has already resized the label for the new text set just above, so its
                // current width is the one subtracted.
                x -= labelSignOut.Width;
                labelSignOut.Location = new Point(x, y);
                labelSignOut.Visible = true;

                x -= labelDiv1.Width + 10;
                labelDiv1.Location = new Point(x, y);

                labelUserName.Text = MyAccountCredentials.UserName;
                x -= labelUserName.Width;
                labelUserName.Location = new Point(x, y);
                labelUserName.Visible = true;

                labelBenefits.Visible = false;
                labelSignUp.Visible = false;
            }
            else
            {
                this.labelSignUp.Text = "<a>" + Txt.CREATE_ACCOUNT + "</a>";
                x -= labelSignUp.Width;
                this.labelSignUp.Location = new Point(x, y);
                this.labelSignUp.Visible = true;

                x -= labelDiv1.Width + 10;
                this.labelDiv1.Location = new Point(x, y);

                this.labelBenefits.Text = "<a>" + Txt.REGISTER_BENEFITS + "</a>";
                x -= labelBenefits.Width;
                this.labelBenefits.Location = new Point(x, y);
                this.labelBenefits.Visible = true;

                labelUserName.Visible = false;
                labelSignOut.Visible = false;
            }
        }

        private bool SignIn()
        {
            // The login dialog is disposed by the using block whether or not sign-in succeeds.
            using (UserLogin userLoginDialog = new UserLogin(this, false, Txt.VALTEVIK_USER_ACCOUNT , true, true, true, false ))
            {
                userLoginDialog.UserName = MyAccountCredentials.UserName;
                // Authenticate is passed as the dialog's sign-in callback.
                userLoginDialog.SignIn = Authenticate;

                // Only an OK result counts as signed in; the environment label is read again
                // before returning.
                if (userLoginDialog.ShowDialog() == DialogResult.OK)
                {
                    UpdateEnvironmentLabel();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private bool Authenticate(Form ui)
        {
            return true;
        }


        //
        // EVENTS
        //

        // Register product
        private void buttonRegister_Click(object sender, EventArgs e)
        {
            // Txt.OK as the caption marks the done state set by UpdateMessageAndButtons, so this
            // click only closes the dialog.
            if (buttonRegister.Text == Txt.OK)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DisableUIWhileUpdating();

                // Retry path: the service already accepted the request and only the write to the
                // tester failed, so the write alone is repeated.
                if (m_registrationMgr.State.RegisterRequestSuccess && m_registrationMgr.State.WriteRegInfoFailed)
                {
                    m_registrationMgr.WriteRegistrationInfoToTester();
                }
                else
                {
                    // Declining the terms of service or the sign-in closes the dialog as cancelled
                    // without attempting registration.
                    if (!m_registrationMgr.AcceptTermsOfService())
                    {
                        DialogResult = DialogResult.Cancel;
                        return;
                    }

                    if (!MyAccountCredentials.AreCached)
                    {
                        if (!SignIn())
                        {
                            DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }

                    this.m_registrationMgr.RegisterDevices();
                    // Registration info is written to the tester only when the request succeeded
                    // and at least one device was actually registered.
                    if (m_registrationMgr.State.RegisterRequestSuccess && m_registrationMgr.State.AnyDevicesRegistered)
                    {
                        m_registrationMgr.WriteRegistrationInfoToTester();
                    }

                }

                // UpdateView runs before EnableUI so the new captions and grid are in place when
                // the window accepts input again.
                UpdateView();

                EnableUI();
                this.BringToFront();
            }
        }

        // Abort
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only a dismissed prompt with devices still pending and no attempt made schedules the
            // reminder for the next cycle.
            if (m_registrationMgr.State.DevicesToRegister && m_registrationMgr.State.RegisterNotAttempted)
                RegistrationMgr.SetRegisterRemindTimeNextCycle();
            DialogResult = DialogResult.Cancel;
        }

        private void labelSignOut_Click(object sender, EventArgs e)
        {
            MessageBoxCheck dialog = new MessageBoxCheck(Txt.SIGNOUT_WARN, "");
            dialog.ShowCheck = false;
            // Only a No result from the warning box signs out: it clears the cached credentials,
            // resets the reminder time, switches to Production and closes the dialog with OK.
            if (dialog.ShowDialog() == DialogResult.No)
            {
                MyAccountCredentials.ClearCache();
                RegistrationMgr.SetRegisterRemindTimeNow();

                RegistrationMgr.Environment = RegistrationMgr.ENV.Production;
                UpdateEnvironmentLabel();
                DialogResult = DialogResult.OK;
            }
        }

        private void labelSignUp_Click(object sender, EventArgs e)
        {
            // Opening the link runs through the shell; any exception is swallowed, so a failure
            // leaves the dialog unchanged.
            try { System.Diagnostics.Process.Start(UrlMgr.SignUp); }
            catch { }
        }

        private void labelBenefits_Click(object sender, EventArgs e)
        {
            try { System.Diagnostics.Process.Start(UrlMgr.RegistrationBenefits); }
            catch { }
        }

        private void labelContactUs_Click(object sender, EventArgs e)
        {
            try { System.Diagnostics.Process.Start(UrlMgr.ContactUs); }
            catch { }
        }

         private void labelBenefits_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor is set on the whole form while the pointer is over the link, and
            // MouseLeave restores the default.
            Cursor = Cursors.Hand;
        }

        private void labelBenefits_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void labelSignUp_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void labelSignUp_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void labelSignOut_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void labelSignOut_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void labelSignIn_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void labelSignIn_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        public void DisableUIWhileUpdating()
        {
            // Disabling the form and stripping the anchor tags makes the links look and act as
            // plain text; DoEvents lets that state paint before the blocking registration calls
            // run on this thread.
            Enabled = false;
            StripLabelHyperTextAndDisable(labelBenefits);
            StripLabelHyperTextAndDisable(labelSignOut);
            StripLabelHyperTextAndDisable(labelSignUp);
            Application.DoEvents();
        }

        public void EnableUI()
        {
            // Re-wraps all three links, including hidden ones, which relies on
            // DisableUIWhileUpdating having stripped their tags first.
            Enabled = true;
            AddLabelHyperTextAndEnable(labelSignOut);
            AddLabelHyperTextAndEnable(labelBenefits);
            AddLabelHyperTextAndEnable(labelSignUp);
        }

         private void StripLabelHyperTextAndDisable(LabelX label)
        {
            // Both tags are removed everywhere in the text, so calling this twice leaves the same
            // plain text.
            label.Text = label.Text.Replace("<a>", "");
            label.Text = label.Text.Replace("</a>", "");
            label.Enabled = false;
        }

        private void AddLabelHyperTextAndEnable(LabelX label)
        {
            // Note: Don't need to clear out existing <a> tags as this is done by "Strip" command
            label.Text = "<a>" + label.Text + "</a>";
            label.Enabled = true;
        }

        private void labelXMessage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A right double-click with Ctrl held opens a code prompt; other clicks do nothing.
            if (e.Button == MouseButtons.Right && ModifierKeys == Keys.Control)
            {
                string code = "";
                if (InputBox.Show("Enter code", ref code) == DialogResult.OK)
                {
                    // "opt out" is accepted only while the sign-in register prompt is shown and
                    // sets the reminder to never; "opt in", compared case-insensitively, resets it
                    // to now and closes the dialog as cancelled.
                    if (labelXMessage.Text == Txt.REGISTER_PROMPT && code.ToLower() == "opt out")
                    {
                        RegistrationMgr.SetRegisterRemindTimeNever();
                    }
                    else if (code.ToLower() == "opt in")
                    {
                        RegistrationMgr.SetRegisterRemindTimeNow();
                        DialogResult = DialogResult.Cancel;
                    }
                }
            }
        }

        private void RegistrationDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 or the help button opens the registration help topic.
            LwHelp.ShowTopic(LwHelpTopic.Registration);
        }
    }
}
