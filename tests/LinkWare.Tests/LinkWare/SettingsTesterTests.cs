using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LinkWare;
using LinkWareData;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// Options, tester imports and utilities, and Help, reached from the main window's menus of the
    /// program started in-process. Settings turn off the URL list, update and usage servers; no
    /// tester is attached, so each tester job ends on the program's own "not connected" message.
    /// </summary>
    public class SettingsTesterTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        // The program keeps its one-copy socket until its main loop or process ends; a test ends
        // that copy's claim the same way, so the next in-process start is a first start again.
        internal static void EndInstance()
        {
            FieldInfo fi = typeof(SingleApplication).GetField("m_socket", Any);
            IDisposable m = (IDisposable)fi.GetValue(null);
            if (m != null) { m.Dispose(); fi.SetValue(null, null); }
        }

        /// <summary>
        /// In this process the "exe folder" is the test host's, which has no re-cert.json beside it:
        /// the recertification tables are set as read (empty, as the shipped files hold), so the
        /// start's background worker shows no file error (a message box on that worker's thread).
        /// </summary>
        internal static void ReCertTablesAsShipped()
        {
            typeof(ReCertMgr).GetField("m_reCertFile", Any).SetValue(null, new ReCertFile());
            typeof(ReCertMgr).GetField("m_compCuFile", Any).SetValue(null, new CompCuFile());
        }

        internal static MainForm Start(out Thread ui)
        {
            EndInstance();
            ReCertTablesAsShipped();
            MySettings.Read();
            MySettings.SetI(MySettings.Name.UrlListNoCheck, 1);
            MySettings.SetI(MySettings.Name.SwListNoCheck, 1);
            MySettings.SetI(MySettings.Name.UsageLoggingMode, 3);
            MySettings.SetI(MySettings.Name.LastVerAcceptedPcTos, 1);
            Assert.True(MySettings.Write());
            ui = new Thread(() => typeof(MySettings).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            MainForm main = null;
            for (int i = 0; i < 120 && (main == null || main.MdiChildren.Length == 0); i++)
            {
                Thread.Sleep(500);
                // Start-up notes (prerelease, LinkWare Live) get OK.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (!(f is MainForm) && !(f is DocForm) && f.IsHandleCreated)
                        f.Invoke(new Action(() => f.DialogResult = DialogResult.OK));
                main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            }
            Assert.NotNull(main);
            return main;
        }

        internal static void Stop(MainForm main, Thread ui)
        {
            main.Invoke(new Action(() => main.Close()));
            Assert.True(ui.Join(30000));
            EndInstance();
        }

        internal static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        /// <summary>
        /// Runs a menu handler as a click does and answers each window it opens with answer (null:
        /// Cancel; None: left open). Returns the type name and text of each window, and of a
        /// message box its text.
        /// </summary>
        internal static List<string> Menu(MainForm main, string handler, Func<Form, DialogResult?> answer = null)
        {
            MethodInfo mi = typeof(MainForm).GetMethod(handler, Any);
            return Run(main, handler, () => mi.Invoke(main, new object[] { main, EventArgs.Empty }), answer);
        }

        internal static List<string> Run(MainForm main, string handler, Action run, Func<Form, DialogResult?> answer)
        {
            List<string> seen = new List<string>();
            bool done = false;
            main.BeginInvoke(new Action(() => { try { run(); } finally { done = true; } }));
            for (int i = 0; i < 120 && !done; i++)
            {
                Thread.Sleep(250);
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f is MainForm || f is DocForm || !f.IsHandleCreated || !f.Visible)
                        continue;
                    f.Invoke(new Action(() =>
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                        seen.Add(f.GetType().Name + ": " + (text != null ? text.GetValue(f) : f.Text));
                        DialogResult? r = answer == null ? null : answer(f);
                        if (f.Visible && r != DialogResult.None)
                            f.DialogResult = r ?? DialogResult.Cancel;
                    }));
                }
            }
            Assert.True(done, handler + " did not end: " + string.Join(" | ", seen));
            return seen;
        }

        /// <summary>
        /// An answer that fills in a dialog once and clicks its button, answers the message box that
        /// brings with OK, and then closes the dialog with Cancel.
        /// </summary>
        internal static Func<Form, DialogResult?> ClickOnce(Type dialog, string button, Action<Form> fill)
        {
            int clicks = 0;
            return f =>
            {
                if (f.GetType() != dialog)
                    return DialogResult.OK;
                if (clicks++ > 0)
                    return Application.OpenForms.Cast<Form>().Any(b => b.GetType().Name == "MessageBoxForm") ? DialogResult.None : (DialogResult?)null;
                fill(f);
                f.BeginInvoke(new Action(Field<Button>(f, button).PerformClick));
                return DialogResult.None;
            };
        }

        [Fact]
        public void SettingsChangeIsKeptAcrossARestart()
        {
            Thread ui;
            MainForm main = Start(out ui);
            int length = MySettings.LengthFormat;
            // Options > Formatting: the other length unit, OK; Options > Language > German.
            Menu(main, "menuFormatting_Click", f =>
            {
                Field<RadioButton>(f, length == 0 ? "rbLen2" : "rbLen1").Checked = true;
                Field<Button>(f, "bOK").PerformClick();
                return DialogResult.OK;
            });
            Menu(main, "mGerman_Click");
            Assert.Equal(1 - length, MySettings.LengthFormat);
            Stop(main, ui);

            // A new start knows only what was written: the values in memory are put back first.
            MySettings.LengthFormat = length;
            MySettings.LanguageCulture = "en-US";
            TxtLang.Language = TxtLang.Lang.English;
            main = Start(out ui);
            Assert.Equal(1 - length, MySettings.LengthFormat);
            Assert.Equal(TxtLang.Lang.German, TxtLang.Language);

            Menu(main, "mEnglish_Click");
            MySettings.LengthFormat = length;
            Stop(main, ui);
        }

        [Fact]
        public void TesterImportWithNoTesterEndsOnNotConnected()
        {
            Thread ui;
            MainForm main = Start(out ui);
            try
            {
                // Import > Versiv: no tester answers; the not-found error offers Retry, answered Cancel.
                List<string> seen = Menu(main, "OnImportMantis");
                Assert.StartsWith("MessageBoxForm: ", seen[0]);
                Assert.EndsWith(": " + TextLib.Txt.NOT_CONNECTED_TO_VPN, seen[0]);
                Assert.Contains(seen, s => s.StartsWith("ErrorDialog: "));
                Assert.Equal(0, main.Invoke(new Func<int>(() => ((DocForm)main.MdiChildren[0]).Rec.RowCount)));

                // Import > DTX: the link opens no tester on the serial port and lists none on USB; the
                // not-found error offers Retry, answered Cancel.
                seen = Menu(main, "OnImportDtx");
                Assert.Equal("MessageBoxForm: " + TesterInterfaceBase.EnumString.Text(TesterInterfaceBase.ResultPlatform.Dtx) + ": " + TextLib.Txt.NOT_CONNECTED_TO, seen[0]);
                Assert.Contains(seen, s => s.StartsWith("ErrorDialog: "));
                Assert.Equal(0, main.Invoke(new Func<int>(() => ((DocForm)main.MdiChildren[0]).Rec.RowCount)));
            }
            finally { Stop(main, ui); }
        }

        [Fact]
        public void VersivUtilityPinCheckSearchesEveryLinkAndFindsNoTester()
        {
            Thread ui;
            MainForm main = Start(out ui);
            try
            {
                // Versiv > Display: the PIN check looks for any attached tester in turn (Versiv, DTX, OptiFiber,
                // SimpliFiber Pro, MultiFiber Pro, LinkIQ, OMNI ...). With none it says so; where the LinkIQ stand-in
                // answers, it passes with that one and the Versiv display opens and finds no Versiv.
                List<string> seen = Menu(main, "menuMantisDisplay_Click");
                Assert.Contains(seen.Last(), new[] { "MessageBoxForm: " + TextLib.Txt.TESTER_NOT_FOUND,
                    "MessageBoxForm: " + TesterInterfaceBase.EnumString.Text(TesterInterfaceBase.ResultPlatform.Mantis) + ": " + TextLib.Txt.NOT_CONNECTED_TO_VPN });
            }
            finally { Stop(main, ui); }
        }

        [Fact]
        public void TesterUtilityAndUpdateCheckEndOnTheirNoConnectionMessages()
        {
            Thread ui;
            MainForm main = Start(out ui);
            try
            {
                // DSP > Software versions: the dialog finds no tester on the serial port and closes.
                List<string> seen = Menu(main, "menuDspSwVer_Click");
                Assert.Contains(seen, s => s.EndsWith(": " + TextLib.Txt.NOT_CONNECTED_TO));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is SwVersionDialog);
                // Options > Serial port: the connection test with the DSP chosen finds none there.
                seen = Menu(main, "bSerPort_Click", ClickOnce(typeof(SerialPortDialog), "bTest", f => Field<ComboBox>(f, "cbTest").SelectedIndex = 2));
                Assert.Contains("MessageBoxForm: " + TextLib.Txt.FAILED_CONNECT, seen);
                // Help > Check for updates with the update list switched off: no package information.
                Assert.Equal(new[] { "MessageBoxForm: " + TextLib.Txt.ERROR_RD_SW_INFO }, Menu(main, "menuCheckUpdates_Click"));
            }
            finally { Stop(main, ui); }
        }

        /// <summary>DTX > Setups: New, an item changed and Save As, with no settings engine here, end on the dialog's "failed to save"; a failed save on the way out keeps the dialog open with its edits.</summary>
        [Fact]
        public void DtxSetupsNewThenSaveAsEndsOnFailedToSave()
        {
            string path = Path.Combine(Path.GetTempPath(), "lwdset_" + Path.GetRandomFileName() + ".dset");
            Func<Form, DialogResult?> file = DocumentTests.FileDialog(path);
            bool started = false, saved = false;
            int asks = 0, exits = 0;
            Thread ui;
            MainForm main = Start(out ui);
            MySettings.SetupPath = Path.GetTempPath();
            try
            {
                List<string> seen = Menu(main, "menuDtxSetups_Click", f =>
                {
                    if (f.GetType().Name == "DialogForm")
                        return file(f);
                    if (f.GetType().Name == "MessageBoxForm" && Field<string>(f, "msgbox_text").StartsWith(TextLib.Txt.SAVE_ASK))
                        return asks++ == 0 ? DialogResult.Yes : DialogResult.No;   // "save changes?" on the way out: Yes fails again
                    if (!(f is SetupsDialog))
                        return DialogResult.OK;   // the save error
                    if (!started)
                        f.BeginInvoke(new Action(() =>
                        {
                            f.GetType().GetMethod("mNew_Click", Any).Invoke(f, new object[] { f, EventArgs.Empty });
                            // An item changed as a user picks it: its node selected, then another choice in its box.
                            var tree = Field<DevComponents.AdvTree.AdvTree>(f, "tree1");
                            tree.SelectedNode = tree.Nodes.Cast<DevComponents.AdvTree.Node>().SelectMany(n => n.Nodes.Cast<DevComponents.AdvTree.Node>()).First(n => n.HostedControl is ComboBox);
                            ComboBox box = (ComboBox)tree.SelectedNode.HostedControl;
                            box.SelectedIndex = box.SelectedIndex == 0 ? 1 : 0;
                            f.GetType().GetMethod("mSaveAs_Click", Any).Invoke(f, new object[] { f, EventArgs.Empty });
                            saved = true;
                        }));
                    started = true;
                    // File > Exit once the save failed, and again after each "save changes?" that kept the dialog open.
                    if (saved && exits == asks && !Application.OpenForms.Cast<Form>().Any(o => o != f && o.Visible && !(o is MainForm) && !(o is DocForm)))
                    {
                        exits++;
                        f.BeginInvoke(new Action(() => f.GetType().GetMethod("mExit_Click", Any).Invoke(f, new object[] { f, EventArgs.Empty })));
                    }
                    return DialogResult.None;
                });
                Assert.Contains("MessageBoxForm: " + TextLib.Txt.FAIL_TO_SAVE, seen);
                Assert.False(File.Exists(path));
                Assert.Equal(2, asks);   // the failed save on the way out kept the dialog open
            }
            finally { Stop(main, ui); }
        }

        [Fact]
        public void HiddenUtilityKeyStaysBehindItsPassword()
        {
            Thread ui;
            MainForm main = Start(out ui);
            try
            {
                // Ctrl+Alt+M asks for the utility password; a guess is refused and the file utility stays shut.
                MethodInfo key = typeof(MainForm).GetMethod("ProcessCmdKey", Any);
                List<string> seen = Run(main, "Ctrl+Alt+M", () => key.Invoke(main, new object[] { new Message(), Keys.M | Keys.Control | Keys.Alt }),
                    ClickOnce(typeof(InputBox), "bOK", f => Field<TextBox>(f, "textBox1").Text = "guess"));
                Assert.Contains("MessageBoxForm: Incorrect password.  Try again.", seen);
                Assert.DoesNotContain(seen, s => s.StartsWith("TesterFileTransferDialog"));
            }
            finally { Stop(main, ui); }
        }
    }
}
