using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LinkWare;
using LinkWareData;
using TesterArroyo;
using TesterInterfaceBase;
using Microsoft.Win32;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// The start of LinkWare.exe: with no arguments it shows the terms of service until they are
    /// accepted, then its main window with one empty document (the CSV= mode: ReportJobTests).
    /// Settings turn off the URL list, update and usage servers, so nothing goes out.
    /// </summary>
    public class StartTests
    {
        internal static IEnumerable<ToolStrip> Bars(Control c)
        {
            return c.Controls.OfType<ToolStrip>().Concat(c.Controls.Cast<Control>().SelectMany(Bars));
        }

        static Form FindForm(string typeName)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);
        }

        [Fact]
        public void StartShowsTermsThenMainWindowWithOneEmptyDocument()
        {
            TwoRecordDoc.NoServers(0);
            SettingsTesterTests.ReCertTablesAsShipped();
            Thread ui = new Thread(() => typeof(MySettings).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();

            bool sawTerms = false;
            Form main = null;
            for (int i = 0; i < 120 && (main == null || ((Form)main).MdiChildren.Length == 0); i++)
            {
                Thread.Sleep(500);
                // The terms, the prerelease notice and the LinkWare Live note are answered with OK.
                foreach (string name in new[] { "TermsOfServiceDialog", "MessageBoxForm", "LinkWareLiveInfo" })
                {
                    Form box = FindForm(name);
                    if (box != null)
                    {
                        sawTerms |= name == "TermsOfServiceDialog";
                        box.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
                    }
                }
                main = FindForm("MainForm");
            }

            Assert.True(sawTerms);
            Assert.NotNull(main);
            Form[] docs = (Form[])main.Invoke(new Func<Form[]>(() => main.MdiChildren));
            Assert.Single(docs);
            DocForm doc = Assert.IsType<DocForm>(docs[0]);
            Assert.Equal(0, (int)main.Invoke(new Func<int>(() => doc.Rec.RowCount)));
            MySettings.Read();
            Assert.Equal(1, MySettings.GetI(MySettings.Name.LastVerAcceptedPcTos));

            // File > New is a menu item of the main window's bar: its click opens a second document,
            // whose location tree the document fills with its nodes.
            main.Invoke(new Action(() => Bars(main).SelectMany(bar => bar.Items.OfType<ToolStripMenuItem>())
                .SelectMany(top => top.DropDownItems.OfType<ToolStripItem>()).First(item => item.Name == "menuNew").PerformClick()));
            docs = (Form[])main.Invoke(new Func<Form[]>(() => main.MdiChildren));
            Assert.Equal(2, docs.Length);
            var tree = (DevComponents.AdvTree.AdvTree)typeof(DocForm).GetField("tree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(docs.First(d => d != doc));
            Assert.NotEmpty((string[])main.Invoke(new Func<string[]>(() => tree.Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => n.Text).ToArray())));

            main.Invoke(new Action(() => main.Close()));
            Assert.True(ui.Join(30000));
        }

        /// <summary>
        /// Usage events not yet sent to the usage server are saved at exit (WriteBufferedEvents) in the Usage folder of
        /// the documents folder, and read back at the next start (ReadBufferedEvents).
        /// </summary>
        [Fact]
        public void UnsentUsageEventsAreKeptForTheNextStart()
        {
            string docs = Path.Combine(Path.GetTempPath(), "lwdocs_" + Path.GetRandomFileName());
            using (RegistryKey shell = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
            {
                object personal = shell.GetValue("Personal");
                shell.SetValue("Personal", docs);
                MySettings.Read();
                MySettings.UsageLoggingMode = (int)UsageTracker.LoggingMode.Prod;
                Action empty = () => { while (UsageTracker.HasBufferedEvents) UsageTracker.RemoveLoggedEventFromQueue(); };
                try
                {
                    empty();   // events other jobs of this process queued
                    UsageTracker.Log("test.usage", "kept");
                    UsageTracker.WriteBufferedEvents();
                    Assert.True(File.Exists(Path.Combine(docs, "Selmetra Networks LinkWare Files", "Usage", "usage_buffered.txt")));
                    empty();
                    UsageTracker.ReadBufferedEvents();
                    Assert.Equal("test.usage  kept", UsageTracker.CurrentEventName);
                }
                finally
                {
                    empty();
                    MySettings.UsageLoggingMode = (int)UsageTracker.LoggingMode.Disabled;
                    if (personal == null) shell.DeleteValue("Personal"); else shell.SetValue("Personal", personal);
                    try { Directory.Delete(docs, true); } catch { }
                }
            }
        }
    }
}
