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
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// The start of LinkWare.exe: with no arguments it shows the terms of service until they are
    /// accepted, then its main window with one empty document; with a .flw and CSV= it writes the
    /// CSV and ends. Settings turn off the URL list, update and usage servers, so nothing goes out.
    /// </summary>
    public class StartTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lw001_" + Path.GetRandomFileName());

        public StartTests() { Directory.CreateDirectory(m_dir); }
        public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

        // CodeBase, not Location: the test runner may run a shadow copy that has no dependencies beside it.
        static string ExePath { get { return new Uri(typeof(MySettings).Assembly.CodeBase).LocalPath; } }

        static void NoServers(int tosAccepted)
        {
            MySettings.Read();
            MySettings.SetI(MySettings.Name.UrlListNoCheck, 1);
            MySettings.SetI(MySettings.Name.SwListNoCheck, 1);
            MySettings.SetI(MySettings.Name.UsageLoggingMode, 3);   // disabled
            MySettings.SetI(MySettings.Name.LastVerAcceptedPcTos, tosAccepted);
            Assert.True(MySettings.Write());
        }

        static IEnumerable<ToolStrip> Bars(Control c)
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
            NoServers(0);
            // In this process the "exe folder" is the test host's, which has no re-cert.json beside it:
            // the recertification tables are set as read (empty, as the shipped files hold) so the start
            // shows no file error from its background worker.
            typeof(ReCertMgr).GetField("m_reCertFile", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new ReCertFile());
            typeof(ReCertMgr).GetField("m_compCuFile", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new CompCuFile());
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

        [Fact]
        public void CsvModeWritesEachRecord()
        {
            NoServers(1);
            string flwPath = Path.Combine(m_dir, "two.flw");
            LinkWareFile flw = new LinkWareFile();
            Assert.True(flw.NewDoc(Path.Combine(m_dir, "new.tmp"), "two.flw"));
            foreach (string id in new[] { "C-01", "C-02" })
            {
                string json = ("{'metadata':{'type':'Cable','uuid':'u-" + id + "','testId':'" + id + "','status':'pass','timestamp':'2024-05-01T10:20:30'," +
                    "'project':'P1','operatorName':'ann'},'sysinfo':{'model':'LinkIQ','serialNumber':'SN1','swVersion':'1.0'}," +
                    "'result':{'_variantValue':{'overallStatus':{'status':'pass'},'lengths':{'overall':{'rawData':30.5,'number':30.5,'unit':'Meters'}}}}}").Replace('\'', '"');
                TestRecordArroyo rec = new TestRecordArroyo();
                rec.SerializedResult = Encoding.UTF8.GetBytes(json);
                flw.AddRecord(rec, null);
            }
            flw.FilePath = flwPath;
            flw.Save(new TaskManager(), true);
            flw.SetVersions("1.0", "1");
            Assert.True(flw.FileCopy(flw.TmpPath, flwPath, null));
            flw.Close();
            // As DocForm.SaveIt ends a save: the 4 bytes at offset 24 repeated at the end mark a
            // file last written by LinkWare.
            using (FileStream fs = new FileStream(flwPath, FileMode.Open, FileAccess.ReadWrite))
            {
                byte[] mark = new byte[4];
                fs.Seek(24, SeekOrigin.Begin);
                fs.Read(mark, 0, 4);
                fs.Seek(0, SeekOrigin.End);
                fs.Write(mark, 0, 4);
            }

            string csv = Path.Combine(m_dir, "out.csv");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + ExePath + "\" \"" + flwPath + "\" \"CSV=" + csv + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(120000));
            }

            string text = File.ReadAllText(csv);
            Assert.Contains("C-01", text);
            Assert.Contains("C-02", text);
        }
    }
}
