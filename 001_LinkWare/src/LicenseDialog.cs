/*
 * Shows the licensing text stored beside the executable in a read-only box, and clicking the panel
 * around it opens a service action for an attached tester. That action reads the tester's
 * registration records and, for a record named "versiv main" whose first-use date is valid and
 * under 30 days old, asks for a code. Only when the code matches a fixed string does it send a
 * command to the tester and tell the user to cycle power.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LinkWareData;
using TesterInterfaceBase;
using TesterArroyo;
using TesterInterfaceBase.Communication;

namespace LinkWare
{
    public partial class LicenseDialog : Form
    {
        public LicenseDialog()
        {
            InitializeComponent();
        }

        private void LicenseDialog_Load(object sender, System.EventArgs e)
        {
            this.Text = LinkWareApp.Name;
            string path = Path.GetDirectoryName(Application.ExecutablePath);
            // A missing or empty licensing.txt leaves the text box blank; bytes are decoded as
            // ASCII, so any non-ASCII byte shows as '?'.
            path += "\\licensing.txt";
            if (File.Exists(path))
            {
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                if (fs != null && fs.Length > 0)
                {
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, (int)fs.Length);
                    string txt = Encoding.ASCII.GetString(buffer, 0, buffer.Length);
                    tb1.Text = txt;
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

        private void gp1_Click(object sender, System.EventArgs e)
        {
            LinkWareApp.MF.Cursor = Cursors.WaitCursor;
            ResultPlatform[] que = new ResultPlatform[] { ResultPlatform.Mantis };
            TesterConnectInfo testerConnectInfo = null;
            DeviceInfo[] devInfoArray = null;
            LinkWareApp.MF.Cursor = Cursors.Default;
            bool retry = false;
            // The tester is found through the main window's helper, limited to the Mantis
            // platform.
            ITester iTester = LinkWareApp.MF.FastTesterUtil(que, ref testerConnectInfo, ref retry, TesterType.Both);
            ITesterRegInfo iTesterRegInfo = iTester != null && testerConnectInfo != null ? iTester.GetRegistrationInfoInterface() : null;
            if (iTesterRegInfo != null)
            {
                RegistrationState.DeviceInfoReadStatus status = RegistrationState.DeviceInfoReadStatus.Success;
                devInfoArray = iTesterRegInfo.ReadRegInfo(ref status);
                if (devInfoArray != null)
                {
                    foreach (DeviceInfo devInfo in devInfoArray)
                    {
                        if (!string.IsNullOrEmpty(devInfo.Product_Name) && devInfo.Product_Name.ToLower() == "versiv main" &&
                            LwDataDate.IsValid(devInfo.Product_First_UseDate))
                        {
                            // Age in whole days since first use: 29 days 23 hours gives Days 29
                            // and prompts, while 30 days or more does not.
                            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - devInfo.Product_First_UseDate.Ticks);
                            if (ts.Days < 30)
                            {
                                InputBox ib = new InputBox();
                                ib.Prompt = "Enter first use date reset code";
                                // The input box accepts the entry only when this validator returns
                                // an empty string.
                                ib.Validation = this.ValidateFirstUseDateResetCode;
                                if (ib.ShowDialog() == DialogResult.OK)
                                {
                                    ITesterUtility utility = iTester.GetTesterUtilities();
                                    if (utility == null) return;
                                    utility.SendCommand("smrmreginfo");
                                    MyMessageBox.Show("Please power down tester or recycle power before using");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string for the single accepted code and an error text for anything
        /// else.
        /// </summary>
        private string ValidateFirstUseDateResetCode(string code)
        {
            if (code == "diode")
                return "";
            return "invalid code";
        }

    }
}
