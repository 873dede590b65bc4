/*
 * Handles a group of main-form menu actions: Tesla and LinkIQ software updates and version
 * dialogs, a LinkIQ system log export, and a PIN check for the utility menus. The Tesla update
 * picks one of three update dialogs from whether a tester is selected and the software version it
 * reports, comparing versions with IsVersionAfter. UtilityMenuPinCheck looks for an attached
 * tester in a fixed platform order and passes it to UnlockTesterWithPin. It disconnects any tester
 * it got, whether or not unlocking succeeded. UnlockTesterWithPin tries an unlock with no PIN,
 * then a PIN stored under the tester's serial number, then PINs typed into a dialog until one is
 * accepted or the dialog is cancelled.
 */
using DevComponents.DotNetBar;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using TesterInterfaceBase.Communication;
using System.Linq;
using TesterInterfaceBase;
using System.Net.NetworkInformation;
using SshProcess = System.Diagnostics.Process;  // Rebex.Net has same Process class
using TextLib;
using TesterArroyo;
using LinkWare.Util;
using CredentialManagement;

namespace LinkWare
{
    public partial class MainForm
    {
        #region Misc Menu Events

        #region TESlaFlash
        private void menuTeslaUpdate_Click(object sender, EventArgs e)
        {
            // A null result takes the final else branch, which opens the same older update dialog,
            // with the same false argument, as a tester that reports no version.
            TesterConnectInfo tcf = TesterSelect.SelectAttachedTester(ResultPlatform.Tesla, TesterType.Both, false);
            if (tcf != null)
            {
                if (string.IsNullOrEmpty(tcf.SoftwareVersion))
                {
                    // V1.0.X or earlier have no linkware status
                    TeslaSwUpdateOld twuo = new TeslaSwUpdateOld(false);
                    twuo.ShowDialog();
                    // A form shown with ShowDialog is not disposed when it closes, so each dialog
                    // here is disposed explicitly after it returns.
                    twuo.Dispose();
                }
                else
                {
                    string appVersion = tcf.SoftwareVersion;
                    // The parts are compared as numbers, so "v1.10.0" is after "v1.2.0". A version
                    // that cannot be parsed is compared as a string.
                    if (!string.IsNullOrEmpty(appVersion) && IsVersionAfter(appVersion, "v1.1.1")) // appVersion > "v1.1.1"
                    {
                        TeslaSwUpdate twu = new TeslaSwUpdate();
                        // The usage entry and the finish message appear only when AutoUpdate
                        // returns true; a false result shows nothing more here.
                        if (twu.AutoUpdate())
                        {
                            UsageTracker.Log("lwpc.testerUtility.softwareUpdate", PlatformUsageText(ResultPlatform.Tesla));
                            MyMessageBox.Show(Txt.FIP_UPDATE_FINISH2, LinkWareApp.Name);
                        }
                    }
                    else
                    {
                        // Legacy version - flash bootloader first
                        MyMessageBox.Show(Txt.FIP_UPDATE_BL_FIRST, LinkWareApp.Name);
                        // This is the only path that builds the older dialog with true; the other
                        // two paths pass false.
                        TeslaSwUpdateOld twuo = new TeslaSwUpdateOld(true);
                        // OK here means the bootloader was flashed but the software was not
                        // updated, so a different message is shown than after the whole update
                        // (Yes). A dialog closed before any flash (Cancel) is followed by no message.
                        DialogResult blResult = twuo.ShowDialog();
                        if (blResult == DialogResult.OK)
                            MyMessageBox.Show(Txt.FIP_UPDATE_BL_DONE_NO_UPDATE, LinkWareApp.Name);
                        else if (blResult == DialogResult.Yes)
                            MyMessageBox.Show(Txt.FIP_UPDATE_BL_FINISH, LinkWareApp.Name);
                        twuo.Dispose();
                    }
                }
            }
            else
            {
                TeslaSwUpdateOld twuo = new TeslaSwUpdateOld(false);
                twuo.ShowDialog();
                twuo.Dispose();
            }
        }

        /// <summary>
        /// Leading 'v' or 'V' characters are stripped from both strings before parsing. Equal
        /// versions return false, so a tester reporting exactly "v1.1.1" takes the bootloader path.
        /// </summary>
        private static bool IsVersionAfter(string version, string reference)
        {
            Version a, b;
            if (Version.TryParse(version.TrimStart('v', 'V'), out a) && Version.TryParse(reference.TrimStart('v', 'V'), out b))
                return a > b;
            // Reached when either string fails Version.TryParse, which needs two to four numeric
            // parts. For example, "v1" is compared as text with "v1.1.1", sorts before it, and
            // returns false.
            return string.Compare(version, reference) > 0;
        }

        private void menuTeslaVer_Click(object sender, EventArgs e)
        {
            SwVersionDialog siv = new SwVersionDialog();
            siv.Tester = ResultPlatform.Tesla;
            siv.ShowDialog();
            siv.Dispose();
        }
        #endregion

        #region LinkIQ

        private void menuLinkIQVer_Click(object sender, EventArgs e)
        {
            SwVersionDialog siv = new SwVersionDialog();
            siv.Tester = ResultPlatform.LinkIQ;
            siv.ShowDialog();
            siv.Dispose();
        }

        private void menuLinkIQUpdate_Click(object sender, EventArgs e)
        {
            LinkIqSwUpdate liqsu = new LinkIqSwUpdate();
            // The usage entry is written after AutoUpdate returns, whatever its result.
            liqsu.AutoUpdate();
            UsageTracker.Log("lwpc.testerUtility.softwareUpdate", PlatformUsageText(ResultPlatform.LinkIQ));
        }

