using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LinkWare;
using TesterArroyo;
using TesterInterfaceBase.Communication;
using Xunit;
using static LinkWare.Tests.SettingsTesterTests;

namespace LinkWare.Tests
{
    /// <summary>
    /// Import > LinkIQ of the program started in-process, through the LinkIQ stand-in (stubs/LinkIQ, started by
    /// .ci/run on 127.0.0.2, which LinkIQIpPart of App.config points the search at): a result file put into the
    /// stand-in's results folder becomes a record of the active document.
    /// </summary>
    public class LinkIqImportTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lwliq_" + Path.GetRandomFileName());
        readonly string m_result;

        public LinkIqImportTests()
        {
            Directory.CreateDirectory(m_dir);
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "LinkWare.sln")))
                repo = Path.GetDirectoryName(repo);
            m_result = Path.Combine(repo, "stubs", "LinkIQ", "device", "results", "T-" + Path.GetRandomFileName().Replace(".", "") + ".json");
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch { }
            File.Delete(m_result);
        }

        [Fact]
        public void ImportFromTheTesterAddsItsRecords()
        {
            string id = Path.GetFileNameWithoutExtension(m_result);
            File.WriteAllText(m_result, TwoRecordDoc.CableJson(id, "pass"));
            DocumentTests.InProgram(m_dir, main =>
            {
                DocForm doc = (DocForm)main.Invoke(new Func<Form>(() => main.ActiveMdiChild));
                bool clicked = false;
                // The import window lists the tester's records: Import All.
                Menu(main, "OnImportLinkIq", f =>
                {
                    if (!(f is ImportDialog))
                        return DialogResult.OK;
                    if (!clicked)
                        f.BeginInvoke(new Action(Field<Button>(f, "btnImportAll").PerformClick));
                    clicked = true;
                    return DialogResult.None;
                });
                Assert.True(clicked);
                Func<string, bool> has = cable => (bool)main.Invoke(new Func<bool>(() => doc.Rec.Query() && Enumerable.Range(1, doc.Rec.RowCount)
                    .Any(i => { doc.Rec.Move(i); return doc.Rec.cableId == cable; })));
                Assert.True(has(id));

                // A result file opened afterwards is read from the file, not from the tester's last record.
                string opened = Path.Combine(m_dir, "OPENED-7.json");
                File.WriteAllText(opened, TwoRecordDoc.CableJson("OPENED-7", "fail"));
                Menu(main, "tbOpen_Click", DocumentTests.FileDialog(opened));
                DocumentTests.ShowAll(main, doc);
                Assert.True(has("OPENED-7"));

                // A session with the tester is not kept for another one: another searched address, where no tester
                // answers, does not connect.
                var liq = new RalriTixunication();
                TesterConnectInfo found = liq.FindAttachedTesters()[0];
                Assert.True(liq.Connect(found));
                Assert.False(liq.Connect(new TesterConnectInfo { Port = liq.IpAddressesFound().First(ip => ip != found.Port) }));
            });
        }
    }
}
