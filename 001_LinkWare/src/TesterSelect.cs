/*
 * Lets the user pick one attached tester and connect to it. TesterSelect builds the scan inputs
 * from MySettings: serial port and speed, an optional Versiv IP, and stored device credentials. It
 * asks TesterManager for matching connection infos and gives each a display name. If one tester is
 * found it is returned; if several are found, TesterSelectDialog lets the user choose. The dialog
 * is shown only through Select, which stores the list that the Load handler copies into the list
 * box in the same order, so list box indexes index straight into that list. GetTester and its
 * wrappers connect to the chosen info and return null when nothing was chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace LinkWare
{
    public partial class TesterSelectDialog : Form
    {
        /// <summary>
        /// The list passed to Select; its order matches the list box items, which OnSelect and
        /// btnOK_Click rely on.
        /// </summary>
        private List<TesterConnectInfo> m_testers;
        /// <summary>
        /// Callers read this only after Select returns OK. A selection made before Cancel still
        /// leaves it set.
        /// </summary>
        private TesterConnectInfo m_selected;

        public TesterConnectInfo SelectedTester { get { return m_selected; } }


        public TesterSelectDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The inherited overloads are hidden so the form can only be shown through Select, which
        /// supplies the tester list first. Calling either one asserts in debug builds and returns
        /// Abort without showing the form.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Debug.Assert(false, "ShowDialog not supported on this form.");
            return DialogResult.Abort;
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            Debug.Assert(false, "ShowDialog not supported on this form.");
            return DialogResult.Abort;
        }

        /// <summary>
        /// Returns Abort without showing the form for a null or empty list. Otherwise it keeps the
        /// list for the Load handler and calls base.ShowDialog, because the hiding overloads above
        /// refuse.
        /// </summary>
        public DialogResult Select(List<TesterConnectInfo> testers)
        {
            if (testers == null || testers.Count == 0)
                return DialogResult.Abort;

            m_testers = testers;
            return base.ShowDialog();
        }

        private void TesterSelectDialog_Load(object sender, EventArgs e)
        {
            this.Text = TextLib.Txt.SEL_TESTER;
            gp1.Text = TextLib.Txt.SEL_TESTER_DESC;
            btnOK.Text = TextLib.Txt.OK;
            btnCancel.Text = TextLib.Txt.CANCEL;

            // OK stays disabled until OnSelect accepts an index. A double-click calls btnOK_Click
            // directly and does not depend on this.
            btnOK.Enabled = false;

            if (m_testers != null)
            {
                foreach (TesterConnectInfo info in m_testers)
                {
                    // Each item reads "name - port", falling back to Platform when DisplayName is
                    // empty.
                    string displayName = string.Empty;
                    if (string.IsNullOrEmpty(info.DisplayName))
                        displayName = string.Format("{0} - {1}", info.Platform,info.Port);                    
                    else
                        displayName = string.Format("{0} - {1}", info.DisplayName,info.Port);

                    listBoxTesters.Items.Add(displayName);
                }
            }
        }

        /// <summary>
        /// Bound to SelectedIndexChanged. An index of -1 (no selection) is ignored, leaving the
        /// previous m_selected and the OK state as they were.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            int index = listBoxTesters.SelectedIndex;
            if (index >= 0 && index < m_testers.Count)
            {
                m_selected = m_testers[index];
                btnOK.Enabled = true;
            }
        }
        
        /// <summary>
        /// Re-reads the index instead of using m_selected. With no selection it stores null but
        /// still sets OK, so Select can return OK while SelectedTester is null.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int index = listBoxTesters.SelectedIndex;
            if (index >= 0 && index < m_testers.Count)
                m_selected = m_testers[index];
            else
                m_selected = null;

            // Setting DialogResult on a modal form closes it and becomes the value Select returns.
            DialogResult = DialogResult.OK;
        }

        private void listBoxTesters_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The event args are passed as null; btnOK_Click does not read them.
            btnOK_Click(sender, null);
        }

        private void TesterSelectDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.TesterSelect);
        }
    }

    /// <summary>
    /// Static helpers that choose an attached tester and hand out the interfaces of the resulting
    /// connection.
    /// </summary>
    public static class TesterSelect
    {
        /// <summary>
        /// Returns null when no tester was chosen, whether none was found or the dialog was
        /// cancelled; otherwise it returns the connection made by TesterManager.
        /// </summary>
        public static ITester GetTester(ResultPlatform testerPlatform, TesterType testerType = TesterType.Both)
        {
            TesterConnectInfo info = SelectAttachedTester(testerPlatform, testerType);
            if (info == null)
                return null;

            return LinkWareData.TesterManager.ConnectToTester(info);
        }

        /// <summary>
        /// Each of these wrappers runs a full scan and connect through GetTester, so every call may
        /// show warnings or the selection dialog.
        /// </summary>
        public static IImporter GetImporter(ResultPlatform testerPlatform, TesterType testerType = TesterType.Both)
        {
            ITester tester = GetTester(testerPlatform, testerType);
            if (tester == null)
                return null;
            return tester.GetImporter();
        }

        public static ITesterUtility GetTesterUtilities(ResultPlatform testerPlatform, TesterType testerType = TesterType.Both)
        {
            ITester tester = GetTester(testerPlatform, testerType);
            if (tester == null)
                return null;
            return tester.GetTesterUtilities();
        }

        public static ITesterProjectSetup GetProjectSetupUtility(ResultPlatform testerPlatform, TesterType testerType = TesterType.Both)
        {
            ITester tester = GetTester(testerPlatform, testerType);
            if (tester == null)
                return null;
            return tester.GetProjectSetupInterface();
        }

        /// <summary>
        /// Discards the canceled flag, so callers cannot tell a cancelled dialog from no tester
        /// found.
        /// </summary>
        public static TesterConnectInfo SelectAttachedTester(ResultPlatform tester, TesterType type, bool isSSH = false)
        {
            bool bCanceled = false;

            return SelectAttachedTester2(tester, type, ref bCanceled, isSSH);
        }

        /// <summary>
        /// canceled becomes true only when the dialog was shown and not accepted. A null result
        /// with canceled false means no tester was chosen for another reason.
        /// </summary>
        public static TesterConnectInfo SelectAttachedTester2(ResultPlatform tester, TesterType type, ref bool canceled, bool isSSH = false)
        {
            canceled = false;
            TesterConnectInfo connInfo = null;


            // Out-of-range settings fall back before the enum casts: a port outside 1..8 becomes 1
            // (a stored 12 gives 1), and a speed outside 0..2 becomes 0.
            int serialPort = MySettings.SerialPort;
            if (serialPort < 1 || serialPort > 8)
                serialPort = 1;
            TesterInterfaceBase.Communication.SerialPort mySerialPort = (TesterInterfaceBase.Communication.SerialPort)serialPort;

            int iSerialSpeed = MySettings.SerialSpeed;
            if (iSerialSpeed < 0 || iSerialSpeed > 2)
                iSerialSpeed = 0;
            TesterInterfaceBase.Communication.SerialSpeed mySerialSpeed = (TesterInterfaceBase.Communication.SerialSpeed)iSerialSpeed;

            // The warning comes before the scan and is shown only when text exists for it.
            PreConnWarn preConnWarn = LinkWareData.TesterManager.GetPreConnWarn(tester);
            if (preConnWarn != PreConnWarn.None)
            {
                string warn = EnumString.Text(preConnWarn);
                if (!string.IsNullOrEmpty(warn))
                    MyMessageBox.Show(warn, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

           // Null means no fixed IP is passed to the scan.
           string versivIp = null;
            if(MySettings.UseVersivIP)
                versivIp = MySettings.VersivIP;

            string deviceSshUserPass = string.Empty;
            string deviceUserPass = string.Empty;
            if(MySettings.lstDeviceCredentials.Count > 0)
            {
                // When several entries match, the last one wins. Both LinkIQ and
                // LinkIQDuo names feed the SSH credential. Either string stays empty when nothing
                // matches.
                foreach(MySettings.DeviceCredentials crd in MySettings.lstDeviceCredentials)
                {
                    if (crd.DeviceName == ResultPlatform.LinkIQ.ToString() || crd.DeviceName == ResultPlatform.LinkIQDuo.ToString())
                        deviceSshUserPass = crd.GetFormattedCrds();
                    if(crd.DeviceName == "Versiv")
                        deviceUserPass = crd.GetFormattedCrds();
                }
            }

            // Empty credential strings are passed as they are when no matching entry exists.
            List<TesterConnectInfo> testers = LinkWareData.TesterManager.GetTesterInfo(tester, type, versivIp, deviceSshUserPass, deviceUserPass, mySerialPort, mySerialSpeed);
            if (testers != null && testers.Count > 0)
            {
                foreach (TesterConnectInfo connectInfo in testers)
                {
                    string platformText;
                    // Name priority is Model, then Platform, then a generic label. A serial number
                    // is appended, giving "name (label serial)".
                    if( connectInfo.Model != TesterModel.NotSet )
                        platformText = EnumString.Text( connectInfo.Model );
                    else if( connectInfo.Platform != ResultPlatform.NotSet )
                        platformText = EnumString.Text( connectInfo.Platform );
                    else
                        platformText = TextLib.Txt.TESTER;

                    if (string.IsNullOrEmpty(connectInfo.SerialNumber))
                    {
                        connectInfo.DisplayName = platformText;
                    }
                    else
                    {
                        connectInfo.DisplayName = string.Format("{0} ({1} {2})", platformText, TextLib.Txt.SERIAL_NUMBER_LABEL, connectInfo.SerialNumber);
                    }
                }

                // A single tester is returned without showing the dialog, and canceled stays
                // false.
                if (testers.Count == 1)
                    connInfo = testers[0];
                else if (testers.Count > 1)
                {
                    TesterSelectDialog dialog = new TesterSelectDialog();
                    if(dialog.Select(testers) == DialogResult.OK)
                        connInfo = dialog.SelectedTester;
                    else
                        canceled = true;
                    // Disposed only after SelectedTester has been read.
                    dialog.Dispose();
                }
            }
            else if (!isSSH)
            {
                string testerPlatform = EnumString.Text(tester);
                if (tester == ResultPlatform.Mantis)
                    MyMessageBox.Show(testerPlatform + ": " + TextLib.Txt.NOT_CONNECTED_TO_VPN, LinkWareApp.Name);
                else if (tester == ResultPlatform.Tesla)
                    MyMessageBox.Show(TextLib.Txt.TESLA_CANNOT_CONNECT, LinkWareApp.Name);
                else
                    MyMessageBox.Show(testerPlatform + ": " + TextLib.Txt.NOT_CONNECTED_TO, LinkWareApp.Name);
            }

            return connInfo;
        }

        /// <summary>
        /// Runs the same scan without serial settings, the pre-connection warning, display naming
        /// or the dialog. It takes the first tester found, shows no messages, and returns null when
        /// none is found.
        /// </summary>
        public static TesterConnectInfo SelectAttachedTesterFast(ResultPlatform tester, TesterType type)
        {
            TesterConnectInfo connInfo = null;

            string versivIp = null;
            if (MySettings.UseVersivIP)
                versivIp = MySettings.VersivIP;

            string deviceSshUserPass = string.Empty;
            string deviceUserPass = string.Empty;
            if (MySettings.lstDeviceCredentials.Count > 0)
            {
                foreach (MySettings.DeviceCredentials crd in MySettings.lstDeviceCredentials)
                {
                    if (crd.DeviceName == ResultPlatform.LinkIQ.ToString() || crd.DeviceName == ResultPlatform.LinkIQDuo.ToString())
                        deviceSshUserPass = crd.GetFormattedCrds();
                    if (crd.DeviceName == "Versiv")
                        deviceUserPass = crd.GetFormattedCrds();
                }
            }

            List<TesterConnectInfo> testers = LinkWareData.TesterManager.GetTesterInfo(tester, type, versivIp, deviceSshUserPass, deviceUserPass);
            if (testers != null && testers.Count > 0)
            {
                connInfo = testers[0];
            }

            return connInfo;
        }
    }
}
