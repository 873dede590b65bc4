/*
 * Builds a one-record document from a LinkIQ result in JSON and opens the record detail window on
 * it, on its own STA thread, so each test can check what the window's tabs show. Rec assembles the
 * JSON and NewDoc adds it as the document's only record. ShowDetail then selects every tab while
 * the test thread watches for message boxes, closes them and records their text. Each test's check
 * reads controls by type name and control name through All and Rows. The OTDR trace viewer test
 * instead runs its dialog modally on a separate STA thread and expects Abort.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LinkWare;
using TesterArroyo;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// The record detail window (the DetailDialog that MainForm.ShowTestRecordDetail opens for the
    /// selected row) on LinkIQ records added to a document through 008 as the import adds them.
    /// </summary>
    public class RecordDetailTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance; Dispose removes it and a failed delete does not fail
        /// the test.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lwdet_" + Path.GetRandomFileName());

        public RecordDetailTests() { Directory.CreateDirectory(m_dir); }
        public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

        /// <summary>
        /// Single quotes keep the literal readable; every one becomes a double quote, escaped ones
        /// inside values included. values is spliced in after overallStatus and a comma, so it must
        /// be one or more comma-separated members with no leading comma.
        /// </summary>
        static string Rec(string type, string id, string values)
        {
            // Rec("Cable", "A-01", ...) yields testId "A-01" and uuid "u-A-01".
            return ("{'metadata':{'type':'" + type + "','uuid':'u-" + id + "','testId':'" + id + "','status':'pass','timestamp':'2024-05-01T10:20:30'," +
                "'project':'P1','operatorName':'ann'},'sysinfo':{'model':'LinkIQ','serialNumber':'SN1','swVersion':'1.0'}," +
                "'result':{'_variantValue':{'overallStatus':{'status':'pass'}," + values + "}}}").Replace('\'', '"');
        }

        /// <summary>
        /// The record is added the way an import adds it, from its serialized bytes; Query then
        /// loads the rows so record 0 can be made current.
        /// </summary>
        DocForm NewDoc(string json)
        {
            DocForm doc = new DocForm();
            Assert.True(doc.NewDoc(Path.Combine(m_dir, Path.GetRandomFileName() + ".tmp"), "d.flw"));
            TestRecordArroyo added = new TestRecordArroyo();
            added.SerializedResult = Encoding.UTF8.GetBytes(json);
            Assert.Equal(ImportStatus.OK, doc.LwFile.AddRecord(added, null));
            doc.Rec.Query();
            return doc;
        }

        /// <summary>
        /// On an STA thread: a document holding the record, the record made current as a row
        /// selection makes it, its detail window shown and each tab (and each tab's results and test
        /// information pages) selected in turn; then check reads the window. Message boxes (the
        /// dialog's error path) and exceptions of the forms' Load are collected; there must be none.
        /// </summary>
        void ShowDetail(string json, Action<Form> check)
        {
            // Filled on the UI thread and read here once done is set, which happens only after the
            // handler is removed.
            List<string> boxes = new List<string>();
            Exception err = null;
            bool done = false;
            Thread ui = new Thread(() =>
            {
                // A form whose Load fails raises this; the test fails on it.
                System.Threading.ThreadExceptionEventHandler loadFailed = (o, e) => boxes.Add(e.Exception.ToString());
                // The catch below swallows errors, so the handler is removed in every case before
                // done is set.
                Application.ThreadException += loadFailed;
                try
                {
                    using (DocForm doc = NewDoc(json))
                    {
                        using (DetailDialog dlg = new DetailDialog(doc.LwFile.UpdateCurrentRecord(0)))
                        {
                            dlg.Show();
                            // Single requires exactly one top-level tab control on the window.
                            DevComponents.DotNetBar.TabControl tabs = dlg.Controls.OfType<DevComponents.DotNetBar.TabControl>().Single();
                            for (int t = 0; t < tabs.Tabs.Count; t++)
                            {
                                tabs.SelectedTabIndex = t;
                                // About 300 ms of message pumping lets the selected tab build its
                                // content before the next is chosen.
                                for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(30); }
                                // Each tab's own results / test information tabs.
                                foreach (DevComponents.DotNetBar.TabControl inner in All(tabs).OfType<DevComponents.DotNetBar.TabControl>().Where(c => c != tabs && c.Visible).ToArray())
                                    for (int k = inner.Tabs.Count - 1; k >= 0; k--)
                                    {
                                        // Going from last to first leaves each inner control on
                                        // its first tab when check reads the window.
                                        inner.SelectedTabIndex = k;
                                        for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(30); }
                                    }
                            }
                            // check runs on the UI thread while the window is still shown.
                            check(dlg);
                            dlg.Close();
                        }
                    }
                }
                catch (Exception e) { err = e; }
                Application.ThreadException -= loadFailed;
                done = true;
            });
            // Windows Forms needs an STA thread; a background thread cannot keep the test process
            // alive if the window hangs.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // Polls for up to 600 × 100 ms = 60 s; each message box found is closed on its own
            // thread and its caption recorded.
            for (int i = 0; i < 600 && !done; i++)
            {
                Thread.Sleep(100);
                Form box = null;
                try { box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"); }
                catch (InvalidOperationException) { }   // the UI thread changed the list meanwhile
                if (box != null)
                    box.Invoke(new Action(() => { boxes.Add(box.Text); box.Close(); }));
            }
            // After the polling loop the thread gets 5 s more to finish.
            Assert.True(ui.Join(5000), "detail window did not end");
            // The UI thread's exception is kept as the inner exception, with its stack.
            if (err != null) throw new Exception("on the UI thread", err);
            Assert.Empty(boxes);
        }

        /// <summary>
        /// Depth first, parent before children, and c itself first.
        /// </summary>
        static IEnumerable<Control> All(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
        }

        /// <summary>
        /// One string per ListView item across all list views, sub-items joined by " | ", e.g.
        /// "Hardware Class | 4".
        /// </summary>
        static string[] Rows(Control c)
        {
            return All(c).OfType<ListView>().SelectMany(lv => lv.Items.Cast<ListViewItem>())
                .Select(it => string.Join(" | ", it.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        [Fact]
        public void CopperRecordShowsItsWiremapDataRatesAndLengthTabs()
        {
            // In C#, \\' is \' in the string, which the replace in Rec turns into \", an escaped
            // quote inside the JSON svg string.
            ShowDetail(Rec("Cable", "A-01", "'lengths':{'overall':{'rawData':30.5,'number':30.5,'unit':'Meters'},'pair12':{'rawData':30.1,'number':30.1,'unit':'Meters'}}," +
                "'wiremap':{'status':'pass','svg':'<svg xmlns=\\'http://www.w3.org/2000/svg\\' width=\\'10\\' height=\\'10\\'/>'}," +
                "'speeds':{'status':'pass','std1000BaseT':'pass'},'settings':{'Shield Required':'False','AllowCrossover':'False','WireColor':'T568B','testLimit':'Cat6','NVP':'69'}"), dlg =>
            {
                // The window title is the record's testId.
                Assert.Equal("A-01", dlg.Text);
                DevComponents.DotNetBar.TabControl tabs = dlg.Controls.OfType<DevComponents.DotNetBar.TabControl>().Single();
                // Wiremap, data rate and length, as checked below.
                Assert.Equal(3, tabs.Tabs.Count);

                Control wiremap = All(dlg).Single(c => c.GetType().Name == "CableTestWiremapDetail");
                Assert.Contains(All(wiremap), c => c.Text.Contains("T568B"));
                // Status taken from wiremap's pass status.
                Assert.Equal(TextLib.Txt.PASS, All(wiremap).Single(c => c.Name == "lblStatus").Text);

                // std1000BaseT pass gives a row containing 1000 and ending in the PASS text.
                Assert.Contains(Rows(All(dlg).Single(c => c.GetType().Name == "CableTestDataRateDetail")), r => r.Contains("1000") && r.EndsWith(TextLib.Txt.PASS));

                // 30.5 m overall and 30.1 m on pair 1-2, in the length unit set (feet or meters).
                Control length = All(dlg).Single(c => c.GetType().Name == "CableTestLenghtDetail");
                // 30.5 m / 0.3048 = 100.07, shown as 100 ft; 30.1 m / 0.3048 = 98.75, shown as 99
                // ft below.
                string cable = All(length).Single(c => c.Name == "lblCableLenght").Text;
                Assert.True(cable.EndsWith("100 ft") || cable.EndsWith("30.5 m"), cable);
                Assert.Contains(Rows(length), r => r.EndsWith("99 ft") || r.EndsWith("30.1 m"));
                // The NVP setting of 69 is shown as 69%.
                Assert.Contains(All(length), c => c.Text.Contains("69%"));
                // operatorName ann is shown in the test information as a label ending ": ann".
                Assert.Contains(All(dlg).Where(c => c.GetType().Name == "TestInfoDetailForm").SelectMany(All), c => c.Text.EndsWith(": ann"));
            });
        }

        [Fact]
        public void CopperRecordWithoutShieldAndCrossoverSettingsShowsItsDetails()
        {
            // Without Shield Required and AllowCrossover the window must still open with no
            // message box or Load error, and its test information still shows the operator.
            ShowDetail(Rec("Cable", "A-04", "'lengths':{'overall':{'rawData':30.5,'number':30.5,'unit':'Meters'}}," +
                "'settings':{'WireColor':'T568B','testLimit':'Cat6','NVP':'69'}"), dlg =>
            {
                Assert.Contains(All(dlg).Where(c => c.GetType().Name == "TestInfoDetailForm").SelectMany(All), c => c.Text.EndsWith(": ann"));
            });
        }

        [Fact]
        public void SwitchPoeRecordShowsItsSwitchAndPoeTabs()
        {
            ShowDetail(Rec("SwitchAndPoe", "B-02", "'PingTest':'False','PoeTest':'True','switch':{'Switch Name':'core-sw','VLAN ID':20}," +
                "'poe':{'Protocol':'LLDP','single':{'status':'pass','hw':{'classId':4,'status':'pass','voltsminimum':{'number':47.5,'rawData':47.52,'unit':'Volts'}}}}"), dlg =>
            {
                // Switch, PoE single, dual A and dual B (no ping tab: PingTest is false).
                Assert.Equal(4, dlg.Controls.OfType<DevComponents.DotNetBar.TabControl>().Single().Tabs.Count);
                // The switch tab's grid is the only DataGridView; column 1 holds the values, and
                // VLAN ID 20, a JSON number, shows as "20".
                DataGridView device = All(dlg).OfType<DataGridView>().Single();
                Assert.Contains(device.Rows.Cast<DataGridViewRow>(), r => "" + r.Cells[1].FormattedValue == "core-sw");
                Assert.Contains(device.Rows.Cast<DataGridViewRow>(), r => "" + r.Cells[1].FormattedValue == "20");
                // First takes the earliest PoE detail control in depth-first order.
                string[] single = Rows(All(dlg).First(c => c.GetType().Name == "SwitchPoeTestPoeDetail"));
                Assert.Contains("Hardware Class | 4", single);
                // Both number 47.5 and rawData 47.52 give 47.5 at one decimal.
                Assert.Contains(single, r => r.EndsWith("47.5 V"));
            });
        }
    

        [Fact]
        public void WifiRecordShowsItsBandInTheConnectTab()
        {
            // With pingTestEnabled false only the connect tab exists; Band Ghz5 is expected to
            // read "5 GHz".
            ShowDetail(Rec("WifiConnect", "C-03", "'pingTestEnabled':'False','Band':'Ghz5'"), dlg =>
            {
                Assert.Single(dlg.Controls.OfType<DevComponents.DotNetBar.TabControl>().Single().Tabs.Cast<object>());
                // The grid is looked for under the window's first top-level control only.
                DataGridView ap = All(dlg.Controls[0]).OfType<DataGridView>().Single();
                Assert.Contains(ap.Rows.Cast<DataGridViewRow>(), r => "" + r.Cells[1].FormattedValue == "5 GHz");
            });
        }

        /// <summary>
        /// The record holds only a length result, so the document has no trace to show.
        /// </summary>
        [Fact]
        public void OtdrTraceViewerOnADocumentWithoutTracesEndsWithAbort()
        {
            // As Utilities > OTDR Trace Viewer opens it; Abort makes the menu say the list has no traces.
            DialogResult result = DialogResult.None;
            // ShowDialog blocks, so the dialog runs on its own STA thread.
            Thread ui = new Thread(() =>
            {
                using (DocForm doc = NewDoc(Rec("Cable", "A-01", "'lengths':{'overall':{'rawData':30.5,'number':30.5,'unit':'Meters'}}")))
                using (OtdrTraceViewDialog dlg = new OtdrTraceViewDialog(doc.LwFile, FiberEnd.None, false, null))
                    result = dlg.ShowDialog();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // Up to a minute for the dialog to close by itself.
            Assert.True(ui.Join(60000), "trace viewer did not end");
            Assert.Equal(DialogResult.Abort, result);
        }
    }
}