        private void menuLinkIQSyslog_Click(object sender, EventArgs e)
        {
            SysLogZip(ResultPlatform.LinkIQ, ResultPlatform.LinkIQ.ToString());
        }
        #endregion
        #endregion

        #region Cleanup

        /// <summary>
        /// Unlock the tester with the appropriate password. This is a blocking call that pops a dialog to get password.
        /// </summary>
        private bool UnlockTesterWithPin(ITester iTester, TesterConnectInfo testerInfo)
        {
            if ((iTester == null) || (testerInfo == null))
            {
                MyMessageBox.Show(Txt.TESTER_NOT_FOUND, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Only Mantis testers are PIN-checked here; every other platform counts as unlocked
            // without contacting the tester.
            if (testerInfo.Platform != ResultPlatform.Mantis)
                return true;

            // A tester that yields no utility interface gets the same not-found message as a
            // missing tester.
            ITesterUtility itu = iTester.GetTesterUtilities();
            if (itu == null)
            {
                MyMessageBox.Show(Txt.TESTER_NOT_FOUND, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // The command is sent without a PIN. Any non-empty reply without "Incorrect PIN
            // entered" counts as unlocked. An empty or null reply falls through to the stored PIN.
            string s = itu.SendCommand("pinunlock ");
            if (!string.IsNullOrEmpty(s) && !s.Contains("Incorrect PIN entered"))
            {
                // An unlocked reply that does not say "Correct PIN entered" leaves the utility
                // holding an empty PIN.
                if (!s.Contains("Correct PIN entered"))
                    itu.SetPinCode("");
                return true;
            }
            // Stored PINs are looked up by the tester's serial number, so each tester keeps its
            // own saved PIN.
            Credential c = lwCredentialManager.RetriveCredentials(testerInfo.SerialNumber);
            if ((c != null) && !string.IsNullOrEmpty(c.Password))
            {
                try
                {
                    // Exceptions from this attempt are swallowed, so a throwing tester falls
                    // through to the PIN dialog, as a rejected stored PIN does. A rejected PIN is
                    // left in the store.
                    itu.SetPinCode(c.Password);
                    s = itu.SendCommand("pinunlock " + c.Password);
                    if (!string.IsNullOrEmpty(s) && !s.Contains("Incorrect PIN entered"))
                    {
                        itu.SetPinCode(c.Password);
                        lwCredentialManager.StoreCredentials(testerInfo.SerialNumber, c.Password);
                        return true;
                    }
                }
                catch { }
            }
            // The loop ends only when the dialog is cancelled or a PIN is accepted. A rejected PIN
            // marks the dialog invalid and shows it again. An empty reply or a null PIN shows it
            // again with no validation result.
            while (true)
            {
                DialogResult dr = PinCodeDialog.ShowPinDialog();
                if (dr != DialogResult.OK)
                {
                    // On cancel the dialog is marked invalid and the user is told the tester is
                    // not connected.
                    PinCodeDialog.SetInvalidPin();
                    MyMessageBox.Show(Txt.NOT_CONNECTED, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                else
                {
                    string pin = PinCodeDialog.LastEnteredPin;
                    if (pin != null)
                    {
                        try
                        {
                            s = itu.SendCommand("pinunlock " + pin);
                            if (!string.IsNullOrEmpty(s))
                            {
                                if (s.Contains("Incorrect PIN entered"))
                                    PinCodeDialog.SetPinValidationResult(false);
                                else
                                {
                                    // An accepted typed PIN is saved under the serial number, so
                                    // the stored-PIN step can unlock the tester next time without
                                    // a prompt.
                                    lwCredentialManager.StoreCredentials(testerInfo.SerialNumber, pin);
                                    PinCodeDialog.SetPinValidationResult(true);
                                    itu.SetPinCode(pin);
                                    return true;
                                }
                            }
                        }
                        catch
                        {
                            PinCodeDialog.SetPinValidationResult(false);
                            PinCodeDialog.SetInvalidPin();
                        }
                    }
                }
            }
        }

        private bool UtilityMenuPinCheck()
        {
            // The order sets which attached platform is looked for first. Mantis is first, and it
            // is the only platform that UnlockTesterWithPin prompts for.
            ResultPlatform[] platformPriority = new ResultPlatform[]
            {
                ResultPlatform.Mantis,
                ResultPlatform.Dtx,
                ResultPlatform.OptiFiber,
                ResultPlatform.SimplifiberPro,
                ResultPlatform.MultiFiberPro,
                ResultPlatform.LinkIQ,
                ResultPlatform.LinkIQDuo,
                ResultPlatform.OmniScanner,
                ResultPlatform.Certifiber,
                ResultPlatform.Tesla,
                ResultPlatform.DspGranite,
                ResultPlatform.DspDyna,
            };
            TesterConnectInfo testerInfo = null;
            bool isDolphin = false;
            // testerInfo and isDolphin are filled through ref. A null tester makes
            // UnlockTesterWithPin show the not-found message and return false.
            ITester iTester = FastTesterUtil(platformPriority, ref testerInfo, ref isDolphin, TesterType.Both);
            // Unlock PIN protected tester.
            bool res = UnlockTesterWithPin(iTester, testerInfo);
            if (iTester != null)
                iTester.Disconnect();
            return res;
        }
        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and the designer created a
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
